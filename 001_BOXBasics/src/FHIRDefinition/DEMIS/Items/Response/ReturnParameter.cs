/*
 * Holds one named response parameter whose resource stays an untyped JObject.
 */
using Newtonsoft.Json.Linq;

namespace BOXBasics.FHIRDefinition.DEMIS.Items.Response
{
    public class ReturnParameter
    {
        public ReturnParameter()
        {
        }
        public string name { get; set; }
        public JObject resource { get; set; }
    }
}
