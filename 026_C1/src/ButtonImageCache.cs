using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using C1.Win.Util;
using C1.Win.TreeView;

internal class ButtonImageCache : IDisposable
{
    /// <summary>
    /// Each strip is split into this many equal-width frames: 12 for checkboxes, 8 for expand
    /// buttons.
    /// </summary>
    private Image[] _checkBoxImageArray = new Image[12];
    private Image[] _expandButtonImageArray = new Image[8];

    public void Dispose()
    {
        foreach (Image image in _checkBoxImageArray)
        {
            if (image != null)
            {
                image.Dispose();
            }
        }

        foreach (Image image in _expandButtonImageArray)
        {
            if (image != null)
            {
                image.Dispose();
            }
        }
    }

    /// <summary>
    /// Gets the expression editor image.
    /// </summary>
    public Image CurrentImage { get; private set; }
    /// <summary>
    /// Gets the check box style.
    /// </summary>
    public CheckBoxStyle CheckBoxStyle { get; private set; }
    /// <summary>
    /// Gets the expand button style.
    /// </summary>
    public ExpandButtonStyle ExpandButtonStyle { get; private set; }
    /// <summary>
    /// Gets the check box image.
    /// </summary>
    /// <param name="checkBoxState">Specifies a check box state.</param>
    /// <returns>Check box image.</returns>
    public Image GetCheckBoxImage(CheckBoxState checkBoxState)
    {
        // State values start at 1, so 1 maps to slot 0; a state beyond the slot count throws.
        return _checkBoxImageArray[((int)checkBoxState) - 1];
    }
    /// <summary>
    /// Gets the expand button image.
    /// </summary>
    /// <param name="imageState">Specifies a button state.</param>
    /// <returns>Expand button image.</returns>
    public Image GetExpandButtonImage(CheckBoxState imageState)
    {
        return _expandButtonImageArray[((int)imageState) - 1];
    }

    /// <summary>
    /// Loads the expression editor image by DPI.
    /// </summary>
    /// <param name="dpi">DPI to load.</param>
    public void LoadCurrentImage(int dpi)
    {
        string vertical = $"ExpressionEditor_{dpi}.png";
        Image resultImage;

        if (IsValidPngResource(vertical))
        {
            resultImage = LoadImage(vertical);
        }
        else
        {
            var defaultImage = LoadImage("ExpressionEditor.png");
            // Without a DPI-specific resource the 96 DPI image is scaled; the scaled bitmap
            // replaces and disposes the original.
            if (dpi != 96)
            {
                // scale the image with interpolation from 96 DPI to the rquired DPI
                Bitmap bmp = defaultImage as Bitmap;
                DpiHelper.ScaleBitmapLogicalToDevice(ref bmp, dpi);
                defaultImage?.Dispose();
                defaultImage = bmp;
            }
            resultImage = defaultImage;
        }

        CurrentImage = resultImage;
    }
    /// <summary>
    /// Loads the checkbox image.
    /// </summary>
    /// <param name="checkBoxStyle">Specifies the checkbox style.</param>
    /// <param name="dpi">Specifies the DPI value.</param>
    public void LoadCheckBoxImages(CheckBoxStyle checkBoxStyle, int dpi)
    {
        CheckBoxStyle = checkBoxStyle;

        string s = $"{checkBoxStyle}.CheckBox";
        // A resource name such as Style.CheckBox_120.png is tried first, then Style.CheckBox.png
        // scaled.
        LoadImage(s, dpi, _checkBoxImageArray);
    }
    /// <summary>
    /// Loads the expand button image.
    /// </summary>
    /// <param name="expandButtonStyle">Specifies the button style.</param>
    /// <param name="expendHorizontal">Determines whether the button type is horizontal or vertical.</param>
    /// <param name="dpi">Specifies the DPI value.</param>
    public void LoadExpandButtonImages(ExpandButtonStyle expandButtonStyle, bool expendHorizontal, int dpi)
    {
        ExpandButtonStyle = expandButtonStyle;

        string s = $"{expandButtonStyle}.ExpandButton";
        LoadImage(s, dpi, _expandButtonImageArray);
        // Flipping happens after each load, since loading replaces the images with unflipped ones.
        if (expendHorizontal) RotateExpandImages();
    }

    /// <summary>
    /// Mirrors the expand button images horizontally.
    /// </summary>
    public void RotateExpandImages()
    {
        foreach (Image image in _expandButtonImageArray)
        {
            if (image != null)
            {
                image.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }
        }
    }

