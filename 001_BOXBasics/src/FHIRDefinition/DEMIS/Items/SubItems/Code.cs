/*
 * Concept given either as a coding list or as free text; each constructor rejects null input, sets
 * one member and leaves the other null.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Code
    {
        public Code(List<Coding> coding)
        {
            this.coding = coding ?? throw new ArgumentNullException(nameof(coding));
        }

        public Code(string text)
        {
            this.text = text ?? throw new ArgumentNullException(nameof(text));
        }

        public string text { get; }

        public List<Coding> coding { get; }
    }
}
