/*
 * Builds the data behind a font-picker dropdown and wires its editor. FontList enumerates
 * installed fonts once, through a GDI callback, into a name list and an entry list. It derives a
 * row height from text measurements and keeps per-size, per-DPI scaled copies of the entries in
 * SizeCache. The constructor seeds only the default size at system DPI, so CacheItemSizes must run
 * before any other size or DPI is read from the cache. FontDropDownEditorView supplies a
 * TextBoxEditorElement whose text box stays in append auto-complete mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Util.Win;
using C1.Win.Input;
using C1.Win.Util;
using C1.Win.Input.Base.Views;

/// <summary>
/// Reapplies Append mode after base handling each time the control is re-parented, so a mode set
/// earlier is overwritten; the check skips the assignment when the mode is already Append.
/// </summary>
internal class AutoCompleteTextBox : AutoCompleteTextBoxBase
{
    protected override void OnParentChanged(EventArgs e)
    {
        base.OnParentChanged(e);

        if (this.AutoCompleteMode != AutoCompleteMode.Append)
        {
            this.AutoCompleteMode = AutoCompleteMode.Append;
        }
    }
}

internal class TextBoxEditorElement : EditorElementBase
{
    public TextBoxEditorElement(IFontEditorView owner) : base(owner)
    {
    }

    /// <summary>
    /// Gives the font editor the append-mode text box instead of a plain one.
    /// </summary>
    protected override TextBox CreateTextBoxControl()
    {
        return new AutoCompleteTextBox();
    }
}

internal class FontList
{
    /// <summary>
    /// Orders entries by name using invariant culture with case-sensitive comparison (ignoreCase is
    /// false).
    /// </summary>
    private class FontNameComparer : IComparer<FontEntry>
    {
        public int Compare(FontEntry x, FontEntry y)
        {
            return string.Compare(x.Name, y.Name, false, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// For symbol fonts, Font holds the readable sample font and OriginalFont holds the symbol font
    /// itself; Name never changes after construction.
    /// </summary>
    internal class FontEntry
    {
        public Font Font { get; set; }
        public string Name { get; }
        public FontKind Kind { get; set; }
        public bool IsSymbol { get; set; }
        public int SymbolWidth { get; set; }
        public Font OriginalFont { get; set; }
        public int InternalLeading { get; set; }
        public FontEntry(string font, float emSize)
        {
            Name = font;
            Font = new Font(font, emSize);
        }
    }

    private readonly Style stylePlain;
    private readonly Style stylePlainLabel;
    private readonly TypeConverter.StandardValuesCollection standardValues;
    private readonly AutoCompleteStringCollection autoCompleteEntries;
    private readonly C1Icon trueTypeIcon;
    private readonly C1Icon openTypeIcon;
    /// <summary>
    /// Running maximum of measured text height minus internal leading over all enumerated fonts,
    /// with the design padding added once in the constructor; exposed as MaxItemHeight.
    /// </summary>
    private int heightPadding;

    public FontList()
    {
        Entries = new List<FontEntry>();
        autoCompleteEntries = new AutoCompleteStringCollection();
        FontNames = new List<string>();
        // Enumeration must fill FontNames before sorting, because the callback removes duplicates
        // with a linear IndexOf on that list.
        EnumSystemFonts(Defaults.EnumDefaultEmSize);
        // Adds a blank choice; after Sort it comes first, since the empty string sorts before any
        // other name.
        FontNames.Add("");
        FontNames.Sort();
        standardValues = new TypeConverter.StandardValuesCollection(FontNames);
        foreach (string s in FontNames)
        {
            AutoCompleteNames.Add(s);
        }
        // Entries are sorted separately and hold no blank item, unlike FontNames.
        Entries.Sort(new FontNameComparer());
        SizeCache = new Dictionary<float, Dictionary<int, Tuple<int, List<FontEntry>>>>();
        Dictionary<int, Tuple<int, List<FontEntry>>> dpi = new Dictionary<int, Tuple<int, List<FontEntry>>>();
        heightPadding += Defaults.YPaddingFromDesign;
        // Seeds the cache with the enumerated Entries list itself plus the padded height, e.g. a
        // tallest row of 18 and a design padding of 4 give 22.
        dpi.Add((int)DpiHelper.SystemDpi, Tuple.Create(heightPadding, Entries));
        // Rounded with the same RoundFactor as CacheItemSizes, so both keys match on lookup.
        SizeCache.Add((float)Math.Round(Defaults.EnumDefaultEmSize, Defaults.RoundFactor), dpi);
        stylePlain = new Style
        {
            WordWrap = false,
            FontPadding = false,
            ImageAlignment = ImageAlignment.Center,
            VerticalAlignment = Alignment.Center,
            ImageScaling = ImageScaling.Scale
        };
        stylePlainLabel = new Style
        {
            WordWrap = false,
            FontPadding = false,
            HorizontalAlignment = Alignment.Center,
            VerticalAlignment = Alignment.Center
        };
        trueTypeIcon = new C1PathIcon
        {
            Data = C1IconTemplate.TrueTypeFont,
            Size = Defaults.IconSize,
            Padding = Defaults.IconPadding,
            AllowSmoothing = true
        };
        openTypeIcon = new C1PathIcon
        {
            Data = C1IconTemplate.OpenTypeFont,
            Size = Defaults.IconSize,
            Padding = Defaults.IconPadding,
            AllowSmoothing = true,
        };
    }

    public List<string> FontNames { get; private set; }
    public List<FontEntry> Entries { get; private set; }

    public Dictionary<float, Dictionary<int, Tuple<int, List<FontEntry>>>> SizeCache { get; private set; }
    public Style ImageStyle { get { return stylePlain; } }

    public Style TextStyle { get { return stylePlainLabel; } }

    public TypeConverter.StandardValuesCollection FontNameValues { get { return standardValues; } }

    public AutoCompleteStringCollection AutoCompleteNames { get { return autoCompleteEntries; } }

    public C1.Framework.C1Icon TrueTypeIcon { get { return trueTypeIcon; } }

    public C1.Framework.C1Icon OpenTypeIcon { get { return openTypeIcon; } }

    public int MaxItemHeight { get { return heightPadding; } private set { heightPadding = value; } }

    /// <summary>
    /// A field initializer runs before the constructor body, so this font exists when the callback
    /// swaps it in, and every symbol entry shares it.
    /// </summary>
    private Font sampleTextFont = new Font(SystemFonts.DefaultFont.Name, Defaults.EnumDefaultEmSize);

    /// <summary>
    /// Takes a screen device context; EnumFontFamiliesEx calls EnumFontCallback synchronously for
    /// each font before the context is released.
    /// </summary>
    private void EnumSystemFonts(float emSize)
    {
        using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
        {
            IntPtr hdc = graphics.GetHdc();

            Win32.LOGFONT lf = new Win32.LOGFONT();
            lf.lfFaceName = null;
            lf.lfCharSet = 1;

            Win32.EnumFontFamiliesEx(hdc, lf, new Win32.EnumFontExDelegate2(EnumFontCallback), IntPtr.Zero, 0);

            graphics.ReleaseHdc();
        }
    }

    /// <summary>
    /// Returning 1 keeps enumeration going. Stripping the prefix first lets the vertical variant of
    /// a family merge with its ordinary name through the duplicate check.
    /// </summary>
    private int EnumFontCallback(ref Win32.ENUMLOGFONTEX elf, ref Win32.NEWTEXTMETRICEX ntm, uint fontType, int lParam)
    {
        string fontString = elf.elfLogFont.lfFaceName;

        // Some fonts can have names staring with "@", that's
        // a font for vertical writing, we strip the "@" from those.
        // Otherwise we will add bogus entries like:
        // - "@Arial Unicode MS"
        if (fontString.StartsWith("@"))
            fontString = fontString.Substring(1);
        // Track font codes http://msdn.microsoft.com/en-us/library/gg610333.aspx
        if (FontNames.IndexOf(fontString) == -1 && (fontType & (2 | 4)) != 0)
        {
            FontEntry item = new FontEntry(fontString, Defaults.EnumDefaultEmSize);

            // Chooses the kind by testing the flag bits, so fonts that match the mask become
            // OpenType and all others TrueType.
            if ((ntm.ntmTm.ntmFlags & 0x60000) != 0)
            {
                item.Kind = FontKind.OpenType;
            }
            else
            {
                item.Kind = FontKind.TrueType;
            }

            // Measured with the font's own face, before any symbol swap, so SymbolWidth reflects
            // the symbol glyphs.
            Size textSize = TextRenderer.MeasureText(Defaults.SampleText, item.Font);
            item.InternalLeading = ntm.ntmTm.tmInternalLeading;

            if (elf.elfLogFont.lfCharSet == 2)
            {
                item.IsSymbol = true;
                item.SymbolWidth = textSize.Width;
                item.OriginalFont = item.Font;
                item.Font = sampleTextFont;
            }

            FontNames.Add(fontString);
            Entries.Add(item);
            // For example, a measured height of 22 with internal leading 4 gives a candidate row
            // height of 18.
            heightPadding = Math.Max(textSize.Height - item.InternalLeading, heightPadding);
        }

        return 1; // Continue enumeration
    }

    /// <summary>
    /// Builds fresh entries scaled for one size and DPI, e.g. 144 DPI on a 96 DPI system gives
    /// scaleFactor 1.5, so a size of 12 yields 18-unit fonts. The local heightPadding shadows the
    /// field, so MaxItemHeight is left unchanged.
    /// </summary>
    public void CacheItemSizes(float imageSize, int dpi)
    {
        float scaleFactor = (float)dpi / DpiHelper.SystemDpi;
        imageSize = (float)Math.Round(imageSize, Defaults.RoundFactor);
        float emToPointsScaleFactor = imageSize / Defaults.EnumDefaultEmSize;

        // Creates the size bucket before the DPI check, so the indexing below cannot throw.
        if (!SizeCache.ContainsKey(imageSize))
            SizeCache.Add(imageSize, new Dictionary<int, Tuple<int, List<FontEntry>>>());

        // No need to incur on computation if already cached
        if (SizeCache[imageSize].ContainsKey(dpi))
            return;

        int heightPadding = 0;
        int newHeightPadding = 0;
        int computedLeading = 0;
        List<FontEntry> newListItems = new List<FontEntry>();

        foreach (FontEntry item in Entries)
        {
            FontEntry newItem = new FontEntry(item.Name, scaleFactor * imageSize);

            // Compute Leading for each picker item for this DPI for correct vertical alignment.
            // Sadly, there's no fast way to do this, we need to create fonts and measure height.
            newHeightPadding = (int)Math.Ceiling(scaleFactor * imageSize * newItem.Font.FontFamily.GetLineSpacing(FontStyle.Regular) / newItem.Font.FontFamily.GetEmHeight(FontStyle.Regular));
            heightPadding = Math.Max(heightPadding, newHeightPadding);
            var textSize = TextRenderer.MeasureText(Defaults.SampleText, newItem.Font);
            // Scales the leading measured at the default size by imageSize over the default em
            // size; the DPI factor does not enter here.
            computedLeading = (int)Math.Ceiling(item.InternalLeading * emToPointsScaleFactor);
            heightPadding = Math.Max(heightPadding, textSize.Height - computedLeading);

            // For symbol fonts, keep the symbol font aside and show the sample in the default font
            if (item.IsSymbol)
            {
                newItem.IsSymbol = true;
                newItem.SymbolWidth = textSize.Width;
                newItem.OriginalFont = newItem.Font;
                // A new font in the default UI face at imageSize is created for each symbol entry,
                // in place of the shared sample font.
                newItem.Font = new Font(SystemFonts.DefaultFont.Name, imageSize);
            }

            newListItems.Add(newItem);
        }

        // Design padding is scaled by DPI and rounded up, e.g. 4 × 1.5 gives 6.
        heightPadding += (int)Math.Ceiling(Defaults.YPaddingFromDesign * scaleFactor);
        SizeCache[imageSize].Add(dpi, Tuple.Create(heightPadding, newListItems));
    }
}

/// <summary>
/// A dropdown editor view for fonts, whose text area comes from GetEditorElement.
/// </summary>
internal class FontDropDownEditorView : DropDownEditorViewBase, IFontEditorView
{
    public FontDropDownEditorView() : base(new ButtonsSettings(false, true, false, false))
    {
    }

    protected override IInputEditorElement GetEditorElement()
    {
        // Passes itself as the owner, which the element receives through its IFontEditorView
        // constructor parameter.
        return new TextBoxEditorElement(this);
    }
}
