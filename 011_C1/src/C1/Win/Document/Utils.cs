using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.IO;
using C1.Util;
using C1.Util.Win;
using System.Drawing;
using System.Drawing.Imaging;
using GrapeCity.Documents.Drawing;
using System.Runtime.InteropServices;
using System.ComponentModel;
using C1.Util.DX;
using Microsoft.Win32;
using C1.Util.DX.DXGI;
using C1.Util.DX.Direct3D11;
using GrapeCity.Documents.Drawing.Win;
using Graphics = System.Drawing.Graphics;
using Image = System.Drawing.Image;

namespace C1.Win.Document
{
    /// <summary>
    /// Provides helper methods to work with images, metafiles, colors and printers.
    /// </summary>
    public static class Utils
    {
        static readonly Type[] s_EmptyTypes = new Type[0];
        internal const float sAngle45 = 0.78539819f;
        internal const float sAngle90 = 1.57079637f;
        internal static readonly double sCos45 = Math.Cos(Convert.ToDouble(sAngle45));
        internal static readonly double sSin45 = Math.Sin(Convert.ToDouble(sAngle45));

        internal static System.Globalization.NumberFormatInfo FloatFormatInfo = null;

        static int[] s_VirtualProgressSteps = { 100, 1000, 10000, 100000 };
        private static System.Reflection.MethodInfo s_FindEncoderMethodInfo = null;

        private static bool? s_IsDXAvailable;


        // The license key of GcBitmap embedded in the Document project
        // for the GcBitmap instances that are used in this assembly.
        internal static readonly string GcBundleKey = "YOUR-LICENSE-KEY";

        static Utils()
        {
            GrapeCity.Documents.Imaging.GcBitmap.SetLicenseKey(GcBundleKey);

            FloatFormatInfo = new System.Globalization.NumberFormatInfo();
            FloatFormatInfo.NumberDecimalSeparator = ".";
            FloatFormatInfo.CurrencyDecimalSeparator = ".";

            Type imageFormatType = typeof(System.Drawing.Imaging.ImageFormat);
            s_FindEncoderMethodInfo = imageFormatType.GetMethod("FindEncoder",
                (System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.Public),
                null, new Type[0], null);
        }

        /// <summary>
        /// Gets an <see cref="GrapeCity.Documents.Drawing.IImage"/> for an object.
        /// </summary>
        /// <param name="value">The object to get a <see cref="GrapeCity.Documents.Drawing.IImage"/> for.</param>
        /// <returns>A <see cref="GrapeCity.Documents.Drawing.IImage"/> for the object.</returns>
        ///
        [System.CLSCompliant(false)]
        public static GrapeCity.Documents.Drawing.IImage IImageFromObjectWin(object value)
        {
            if (value is MemoryStream)
            {
                return new C1Image((Stream)value);
            }
            else
            {
                Image image = value as Image;
                if (image != null)
                {
                    return new C1Image(image);
                }
                else
                {
                    byte[] data = value as byte[];
                    if (data != null)
                    {
                        try
                        {
                            return GrapeCity.Documents.Drawing.Image.FromBytes(data, 0);
                        }
                        catch
                        {
                            return new C1Image(data, C1ImageFormat.Emf);
                        }
                    }
                    else
                        return null;
                }
            }
        }

