/*
 * Reorders LDT conversion entries into a fixed field-key sequence and drops any entry whose key is
 * not in that sequence.
 */
using System.Collections.Generic;
using System.Linq;
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    public class LdtEntryOrdering
    {
        public IEnumerable<ConversionLDT_snglData> Sort(IEnumerable<ConversionLDT_snglData> conversions)
        {
            // ToArray lets each key's lookup rescan the input without enumerating the source
            // again.
            return SortInternal(conversions.ToArray()).OfType<ConversionLDT_snglData>();
        }

        private IEnumerable<ConversionLDT_snglData> SortInternal(ConversionLDT_snglData[] conversions)
        {
            int[] order = new[] {8000, 8100, 8310, 8311, 8301, 8302, 8303, 3100,3101,3102,3103,3104,3110, 8401,8609,8615, 8403,8405,8407,8410,8411, 5001 , 8406,8418,8428,8429,8430,8431,8432,8433 , 8420,8421, 8480,8470,8460,8461,8462 , 8422, 8490 };

            foreach (var pos in order)
            {
                // Only the first entry per key is kept; a key with no match yields null, and
                // OfType in Sort filters that out.
                yield return conversions.FirstOrDefault(x => x.LDTField == pos.ToString("0000"));
            }
        }
    }
}
