/*
 * Top-level request object holding a resource type name and its parameter list; the constructor
 * rejects null for either, so both are always set.
 */
namespace BOXBasics.FHIRDefinition.DEMIS.Items
{
    public class DemisRoot
    {
        public DemisRoot(string resourceType, List<Parameter> parameter)
        {
            this.resourceType = resourceType ?? throw new ArgumentNullException(nameof(resourceType));
            this.parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
        }

        public string resourceType { get; }
        public List<Parameter> parameter { get; }
    }
}
