/*
 * Carries one sub-laboratory's identity, name, printed address, contact data, logo, corporate law
 * text and five LDT-labelled strings as a plain settable object; Synk_fulldata holds a list of
 * these. Every property except CorporateLawInformation reads and writes its own private backing
 * field with no checks, so values, null included, are stored exactly as given.
 */
using System;

namespace BOXBasics.SubLabs
{
    public class SubLabClass
    {
        /// <summary>
        /// Both GUIDs start as Guid.Empty rather than a generated value, so an instance created
        /// without assignment carries no distinct identity.
        /// </summary>
        private Guid _intLabId = Guid.Empty;
        private Guid _intSubLabGuid = Guid.Empty;
        private string _intSubLabName;
        private string _intPrintName;
        private string _intPrintStreet;
        private string _intPrintStreetNr;
        private string _intPrintAddedAddress;
        private string _intPrintPostCode;
        private string _intPrintCity;
        private string _intPrintCountry;
        private string _intTel;
        private string _intFax;
        private string _intMail;
        private string _intWeb;
        private string _intPrintAddressFieldLine;
        private string _intLogo;

        /// <summary>
        /// These five strings are kept verbatim; nothing in this type validates, trims or formats
        /// them.
        /// </summary>
        private string _intLdt8300;
        private string _intLdt8320;
        private string _intLdt8321;
        private string _intLdt8322;
        private string _intLdt8323;


        public Guid LabID { get => _intLabId; set => _intLabId = value; }
        public Guid subLabGuid { get => _intSubLabGuid; set => _intSubLabGuid = value; }
        public string subLabName { get => _intSubLabName; set => _intSubLabName = value; }
        public string PrintName { get => _intPrintName; set => _intPrintName = value; }
        public string PrintStreet { get => _intPrintStreet; set => _intPrintStreet = value; }
        public string PrintStreetNr { get => _intPrintStreetNr; set => _intPrintStreetNr = value; }
        public string PrintAddedAddress { get => _intPrintAddedAddress; set => _intPrintAddedAddress = value; }
        public string PrintPostCode { get => _intPrintPostCode; set => _intPrintPostCode = value; }
        public string PrintCity { get => _intPrintCity; set => _intPrintCity = value; }
        public string PrintCountry { get => _intPrintCountry; set => _intPrintCountry = value; }
        public string Tel { get => _intTel; set => _intTel = value; }
        public string Fax { get => _intFax; set => _intFax = value; }
        public string Mail { get => _intMail; set => _intMail = value; }
        public string Web { get => _intWeb; set => _intWeb = value; }
        /// <summary>
        /// A single address line kept beside the separate street, post code and city fields;
        /// nothing here keeps it in step with them.
        /// </summary>
        public string PrintAddressFieldLine { get => _intPrintAddressFieldLine; set => _intPrintAddressFieldLine = value; }
        //print corporate Law
        public string CorporateLawInformation { get; set; } = null;
        /// <summary>
        /// Logo is a plain string; this type neither loads nor checks its content.
        /// </summary>
        public string Logo { get => _intLogo; set => _intLogo = value; }

        public string LDT8300 { get => _intLdt8300; set => _intLdt8300 = value; }
        public string LDT8320 { get => _intLdt8320; set => _intLdt8320 = value; }
        public string LDT8321 { get => _intLdt8321; set => _intLdt8321 = value; }
        public string LDT8322 { get => _intLdt8322; set => _intLdt8322 = value; }
        public string LDT8323 { get => _intLdt8323; set => _intLdt8323 = value; }
    }
}
