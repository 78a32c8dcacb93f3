/*
 * Immutable system/code pair used as an Extension's identifier value; the constructor null-checks
 * both strings.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Valuecoding
    {
        public Valuecoding(string system, string code)
        {
            this.system = system ?? throw new ArgumentNullException(nameof(system));
            this.code = code ?? throw new ArgumentNullException(nameof(code));
        }

        public string system { get; }
        public string code { get; }
    }
}
