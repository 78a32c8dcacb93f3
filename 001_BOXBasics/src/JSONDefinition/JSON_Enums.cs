namespace BOXBasics.JSONDefinition
{
    /// <summary>
    /// Holds the enums shared by the JSON data classes. Members without an explicit value are
    /// numbered by position from 0, so inserting or reordering members changes every number stored
    /// or compared for them.
    /// </summary>
    public class JSON_enums
    {
        public enum AddDemandTypes
        {
            demand,
            message
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum jobAccountingType
        {
            GKVFA,
            GKVLG,
            PKVFA,
            PKVLG,
            Selektiv,
            IgeL,
            ASV,
            GKVFApraev,
            GKVLGpraev,
            Test,
            BG,
            customer,
            unknown,
            mixed,
            other,
            cash,
            lateralDebit,
            externalStation,
            externalLab,
            sap,
            selfPayer,
            ownAccount,
            nonMedical
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum jobLabType
        {
            /// <summary>
            /// ClinicalLaboratory is 0 and Forensics is 6. File-name templates compare [LabType]
            /// codes against a lab type's number, so reordering these members changes which text
            /// gets picked.
            /// </summary>
            ClinicalLaboratory,
            Microbiology,
            Cytology,
            Pathology,
            Hygiene,
            NonMedical,
            Forensics
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum jobStatus
        {
            /// <summary>
            /// emptyReport is 0, so it is what an unset jobStatus field holds.
            /// </summary>
            emptyReport,
            partialReport,
            fullReport,
            revisedReport,
            specialReport,
            preliminaryReport,
            cancelled
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum nonMedicalSampleStatus
        {
            /// <summary>
            /// Each value is the character code of its letter, as the trailing comments show: 'K'
            /// is stored as 75. Casting back to char gives the letter again, so changing a letter
            /// changes the stored number.
            /// </summary>
            noContent = 'K', //-> Code 75
            notStarted = 'U', //-> Code 85
            inCheck = 'P', //-> Code 80
            inEdit = 'I', //-> Code 73
            partiallyDone = 'T', //-> Code 84
            done = 'F', //-> Code 70
            reported = 'B', //-> Code 66
            billed = 'R', //-> Code 82
            /// <summary>
            /// received has no letter, so it takes the value after billed: 'R' (82) plus one, which
            /// is 83.
            /// </summary>
            received
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum nonMedicalType
        {
            food,
            waters,
            swab,
            waistwater,
            solidStates,
            others
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum parameterStatus
        {
            unreported,
            reported,
            hidden,
            changed,
            canceled,
            originLine
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum protocolTypes
        {
            CANCEL,
            INPUT,
            OUTPUT,
            STATUSCHANGE,
            TRANSFORM,
            VIEW,
            WITHDRAWN
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum routingStates
        {
            created,
            ready,
            completed
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum routingTypes
        {
            DIGITAL,
            FAX,
            PRINT,
            STATPRINT,
            TEL,
            VIDATE,
            WEBVIEW,
            LABACCESS,
            GWDIGITAL,
            DIGITALHOLD,
            NOTIFICATION,
            KIM,
            HANDSHAKE
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum sampleStatus
        {
            /// <summary>
            /// A sample carries a list of these, so several can apply at once.
            /// </summary>
            hemolytic,
            icteric,
            irregular,
            lipemic,
            regular
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum sexEnum
        {
            M,
            W,
            D,
            X,
            U
        }
        //restl. Parameterbeschreibung sind in Klasse
        public enum urgencyStatus
        {
            /// <summary>
            /// regular is 0 and therefore the default urgency.
            /// </summary>
            regular,
            urgent,
            emergency
        }
     }
}
