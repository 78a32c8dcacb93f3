/*
 * Renders a series of points as a filled gray curve on a white bitmap of ImageSize, with optional
 * vertical marker lines. CreateImage scales points and markers into pixel space through Scale,
 * using FindGlobalMax to size the vertical scale. It then draws the curve and the markers and
 * mirrors the bitmap top to bottom, so larger Y values appear higher up. Scale adds Baseline to
 * every scaled Y, and DrawMarkers adds it again to each marker's height.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Drawing;
using System.Linq;

namespace BOXRemodeler.Conversions
{
    namespace SharedFunctions
    {
        public class ElphoDrawer
        {
            public Size ImageSize { get; }
            public float Baseline { get; }

            /// <summary>
            /// Without a size the image is 1750 by 1200 pixels. Baseline defaults to 10 and counts
            /// in pixels, since Scale adds it after scaling.
            /// </summary>
            public ElphoDrawer(Size? size = null, float baseline = 10)
            {
                ImageSize = size ?? new Size(1750, 1200);
                Baseline = baseline;
            }

            public Image CreateImage(PointF[] points, PointF[] markers)
            {
                if (points == null || points.Length == 0)
                {
                    return null;
                }

                if (markers == null)
                    markers = new PointF[0];

                // The horizontal scale depends on the point count, not on the X range: 350 points
                // on 1750 pixels give 5 pixels per X unit.
                var scaleX = (float)ImageSize.Width / points.Length;
                // The divisor adds the highest Y, FindGlobalMax's result and Baseline. With
                // heights up to 100 and a gap of 20, the scale is 1200 / 130, so the peak lands at
                // about 923 + 10 = 933 of 1200 pixels, which leaves headroom above it.
                var scaleY = ImageSize.Height / (points.Max(x => x.Y) + FindGlobalMax(points) + Baseline);

                points = Scale(points, scaleX, scaleY);
                markers = Scale(markers, scaleX, scaleY);

                var result = new Bitmap(ImageSize.Width, ImageSize.Height);
                using (var graphics = Graphics.FromImage(result))
                {
                    graphics.PageUnit = GraphicsUnit.Pixel;
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                    graphics.Clear(Color.White);

                    graphics.DrawCurve(Pens.Gray, points);
                    graphics.FillClosedCurve(Brushes.LightGray, points);

                    DrawMarkers(graphics, markers);
                    // Rotate180FlipX amounts to a vertical flip, so pixel row 0, where the marker
                    // lines start, ends up at the bottom edge.
                    result.RotateFlip(RotateFlipType.Rotate180FlipX);
                    return result;
                }
            }

            private PointF[] Scale(PointF[] points, float scaleX, float scaleY)
            {
                return points.Select(x => new PointF(scaleX * x.X, scaleY * x.Y + Baseline)).ToArray();
            }

            private void DrawMarkers(Graphics graphics, IEnumerable<PointF> markers)
            {
                foreach (var marker in markers)
                {
                    // marker.Y already carries one Baseline from Scale, so the top of the line
                    // sits two baselines above the scaled value.
                    graphics.DrawLine(Pens.Gray, marker.X, marker.Y + Baseline, marker.X, 0);
                }
            }

            private float FindGlobalMax(PointF[] values)
            {
                if(values.Length > 4)
                {
                    // Takes the four highest points, reorders them by X and compares them in
                    // pairs. For example, heights 80, 60, 100, 90 in X order give gaps 20 and 10,
                    // so the result is 20.
                    var maximums = values.OrderByDescending(x => x.Y).Take(4).OrderBy(x => x.X).ToArray();
                    var firstDistance = GetDistance(maximums[0], maximums[1]);
                    var secondDistance = GetDistance(maximums[2], maximums[3]);
                    return Math.Max(firstDistance, secondDistance);
                }

                // With four or fewer points the highest Y is used, so it is counted twice in
                // CreateImage's divisor.
                return values.Max(x => x.Y);
            }

            private float GetDistance(PointF first, PointF second)
            {
                return Math.Abs(first.Y - second.Y);
            }
        }
    }
}
