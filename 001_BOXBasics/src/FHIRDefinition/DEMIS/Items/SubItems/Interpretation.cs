/*
 * Immutable coding list for an interpretation; the constructor throws ArgumentNullException on a
 * null list.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Interpretation
    {
        public Interpretation(List<Coding> coding)
        {
            this.coding = coding ?? throw new ArgumentNullException(nameof(coding));
        }

        public List<Coding> coding { get; }
    }
}
