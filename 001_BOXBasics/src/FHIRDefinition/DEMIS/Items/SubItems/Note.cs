/*
 * Immutable list of note text lines; the constructor rejects a null list.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Note
    {
        public Note(List<string> text)
        {
            this.text = text ?? throw new ArgumentNullException(nameof(text));
        }

        public List<string> text { get; }
    }
}
