/*
 * Returned entry whose resource is kept as an untyped JObject, so any JSON shape can be read
 * without a fixed class.
 */
using Newtonsoft.Json.Linq;

namespace BOXBasics.FHIRDefinition.DEMIS.Items
{
    public class ReturnEntry
    {
        public ReturnEntry()
        {
        }
        public string fullUrl { get; set; }
        public JObject resource { get; set; }
    }
}
