/*
 * Keeps display metrics and small helpers shared across the ribbon preview. The static constructor
 * reads the display's horizontal and vertical DPI once, turns their average into one scale factor
 * and records whether the screen runs at 96 DPI. Scale, ScaleSize and ScaleRectangle then multiply
 * pixel values by that factor. The remaining members need no state: invariant-culture conversion
 * of colors and fonts to and from strings, a check for serializable properties, a byte-array
 * comparison, a mouse-over-window test and argument-exception helpers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using C1.Util.Win;
using C1.Win.Ribbon;

internal static class DpiScaling
{
	/// <summary>
	/// Static field initializers run before this body, so the 1.0 and true defaults below are
	/// replaced by the measured values.
	/// </summary>
	static DpiScaling()
	{
		var dc = Win32.CreateIC("DISPLAY", IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
		int dpiX = Win32.GetDeviceCaps(dc, Win32.LOGPIXELSX);
		int dpiY = Win32.GetDeviceCaps(dc, Win32.LOGPIXELSY);
		Win32.DeleteDC(dc);

		_isStdResolution = dpiX == 96 && dpiY == 96;
		// Average of both axes divided by 96: 96 and 96 give 1.0, and 144 and 144 give 288/192 =
		// 1.5.
		_currentScale = (dpiX + dpiY) / 192.0f;

        TcColor = TypeDescriptor.GetConverter(typeof(Color));
        TcFont = TypeDescriptor.GetConverter(typeof(Font));
    }

	static float _currentScale = 1.0f;
	static bool _isStdResolution = true;
    static TypeConverter TcColor;
    static TypeConverter TcFont;

    internal static bool IsDefaultDpi
	{
		get { return _isStdResolution; }
	}

    internal static int Scale(int x)
    {
        // Rounds away from zero using just under one half. At 1.5, Scale(5) = 7.5 + 0.4995 =
        // 7.9995, which becomes 7. At 1.25, Scale(-3) = -3.75 - 0.4995 = -4.2495, which truncates
        // toward zero to -4.
        return (int)(_currentScale * x + (x > 0 ? 0.4995f : -0.4995f));
    }

	internal static Size ScaleSize(int width, int height)
	{
		return new Size { Width = Scale(width), Height = Scale(height) };
	}

	internal static Rectangle ScaleRectangle(int x, int y, int width, int height)
	{
		return new Rectangle { X = Scale(x), Y = Scale(y), Width = Scale(width), Height = Scale(height) };
	}

    #region misc utilities
    
    internal static string ColorToString(Color color)
    {
        return TcColor.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, color); ;
    }

    internal static Color ColorFromString(string str)
    {
        return (Color)TcColor.ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, str);
    }

    internal static string FontToString(Font font)
    {
        return TcFont.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, font);
    }

    internal static Font FontFromString(string str)
    {
        return (Font)TcFont.ConvertFromString(null, System.Globalization.CultureInfo.InvariantCulture, str);
    }

	internal static Color EnsureOpaque(Color color)
	{
		if (color.A < 255)
			color = Color.FromArgb(255, color);
		return color;
	}

    /// <summary>
    /// Returns true as soon as one property not marked Hidden would be serialized.
    /// </summary>
    internal static bool HasSerializableProperties(object o)
    {
        var props = TypeDescriptor.GetProperties(o);
        foreach (PropertyDescriptor property in props)
        {
            if (property.SerializationVisibility == DesignerSerializationVisibility.Hidden)
                continue;
            if (property.ShouldSerializeValue(o))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Checks eight bytes per step, then the remainder: for length 10 the first loop covers indexes
    /// 0 to 7 and the second covers 8 and 9. Arrays of different lengths return false before any
    /// byte is read.
    /// </summary>
    internal static bool BytesEqual(byte[] first, byte[] second)
    {
        if (first.Length != second.Length)
        {
            return false;
        }
        int i = 0;
        for (; i + 7 < first.Length; i += 8)
        {
            if (first[i] != second[i] || first[i + 1] != second[i + 1] || first[i + 2] != second[i + 2] ||
                first[i + 3] != second[i + 3] || first[i + 4] != second[i + 4] || first[i + 5] != second[i + 5] ||
                first[i + 6] != second[i + 6] || first[i + 7] != second[i + 7])
            {
                return false;
            }
        }
        for (; i < first.Length; i++)
        {
            if (first[i] != second[i])
            {
                return false;
            }
        }
        return true;
    }
    #endregion

    #region misc ribbon utilities
    internal static bool IsMouseOverWindow(IntPtr hwnd)
    {
        var p = Control.MousePosition;
        IntPtr hwndUnderMouse = Win32.WindowFromPoint(new Win32.POINT(p));
        // Walks up the parent chain from the window under the cursor. The result is true when hwnd
        // is that window or one of its ancestors.
        while (hwndUnderMouse != IntPtr.Zero && hwndUnderMouse != hwnd)
        {
            hwndUnderMouse = Win32.GetParent(hwndUnderMouse);
        }

        return hwndUnderMouse != IntPtr.Zero;
    }
	
	#endregion

    #region some exception helpers        
    internal static void ThrowMustBeGreaterOrEqual(string argName, int limit, int value)
    {
        throw new ArgumentException(String.Format(C1.Win.RibbonPreview.Localization.Strings.MiscStrings.MustBeGreaterOrEqual, limit, argName, value), argName);
    }

    internal static void ThrowMustBeLessOrEqual(string argName, int limit, int value)
    {
        throw new ArgumentException(String.Format(C1.Win.RibbonPreview.Localization.Strings.MiscStrings.MustBeLessOrEqual, limit, argName, value), argName);
    }
	
	#endregion
}
