/*
 * Converts line-based LDT text into JSONContent by looking up each row's field identifier in a
 * table of link schemes built in the constructor. A matching row can feed several target JSON
 * paths. For each path the matching function, parameter and special field are picked, the user
 * function from UserFunctionsFactory transforms the row content, and the result goes to a
 * ConversionState. GetJsonContent builds one result, while GetMultipleJsonContent builds a list
 * and, for LDT3 input, tracks nested objects so that rule keys carry the current object path. All
 * per-call state lives in locals of those two methods.
 */
using JSONContent = BOXBasics.JSONContent.JSONContent;
using static BOXBasics.JSONDefinition.JSON_enums;
using BOXRemodelerv6.Internal.Conversions.PDFToJson;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using BOXBasics.GWClientDefinition.GWClient_datadetail;
using BOXRemodelerv6.Internal.Conversions.SharedFunctions;
using LdtRow = BOXRemodelerv6.Internal.Conversions.SharedFunctions.LdtRow;
using Microsoft.Extensions.Logging;
using BOXRemodelerv6.Internal.Conversions.LdtToJson.UserFunctions;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson
{
    /// <summary>
    /// Converts an ldt template file into a reportjson format
    /// </summary>
    internal class LdtToJsonConverter
    {
        private ILogger? _logger;
        /// <summary>
        /// Passed unchanged to every SetLdtContent call.
        /// </summary>
        private readonly string _clientSchemeId;
        /// <summary>
        /// Handed to ConversionState as the validity value for the produced reports.
        /// </summary>
        private readonly int? _validTill;

        /// <summary>
        /// Keyed by LDTField. In LDT3 mode the keys may carry an object path prefix, with levels
        /// joined by '|' and followed by '_', which matches GetLevelPath("|").
        /// </summary>
        private readonly Dictionary<string, GWClient_LDTLinkScheme> _conversionRules =
            new Dictionary<string, GWClient_LDTLinkScheme>();
        
        /// <summary>
        /// The LDT Converter
        /// </summary>
        /// <param name="clientId">Client id</param>
        /// <param name="ldtSchemes">The found conversion rules for the client.</param>
        /// <param name="reportValidTill">The date the converted reports should be valid</param>
        public LdtToJsonConverter(
            string clientId,
            List<GWClient_LDTLinkScheme> ldtSchemes,
            int? reportValidTill,
            ILogger? logger = null)
        {
            _logger = logger;
            _clientSchemeId = clientId;
            foreach (var ldtScheme in ldtSchemes)
            {
                // Dictionary.Add throws ArgumentException on a duplicate LDTField, so each scheme
                // list may hold each field only once.
                _conversionRules.Add(ldtScheme.LDTField, ldtScheme);
            }

            _validTill = reportValidTill;
        }

        /// <summary>
        /// Get the converted jsonContent from ldt file
        /// </summary>
        /// <param name="ldtData">The ldt file as string</param>
        public JSONContent GetJsonContent(string ldtData, bool setuniqueCust, bool onlyUseLf)
        {
            var conversionState = new ConversionState();

            // Rows are split on LF only or on CRLF. With CRLF splitting, a file that uses bare LF
            // stays a single line.
            var lines = ldtData.Split(onlyUseLf ? "\n" : "\r\n");
            foreach (var line in lines)
            {
                // Empty lines, such as the one after a final line break, are skipped before LdtRow
                // parsing.
                if (line.Equals(""))
                    continue;

                var ldRow = new LdtRow(line);

                // check whether we have a converablerule stored
                if (!_conversionRules.TryGetValue(ldRow.LdtField, out var  scheme))
                    continue;

                // Target paths are separated by '|'. Functions, FunctionsParams and specialField
                // are split in step with them through TakePartOrWhole.
                var jsonContentFields = scheme.jSONContentField.Split("|");
                for(var i = 0; i < jsonContentFields.Length; i++)
                {
                    // State is reset to the raw row content for every target path, so one path's
                    // transformation never feeds the next.
                    object state = ldRow.LdtContent;
                    var jsonContentField = jsonContentFields[i];
                    var ignore = false;

                    // parameters etc could be deeper
                    var jsonContentFieldFunction = TakePartOrWhole(scheme.Functions, i, jsonContentFields);
                    var jsonContentFieldFunctionParam = TakePartOrWhole(scheme.FunctionsParams, i, jsonContentFields);
                    var jsonContentFieldSpecialField = TakePartOrWhole(scheme.specialField, i, jsonContentFields);

                    // get the corresponding userfunction
                    var userFunction = UserFunctionsFactory.GetFunction(jsonContentFieldFunction);
                    // The function may set ignore to drop the value for this path, as ChkJoker and
                    // Ignore do on a mismatch.
                    state = userFunction.Execute((string)state, jsonContentFieldFunctionParam, ref ignore);

                    // store transformed result
                    if (!ignore)
                    {
                        conversionState.SetLdtContent(jsonContentField, state, jsonContentFieldSpecialField, _clientSchemeId, userFunction);
                    }
                    else
                    {
                        state = ldRow.LdtContent;
                    }
                }

            }

            // Runs once after all rows have been read and before GetJsonContent builds the result.
            conversionState.DoLastLdtRowWork();
            return conversionState.GetJsonContent(_validTill, setuniqueCust);
        }

        public List<JSONContent> GetMultipleJsonContent(string ldtData, bool setuniqueCust, bool onlyUseLf, bool isLdt3 = false, int? setResultOnText = null, string setResultText = null)
        {
            // Stack of open LDT3 objects, filled and emptied by HandleLdt3Objects; for example,
            // content "Obj_0037" after identifier 8137 is stored as "8137-0037".
            var levelPath = new List<string>();
            var lastObjectIdentifier = String.Empty;
            // Shared with ConversionState and HandleLdt3Objects; it maps a 7364 value to an 8429
            // value.
            var indexObject = new Dictionary<string, string>();
            // Fields seen at the current object level; it is replaced with an empty dictionary
            // whenever an object opens or closes.
            var objContainer = new Dictionary<string, string>();
            // History of level-prefixed field ids in row order, with an entry added only when it
            // differs from the last one. The CHECKLAST, CHECKNOTLAST and IFFIPASSED checks read
            // it.
            var lastTwoFis = new List<string>();
            var conversionState = new ConversionState(_validTill, setuniqueCust, isLdt3, indexObject, setResultOnText, setResultText);

            var lines = ldtData.Split(onlyUseLf ? "\n" : "\r\n");
            foreach (var line in lines)
            {
                if (line.Equals(""))
                    continue;

                var ldRow = new LdtRow(line);

                if (isLdt3)
                {
                    // Runs before the lookups, so an 8002 row is already keyed under the object it
                    // opens and an 8003 row under the parent of the object it closes.
                    HandleLdt3Objects(ldRow, ref lastObjectIdentifier, levelPath, indexObject, conversionState, ref objContainer);
                }

                // History entries use GetLevelPath() with no separator, while rule keys use '|'.
                // With levels ["8100-A", "8137-0037"] and field 7364, the history gets
                // "8100-A8137-0037_7364" and the rule key is "8100-A|8137-0037_7364".
                if (lastTwoFis.Count == 0)
                {
                    lastTwoFis.Add(GetLevelPath() + ldRow.LdtField);
                }
                else if (lastTwoFis[lastTwoFis.Count - 1] != GetLevelPath() + ldRow.LdtField)
                {
                    lastTwoFis.Add(GetLevelPath() + ldRow.LdtField);
                }

                // check whether we have a converablerule stored
                if (!_conversionRules.ContainsKey(GetLevelPath("|") + ldRow.LdtField))
                    continue;

                var scheme = _conversionRules[GetLevelPath("|") + ldRow.LdtField];

                var jsonContentFields = scheme.jSONContentField.Split("|");
                for (var i = 0; i < jsonContentFields.Length; i++)
                {
                    object state = ldRow.LdtContent;
                    var ignore = false;
                    var jsonContentField = jsonContentFields[i];

                    // parameters etc could be deeper
                    var jsonContentFieldFunction = TakePartOrWhole(scheme.Functions, i, jsonContentFields);
                    var jsonContentFieldFunctionParam = TakePartOrWhole(scheme.FunctionsParams, i, jsonContentFields);
                    var jsonContentFieldSpecialField = TakePartOrWhole(scheme.specialField, i, jsonContentFields);

                    // CHECKLAST^n keeps this path only if the parameter's field id appears among
                    // the last n+1 history entries. CHECKNOTLAST^n below is the inverse.
                    if (jsonContentFieldFunction.StartsWith("CHECKLAST^") &&
                        !FieldIdentifierFunctions.PassedFi(jsonContentFieldFunction, jsonContentFieldFunctionParam, lastTwoFis))
                    {
                        continue;
                    }

                    if (jsonContentFieldFunction.StartsWith("CHECKNOTLAST^") &&
                        FieldIdentifierFunctions.PassedFi(jsonContentFieldFunction, jsonContentFieldFunctionParam, lastTwoFis))
                    {
                        continue;
                    }

                    // IFFIPASSED^pattern sends the value to the path given in the function
                    // parameter when any history entry matches the pattern.
                    if (jsonContentFieldFunction.StartsWith("IFFIPASSED^"))
                    {
                        jsonContentField = FieldIdentifierFunctions.GetPathIfPassedFi(jsonContentField, jsonContentFieldFunctionParam, jsonContentFieldFunction, lastTwoFis);
                    }
                         
                    // get the corresponding userfunction
                    var userFunction = UserFunctionsFactory.GetFunction(jsonContentFieldFunction);
                    state = userFunction.Execute((string)state, jsonContentFieldFunctionParam, ref ignore);

                    // SetCase reports its target path and replacement data through properties
                    // rather than its return value, so both override the path and the state here.
                    if (userFunction is SetCase setCase)
                    {
                        if (setCase.HasData)
                        {
                            jsonContentField = setCase.JsonPath;
                            state = setCase.Data;
                        }
                    }

                    // store transformed result
                    if (!ignore)
                    {
                        conversionState.SetLdtContent(jsonContentField, state, jsonContentFieldSpecialField,_clientSchemeId, userFunction);
                    }
                }

                // Closes over isLdt3 and levelPath. Outside LDT3 mode, or with no open object, it
                // returns an empty prefix, so the keys are plain field ids.
                string GetLevelPath(string separator = "")
                {
                    return isLdt3 && levelPath.Any() ? string.Join(separator, levelPath) + "_" : "";
                }
            }
            return conversionState.GetJsonContents();
        }

        /// <summary>
        /// Keeps the LDT3 object stack and the per-level field container. 81xx and 82xx fields
        /// record the current object identifier, 8002 opens an object and 8003 closes it. Inside an
        /// "8137-0037" object, a 7364/8429 pair is stored in indexObject and passed to
        /// SetSampleIndex.
        /// </summary>
        private static void HandleLdt3Objects(LdtRow ldRow, ref string lastObjectIdentifier, List<string> levelPath, Dictionary<string, string> indexObject, ConversionState conversionState, ref Dictionary<string, string> objContainer)
        {
            var regexPattern = "[8][1-2][0-9][0-9]";
            // The match is not anchored, so any field whose text contains 8100 to 8299 counts as
            // an object identifier.
            if (Regex.Match(ldRow.LdtField, regexPattern, RegexOptions.IgnoreCase).Success)
            {
                lastObjectIdentifier = ldRow.LdtField;
            }

            // Until an identifier has been seen, 8002 and 8003 rows change no levels.
            if (ldRow.LdtField == "8002" && !string.IsNullOrWhiteSpace(lastObjectIdentifier))
            {
                levelPath.Add(ldRow.LdtContent.Replace("Obj_", lastObjectIdentifier + "-"));
                objContainer = new Dictionary<string, string>();
            }
            if (ldRow.LdtField == "8003" && !string.IsNullOrWhiteSpace(lastObjectIdentifier))
            {
                // The closing name must equal the part after '-' of the innermost open level, or
                // the conversion stops with an exception. An 8003 with no open level passes this
                // check and then reaches Last() on an empty list, which throws
                // InvalidOperationException.
                if (levelPath.Any() && levelPath.Last().Split("-")[1] != ldRow.LdtContent.Replace("Obj_", ""))
                    throw new Exception($"Objekt {ldRow.LdtContent.Replace("Obj_", lastObjectIdentifier + "-")} kann nicht geschlossen werden, da es nicht geöffnet ist");

                levelPath.Remove(levelPath.Last());
                objContainer = new Dictionary<string, string>();
            }

            // Only the first value of each field within one level is kept.
            if (!objContainer.ContainsKey(ldRow.LdtField))
                objContainer.Add(ldRow.LdtField, ldRow.LdtContent);

            // Checked on every row inside the object, so the pair is registered as soon as both
            // fields have been seen and written again on later rows.
            if (levelPath.Any() && levelPath.Last() == "8137-0037")
            {
                if (objContainer.ContainsKey("7364") && objContainer.ContainsKey("8429"))
                {
                    indexObject[objContainer["7364"]] = objContainer["8429"];

                    conversionState.SetSampleIndex(objContainer["7364"], objContainer["8429"]);
                }
            }
        }

        /// <summary>
        /// If text has as many '|' parts as there are target paths, the part for this index is
        /// used; otherwise the whole text applies to every path. With two paths, "ChkDecSep|IGNORE"
        /// gives "IGNORE" for index 1, while "ChkDecSep" alone serves both paths.
        /// </summary>
        internal static string TakePartOrWhole(string text, int index, IReadOnlyCollection<string> compare)
        {
            var data = text.Split("|");
            return data.Length == compare.Count ? data[index] : text;
        }
    }
}
