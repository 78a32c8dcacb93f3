using System;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// One log entry. prot_time is a non-nullable DateTime, so an unfilled entry reads
    /// DateTime.MinValue, and prot_ID reads Guid.Empty.
    /// </summary>
    public class JSON_protocol
    {
        /// <summary>
        /// Protokoll-ID
        /// </summary>
        public Guid prot_ID { get; set; }

        /// <summary>
        /// Art des Protokoll (CANCEL, INPUT, OUTPUT, STATUSCHANGE)
        /// </summary>
        public JSON_enums.protocolTypes prot_type { get; set; }

        /// <summary>
        /// Time of the logged event
        /// </summary>
        public DateTime prot_time { get; set; }

        /// <summary>
        /// Die Quelle des Events
        /// </summary>
        public string prot_outSys { get; set; }

        /// <summary>
        /// Das Ziel des Events
        /// </summary>
        public string prot_inSys { get; set; }
        /// <summary>
        /// Informationen zum Eintrag
        /// </summary>
        public string prot_info { get; set; }
    }
}
