/*
 * Models one FHIR resource inside a DEMIS bundle entry as a single class that holds the union of
 * the fields used by the resource kinds named in its summary. Every property is nullable, so a
 * resource fills only the fields its kind uses and the rest stay null. resourceType names which
 * kind a given instance is.
 */
using BOXBasics.FHIRDefinition.DEMIS.Items.SubItems;

namespace BOXBasics.FHIRDefinition.DEMIS.Items
{
    /// <summary>
    /// FHIR-Ressource eines Bundle-Eintrags (Composition, Patient, Organization, PractitionerRole, Specimen, Observation)
    /// </summary>
    public class ResourceCont
    {
        /// <summary>
        /// A plain string, not an enum; nothing here checks that the filled properties fit this
        /// type.
        /// </summary>
        public string? resourceType { get; set; }
        public string? id { get; set; }
        public Meta? meta { get; set; }
        /// <summary>
        /// Lists stay null when absent rather than empty, so readers must check for null before
        /// iterating.
        /// </summary>
        public List<Identifier>? identifier { get; set; }
        public string? status { get; set; }
        public TypeCont? type { get; set; }
        public List<Category>? category { get; set; }
        public Code? code { get; set; }
        public Subject? subject { get; set; }
        public List<Author>? author { get; set; }
        public string? title { get; set; }
        public List<Section>? section { get; set; }
        public List<Name>? name { get; set; }
        public List<Telecom>? telecom { get; set; }
        public List<Address>? address { get; set; }
        public List<Contact>? contact { get; set; }
        public PractitionerReference? practitioner { get; set; }
        public OrganizationReference? organization { get; set; }
        public Collection? collection { get; set; }
        public Method? method { get; set; }
        public List<Interpretation>? interpretation { get; set; }
        public List<Note>? note { get; set; }
        public SpecimenReference? specimen { get; set; }
    }
}
