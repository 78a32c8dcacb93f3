using System.Globalization;
using System.Runtime.CompilerServices;

namespace BOXRemodeler.Tests
{
    internal static class TestSetup
    {
        // German lab software: German dates and numbers, as the gateway runs the converters.
        [ModuleInitializer]
        internal static void UseGermanCulture()
        {
            var german = new CultureInfo("de-DE");
            // The defaults cover threads started later, such as parallel test workers. The current
            // culture is set as well, for the thread running now.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = german;
            CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = german;
        }

        /// <summary>LDT rows "LLLFFFFcontent" with CRLF, LLL counting the whole line.</summary>
        internal static string Ldt(params (string field, string content)[] rows)
            => string.Concat(rows.Select(r => $"{r.field}{r.content}\r\n").Select(l => $"{l.Length + 3:000}{l}"));
    }
}
