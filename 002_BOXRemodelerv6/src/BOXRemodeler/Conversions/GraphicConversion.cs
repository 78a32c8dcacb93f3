/*
 * Turns graph data strings into output by handing them to SebiaElpho. getImageStream picks the
 * SebiaElpho input variant from the GraphicType and returns its bytes. getImage renders only the
 * SebiaElpho type and writes it to disk as a JPEG.
 */
using System.Drawing;
using System.Drawing.Imaging; 
using BOXRemodeler.Conversions.URInJSON;
using static BOXRemodeler.Conversions.JSONtoNonmedical.ConvertJSONtoVAULTNonMedical; 

namespace BOXRemodeler.Conversions
{
    namespace SharedFunctions
    {
        public class GraphicConversion
        {
            
            public byte[] getImageStream(GraphicType graphicType, string graphicData)
            {
               
                // MolisElpho and HuSElpho reuse SebiaElpho with the MolisStandard and HuSStandard
                // input values. Any other type yields null rather than an exception, so callers
                // must check for null.
                switch (graphicType)
                {
                    case GraphicType.SebiaElpho:
                        {
                            SebiaElpho strConv = new SebiaElpho(graphicData);

                            return strConv.getSebiaElpho();
                        }
                    case GraphicType.MolisElpho:
                        {
                            SebiaElpho strConv = new SebiaElpho(input: graphicData, inputValues: SebiaElpho.InputValue.MolisStandard);

                            return strConv.getSebiaElpho();
                        }
                    case GraphicType.HuSElpho:
                        {
                            SebiaElpho strConv = new SebiaElpho(input: graphicData, inputValues: SebiaElpho.InputValue.HuSStandard);

                            return strConv.getSebiaElpho();
                        }
                    default:
                        return null;
                }
            }

            // Creates an image of the graph and saves it to a fixed test file.
            public bool getImage(GraphicType graphicType, string graphicData)
            {
                try
                {
                    switch (graphicType)
                    {
                        case GraphicType.SebiaElpho:
                            SebiaElpho strConv = new SebiaElpho(graphicData);
                            Image img = strConv.getSebiaElphoImg();
                            // The path is fixed, so each call overwrites the previous file. A
                            // missing folder or any other failure is caught below and reported as
                            // false.
                            img.Save(@"C:\Temp\TestImageBOX.jpg", ImageFormat.Jpeg);
                            return true;
                        default:
                            return false;
                    }
                }
                catch 
                {
                    // Every exception ends here, including ones thrown while reading graphicData,
                    // so callers see only false and not which step failed.
                    return false;
                }
            }
        }
    }
}
