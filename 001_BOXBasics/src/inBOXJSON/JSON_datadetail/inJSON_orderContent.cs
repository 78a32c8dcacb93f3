/*
 * One order line: content type, optional price, cont_krzl, name, text, an exclude flag and a
 * sample ID; cont_orderContentType defaults to parameter (0).
 */
namespace BOXBasics.inBOXJSON.JSON_datadetail
{
    public class inJSON_orderContent
    {
        public inJSON_enums.OrderContentType cont_orderContentType { get; set; }
        public double? cont_price { get; set; }
        public string cont_krzl { get; set; }
        public string cont_name { get; set; }
        public string cont_text { get; set; }
        public bool cont_exclude { get; set; }
        public string cont_sampleID { get; set; }
    }
}
