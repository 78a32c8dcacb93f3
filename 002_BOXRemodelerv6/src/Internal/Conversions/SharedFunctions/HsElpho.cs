using System;
using System.Linq;
using Microsoft.Extensions.Logging;
using Aspose.Drawing;
using Aspose.Drawing.Imaging;

namespace BOXRemodelerv6.Internal.Conversions.SharedFunctions
{
  /// <summary>
  /// Reads HuS Elpho definitions
  /// </summary>
  internal class HsElpho
    {
    #region Members
        public const string Id = "HSELPHO";
    #endregion


  /// <summary>
  /// Input must have exactly three ';'-separated parts. Part 1 holds the mainline values and part 2
  /// the greenline x,y pairs; part 0 is not read. Any other shape, including null, gives two empty
  /// arrays.
  /// </summary>
  public (PointF[] mainline, PointF[] greenline) ExtractPoints(string input)
        {
        (PointF[] mainline, PointF[] greenline) result = (Array.Empty<PointF>(), Array.Empty<PointF>());

        string[]? data = input?.Split(';');
        if (data is not { Length: 3 })
          {
          return result;
          }

        // x is the 1-based position and y the value, so "|5|7|" gives (1,5) and (2,7). Since x is
        // never 0, only a parse failure produces an empty point.
        PointF[] mainline = GetValues(data[1])
            .Select(ParseInt)
            .Select((x, i) => x == int.MinValue ? PointF.Empty : new(i + 1, x))
            .ToArray();
        // One unparsable mainline value rejects the whole input.
        if (mainline.Any(x => x.IsEmpty))
          {
          return result;
          }

        // Entries without exactly two parts become PointF.Empty and stay in the array. Unparsable
        // coordinates become int.MinValue.
        PointF[] greenline = GetValues(data[2])
            .Select(ParsePoint)
            .ToArray();

        return (mainline, greenline);
        }

      

       /// <summary>
       /// Outer pipes are trimmed first, so "|1|2|" yields two values without empty ends.
       /// </summary>
       private string[] GetValues(string value) =>
           value.Trim('|').Split('|');

      

       /// <summary>
       /// int.MinValue marks a parse failure for the callers.
       /// </summary>
       private int ParseInt(string? value) =>
           int.TryParse(value ?? string.Empty, out int result) ? result : int.MinValue;


       private PointF ParsePoint(string? value)
        {
        string[]? values = value?.Split(',');
        if (values is not { Length: 2 })
          {
          return PointF.Empty;
          }

        return new(ParseInt(values[0]), ParseInt(values[1]));
        }
    }

  /// <summary>
  /// Extended: Create image with Aspose
  /// </summary>
  static class HsElphoExtensions
    {
    
    #region getters

    /// <summary>
    /// Get base64 coded image string representiation
    /// </summary>
    /// <param name="elpho">created by used (read from file or db)</param>
    /// <param name="input">from lims (ext_id_name)</param>
    /// <param name="format">Gif, Png (default), etc</param>
    /// <returns>base64 string</returns>
    public static string GetBase64(this HsElpho elpho, string input, ImageFormat? format = null)
        {
        if (elpho == null)
          {
          throw new ArgumentNullException(nameof(elpho));
          }

        return Convert.ToBase64String(elpho.GetBytes(input, format));
        }

      /// <summary>
    /// Get image bitmap
    /// </summary>
    /// <param name="elpho">created by used (read from file or db)</param>
    /// <param name="input">from lims (ext_id_name)</param>
    /// <param name="format">Gif, Png (default), etc</param>
    /// <returns>byte array</returns>
    public static byte[] GetBytes(this HsElpho elpho, string input, ImageFormat? format = null)
        {
        if (elpho == null)
          {
          throw new ArgumentNullException(nameof(elpho));
          }

        (PointF[] mainline, PointF[] greenline) = elpho.ExtractPoints(input);
        using Image? image = new ElphoDrawer().CreateImage(mainline, greenline);

        using System.IO.MemoryStream ms  =  new System.IO.MemoryStream() ;
       
        // Without an image the stream stays empty, and an empty array is returned.
        image?.Save(ms, format ?? ImageFormat.Png);
       return ms.ToArray ();
        }


    #endregion
    }
}
