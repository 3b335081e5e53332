using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// Provides the styles of the tree view, its columns and its nodes, either from
/// a parent provider, from a fixed styles instance or from the loaded settings.
/// </summary>
internal class TreeStyleProvider
{
	private TreeStyleProvider parent;
	private StyleReader reader;
	private C1.Win.TreeView.TreeViewStyles styles;

	/// <summary>
	/// Creates a provider that has no settings loaded.
	/// </summary>
	public TreeStyleProvider()
	{
		// A reader built without a source is expected to report no settings, so a new provider
		// yields only the built-in defaults.
		reader = new StyleReader(null);
	}

	/// <summary>
	/// Calling this method makes styles be taken from the specified provider.
	/// </summary>
	public void SetParent(TreeStyleProvider provider)
	{
		parent = provider;
	}

	/// <summary>
	/// Calling this method makes all styles be read from the specified settings source.
	/// </summary>
	public void SetSource(SettingsSource source)
	{
		// Replaces the reader, so only styles built after this call see the new source; instances
		// already returned are not updated.
		reader = new StyleReader(source);
	}

	/// <summary>
	/// Calling this method makes the tree view styles be taken from the specified styles instance.
	/// </summary>
	public void SetStyles(C1.Win.TreeView.TreeViewStyles treeViewStyles)
	{
		styles = treeViewStyles;
	}

	/// <summary>
	/// Returns the tree view styles based on the loaded settings.
	/// </summary>
	public C1.Win.TreeView.TreeViewStyles GetTreeViewStyles()
	{
		// A parent takes precedence over both a fixed styles instance and loaded settings, so once
		// SetParent is given a non-null provider, SetStyles and SetSource have no effect on what
		// this method returns.
		if (parent != null)
			return parent.GetTreeViewStyles();

		// A fixed styles instance is returned as is, without the defaults or settings below being
		// applied to it.
		if (this.styles != null)
			return this.styles;

		// This local hides the field of the same name; from here on "styles" is the new instance,
		// not the one set through SetStyles.
		C1.Win.TreeView.TreeViewStyles styles = new C1.Win.TreeView.TreeViewStyles();
		// Node states and the header are filled before the tree-wide defaults, so the order within
		// this method only matters for properties both steps touch.
		ApplyNodeCellStyles(styles);
		ApplyHeaderStyle(styles.ColumnHeader);

		// Apply defaults.
		styles.ShowLines = true;
		styles.LinesWidth = 1;
		styles.LinesColor = Color.Black;
		styles.LinesStyle = DashStyle.Dot;
		styles.Border = 1;
		styles.BorderStyle = C1.Win.TreeView.C1TreeViewBorderStyle.ColumnsHeaderOnly;
		styles.BorderColor = SystemColors.ActiveBorder;
		styles.CheckBoxStyle = C1.Win.TreeView.CheckBoxStyle.System;
		styles.ExpandButtonStyle = C1.Win.TreeView.ExpandButtonStyle.System;
		styles.CheckBoxColor = Color.Transparent;
		styles.DropLineColor = Color.LightGray;
		styles.Corners = 0;
		styles.ShowFocusBorder = false;
		styles.FocusBorderColor = SystemColors.ActiveBorder;

		// Apply actual values.
		if (reader.HasSettings)
		{
			// Once settings are loaded, every value below replaces its default unconditionally;
			// the defaults above survive only when no settings are loaded.
			styles.CheckBoxStyle = reader.GetCheckBoxStyle("TreeViewStyles\\CheckBoxStyle");
			styles.ExpandButtonStyle = reader.GetExpandButtonStyle("TreeViewStyles\\ExpandButtonStyle");
			styles.Border = reader.GetInt("TreeViewStyles\\Border");
			styles.BorderStyle = reader.GetBorderStyle("TreeViewStyles\\BorderStyle");
			styles.BorderColor = reader.GetColor("TreeViewStyles\\BorderColor", false);
			styles.LinesColor = reader.GetColor("TreeViewStyles\\LinesColor", false);
			styles.LinesWidth = reader.GetInt("TreeViewStyles\\LinesWidth");
			styles.ShowLines = reader.GetBool("TreeViewStyles\\ShowLines");
			styles.DropLineColor = reader.GetColor("TreeViewStyles\\DropLineColor", false);
			styles.Corners = reader.GetInt("TreeViewStyles\\Corners");
			styles.ShowFocusBorder = reader.GetBool("TreeViewStyles\\ShowFocusBorder");
			styles.FocusBorderColor = reader.GetColor("TreeViewStyles\\FocusBorderColor", false);
		}

		return styles;
	}

