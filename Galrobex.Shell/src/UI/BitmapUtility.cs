/*
 * Extension helpers that resize bitmaps to fit bounds and convert them to and from byte arrays and
 * base64 strings. Encoding runs through a memory stream with Bitmap.Save, and decoding runs
 * through a memory stream into the Bitmap constructor.
 */
using System.IO;
using Avalonia;
using Avalonia.Media;
using Avalonia.Media.Imaging;
using Calcium;

namespace Galrobex.Shell.UI;

public static class BitmapUtility
{
    /// <summary>
    /// Quality percentage passed to Bitmap.Save when the caller gives none.
    /// </summary>
    internal const int defaultImageQualityPercent = 60;

    /// <summary>
    /// Doubles the factor while halving the image would still meet both requested sizes. For
    /// example, 4000x3000 with 1000x750 requested halves to 2000x1500 and gives factor 4.
    /// </summary>
    static int CalculateInSampleSize(int width, int height, int reqWidth, int reqHeight)
    {
        var inSampleSize = 1;
        if (height > reqHeight || width > reqWidth)
        {
            var halfHeight = height / 2;
            var halfWidth = width / 2;

            while ((halfHeight / inSampleSize >= reqHeight) && (halfWidth / inSampleSize >= reqWidth))
            {
                inSampleSize *= 2;
            }
        }

        return inSampleSize;
    }

    public static Bitmap CreateResizedBitmap(this Bitmap bitmap, int maxWidth, int maxHeight, BitmapInterpolationMode qualityMode = BitmapInterpolationMode.HighQuality)
    {
        double width = bitmap.Size.Width;
        double height = bitmap.Size.Height;

        double wFactor = maxWidth / width;
        double hFactor = maxHeight / height;

        // The smaller factor keeps the aspect ratio while fitting both bounds. For example,
        // 800x600 into 400x400 gives factors 0.5 and 0.667, so the result is 400x300; smaller
        // images are scaled up.
        double newFactor = wFactor < hFactor ? wFactor : hFactor;

        double newWidth = width * newFactor;
        double newHeight = height * newFactor;

        // When both sizes change by less than a pixel, the same instance is returned, so callers
        // may receive their own bitmap back.
        if (System.Math.Abs(newWidth - width) < 1.0d && System.Math.Abs(newHeight - height) < 1.0d)
        {
            return bitmap;
        }

        // Casting to int truncates, so a computed 299.9 becomes 299 pixels.
        return bitmap.CreateScaledBitmap(new PixelSize((int)newWidth, (int)newHeight), qualityMode);
    }

    public static string ToBase64(this Bitmap bitmap, int qualityPercent = defaultImageQualityPercent)
    {
        return System.Convert.ToBase64String(ToByteArray(bitmap, qualityPercent));
    }

    public static byte[] ToByteArray(this Bitmap bitmap, int qualityPercent = defaultImageQualityPercent)
    {
        AssertArg.IsNotNull(bitmap, "bitmap", "ToByteArray");

        using (var ms = new MemoryStream())
        {
            bitmap.Save(ms, qualityPercent);
            ms.Position = 0;
            return ms.ToArray();
        }
    }

    public static Bitmap CreateBitmapFromBase64String(string base64String)
    {
        // Malformed base64 throws a FormatException before any decoding happens.
        var bitmapBytes = System.Convert.FromBase64String(base64String);
        return CreateBitmapFromByteArray(bitmapBytes);
    }

    public static Bitmap CreateBitmapFromByteArray(byte[] imageBytes)
    {
        AssertArg.IsNotNull(imageBytes, "imageBytes");
        AssertArg.IsGreaterThan(0, imageBytes.Length, "imageBytes.Length");

        // The Bitmap is constructed from the stream before the using block disposes it.
        using (var ms = new MemoryStream(imageBytes))
        {
            return new Bitmap(ms);
        }
    }

}
