/*
 * Turns an eight-digit input into a UTC midnight DateTime according to a format built only from
 * dd, MM and yyyy in any order, such as ddMMyyyy; a failed check throws, is logged to the console
 * and ends as an empty string.
 */
using System.Text.RegularExpressions;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions;

[PluginFunctionalityName("TRY_PARSEDATE_EXACT3")]
class TryParseDateExact3 : IUserFunction
{
    public object Execute(string input, string functParam, ref bool ignoreResult)
    {
        try
        {
            string format = functParam.Split("^")[0],
                   date = input;
            Dictionary<string, string> dateParts = new Dictionary<string, string>
            {
                { "day", "dd" },
                { "month", "MM" },
                { "year", "yyyy" }
            };
            // Removing every token must leave nothing, so separators or other letters in the
            // format are rejected.
            string leftover = dateParts.Values.Aggregate(format, (cur, next) => cur.Replace(next, ""));
            if (leftover != "")
            {
                throw new Exception("Format may contain only " + String.Join(", ", dateParts.Values.Select(x => $"'{x}'")) + "!");
            }

            // The token lengths add up to 8, and both the format and the input must have that
            // length.
            int totalLength = dateParts.Values.Aggregate(0, (prev, cur) => prev + cur.Length);
            if (format.Length != totalLength || date.Length != totalLength)
            {
                throw new Exception($"Format and date value must have length {totalLength}!");
            }

            if (date.Any(c => !Char.IsDigit(c)))
            {
                throw new Exception("Date may contain of digits only!");
            }

            // Each token becomes a named digit group of its own length, so ddMMyyyy turns into
            // (?<day>\d{2})(?<month>\d{2})(?<year>\d{4}).
            string regEx = dateParts.Aggregate(format, (prev, cur) => prev.Replace(cur.Value, $"(?<{cur.Key}>\\d{{{cur.Value.Length}}})"));
            var dateGroups = Regex.Matches(date, regEx);

            int day = Int32.Parse(dateGroups[0].Groups["day"].Value);
            // A zero part returns an empty string without logging; other out-of-range values such
            // as month 13 make the DateTime constructor throw.
            if (day == 0) return string.Empty;
            int month = Int32.Parse(dateGroups[0].Groups["month"].Value);
            if (month == 0) return string.Empty;
            int year = Int32.Parse(dateGroups[0].Groups["year"].Value);
            if (year == 0) return string.Empty;

            return new DateTime(year, month, day, 0, 0, 0, DateTimeKind.Utc);
        }
        catch (Exception ex)
        {
            Console.WriteLine("Exception: " + ex.Message);
        }

        return string.Empty;
    }
}
