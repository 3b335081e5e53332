/*
 * Produces single-color versions of images and loads images embedded as manifest resources,
 * caching both. Tinting draws the source into a 32-bit ARGB bitmap and copies its pixels into an
 * int array, optionally turning each pixel's darkness into alpha. It then keeps each pixel's alpha
 * byte, replaces its color bits with the tint's RGB, and writes the result to a new bitmap. Tinted
 * results are held per instance, keyed by source hash code and color name, and are disposed by
 * RemoveCachedImages, ClearCache or Dispose, while CreateTintedImage returns an uncached image the
 * caller owns. Resource images live in a static dictionary shared by every instance, and this
 * class never evicts them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

/// <summary>
/// Caches tinted images and loads images from resources
/// </summary>
internal class TintedImageCache : IDisposable
{
	
    /// <summary>
    /// Keyed by the exact name passed to GetResourceImage, so names that differ only in case get
    /// separate entries even though the resource lookup ignores case.
    /// </summary>
    private static Dictionary<string, Image> m_imageByName = new Dictionary<string, Image>();

    public TintedImageCache()
    {
        _imagesByColor = new Dictionary<string, Image>();
    }

    #region public
    /// <summary>
    /// Transform image to tint image
    /// </summary>
    /// <param name="source">source image</param>
    /// <param name="color">color for transform</param>
    /// <param name="bCopyAlpha">bCopyAlpha</param>
    /// <returns>tint image</returns>
    public Image GetTintedImage(Image source, Color color, bool bCopyAlpha = false)
    {
        if (source == null || color == Color.Transparent)
            return null;

        string fileName = GetColorName(color, "");
        // The key is the source's hash code, an underscore and the color name, for example
        // "12345_Red" or "12345_10; 20; 30". Another Image object with the same pixels gets its
        // own entry.
        string dicKey = string.Format("{0}_{1}", source.GetHashCode().ToString(), fileName);
        if (_imagesByColor.ContainsKey(dicKey))
        {
            return _imagesByColor[dicKey];
        }

        // The cache now holds the image and disposes it on removal, so callers should not keep
        // using it after RemoveCachedImages or ClearCache.
        Image newImage = CreateTintedImage(source, color, bCopyAlpha);
        _imagesByColor.Add(dicKey, newImage);

        return newImage;
    }

    public static Image CreateTintedImage(Image source, Color color, bool bCopyAlpha = false)
    {
        if (source == null || color == Color.Transparent)
            return null;

        int[] pixels = GetImagePixels(source, source.Width, source.Height, bCopyAlpha);
        // The mask drops the tint's alpha, so only its RGB is applied: FromArgb(128, 255, 0, 0)
        // gives 0xFF0000, and each pixel's alpha comes from the source alone. The cache key still
        // includes a non-opaque alpha, so such colors get entries separate from their opaque
        // twins.
        int nColor = color.ToArgb() & 0xffffff;
        return CreateTintImage(pixels, nColor, source.Size);
    }

    /// <summary>
    /// Load image from resource
    /// </summary>
    /// <param name="name">name</param>
    /// <returns>image</returns>
    public static Image GetResourceImage(string name)
    {
        // A name that matches no resource yields a null stream, and loading then throws.
        if (m_imageByName.ContainsKey(name)) return m_imageByName[name];

        using (Stream s = GetResourceStream(name))
        {
            // Image.FromStream keeps reading its stream, so it gets an in-memory copy that outlives s.
            MemoryStream ms = new MemoryStream();
            s.CopyTo(ms);
            ms.Position = 0;
            Image image = Image.FromStream(ms);
            m_imageByName[name] = image;
            return image;
        }
    }
	
    /// <summary>
    /// Get image stream
    /// </summary>
    public static Stream GetResourceStream(string name)
    {
        string path = GetResourceImagePath(name);
        return System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(path);
    }
    /// <summary>
    /// Clear cache for tint image by source image
    /// </summary>
    /// <param name="img">source image</param>
    public void RemoveCachedImages(Image img)
    {
        if (_imagesByColor != null)
        {
            // The trailing underscore stops hash 12 from also matching keys that start with
            // "123_".
            string key = string.Format("{0}_", img.GetHashCode().ToString());
            // The keys are copied to an array first, because removing entries while enumerating
            // the dictionary's live key collection throws.
            var removekeys = _imagesByColor.Keys.Where(x => x.StartsWith(key, StringComparison.Ordinal)).ToArray();
            foreach (var s in removekeys)
            {
                // The image is disposed before it is removed, so images earlier returned for this
                // source become unusable.
                _imagesByColor[s].Dispose();
                _imagesByColor.Remove(s);
            }
        }
    }

    /// <summary>
    /// Clear cache
    /// </summary>
    public void ClearCache()
    {
        if (_imagesByColor != null)
        {
            foreach (KeyValuePair<string, Image> pair in _imagesByColor)
            {
                pair.Value.Dispose();
            }
            _imagesByColor.Clear();
        }
    }
    #endregion

    #region private:tint image
    /// <summary>
    /// Get color name
    /// </summary>
    /// <param name="color">color</param>
    /// <param name="defaultValue">defualt value</param>
    private static string GetColorName(Color color, string defaultValue)
    {
        // A null default becomes empty, so an empty color yields an empty string rather than null
        // and the key still formats.
        if (string.IsNullOrEmpty(defaultValue)) defaultValue = string.Empty;
        if (color.IsEmpty) return defaultValue;
        // Named colors use their name and others their channels, so Color.Red gives "Red" while
        // FromArgb(255, 0, 0) gives "255; 0; 0", and the two are cached separately.
        return color.IsNamedColor ? color.Name : (
            color.A == 255 ? string.Format("{0}; {1}; {2}", color.R, color.G, color.B) :
                             string.Format("{0}; {1}; {2}; {3}", color.A, color.R, color.G, color.B));
    }

    /// <summary>
    /// Get image pixels
    /// </summary>
    /// <param name="source">image</param>
    /// <param name="width">width</param>
    /// <param name="height">height</param>
    /// <param name="bCopyAlpha">bCopyAlpha</param>
    private static int[] GetImagePixels(Image source, int width, int height, bool bCopyAlpha)
    {
        int nLength = width * height;
        int[] buffer = new int[nLength];

        // Redrawing into a new 32bpp ARGB bitmap gives one known pixel layout whatever the source
        // format, scaled to the requested size.
        Bitmap map = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        using (Graphics g = Graphics.FromImage(map))
            g.DrawImage(source, 0, 0, width, height);
        BitmapData data = map.LockBits(
            new Rectangle(0, 0, width, height),
            ImageLockMode.ReadOnly,
            PixelFormat.Format32bppArgb);
        // At 4 bytes per pixel the stride equals width times 4, so rows are contiguous and one
        // copy of width times height ints covers the whole bitmap.
        Marshal.Copy(data.Scan0, buffer, 0, nLength);

        map.UnlockBits(data);
        map.Dispose();

        // The new top byte is the inverted red channel, and it later becomes the alpha. Opaque
        // black 0xFF000000 turns into 0xFFFFFF00 (fully opaque) and opaque white into 0
        // (transparent), while an all-zero pixel is left as is.
        if (!bCopyAlpha)
            for (int i = 0; i < nLength; i++)
                buffer[i] = buffer[i] == 0 ? buffer[i] : ~buffer[i] << 8; // invert the pixel and shift it left by 8 bits

        return buffer;
    }

    /// <summary>
    /// Create tint image
    /// </summary>
    /// <param name="buffer">buffer</param>
    /// <param name="color">color</param>
    /// <param name="size">size</param>
    private static Image CreateTintImage(int[] buffer, int color, Size size)
    {
        int nLength = size.Width * size.Height;

        // Keeps the alpha byte and ORs in the tint's RGB, changing the caller's buffer in place.
        // The unchecked cast is needed because 0xff000000 exceeds int.MaxValue.
        for (int i = 0; i < nLength; i++)
            buffer[i] = (buffer[i] & unchecked((int)0xff000000)) | color;

        Bitmap map = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);

        BitmapData data = map.LockBits(
            new Rectangle(0, 0, size.Width, size.Height),
            ImageLockMode.WriteOnly,
            PixelFormat.Format32bppArgb);

        // The rows are contiguous here as in GetImagePixels, so the buffer is written back in one
        // copy and the caller owns the returned bitmap.
        Marshal.Copy(buffer, 0, data.Scan0, nLength);
        map.UnlockBits(data);

        return map;
    }
    #endregion

    #region private:image loading
    /// <summary>
    /// Get resource image path 
    /// </summary>
    /// <param name="iconName">icon name</param>
    private static string GetResourceImagePath(string iconName)
    {
        Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
        // The leading dot anchors the match to a whole name segment: "a.png" matches
        // "X.Images.a.png" but not "X.Images.data.png".
        iconName = "." + iconName;
        string[] iconNames = currentAssembly.GetManifestResourceNames();
        string path = string.Empty;
        for (int i = 0; i < iconNames.Length; i++)
        {
            path = iconNames[i];
            // Case is ignored, and the first match in resource-name order wins. With no match the
            // method returns an empty string.
            if (path.EndsWith(iconName, StringComparison.OrdinalIgnoreCase))
            {
                return path;
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Split image
    /// </summary>
    /// <param name="img">image</param>
    /// <param name="imgPiece">split count</param>
    private static void SplitImage(Image img, Image[] imgPiece)
    {
        if (img != null)
        {
            Bitmap bitmap = null;
            int rows = imgPiece.Length;
            int height = img.Height;
            // The strips are cut side by side across the width, and integer division drops the
            // remainder. A 50-pixel-wide image split into 3 pieces gives 16-pixel strips and
            // leaves its last 2 columns unused. An empty array divides by zero.
            int width = img.Width / rows;

            for (int j = 0; j < rows; j++)
            {
                bitmap = new Bitmap(width, height, PixelFormat.Format32bppPArgb);
                Graphics g = Graphics.FromImage(bitmap);
                // Copies the strip starting at x = j * width into a new premultiplied ARGB bitmap,
                // which the array then holds.
                g.DrawImage(img,
                    new Rectangle(0, 0, width, height),
                    j * width, 0, width, height,
                    GraphicsUnit.Pixel);
                g.Dispose();
                imgPiece[j] = bitmap;
            }
        }
    }
    #endregion


    #region private variables
    /// <summary>
    /// Created in the constructor and set to null by Dispose. RemoveCachedImages and ClearCache
    /// check for null but GetTintedImage does not, so an instance must not be used for tinting
    /// after disposal.
    /// </summary>
    Dictionary<string, Image> _imagesByColor;
    #endregion

    #region implement IDisposable Member

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Disposes every cached tinted image before dropping the dictionary, and leaves the
            // static resource images alone.
            ClearCache();
            _imagesByColor = null;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    #endregion
}
