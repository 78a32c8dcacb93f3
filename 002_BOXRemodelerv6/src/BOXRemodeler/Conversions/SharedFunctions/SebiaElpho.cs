/*
 * Parses curve data in one of three text encodings into shared state: curve points, marker points,
 * the largest Y and optional peak ranges. A constructor fills this state, and the output methods
 * read it. getOlympusFormat rescales the curve to 0..255 and writes it as semicolon- and
 * pipe-separated text. getSebiaElphoImg draws the filled curve, shaded and numbered peak ranges
 * and marker ticks onto a bitmap, and getSebiaElpho turns that bitmap into bytes. Both output
 * methods divide by maxPoint, so their scaling depends on at least one sample having parsed above
 * zero.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public class SebiaElpho
    {

        public enum InputValue
        {
            SebiaStandard,
            MolisStandard,
            HuSStandard
        }

        private char scaleFlag;
        /// <summary>
        /// Bitmap size in pixels. The drawing uses fixed fractions of it: 0.73 of each side for
        /// scaling and 0.74 of the height for the baseline.
        /// </summary>
        private int width = 1750;
        private int height = 1200;
        /// <summary>
        /// The first entry is always the origin added by the constructor. Each later sample gets X
        /// = current count + 1, so the X values run 0, 2, 3, 4, and so on.
        /// </summary>
        private System.Collections.Generic.List<PointF> curvePoints = new System.Collections.Generic.List<PointF>();
        private int scaleFactor = 0;
        /// <summary>
        /// Largest parsed Y. It stays 0 if no sample parses.
        /// </summary>
        private int maxPoint = 0;
        /// <summary>
        /// In the Sebia and Molis encodings, a marker has the same X as its flagged sample. In the
        /// HuS encoding, a marker's X is taken directly from the input.
        /// </summary>
        private System.Collections.Generic.List<PointF> minPoints = new System.Collections.Generic.List<PointF>();
        /// <summary>
        /// Both numbers of a peak entry count back from the end of the curve (see
        /// getSebiaElphoImg). Only the Sebia encoding fills this, and a duplicate key makes Add
        /// throw out of the constructor.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, int> peakDef = new System.Collections.Generic.Dictionary<int, int>();

        /// <summary>
        /// Parses the Sebia encoding with the same steps and results as the SebiaStandard case
        /// below.
        /// </summary>
        public SebiaElpho(string graphicData)
        {
            scaleFlag = graphicData.Substring(4, 1)[0];
            scaleFactor = int.Parse(graphicData.Substring(5, 4));
            graphicData = graphicData.Substring(9);
            for (int i = 0; i <= 3; i++)
            {
                if (graphicData.Substring(i * 8, 8) != "00000000")
                {
                    peakDef.Add(Convert.ToInt32(graphicData.Substring(i * 8 + 1, 3)), Convert.ToInt32(graphicData.Substring(i * 8 + 5, 3)));
                }
            }

            graphicData = graphicData.Substring(32);
            curvePoints.Add(new Point(0, 0));
            do
            {
                try
                {
                    if (graphicData.Substring(0, 1) == "8" | graphicData.Substring(0, 1) == "0")
                    {
                        curvePoints.Add(new Point(curvePoints.Count + 1, Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16)));
                        if (maxPoint < Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16))
                        {
                            maxPoint = Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16);
                        }

                        if (graphicData.Substring(0, 1) == "8" & curvePoints.Count > 20)
                        {
                            minPoints.Add(new Point(curvePoints.Count, Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16)));
                        }
                    }
                }
                catch
                {
                }

                graphicData = graphicData.Substring(4);
            }
            while (graphicData.Length >= 4);
        }

        public SebiaElpho(string graphicData, InputValue inputVal)
        {
            switch (inputVal)
            {
                // Layout: four characters are skipped, then come one flag character, four decimal
                // digits, four 8-character peak slots and then 4-character samples. Any input
                // shorter than 41 characters throws from Substring.
                case InputValue.SebiaStandard:
                    {
                        scaleFlag = graphicData.Substring(4, 1)[0];
                        scaleFactor = int.Parse(graphicData.Substring(5, 4));
                        graphicData = graphicData.Substring(9);
                        // An all-zero slot is skipped. Otherwise characters 1–3 and 5–7 are read
                        // as decimals, so "01200345" adds key 120 with value 345.
                        for (int i = 0; i <= 3; i++)
                        {
                            if (graphicData.Substring(i * 8, 8) != "00000000")
                            {
                                peakDef.Add(Convert.ToInt32(graphicData.Substring(i * 8 + 1, 3)), Convert.ToInt32(graphicData.Substring(i * 8 + 5, 3)));
                            }
                        }

                        graphicData = graphicData.Substring(32);
                        curvePoints.Add(new Point(0, 0));
                        // A group starting with "8" or "0" adds a sample whose Y is the next three
                        // hex digits; "80A0" gives Y 160. A group starting with "8" is also a
                        // marker once the list holds more than 20 points. Other groups and parse
                        // errors are consumed and skipped. The body runs once before the length
                        // check, so at least four characters must follow the peak slots, or the
                        // Substring(4) outside the try throws.
                        do
                        {
                            try
                            {
                                if (graphicData.Substring(0, 1) == "8" || graphicData.Substring(0, 1) == "0")
                                {
                                    curvePoints.Add(new Point(curvePoints.Count + 1, Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16)));
                                    if (maxPoint < Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16))
                                    {
                                        maxPoint = Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16);
                                    }

                                    if (graphicData.Substring(0, 1) == "8" && curvePoints.Count > 20)
                                    {
                                        minPoints.Add(new Point(curvePoints.Count, Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16)));
                                    }
                                }
                            }
                            catch
                            {
                            }

                            graphicData = graphicData.Substring(4);
                        }
                        while (graphicData.Length >= 4);
                        break;
                    }

                case InputValue.MolisStandard:
                    {
                        curvePoints.Add(new Point(0, 0));
                        try
                        {
                            // If ",0,0,0" appears within the last 30 characters, the text is cut
                            // at the last ",0,". Example: "5,F7,9,0,0,0" becomes "5,F7,9,0".
                            // LastIndexOf returns -1 when the run is absent, so inputs shorter
                            // than 29 characters are cut at any ",0,": "1,0,2" becomes "1". If
                            // ",0," is absent too, Substring(-1) throws, and the text is kept.
                            if (graphicData.LastIndexOf(",0,0,0") > graphicData.Length - 30)
                                graphicData = graphicData.Substring(0, graphicData.LastIndexOf(",0,"));
                        }
                        catch
                        {
                        }

                        // Every F is removed before parsing. Items that began with F also become
                        // markers once more than 20 points exist. An item that fails to parse adds
                        // no point.
                        foreach (var v in graphicData.Split(","))
                        {
                            try
                            {
                                curvePoints.Add(new Point(curvePoints.Count + 1, int.Parse(v.Replace("F", ""))));
                                if (maxPoint < int.Parse(v.Replace("F", "")))
                                {
                                    maxPoint = int.Parse(v.Replace("F", ""));
                                }

                                if (v.StartsWith("F") && curvePoints.Count > 20)
                                {
                                    minPoints.Add(new Point(curvePoints.Count, int.Parse(v.Replace("F", ""))));
                                }
                            }
                            catch
                            {
                            }
                        }

                        break;
                    }

                case InputValue.HuSStandard:
                    {
                        curvePoints.Add(new Point(0, 0));
                        // Needs exactly three fields, or only the origin remains. The first field
                        // is ignored, the second holds heights and the third holds X,Y markers.
                        // Pipes are not trimmed, so an empty item fails to parse and is skipped.
                        var infoLists = graphicData.Split(";");
                        if (infoLists.Length != 3)
                            return;
                        foreach (var v in infoLists[1].Split("|"))
                        {
                            try
                            {
                                curvePoints.Add(new Point(curvePoints.Count + 1, int.Parse(v.Replace("F", ""))));
                                if (maxPoint < int.Parse(v.Replace("F", "")))
                                {
                                    maxPoint = int.Parse(v.Replace("F", ""));
                                }
                            }
                            catch
                            {
                            }
                        }

                        foreach (var v in infoLists[2].Split("|"))
                        {
                            try
                            {
                                // A pair that doesn't parse or has no second part is skipped.
                                minPoints.Add(new Point(int.Parse(v.Split(",")[0]), int.Parse(v.Split(",")[1])));
                            }
                            catch
                            {
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Scales each Y so that maxPoint maps near 0 and 0 maps to 255, which inverts the curve.
        /// Example: with maxPoint 200, sf is 1.275, so Y 100 gives 255 − 127 = 128 and the origin
        /// gives 255. Markers follow as X,255 pairs with their Y dropped, and a trailing pipe ends
        /// the text, even when there are no markers.
        /// </summary>
        public string getOlympusFormat()
        {
            string s = "CTE2;";
            double sf = 255.0 / maxPoint;
            foreach (PointF p in curvePoints)
                s += (s.EndsWith(";") ? "" : "|") + (255 - (int)(p.Y * sf)).ToString();
            s += ";";
            foreach (PointF p in minPoints)
                s += (s.EndsWith(";") ? "" : "|") + ((int)p.X).ToString() + ",255";
            return s + "|";
        }

        /// <summary>
        /// The caller owns the returned bitmap and must dispose it.
        /// </summary>
        public System.Drawing.Bitmap getSebiaElphoImg()
        {
            System.Drawing.Bitmap b = new System.Drawing.Bitmap(width, height);
            using System.Drawing.Graphics imgGraph = System.Drawing.Graphics.FromImage(b);
            imgGraph.PageUnit = System.Drawing.GraphicsUnit.Point;
            imgGraph.PixelOffsetMode = PixelOffsetMode.HighQuality;
            imgGraph.SmoothingMode = SmoothingMode.HighQuality;
            imgGraph.Clear(Color.White);

            System.Collections.Generic.List<PointF> points = new System.Collections.Generic.List<PointF>();
            System.Collections.Generic.List<PointF> axisPoints = new System.Collections.Generic.List<PointF>();
            System.Collections.Generic.List<System.Collections.Generic.List<PointF>> peakPointList = new System.Collections.Generic.List<System.Collections.Generic.List<PointF>>();


            // Example: with a height of 1200 and maxPoint 300, each unit of Y is 876/300 = 2.92,
            // and the baseline is at 888, so Y 300 is drawn at 888 − 876 = 12. The largest X
            // equals the point count, so the curve spans 73% of the width.
            double maxMultiplicator = height * 0.73 / maxPoint;
            double pointMultiplicator = width * 0.73 / curvePoints.Count;

            foreach (PointF p in curvePoints)
            {
                points.Add(new PointF((float)(p.X * pointMultiplicator), (float)(height * 0.74 - p.Y * maxMultiplicator)));
                axisPoints.Add(new PointF((float)(p.X * pointMultiplicator), (float)(height * 0.74)));
            }

            // Each entry copies the screen points from index Length − Value to Length − Key,
            // inclusive. With 100 points, key 10 and value 30, that is indexes 70 to 90. A key of
            // 0, or a value above the point count, indexes outside the array and throws.
            if (peakDef.Count > 0)
            {
                foreach (var v in peakDef)
                {
                    var tempPoints = points.ToArray();
                    peakPointList.Add(new System.Collections.Generic.List<PointF>());
                    for (int i = tempPoints.Length - v.Value; i <= (tempPoints.Length - v.Key); i++)
                    {
                        peakPointList[peakPointList.Count - 1].Add(tempPoints[i]);
                    }
                }
            }


            using Pen minPen = new Pen(System.Drawing.Brushes.Gray, 2);

            // The baseline is drawn first, then the whole curve area is filled light gray. The
            // fill closes back to the origin, which sits on the baseline.
            imgGraph.DrawCurve(System.Drawing.Pens.Gray, axisPoints.ToArray());
            imgGraph.FillClosedCurve(System.Drawing.Brushes.LightGray, points.ToArray());

            // Each non-empty range is filled dark gray and then covered by a gray polygon from the
            // baseline up to its end points, raised by half a unit. Its label anchor is the
            // horizontal middle of the range at its smallest Y, which is its highest point on
            // screen.
            int peakCounter = 1;
            var seditem = new System.Collections.Generic.SortedDictionary<float, PointF>();
            foreach (System.Collections.Generic.List<PointF> liste in peakPointList)
            {
                if (liste.Count > 0)
                {
                    imgGraph.FillClosedCurve(System.Drawing.Brushes.DimGray, liste.ToArray());
                    System.Collections.Generic.List<PointF> lstP = new System.Collections.Generic.List<PointF>();
                    lstP.Add(new PointF(liste[0].X, (float)(height * 0.74)));
                    lstP.Add(new PointF(liste[0].X, (float)(liste[0].Y - 0.5)));
                    lstP.Add(new PointF(liste[liste.Count - 1].X, (float)(liste[liste.Count - 1].Y - 0.5)));
                    lstP.Add(new PointF(liste[liste.Count - 1].X, (float)(height * 0.74)));
                    System.Collections.Generic.List<PointF> arr = lstP;
                    imgGraph.FillPolygon(System.Drawing.Brushes.Gray, arr.ToArray());
                    float minY = 0;
                    foreach (PointF p in liste)
                    {
                        if (minY > p.Y || minY == 0)
                        {
                            minY = p.Y;
                        }
                    }

                    float x1 = liste[0].X < liste[liste.Count - 1].X ? liste[0].X : liste[liste.Count - 1].X;
                    float ptsX = x1 + Math.Abs(liste[0].X - liste[liste.Count - 1].X) / 2f;
                    seditem.Add(peakCounter, new PointF(ptsX, minY));

                    peakCounter += 1;
                }
            }

            // Keys are the running counter, so ElementAt(i) returns labels in the order the ranges
            // were added. Each number is shifted left by 15 and raised by its text height plus 10.
            if (seditem.Count > 0)
            {
                // Eregebnisse im Peakbild einzeichnen/nummerieren
                using var peakFont = new System.Drawing.Font("Courier New", 48, System.Drawing.FontStyle.Bold);
                for (int i = 0, lastIndex = seditem.Count - 1; i <= lastIndex; i++)
                    imgGraph.DrawString((i + 1).ToString(), peakFont, System.Drawing.Brushes.DimGray, seditem.ElementAt(i).Value.X - 15, seditem.ElementAt(i).Value.Y - imgGraph.MeasureString((i + 1).ToString(), peakFont).Height - 10);
            }

            // The outline is drawn after the fills so it stays visible on top of them. Tick marks
            // follow at both ends of the baseline and at each marker, running from 10 above the
            // marker's scaled height to 10 below the baseline.
            imgGraph.DrawCurve(System.Drawing.Pens.Black, points.ToArray());
            imgGraph.DrawLine(minPen, axisPoints[0].X, axisPoints[0].Y - 10, axisPoints[0].X, axisPoints[0].Y + 10);
            imgGraph.DrawLine(System.Drawing.Pens.Gray, axisPoints[axisPoints.Count - 1].X, axisPoints[axisPoints.Count - 1].Y - 10, axisPoints[axisPoints.Count - 1].X, axisPoints[axisPoints.Count - 1].Y + 10);
            foreach (PointF p in minPoints)
                imgGraph.DrawLine(minPen, (float)(p.X * pointMultiplicator), (float)(height * 0.74) - (float)(p.Y * maxMultiplicator) - 10, (float)(p.X * pointMultiplicator), (float)(height * 0.74) + 10);
            return b;
        }

        /// <summary>
        /// Renders through getSebiaElphoImg and converts the result with ImageConverter. The bitmap
        /// is disposed when the method returns.
        /// </summary>
        public byte[] getSebiaElpho()
        {
            using System.Drawing.Bitmap b = getSebiaElphoImg();
            System.Drawing.ImageConverter converter = new System.Drawing.ImageConverter();
            var o = converter.ConvertTo(b, typeof(byte[]));
            return (byte[])o;
        }
    }
}
