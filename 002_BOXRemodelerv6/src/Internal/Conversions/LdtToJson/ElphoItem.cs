/*
 * Plain holder for a data string, a content field, a special field and a renderer callback that
 * receives the item itself.
 */
using JSONContent = BOXBasics.JSONContent.JSONContent;
using System;

namespace BOXRemodelerv6.Internal.Conversions.LdtToJson
{
    internal class ElphoItem
    {
        internal string Data { get; set; } = "";

        internal string ContentField { get; set; } = "";

        internal string SpecialField { get; set; } = "";

        internal Action<ElphoItem> Renderer { get; set; }
    }
}
