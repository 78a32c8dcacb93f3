/*
 * Renders an antibiogram legend and table as multi-line text for one HL7 field, with options
 * packed into a caret-separated command string. The shared Antibiogram helper builds the lines,
 * which are joined with CR after pipes are replaced. The block state is then switched into
 * split-string mode and the maximum line length is recorded in the conversion's content info.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXRemodelerv6.Internal.Conversions.SharedFunctions;
using GraphQL;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class Antibiogram : IUserFunction
{
    private BlockState _blockState;
    private readonly string _hl7ContSngl;

    public Antibiogram(string hl7ContSngl, BlockState blockstate)
    {
        _hl7ContSngl = hl7ContSngl;
        _blockState = blockstate;
    }

    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        try
        {
            // Expected parts after the first: template id, bold-header flag, alternate-line flag,
            // maximum length; too few parts throw and the outer catch returns hstri unchanged.
            var splittedData = _hl7ContSngl.Split("^");
            var tmplGuid = splittedData[1];
            var boldHeader = (splittedData[2].ToLower() == "true" || splittedData[2] == "1");
            var fillAlternateLine = (splittedData[3].ToLower() == "true" || splittedData[3] == "1");
            // A missing or non-numeric length keeps 60; values below 10 are raised to 10, so "5"
            // gives 10.
            var maxlen = 60;
            try
            {
                maxlen = int.Parse(splittedData[4]);

                if (maxlen < 10) maxlen = 10;
            }
            catch
            {
                // ignored
            }

            var abgTable = new SharedFunctions.Antibiogram(state.Fulldata, state.SingleContent, maxlen);
            var outVal = abgTable.GetLegend();
            var afterHeader = abgTable.GetTable(tmplGuid, boldHeader, fillAlternateLine);

            outVal.AddRange(afterHeader);

            // Pipes are swapped for ¦ because a literal pipe is the HL7 field separator.
            outVal = outVal.Select(l => HelperFunctions.ReplaceCrlf(l.Replace("|", "¦"))).ToList();

            var concatStr = string.Join("\r", outVal);

            // There are three options to create a new line: CR (char13) CRLF (char13/10) and LF(char10)
            concatStr = HelperFunctions.ReplaceCrlf(concatStr);

            _blockState.ActivateSplitStrings();
            // Stores the chosen length in the form MAXLEN^@@ANTIBIOGRAM@@^<length>, for example
            // MAXLEN^@@ANTIBIOGRAM@@^60.
            conversion!.HL7ContentInfo = $"MAXLEN^@@ANTIBIOGRAM@@^{maxlen}";

            // Set the hl7 return value:
            return concatStr;
        }
        catch
        {
            // ignored
        }

        return hstri;
    }
}
