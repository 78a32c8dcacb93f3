/*
 * Person name with use, family name and given names. The three-argument form null-checks all
 * values. The two-argument form skips the checks and leaves use null, so code that reads a Name
 * must allow use to be missing.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Name
    {
        public Name(string use, string family, List<string> given)
        {
            this.use = use ?? throw new ArgumentNullException(nameof(use));
            this.family = family ?? throw new ArgumentNullException(nameof(family));
            this.given = given ?? throw new ArgumentNullException(nameof(given));
        }

        public Name(string family, List<string> given)
        {
            this.given = given;
            this.family = family;
        }

        public string use { get; }
        public string family { get; }
        public List<string> given { get; }
    }
}
