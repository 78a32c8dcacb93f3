/*
 * Turns an encoded graphic payload into image bytes by choosing a drawing mode from the graphic
 * type and passing the data to SebiaElpho. Three types hand the string over unchanged. The Clab
 * type first Base64-decodes it and BZip2-decompresses it into text. Unknown types and failed
 * decompression give null.
 */
using Aspose.Drawing;
using SharpCompress.Compressors.BZip2;
using System;
using System.IO;

namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions
{
    internal class GraphicConversion
    {
        #region Members

        private readonly License _license = new License(); //only for Aspose.Drawing!

        #endregion

        #region Methods

        internal byte[]? GetImageStream(GraphicType graphicType, string graphicData)
        {
            //only for Aspose.Drawing!
            MemoryStream stream = new(Convert.FromBase64String("ASPOSE_LICENSE_BASE64_PLACEHOLDER"));
            // The license is applied again on every call, before any drawing happens.
            _license.SetLicense(stream);

            switch (graphicType)
            {
                case GraphicType.SebiaStandard:
                    SebiaElpho sebiaElpho = new(graphicData, ElphoType.SebiaStandard);
                    return sebiaElpho.GetSebiaElpho();

                case GraphicType.MolisStandard:
                    SebiaElpho molisElpho = new(graphicData, ElphoType.MolisStandard);
                    return molisElpho.GetSebiaElpho();

                case GraphicType.HuSStandard:
                    SebiaElpho hsElpho = new(graphicData, ElphoType.HuSStandard);
                    return hsElpho.GetSebiaElpho();

                case GraphicType.ClabStandard:
                    string tempData = "";
                    // Base64 decoding sits outside the try block, so malformed Base64 throws to
                    // the caller instead of returning null.
                    byte[] compressedElphoData = Convert.FromBase64String(graphicData);
                    try
                    {
                        using MemoryStream tmpInput = new MemoryStream(compressedElphoData);
                        using BZip2Stream tmpObj = new BZip2Stream(tmpInput, SharpCompress.Compressors.CompressionMode.Decompress, true);
                        using StreamReader objReader = new StreamReader(tmpObj);
                        tempData = objReader.ReadToEnd();
                    }
                    catch { return null; }
                    SebiaElpho clabElpho = new(tempData, ElphoType.ClabStandard);
                    return clabElpho.GetSebiaElpho();

                default:
                    return null;
            }
        }

        #endregion
    }
}
