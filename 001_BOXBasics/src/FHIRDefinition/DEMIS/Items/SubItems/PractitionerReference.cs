/*
 * Immutable reference string to a practitioner; the constructor stores it without a null check.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class PractitionerReference
    {
        public PractitionerReference(string reference)
        {
            this.reference = reference;
        }

        public string reference { get; }
    }
}
