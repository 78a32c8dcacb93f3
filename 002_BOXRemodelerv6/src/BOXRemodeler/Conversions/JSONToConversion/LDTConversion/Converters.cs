using BOXBasics.JSONDefinition;
using BOXBasics.JSONDefinition.ConversionClasses;
using BOXBasics.JSONDefinition.ConversionClasses.EntitysJSON;

namespace BOXRemodeler.Conversions.JSONToConversion.LDTConversion
{
    public class Converters
    {
        public static string IsNumeric => "NUMERIC";
        public static string IsAlphaNumeric => "NONNUMERIC";
        public static string IsDate => "IsDate";
        public static string IsFloat => "IsFloat";

        /// <summary>
        /// Filters the type of the content.
        /// </summary>
        /// <param name="contentInfo">The content information.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public string FilterType(string contentInfo, string value)
        {
#pragma warning disable IDE0046 // Convert to conditional expression
            // Only the float and non-numeric kinds are checked, and the match is exact and
            // case-sensitive. Any other contentInfo, null included, returns value unchanged. A
            // null result means the value was rejected, so callers must handle null as well as the
            // value.
            if (contentInfo == IsFloat && !IsDouble(value))
            {
                return null;
            }
            else if (contentInfo == IsAlphaNumeric && IsDouble(value))
            {
                return null;
            }

            return value;
#pragma warning restore IDE0046 // Convert to conditional expression
        }

        /// <summary>
        /// Converts the job status.
        /// </summary>
        /// <param name="jobStatus">The job status.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException"></exception>
        public string ConvertJobStatus(JSON_enums.jobStatus jobStatus)
        {
            // Canceled and Deleted both map to "V", so the result cannot tell them apart. Any
            // status not listed throws instead of falling back to a default.
            return jobStatus switch
            {
                JSON_enums.jobStatus.jobStatusClosed => "E",
                JSON_enums.jobStatus.jobStatusReplaced => "T",
                JSON_enums.jobStatus.jobStatusCanceled => "V",
                JSON_enums.jobStatus.jobStatusDeleted => "V",
                JSON_enums.jobStatus.jobStatusReserved => "A",
                JSON_enums.jobStatus.jobStatusPreparing => "N",
                _ => throw new InvalidOperationException(),
            };
        }

        /// <summary>
        /// Gets the type of the accounting.
        /// </summary>
        /// <param name="ldtField">The LDT field.</param>
        /// <param name="accountingType">Type of the accounting.</param>
        /// <returns></returns>
        public string GetAccountingType(string ldtField, JSON_enums.jobAccountingType accountingType)
        {
            // Only the exact field "8403" selects the scale of fees. Any other field, null
            // included, gets the payroll category.
            if (ldtField == "8403")
            {
                return new Converters().GetScaleOfFees(accountingType);
            }

            return new Converters().GetPayrollCategory(accountingType);
        }

        /// <summary>
        /// Gets the type of the accounting ldt3.
        /// </summary>
        /// <param name="ldtField">The LDT field.</param>
        /// <param name="accountingType">Type of the accounting.</param>
        /// <returns></returns>
        public string GetAccountingTypeLdt3(string ldtField, JSON_enums.jobAccountingType accountingType)
        {
            // Only the exact field "7303" selects the LDT3 scale of fees. Any other field, null
            // included, gets the LDT3 payroll category.
            if (ldtField == "7303")
            {
                return new Converters().GetScaleOfFeesLdt3(accountingType);
            }

            return new Converters().GetPayrollCategoryLdt3(accountingType);
        }

        /// <summary>
        /// Gets the test status.
        /// </summary>
        /// <param name="parameterStatus">The parameter status.</param>
        /// <returns></returns>
        public string GetTestStatus(JSON_enums.parameterStatus parameterStatus)
        {
            // Statuses not listed give an empty string, never null.
            return parameterStatus switch
            {
                JSON_enums.parameterStatus.parameterStatusDeleted => "K",
                JSON_enums.parameterStatus.parameterStatusPreparing => "F",
                _ => string.Empty,
            };
        }

