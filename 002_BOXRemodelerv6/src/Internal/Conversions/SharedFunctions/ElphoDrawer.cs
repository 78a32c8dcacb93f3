/*
 * Renders sample points as a gray outlined, light-gray filled curve on a white bitmap, with
 * vertical gray lines at the marker positions. CreateImage sets the drawing license and returns
 * null when there are no points. It scales X so the points span the image width and Y by the image
 * height over the top Y plus FindGlobalMax plus the baseline, lifting every point by the baseline.
 * It flips the bitmap vertically at the end so that larger Y values appear higher.
 */
using Aspose.Drawing;
using Aspose.Drawing.Drawing2D;

namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions;

/// <summary>
/// Provides means to draw Elphos images
/// </summary>
internal class ElphoDrawer
{
    /// <summary>
    /// Defaults to 1750 by 1200 pixels when no size is given.
    /// </summary>
    private Size _imageSize;
    /// <summary>
    /// Pixel offset added to every scaled Y value.
    /// </summary>
    private readonly float _baseline;
    private readonly License _license = new License();
    internal ElphoDrawer(Size? size = default, float baseline = 10)
    {
        _imageSize = size ?? new Size(1750, 1200);
        _baseline = baseline;
    }
    internal Image? CreateImage(PointF[] points, PointF[] markers)
    {
        using Stream xmlStream = new MemoryStream(Convert.FromBase64String("<ASPOSE_DRAWING_LICENSE_BASE64>"));
        _license.SetLicense(xmlStream);
        if (points == null || points.Length == 0)
        {
            return null;
        }
        markers ??= Array.Empty<PointF>();
        // For example, 350 points on a width of 1750 give scaleX 5.
        var scaleX = (float)_imageSize.Width / points.Length;
        // Leaves headroom above the tallest point: height 1200, max Y 100, FindGlobalMax 40 and
        // baseline 10 give 1200/150 = 8.
        var scaleY = _imageSize.Height / (points.Max(x => x.Y) + FindGlobalMax(points) + _baseline);
        points = Scale(points, scaleX, scaleY);
        markers = Scale(markers, scaleX, scaleY);
        var bitmap = new Bitmap(_imageSize.Width, _imageSize.Height);
        using var graphics = Graphics.FromImage(bitmap);
        graphics.PageUnit = GraphicsUnit.Pixel;
        graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
        graphics.SmoothingMode = SmoothingMode.AntiAlias;
        graphics.Clear(Aspose.Drawing.Color.White);
        graphics.DrawCurve(Pens.Gray, points);
        graphics.FillClosedCurve(Brushes.LightGray, points);
        DrawMarkers(graphics, markers);
        // Rotating 180 degrees and then flipping X amounts to a vertical flip, so y 0 ends up at
        // the bottom edge.
        bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
        return bitmap;
    }

    private PointF[] Scale(PointF[] points, float scaleX, float scaleY)
    {
        return points.Select(x => new PointF(scaleX * x.X, scaleY * x.Y + _baseline)).ToArray();
    }

    private void DrawMarkers(Graphics graphics, IEnumerable<PointF> markers)
    {
        foreach (var point in markers)
        {
            // The line runs from the marker down to y 0, which the later flip places at the bottom
            // of the image.
            graphics.DrawLine(Pens.Gray, point.X, point.Y + _baseline, point.X, 0);      // baseline needs to be applied to y only
        }
    }

    /// <summary>
    /// With four or fewer points, returns the largest Y. Otherwise it takes the four highest
    /// points, orders them left to right, and returns the larger Y gap within the first pair and
    /// within the second pair. For example, Y values 90,80 | 70,50 give max(10,20) = 20.
    /// </summary>
    private float FindGlobalMax(PointF[] values)
    {
        if (values.Length <= 4)
        {
            return values.Max(x => x.Y);
        }
        var localMaximums = values.OrderByDescending(x => x.Y).Take(4).OrderBy(x => x.X).ToArray();
        var first = GetDistance(localMaximums[0], localMaximums[1]);
        var second = GetDistance(localMaximums[2], localMaximums[3]);
        return Math.Max(first, second);
    }

    private float GetDistance(PointF first, PointF second)
    {
        return Math.Abs(first.Y - second.Y);
    }
}
