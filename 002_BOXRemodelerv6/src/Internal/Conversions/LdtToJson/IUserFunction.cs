namespace BOXRemodelerv6.Internal.Conversions.LdtToJson
{
    /// <summary>
    /// Funktion einer Import-Regel (LDT/HL7 -> JSON): wandelt den Feldinhalt um oder setzt ignoreResult
    /// </summary>
    internal interface IUserFunction
    {
        /// <summary>
        /// Returns the converted value. Setting ignoreResult to true makes the converter skip
        /// storing it for this target.
        /// </summary>
        object Execute(string input, string functParam, ref bool ignoreResult);
    }

    /// <summary>
    /// Funktion, die den bisherigen Inhalt des Zielfeldes einbezieht (ConversionState.SetLdtContent)
    /// </summary>
    internal interface IStateFunction : IUserFunction
    {
        string ChangeState(Func<string, object> getContentCallback);
    }
}
