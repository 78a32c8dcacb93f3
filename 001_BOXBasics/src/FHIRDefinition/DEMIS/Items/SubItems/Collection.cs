/*
 * Pairs a required collector reference with optional collection time data. Both constructors
 * null-check the collector; collected is taken without a check and stays null in the one-argument
 * form.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Collection
    {
        public Collection(Collector collector)
        {
            this.collector = collector ?? throw new ArgumentNullException(nameof(collector));
        }

        public Collection(Collector collector, Collected collected)
        {
            this.collector = collector ?? throw new ArgumentNullException(nameof(collector));
            this.collected = collected;
        }

        public Collector collector { get; }
        public Collected collected { get; }
    }
}
