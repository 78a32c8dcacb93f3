/*
 * Replaces the field value by a caret-separated rule in which the first part is skipped.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class If : IUserFunction
{
    private readonly string _commandLine;

    public If(string commandLine)
    {
        _commandLine = commandLine;
    }

    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        // With three parts a value equal to the second becomes the third; with four, non-matching
        // values become the fourth. For example, "IF^M^male^other" turns "M" into "male" and
        // anything else into "other".
        var splitted = _commandLine.Split('^');

        return splitted switch
        {
            { Length: 3 } => hstri == splitted[1] ? splitted[2] : hstri,
            { Length: 4 } => hstri == splitted[1] ? splitted[2] : splitted[3],
            _ => hstri
        };
    }
}
