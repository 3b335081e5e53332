/*
 * Holds the tree-wide appearance settings (border, connecting lines, check boxes, expand buttons,
 * drop line, corners and focus border) on top of the column styles of the base class. Every
 * setting has a current-value field and a matching default field. Each property setter goes
 * through SetValue, and a ShouldSerialize/Reset pair compares the value with its default or
 * restores it. CopyStylesFrom replaces the defaults with another instance's values and, when
 * asked, moves settings still at their old default onto the new ones. ResetStyles and
 * ShouldSerialize then run every pair at once.
 */
using System;
using C1.Win.TreeView.Localization;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace C1.Win.TreeView
{
	#region ** TreeViewStyles
	/// <summary>
	/// Style structure is used to store style settings in one place.
	/// Use this structure to set style info in collections.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class TreeViewStyles : TreeColumnStyles
    {
        #region ** fields

        /// <summary>
        /// These are the current values returned by the properties. The constructor sets nothing,
        /// so each starts at its type default: 0, false, Color.Empty, or the zero value of its
        /// enum.
        /// </summary>
        C1TreeViewBorderStyle	_borderStyle;
		int						_border;
		Color					_borderColor;
		bool					_showLines;
		int						_linesWidth;
		Color					_linesColor;
		Color					_dropLineColor;
		CheckBoxStyle			_checkStyle;
		ExpandButtonStyle		_expandButtonStyle;
		DashStyle				_linesStyle;
		Color					_checkBoxColor;
		int						_corners;
		bool					_showFocusBorder;
		Color					_focusBorderColor;

		// default values
		C1TreeViewBorderStyle	_defBorderStyle;
		/// <summary>
		/// These are the baselines that the ShouldSerialize and Reset methods compare with and
		/// restore. They also start at type defaults, so a fresh instance has nothing to serialize.
		/// Only CopyStylesFrom changes them.
		/// </summary>
		int						_defBorder;
		Color					_defBorderColor;
		bool					_defShowLines;
		int						_defLinesWidth;
		Color					_defLinesColor;
		Color					_defDropLineColor;
		CheckBoxStyle			_defCheckStyle;
		ExpandButtonStyle		_defExpandButtonStyle;
		DashStyle				_defLinesStyle;
		Color					_defCheckBoxColor;
		int						_defCorners;
		bool					_defShowFocusBorder;
		Color					_defFocusBorderColor;
		#endregion

		#region ** ctors
		/// <summary>
		/// Creates a new instance of TreeViewStyles class.
		/// </summary>
		public TreeViewStyles()
		{}
		#endregion

		#region ** properties
		/// <summary>
		/// The value indicating whether a control should show the focus rectangle or not.
		/// </summary>
		[C1Description("Style.ShowFocusBorder", "The value indicating whether a control should show the focus rectangle or not.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowFocusBorder
		{
			get { return _showFocusBorder; }
			// Every setter here goes through SetValue. The Reset methods assign through the
			// property, so a reset takes the same path as a change made by the user.
			set { SetValue<bool>(ref _showFocusBorder, value, "ShowFocusBorder"); }
		}

		/// <summary>
		/// A property is serialized only when it differs from its default field, not from a fixed
		/// constant. The answer can therefore change after CopyStylesFrom moves the defaults.
		/// </summary>
		internal bool ShouldSerializeShowFocusBorder()
		{
			return !ShowFocusBorder.Equals(_defShowFocusBorder);
		}

		internal void ResetShowFocusBorder()
		{
			ShowFocusBorder = _defShowFocusBorder;
		}

		/// <summary>
		/// The color of the focus rectangle.
		/// </summary>
		[C1Description("Style.FocusBorderColor", "The color of the focus rectangle.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color FocusBorderColor
		{
			get { return _focusBorderColor; }
			set { SetValue<Color>(ref _focusBorderColor, value, "FocusBorderColor"); }
		}
		
		internal bool ShouldSerializeFocusBorderColor()
		{
			return !FocusBorderColor.Equals(_defFocusBorderColor);
		}

		internal void ResetFocusBorderColor()
		{
			FocusBorderColor = _defFocusBorderColor;
		}

			
		/// <summary>
		/// The checkbox color.
		/// </summary>
		[C1Description("TreeViewStyles.CheckBoxColor", "The checkbox color.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color CheckBoxColor
		{ 
			get { return _checkBoxColor;}
			set { SetValue<Color>(ref _checkBoxColor, value, "CheckBoxColor"); }
		}
		
		/// <summary>
		/// Determines whether CheckBox color should be serialized.
		/// </summary>
		/// <returns>True if the color of the CheckBox is not equal to default color, otherwise - false.</returns>
		protected internal bool ShouldSerializeCheckBoxColor()
		{
			// Color.Equals compares the ARGB value together with the known-color and name state. A
			// named color and the same ARGB value built with FromArgb therefore count as different
			// here and would be serialized.
			return !CheckBoxColor.Equals(_defCheckBoxColor);
		}

		/// <summary>
		/// Resets the CheckBox color to its default value.
		/// </summary>
		protected internal void ResetCheckBoxColor()
		{
			// Unlike most Reset methods in this class, this one is protected internal, so
			// subclasses can call it as well.
			CheckBoxColor = _defCheckBoxColor;
		}
		
		/// <summary>
		/// Gets or sets style of checkboxes.
		/// </summary>
		[C1Description("TreeViewStyles.CheckBoxStyle", "Gets or sets style of checkboxes.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public CheckBoxStyle CheckBoxStyle 
		{
			get { return _checkStyle; }
			set { SetValue<CheckBoxStyle>(ref _checkStyle, value, "CheckBoxStyle"); }
		}
		
		internal bool ShouldSerializeCheckBoxStyle()
		{
			return (!this.CheckBoxStyle.Equals(_defCheckStyle));
		}

		internal void ResetCheckBoxStyle()
		{
			this.CheckBoxStyle = _defCheckStyle;
		}
		
		/// <summary>
		/// Gets or sets style of expand buttons.
		/// </summary>
		[C1Description("TreeViewStyles.ExpandButtonStyle", "Gets or sets style of expand buttons.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ExpandButtonStyle ExpandButtonStyle
		{
			get { return _expandButtonStyle;}
			set { SetValue<ExpandButtonStyle>(ref _expandButtonStyle, value, "ExpandButtonStyle");}
		}
		
		internal bool ShouldSerializeExpandButtonStyle()
		{
			return (! this.ExpandButtonStyle.Equals(_defExpandButtonStyle));
		}

		internal void ResetExpandButtonStyle()
		{
			this.ExpandButtonStyle = _defExpandButtonStyle;
		}
		
		
		/// <summary>
		/// Gets or sets style of border.
		/// </summary>
		[C1Description("TreeViewStyles.BorderStyle", "Gets or sets style of border.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public C1TreeViewBorderStyle BorderStyle
		{
			get { return _borderStyle; }
			set { SetValue<C1TreeViewBorderStyle>(ref _borderStyle, value, "BorderStyle"); }
		}
		
		internal bool ShouldSerializeBorderStyle()
		{
			return (! BorderStyle.Equals(_defBorderStyle));
		}

		internal void ResetBorderStyle()
		{
			BorderStyle = _defBorderStyle;
		}
		
		
		/// <summary>
		/// Gets or sets thickness of border.
		/// </summary>
		[C1Description("TreeViewStyles.Border", "Gets or sets thickness of border.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Border 
		{ 
			get { return _border; }
			// This setter has no range check, so zero or negative thickness is handed to SetValue
			// as given.
			set { SetValue<int>(ref _border, value, "Border"); }
		}
		
		internal bool ShouldSerializeBorder()
		{
			return !Border.Equals(_defBorder);
		}

		internal void ResetBorder()
		{
			Border = _defBorder;
		}

		/// <summary>
		/// Gets or sets color of border.
		/// </summary>
		[C1Description("TreeViewStyles.BorderColor", "Gets or sets color of border.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BorderColor 
		{ 
			get { return _borderColor; }
			set { SetValue<Color>( ref _borderColor, value, "BorderColor");}
		}
		
		internal bool ShouldSerializeBorderColor()
		{
			return (! BorderColor.Equals(_defBorderColor));
		}

		internal void ResetBorderColor()
		{
			BorderColor = _defBorderColor;
		}

		/// <summary>
		/// Gets or sets the width of lines.
		/// </summary>
		[C1Description("TreeViewStyles.LinesWidth", "Gets or sets the width of lines.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int LinesWidth 
		{ 
			get { return _linesWidth; }
			set { SetValue<int>(ref _linesWidth, value, "LinesWidth");}
		}
		
		internal bool ShouldSerializeLinesWidth()
		{
			return !LinesWidth.Equals(_defLinesWidth);
		}

		internal void ResetLinesWidth()
		{
			LinesWidth = _defLinesWidth;
		}

		/// <summary>
		/// Gets or sets the style of dashed lines.
		/// </summary>
		[C1Description("TreeViewStyles.LinesStyle", "Gets or sets the style of dashed lines.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public DashStyle LinesStyle 
		{ 
			get { return _linesStyle; }
			set { SetValue<DashStyle>(ref _linesStyle, value, "LinesStyle"); }
		}
		
		internal bool ShouldSerializeLinesStyle()
		{
			return !LinesStyle.Equals(_defLinesStyle);
		}

		internal void ResetLinesStyle()
		{
			LinesStyle = _defLinesStyle;
		}
		
		/// <summary>
		/// Gets or sets a value indicating displays lines or not.
		/// </summary>
		[C1Description("TreeViewStyles.ShowLines", "Gets or sets a value indicating displays lines or not.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool ShowLines
		{ 
			get { return _showLines; }
			set { SetValue<bool>(ref _showLines,value, "ShowLines"); }
		}
		
		internal bool ShouldSerializeShowLines()
		{
			return !ShowLines.Equals(_defShowLines);
		}

		internal void ResetShowLines()
		{
			ShowLines = _defShowLines;
		}
		
		/// <summary>
		/// Gets or sets the color of lines.
		/// </summary>
		[C1Description("TreeViewStyles.LinesColor", "Gets or sets the color of lines.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color LinesColor 
		{ 
			get { return _linesColor; }
			set { SetValue<Color>(ref _linesColor, value, "LinesColor"); }
		}
		
		internal bool ShouldSerializeLinesColor()
		{
			return !LinesColor.Equals(_defLinesColor);
		}

		internal void ResetLinesColor()
		{
			LinesColor = _defLinesColor;
		}

		/// <summary>
		/// Gets or sets the color of drop line.
		/// </summary>
		[C1Description("TreeViewStyles.DragLinesColor", "Gets or sets the color of drop line.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color DropLineColor 
		{ 
			get { return _dropLineColor; }
			set { SetValue<Color>(ref _dropLineColor, value, "DropLineColor"); }
		}
		
		internal bool ShouldSerializeDropLineColor()
		{
			return !DropLineColor.Equals(_defDropLineColor);
		}

		internal void ResetDropLineColor()
		{
			DropLineColor = _defDropLineColor;
		}
		
		/// <summary>
		/// The corners of tree nodes.
		/// </summary>
		[C1Description("TreeViewStyles.Corners", "The corners of tree nodes.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int Corners
		{
			get { return _corners; }
			set { SetValue<int>(ref _corners, value, "Corners"); }
		}
		
		internal bool ShouldSerializeCorners()
		{
			return !Corners.Equals(_defCorners);
		}

		internal void ResetCorners()
		{
			Corners = _defCorners;
		}
        #endregion

        #region ** methods
        #region ** Styles
        /// <summary>
        /// Makes the source's current values the new defaults of this instance. With copy true, it
        /// also moves every property still at its old default onto the new default, while
        /// properties that differ from their default keep their values.
        /// </summary>
        internal override void CopyStylesFrom(TreeNodeCellStyles source, bool copy = false)
		{
			// OnPropertySetting is called only in copy mode and is matched by the OnPropertySetted
			// at the end of that branch. With copy false, neither is called.
			if(copy)
				OnPropertySetting();
			base.CopyStylesFrom(source, copy);

			// assign
			TreeViewStyles style = (TreeViewStyles)source;
			// These flags must be taken before the default fields are overwritten below. If they
			// were computed afterwards, they would compare against the source's values and lose
			// track of which properties sat at their old default.
			bool defBorder = !ShouldSerializeBorder();
			bool defBorderStyle = !ShouldSerializeBorderStyle();
			bool defBorderColor = !ShouldSerializeBorderColor();
			bool defLinesColor = !ShouldSerializeLinesColor();
			bool defLinesWidth= !ShouldSerializeLinesWidth();
			bool defShowLines = !ShouldSerializeShowLines();
			bool defExpandButtonStyle = !ShouldSerializeExpandButtonStyle();
			bool defCheckBoxStyle = !ShouldSerializeCheckBoxStyle();
			bool defCheckBoxColor = !ShouldSerializeCheckBoxColor();
			bool defLinesStyle = !ShouldSerializeLinesStyle();
			bool defDragLinesColor = !ShouldSerializeDropLineColor();
			bool defCorners = !ShouldSerializeCorners();
			bool defFocusBorderColor = !ShouldSerializeFocusBorderColor();
			bool defShowFocusBorder = !ShouldSerializeShowFocusBorder();

			// The source's current values become this instance's defaults even when copy is false;
			// in that case the current values stay as they are, so ShouldSerialize can start
			// returning true. Example: Border and its default are both 1, the source's Border is 2
			// and copy is false. Border stays 1, its default becomes 2, and ShouldSerializeBorder
			// now returns true.
			this._defBorder = style.Border;
			this._defBorderStyle = style.BorderStyle;
			this._defBorderColor = style.BorderColor;
			this._defLinesColor = style.LinesColor;
			this._defLinesWidth = style.LinesWidth;
			this._defShowLines = style.ShowLines;
			this._defExpandButtonStyle = style.ExpandButtonStyle;
			this._defCheckStyle = style.CheckBoxStyle;
			this._defCheckBoxColor = style.CheckBoxColor;
			this._defLinesStyle = style.LinesStyle;
			this._defDropLineColor = style.DropLineColor;
			this._defCorners = style.Corners;
			this._defFocusBorderColor = style.FocusBorderColor;
			this._defShowFocusBorder = style.ShowFocusBorder;

			// Example with copy true: Border is 1 at default 1 and the source's Border is 2, so
			// defBorder is true and ResetBorder sets Border to 2. Had Border been 3, it would stay
			// 3 and now serialize against the new default of 2.
			if (copy)
			{
				if (defBorder)
					ResetBorder();
				if (defBorderStyle)
					ResetBorderStyle();
				if (defBorderColor)
					ResetBorderColor();
				if (defLinesColor)
					ResetLinesColor();
				if (defLinesWidth)
					ResetLinesWidth();
				if (defShowLines)
					ResetShowLines();
				if (defExpandButtonStyle)
					ResetExpandButtonStyle();
				if (defCheckBoxStyle)
					ResetCheckBoxStyle();
				if (defLinesStyle)
					ResetLinesStyle();
				if (defCheckBoxColor)
					ResetCheckBoxColor();
				if (defDragLinesColor)
					ResetDropLineColor();
				if (defCorners)
					ResetCorners();
				if (defFocusBorderColor)
					ResetFocusBorderColor();
				if (defShowFocusBorder)
					ResetShowFocusBorder();
				// Closes the pair opened at the top, after all resets, so every change in copy
				// mode falls between the two calls.
				OnPropertySetted();
			}
		}

		/// <summary>
		/// Resets the internal cache of styles.
		/// </summary>
		protected internal override void ResetStyles()
		{
			// The base reset and all the resets below are bracketed by a single
			// OnPropertySetting/OnPropertySetted pair.
			OnPropertySetting();

			base.ResetStyles();
			// Each Reset assigns through its property setter, so every value passes through
			// SetValue. The values restored are the defaults taken by the last CopyStylesFrom, or
			// the type defaults if no copy has been made.
			ResetBorder();
			ResetBorderStyle();
			ResetBorderColor();
			ResetLinesColor();
			ResetLinesWidth();
			ResetShowLines();
			ResetExpandButtonStyle();
			ResetCheckBoxStyle();
			ResetCheckBoxColor();
			ResetLinesStyle();
			ResetDropLineColor();
			ResetCorners();
			ResetShowFocusBorder();
			ResetFocusBorderColor();

			OnPropertySetted();
		}
		#endregion

		#region ** ShouldSerialize()
		/// <summary>
		/// Determines whether tree column styles should be serialized.
		/// </summary>
		/// <returns>True, if the styles properties are not equal to default ones, otherwise - False.</returns>
		protected internal override bool ShouldSerialize()
		{
			// This short-circuiting OR returns true as soon as the base styles or any single
			// property here differs from its default. It returns false only when all of them
			// match.
			return base.ShouldSerialize() || ShouldSerializeBorder() || ShouldSerializeBorderColor() || 
				ShouldSerializeBorderStyle() || ShouldSerializeLinesColor() || ShouldSerializeLinesWidth() || ShouldSerializeShowLines() || ShouldSerializeCheckBoxStyle() || ShouldSerializeExpandButtonStyle() || ShouldSerializeLinesStyle() || ShouldSerializeCheckBoxColor() || ShouldSerializeDropLineColor() || ShouldSerializeCorners() || ShouldSerializeFocusBorderColor() || ShouldSerializeShowFocusBorder();
		}
		#endregion
		#region ** ToString()

		/// <summary>
		/// Gets the string presentation of tree view.
		/// </summary>
		/// <returns>"Styles of C1TreeView".</returns>
		public override string ToString()
		{
			// The ExpandableObjectConverter on the class shows this fixed text as the collapsed
			// value of the object in a property grid.
			return "Styles of C1TreeView";
		}
		#endregion
        #endregion
    }
	#endregion
}
