/*
 * Holds one stored record of a JSON payload with its identifiers, a state string and an input
 * timestamp, as plain get/set properties over private fields. Three string setters turn null or
 * empty into "", but the JSON setter stores its value unchanged.
 */
using System;
using System.ComponentModel.DataAnnotations;
using BOXRemodeler;

namespace BOXRemodeler.Conversions.VAULTToJSON
{
    public class VAULT_BoxJsonPark
    {
        private long int_Id;
        private string int_AuftragsID;
        private string int_PrbID;
        private string int_BefState;
        private string int_BefJSON;
        private DateTime int_InpDT;

        public long ID
        {
            get { return int_Id; }
            set { int_Id = value; }
        }

        /// <summary>
        /// Required with AllowEmptyStrings accepts "" and rejects null, so once this setter has run
        /// only a never-assigned field can fail validation.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public string AuftragsID
        {
            get { return int_AuftragsID; }
            set { int_AuftragsID = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string PrbID
        {
            get { return int_PrbID; }
            set { int_PrbID = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string BefState
        {
            get { return int_BefState; }
            set { int_BefState = (String.IsNullOrEmpty(value)) ? "" : value; }
        }

        [Required(AllowEmptyStrings = true)]
        public string BefJSON
        {
            get { return int_BefJSON; }
            // Unlike the other strings, an assigned null stays null here and fails Required
            // validation.
            set { int_BefJSON = value; }
        }

        public DateTime InpDT
        {
            // Returns DateTime.MinValue if never assigned.
            get { return int_InpDT; }
            set { int_InpDT = value; }
        }
    }

}
