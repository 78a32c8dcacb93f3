/*
 * Mutable holder for a single text value, null until assigned.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.Response
{
    public class Details
    {
        public Details()
        {
        }
        public string text { get; set; }
    }
}
