/*
 * Returns one piece of a delimited input, chosen by functParam in the form separator^index; for
 * example, input a;b;c with ;^1 gives b.
 */
namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions;

[PluginFunctionalityName("SPLIT")]
class Split : IUserFunction
{
    private readonly bool _deleteOnError;

    public Split(bool deleteOnError)
    {
        _deleteOnError = deleteOnError;
    }

    public object Execute(string input, string functParam, ref bool ignoreResult)
    {
        try
        {
            // A parameter that does not split into exactly two parts leaves the input unchanged.
            if (functParam.Split("^").Length == 2)
            {
                int idx = int.Parse(functParam.Split("^")[1]);

                return input.Split(functParam.Split("^")[0])[idx];
            }
        }
        catch
        {
            // A non-numeric or out-of-range index ends up here.
            if (_deleteOnError)
            {
                input = string.Empty;
            }
        }

        return input;
    }
}
