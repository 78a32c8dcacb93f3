/*
 * Immutable reference string to an organization; the constructor stores null as it is.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class OrganizationReference
    {
        public OrganizationReference(string reference)
        {
            this.reference = reference;
        }

        public string reference { get; }
    }
}