    /// <summary>
    /// Returns the icon with the selected color.
    /// </summary>
    /// <param name="image">Image which to load.</param>
    /// <param name="color">Specifies the color to use for the icon.</param>
    /// <returns>Returns the icon with the selected color.</returns>
    public static Image Recolor(Image image, Color color)
    {
        int[] srcPixels = ImageToPixels(image, image.Width, image.Height);
        // Only the RGB of the color is kept; alpha comes from each source pixel.
        int background = color.ToArgb() & 0xffffff;
        return PixelsToImage(srcPixels, background, image.Size);
    }

    private static Image LoadImage(string name)
    {
        string value = GetResourceValue(name);
        Image image;
        using (Stream str = Assembly.GetExecutingAssembly().GetManifestResourceStream(value))
        {
            // Image.FromStream keeps reading its stream, so it gets an in-memory copy that outlives str.
            MemoryStream ms = new MemoryStream();
            str.CopyTo(ms);
            ms.Position = 0;
            image = Image.FromStream(ms);
        }
        return image;
    }

    private void LoadImage(string name, int dpi, Image[] imageArray)
    {
        string vertical = $"{name}_{dpi}.png";
        Image resultImage;

        if (IsValidPngResource(vertical))
        {
            resultImage = LoadImage(vertical);
        }
        else
        {
            var defaultImage = LoadImage(name + ".png");
            if (dpi != 96)
            {
                // scale the image with interpolation from 96 DPI to the rquired DPI
                Bitmap bmp = defaultImage as Bitmap;
                DpiHelper.ScaleBitmapLogicalToDevice(ref bmp, dpi);
                defaultImage?.Dispose();
                defaultImage = bmp;
            }
            resultImage = defaultImage;
        }

        SplitToImageArray(resultImage, imageArray);
    }

    private static bool IsValidPngResource(string fileName)
    {
        // A resource name matches when it ends with "." plus the file name, ignoring case.
        return !string.IsNullOrEmpty(GetResourceValue(fileName));
    }

    #region Manage Image
    private static int[] ImageToPixels(Image image, int width, int height)
    {
        int nPixels = width * height;
        int[] srcPixels = new int[nPixels];

        Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.DrawImage(image, 0, 0, width, height);
        }

        BitmapData srcBitmapData = bmp.LockBits(new Rectangle(0, 0, width, height),
            ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
        Marshal.Copy(srcBitmapData.Scan0, srcPixels, 0, nPixels);
        bmp.UnlockBits(srcBitmapData);
        bmp.Dispose();

        // the inverted red channel becomes the alpha of each pixel.
        for (int n = 0; n < nPixels; n++ )
            srcPixels[n] = ~srcPixels[n] << 8;

        return srcPixels;
    }

    private static Image PixelsToImage(int[] srcPixles, int background, Size iconSize)
    {
        int length = iconSize.Width * iconSize.Height;
        for (int n = 0; n < length; ++n) 
            srcPixles[n] = (srcPixles[n] & unchecked((int)0xff000000)) | background;

        Bitmap bmp = new Bitmap(iconSize.Width, iconSize.Height, PixelFormat.Format32bppArgb);
        BitmapData bitmapData = bmp.LockBits(
            new Rectangle(0, 0, iconSize.Width, iconSize.Height),
            ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
        Marshal.Copy(srcPixles, 0, bitmapData.Scan0, length);
        bmp.UnlockBits(bitmapData);

        return bmp;
    }

    private static string GetResourceValue(string k)
    {
        Assembly a = Assembly.GetExecutingAssembly();
        k = "." + k;
        string[] names = a.GetManifestResourceNames();
        string s = string.Empty;
        for (int n = 0; n < names.Length; n++)
        {
            s = names[n];
            if (s.EndsWith(k, StringComparison.OrdinalIgnoreCase))
            {
                return s;
            }
        }
        return string.Empty;
    }

    private void SplitToImageArray(Image src, Image[] imageArray)
    {
        if (src != null)
        {
            Bitmap bmp = null;
            int n = imageArray.Length;
            int h = src.Height;
            // Frame width is the strip width divided by the frame count; any remainder pixels on
            // the right are dropped.
            int w = src.Width / n;
            for (int i = 0; i < n; i++)
            {
                bmp = new Bitmap(w, h, PixelFormat.Format32bppPArgb);
                Graphics g = Graphics.FromImage(bmp);
                g.DrawImage(src, new Rectangle(0, 0, w, h), i * w, 0, w, h, GraphicsUnit.Pixel, null, null, IntPtr.Zero);
                g.Dispose();
                // Images already in the slot are disposed before replacement so reloading does not
                // leak GDI handles.
                if (imageArray[i] != null)
                    imageArray[i].Dispose();
                imageArray[i] = bmp;
            }
        }
    }
    #endregion
}
