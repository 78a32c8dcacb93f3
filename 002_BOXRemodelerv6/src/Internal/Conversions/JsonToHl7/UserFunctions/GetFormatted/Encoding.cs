/*
 * Maps the encoding label in the conversion's content info, such as "8859/1" or "UNICODE UTF-8",
 * to a code page number. That number is stored in FileEncrypt, which the caller can read after
 * Execute. The label itself, with line breaks normalized, is returned as the field value.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToHl7.UserFunctions.GetFormatted;

internal class Encoding : IUserFunction
{
    public int FileEncrypt { get; set; }

    public string Execute(string hstri, RowState state, ConversionHL7_snglData? conversion = null)
    {
        // Matching is exact and case-sensitive, and several labels share a code page, for example
        // "ASCII" and "ISO IR6". Any unlisted label, including an empty one, falls back to the
        // default encoding's code page.
        var encoding = conversion!.HL7ContentInfo!
            switch
            {
                "ASCII" => System.Text.Encoding.ASCII.CodePage,
                "8859/1" => System.Text.Encoding.Latin1.CodePage,
                "049" => System.Text.Encoding.Latin1.CodePage,
                "8859/2" => 28592,
                "8859/3" => 28593,
                "8859/4" => 28594,
                "8859/5" => 28595,
                "8859/6" => 28596,
                "8859/7" => 28597,
                "8859/8" => 28598,
                "8859/9" => 28599,
                "8859/15" => 28605,
                "ISO IR6" => System.Text.Encoding.ASCII.CodePage,
                "ISO IR14" => 903,
                "ISO IR87" => 952,
                "ISO IR159" => 953,
                "GB 18030-2000" => 54936,
                "KS X 1001" => 949,
                "CNS 11643-1992" => 20000,
                "BIG-5" => 950,
                "UNICODE" => System.Text.Encoding.Unicode.CodePage,
                "UNICODE UTF-8" => System.Text.Encoding.UTF8.CodePage,
                "UNICODE UTF-16" => System.Text.Encoding.Unicode.CodePage,
                "UNICODE UTF-32" => System.Text.Encoding.UTF32.CodePage,
                _ => System.Text.Encoding.Default.CodePage
            };

        FileEncrypt = encoding;
        return HelperFunctions.ReplaceCrlf(conversion.HL7ContentInfo);
    }
}
