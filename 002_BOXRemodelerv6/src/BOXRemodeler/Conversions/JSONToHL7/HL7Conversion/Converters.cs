/*
 * Translates enum values from the JSON definitions into short code strings and checks field values
 * against a declared content kind. FilterType compares its kind argument with the static key
 * strings and uses IsDouble to decide whether a value is kept or replaced by null. The mapping
 * methods are independent and share no state.
 */
using BOXBasics.JSONDefinition;
using System;
using HL7 = HL7_dotnetcore;
using Newtonsoft.Json;
using BOXDatabase;

namespace BOXRemodeler.Conversions.JSONToHL7.HL7Conversion
{
    public class Converters
    {
        public static string IsNumeric { get; } = "IsNumeric";
        public static string IsAlphaNumeric { get; } = "IsAlphaNumeric";
        public static string IsDate { get; } = "IsDate";
        public static string IsFloat { get; } = "IsFloat";

        /// <summary>
        /// Returns null when the value breaks the kind's rule: IsFloat needs a parseable number and
        /// IsAlphaNumeric rejects one, so "12.5" with IsAlphaNumeric gives null. Any other kind,
        /// including IsNumeric and IsDate, passes the value through unchecked.
        /// </summary>
        public string FilterType(string contentInfo, string value)
        {
            if (contentInfo == IsFloat && !IsDouble(value))
            {
                return null;
            }
            else if (contentInfo == IsAlphaNumeric && IsDouble(value))
            {
                return null;
            }
            else
                return value;
        }

        /// <summary>
        /// Null or blank text is false before parsing; the parse uses the current culture.
        /// </summary>
        public bool IsDouble(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            double test;
            return double.TryParse(text, out test);
        }

        /// <summary>
        /// Any status without a case throws rather than producing a code.
        /// </summary>
        public string ConvertJobStatus(JSON_enums.jobStatus jobStatus)
        {
            switch (jobStatus)
            {
                case JSON_enums.jobStatus.ended:
                    return "E";
                case JSON_enums.jobStatus.cancelled:
                    return "T";
                case JSON_enums.jobStatus.planned:
                    return "V";
                case JSON_enums.jobStatus.started:
                    return "A";
                case JSON_enums.jobStatus.received:
                    return "N";
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Delegates to GetPayrollCategory, so noAccounting gives "K" and every other type the
        /// fallback text.
        /// </summary>
        public string GetAccountingType(JSON_enums.jobAccountingType accountingType)
        {
            return new Converters().GetPayrollCategory(accountingType);
        }

        /// <summary>
        /// Any other status yields an empty string.
        /// </summary>
        public string GetTestStatus(JSON_enums.parameterStatus parameterStatus)
        {
            switch (parameterStatus)
            {
                case JSON_enums.parameterStatus.performed:
                    return "K";
                case JSON_enums.parameterStatus.preliminary:
                    return "F";
            }
            return string.Empty;
        }

        /// <summary>
        /// noAccounting maps to "1"; other types get the same fallback text as GetPayrollCategory.
        /// </summary>
        private string GetScaleOfFees(JSON_enums.jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case JSON_enums.jobAccountingType.noAccounting:
                    return "1";
            }
            return "nicht gesetzt";
        }

        private string GetPayrollCategory(JSON_enums.jobAccountingType accountingType)
        {
            switch (accountingType)
            {
                case JSON_enums.jobAccountingType.noAccounting:
                    return "K";
            }
            return "nicht gesetzt";
        }
    }
}
