/*
 * Pairs an optional full URL with a contained resource. The two-argument form null-checks both,
 * the one-argument form leaves fullUrl null, and the parameterless form leaves both for the
 * setters.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items
{
    public class Entry
    {
        public Entry(string fullUrl, ResourceCont resource)
        {
            this.fullUrl = fullUrl ?? throw new ArgumentNullException(nameof(fullUrl));
            this.resource = resource ?? throw new ArgumentNullException(nameof(resource));
        }

        public Entry(ResourceCont resource)
        {
            this.resource = resource ?? throw new ArgumentNullException(nameof(resource));
        }

        public Entry()
        {
        }

        public string? fullUrl { get; set; }
        public ResourceCont resource { get; set; }
    }
}
