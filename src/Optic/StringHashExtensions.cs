namespace PelroNia.Optic
{
    public static class StringHashExtensions
    {
        /// <summary>
        /// 32-bit FNV-1a over the UTF-16 code units. Unlike string.GetHashCode, the number is the
        /// same in every run and every process, so the client and the server build the same keys.
        /// </summary>
        public static int GetDeterministicHashCode(this string text)
        {
            unchecked
            {
                var hash = 2166136261;
                foreach (var c in text)
                {
                    hash = (hash ^ c) * 16777619;
                }

                return (int)hash;
            }
        }
    }
}
