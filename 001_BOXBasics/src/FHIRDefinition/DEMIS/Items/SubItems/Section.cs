/*
 * Groups entry references under a code, with an optional title. Both constructors null-check code
 * and entry. The two-argument form leaves title null, and only title has a public setter, so it
 * can be added or changed after construction.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items.SubItems
{
    public class Section
    {
        public Section(Code code, List<EntryReference> entry)
        {
            this.code = code ?? throw new ArgumentNullException(nameof(code));
            this.entry = entry ?? throw new ArgumentNullException(nameof(entry));
        }

        public Section(string? title, Code code, List<EntryReference> entry)
        {
            this.title = title ?? throw new ArgumentNullException(nameof(title));
            this.code = code ?? throw new ArgumentNullException(nameof(code));
            this.entry = entry ?? throw new ArgumentNullException(nameof(entry));
        }

        public string? title { get; set; }

        public Code code { get; }
        public List<EntryReference> entry { get; }
    }
}