	/// <summary>
	/// Returns the column styles based on the loaded settings.
	/// </summary>
	public C1.Win.TreeView.TreeColumnStyles GetTreeColumnStyles()
	{
		// Column styles ignore SetStyles: without a parent they are always rebuilt from defaults
		// and settings.
		if (parent != null)
			return parent.GetTreeColumnStyles();

		C1.Win.TreeView.TreeColumnStyles styles = new C1.Win.TreeView.TreeColumnStyles();
		// Column styles reuse the node cell defaults and header defaults, so they match the tree
		// view styles built from the same reader.
		ApplyNodeCellStyles(styles);
		ApplyHeaderStyle(styles.ColumnHeader);
		return styles;
	}

	/// <summary>
	/// Returns the node styles based on the loaded settings.
	/// </summary>
	public C1.Win.TreeView.TreeNodeCellStyles GetTreeNodeCellStyles()
	{
		if (parent != null)
			return parent.GetTreeNodeCellStyles();

		C1.Win.TreeView.TreeNodeCellStyles styles = new C1.Win.TreeView.TreeNodeCellStyles();
		ApplyNodeCellStyles(styles);
		return styles;
	}

	/// <summary>
	/// Applies the current styles over the different states of a node style instance.
	/// </summary>
	private void ApplyNodeCellStyles(C1.Win.TreeView.TreeNodeCellStyles styles)
	{
		ApplyDefaultStyle(styles.Default);
		ApplyHotStyle(styles.Hot);
		ApplySelectedStyle(styles.Selected);
		ApplyHotSelectedStyle(styles.HotSelected);
		ApplyUnfocusedSelectedStyle(styles.UnfocusedSelected);
		ApplyDisabledStyle(styles.Disabled);

		// These shared text and layout values are read from the tree-wide keys, not from a
		// per-state path, so every node state gets the same font, alignment, wrapping, padding and
		// margins.
		if (reader.HasSettings)
		{
			styles.Font = reader.GetFont("TreeViewStyles\\Font");
			styles.HorizontalAlign = reader.GetHorizontalAlignment("TreeViewStyles\\HorizontalAlign");
			styles.VerticalAlign = reader.GetVerticalAlignment("TreeViewStyles\\VerticalAlign");
			styles.WordWrap = reader.GetBool("TreeViewStyles\\WordWrap");
			styles.Padding = reader.GetThickness("TreeViewStyles\\Padding");
			styles.Margins = reader.GetThickness("TreeViewStyles\\Margins");
		}
	}

	/// <summary>
	/// Applies the current styles over the Default state of a node style instance.
	/// </summary>
	private void ApplyDefaultStyle(C1.Win.TreeView.NodeCellStyle style)
	{
		// The back color default is set before ApplyBackground runs, so loaded background settings
		// override it when present.
		style.BackColor = SystemColors.Control;
		style.ForeColor = SystemColors.ControlText;

		if (reader.HasSettings)
		{
			// Each state reads from its own key path, for example
			// "TreeViewStyles\\Default\\ForeColor" for the fore color.
			string s = "TreeViewStyles\\Default";
			reader.ApplyBackground(style.BBProvider, s, "BackBrush", false);
			style.ForeColor = reader.GetColor(s + "\\ForeColor", false);
		}
	}

