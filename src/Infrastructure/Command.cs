using System;

namespace PelroNia.WinClient.Infrastructure
{
    /// <summary>
    /// Base of every request body sent to the services. A new command gets a new id.
    /// </summary>
    public abstract class Command
    {
        protected Command() : this(Guid.NewGuid())
        {
        }

        protected Command(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; }
    }
}
