/*
 * Wraps one Name; the constructor rejects null, so name is always set.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Contact
    {
        public Contact(Name name)
        {
            this.name = name ?? throw new ArgumentNullException(nameof(name));
        }

        public Name name { get; }
    }
}
