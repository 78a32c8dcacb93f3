/*
 * Parses one of four text formats of sampled curve data into points, peak ranges and marker
 * points, then renders them as a grey-shaded curve image. The constructor fills CurvePoints,
 * MaxPoint, MinPoints and PeakDef, and GetSebiaElphoImg scales all of them into the same pixel
 * frame. GetSebiaElpho encodes that image as JPEG bytes. When _isValid is false, both render
 * methods return null instead of an image.
 */
using Aspose.Drawing;
using Aspose.Drawing.Drawing2D;
using Aspose.Drawing.Imaging;

namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions;

internal class SebiaElpho
{
    internal char ScaleFlag { get; }
    /// <summary>
    /// Canvas size in pixels; every x and y scale factor in GetSebiaElphoImg is derived from these
    /// two values.
    /// </summary>
    private readonly int _width = 1750;
    private readonly int _height = 1200;

    internal List<PointF> CurvePoints { get; } = new();

    internal int ScaleFactor { get; } = 0;
    internal int MaxPoint { get; } = 0;
    internal List<PointF> MinPoints { get; } = new();
    /// <summary>
    /// Key and value are sample counts taken from the end of the curve; GetSebiaElphoImg shades the
    /// points from index Length-Value up to Length-Key.
    /// </summary>
    internal Dictionary<int, int> PeakDef { get; } = new();

    /// <summary>
    /// Only the HuS branch clears this flag; the other formats skip bad items silently.
    /// </summary>
    internal bool _isValid = true;

    internal SebiaElpho(string graphicData, ElphoType inputVal = ElphoType.SebiaStandard)
    {
        switch (inputVal)
        {
            case ElphoType.SebiaStandard:
            {
                // Header layout: character 4 is the flag and characters 5 to 8 are a decimal
                // factor; the rest starts at offset 9.
                ScaleFlag = graphicData.Substring(4, 1)[0];
                ScaleFactor = Int32.Parse(graphicData.Substring(5, 4));
                graphicData = graphicData.Substring(9);
                // Four 8-character peak slots; in each, characters 1-3 give the key and 5-7 the
                // value, so a slot "x012x045" adds PeakDef[12] = 45; slots equal to the literal
                // are skipped.
                for (int i = 0; i <= 3; i++)
                {
                    if (graphicData.Substring(i * 8, 8) != "00000000")
                    {
                        PeakDef.Add(Convert.ToInt32(graphicData.Substring(i * 8 + 1, 3)),
                            Convert.ToInt32(graphicData.Substring(i * 8 + 5, 3)));
                    }
                }

                graphicData = graphicData.Substring(32);
                // A leading origin point means the first sample gets X = Count + 1 = 2, not 1.
                CurvePoints.Add(new Point(0, 0));
                do
                {
                    try
                    {
                        // Each sample is 4 characters: a leading '8' or '0' followed by three hex
                        // digits, e.g. "80FF" gives 255; any other lead character drops the
                        // sample.
                        if (graphicData.Substring(0, 1) == "8" ||
                            graphicData.Substring(0, 1) == "0")
                        {
                            int value = Convert.ToInt32("0x" + graphicData.Substring(1, 3), 16);
                            CurvePoints.Add(new Point(CurvePoints.Count + 1, value));
                            if (MaxPoint < value)
                            {
                                MaxPoint = value;
                            }

                            // A leading '8' also marks a minimum, but only after more than 20
                            // curve points; its X equals the point just added.
                            if (graphicData.Substring(0, 1) == "8" && CurvePoints.Count > 20)
                            {
                                MinPoints.Add(new Point(CurvePoints.Count, value));
                            }
                        }
                    }
                    catch
                    {
                        //do nothing
                    }

                    // Steps to the next 4-character sample; a remainder shorter than 4 characters
                    // ends the loop unread.
                    graphicData = graphicData.Substring(4);
                } while (!(graphicData.Length < 4));

                break;
            }
            case ElphoType.MolisStandard:
            {
                CurvePoints.Add(new Point(0, 0));
                try
                {
                    // When ",0,0,0" sits within the last 30 characters, the data is cut at the
                    // last ",0,", e.g. "5,7,0,0,0" becomes "5,7,0".
                    if (graphicData.LastIndexOf(",0,0,0", StringComparison.Ordinal) > graphicData.Length - 30)
                        graphicData =
                            graphicData.Substring(0, graphicData.LastIndexOf(",0,", StringComparison.Ordinal));
                }
                catch
                {
                    //do nothing
                }

                foreach (var item in graphicData.Split(","))
                {
                    try
                    {
                        // An "F" prefix is stripped before parsing and, past 20 points, marks a
                        // minimum; unparsable items are skipped.
                        int value = Int32.Parse(item.Replace("F", ""));
                        CurvePoints.Add(new Point(CurvePoints.Count + 1, value));
                        if (MaxPoint < value)
                        {
                            MaxPoint = value;
                        }

                        if (item.StartsWith("F") && CurvePoints.Count > 20)
                        {
                            MinPoints.Add(new Point(CurvePoints.Count, value));
                        }
                    }
                    catch
                    {
                        //do nothing
                    }
                }

                break;
            }
            case ElphoType.HuSStandard:
            {
                CurvePoints.Add(new Point(0, 0));
                var lines = graphicData.Split(";");
                // Expects exactly three ';'-separated parts: the first is ignored, the second
                // holds the curve and the third holds the minima.
                if (lines.Length != 3)
                {
                    _isValid = false;
                    return;
                }
                // Any unparsable value invalidates the whole curve, leaving the points read so far
                // in place.
                foreach (var item in lines[1].TrimEnd('|').Split("|"))
                {
                    try
                    {
                        int value = Int32.Parse(item.Replace("F", ""));
                        CurvePoints.Add(new Point(CurvePoints.Count + 1, value));
                        if (MaxPoint < value)
                        {
                            MaxPoint = value;
                        }
                    }
                    catch
                    {
                        _isValid = false;
                        return;
                    }
                }

                // Minima here are "x,y" pairs already in sample coordinates; malformed pairs are
                // skipped.
                foreach (var item in lines[2].Split("|"))
                {
                    try
                    {
                        MinPoints.Add(new Point(int.Parse(item.Split(",")[0]), int.Parse(item.Split(",")[1])));
                    }
                    catch
                    {
                    }
                }

                break;
            }
            case ElphoType.ClabStandard:
            {
                CurvePoints.Add(new Point(0, 0));
                foreach (var item in graphicData.Split("\n"))
                {
                    try
                    {
                        // Uses the second tab-separated column, dropping "F" and '.', so "12.5"
                        // becomes 125; lines without a tab throw and are skipped, and a trailing
                        // '\r' is accepted by Int32.Parse as whitespace.
                        var def = item.Split("\t")[1];
                        int value = Int32.Parse(def.Replace("F", "").Replace(".", ""));
                        CurvePoints.Add(new Point(CurvePoints.Count + 1, value));
                        if (MaxPoint < value)
                        {
                            MaxPoint = value;
                        }
                    }
                    catch (Exception exception)
                    {
                        //do nothing
                    }
                }


                break;
            }
        }
    }


