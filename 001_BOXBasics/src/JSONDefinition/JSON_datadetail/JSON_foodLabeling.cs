using System.Collections.Generic;

namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// Labeling block: one explanation text plus its item list, which is null, not empty, until
    /// assigned.
    /// </summary>
    public class JSON_foodLabeling
    {
        /// <summary>
        /// full Class for the labeling parameters
        /// </summary>
        public string labeling_LabelingExplanation { get; set; }
        /// <summary>
        /// Items for the labeling
        /// </summary>
        public List<JSON_foodLabelingItems> labeling_foodLabelingItems { get; set; }
    }
    /// <summary>
    /// One labeled parameter as a name/status text pair.
    /// </summary>
    public class JSON_foodLabelingItems
    {
        /// <summary>
        /// parameter name to label
        /// </summary>
        public string item_name { get; set; }
        /// <summary>
        /// parameter text to label
        /// </summary>
        public string item_status { get; set; }
    }
}
