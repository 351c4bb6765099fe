/*
 * Compares class entries by their Key alone.
 */
using System.Collections.Generic;

namespace PelroNia.WinClient.Forms.Student
{
    public class ClassInfoEqualityComparer : IEqualityComparer<ClassInfo>
    {
        public bool Equals(ClassInfo first, ClassInfo second)
        {
            // A null entry or a null Key is never equal to anything, not even another null, and
            // such values hash to 0.
            return first != null && second != null && first.Key != null && second.Key != null && first.Key.Equals(second.Key);
        }

        public int GetHashCode(ClassInfo value)
        {
            return value?.Key?.GetHashCode() ?? 0;
        }
    }
}
