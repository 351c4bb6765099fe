namespace System
{
    /// <summary>
    /// Provides extension methods for DateTime to convert to different formats.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Converts date with default date format which is 'dd.MM.yyyy'
        /// </summary>
        public static string ToDefaultDateFormat(this DateTime dateTime)
        {
            // The format string has no culture argument, so the current culture supplies the date
            // separator. Under tr-TR, 5 March 2024 gives "05.03.2024".
            return dateTime.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Converts date with default date time format which is 'dd.MM.yyyy HH:mm:ss'
        /// </summary>
        public static string ToDefaultDateTimeFormat(this DateTime dateTime)
        {
            // HH is the 24-hour clock, so 3 pm prints as "15:00:00".
            return dateTime.ToString("dd.MM.yyyy HH:mm:ss");
        }
    }
}
