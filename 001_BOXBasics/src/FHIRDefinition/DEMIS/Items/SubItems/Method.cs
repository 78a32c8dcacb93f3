/*
 * Immutable coding list describing a method; the constructor rejects null.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Method
    {
        public Method(List<Coding> coding)
        {
            this.coding = coding ?? throw new ArgumentNullException(nameof(coding));
        }

        public List<Coding> coding { get; }
    }
}
