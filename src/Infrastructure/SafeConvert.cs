/*
 * Converts any value to an int with Convert.ToInt32 and returns 0 whenever the conversion throws,
 * for example on text that is not a number or on overflow.
 */
namespace PelroNia.WinClient.Infrastructure
{
    public static class SafeConvert
    {
        public static int ToInt(object value)
        {
            try
            {
                return System.Convert.ToInt32(value);
            }
            catch
            {
                return 0;
            }
        }
    }
}
