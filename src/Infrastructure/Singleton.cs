/*
 * Creates one T per closed generic type, on first access to Instance, using T's parameterless
 * constructor.
 */
using System;

namespace PelroNia.WinClient.Infrastructure
{
    public abstract class Singleton<T>
    {
        private static readonly Lazy<T> instance = new Lazy<T>();

        public static T Instance => instance.Value;
    }
}
