/*
 * Holds an optional last-updated time and a required profile list; lastUpdated may be null, while
 * a null profile throws ArgumentNullException.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items
{
    public class Meta
    {
        public Meta(DateTime? lastUpdated, List<string> profile)
        {
            this.lastUpdated = lastUpdated;
            this.profile = profile ?? throw new ArgumentNullException(nameof(profile));
        }

        public DateTime? lastUpdated { get; }
        public List<string> profile { get; }
    }
}
