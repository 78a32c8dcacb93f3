/*
 * Nested enum for order content kinds, with fixed values 0 to 2 so stored numbers keep their
 * meaning.
 */
namespace BOXBasics.inBOXJSON.JSON_datadetail
{
    public class inJSON_enums
    {
        /// <summary>
		/// START TYPEFIELD OrderContentType
		/// </summary>
		public enum OrderContentType
        {
            parameter = 0,
            profile = 1,
            text =2
        }
    }
}
