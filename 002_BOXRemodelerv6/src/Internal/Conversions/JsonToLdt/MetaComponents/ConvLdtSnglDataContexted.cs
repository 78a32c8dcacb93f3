/*
 * Copies a conversion row definition's seven LDT fields into a new object and attaches a
 * string-keyed context, which RowState.GetContent checks first when it receives this type, so
 * dotted references can name context entries.
 */
using BOXBasics.ConversionDefinition.Conversion_datadetail;

namespace BOXRemodelerv6.Internal.Conversions.JsonToLdt.MetaComponents
{
    internal class ConvLdtSnglDataContexted : ConversionLDT_snglData
    {
        /// <summary>
        /// Each instance starts empty; the second constructor copies the given entries in one by
        /// one, so later changes to the source dictionary are not seen here.
        /// </summary>
        internal Dictionary<string, object> Context { get; set; } = new Dictionary<string, object>();

        internal ConvLdtSnglDataContexted(ConversionLDT_snglData sngl)
        {
            this.LDTChkAll = sngl.LDTChkAll;
            this.LDTChkFields = sngl.LDTChkFields;
            this.LDTContent = sngl.LDTContent;
            this.LDTContentInfo = sngl.LDTContentInfo;
            this.LDTConvType = sngl.LDTConvType;
            this.LDTField = sngl.LDTField;
            this.LDTName = sngl.LDTName;
        }

        internal ConvLdtSnglDataContexted(ConversionLDT_snglData sngl, Dictionary<string, object> context) : this(sngl)
        {
            this.AddContext(context);
        }

        private ConvLdtSnglDataContexted AddContext(Dictionary<string, object> context)
        {
            foreach (var entry in context)
            {
                this.AddContextEntry(entry);
            }
            return this;
        }

        private ConvLdtSnglDataContexted AddContextEntry(KeyValuePair<string, object> entry)
        {
            this.Context.Add(entry.Key, entry.Value);
            return this;
        }
    }
}
