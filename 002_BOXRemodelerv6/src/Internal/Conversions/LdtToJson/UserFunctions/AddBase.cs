/*
 * Shared base for the ADDPRE and ADDPOST functions. Execute stores a target path, a delimiter and
 * the row content from a "path^delimiter" parameter, and returns the input unchanged. ChangeState
 * then combines that stored text with the content that the callback reads from the stored path.
 */
using BOXRemodelerv6.Internal.Conversions.LdtToJson;
using System;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions
{
    internal abstract class AddBase : IStateFunction, IUserFunction
    {
        protected string JsonPath = null!;
        protected string Delimiter = null!;
        protected string TextToAdd = null!;

        public abstract string ChangeState(Func<string, object> getContentCallback);

        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            try
            {
                var splits = functParam.Split("^");
                // With any other number of '^' parts the fields keep their previous values, which
                // are null on a fresh instance.
                if (splits.Length == 2)
                {
                    JsonPath = splits[0];
                    Delimiter = splits[1];
                    TextToAdd = input;
                }
            }
            catch
            {
                // ignore
            }
            return input;
        }
    }
}