        /// <summary>
        /// Gets the type of the accounting.
        /// </summary>
        /// <param name="accountingType">Type of the accounting.</param>
        /// <returns></returns>
        private string GetScaleOfFees(JSON_enums.jobAccountingType accountingType)
        {
            // An accounting type not listed gives an empty string here, while the LDT3 version
            // falls back to "7".
            return accountingType switch
            {
                JSON_enums.jobAccountingType.jobAccountingGOAEV => "1",
                JSON_enums.jobAccountingType.jobAccountingGOA => "1",
                JSON_enums.jobAccountingType.jobAccountingBL => "1",
                JSON_enums.jobAccountingType.jobAccountingPLV => "1",

                JSON_enums.jobAccountingType.jobAccountingNone => "3",
                JSON_enums.jobAccountingType.jobAccountingPL => "3",
                JSON_enums.jobAccountingType.jobAccountingPK => "3",
                JSON_enums.jobAccountingType.jobAccountingFinishedWork => "3",

                JSON_enums.jobAccountingType.jobAccountingWBZ => "4",

                _ => "",
            };
        }

        /// <summary>
        /// Gets the type of the accounting for LDT3
        /// </summary>
        /// <param name="accountingType">Type of the accounting.</param>
        /// <returns></returns>
        private string GetScaleOfFeesLdt3(JSON_enums.jobAccountingType accountingType)
        {
            // FinishedWork, WBZ and any unlisted type all give "7", so they cannot be told apart
            // in the output.
            return accountingType switch
            {
                JSON_enums.jobAccountingType.jobAccountingGOAEV => "9",
                JSON_enums.jobAccountingType.jobAccountingGOA => "1",
                JSON_enums.jobAccountingType.jobAccountingBL => "10",
                JSON_enums.jobAccountingType.jobAccountingPLV => "2",

                JSON_enums.jobAccountingType.jobAccountingNone => "3",
                JSON_enums.jobAccountingType.jobAccountingPL => "4",
                JSON_enums.jobAccountingType.jobAccountingPK => "6",
                JSON_enums.jobAccountingType.jobAccountingFinishedWork => "7",

                JSON_enums.jobAccountingType.jobAccountingWBZ => "7",

                _ => "7",
            };
        }

        /// <summary>
        /// Gets the type of the payroll category.
        /// </summary>
        /// <param name="accountingType">Type of the accounting.</param>
        /// <returns></returns>
        private string GetPayrollCategory(JSON_enums.jobAccountingType accountingType)
        {
            // WBZ has no entry and falls to "X", the same as any unknown type.
            return accountingType switch
            {
                JSON_enums.jobAccountingType.jobAccountingGOAEV => "K",
                JSON_enums.jobAccountingType.jobAccountingGOA => "K",
                JSON_enums.jobAccountingType.jobAccountingBL => "K",
                JSON_enums.jobAccountingType.jobAccountingPLV => "K",

                JSON_enums.jobAccountingType.jobAccountingNone => "P",
                JSON_enums.jobAccountingType.jobAccountingPL => "P",

                JSON_enums.jobAccountingType.jobAccountingPK => "E",
                JSON_enums.jobAccountingType.jobAccountingFinishedWork => "E",

                _ => "X",
            };
        }

        /// <summary>
        /// Gets the type of the payroll category LDT3.
        /// </summary>
        /// <param name="accountingType">Type of the accounting.</param>
        /// <returns></returns>
        private string GetPayrollCategoryLdt3(JSON_enums.jobAccountingType accountingType)
        {
            // WBZ has no entry and falls to "4", the same as any unknown type.
            return accountingType switch
            {
                JSON_enums.jobAccountingType.jobAccountingGOAEV => "0",
                JSON_enums.jobAccountingType.jobAccountingGOA => "0",
                JSON_enums.jobAccountingType.jobAccountingBL => "0",
                JSON_enums.jobAccountingType.jobAccountingPLV => "0",

                JSON_enums.jobAccountingType.jobAccountingNone => "3",
                JSON_enums.jobAccountingType.jobAccountingPL => "3",

                JSON_enums.jobAccountingType.jobAccountingPK => "3",
                JSON_enums.jobAccountingType.jobAccountingFinishedWork => "3",

                _ => "4",
            };
        }

        /// <summary>
        /// Determines whether the specified text is double.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>
        ///   <c>true</c> if the specified text is double; otherwise, <c>false</c>.
        /// </returns>
        public bool IsDouble(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            // TryParse uses the current culture, so "1,5" may parse on one machine and fail on
            // another. Null, empty and whitespace-only text are turned down first and always give
            // false.
            return double.TryParse(text, out _);
        }
    }
}
