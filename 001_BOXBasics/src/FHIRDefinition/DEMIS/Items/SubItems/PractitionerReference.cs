namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class PractitionerReference
    {
        public string reference { get; }
    }
}
