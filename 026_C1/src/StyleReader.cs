/// <summary>
/// Reads tree view appearance settings from a SettingsSource. Each key is prefixed with the
/// C1TreeView root, and a fixed fallback is returned when the key has no value. Every typed getter
/// checks HasValue before reading, so a missing key never reaches the source's typed readers.
/// ApplyBackground turns one stored brush description into BackgroundBrushProvider properties. It
/// first resets every property it manages, then copies fields from whichever brush definition type
/// was found.
/// </summary>
internal class StyleReader {
    /// <summary>
    /// The gradient mode assigned for both path brush kinds in ApplyBackground.
    /// </summary>
    private const C1.Framework.GradientMode PathGradientMode = (C1.Framework.GradientMode)5;
    /// <summary>
    /// Joined in front of each relative key; for example, GetInt("A") looks up C1TreeView\A.
    /// </summary>
    private static string RootKey = "C1TreeView\\";
    /// <summary>
    /// The constructor accepts null here; HasSettings reports whether a source was supplied.
    /// </summary>
    private readonly SettingsSource _source;
    public StyleReader(SettingsSource source) {
        this._source = source;
    }
    public bool HasSettings {
        get { return this._source != null; }
    }
    /// <summary>
    /// Enum getters share one pattern: prefix the key, and only when it has a value pass it with
    /// the same fallback to m_f. Otherwise the fallback is returned, here ColumnsHeaderOnly.
    /// </summary>
    public C1.Win.TreeView.C1TreeViewBorderStyle GetBorderStyle(string key) {
        key = RootKey + key;
        if (this._source.HasValue(key)) {
            return this._source.m_f<C1.Win.TreeView.C1TreeViewBorderStyle>(key, C1.Win.TreeView.C1TreeViewBorderStyle.ColumnsHeaderOnly);
        }
        return C1.Win.TreeView.C1TreeViewBorderStyle.ColumnsHeaderOnly;
    }
    public C1.Win.TreeView.CheckBoxStyle GetCheckBoxStyle(string key) {
        key = RootKey + key;
        if (this._source.HasValue(key)) {
            return this._source.m_f<C1.Win.TreeView.CheckBoxStyle>(key, C1.Win.TreeView.CheckBoxStyle.Windows10);
        }
        return C1.Win.TreeView.CheckBoxStyle.Windows10;
    }
    public C1.Win.TreeView.ExpandButtonStyle GetExpandButtonStyle(string key) {
        key = RootKey + key;
        if (this._source.HasValue(key)) {
            return this._source.m_f<C1.Win.TreeView.ExpandButtonStyle>(key, C1.Win.TreeView.ExpandButtonStyle.System);
        }
        return C1.Win.TreeView.ExpandButtonStyle.System;
    }
    public System.Windows.Forms.HorizontalAlignment GetHorizontalAlignment(string key) {
        key = RootKey + key;
        if (this._source.HasValue(key)) {
            return this._source.m_f<System.Windows.Forms.HorizontalAlignment>(key, System.Windows.Forms.HorizontalAlignment.Left);
        }
        return System.Windows.Forms.HorizontalAlignment.Left;
    }
    public System.Windows.Forms.VisualStyles.VerticalAlignment GetVerticalAlignment(string key) {
        key = RootKey + key;
        if (this._source.HasValue(key)) {
            return this._source.m_f<System.Windows.Forms.VisualStyles.VerticalAlignment>(key, System.Windows.Forms.VisualStyles.VerticalAlignment.Center);
        }
        return System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
    }
    /// <summary>
    /// A missing font falls back to the shared C1.Framework default style font, not to null.
    /// </summary>
    public System.Drawing.Font GetFont(string path) {
        path = RootKey + path;
        if (this._source.HasValue(path)) {
            return this._source.GetFont(path);
        }
        return C1.Framework.Style.DefaultStyle.Font;
    }
    public bool GetBool(string path) {
        path = RootKey + path;
        // Short-circuit evaluation keeps GetBool from reading a missing key, so absence reads as
        // false.
        return this._source.HasValue(path) && this._source.GetBool(path);
    }
    /// <summary>
    /// With fullPath true, the path is used exactly as given, without the C1TreeView prefix.
    /// </summary>
    public System.Drawing.Color GetColor(string path, bool fullPath = false) {
        if (!fullPath) path = RootKey + path;
        if (this._source.HasValue(path)) {
            return this._source.GetColor(path);
        }
        return System.Drawing.Color.Transparent;
    }
    public int GetInt(string path) {
        path = RootKey + path;
        if (this._source.HasValue(path)) {
            return this._source.GetInt(path);
        }
        // Zero also comes back for a stored zero, so callers cannot tell an absent key from zero.
        return 0;
    }
    public C1.Framework.Thickness GetThickness(string path) {
        path = RootKey + path;
        if (this._source.HasValue(path)) {
            // Cast from the source's return value to C1.Framework.Thickness; missing keys give
            // Thickness.Empty.
            return (C1.Framework.Thickness)this._source.GetThickness(path);
        }
        return C1.Framework.Thickness.Empty;
    }
    public void ApplyBackground(C1.Framework.BackgroundBrushProvider provider, string key, string name = "BackBrush", bool fullPath = false) {
        // With the defaults, key "Node" gives C1TreeView\Node\BackBrush; name picks a different
        // leaf under the same key.
        string path = key + "\\" + name;
        if (!fullPath) path = RootKey + path;
        // m_h receives the source, the full path and null. Its result is checked below against
        // five definition types, and anything else, null included, reaches the white fallback.
        BrushDefinition brush = BrushSettings.m_h(this._source, path, null);
        // Every managed provider property is reset first, so values from an earlier call on the
        // same provider cannot leak into a brush that sets fewer of them. A solid brush, for
        // example, then ends with no gradient color or blend.
        provider.BackColor = System.Drawing.Color.Transparent;
        provider.GradientColor = System.Drawing.Color.Transparent;
        provider.GradientMode = default(C1.Framework.GradientMode);
        provider.InterpolationColors = null;
        provider.Blend = null;
        provider.Center = new System.Drawing.Point(50, 50);
        provider.GammaCorrection = true;
        // Type tests run in this order and each branch returns, so only the first matching type is
        // applied.
        if (brush is SolidBrushDefinition) {
            provider.BackColor = ((SolidBrushDefinition)brush).p_a;
            return;
        }
        if (brush is LinearGradientDefinition) {
            LinearGradientDefinition brush2 = (LinearGradientDefinition)brush;
            // The linear mode comes from the definition's p_b, passed through GradientModes.m_e
            // and cast to C1.Framework.GradientMode.
            provider.GradientMode = (C1.Framework.GradientMode)GradientModes.m_e(((GradientDefinitionBase)brush2).p_b);
            provider.GammaCorrection = ((GradientDefinitionBase)brush2).p_a;
            provider.BackColor = brush2.p_a;
            provider.GradientColor = brush2.p_b;
            provider.Blend = brush2.p_c;
            return;
        }
        if (brush is PathGradientDefinition) {
            PathGradientDefinition brush3 = (PathGradientDefinition)brush;
            // Path brushes take Center from the definition and use PathGradientMode instead of a
            // mapped mode; gamma correction keeps its reset value of true.
            provider.Center = ((CenteredDefinitionBase)brush3).p_a;
            provider.GradientMode = PathGradientMode;
            provider.BackColor = brush3.p_a;
            provider.GradientColor = brush3.p_b;
            provider.Blend = brush3.p_c;
            return;
        }
        if (brush is InterpolatedLinearDefinition) {
            InterpolatedLinearDefinition brush4 = (InterpolatedLinearDefinition)brush;
            provider.GradientMode = (C1.Framework.GradientMode)GradientModes.m_e(brush4.p_b);
            provider.GammaCorrection = ((GradientDefinitionBase)brush4).p_a;
            // Interpolated brushes set only InterpolationColors among the colors; BackColor and
            // GradientColor stay transparent from the reset.
            provider.InterpolationColors = brush4.p_a;
            return;
        }
        if (brush is InterpolatedPathDefinition) {
            InterpolatedPathDefinition brush5 = (InterpolatedPathDefinition)brush;
            provider.Center = ((CenteredDefinitionBase)brush5).p_a;
            provider.GradientMode = PathGradientMode;
            provider.InterpolationColors = brush5.p_a;
            return;
        }
        // Reached when no branch matched, including a null result, since an is test on null is
        // false; the background then paints white.
        provider.BackColor = System.Drawing.Color.White;
    }
}