        static List<string> GetPrinters(int mask)
        {
            int StructSize;
            int Pointerlen;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                StructSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int32));
                if (IntPtr.Size == 8)
                    Pointerlen = 2 * IntPtr.Size + System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int32)) + 4;
                else
                    Pointerlen = 2 * IntPtr.Size + System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int32));
            }
            else
            {
                StructSize = 5;
                Pointerlen = IntPtr.Size * 2 + System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int32)) * 3;
            }
            IntPtr ptrDriverInfo = IntPtr.Zero;
            try
            {
                int Needed, Returned;
                Win32.EnumPrinters(mask, null, StructSize, IntPtr.Zero, 0, out Needed, out Returned);
                if (Needed <= 0)
                    return null;
                ptrDriverInfo = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(Needed);
                if (!Win32.EnumPrinters(mask, null, StructSize, ptrDriverInfo, Needed, out Needed, out Returned))
                    return null;
                if (Returned <= 0)
                    return null;
                var printers = new List<string>();
                for (int i = 0; i < Returned; i++)
                {
                    IntPtr ptrValue = System.Runtime.InteropServices.Marshal.ReadIntPtr((IntPtr)(ptrDriverInfo.ToInt64() + i * Pointerlen));
                    var s = System.Runtime.InteropServices.Marshal.PtrToStringAuto(ptrValue);
                    printers.Add(s);
                }
                return printers;
            }
            finally
            {
                if (ptrDriverInfo != IntPtr.Zero)
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptrDriverInfo);
            }
        }

        // checks if printerName supported by GdiPlus and if so, Updates printerDpi and printerDc
        static bool CheckBestPrinter(string printerName, float minDpi, ref float printerDpi, ref IntPtr printerDc)
        {
            IntPtr dc = CreatePrinterIC(printerName);
            if (dc == IntPtr.Zero)
                return false;
            if ((Win32.GetDeviceCaps(dc, 38) & 1) == 0)
            {
                Win32.DeleteDC(dc);
                return false;
            }

            var dpi = GetDcDpi(dc);
            if ((int)dpi.X != (int)dpi.Y || (int)dpi.X <= (int)printerDpi || (minDpi != 0 && ((int)dpi.X < (int)minDpi)))
            {
                Win32.DeleteDC(dc);
                return false;
            }

            printerDpi = dpi.X;
            if (printerDc != IntPtr.Zero)
                Win32.DeleteDC(printerDc);
            printerDc = dc;
            return true;
        }

        static void FindBestPrinter(IEnumerable printers, float minDpi, out float printerDpi, out IntPtr printerDc, out string printerName)
        {
            printerName = null;
            printerDpi = 0;
            printerDc = IntPtr.Zero;
            if (printers == null)
                return;

            try
            {
                foreach (string s in printers)
                    if (CheckBestPrinter(s, minDpi, ref printerDpi, ref printerDc))
                        printerName = s;
            }
            catch
            {
                // If we got an exception during the device capabilities checks,
                // and the printerName hasn't been set, this means, that there're no windows printers
                // available (and maybe GdiPlus doesn't work generally), so we should set printerName to null.
                printerName = null;
                printerDpi = 0;
                if (printerDc != IntPtr.Zero)
                    Win32.DeleteDC(printerDc);
                printerDc = IntPtr.Zero;
            }
        }

        public static bool SamePaperSizes(Interop.Size size1, Interop.Size size2)
        {
            return
                (int)(size1.Width / 10) == (int)(size2.Width / 10) &&
                (int)(size1.Height / 10) == (int)(size2.Height / 10);
        }

        /// <summary>
        /// Converts the string representation of a color to a Color value.
        /// </summary>
        /// <param name="s">A string containing the color to convert.</param>
        /// <param name="culture">Culture-specific formatting references.</param>
        /// <param name="v">When this method returns, <paramref name="v"/> contains a <see cref="System.Drawing.Color"/>
        /// instance that contains the value equivalent to the color
        /// contained in <paramref name="s"/>, if the Parse operation succeeded.
        /// If the Parse operation did not succeed, <paramref name="v"/> contains an undefined value.
        /// This parameter is passed uninitialized.</param>
        /// <returns>
        /// Returns true if the string was converted successfully; otherwise, false.
        /// </returns>
        public static bool TryColorFromString(string s, System.Globalization.CultureInfo culture, out System.Drawing.Color v)
        {
            if (string.IsNullOrEmpty(s))
            {
                v = Interop.C1Colors.Transparent;
                return true;
            }

            if (Interop.C1Colors.TryGetColorByName(s, out v))
                return true;

            string sep = culture.TextInfo.ListSeparator;
            if (s.IndexOf(sep) > 0)
            {
                string[] parts = s.Split(new string[] { sep }, int.MaxValue, System.StringSplitOptions.None);
                if (parts.Length < 2 || parts.Length > 4)
                    return false;

                int[] args = new int[parts.Length];
                for (int k = 0; k < args.Length; k++)
                {
                    if (!int.TryParse(parts[k], out args[k]))
                        return false;
                }

                switch (args.Length)
                {
                    case 3: v = Interop.C1Colors.FromRgb((byte)args[0], (byte)args[1], (byte)args[2]); return true;
                    case 4: v = Interop.C1Colors.FromArgb((byte)args[0], (byte)args[1], (byte)args[2], (byte)args[3]); return true;
                    default: v = Interop.C1Colors.FromRgb(args[0]); return true;
                }
            }

            int i;
            byte a, r, g, b;

            // Html encoded colors

            if (s.Length > 2)
            {
                if (s[0] == '\'' || s[0] == '"')
                {
                    return Interop.C1Colors.TryGetColorByName(s.Substring(1, s.Length - 2), out v);
                }
            }

            // number should contain RRGGBB or AARRGGBB
            if ((s.Length == 7 || s.Length == 9) && s[0] == '#')
            {
                i = 1;
            }
            else if ((s.Length == 8 || s.Length == 10) && s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ||
                (s.Length == 8 || s.Length == 10) && s.StartsWith("&h", StringComparison.OrdinalIgnoreCase))
            {
                i = 2;
            }
            else return false;

            if (s.Length - i != 6)
            {
                // alpha
                if (!byte.TryParse(s.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, culture, out a))
                    return false;
                i = i + 2;
            }
            else a = 255;

            // r
            if (!byte.TryParse(s.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, culture, out r))
                return false;
            i = i + 2;

            // g
            if (!byte.TryParse(s.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, culture, out g))
                return false;
            i = i + 2;

            // b
            if (!byte.TryParse(s.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, culture, out b))
                return false;
            v = Interop.C1Colors.FromArgb(a, r, g, b);
            return true;
        }

        public static void CopyStream(System.IO.Stream src, System.IO.Stream dst)
        {
            byte[] buffer = new byte[16384];
            int bytesReaded;
            while ((bytesReaded = src.Read(buffer, 0, buffer.Length)) != 0)
                dst.Write(buffer, 0, bytesReaded);
        }

        [CLSCompliant(false)]
        public static Image ToSysImage(this IImage img)
        {
            if (img is C1Image c1Img && c1Img.Format == C1ImageFormat.Emf)
                return new Metafile(c1Img.GetData());

            var data = img is not null ? C1.Document.Utils.ToBytes(img) : null;

            if (data != null)
            {
                // The stream must stay open for the lifetime of the bitmap.
                var stream = new System.IO.MemoryStream(data);
                return new Bitmap(stream);
            }
            else return null;
        }

        [CLSCompliant(false)]
        public static System.Drawing.Font ToSystemFont(this C1.Util.Font font)
        {
            return new System.Drawing.Font(font.Name, font.Size, font.Style);
        }

        [CLSCompliant(false)]
        public static C1.Util.Font ToC1UtilFont(this System.Drawing.Font font)
        {
            return new C1.Util.Font(font.Name, font.SizeInPoints, (C1.Util.FontStyle)font.Style);
        }

        public static PointF GetDcDpi(IntPtr dc)
        {
            return new PointF(
                Win32.GetDeviceCaps(dc, 88/*LOGPIXELSX*/),
                Win32.GetDeviceCaps(dc, 90/*LOGPIXELSY*/));
        }

        internal static IntPtr CreatePrinterIC(string printerName)
        {
            using (new Win32.FixFpu())
            {
                return Win32.CreateIC("WINSPOOL", printerName, IntPtr.Zero, IntPtr.Zero);
            }
        }

        internal static void FindBestPrinter(float minDpi, out float printerDpi, out IntPtr printerDc, out string printerName)
        {
            if ((int)Environment.OSVersion.Platform < 2) // before PlatformID.Win32NT
            {
                FindBestPrinter(GetPrinters(1), minDpi, out printerDpi, out printerDc, out printerName);
                if (printerDc == IntPtr.Zero)
                    FindBestPrinter(GetPrinters(2), minDpi, out printerDpi, out printerDc, out printerName);
            }
            else
            {
                printerDpi = 0;
                printerDc = IntPtr.Zero;

                // Check default printer first to avoid prolonged exception loop
                printerName = Win32.GetDefaultPrinter();
                if (printerName != null && CheckBestPrinter(printerName, minDpi, ref printerDpi, ref printerDc))
                    return;

                FindBestPrinter(GetPrinters(2), minDpi, out printerDpi, out printerDc, out printerName);

                if (printerName == null)
                {
                    FindBestPrinter(GetPrinters(4), minDpi, out printerDpi, out printerDc, out printerName);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string ValueToString(object value)
        {
            if (C1.Document.Utils.IsNull(value))
                return "NULL";

            return string.Format("{0}({1})", value, value.GetType().FullName);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void GetScreenLogicalDpi(out float dpiX, out float dpiY)
        {
            dpiX = dpiY = 96;
            IntPtr hDC = Win32.GetDC(IntPtr.Zero);
            if (hDC != IntPtr.Zero)
            {
                dpiX = Win32.GetDeviceCaps(hDC, 88 /*LOGPIXELSX*/);
                dpiY = Win32.GetDeviceCaps(hDC, 90 /*LOGPIXELSY*/);
                Win32.ReleaseDC(IntPtr.Zero, hDC);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void GetSystemResolutionScaleFactors(out float x, out float y)
        {
            x = 1.0f;
            y = 1.0f;

            IntPtr hDC = Win32.GetDC(IntPtr.Zero);
            if (hDC != IntPtr.Zero)
            {
                int defHorzRes = Win32.GetDeviceCaps(hDC, 8 /*HORZRES*/);
                int defVertRes = Win32.GetDeviceCaps(hDC, 10 /*VERTRES*/);
                int actHorzRes = Win32.GetDeviceCaps(hDC, 118 /*DESKTOPHORZRES*/);
                int actVertRes = Win32.GetDeviceCaps(hDC, 117 /*DESKTOPVERTRES*/);
                x = (float)actHorzRes / (float)defHorzRes;
                y = (float)actVertRes / (float)defVertRes;
                Win32.ReleaseDC(IntPtr.Zero, hDC);
            }
        }

        internal static bool IsWindows8_0OrHigher()
        {
            Win32.OSVERSIONINFOEX ver = new Win32.OSVERSIONINFOEX();
            ver.dwOSVersionInfoSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(ver);
            Win32.RtlGetVersion(ref ver);
            return ver.dwMajorVersion > 6 || (ver.dwMajorVersion == 6 && ver.dwMinorVersion >= 2);
        }

        internal static bool IsWindows8_1OrHigher()
        {
            Win32.OSVERSIONINFOEX ver = new Win32.OSVERSIONINFOEX();
            ver.dwOSVersionInfoSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf(ver);
            Win32.RtlGetVersion(ref ver);
            return ver.dwMajorVersion > 6 || (ver.dwMajorVersion == 6 && ver.dwMinorVersion >= 3);
        }

        internal static byte[] GetMetafileData(Metafile metafile)
        {
            byte[] result = null;

            IntPtr ptr = metafile.GetHenhmetafile();
            uint size = Win32.GetEnhMetaFileBits(ptr, 0, System.IntPtr.Zero);
            if (size > 0)
            {
                result = new byte[size];
                Win32.GetEnhMetaFileBits(ptr, size, result);
            }
            Win32.DeleteEnhMetaFile(ptr);

            return result;
        }

        /// <summary>
        /// Reads a metafile from an in-memory block of data.
        /// This method is analogous to the corresponding constructor declared on Metafile.
        /// The applications that declare or use external functions that uses GetEnhMetaFileBits and SetEnhMetaFileBits
        /// on platform .NET Compact Framework might fail for this method with ImageFormatException,
        /// because the underlying native methods might not be available on the platform.
        /// For more information, refer to the description of the method SetEnhMetaFileBits declared in the Windows CE online help.
        /// </summary>
        /// <param name="imageData">A byte array that contains metafile data.</param>
        /// <returns>The metafile read from the given byte array.</returns>
        public static Metafile ReadMetafileFromMemory(byte[] imageData)
        {
            IntPtr hEnhMetafile = Win32.SetEnhMetaFileBits((uint)imageData.Length, imageData);
            if (hEnhMetafile != IntPtr.Zero)
                return new Metafile(hEnhMetafile, true);

            var stream = new MemoryStream();
            stream.Write(imageData, 0, imageData.Length);
            stream.Seek(0, SeekOrigin.Begin);
            try
            {
                return new Metafile(stream);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes a metafile to memory.
        /// This method is analogous to the corresponding Metafile.Save method.
        /// </summary>
        /// <param name="metafile">The metafile to write to the memory.</param>
        /// <returns>The contents of the metafile as an array of bytes.</returns>
        public static byte[] WriteMetafileToMemory(Metafile metafile)
        {
            using (var image = (Metafile)metafile.Clone())
            {
                MetafileHeader header = image.GetMetafileHeader();

                if (header.IsWmf())
                {
                    int width = image.Width;
                    int height = image.Height;
                    float verticalResolution = image.VerticalResolution;
                    IntPtr hEnhMetafile = image.GetHenhmetafile();
                    uint bufferSize = Win32.GetMetaFileBitsEx(hEnhMetafile, 0, IntPtr.Zero);
                    if (bufferSize > 0)
                    {
                        Win32.WMF_SPECIAL_HEADER wmfSpecialHeader = new Win32.WMF_SPECIAL_HEADER();
                        wmfSpecialHeader.Key = 0x9AC6CDD7u;
                        wmfSpecialHeader.Handle = 0;
                        wmfSpecialHeader.Left = 0;
                        wmfSpecialHeader.Top = 0;
                        wmfSpecialHeader.Right = (short)width;
                        wmfSpecialHeader.Bottom = (short)height;
                        wmfSpecialHeader.Inch = (ushort)verticalResolution;
                        wmfSpecialHeader.Reserved = 0;
                        wmfSpecialHeader.Checksum = 0;
                        wmfSpecialHeader.Checksum = (ushort)(wmfSpecialHeader.Checksum ^ (ushort)(wmfSpecialHeader.Key & 0xFFFF));
                        wmfSpecialHeader.Checksum = (ushort)(wmfSpecialHeader.Checksum ^ (ushort)((wmfSpecialHeader.Key & 0xFFFF0000) >> 16));
                        wmfSpecialHeader.Checksum = (ushort)(wmfSpecialHeader.Checksum ^ wmfSpecialHeader.Handle);
                        wmfSpecialHeader.Checksum = (ushort)(wmfSpecialHeader.Checksum ^ (ushort)wmfSpecialHeader.Left);
                        wmfSpecialHeader.Checksum = (ushort)(wmfSpecialHeader.Checksum ^ (ushort)wmfSpecialHeader.Top);
                        wmfSpecialHeader.Checksum = (ushort)(wmfSpecialHeader.Checksum ^ (ushort)wmfSpecialHeader.Right);
                        wmfSpecialHeader.Checksum = (ushort)(wmfSpecialHeader.Checksum ^ (ushort)wmfSpecialHeader.Bottom);
                        wmfSpecialHeader.Checksum = (ushort)(wmfSpecialHeader.Checksum ^ wmfSpecialHeader.Inch);
                        wmfSpecialHeader.Checksum = (ushort)(wmfSpecialHeader.Checksum ^ (ushort)(wmfSpecialHeader.Reserved & 0xFFFF));
                        wmfSpecialHeader.Checksum = (ushort)(wmfSpecialHeader.Checksum ^ (ushort)((wmfSpecialHeader.Reserved & 0xFFFF0000) >> 16));

                        byte[] result = new byte[bufferSize];
                        Win32.GetMetaFileBitsEx(hEnhMetafile, bufferSize, result);
                        Win32.DeleteMetaFile(hEnhMetafile);

                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (BinaryWriter wr = new BinaryWriter(ms))
                            {
                                wr.Write(wmfSpecialHeader.Key);
                                wr.Write(wmfSpecialHeader.Handle);
                                wr.Write(wmfSpecialHeader.Left);
                                wr.Write(wmfSpecialHeader.Top);
                                wr.Write(wmfSpecialHeader.Right);
                                wr.Write(wmfSpecialHeader.Bottom);
                                wr.Write(wmfSpecialHeader.Inch);
                                wr.Write(wmfSpecialHeader.Reserved);
                                wr.Write(wmfSpecialHeader.Checksum);
                                wr.Write(result, 0, result.Length);
                                return ms.ToArray();
                            }
                        }
                    }
                    else return null;
                }
                else if (header.IsEmfOrEmfPlus())
                {
                    byte[] result = GetMetafileData(image);
                    if (result != null)
                        return result;
                    else return null;
                }
                else return null;
            }
        }

        /// <summary>
        /// Writes a metafile to a stream.
        /// This method is analogous to the corresponding Metafile.Save method.
        /// </summary>
        /// <param name="metafile">The metafile to write to the stream.</param>
        /// <param name="stream">The stream to write to.</param>
        /// <returns>true if metafile is successfully written, otherwise false.</returns>
        public static bool WriteMetafileToStream(Metafile metafile, Stream stream)
        {
            byte[] bytes = WriteMetafileToMemory(metafile);
            if (bytes == null)
                return false;
            stream.Write(bytes, 0, bytes.Length);
            return true;
        }

        /// <summary>
        /// Writes a metafile to a file.
        /// This method is analogous to the corresponding Metafile.Save method.
        /// </summary>
        /// <param name="metafile">The metafile to write to the file.</param>
        /// <param name="fileName">The name of the file to write to.</param>
        /// <returns>true if metafile is successfully written, otherwise false.</returns>
        public static bool WriteMetafileToFile(Metafile metafile, string fileName)
        {
            using (var fs = new FileStream(fileName, FileMode.Create))
            {
                return WriteMetafileToStream(metafile, fs);
            }
        }

        /// <summary>
        /// Writes an image to a stream.
        /// This method is analogous to the corresponding Image.Save method.
        /// </summary>
        /// <param name="image">The image to write to the stream.</param>
        /// <param name="imageFormat">The format of output image to write.</param>
        /// <param name="stream">The stream to write to.</param>
        /// <returns>
        /// The format of actually written image if successfully written, otherwise null.
        /// The actual output format can be different from the given one
        /// if the given format is not supported by the platform.
        /// </returns>
        public static System.Drawing.Imaging.ImageFormat WriteImageToStream(Image image, System.Drawing.Imaging.ImageFormat imageFormat, Stream stream)
        {
            // the metafile case seemes to be broken in the .NET.
            // The Image.Save method with PNG the codec
            // produces an image with the first metafile instead of the PNG encoding.
            if (image is Metafile && (imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Emf) || imageFormat.Equals(System.Drawing.Imaging.ImageFormat.Wmf)))
            {
                if (WriteMetafileToStream((Metafile)image, stream))
                    return System.Drawing.Imaging.ImageFormat.Emf;
            }

            System.Drawing.Imaging.ImageCodecInfo codec = null;
            if (s_FindEncoderMethodInfo != null)
                codec = (System.Drawing.Imaging.ImageCodecInfo)s_FindEncoderMethodInfo.Invoke(imageFormat, null);
            if (codec == null)
            {
                try
                {
                    image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    return System.Drawing.Imaging.ImageFormat.Png;
                }
                catch
                {
                    return null;
                }
            }
            else
            {
                try
                {
                    image.Save(stream, imageFormat);
                    return imageFormat;
                }
                catch
                {
                    if (imageFormat.Guid != System.Drawing.Imaging.ImageFormat.Png.Guid)
                    {
                        try
                        {
                            image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                            return System.Drawing.Imaging.ImageFormat.Png;
                        }
                        catch
                        {
                            return null;
                        }
                    }
                    else return null;
                }
            }
        }

        /// <summary>
        /// Writes an image to a file.
        /// This method is analogous to the corresponding Image.Save method.
        /// </summary>
        /// <param name="image">The image to write to the stream.</param>
        /// <param name="imageFormat">The output image format.</param>
        /// <param name="fileName">The name of file to write to.</param>
        /// <returns>
        /// The format of actually written image if successfully written, otherwise null.
        /// The actual output format can be different from the given one
        /// if the given format is not supported by the platform.
        /// </returns>
        public static System.Drawing.Imaging.ImageFormat WriteImageToFile(Image image, System.Drawing.Imaging.ImageFormat imageFormat, string fileName)
        {
            try
            {
                using (var fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read))
                {
                    return WriteImageToStream(image, imageFormat, fs);
                }
            }
            catch
            {
                return null;
            }
        }

        internal static bool IsDXAvailable()
        {
            if (s_IsDXAvailable == null)
            {
                // check server core, for which we know DX fails
                using (var rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    if (rk != null)
                    {
                        if ((rk.GetValue("InstallationType") as string) == "Server Core")
                        {
                            s_IsDXAvailable = false;
                            return false;
                        }
                    }
                }
                
                FeatureLevel featureLevel;
                DeviceContext ctx = null;
                var dev = new Device(IntPtr.Zero);
                var hr = HResult.Ok;
                for (int i = 0; i <= 1; i++)
                {
                    var driverType = i == 0 ? DriverType.Hardware : DriverType.Warp;
                    var flags = DeviceCreationFlags.SingleThreaded | DeviceCreationFlags.BgraSupport;
#if DEBUG
                    flags |= DeviceCreationFlags.Debug;
#endif
                    hr = D3D11.CreateDevice(null, driverType, IntPtr.Zero, flags, null, 0, D3D11.DXSdkVersion, dev, out featureLevel, out ctx);
                    // SDK component missing (like Windows 7 Debug) or invalid call (like Windows 10 IoT): try the next driver type
                    if (hr.Code != -2005270524 && hr.Code != -2003238901)
                        break;
                }
                s_IsDXAvailable = hr.Code >= 0;//quickly test dx11

                ctx?.Dispose();
                dev.Dispose();
            }
            return s_IsDXAvailable.Value;
        }

        public static void Swap<T>(ref T v1, ref T v2)
        {
            var temp = v1;
            v1 = v2;
            v2 = temp;
        }
    }
}
