/*
 * Names one Resource inside the root's parameter list; name and resource are null-checked at
 * construction but can be replaced later through their setters.
 */
using Newtonsoft.Json;

namespace BOXBasics.FHIRDefinition.DEMIS.Items
{
    public class Parameter
    {
        public Parameter(string name, Resource resource)
        {
            this.name = name ?? throw new ArgumentNullException(nameof(name));
            this.resource = resource ?? throw new ArgumentNullException(nameof(resource));
        }

        public string name { get; set; }

        public Resource resource { get; set; }
    }
}
