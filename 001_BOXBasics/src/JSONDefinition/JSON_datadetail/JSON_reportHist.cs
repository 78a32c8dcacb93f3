using System;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Links a report content id to its version number; defaults are Guid.Empty and 0.
    /// </summary>
    public class JSON_reportHist
    {

        /// <summary>
        /// Report Content ID
        /// </summary>
        public Guid report_ID { get; set; }

        /// <summary>
        /// Report Version
        /// </summary>
        public int report_Version { get; set; }

    }
}
