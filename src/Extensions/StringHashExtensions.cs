namespace PelroNia.WinClient.Extensions
{
    public static class StringHashExtensions
    {
        /// <summary>
        /// The same number in every run and on the server, which keys SectionAverages with it.
        /// </summary>
        public static int GetDeterministicHashCode(this string text)
        {
            return PelroNia.Optic.StringHashExtensions.GetDeterministicHashCode(text);
        }
    }
}
