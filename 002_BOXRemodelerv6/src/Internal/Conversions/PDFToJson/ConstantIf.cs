/*
 * Import function that replaces a value matching functParam with a fixed text, drops listed values
 * and passes any other value through unchanged.
 */
using BOXRemodelerv6.Internal.Conversions.LdtToJson;

namespace BOXRemodelerv6.Internal.Conversions.PDFToJson
{
    /// <summary>
    /// Liefert den festen Text, wenn der Inhalt passt (functParam: Wert^Ignorieren1~Ignorieren2)
    /// </summary>
    internal class ConstantIf : IUserFunction
    {
        private readonly string _constant;

        public ConstantIf(string constant)
        {
            _constant = constant;
        }

        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            var param = functParam.Split("^");
            if (param.Length > 1)
            {
                // The ignore list is checked before the match, so a value in both lists is
                // dropped. Example: with "pos^neg~?", input "neg" is ignored, "pos" gives the
                // constant and "x" stays "x".
                if (param[1].Split("~").Contains(input))
                {
                    ignoreResult = true;
                    return "";
                }
                if (param[0] == input)
                    return _constant;
            }
            else if (functParam == input)
                return _constant;

            return input;
        }
    }
}
