namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions
{
    /// <summary>
    /// Art der Grafikdaten (GraphicConversion.GetImageStream)
    /// </summary>
    internal enum GraphicType
    {
        /// <summary>
        /// Names mirror ElphoType. GraphicConversion maps each value to the ElphoType of the same
        /// name.
        /// </summary>
        SebiaStandard,
        MolisStandard,
        HuSStandard,
        ClabStandard
    }

    /// <summary>
    /// Format der Elphodaten (SebiaElpho)
    /// </summary>
    internal enum ElphoType
    {
        SebiaStandard,
        MolisStandard,
        HuSStandard,
        ClabStandard
    }
}
