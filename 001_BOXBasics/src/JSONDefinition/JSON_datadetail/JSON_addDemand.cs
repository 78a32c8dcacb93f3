using System;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// One entry of the additional-demand list in full_addDemand. executed is nullable, so an entry
    /// can exist without that time, unlike send.
    /// </summary>
    public class JSON_addDemand
    {
        /// <summary>
        /// Ids to edit
        /// </summary>
        public Guid id { get; set; }
        /// <summary>
        /// types to work with
        /// </summary>
        public JSON_enums.AddDemandTypes type { get; set; }
        /// <summary>
        /// Time sent
        /// </summary>
        public DateTime send { get; set; }
        /// <summary>
        /// time to work on
        /// </summary>
        public DateTime? executed { get; set; }
        /// <summary>
        /// sender of the contrakt
        /// </summary>
        public string sender { get; set; }
        /// <summary>
        /// Aktion die beabsichtigt wird
        /// </summary>
        public string text { get; set; }
    }
}
