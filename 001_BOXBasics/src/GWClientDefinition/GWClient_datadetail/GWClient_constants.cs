/*
 * Defines the data model for the gateway client configuration that GWClientContent serializes.
 * GWClient_fulldata is the root object: it holds GWClient_snglData entries, each with LDT and HL7
 * link schemes, send paths and rules, plus digital export and bill upload settings. The enums are
 * nested in GWClient_enums. Many classes wrap private fields behind public properties, and the
 * link-scheme setters turn null or empty text into "".
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;
using BOXBasics.SubLabs;

namespace BOXBasics.GWClientDefinition.GWClient_datadetail
{
    /// <summary>
    /// These enum properties carry no string converter, so Json.NET writes them as numbers and
    /// stored configuration refers to these numeric values; renumbering would change what saved
    /// documents mean.
    /// </summary>
    public class GWClient_enums
    {
        #region Enums

        /// <summary>
		/// START TYPEFIELD faxType
		/// </summary>
		public enum faxType
		{
			Actfax = 0, 
		}

		/// <summary>
		/// START TYPEFIELD retrieveType
		/// </summary>
		public enum retrieveType
		{
			/// <summary>
			/// Values run from 0 without gaps up to 8; a new kind should take the next free number
			/// so earlier stored numbers keep their meaning.
			/// </summary>
			VAULT = 0, 
			LDT2x = 1, 
			LDT3x = 2, 
			HL7v2 = 3, 
			HL7v3 = 4, 
			BTRIEVE = 5, 
            VAULTNONMEDICAL = 6,
            HL7POCT = 7,
			ADTIMPORT = 8
		}

		/// <summary>
		/// START TYPEFIELD sendStatus
		/// </summary>
		public enum sendStatus
		{
			unsend = 0, 
			transfered = 1, 
			entryConfirmed = 2, 
			hadError = 3, 
		}

		/// <summary>
		/// START TYPEFIELD ruleSetType
		/// </summary>
		public enum ruleSetType
		{
			/// <summary>
			/// Chosen per follow entry through GWClient_SnglRulesFollow.ruleSettingType; a follow
			/// whose JSON lacks the field gets 0, replace.
			/// </summary>
			replace = 0,
			recalculate = 1,
			addcalculated = 2
		}

		#endregion
	}

	/// <summary>
	/// Root object holding the client ID, the per-client entries in gwClientList, fax and print
	/// switches, sub-lab classes, digital export settings and bill upload settings. Lists are null
	/// until assigned; SetNewSnglClient creates gwClientList.
	/// </summary>
	public class GWClient_fulldata
	{
		public Guid ClientId { get; set; }
		public List<GWClient_snglData> gwClientList { get; set; }

		public bool runFAX { get; set; }
		public string faxPath { get; set; }
		/// <summary>
		/// faxType defines only Actfax (0), so a new or absent value equals Actfax.
		/// </summary>
		public GWClient_enums.faxType faxTyp { get; set; }

		public bool runPRINT { get; set; }

		public List<SubLabClass> subLabClasses { get; set; }
		public List<GWClient_GWDigital> GWDigital { get; set; }
		public GWClient_BillUpload BillUpload { get; set; }
	}

	/// <summary>
	/// Export target with file path and scheme, plus LDT and HL7 conversion settings switched by
	/// CreateLDT and CreateHL7. The properties only expose private fields, so Json.NET sees just
	/// the public names.
	/// </summary>
	public class GWClient_GWDigital
	{
		private Guid GWDigital_id;
		private string GWDigital_digitalType;
		private string GWDigital_filePath;
		private string GWDigital_fileScheme;

		private bool GWDigital_createLDT;
		private ConversionLDT_fulldata GWDigital_ldtCont;

		private bool GWDigital_createHL7;
		private List<ConversionHL7_fulldata> GWDigital_hl7Conv;

		private bool GWDigital_Overwrite;

		public Guid Id { get => GWDigital_id; set => GWDigital_id = value; }
		public string DigitalType { get => GWDigital_digitalType; set => GWDigital_digitalType = value; }
		public string FilePath { get => GWDigital_filePath; set => GWDigital_filePath = value; }
		public string FileScheme { get => GWDigital_fileScheme; set => GWDigital_fileScheme = value; }

		public bool CreateLDT { get => GWDigital_createLDT; set => GWDigital_createLDT = value; }
		public ConversionLDT_fulldata LDTCont { get => GWDigital_ldtCont; set => GWDigital_ldtCont = value; }

		public bool CreateHL7 { get => GWDigital_createHL7; set => GWDigital_createHL7 = value; }
		public List<ConversionHL7_fulldata> HL7Conv { get => GWDigital_hl7Conv; set => GWDigital_hl7Conv = value; }

		public bool Overwrite { get => GWDigital_Overwrite; set => GWDigital_Overwrite = value; }
	}

	/// <summary>
	/// Maps one HL7 segment and field position to a JSON content field, with function names and
	/// parameters. Setters store "" for null or empty text, but each getter returns null until its
	/// setter has run, so a fresh object still has null strings.
	/// </summary>
	public class GWClient_HL7LinkScheme
	{
		private Guid int_SchemeID;
		private string int_HL7Segment;
		private int? int_HL7SegmentField;
		private string int_Functions;
		private string int_FunctionsParams;
		private string int_jSONContentField;
		private string int_specialField;
		private string int_name;
		
		public Guid SchemeID
		{
			set { int_SchemeID = value; }
			get { return int_SchemeID; }
		}

		public string Name
		{
			get { return int_name; }
			set { int_name = string.IsNullOrEmpty(value) ? "" : value; }
		}

		public string HL7Segment
		{
			set { int_HL7Segment = string.IsNullOrEmpty(value) ? "" : value; }
			get { return int_HL7Segment; }
		}
		/// <summary>
		/// Nullable and stored as given; the empty-to-"" conversion of the string setters does not
		/// apply here.
		/// </summary>
		public int? HL7SegmentField
		{
			set { int_HL7SegmentField = value; }
			get { return int_HL7SegmentField; }
		}
		public string Functions
		{
			set { int_Functions = string.IsNullOrEmpty(value) ? "" : value; }
			get { return int_Functions; }
		}

		public string FunctionsParams
		{
			set { int_FunctionsParams = string.IsNullOrEmpty(value) ? "" : value; }
			get { return int_FunctionsParams; }
		}

		public string jSONContentField
		{
			set { int_jSONContentField = string.IsNullOrEmpty(value) ? "" : value; }
			get { return int_jSONContentField; }
		}

		public string specialField
		{
			set { int_specialField = string.IsNullOrEmpty(value) ? "" : value; }
			get { return int_specialField; }
		}
		
	}

	/// <summary>
	/// Uses the same empty-to-"" setters as the HL7 scheme, but is keyed by an LDT field name
	/// instead of a segment and field number.
	/// </summary>
	public class GWClient_LDTLinkScheme
	{
		private Guid int_SchemeID;
		private string int_LDTField;
		private string int_Functions;
		private string int_FunctionsParams;
		private string int_jSONContentField;
		private string int_specialField;
		private string int_name;
		
		public Guid SchemeID
		{
			set { int_SchemeID = value; }
			get { return int_SchemeID; }
		}

		public string Name
		{
			get { return int_name; }
			set { int_name = string.IsNullOrEmpty(value) ? "" : value; }
		}

		public string LDTField
		{
			set { int_LDTField = string.IsNullOrEmpty(value) ? "" : value; }
			get { return int_LDTField; }
		}
		public string Functions
		{
			set { int_Functions = string.IsNullOrEmpty(value) ? "" : value; }
			get { return int_Functions; }
		}

		public string FunctionsParams
		{
			set { int_FunctionsParams = string.IsNullOrEmpty(value) ? "" : value; }
			get { return int_FunctionsParams; }
		}

		public string jSONContentField
		{
			set { int_jSONContentField = string.IsNullOrEmpty(value) ? "" : value; }
			get { return int_jSONContentField; }
		}

		public string specialField
		{
			set { int_specialField = string.IsNullOrEmpty(value) ? "" : value; }
			get { return int_specialField; }
		}
		
	}

	/// <summary>
	/// A named rule, optionally tied to a customer, that holds condition and follow lists; both
	/// lists are nullable and may be absent.
	/// </summary>
	public class GWClient_Rules
	{
		public Guid id { get; set; }
		public string name { get; set; }

		public string? customer { get; set; }
		public List<GWClient_SnglRulesCondition>? conditions { get; set; }
		public List<GWClient_SnglRulesFollow>? follows { get; set; }
	}

	/// <summary>
	/// Pairs a content name with an old content value; either may be null.
	/// </summary>
	public class GWClient_SnglRulesCondition
	{
		public string? ContentName { get; set; }
		public string? ContentOldContent { get; set; }
	}

	/// <summary>
	/// Pairs a content name with new content, a rule set type and an optional factor.
	/// </summary>
	public class GWClient_SnglRulesFollow
	{
		public string? ContentName { get; set; }
		public string? ContentNewContent { get; set; }
		public GWClient_enums.ruleSetType ruleSettingType { get; set; }
		/// <summary>
		/// Nullable, so a missing factor stays distinct from 0.
		/// </summary>
		public float? Factor { get; set; }
	}

	/// <summary>
	/// Settings for one client entry: lab and sub-lab IDs, SQL texts, a retrieval type with its
	/// path and scheme, LDT and HL7 link schemes, send targets and rules. Id carries BsonId, so the
	/// MongoDB driver maps it to the document's _id key.
	/// </summary>
	public class GWClient_snglData
	{
		private Guid int_LabID;
		private Guid int_SubLabID;

		private string int_name;

		private string int_datasql;
		private string int_worksql;

		private GWClient_enums.retrieveType int_type;
		private string int_retPath;
		private string int_retScheme;

		private List<GWClient_LDTLinkScheme> int_ldtSchemes;
		private List<GWClient_HL7LinkScheme> int_hl7Schemes;

		private int? int_validTill;

		private List<string> int_buildJobID;
		private List<string> int_sendToBOXPath;

		private Dictionary<string, string> int_alternateBearerToken;

		private List<GWClient_SnglPath> int_sendPaths;

		private int? int_Encoding;

		private List<GWClient_Rules> int_Rules;

		[MongoDB.Bson.Serialization.Attributes.BsonId]
		public Guid Id { get; set; }

		public Guid LabId { get => int_LabID; set => int_LabID = value; }

		public Guid SubLabId { get => int_SubLabID; set => int_SubLabID = value; }

		public string Name { get => int_name; set => int_name = value; }

		public string datasql { get => int_datasql; set => int_datasql = value; }
		public string worksql { get => int_worksql; set => int_worksql = value; }

		/// <summary>
		/// Backed by an enum field, so an entry without a type defaults to VAULT (0).
		/// </summary>
		public GWClient_enums.retrieveType type { get => int_type; set => int_type = value; }
		public string retPath { get => int_retPath; set => int_retPath = value; }
		public string retScheme { get => int_retScheme; set => int_retScheme = value; }

		public List<GWClient_LDTLinkScheme> ldtSchemes { get => int_ldtSchemes; set => int_ldtSchemes = value; }
		public List<GWClient_HL7LinkScheme> hl7Schemes { get => int_hl7Schemes; set => int_hl7Schemes = value; }
		public int? validTill { get => int_validTill; set => int_validTill = value; }

		public List<string> buildJobID { get => int_buildJobID; set => int_buildJobID = value; }
		public List<string> sendToBOXPath { get => int_sendToBOXPath; set => int_sendToBOXPath = value; }
		public Dictionary<string, string> alternateBearerToken { get => int_alternateBearerToken; set => int_alternateBearerToken = value; }

		/// <summary>
		/// Each send target can carry its own bearer token.
		/// </summary>
		public List<GWClient_SnglPath> sendPaths { get => int_sendPaths; set => int_sendPaths = value; }

		public int? encoding { get => int_Encoding; set => int_Encoding = value; }
		public List<GWClient_Rules> Rules { get => int_Rules; set => int_Rules = value; }
	}

	/// <summary>
	/// One send target: a path with an optional bearer token.
	/// </summary>
	public class GWClient_SnglPath
	{
		public string? sendPath { get; set; }
		public string? bearerToken { get; set; }
	}
}
