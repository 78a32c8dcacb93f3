/*
 * Maps amount codes 0 to 4 to German quantity words, from nicht nachweisbar up to massenhaft; any
 * other input is returned unchanged.
 */
namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions;

[PluginFunctionalityName("TRANSLATE_AMOUNT")]
class TranslateAmount : IUserFunction
{
    public object Execute(string input, string functParam, ref bool ignoreResult)
    {
        return input switch
        {
            "0" => "nicht nachweisbar",
            "1" => "spärlich",
            "2" => "mäßig",
            "3" => "reichlich",
            "4" => "massenhaft",
            _ => input,
        };
    }
}
