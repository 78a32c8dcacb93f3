/*
 * Immutable reference string for the subject; the constructor rejects null.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Subject
    {
        public Subject(string reference)
        {
            this.reference = reference ?? throw new ArgumentNullException(nameof(reference));
        }

        public string reference { get; }
    }
}
