/*
 * Parses a semicolon-separated text record into a curve and a list of marker points, then renders
 * them as an encoded image, returned as bytes or as a Base64 string. ExtractPoints splits the
 * record into exactly three fields and ignores the first. The second field holds pipe-separated
 * integer heights, and the third holds pipe-separated X,Y pairs. The extension methods call
 * ExtractPoints and pass both arrays to ElphoDrawer.CreateImage, then save the result into a
 * memory stream.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace BOXRemodeler.Conversions.SharedFunctions
{
    public class HsElpho
    {
        public const string ID = "HSELPHO";

        /// <summary>
        /// Returns two empty arrays when the input is null, when it does not split into exactly
        /// three fields, or when any curve value fails to parse. Example: "x;10|20;3,5" yields the
        /// curve (1,10),(2,20) and one marker (3,5).
        /// </summary>
        public (PointF[] Curve, PointF[] Markers) ExtractPoints(string? input)
        {
            var empty = (Array.Empty<PointF>(), Array.Empty<PointF>());

            // Input values are separated by semicolon.
            // With 3 items in total.
            var input2 = input?.Split(';');
            if (input2 == null
                || input2.Length != 3)
                return empty;

            // Curve values are separated with pipes.
            var curveString = input2[1];
            // Each height becomes a point whose X is its 1-based position, and a failed parse
            // becomes PointF.Empty so the check below can find it. A valid height of 0 still gives
            // a non-empty point, because X is at least 1.
            var curve = GetValues(curveString)
                .Select(ParseInt)
                .Select((x, i) => x == int.MinValue
                    ? PointF.Empty // This is a parsing error.
                    : new PointF(i + 1, x))
                .ToArray();

            // If there are any errors, then abort now.
            if (curve.Any(x => x.IsEmpty))
                return empty;

            // Markers are separated with pipes, but then an alternating
            // pattern of separator and value continues: X, comma, Y.
            var markerString = input2[2];
            // Markers are not checked for errors. A malformed pair becomes PointF.Empty, and a
            // coordinate that does not parse becomes int.MinValue.
            var markers = GetValues(markerString)
                .Select(ParsePoint)
                .ToArray();

            return (curve, markers);
        }

        /// <summary>
        /// Leading and trailing pipes are trimmed first so they don't create empty first or last
        /// entries. An empty string still yields one empty entry.
        /// </summary>
        private string[] GetValues(string value)
        {
            return value
                .Trim('|')
                .Split('|');
        }

        /// <summary>
        /// int.MinValue is the failure marker that ExtractPoints looks for.
        /// </summary>
        private int ParseInt(string? value)
        {
            return int.TryParse(value ?? string.Empty, out var x)
                ? x
                : int.MinValue;
        }

        /// <summary>
        /// Expects exactly one comma; any other count returns PointF.Empty.
        /// </summary>
        private PointF ParsePoint(string? value)
        {
            var values = value?.Split(',');
            if (values == null
                || values.Length != 2)
                return PointF.Empty;

            return new PointF(
                ParseInt(values[0]),
                ParseInt(values[1])
            );
        }
    }

    public static class HsElphoExtensions
    {
        public static string GetBase64(this HsElpho? elpho, string? input, ImageFormat? format = default)
        {
            if (elpho == null) throw new ArgumentNullException(nameof(elpho));

            return Convert.ToBase64String(GetBytes(elpho, input, format));
        }

        /// <summary>
        /// A null format defaults to PNG. If CreateImage returns null, nothing is saved and an
        /// empty array is returned.
        /// </summary>
        public static byte[] GetBytes(this HsElpho? elpho, string? input, ImageFormat? format = default)
        {
            if (elpho == null) throw new ArgumentNullException(nameof(elpho));

            var (curve, markers) = elpho.ExtractPoints(input);

            using var image = new ElphoDrawer().CreateImage(curve, markers);
            using var stream = new MemoryStream();

            image?.Save(stream, format ?? ImageFormat.Png);
            return stream.ToArray();
        }
    }
}
