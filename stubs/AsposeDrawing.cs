// Stand-in for Aspose.Drawing (a paid renderer, not served here): only the types and members that the
// elpho code calls, so that it compiles and runs. No drawing is done. License.SetLicense always refuses,
// so every elpho image stops at the licence step, as it does without the licence key, which the project does not carry.
namespace Aspose.Drawing
{
    public class License
    {
        public void SetLicense(Stream stream)
        {
            throw new InvalidOperationException("Aspose.Drawing stand-in: no licence can be set.");
        }
    }

    public struct Point
    {
        public int X { get; }
        public int Y { get; }

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }

        public static implicit operator PointF(Point p) => new(p.X, p.Y);
    }

    public struct PointF
    {
        public static readonly PointF Empty = new();

        public float X { get; }
        public float Y { get; }
        public bool IsEmpty => X == 0 && Y == 0;

        public PointF(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Size
    {
        public int Width { get; }
        public int Height { get; }

        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }
    }

    public struct SizeF
    {
        public float Width { get; }
        public float Height { get; }

        public SizeF(float width, float height)
        {
            Width = width;
            Height = height;
        }
    }

    public struct Color
    {
        public static Color White => new();
    }

    public enum GraphicsUnit { Pixel }

    public enum FontStyle { Bold }

    public enum RotateFlipType { Rotate180FlipX }

    public class Font : IDisposable
    {
        public float Size { get; }

        public Font(string familyName, float emSize, FontStyle style)
        {
            Size = emSize;
        }

        public void Dispose() { }
    }

    public class Brush { }

    public static class Brushes
    {
        public static Brush Gray { get; } = new();
        public static Brush LightGray { get; } = new();
        public static Brush DimGray { get; } = new();
    }

    public class Pen : IDisposable
    {
        public Pen(Brush brush, float width) { }

        public void Dispose() { }
    }

    public static class Pens
    {
        public static Pen Gray { get; } = new(Brushes.Gray, 1);
        public static Pen Black { get; } = new(new Brush(), 1);
    }

    public abstract class Image : IDisposable
    {
        public void Save(Stream stream, Imaging.ImageFormat format) { }
        public void RotateFlip(RotateFlipType rotateFlipType) { }
        public void Dispose() { }
    }

    public class Bitmap : Image
    {
        public Bitmap(int width, int height) { }
    }

    public class Graphics : IDisposable
    {
        public GraphicsUnit PageUnit { get; set; }
        public Drawing2D.PixelOffsetMode PixelOffsetMode { get; set; }
        public Drawing2D.SmoothingMode SmoothingMode { get; set; }

        public static Graphics FromImage(Image image) => new();

        public void Clear(Color color) { }
        public void DrawCurve(Pen pen, PointF[] points) { }
        public void FillClosedCurve(Brush brush, PointF[] points) { }
        public void FillPolygon(Brush brush, PointF[] points) { }
        public void DrawLine(Pen pen, float x1, float y1, float x2, float y2) { }
        public void DrawString(string s, Font font, Brush brush, float x, float y) { }
        public SizeF MeasureString(string text, Font font) => new(text.Length * font.Size, font.Size);
        public void Dispose() { }
    }
}

namespace Aspose.Drawing.Drawing2D
{
    public enum SmoothingMode { AntiAlias, HighQuality }

    public enum PixelOffsetMode { HighQuality }
}

namespace Aspose.Drawing.Imaging
{
    public class ImageFormat
    {
        public static ImageFormat Jpeg { get; } = new();
        public static ImageFormat Png { get; } = new();
    }
}
