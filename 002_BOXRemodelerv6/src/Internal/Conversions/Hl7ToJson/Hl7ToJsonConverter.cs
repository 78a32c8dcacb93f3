using JSONContent = BOXBasics.JSONContent.JSONContent;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXRemodelerv6.Internal.Conversions.LdtToJson;
using Microsoft.Extensions.Logging;
using System.Text.RegularExpressions;

namespace BOXRemodelerv6.Internal.Conversions.Hl7ToJson
{
    /// <summary>
    /// Converts a HL7 v2 message into a reportjson format
    /// </summary>
    internal class Hl7ToJsonConverter
    {
        private readonly ILogger? _logger;
        private readonly string _clientSchemeId;

        private readonly Dictionary<string, GWClient_HL7LinkScheme> _conversionRules =
            new Dictionary<string, GWClient_HL7LinkScheme>();

        /// <summary>
        /// The HL7 Converter
        /// </summary>
        /// <param name="clientId">Client id</param>
        /// <param name="hl7Schemes">The found conversion rules for the client, by segment and field.</param>
        public Hl7ToJsonConverter(string clientId, List<GWClient_HL7LinkScheme> hl7Schemes, ILogger? logger = null)
        {
            _logger = logger;
            _clientSchemeId = clientId;
            foreach (var hl7Scheme in hl7Schemes)
            {
                // Two schemes with the same segment and field give the same key, and Add then
                // throws, so the constructor fails.
                _conversionRules.Add(RuleKey(hl7Scheme.HL7Segment, hl7Scheme.HL7SegmentField), hl7Scheme);
            }
        }

        /// <summary>
        /// Get the converted jsonContent from a HL7 message
        /// </summary>
        /// <param name="hl7Data">The HL7 message as string</param>
        /// <param name="validTill">The days the converted report should be valid</param>
        public JSONContent Convert(string hl7Data, int? validTill)
        {
            var conversionState = new ConversionState(_logger);

            // Empty lines from any line-ending style are skipped below.
            var segments = hl7Data.Split(["\r\n", "\r", "\n"], StringSplitOptions.None);
            foreach (var segment in segments)
            {
                if (segment.Equals(""))
                    continue;

                var fields = segment.Split("|");
                // fields[0] is the segment name, so field numbers start at 1 and each number maps
                // to a rule key such as "PID-5".
                for (var fieldNo = 1; fieldNo <= FieldCount(fields); fieldNo++)
                {
                    // check whether we have a converablerule stored
                    if (!_conversionRules.TryGetValue(RuleKey(fields[0], fieldNo), out var scheme))
                        continue;

                    var jsonContentFields = scheme.jSONContentField.Split("|");
                    for (var i = 0; i < jsonContentFields.Length; i++)
                    {
                        // Reset for every target, so each target gets the raw field value and not
                        // the previous target's result.
                        object state = FieldValue(fields, fieldNo);
                        var jsonContentField = jsonContentFields[i];
                        var ignore = false;

                        // parameters etc could be deeper
                        var jsonContentFieldFunction = LdtToJsonConverter.TakePartOrWhole(scheme.Functions, i, jsonContentFields);
                        var jsonContentFieldFunctionParam = LdtToJsonConverter.TakePartOrWhole(scheme.FunctionsParams, i, jsonContentFields);
                        var jsonContentFieldSpecialField = LdtToJsonConverter.TakePartOrWhole(scheme.specialField, i, jsonContentFields);

                        // get the corresponding userfunction
                        var userFunction = UserFunctionsFactory.GetFunction(jsonContentFieldFunction);
                        // The function may return a non-string, which is then stored as is and
                        // never unescaped.
                        state = userFunction.Execute((string)state, jsonContentFieldFunctionParam, ref ignore);

                        // HL7 escape sequences, after the function, so that it still sees the separators; MSH-1 and MSH-2 are the separators
                        if (state is string text && !(fields[0] == "MSH" && fieldNo <= 2))
                            state = Unescape(text);

                        // store transformed result
                        if (!ignore)
                        {
                            conversionState.SetContent(jsonContentField, state, jsonContentFieldSpecialField, _clientSchemeId);
                        }
                    }
                }
            }

            return conversionState.GetJsonContent(validTill);
        }

        /// <summary>
        /// A null field gives a key such as "MSH-", which no numbered field looks up.
        /// </summary>
        private static string RuleKey(string segment, int? field) => $"{segment}-{field}";

        // in MSH the field separator itself is MSH-1, so MSH has one field more than its splits show
        private static int FieldCount(string[] fields) => fields[0] == "MSH" ? fields.Length : fields.Length - 1;

        // the escape sequences that JsonToHl7's HelperFunctions.ReplaceCrlf writes
        private static string Unescape(string value)
            => Regex.Replace(value, @"\\(E|F|R|S|T|\.br)\\", m => m.Groups[1].Value switch
            {
                "E" => "\\", "F" => "|", "R" => "~", "S" => "^", "T" => "&", _ => Environment.NewLine
            });

        /// <summary>
        /// For "MSH|^~\&amp;|APP": MSH-1 is "|", MSH-2 is fields[1] "^~\&amp;", and MSH-3 is
        /// fields[2] "APP".
        /// </summary>
        private static string FieldValue(string[] fields, int fieldNo)
            => fields[0] != "MSH" ? fields[fieldNo] : fieldNo == 1 ? "|" : fields[fieldNo - 1];
    }
}
