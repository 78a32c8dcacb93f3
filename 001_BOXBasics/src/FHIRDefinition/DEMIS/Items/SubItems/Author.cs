/*
 * Immutable reference string naming an author; the constructor throws ArgumentNullException when
 * given null.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Author
    {
        public Author(string reference)
        {
            this.reference = reference ?? throw new ArgumentNullException(nameof(reference));
        }

        public string reference { get; }
    }
}
