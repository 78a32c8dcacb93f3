/*
 * Holds one issue entry from a DEMIS response: its severity, code, details and diagnostics.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.Response
{
    public class Issues
    {
        public Issues()
        {
        }
        public string severity { get; set; }
        public string code { get; set; }
        public Details details { get; set; }
        public string diagnostics { get; set; }
    }
}
