using BOXRemodelerv6.Internal.Conversions.LdtToJson;

namespace BOXRemodelerv6.Internal.Conversions.PDFToJson
{
    /// <summary>
    /// Liefert immer den festen Text, unabhaengig vom Inhalt
    /// </summary>
    internal class ConstantText : IUserFunction
    {
        private readonly string _constant;

        public ConstantText(string constant)
        {
            _constant = constant;
        }

        /// <summary>
        /// input and functParam are not read, and ignoreResult is never set.
        /// </summary>
        public object Execute(string input, string functParam, ref bool ignoreResult)
        {
            return _constant;
        }
    }
}
