/*
 * Describes a resource with type, meta data, identifier, timestamp and a list of Entry objects,
 * each of which wraps further resource content. The full constructor null-checks every reference
 * argument; the other constructors leave some members at their defaults, and the public setters
 * let callers fill them in afterwards.
 */
using BOXBasics.FHIRDefinition.DEMIS.Items.SubItems;

namespace BOXBasics.FHIRDefinition.DEMIS.Items
{
    public class Resource
    {
        public Resource(string resourceType, Meta meta, Identifier identifier, string type, DateTime timestamp,
            List<Entry> entry)
        {
            this.resourceType = resourceType ?? throw new ArgumentNullException(nameof(resourceType));
            this.meta = meta ?? throw new ArgumentNullException(nameof(meta));
            this.identifier = identifier ?? throw new ArgumentNullException(nameof(identifier));
            this.type = type ?? throw new ArgumentNullException(nameof(type));
            this.timestamp = timestamp;
            this.entry = entry ?? throw new ArgumentNullException(nameof(entry));
        }

        /// <summary>
        /// Leaves identifier null and timestamp at DateTime.MinValue, so callers that need them
        /// must assign them through the setters.
        /// </summary>
        public Resource(string resourceType, Meta meta, string type, List<Entry> entry)
        {
            this.resourceType = resourceType ?? throw new ArgumentNullException(nameof(resourceType));
            this.meta = meta ?? throw new ArgumentNullException(nameof(meta));
            this.type = type ?? throw new ArgumentNullException(nameof(type));
            this.entry = entry ?? throw new ArgumentNullException(nameof(entry));
        }

        /// <summary>
        /// Parameterless form for filling one property at a time; every member starts null except
        /// timestamp, which starts at DateTime.MinValue.
        /// </summary>
        public Resource()
        {
        }

        public string? resourceType { get; set; }
        public Meta? meta { get; set; }
        public Identifier identifier { get; set; }
        public string? type { get; set; }
        public DateTime timestamp { get; set; }
        public List<Entry> entry { get; set; }
    }
}
