/*
 * Describes one routing entry as a mutable data object. Each public property reads and writes its
 * own private field with no checks or conversions, so whatever a caller or deserializer assigns is
 * stored as is. Several public names differ from their fields (route_type over routing_type,
 * routing_state over _routing_state), which matters when searching for uses.
 */
using System;
using static BOXBasics.JSONDefinition.JSON_enums;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
	public class JSON_routing
    {
        private routingTypes routing_type;
        private string routing_layout;
        private string routing_subtype;
        private string routing_subtypedetail;
        private string routing_receiverdetail;
        private bool routing_byStat;
        /// <summary>
        /// Both timestamps are nullable, so null means no value was set; no order between
        /// valid-from and executed is enforced.
        /// </summary>
        private DateTime? routing_executed;
        private DateTime? valid_from;
        /// <summary>
        /// The Guid identifiers and route_byStat are value types, so they always hold a value; only
        /// fixed_route, as bool?, can express absence with null.
        /// </summary>
        private System.Guid routing_id;
        private JSON_printerDefinition routing_printerdefinition;
        private System.Guid routing_triggering_rule_id;
        private bool? routing_fixed_route;
        private routingStates _routing_state;

        public routingStates routing_state { get => _routing_state; set => _routing_state = value; }
        public routingTypes route_type { get => routing_type; set => routing_type = value; }
        public string route_layout { get => routing_layout; set => routing_layout = value; }
        public string route_subtype { get => routing_subtype; set => routing_subtype = value; }
        public string route_subtypedetail { get => routing_subtypedetail; set => routing_subtypedetail = value; }
        public string route_receiverdetail { get => routing_receiverdetail; set => routing_receiverdetail = value; }
        public bool route_byStat { get => routing_byStat; set => routing_byStat = value; }
        public DateTime? route_validFrom { get => valid_from; set => valid_from = value; }
        public DateTime? route_executed { get => routing_executed; set => routing_executed = value; }
        public Guid route_id { get => routing_id; set => routing_id = value; }
        public JSON_printerDefinition route_printerDefinition { get => routing_printerdefinition; set => routing_printerdefinition = value; }
        public Guid triggering_rule_id { get => routing_triggering_rule_id; set => routing_triggering_rule_id = value; }
        public bool? fixed_route { get => routing_fixed_route; set => routing_fixed_route = value; }
    }
}
