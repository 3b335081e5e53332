/*
 * Presents the per-state look of check-list items as a designer-friendly object layered over one
 * TreeNodeCellStyles instance. The constructor wraps six state styles of that instance in
 * ItemStyle views. Font, alignment and word wrap are forwarded straight to the same instance, so
 * every read and write lands on the wrapped styles rather than on fields here. Each
 * ShouldSerializeX and ResetX pair follows the naming pattern the Windows Forms designer looks
 * for. That pattern decides whether X is written to generated code and enables Reset in the
 * property grid.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using C1.Win.TreeView;
using C1.Win.TreeView.Localization;

namespace C1.Win.TreeView.Styles
{
	/// <summary>
	/// Specifies the C1TreeView.CheckListStyles.Styles.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CheckListItemStyles
	{
		/// <summary>
		/// The single backing style object; every member here reads or writes it, either directly
		/// or through one of the ItemStyle views.
		/// </summary>
		TreeNodeCellStyles _tncs;
		internal CheckListItemStyles(TreeNodeCellStyles tncs)
		{
			// _tncs must be stored before the views are built, because each view reads a child of
			// it. A null tncs throws at the next line.
			_tncs = tncs;
			// Each view holds the object the matching _tncs property returned here; the lookup is
			// not repeated on later access.
			Default = new ItemStyle(_tncs.Default);
			Selected = new ItemStyle(_tncs.Selected);
			Hot = new ItemStyle(_tncs.Hot);
			HotSelected = new ItemStyle(_tncs.HotSelected);
			UnfocusedSelected = new ItemStyle(_tncs.UnfocusedSelected);
			Disabled = new ItemStyle(_tncs.Disabled);
		}

		/// <summary>
		/// Gets the default styles.
		/// </summary>
		[C1Description("CheckListItemStyles.Default", "Gets the default styles.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemStyle Default { get; private set; }
		/// <summary>
		/// Delegates to the view, which asks the wrapped style. A false result means the designer
		/// writes none of Default's sub-properties.
		/// </summary>
		internal bool ShouldSerializeDefault()
		{
			return Default.ShouldSerialize();
		}
		/// <summary>
		/// The reset runs on the wrapped style itself, so the tree node cell styles see the change
		/// as well.
		/// </summary>
		internal void ResetDefault()
		{
			Default.Reset();
		}
		
		/// <summary>
		/// Gets the selected styles.
		/// </summary>
		[C1Description("CheckListItemStyles.Selected", "Gets the selected styles.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemStyle Selected { get; internal set; }
		/// <summary>
		/// Selected, Hot, HotSelected, UnfocusedSelected and Disabled repeat this delegation; their
		/// setters are internal, while Default's is private.
		/// </summary>
		internal bool ShouldSerializeSelected()
		{
			return Selected.ShouldSerialize();
		}
		internal void ResetSelected()
		{
			Selected.Reset();
		}
		
		/// <summary>
		/// Gets the hot styles.
		/// </summary>
		[C1Description("CheckListItemStyles.Hot", "Gets the hot styles.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemStyle Hot { get; internal set; }
		internal bool ShouldSerializeHot()
		{
			return Hot.ShouldSerialize();
		}
		internal void ResetHot()
		{
			Hot.Reset();
		}
		
		/// <summary>
		/// Gets the hot selected styles.
		/// </summary>
		[C1Description("CheckListItemStyles.HotSelected", "Gets the hot selected styles.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemStyle HotSelected { get; internal set; }
		internal bool ShouldSerializeHotSelected()
		{
			return HotSelected.ShouldSerialize();
		}
		internal void ResetHotSelected()
		{
			HotSelected.Reset();
		}
		
		/// <summary>
		/// Gets the unfocused selected styles.
		/// </summary>
		[C1Description("CheckListItemStyles.UnfocusedSelected", "Gets the unfocused selected styles.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemStyle UnfocusedSelected { get; internal set; }
		internal bool ShouldSerializeUnfocusedSelected()
		{
			return UnfocusedSelected.ShouldSerialize();
		}
		internal void ResetUnfocusedSelected()
		{
			UnfocusedSelected.Reset();
		}
		
		/// <summary>
		/// Gets the disabled styles.
		/// </summary>
		[C1Description("CheckListItemStyles.Disabled", "Gets the disabled styles.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ItemStyle Disabled { get; internal set; }
		internal bool ShouldSerializeDisabled()
		{
			return Disabled.ShouldSerialize();
		}
		internal void ResetDisabled()
		{
			Disabled.Reset();
		}

		/// <summary>
		/// Gets or sets the font. 
		/// </summary>
		[C1Description("Style.Font", "Gets or sets the font.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Font Font 
		{
			// No state of its own: the font lives on _tncs, so setting it here is the same as
			// setting it on the tree node cell styles.
			get { return _tncs.Font; }
			set { _tncs.Font = value; }
		}

		/// <summary>
		/// The serialization decision is left to _tncs, so a font set through either path is judged
		/// the same way.
		/// </summary>
		internal bool ShouldSerializeFont()
		{
			return _tncs.ShouldSerializeFont();
		}

		internal void ResetFont()
		{
			_tncs.ResetFont();
		}

		/// <summary>
		/// Gets or sets the horizontal alignment.
		/// </summary>
		[C1Description("Style.HorizontalAlign", "Gets or sets the horizontal alignment.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public HorizontalAlignment HorizontalAlign 
		{
			// Alignment, like the font, is stored only on _tncs; VerticalAlign and WordWrap below
			// follow the same forwarding.
			get { return _tncs.HorizontalAlign; }
			set { _tncs.HorizontalAlign = value; }
		}
		
		internal bool ShouldSerializeHorizontalAlign()
		{
			return _tncs.ShouldSerializeHorizontalAlign();
		}
		
		internal void ResetHorizontalAlign()
		{
			_tncs.ResetHorizontalAlign();
		}

		/// <summary>
		/// Gets or sets the vertical alignment.
		/// </summary>
		[C1Description("Style.VerticalAlign", "Gets or sets the vertical alignment.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public VerticalAlignment VerticalAlign 
		{ 
			get { return _tncs.VerticalAlign; }
			set { _tncs.VerticalAlign = value; }
		}
		
		internal bool ShouldSerializeVerticalAlign()
		{
			return _tncs.ShouldSerializeVerticalAlign();
		}
		
		internal void ResetVerticalAlign()
		{
			_tncs.ResetVerticalAlign();
		}

		/// <summary>
		/// Gets or sets whether text should be allowed to wrap.
		/// </summary>
		[C1Description("Style.WordWrap", "Gets or sets whether text should be allowed to wrap.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool WordWrap 
		{ 
			get { return _tncs.WordWrap; }
			set { _tncs.WordWrap = value; }
		}
		
		internal bool ShouldSerializeWordWrap()
		{
			return _tncs.ShouldSerializeWordWrap();
		}
		
		internal void ResetWordWrap()
		{
			_tncs.ResetWordWrap();
		}
	}
}
