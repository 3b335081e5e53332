/*
 * Translates older internal setting paths into a newer path layout before reading values from a
 * wrapped settings source. One static table is built on the first lookup and shared by every
 * instance; it pairs each old path with its replacement. Each getter first passes its path through
 * MapPath, then hands the result to the SettingsSource created in the constructor. MapPath tries
 * an exact match in the table first. Failing that, it rewrites only the part of the path that ends
 * at the last \Border\ segment and keeps the rest. Paths that match neither way reach the source
 * exactly as given.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Wraps one settings value in a SettingsSource and answers typed queries against it, using either
/// an old or a new path. The only state it adds is that source and the raw value it was built from.
/// </summary>
internal class MappedSettings : SettingsBase
{
    /// <summary>
    /// Lookup table from old paths to new ones. It stays null until PathMap is first read, and
    /// after that the one filled dictionary is reused by all instances. Keys use the default
    /// case-sensitive ordinal string comparer, so a path that differs only in letter case misses
    /// the table.
    /// </summary>
    private static Dictionary<string, string> pathMap;

    /// <summary>
    /// Source that every getter reads from. It is fixed in the constructor and exposed unchanged
    /// through Store.
    /// </summary>
    private readonly SettingsSource source;

    public SettingsSource Store
    {
        get
        {
            return this.source;
        }
    }

    /// <summary>
    /// The object passed to the constructor, kept as given. The setter is private, and the shown
    /// code assigns it only once, in the constructor.
    /// </summary>
    private object rawValue;

    public object RawValue
    {
        get
        {
            return this.rawValue;
        }
        private set
        {
            this.rawValue = value;
        }
    }

    /// <summary>
    /// Wraps the value in a new SettingsSource first, then records the same object in RawValue, so
    /// Store and RawValue both come from the one argument. Handling of a null value is left to
    /// SettingsSource.
    /// </summary>
    internal MappedSettings(object value)
    {
        this.source = new SettingsSource(value);
        this.RawValue = value;
    }

    /// <summary>
    /// Builds the table on the first read by creating an empty dictionary, storing it in pathMap
    /// and then filling it; every later read returns that same dictionary. Because pathMap is
    /// assigned before FillPathMap runs, an exception thrown partway through filling leaves a
    /// partly filled table, and later reads return it without retrying.
    /// </summary>
    private static Dictionary<string, string> PathMap
    {
        get
        {
            if (MappedSettings.pathMap == null)
            {
                MappedSettings.pathMap = new Dictionary<string, string>();
                MappedSettings.FillPathMap(MappedSettings.pathMap);
            }
            return MappedSettings.pathMap;
        }
    }

    /// <summary>
    /// Answers whether the source holds a value at the mapped path. As in every getter below, the
    /// translation happens first, so a question asked with an old Internal path checks the new
    /// location.
    /// </summary>
    public bool HasValue(string path)
    {
        path = MappedSettings.MapPath(path);
        return this.source.HasValue(path);
    }

    /// <summary>
    /// Checks the subtree at the mapped path. A path that continues below a key is rewritten only
    /// by the prefix rule, and only when that key ends in \Border, so other subtree roots are
    /// translated only if they match a key exactly.
    /// </summary>
    public bool IsTreeEmpty(string path)
    {
        path = MappedSettings.MapPath(path);
        return this.source.IsTreeEmpty(path);
    }

    /// <summary>
    /// Font read with no fallback; the source decides the result when nothing is stored at the
    /// mapped path.
    /// </summary>
    public Font GetFont(string path)
    {
        path = MappedSettings.MapPath(path);
        return this.source.GetFont(path);
    }

    /// <summary>
    /// Only the path is translated here; merging the stored font with defaultFont is left entirely
    /// to the source.
    /// </summary>
    public Font GetMergedFont(string path, Font defaultFont)
    {
        path = MappedSettings.MapPath(path);
        return this.source.GetMergedFont(path, defaultFont);
    }

    public Font GetFont(string path, Font defaultValue)
    {
        path = MappedSettings.MapPath(path);
        return this.source.GetFont(path, defaultValue);
    }

    /// <summary>
    /// Color read with no fallback; the behaviour for a missing value comes from
    /// SettingsSource.GetColor.
    /// </summary>
    public Color GetColor(string path)
    {
        path = MappedSettings.MapPath(path);
        return this.source.GetColor(path);
    }

    public Color GetColor(string path, Color defaultValue)
    {
        path = MappedSettings.MapPath(path);
        return this.source.GetColor(path, defaultValue);
    }

    public int GetInt(string path)
    {
        path = MappedSettings.MapPath(path);
        return this.source.GetInt(path);
    }

    public int GetInt(string path, int defaultValue)
    {
        path = MappedSettings.MapPath(path);
        return this.source.GetInt(path, defaultValue);
    }

    /// <summary>
    /// Generic read through the source's m_d using the mapped path; the type argument and the
    /// default are passed through untouched.
    /// </summary>
    public T GetValue<T>(string path, T defaultValue)
    {
        path = MappedSettings.MapPath(path);
        return this.source.m_d<T>(path, defaultValue);
    }

    /// <summary>
    /// Does not read from the source itself. SettingsNodeFactory.m_g receives the source and the
    /// mapped path and produces the BrushProvider. For example,
    /// C1Command\C1ToolBar\Internal\Buttons\Hot\TopDownColors\Background becomes
    /// C1Command\C1ToolBar\Button\Hot\Background before the call.
    /// </summary>
    public BrushProvider GetNode(string path)
    {
        path = MappedSettings.MapPath(path);
        return SettingsNodeFactory.m_g(this.source, path);
    }
    public bool GetBool(string path, bool defaultValue)
    {
        path = MappedSettings.MapPath(path);
        return this.source.GetBool(path, defaultValue);
    }

    /// <summary>
    /// Padding read; defaultValue is handed to the source together with the translated path.
    /// </summary>
    public Padding GetThickness(string path, Padding defaultValue)
    {
        path = MappedSettings.MapPath(path);
        return this.source.GetThickness(path, defaultValue);
    }

    /// <summary>
    /// Always passes null as the default to the source's GetImage, so the result for a missing
    /// image is whatever that call returns for a null default.
    /// </summary>
    public Image GetImage(string path)
    {
        path = MappedSettings.MapPath(path);
        return this.source.GetImage(path, null);
    }

    /// <summary>
    /// Fills the old-to-new table and then the suffix list. Dictionary.Add throws ArgumentException
    /// on a repeated key, so each new entry needs a key that is not already listed. Several old
    /// keys share one target, so a single stored value serves all of them.
    /// </summary>
    private static void FillPathMap(Dictionary<string, string> map)
    {
        // C1ToolBar entries move old Internal\Bar and Internal\Buttons paths to Bar, Button and
        // Container paths. Most Normal-state keys land under a Default segment, and the other
        // state names carry over.
        map.Add(@"C1Command\C1ToolBar\Internal\Bar\Corners", @"C1Command\C1ToolBar\Bar\Corners");
        map.Add(@"C1Command\C1ToolBar\Internal\Bar\MinButtonSize", @"C1Command\C1ToolBar\Bar\MinButtonSize");
        // Target of the \Border\ prefix rule. With this key,
        // C1Command\C1ToolBar\Internal\Bar\Border\Left becomes
        // C1Command\C1ToolBar\Bar\Border\Left.
        map.Add(@"C1Command\C1ToolBar\Internal\Bar\Border", @"C1Command\C1ToolBar\Bar\Border");
        // TopDownColors\Background collapses to a single Background segment in the new layout.
        map.Add(@"C1Command\C1ToolBar\Internal\Bar\TopDownColors\Background", @"C1Command\C1ToolBar\Bar\Background");
        map.Add(@"C1Command\C1ToolBar\Internal\Menu\MainArea", @"C1Command\C1ToolBar\Container\BackColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Normal\Arrow", @"C1Command\C1ToolBar\Bar\Arrow\Default\Color");
        // The Normal OuterBorder and InnerBorder keys point at the bar's separator colors, not at
        // button borders; the Hot and Pressed OuterBorder keys further down share the same
        // SeparatorColor target.
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Normal\OuterBorder", @"C1Command\C1ToolBar\Bar\SeparatorColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Normal\InnerBorder", @"C1Command\C1ToolBar\Bar\SeparatorShadowColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Normal\ArrowShadow", @"C1Command\C1ToolBar\Bar\Arrow\Default\ShadowColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Normal\Text", @"C1Command\C1ToolBar\Button\Default\ForeColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Normal\TopDownColors\Background", @"C1Command\C1ToolBar\Button\Default\Background");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Normal\Corners", @"C1Command\C1ToolBar\Button\Default\Corners");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Normal\Padding", @"C1Command\C1ToolBar\Button\Default\Padding");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Normal\Border", @"C1Command\C1ToolBar\Button\Default\Border");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Hot\Text", @"C1Command\C1ToolBar\Button\Hot\ForeColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Hot\TopDownColors\Background", @"C1Command\C1ToolBar\Button\Hot\Background");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Hot\Corners", @"C1Command\C1ToolBar\Button\Hot\Corners");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Hot\Border", @"C1Command\C1ToolBar\Button\Hot\Border");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Hot\Arrow", @"C1Command\C1ToolBar\Bar\Arrow\Hot\Color");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Hot\ArrowShadow", @"C1Command\C1ToolBar\Bar\Arrow\Hot\ShadowColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Pressed\Arrow", @"C1Command\C1ToolBar\Bar\Arrow\Pressed\Color");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Pressed\ArrowShadow", @"C1Command\C1ToolBar\Bar\Arrow\Pressed\ShadowColor");
        // This key maps to itself, so the exact-match branch of MapPath returns an equal string.
        map.Add(@"C1Command\C1ToolBar\Bar\SeparatorColor", @"C1Command\C1ToolBar\Bar\SeparatorColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Hot\OuterBorder", @"C1Command\C1ToolBar\Bar\SeparatorColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Pressed\OuterBorder", @"C1Command\C1ToolBar\Bar\SeparatorColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Pressed\Text", @"C1Command\C1ToolBar\Button\Pressed\ForeColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Pressed\TopDownColors\Background", @"C1Command\C1ToolBar\Button\Pressed\Background");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Pressed\Corners", @"C1Command\C1ToolBar\Button\Pressed\Corners");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Pressed\Border", @"C1Command\C1ToolBar\Button\Pressed\Border");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Checked\Text", @"C1Command\C1ToolBar\Button\Checked\ForeColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Checked\TopDownColors\Background", @"C1Command\C1ToolBar\Button\Checked\Background");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Checked\Corners", @"C1Command\C1ToolBar\Button\Checked\Corners");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Checked\Border", @"C1Command\C1ToolBar\Button\Checked\Border");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\HotChecked\Text", @"C1Command\C1ToolBar\Button\HotChecked\ForeColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\HotChecked\TopDownColors\Background", @"C1Command\C1ToolBar\Button\HotChecked\Background");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\HotChecked\Corners", @"C1Command\C1ToolBar\Button\HotChecked\Corners");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\HotChecked\Border", @"C1Command\C1ToolBar\Button\HotChecked\Border");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Disabled\Text", @"C1Command\C1ToolBar\Button\Disabled\ForeColor");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Disabled\TopDownColors\Background", @"C1Command\C1ToolBar\Button\Disabled\Background");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Disabled\Corners", @"C1Command\C1ToolBar\Button\Disabled\Corners");
        map.Add(@"C1Command\C1ToolBar\Internal\Buttons\Disabled\Border", @"C1Command\C1ToolBar\Button\Disabled\Border");
        // C1MainMenu entries send Internal\Menu paths to Bar and button states to Item. MainArea
        // and MainArea\Padding are separate keys, and each is found directly by the exact match in
        // MapPath.
        map.Add(@"C1Command\C1MainMenu\Internal\Menu\MainArea", @"C1Command\C1MainMenu\Bar\BackColor");
        map.Add(@"C1Command\C1MainMenu\Internal\Menu\MainArea\Padding", @"C1Command\C1MainMenu\Bar\Padding");
        map.Add(@"C1Command\C1MainMenu\Internal\Menu\MainText", @"C1Command\C1MainMenu\Item\Default\ForeColor");
        map.Add(@"C1Command\C1MainMenu\Internal\Menu\SeparatorColor", @"C1Command\C1MainMenu\Bar\SeparatorColor");
        map.Add(@"C1Command\C1MainMenu\Internal\Menu\SeparatorShadowColor", @"C1Command\C1MainMenu\Bar\SeparatorShadowColor");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Normal\Padding", @"C1Command\C1MainMenu\Item\Default\Padding");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Hot\Text", @"C1Command\C1MainMenu\Item\Hot\ForeColor");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Hot\TopDownColors\Background", @"C1Command\C1MainMenu\Item\Hot\Background");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Hot\Corners", @"C1Command\C1MainMenu\Item\Hot\Corners");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Hot\Border", @"C1Command\C1MainMenu\Item\Hot\Border");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Pressed\Text", @"C1Command\C1MainMenu\Item\Pressed\ForeColor");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Pressed\TopDownColors\Background", @"C1Command\C1MainMenu\Item\Pressed\Background");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Pressed\Corners", @"C1Command\C1MainMenu\Item\Pressed\Corners");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Pressed\Border", @"C1Command\C1MainMenu\Item\Pressed\Border");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Checked\Text", @"C1Command\C1MainMenu\Item\Checked\ForeColor");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Checked\TopDownColors\Background", @"C1Command\C1MainMenu\Item\Checked\Background");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Checked\Corners", @"C1Command\C1MainMenu\Item\Checked\Corners");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Checked\Border", @"C1Command\C1MainMenu\Item\Checked\Border");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\HotChecked\Text", @"C1Command\C1MainMenu\Item\HotChecked\ForeColor");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\HotChecked\TopDownColors\Background", @"C1Command\C1MainMenu\Item\HotChecked\Background");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\HotChecked\Corners", @"C1Command\C1MainMenu\Item\HotChecked\Corners");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\HotChecked\Border", @"C1Command\C1MainMenu\Item\HotChecked\Border");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Disabled\Text", @"C1Command\C1MainMenu\Item\Disabled\ForeColor");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Disabled\Corners", @"C1Command\C1MainMenu\Item\Disabled\Corners");
        map.Add(@"C1Command\C1MainMenu\Internal\Buttons\Disabled\Border", @"C1Command\C1MainMenu\Item\Disabled\Border");
        // C1CommandMenu entries. Menu\MainArea and Menu\ItemArea both map to Bar\BackColor, and
        // Menu\MainText and Buttons\Normal\Text both map to Item\Default\ForeColor.
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\Border", @"C1Command\C1CommandMenu\Bar\BorderColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\ImageBarArea", @"C1Command\C1CommandMenu\Bar\ImageBarColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\Separator", @"C1Command\C1CommandMenu\Bar\SeparatorColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\ShowVerticalSeparator", @"C1Command\C1CommandMenu\Bar\ShowVerticalSeparator");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\Corners", @"C1Command\C1CommandMenu\Bar\Corners");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\CheckBorder", @"C1Command\C1CommandMenu\Item\Check\BorderColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\CheckArea", @"C1Command\C1CommandMenu\Item\Check\BackColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\CheckMark", @"C1Command\C1CommandMenu\Item\Check\ForeColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\ItemArea", @"C1Command\C1CommandMenu\Bar\BackColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\SubmenuArrow", @"C1Command\C1CommandMenu\Item\SubMenuArrowColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\MainArea", @"C1Command\C1CommandMenu\Bar\BackColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Menu\MainText", @"C1Command\C1CommandMenu\Item\Default\ForeColor");
        // Buttons\Padding has no state segment, unlike the other button keys in this group.
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Padding", @"C1Command\C1CommandMenu\Item\Default\Padding");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Normal\Text", @"C1Command\C1CommandMenu\Item\Default\ForeColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Normal\OuterBorder", @"C1Command\C1CommandMenu\Bar\BorderColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Normal\Corners", @"C1Command\C1CommandMenu\Item\Default\Corners");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Normal\Border", @"C1Command\C1CommandMenu\Item\Default\Border");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Hot\Text", @"C1Command\C1CommandMenu\Item\Hot\ForeColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Hot\TopDownColors\Background", @"C1Command\C1CommandMenu\Item\Hot\Background");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Hot\Corners", @"C1Command\C1CommandMenu\Item\Hot\Corners");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Hot\Border", @"C1Command\C1CommandMenu\Item\Hot\Border");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Pressed\Text", @"C1Command\C1CommandMenu\Item\Pressed\ForeColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Pressed\TopDownColors\Background", @"C1Command\C1CommandMenu\Item\Pressed\Background");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Pressed\Corners", @"C1Command\C1CommandMenu\Item\Pressed\Corners");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Pressed\Border", @"C1Command\C1CommandMenu\Item\Pressed\Border");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Checked\Text", @"C1Command\C1CommandMenu\Item\Checked\ForeColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Checked\TopDownColors\Background", @"C1Command\C1CommandMenu\Item\Checked\Background");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Checked\Corners", @"C1Command\C1CommandMenu\Item\Checked\Corners");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Checked\Border", @"C1Command\C1CommandMenu\Item\Checked\Border");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\HotChecked\Text", @"C1Command\C1CommandMenu\Item\HotChecked\ForeColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\HotChecked\TopDownColors\Background", @"C1Command\C1CommandMenu\Item\HotChecked\Background");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\HotChecked\Corners", @"C1Command\C1CommandMenu\Item\HotChecked\Corners");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\HotChecked\Border", @"C1Command\C1CommandMenu\Item\HotChecked\Border");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Disabled\Text", @"C1Command\C1CommandMenu\Item\Disabled\ForeColor");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Disabled\TopDownColors\Background", @"C1Command\C1CommandMenu\Item\Disabled\Background");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Disabled\Corners", @"C1Command\C1CommandMenu\Item\Disabled\Corners");
        map.Add(@"C1Command\C1CommandMenu\Internal\Buttons\Disabled\Border", @"C1Command\C1CommandMenu\Item\Disabled\Border");
        // Most C1DockingTab menu and button keys read from C1CommandMenu paths, so a value stored
        // there serves both controls. The tab-specific keys point under C1DockingTab\Tabs instead.
        map.Add(@"C1Command\C1DockingTab\Internal\Menu\Border", @"C1Command\C1CommandMenu\Bar\BorderColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Menu\ImageBarArea", @"C1Command\C1CommandMenu\Bar\ImageBarColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Menu\Separator", @"C1Command\C1CommandMenu\Bar\SeparatorColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Menu\CheckBorder", @"C1Command\C1CommandMenu\Item\Check\BorderColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Menu\CheckArea", @"C1Command\C1CommandMenu\Item\Check\BackColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Menu\CheckMark", @"C1Command\C1CommandMenu\Item\Check\ForeColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Menu\ItemArea", @"C1Command\C1CommandMenu\Bar\BackColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Menu\SubmenuArrow", @"C1Command\C1CommandMenu\Item\SubMenuArrowColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Menu\MainArea", @"C1Command\C1CommandMenu\Bar\BackColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Menu\MainText", @"C1Command\C1CommandMenu\Item\Default\ForeColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\Normal\OuterBorder", @"C1Command\C1CommandMenu\Bar\BorderColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\Normal\TopDownColors\Background", @"C1Command\C1DockingTab\Tabs\Unpinned\Background");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\Normal\SelBorderColors\BackColor", @"C1Command\C1DockingTab\Tabs\Unpinned\BorderColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\Normal\SelBorderColors\BackColor2", @"C1Command\C1DockingTab\Tabs\Unpinned\BorderColor2");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\Hot\TopDownColors\Background", @"C1Command\C1CommandMenu\Item\Hot\Background");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\HotChecked\TopDownColors\Background", @"C1Command\C1DockingTab\Tabs\UnpinnedSelected\Background");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\HotChecked\SelBorderColors\BackColor", @"C1Command\C1DockingTab\Tabs\UnpinnedSelected\BorderColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\HotChecked\SelBorderColors\BackColor2", @"C1Command\C1DockingTab\Tabs\UnpinnedSelected\BorderColor2");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\Pressed\Text", @"C1Command\C1CommandMenu\Item\Pressed\ForeColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\Pressed\TopDownColors\Background", @"C1Command\C1CommandMenu\Item\Pressed\Background");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\Checked\Text", @"C1Command\C1DockingTab\Tabs\Selected\ForeColor");
        map.Add(@"C1Command\C1DockingTab\Internal\Buttons\Checked\TopDownColors\Background", @"C1Command\C1DockingTab\Tabs\Selected\Background");
        // The doubled C1DockingTab segment belongs to the old key as written, and a lookup must
        // contain it to match.
        map.Add(@"C1Command\C1DockingTab\Internal\C1DockingTab\Tabs\TabAreaBackColor", @"C1Command\C1DockingTab\Tabs\TabArea\BackColor");
        map.Add(@"C1Command\C1DockingTab\Internal\C1DockingTab\Tabs\TabForeSelColor", @"C1Command\C1DockingTab\Tabs\Selected\ForeColor");
        map.Add(@"C1Command\C1DockingTab\Internal\C1DockingTab\Tabs\TabForeColor", @"C1Command\C1DockingTab\Tabs\Default\ForeColor");
        map.Add(@"C1Command\C1DockingTab\Internal\C1DockingTab\Tabs\TabBorderSelColor", @"C1Command\C1DockingTab\Tabs\Selected\BorderColor");
        map.Add(@"C1Command\C1DockingTab\Internal\C1DockingTab\Tabs\TabBorderHiColor", @"C1Command\C1DockingTab\Tabs\TabArea\BorderColor");
        map.Add(@"C1Command\C1DockingTab\Internal\C1DockingTab\Tabs\TabSelColors\Background", @"C1Command\C1DockingTab\Tabs\Selected\Background");
        // C1OutBar entries map button states to page title paths, apart from the Checked pair
        // below.
        map.Add(@"C1Command\C1OutBar\Internal\C1NavBar\BorderColor", @"C1Command\C1OutBar\BorderColor");
        map.Add(@"C1Command\C1OutBar\Internal\Buttons\Normal\Text", @"C1Command\C1OutBar\Page\Title\Default\ForeColor");
        map.Add(@"C1Command\C1OutBar\Internal\Buttons\Normal\TopDownColors\Background", @"C1Command\C1OutBar\Page\Title\Default\Background");
        map.Add(@"C1Command\C1OutBar\Internal\Buttons\Hot\Text", @"C1Command\C1OutBar\Page\Title\Hot\ForeColor");
        map.Add(@"C1Command\C1OutBar\Internal\Buttons\Hot\TopDownColors\Background", @"C1Command\C1OutBar\Page\Title\Hot\Background");
        map.Add(@"C1Command\C1OutBar\Internal\Buttons\Pressed\Text", @"C1Command\C1OutBar\Page\Title\Pressed\ForeColor");
        map.Add(@"C1Command\C1OutBar\Internal\Buttons\Pressed\TopDownColors\Background", @"C1Command\C1OutBar\Page\Title\Pressed\Background");
        // The C1OutBar Checked keys point at C1ToolBar button paths and so share those stored
        // values.
        map.Add(@"C1Command\C1OutBar\Internal\Buttons\Checked\Text", @"C1Command\C1ToolBar\Button\Checked\ForeColor");
        map.Add(@"C1Command\C1OutBar\Internal\Buttons\Checked\TopDownColors\Background", @"C1Command\C1ToolBar\Button\Checked\Background");
        map.Add(@"C1Command\C1OutBar\Internal\Buttons\Disabled\Text", @"C1Command\C1OutBar\Page\Title\Disabled\ForeColor");
        map.Add(@"C1Command\C1OutBar\Internal\Buttons\Disabled\TopDownColors\Background", @"C1Command\C1OutBar\Page\Title\Disabled\Background");
        // Appends seven path endings to the static suffixes list. This runs together with the
        // first build of the table.
        MappedSettings.suffixes.Add(@"\Color");
        MappedSettings.suffixes.Add(@"\BorderEdges");
        MappedSettings.suffixes.Add(@"\Thickness");
        MappedSettings.suffixes.Add(@"\Left");
        MappedSettings.suffixes.Add(@"\Top");
        MappedSettings.suffixes.Add(@"\Right");
        MappedSettings.suffixes.Add(@"\Bottom");
    }

    /// <summary>
    /// If the part of path that ends with the last occurrence of marker is a key in the table,
    /// rewrites that part and keeps everything after it. On a match it updates path and returns
    /// true; otherwise path keeps its value and the result is false.
    /// </summary>
    private static bool TryMapPrefix(string marker, ref string path)
    {
        // Ordinal, case-sensitive search from the end, so only the last occurrence counts. A path
        // like ...\Border\X\Border\Left is tested only at its second \Border\.
        int index = path.LastIndexOf(marker, StringComparison.Ordinal);
        if (index > -1)
        {
            // Moves index onto the marker's trailing backslash. With the 8-character \Border\
            // found at position 30, index becomes 37. The prefix then keeps characters 0 to 36,
            // ending in \Border, and rest starts with the backslash.
            index = index + marker.Length - 1;
            string prefix = path.Remove(index);
            string rest = path.Substring(index);
            // The prefix must match a whole key, so only table entries whose key ends in \Border
            // can match this marker.
            if (MappedSettings.PathMap.ContainsKey(prefix))
            {
                // The concatenation keeps the separator: C1Command\C1ToolBar\Bar\Border plus
                // \Color gives C1Command\C1ToolBar\Bar\Border\Color.
                path = MappedSettings.PathMap[prefix] + rest;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Translates one path. It tries an exact table hit first, then the \Border\ prefix rule, and
    /// otherwise returns the input unchanged. A null path throws ArgumentNullException from
    /// ContainsKey, because Dictionary rejects null keys.
    /// </summary>
    private static string MapPath(string path)
    {
        // An exact match wins over the prefix rule, so a full key is never rebuilt from a shorter
        // prefix entry.
        if (MappedSettings.PathMap.ContainsKey(path))
        {
            return MappedSettings.PathMap[path];
        }
        // The bool result is not needed here. On success the ref argument already holds the
        // rewritten path, and on failure it is untouched, so returning path covers both cases.
        MappedSettings.TryMapPrefix(@"\Border\", ref path);
        return path;
    }

    /// <summary>
    /// The field initializer creates the empty list during type initialization, before any PathMap
    /// access can reach FillPathMap. FillPathMap then adds seven path endings to it.
    /// </summary>
    private static readonly List<string> suffixes = new List<string>();
}
