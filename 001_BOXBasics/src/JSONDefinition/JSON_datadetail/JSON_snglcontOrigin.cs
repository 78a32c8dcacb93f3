/*
 * Holds an origin's short code, alternate short code and name, and can nest another origin of the
 * same type, forming a chain.
 */
namespace BOXBasics.JSONDefinition.JSON_datadetail
{
    /// <summary>
    /// JSON class for parameter origin
    /// </summary>
    public class JSON_snglcontOrigin
    {
        public string scontOrigin_originShort { get; set; }
        public string scontOrigin_originShortAlt { get; set; }
        public string scontOrigin_originName { get; set; }

        public JSON_snglcontOrigin scontOrigin_Origin { get; set; }
    }
}
