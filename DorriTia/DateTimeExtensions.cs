using System;
using System.Globalization;

namespace DorriTia
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The month's name in the current culture, e.g. "March".
        /// </summary>
        public static string ToMonthName(this DateTime date)
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(date.Month);
        }
    }
}
