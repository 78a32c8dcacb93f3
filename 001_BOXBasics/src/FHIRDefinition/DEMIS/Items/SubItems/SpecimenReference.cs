/*
 * Immutable reference string to a specimen; the constructor throws ArgumentNullException when
 * given null.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class SpecimenReference
    {
        public SpecimenReference(string reference)
        {
            this.reference = reference ?? throw new ArgumentNullException(nameof(reference));
        }

        public string reference { get; }
    }
}
