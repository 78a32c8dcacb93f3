/*
 * Turns LDT time strings into TimeSpan values for the time user functions. ParseTimeSpan picks the
 * hour, minute and second parts by the shape of the string and passes them to IsValidValues. It
 * returns default, a zero TimeSpan, whenever the shape or the ranges do not fit.
 */
using System;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson
{
    internal static class FunctionsHelper
    {
        /// <summary>
        /// Takes a string and tries to generate a valid timespan from it
        /// </summary>
        /// <param name="value">The string that should contain a valid timespan</param>
        /// <returns>Returns a timespan object if value is a valid timespan, the default timespan otherwise</returns>
        internal static TimeSpan ParseTimeSpan(string value)
        {
            string hour;
            string minute;
            string second;
            // Five characters with a colon are read as HH:MM, so "08:30" gives 8 h 30 min 0 s; the
            // position of the colon itself is not checked.
            if (value.Length == 5 && value.Contains(':'))
            {
                hour = value.Substring(0, 2);
                minute = value.Substring(3, 2);
                second = "00";
            }
            else if (value.Length == 6 && !value.Contains(':'))
            {
                // Six characters without a colon are read as HHMMSS, so "143005" gives 14:30:05.
                hour = value.Substring(0, 2);
                minute = value.Substring(2, 2);
                second = value.Substring(4, (value.Length - 4));

            }
            else if (value.Length == 4)
            {
                // Any other four-character string is read as HHMM, so "0945" gives 9:45:00.
                hour = value.Substring(0, 2);
                minute = value.Substring(2, (value.Length - 2));
                second = "00";
            }
            else
            {
                return default;
            }
            // The parts are validated first, so the int.Parse calls below cannot throw.
            if (IsValidValues(hour, minute, second))
            {
                return new TimeSpan(int.Parse(hour), int.Parse(minute), int.Parse(second));
            }
            else
                return default;
        }

        private static bool IsValidValues(string hour, string minute, string second)
        {
            if (!int.TryParse(hour, out var intHour) ||
                !int.TryParse(minute, out var intMin) ||
                (!int.TryParse(second, out var intSec)))
                return false;

            if (intHour > 24 || intMin > 59 || intSec > 59)
                return false;

            // 24 is accepted only as 24:00:00, which yields a TimeSpan of one full day.
            if (intHour == 24 && (intMin != 0 || intSec != 0))
                return false;

            // int.TryParse accepts a leading minus, so a part such as "-1" parses and has to be
            // rejected here.
            if (intHour < 0 || intMin < 0 || intSec < 0)
                return false;

            return true;
        }
    }

}
