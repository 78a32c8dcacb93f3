using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.UserFunctions
{
    internal class RefCombine : IUserFunction
    {
        /// <summary>
        /// LDTContentInfo holds '|'-separated parts: 0 lower and 1 upper content paths (required),
        /// 2 optional text path, 3 literal compare for the lower part, 4 literal cutoff for the
        /// upper part, 5 optional path of the group value.
        /// </summary>
        public string Execute(string hstri, RowState state, string contentItem, ConversionLDT_snglData rowConversion)
        {
            // Resolved content is cast to string, so each path must yield a string or null.
            var part1 = (string?)state.GetContent(rowConversion.LDTContentInfo!.Split("|")[0], rowConversion);
            var part2 = (string?)state.GetContent(rowConversion.LDTContentInfo!.Split("|")[1], rowConversion);
            var part3 = rowConversion.LDTContentInfo!.Split("|").Length > 2 ? (string)state.GetContent(rowConversion.LDTContentInfo!.Split("|")[2], rowConversion)! : "";//additional, irregular text part

            var part3refcomp = rowConversion.LDTContentInfo!.Split("|").Length > 3 ? (rowConversion.LDTContentInfo!.Split("|")[3]) : "";//placeholder for irregular-text-only demand 
            var part4rcompval = rowConversion.LDTContentInfo!.Split("|").Length > 4 ? (rowConversion.LDTContentInfo!.Split("|")[4]) : "";//placeholder for >&< (only part4) cuttoff demand | part4solo = 49
            var part5cutfield = rowConversion.LDTContentInfo!.Split("|").Length > 5 ? (string)state.GetContent(rowConversion.LDTContentInfo!.Split("|")[5], rowConversion)! : "";//NEW! part5 = fodmap-value of group

            if (part1 == null) part1 = "";
            if (part1 == part3refcomp && part3refcomp != "") part1 = "";//set empty if content-part3(irregular only) equals defined irr.compare

            if (part2 == null) part2 = "";
            if (part2 == part4rcompval && part4rcompval != "") part2 = "";//set empty if content-part1base equals part4-cutoff-value e.g. '49'
            if (part3 == null) part3 = "";

            if (part5cutfield == null) part5cutfield = "";//NEW! part5 = fodmap-value of group

            var newPart = "";

            // "3,5" and "7" give "3.5 - 7". Lower alone gives "> 3.5" and upper alone "< 7".
            // Non-numeric single parts are kept verbatim, and neither part gives "".
            if (part1 != "" && part2 != "")
            {
                newPart += $"{part1.Replace(",",".")} - {part2.Replace(",", ".")}";
            }
            else if (part1 != "" && part2 == "")
            {
                if (long.TryParse(part1.Replace(",", "").Replace(".", ""), out _))
                {
                    newPart += $"> {part1.Replace(",", ".")}";
                }
                else
                {
                    newPart += part1;
                }
            }
            else if (part1 == "" && part2 != "")
            {
                if (long.TryParse(part2.Replace(",", "").Replace(".", ""), out _))
                {
                    newPart += $"< {part2.Replace(",", ".")}";
                }
                else
                {
                    newPart += part2;
                }
            }

            if (part3 != "")
            {
                // Only the first line of the text part, split by Environment.NewLine, is compared.
                if (newPart == part3.Split(Environment.NewLine)[0])//for situations like "5,1 = Stool contains blue lactose [fu/100g]" --> remove the "5,1 = " --> 5.1 : equals
                {
                    newPart = "";
                }
            }

            if (part5cutfield != "")//new! part5 = fodmap-value of group
            {
                // A group value "high" with "3.5 - 7" (stripped "357") suppresses the range. An
                // empty range is never numeric and stays "".
                if (!long.TryParse(part5cutfield.Replace("<", "").Replace(">", "").Replace(" ", "").Replace("=", "").Replace(",", "").Replace(".", "").Replace("-", ""), out _))//if it has no numeric value
                {
                    if (long.TryParse(newPart.Replace("<", "").Replace(">", "").Replace(" ", "").Replace("=", "").Replace(",", "").Replace(".", "").Replace("-", ""), out _))//if it is numeric
                    {
                        newPart = "";//then suppress it
                    }
                }
            }

            // Appends to the incoming value rather than replacing it.
            hstri += newPart;

            return hstri;
        }
    }
}