	/// <summary>
	/// Applies the current styles over the Disabled state of a node style instance.
	/// </summary>
	private void ApplyDisabledStyle(C1.Win.TreeView.NodeCellStyle style)
	{
		style.BackColor = SystemColors.Control;
		style.ForeColor = SystemColors.GrayText;

		if (reader.HasSettings)
		{
			string s = "TreeViewStyles\\Disabled";
			reader.ApplyBackground(style.BBProvider, s, "BackBrush", false);
			style.ForeColor = reader.GetColor(s + "\\ForeColor", false);
		}
	}

	/// <summary>
	/// Applies the current styles over the Hot state of a node style instance.
	/// </summary>
	private void ApplyHotStyle(C1.Win.TreeView.NodeCellStyle style)
	{
		style.BackColor = SystemColors.Control;
		style.ForeColor = SystemColors.ControlText;

		if (reader.HasSettings)
		{
			string s = "TreeViewStyles\\Hot";
			reader.ApplyBackground(style.BBProvider, s, "BackBrush", false);
			style.ForeColor = reader.GetColor(s + "\\ForeColor", false);
		}
	}

	/// <summary>
	/// Applies the current styles over the Selected state of a node style instance.
	/// </summary>
	private void ApplySelectedStyle(C1.Win.TreeView.NodeCellStyle style)
	{
		style.BackColor = SystemColors.Highlight;
		style.ForeColor = SystemColors.HighlightText;

		if (reader.HasSettings)
		{
			string s = "TreeViewStyles\\Selected";
			reader.ApplyBackground(style.BBProvider, s, "BackBrush", false);
			style.ForeColor = reader.GetColor(s + "\\ForeColor", false);
		}
	}

	/// <summary>
	/// Applies the current styles over the HotSelected state of a node style instance.
	/// </summary>
	private void ApplyHotSelectedStyle(C1.Win.TreeView.NodeCellStyle style)
	{
		style.BackColor = SystemColors.Highlight;
		style.ForeColor = SystemColors.HighlightText;

		if (reader.HasSettings)
		{
			string s = "TreeViewStyles\\HotSelected";
			reader.ApplyBackground(style.BBProvider, s, "BackBrush", false);
			style.ForeColor = reader.GetColor(s + "\\ForeColor", false);
		}
	}

	/// <summary>
	/// Applies the current styles over the UnfocusedSelected state of a node style instance.
	/// </summary>
	private void ApplyUnfocusedSelectedStyle(C1.Win.TreeView.NodeCellStyle style)
	{
		// Unlike the other selected states, the unfocused selection defaults to a fixed light gray
		// rather than a system color, while keeping the highlight text color.
		style.BackColor = Color.LightGray;
		style.ForeColor = SystemColors.HighlightText;

		if (reader.HasSettings)
		{
			string s = "TreeViewStyles\\UnfocusedSelected";
			reader.ApplyBackground(style.BBProvider, s, "BackBrush", false);
			style.ForeColor = reader.GetColor(s + "\\ForeColor", false);
		}
	}

	/// <summary>
	/// Applies the current styles over a column header style instance.
	/// </summary>
	private void ApplyHeaderStyle(C1.Win.TreeView.HeaderStyle style)
	{
		style.BackColor = SystemColors.ControlLight;
		style.ForeColor = SystemColors.ControlText;

		if (reader.HasSettings)
		{
			// Header values come from the ColumnHeader path, so they are independent of the
			// node-wide font and alignment read in ApplyNodeCellStyles.
			string s = "TreeViewStyles\\ColumnHeader";
			reader.ApplyBackground(style.BBProvider, s, "BackBrush", false);
			style.ForeColor = reader.GetColor(s + "\\ForeColor", false);
			style.HorizontalAlign = reader.GetHorizontalAlignment(s + "\\HorizontalAlign");
			style.VerticalAlign = reader.GetVerticalAlignment(s + "\\VerticalAlign");
			style.WordWrap = reader.GetBool(s + "\\WordWrap");
			style.Font = reader.GetFont(s + "\\Font");
		}
	}
}
