/*
 * A url plus either a string value or a Valuecoding identifier. The string form null-checks both
 * of its arguments, while the identifier form checks neither. Each form leaves the other value
 * member null.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Extension
    {
        public Extension(string url, string valueString)
        {
            this.url = url ?? throw new ArgumentNullException(nameof(url));
            this.valueString = valueString ?? throw new ArgumentNullException(nameof(valueString));
        }

        public Extension(string url, Valuecoding valueIdentifier)
        {
            this.url = url;
            this.valueIdentifier = valueIdentifier;
        }

        public string url { get; }
        public string valueString { get; }
        public Valuecoding valueIdentifier { get; }
    }
}
