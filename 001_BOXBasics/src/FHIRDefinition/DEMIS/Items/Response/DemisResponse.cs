/*
 * Receives a response made of resource type, meta data, returned parameters and issues; all are
 * settable and stay null until assigned.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.Response
{
    public class DemisResponse
    {
        public DemisResponse()
        {
        }
        public string resourceType { get; set; }
        public Meta meta { get; set; }
        public List<ReturnParameter> parameter { get; set; }
        public List<Issues> issues { get; set; }
    }
}
