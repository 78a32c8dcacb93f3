/*
 * Wraps the collection time in a non-nullable DateTime, so it always carries a value.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Collected
    {
        public Collected(DateTime collectedDateTime)
        {
            this.collectedDateTime = collectedDateTime;
        }

        public DateTime collectedDateTime { get; }
    }
}