    internal Bitmap GetSebiaElphoImg()
    {
        if (!_isValid)
        {
            return null!;
        }

        Bitmap renderImage = new Bitmap(_width, _height);
        using Graphics graphics = Graphics.FromImage(renderImage);
        graphics.PageUnit = GraphicsUnit.Pixel;
        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
        graphics.SmoothingMode = SmoothingMode.HighQuality;
        graphics.Clear(Color.White);
        List<PointF> shrinkedPointList = new();
        List<PointF> baseLinePoints = new();
        List<List<PointF>> areaPoints = new();

        // The baseline sits at 74% of the height (888 px) and MaxPoint maps to 73% of the height
        // above it (876 px), so the tallest sample reaches y = 12; x spreads the points across 73%
        // of the width, e.g. 500 points give 2.555 px per step.
        var AmpMax = _height * 0.73 / MaxPoint;
        var XAmp = _width * 0.73 / CurvePoints.Count;
        foreach (var curvePoint in CurvePoints)
        {
            shrinkedPointList.Add(new PointF((float) (curvePoint.X * XAmp),
                (float) (_height * 0.74 - curvePoint.Y * AmpMax)));
            baseLinePoints.Add(new PointF((float) (curvePoint.X * XAmp), (float) (_height * 0.74)));
        }

        if (PeakDef.Count > 0)
        {
            foreach (var deflection in PeakDef)
            {
                Aspose.Drawing.PointF[] points = shrinkedPointList.ToArray();
                areaPoints.Add(new List<PointF>());
                // With 500 points and PeakDef {12: 45}, this takes indices 455 to 488; a key
                // larger than its value yields an empty list, which is skipped below.
                for (int j = points.Length - deflection.Value; j <= points.Length - deflection.Key; j++)
                {
                    areaPoints[areaPoints.Count - 1].Add(points[j]);
                }
            }
        }

        using var highLightPen = new Pen(Brushes.Gray, 2f);

        try
        {
            // Failures while drawing the baseline are ignored so the rest of the image still
            // renders.
            graphics.DrawCurve(Pens.Gray, baseLinePoints.ToArray());
        }
        catch (Exception e)
        {
            //do nothing
        }

        // The fill closes the curve from its last point back to the origin; it is drawn before the
        // areas and the outline so that they stay visible on top.
        graphics.FillClosedCurve(Brushes.LightGray, shrinkedPointList.ToArray());

        int areaCounter = 1;
        SortedDictionary<float, PointF> numberingList = new SortedDictionary<float, PointF>();
        foreach (var areaList in areaPoints)
        {
            if (areaList.Count > 0)
            {
                graphics.FillClosedCurve(Brushes.DimGray, areaList.ToArray());
                List<PointF> arrowPointList = new List<PointF>();
                // These four points form a band from the baseline up to 0.5 px above the area's
                // two end points.
                arrowPointList.Add(new PointF(areaList[0].X, (float) (_height * 0.74)));
                arrowPointList.Add(new PointF(areaList[0].X, (float) (areaList[0].Y - 0.5)));
                arrowPointList.Add(new PointF(areaList[areaList.Count - 1].X, (float) (areaList[areaList.Count - 1].Y - 0.5)));
                arrowPointList.Add(new PointF(areaList[areaList.Count - 1].X, (float) (_height * 0.74)));
                var arrowPoints = arrowPointList;

                graphics.FillPolygon(Brushes.Gray, arrowPoints.ToArray());

                // Zero counts as "unset", so the topmost (smallest y) point of the area becomes
                // the label height.
                float smallestY = 0;
                foreach (var point in areaList)
                {
                    if (smallestY > point.Y || smallestY == 0)
                    {
                        smallestY = point.Y;
                    }
                }

                var smallestX = (areaList[0].X < areaList[areaList.Count - 1].X)
                    ? areaList[0].X
                    : areaList[areaList.Count - 1].X;

                var xCenter = smallestX + Math.Abs(areaList[0].X - areaList[areaList.Count - 1].X) / 2;
                // Keys are the running area number, so the sorted order matches the drawing order.
                numberingList.Add(areaCounter, new PointF(xCenter, smallestY));

                areaCounter++;
            }
        }

        //numbering
        if (numberingList.Count > 0)
        {
            using var numberFont = new Font("Courier New", 48, FontStyle.Bold);
            for (int zahl = 0; zahl < numberingList.Count; zahl++)
            {
                // Each number is drawn 15 px left of the area centre, with its baseline 10 px
                // above the topmost point.
                graphics.DrawString((zahl + 1).ToString(), numberFont, Brushes.DimGray,
                    numberingList.ElementAt(zahl).Value.X - 15,
                    numberingList.ElementAt(zahl).Value.Y - graphics
                        .MeasureString((zahl + 1).ToString(), numberFont).Height - 10);
            }
        }

        // The black outline is drawn after all fills so that no fill covers it.
        graphics.DrawCurve(Pens.Black, shrinkedPointList.ToArray());

        // Short ticks 10 px above and below the baseline mark the first and last curve points.
        graphics.DrawLine(highLightPen, baseLinePoints[0].X, baseLinePoints[0].Y - 10, baseLinePoints[0].X,
            baseLinePoints[0].Y + 10);

        graphics.DrawLine(Pens.Gray, baseLinePoints[baseLinePoints.Count - 1].X,
            baseLinePoints[baseLinePoints.Count - 1].Y - 10, baseLinePoints[baseLinePoints.Count - 1].X,
            baseLinePoints[baseLinePoints.Count - 1].Y + 10);


        // Each minimum becomes a vertical line from 10 px above its scaled value to 10 px below
        // the baseline, using the same scale as the curve.
        foreach (var minPoint in MinPoints)
        {
            graphics.DrawLine(highLightPen, (float) (minPoint.X * XAmp),
                (float) (_height * 0.74) - (float) (minPoint.Y * AmpMax) - 10, (float) (minPoint.X * XAmp),
                (float) (_height * 0.74) + 10);
        }

        return renderImage;
    }

    internal byte[]? GetSebiaElpho()
    {
        // A null image is allowed here because disposing it through using does nothing when it is
        // null.
        using var renderImage = GetSebiaElphoImg();

        if (renderImage == null)
        {
            return null;
        }
        using (MemoryStream memory = new MemoryStream())
        {
            renderImage.Save(memory, ImageFormat.Jpeg);
            return memory.ToArray();
        }
    }
}
