/*
 * Holds the color lists and text rules behind a color picker. ColorPalettes is built once, on
 * first use of Instance2, and keeps three lists: the public static Color properties of Color,
 * sorted by alpha then hue, saturation and brightness; those of SystemColors, sorted by name; and
 * a fixed list of RGB colors. TryParseColor turns text into a color and falls back to a
 * partial-name search in the first two lists. ColorPickerModel keeps the picker settings and
 * current color, passes each assigned color through Sanitize, parses and formats text by Format,
 * and steps forward or back through the two sorted lists as one ring. Its setters raise
 * PropertyChanged only when the stored value changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using C1.Win.Input.Pickers.ColorPicker;

/// <summary>
/// The constructor is private, so callers reach the lists only through Instance2, and the
/// reflection and sorting run once. Every caller gets the same List instances.
/// </summary>
internal class ColorPalettes
{
    /// <summary>
    /// Null until Instance2 is first read.
    /// </summary>
    private static ColorPalettes _singleton;
    private readonly List<Color> _colors;
    private readonly List<Color> _namedColors;
    private readonly List<Color> _recentColors;

    private ColorPalettes()
    {
        // Reflection over Color gives its named colors, and HslColorComparer then puts colors with
        // lower alpha, such as Transparent, first and orders the rest by hue.
        _colors = GetProperties(typeof(Color));
        _colors.Sort(new HslColorComparer());

        // Sorted by name, so the partial-name search in TryParseColor meets system colors in
        // alphabetical order.
        _namedColors = GetProperties(typeof(SystemColors));
        _namedColors.Sort(new NameComparer());
        _recentColors = PrepareRecentColors();
    }

    public List<Color> KnownColors => _colors;

    public List<Color> SystemColorList => _namedColors;

    public List<Color> WebColors2 => _recentColors;
             
    /// <summary>
    /// Creates the shared instance on the first read; later reads return that same object.
    /// </summary>
    public static ColorPalettes Instance2
    {
        get
        {
            if (_singleton == null)
            {
                _singleton = new ColorPalettes();
            }

            return _singleton;
        }
    }

    /// <summary>
    /// Returns true with the parsed color, or false with Color.Empty. ColorConverter handles names,
    /// hex and numeric forms, and integer text gets a second pass after it.
    /// </summary>
    public static bool TryParseColor(string colorText, out Color color)
    {
        // Assigned before any exit, so every false return hands back Color.Empty.
        color = Color.Empty;
        // Null or empty text fails without calling the converter.
        if (string.IsNullOrEmpty(colorText))
        {
            return false;
        }

        var converter = new ColorConverter();

        try
        {                
            color = (Color)converter.ConvertFromString(colorText);
        }
        catch (NotSupportedException)
        {
            // A NotSupportedException from the converter ends the parse without the name search
            // below.
            return false;
        }
        catch
        {
            // Any other converter exception falls back to a substring search, but only for text of
            // at least three letters and nothing else, so text with digits, spaces or '#' ends in
            // false. The test is case-sensitive and ordinal, system colors are searched before
            // known colors, and the first entry whose Name contains the text wins. For instance,
            // if "ighlight" reaches here, Highlight is returned before HighlightText and
            // MenuHighlight because that list is sorted by name.
            if (colorText.Length > 2 && Regex.IsMatch(colorText, "^[a-zA-Z]+$"))
            {                    
                foreach (var customColor in Instance2.SystemColorList)
                {
                    if (customColor.Name.Contains(colorText))
                    {
                        color = customColor;
                        return true;
                    }
                }

                // Known colors are searched in their HSL order, so among several matches the one
                // sorted first wins.
                foreach (var customColor in Instance2.KnownColors)
                {
                    if (customColor.Name.Contains(colorText))
                    {
                        color = customColor;
                        return true;
                    }
                }
            }

            // Text that is too short, is not all letters, or matches no name fails.
            return false;
        }

        // ColorConverter reads integer text as a packed ARGB value, so small numbers come out with
        // alpha 0. In that case the number is read again as a Win32 color, with red in the low
        // byte, and kept if it gives non-zero alpha. For example, "255" first becomes A=0, B=255,
        // then FromWin32(255) yields opaque red.
        if (color.A == 0 && int.TryParse(colorText, out var argb))
        {
            var converterColor = ColorTranslator.FromWin32(argb);
            if (converterColor.A != 0)
            {
                color = converterColor;
            }
        }

        return true;
    }

    /// <summary>
    /// Collects the values of a type's public static properties of type Color. FamANDAssem | Family
    /// has the same bits as MethodAttributes.Public, so the mask test keeps only getters that are
    /// both public and static.
    /// </summary>
    private List<Color> GetProperties(Type type)
    {
        var publicStatic = MethodAttributes.FamANDAssem | MethodAttributes.Family | MethodAttributes.Static;
        var properties = type.GetProperties();
        var colors = new List<Color>();
        for (var i = 0; i < properties.Length; i++)
        {
            var pi = properties[i];
            if (pi.PropertyType != typeof(Color))
            {
                continue;
            }

            var getMethod = pi.GetGetMethod();
            if (getMethod == null || (getMethod.Attributes & publicStatic) != publicStatic)
            {
                continue;
            }

            // A static getter needs no target object and these properties take no index, so null
            // is passed for both.
            object[] indexArray = null;
            colors.Add((Color)pi.GetValue(null, indexArray));
        }

        return colors;
    }

    /// <summary>
    /// Builds a new list from fixed RGB values, all opaque because this FromArgb overload sets
    /// alpha 255. The constructor calls it once and WebColors2 returns the result.
    /// </summary>
    private List<Color> PrepareRecentColors() => new List<Color>
                                                 {
                                                         Color.FromArgb(102,0,0),
                                                         Color.FromArgb(102,36,0),
                                                         Color.FromArgb(102,51,0),
                                                         Color.FromArgb(102,81,0),
                                                         Color.FromArgb(102,102,0),
                                                         Color.FromArgb(72,102,0),
                                                         Color.FromArgb(0,102,0),
                                                         Color.FromArgb(0,102,72),
                                                         Color.FromArgb(0,102,102),
                                                         Color.FromArgb(0,72,102),
                                                         Color.FromArgb(0,0,102),
                                                         Color.FromArgb(36,0,102),
                                                         Color.FromArgb(51,0,102),
                                                         Color.FromArgb(81,0,81),
                                                         Color.FromArgb(102,0,51),
                                                         Color.FromArgb(72,0,36),
                                                         Color.FromArgb(0,0,0),
                                                         Color.FromArgb(161,0,0),
                                                         Color.FromArgb(135,48,0),
                                                         Color.FromArgb(161,81,0),
                                                         Color.FromArgb(135,107,0),
                                                         Color.FromArgb(161,161,0),
                                                         Color.FromArgb(95,135,0),
                                                         Color.FromArgb(0,161,0),
                                                         Color.FromArgb(0,135,95),
                                                         Color.FromArgb(0,161,161),
                                                         Color.FromArgb(0,95,135),
                                                         Color.FromArgb(0,0,161),
                                                         Color.FromArgb(48,0,135),
                                                         Color.FromArgb(81,0,161),
                                                         Color.FromArgb(107,0,107),
                                                         Color.FromArgb(161,0,81),
                                                         Color.FromArgb(98,23,53),
                                                         Color.FromArgb(45,45,45),
                                                         Color.FromArgb(204,0,0),
                                                         Color.FromArgb(204,72,0),
                                                         Color.FromArgb(204,102,0),
                                                         Color.FromArgb(204,161,0),
                                                         Color.FromArgb(204,204,0),
                                                         Color.FromArgb(144,204,0),
                                                         Color.FromArgb(0,204,0),
                                                         Color.FromArgb(0,204,144),
                                                         Color.FromArgb(0,204,204),
                                                         Color.FromArgb(0,144,204),
                                                         Color.FromArgb(0,0,204),
                                                         Color.FromArgb(72,0,204),
                                                         Color.FromArgb(102,0,204),
                                                         Color.FromArgb(161,0,161),
                                                         Color.FromArgb(204,0,102),
                                                         Color.FromArgb(151,45,85),
                                                         Color.FromArgb(64,64,64),
                                                         Color.FromArgb(255,0,0),
                                                         Color.FromArgb(218,77,0),
                                                         Color.FromArgb(255,128,0),
                                                         Color.FromArgb(218,172,0),
                                                         Color.FromArgb(255,255,0),
                                                         Color.FromArgb(154,218,0),
                                                         Color.FromArgb(0,255,0),
                                                         Color.FromArgb(0,218,154),
                                                         Color.FromArgb(0,255,255),
                                                         Color.FromArgb(0,154,218),
                                                         Color.FromArgb(0,0,255),
                                                         Color.FromArgb(77,0,218),
                                                         Color.FromArgb(127,0,255),
                                                         Color.FromArgb(172,0,172),
                                                         Color.FromArgb(255,0,127),
                                                         Color.FromArgb(165,60,97),
                                                         Color.FromArgb(128,128,128),
                                                         Color.FromArgb(255,0,0),
                                                         Color.FromArgb(255,91,0),
                                                         Color.FromArgb(255,128,0),
                                                         Color.FromArgb(255,202,0),
                                                         Color.FromArgb(255,255,0),
                                                         Color.FromArgb(180,255,0),
                                                         Color.FromArgb(0,255,0),
                                                         Color.FromArgb(0,255,180),
                                                         Color.FromArgb(0,255,255),
                                                         Color.FromArgb(0,180,255),
                                                         Color.FromArgb(0,0,255),
                                                         Color.FromArgb(90,0,255),
                                                         Color.FromArgb(127,0,255),
                                                         Color.FromArgb(220,120,220),
                                                         Color.FromArgb(255,0,127),
                                                         Color.FromArgb(202,91,127),
                                                         Color.FromArgb(128,128,128),
                                                         Color.FromArgb(255,102,102),
                                                         Color.FromArgb(255,107,51),
                                                         Color.FromArgb(255,178,102),
                                                         Color.FromArgb(255,207,51),
                                                         Color.FromArgb(255,255,102),
                                                         Color.FromArgb(184,255,51),
                                                         Color.FromArgb(102,255,102),
                                                         Color.FromArgb(51,255,184),
                                                         Color.FromArgb(102,255,255),
                                                         Color.FromArgb(51,184,255),
                                                         Color.FromArgb(102,102,255),
                                                         Color.FromArgb(107,51,255),
                                                         Color.FromArgb(178,102,255),
                                                         Color.FromArgb(206,51,206),
                                                         Color.FromArgb(255,102,178),
                                                         Color.FromArgb(208,110,144),
                                                         Color.FromArgb(192,192,192),
                                                         Color.FromArgb(255,102,102),
                                                         Color.FromArgb(255,145,102),
                                                         Color.FromArgb(223,155,89),
                                                         Color.FromArgb(255,220,102),
                                                         Color.FromArgb(255,255,102),
                                                         Color.FromArgb(194,255,102),
                                                         Color.FromArgb(102,255,102),
                                                         Color.FromArgb(102,255,194),
                                                         Color.FromArgb(102,255,255),
                                                         Color.FromArgb(102,194,255),
                                                         Color.FromArgb(102,102,255),
                                                         Color.FromArgb(145,102,255),
                                                         Color.FromArgb(178,102,255),
                                                         Color.FromArgb(220,102,220),
                                                         Color.FromArgb(255,102,178),
                                                         Color.FromArgb(226,154,184),
                                                         Color.FromArgb(192,192,192),
                                                         Color.FromArgb(255,204,204),
                                                         Color.FromArgb(255,166,135),
                                                         Color.FromArgb(255,229,204),
                                                         Color.FromArgb(255,226,135),
                                                         Color.FromArgb(255,255,204),
                                                         Color.FromArgb(204,255,135),
                                                         Color.FromArgb(204,255,204),
                                                         Color.FromArgb(135,255,204),
                                                         Color.FromArgb(204,255,255),
                                                         Color.FromArgb(135,204,255),
                                                         Color.FromArgb(204,204,255),
                                                         Color.FromArgb(166,135,255),
                                                         Color.FromArgb(229,204,255),
                                                         Color.FromArgb(226,135,226),
                                                         Color.FromArgb(255,204,229),
                                                         Color.FromArgb(230,171,196),
                                                         Color.FromArgb(224,224,224),
                                                         Color.FromArgb(255,204,204),
                                                         Color.FromArgb(255,217,204),
                                                         Color.FromArgb(255,229,204),
                                                         Color.FromArgb(255,242,204),
                                                         Color.FromArgb(255,255,204),
                                                         Color.FromArgb(231,255,204),
                                                         Color.FromArgb(204,255,204),
                                                         Color.FromArgb(204,255,231),
                                                         Color.FromArgb(204,255,255),
                                                         Color.FromArgb(204,231,255),
                                                         Color.FromArgb(204,204,255),
                                                         Color.FromArgb(217,204,255),
                                                         Color.FromArgb(229,204,255),
                                                         Color.FromArgb(242,204,242),
                                                         Color.FromArgb(255,204,229),
                                                         Color.FromArgb(240,214,227),
                                                         Color.FromArgb(224,224,224),
                                                         Color.FromArgb(255,231,231),
                                                         Color.FromArgb(255,227,218),
                                                         Color.FromArgb(255,242,231),
                                                         Color.FromArgb(255,246,218),
                                                         Color.FromArgb(255,255,231),
                                                         Color.FromArgb(237,255,218),
                                                         Color.FromArgb(231,255,231),
                                                         Color.FromArgb(218,255,237),
                                                         Color.FromArgb(231,255,255),
                                                         Color.FromArgb(218,237,255),
                                                         Color.FromArgb(231,231,255),
                                                         Color.FromArgb(227,218,255),
                                                         Color.FromArgb(242,231,255),
                                                         Color.FromArgb(246,218,246),
                                                         Color.FromArgb(255,231,242),
                                                         Color.FromArgb(244,225,234),
                                                         Color.FromArgb(255,255,255)
                                                 };
    


    /// <summary>
    /// Orders colors by alpha, then hue, then saturation, then brightness, each ascending; the
    /// first key that differs decides.
    /// </summary>
    private class HslColorComparer : IComparer<Color>
    {
        public int Compare(Color x, Color y)
        {
            byte aX = x.A, aY = y.A;
            var hX = x.GetHue();
            var hY = y.GetHue();
            var sX = x.GetSaturation();
            var sY = y.GetSaturation();
            var bX = x.GetBrightness();
            var bY = y.GetBrightness();

            // Each value is rounded to six decimals before comparing, so floats that differ only
            // beyond that count as equal and fall through to the next key. Colors tied on all four
            // keys return 0, and since List.Sort is unstable their relative order is not fixed.
            hX = (float)Math.Round(hX, 6, MidpointRounding.ToEven);
            hY = (float)Math.Round(hY, 6, MidpointRounding.ToEven);
            
            sX = (float)Math.Round(sX, 6, MidpointRounding.ToEven);
            sY = (float)Math.Round(sY, 6, MidpointRounding.ToEven);
            
            bX = (float)Math.Round(bX, 6, MidpointRounding.ToEven);
            bY = (float)Math.Round(bY, 6, MidpointRounding.ToEven);

            
            // Alpha is compared first, so an alpha-0 color such as Transparent sorts before every
            // opaque color whatever its hue.
            if (aX < aY)
            {
                return -1;
            }
            
            if (aX > aY)
            {
                return 1;
            }

            if (hX < hY)
            {
                return -1;
            }

            if (hX > hY)
            {
                return 1;
            }

            if (sX < sY)
            {
                return -1;
            }

            if (sX > sY)
            {
                return 1;
            }

            if (bX < bY)
            {
                return -1;
            }

            if (bX > bY)
            {
                return 1;
            }

            return 0;
        }
    }

    /// <summary>
    /// Orders colors by Name, using invariant culture with case taken into account.
    /// </summary>
    private class NameComparer : IComparer<Color>
    {
        public int Compare(Color x, Color y)
        {
            return string.Compare(x.Name, y.Name, false, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

/// <summary>
/// Picker state: the current color starts as Transparent, with AllowTransparent true and AllowEmpty
/// false.
/// </summary>
internal class ColorPickerModel : ColorPickerModelBase, INotifyPropertyChanged
{
    private bool _allowTransparent = true;
    private bool _allowEmpty;
    private bool _allowSpinLoop;
    private Color _color = Color.Transparent;
    private string _emptyColorCaption = string.Empty;
    private ColorFormatType _format;
  
    /// <summary>
    /// Changing this flag re-sanitizes the current color before the flag itself is announced, so
    /// listeners see any Color change first. With AllowEmpty false, turning this off while the
    /// color is Transparent makes it White.
    /// </summary>
    public bool AllowTransparent
    {
        get => _allowTransparent;
        set
        {
            if (_allowTransparent != value)
            {
                _allowTransparent = value;
                OnColorValueChanged();
                RaisePropertyChanged(nameof(AllowTransparent));
            }
        }
    }

    /// <summary>
    /// Same order as AllowTransparent: turning this off while the color is Empty gives Transparent
    /// if that is allowed, otherwise White.
    /// </summary>
    public bool AllowEmpty
    {
        get => _allowEmpty;
        set
        {
            if (_allowEmpty != value)
            {
                _allowEmpty = value;
                OnColorValueChanged();
                RaisePropertyChanged(nameof(AllowEmpty));
            }
        }
    }

    public bool AllowSpinLoop
    {
        get => _allowSpinLoop;
        set
        {
            if (_allowSpinLoop != value)
            {
                _allowSpinLoop = value;
                RaisePropertyChanged(nameof(AllowSpinLoop));
            }
        }
    }

    /// <summary>
    /// Every assignment goes through Sanitize first. The value is stored and Color announced only
    /// when the sanitized value differs under Color equality, which also compares name and
    /// known-color state, so a named color and an unnamed one with the same ARGB count as
    /// different.
    /// </summary>
    public Color Color
    {
        get => _color;
        set
        {
            var color = Sanitize(value);
            if (Equals(_color, color))
            {
                return;
            }

            _color = color;                        
            RaisePropertyChanged(nameof(Color));                               
        }
    }

    public string EmptyColorCaption
    {
        get => _emptyColorCaption;
        set
        {
            if (_emptyColorCaption != value)
            {
                _emptyColorCaption = value;
                RaisePropertyChanged(nameof(EmptyColorCaption));
            }
        }
    }

    /// <summary>
    /// Chooses the text form FormatColor produces.
    /// </summary>
    public ColorFormatType Format
    {
        get => _format;
        set
        {
            if (_format != value)
            {
                _format = value;
                RaisePropertyChanged(nameof(Format));
            }
        }
    }

    /// <summary>
    /// Returns the color for the text, or null when the text is empty, cannot be parsed, or gives a
    /// color the Allow flags forbid. Text equal to EmptyColorCaption skips parsing and stands for
    /// Color.Empty, so it is accepted only when AllowEmpty is true.
    /// </summary>
    public Color? ParseColor(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return default(Color?);
        }

        Color color = Color.Empty;
                    
        if (text != EmptyColorCaption && !ColorPalettes.TryParseColor(text, out color))
        {
            return default(Color?);
        }

        // IsTransparent counts any non-empty color with alpha 0, so this rejects more than the
        // single Transparent value that Sanitize replaces. For example, "#00FF0000" parses to
        // alpha 0 and is refused here when AllowTransparent is false.
        if (color.IsTransparent() && !AllowTransparent)
        {
            return default(Color?);
        }

        if (color.IsEmpty && !AllowEmpty)
        {
            return default(Color?);
        }

        return color;
    }

    /// <summary>
    /// ARGB and Hex always print numbers. Name and Unspecified print a caption or name when there
    /// is one, and every other case ends in the numeric form at the bottom.
    /// </summary>
    public string FormatColor(Color color)
    {            
        if (Format == ColorFormatType.Hex)
        {
            // ToArgb packs A, R, G and B into one int. Hex of a negative int prints its 32-bit
            // pattern, and shorter results are left-padded to eight digits: black with alpha 10
            // gives 0x0A000000, then "A000000", then "#0A000000".
            return "#" + color.ToArgb().ToString("X").PadLeft(8, '0');
        }

        if (Format == ColorFormatType.ARGB)
        {                
            return $"{color.A}; {color.R}; {color.G}; {color.B}";
            
        }

        if (Format == ColorFormatType.Name || Format == ColorFormatType.Unspecified)
        {
            // Empty shows the caption, or Defaults.NoneText when no caption is set.
            if (color.IsEmpty)
            {
                return string.IsNullOrEmpty(_emptyColorCaption) ? Defaults.NoneText : _emptyColorCaption;
            }

            // Named colors, including Transparent, print their name; unnamed ones drop to the
            // numeric form below.
            if (color.IsNamedColor)
            {
                return color.Name;
            }
        }

        // Alpha is left out only when it is 255, so opaque (10, 20, 30) prints "10; 20; 30" while
        // a translucent color prints four values.
        return color.A == 255 ? $"{color.R}; {color.G}; {color.B}" 
                              : $"{color.A}; {color.R}; {color.G}; {color.B}";            
    }

    /// <summary>
    /// Treats KnownColors followed by SystemColorList as one ring and moves one step back. The
    /// first known color wraps to the last system color, and the first system color wraps to the
    /// last known color. A color in neither list, such as an unnamed RGB value, stays unchanged
    /// because IndexOf uses Color equality.
    /// </summary>
    public void SelectPreviousColor()
    {
        var helper = ColorPalettes.Instance2;
        var colors = helper.KnownColors;
        var namedColors = helper.SystemColorList;
        var index = colors.IndexOf(Color);
        if (index == -1)
        {
            index = namedColors.IndexOf(Color);
            if (index == 0)
            {
                Color = colors[colors.Count - 1];
                return;
            }

            if (index > 0)
            {
                Color = namedColors[index - 1];
            }
        }
        else
        {
            if (index == 0)
            {
                Color = namedColors[namedColors.Count - 1];
                return;
            }

            if (index > 0)
            {
                // Each assignment goes through the Color setter, so a step onto Transparent can be
                // replaced by Sanitize when the flags forbid it.
                Color = colors[index - 1];
            }
        }
    }

    /// <summary>
    /// Steps forward through the same ring that SelectPreviousColor uses: the last known color goes
    /// to the first system color, and the last system color goes back to the first known color.
    /// Colors found in neither list stay as they are.
    /// </summary>
    public void SelectNextColor()
    {
        var helper = ColorPalettes.Instance2;
        var colors = helper.KnownColors;
        var namedColors = helper.SystemColorList;
        var index = colors.IndexOf(Color);
        if (index == -1)
        {
            index = namedColors.IndexOf(Color);

            // The index != -1 test keeps a color found in neither list from moving to
            // namedColors[1].
            if (index != -1 && index < namedColors.Count - 1)
            {
                Color = namedColors[index + 1];
                return;
            }

            if (index == namedColors.Count - 1)
            {
                Color = colors[0];
                return;
            }
        }
        else
        {
            if (index < colors.Count - 1)
            {
                Color = colors[index + 1];
                return;
            }

            if (index == colors.Count - 1)
            {
                Color = namedColors[0];
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        PropertyChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Callers here pass nameof explicitly; CallerMemberName supplies the name only when the
    /// argument is left out.
    /// </summary>
    public void RaisePropertyChanged([CallerMemberName] string propertyName = null)
    {
        OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Reassigning the current value makes the setter run Sanitize against the new Allow flags, and
    /// Color is raised only if that changes the value.
    /// </summary>
    private void OnColorValueChanged()
    {
        Color = Color;
    }

    /// <summary>
    /// Maps a value the flags forbid to a permitted one. Transparent is kept if allowed; otherwise
    /// it becomes White when empty is also forbidden, else Empty. Empty is kept if allowed;
    /// otherwise it becomes Transparent, or White when both are forbidden. Only the known
    /// Transparent value matches the first test, since == compares name state as well as ARGB.
    /// </summary>
    private Color Sanitize(Color color)
    {
        if (color == Color.Transparent)
        {
            if (AllowTransparent)
            {
                return color;
            }

            if (!AllowEmpty)
            {
                return Color.White;
            }

            return Color.Empty;
        }

        if (color.IsEmpty && !AllowEmpty)
        {
            if (!AllowTransparent)
            {
                return Color.White;
            }

            return Color.Transparent;
        }
    
        return color;
    }
}
