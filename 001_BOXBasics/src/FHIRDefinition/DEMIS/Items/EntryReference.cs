/*
 * Immutable holder for one reference string, which must not be null; Section lists these as its
 * entries.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items
{
    public class EntryReference
    {
        public EntryReference(string reference)
        {
            this.reference = reference ?? throw new ArgumentNullException(nameof(reference));
        }

        public string reference { get; }
    }
}
