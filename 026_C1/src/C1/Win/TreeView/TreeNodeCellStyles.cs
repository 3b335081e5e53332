/*
 * Holds the shared look of tree node cells: seven NodeCellStyle objects, one for each cell state,
 * plus font, alignment, word wrap, padding and margins that all states share. Each shared value
 * has a matching default field. The ShouldSerialize and Reset methods compare against or restore
 * that default, and CopyStyles replaces the defaults with another instance's current values.
 * Setters go through SetProperty, which raises PropertyChanged only on a real change. Once
 * AttachPropertyChanged has run, changes in the child styles are forwarded through this object's
 * event. BeginUpdate and EndUpdate bracket bulk changes and raise a final "All" notification.
 */
namespace C1.Win.TreeView
{
	/// <summary>
	/// Implements INotifyPropertyChanged, so the owner can observe both the shared values and, once
	/// attached, the per-state styles through one event.
	/// </summary>
	public class TreeNodeCellStyles : System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Current values of the shared properties; their setters write these fields through
		/// SetProperty.
		/// </summary>
		private System.Drawing.Font font;
		private System.Windows.Forms.HorizontalAlignment horizontalAlign;
		private System.Windows.Forms.VisualStyles.VerticalAlignment verticalAlign;
		private bool wordWrap;
		private C1.Framework.Thickness padding;
		private C1.Framework.Thickness margins;
		/// <summary>
		/// Baselines used by ShouldSerialize and Reset. They start as Control.DefaultFont, vertical
		/// Center and the type defaults for the rest, such as Left and no word wrap. They change
		/// only in CopyStyles and ScaleFonts.
		/// </summary>
		private System.Drawing.Font defaultFont;
		private System.Windows.Forms.HorizontalAlignment defaultHorizontalAlign;
		private System.Windows.Forms.VisualStyles.VerticalAlignment defaultVerticalAlign;
		private bool defaultWordWrap;
		private C1.Framework.Thickness defaultPadding;
		private C1.Framework.Thickness defaultMargins;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; EndUpdate raises "All" when it comes back to zero.
		/// </summary>
		private int updateCount;
		/// <summary>
		/// Creates all seven state styles but does not subscribe to their events;
		/// AttachPropertyChanged does that.
		/// </summary>
		public TreeNodeCellStyles()
		{
			this.Default = new C1.Win.TreeView.NodeCellStyle();
			this.Selected = new C1.Win.TreeView.NodeCellStyle();
			this.Hot = new C1.Win.TreeView.NodeCellStyle();
			this.HotSelected = new C1.Win.TreeView.NodeCellStyle();
			this.UnfocusedSelected = new C1.Win.TreeView.NodeCellStyle();
			this.Disabled = new C1.Win.TreeView.NodeCellStyle();
			this.Editor = new C1.Win.TreeView.NodeCellStyle();
			// Current value and default start equal, so ShouldSerializeFont and
			// ShouldSerializeVerticalAlign are false on a fresh instance.
			this.defaultFont = this.font = System.Windows.Forms.Control.DefaultFont;
			this.defaultVerticalAlign = this.verticalAlign = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
		}
		/// <summary>
		/// Setting the same value again raises no event, because SetProperty compares first.
		/// </summary>
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.Padding", "The thickness of the padding between the node cell edges and its content.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public C1.Framework.Thickness Padding
		{
			get
			{
				return this.padding;
			}
			set
			{
				this.SetProperty(ref this.padding, value, "Padding");
			}
		}
		/// <summary>
		/// Follows the ShouldSerializeX/ResetX naming pattern the Windows Forms designer looks for.
		/// The property is written to designer code only when it differs from its default, and
		/// Reset restores that default.
		/// </summary>
		protected internal bool ShouldSerializePadding()
		{
			return !this.Padding.Equals(this.defaultPadding);
		}
		protected internal void ResetPadding()
		{
			this.Padding = this.defaultPadding;
		}
		/// <summary>
		/// Exposes the current baseline, which CopyStyles may have replaced with another instance's
		/// padding.
		/// </summary>
		internal C1.Framework.Thickness DefaultPadding
		{
			get
			{
				return this.defaultPadding;
			}
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.Margins", "The thickness of the margins around the node cell.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public C1.Framework.Thickness Margins
		{
			get
			{
				return this.margins;
			}
			set
			{
				this.SetProperty(ref this.margins, value, "Margins");
			}
		}
		protected internal bool ShouldSerializeMargins()
		{
			return !this.Margins.Equals(this.defaultMargins);
		}
		protected internal void ResetMargins()
		{
			this.Margins = this.defaultMargins;
		}
		internal C1.Framework.Thickness DefaultMargins
		{
			get
			{
				return this.defaultMargins;
			}
		}
		/// <summary>
		/// Content visibility makes the designer serialize the members of the existing style object
		/// instead of assigning a new one. This fits the setter being internal.
		/// </summary>
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.Default", "Gets the default styles.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public C1.Win.TreeView.NodeCellStyle Default
		{
			get;
			internal set;
		}
		/// <summary>
		/// Delegates to the child style. The same holds for the Reset and ShouldSerialize pairs of
		/// the other six state styles.
		/// </summary>
		internal bool ShouldSerializeDefault()
		{
			return this.Default.ShouldSerialize();
		}
		internal void ResetDefault()
		{
			this.Default.Reset();
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.Selected", "Gets the selected styles.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public C1.Win.TreeView.NodeCellStyle Selected
		{
			get;
			internal set;
		}
		internal bool ShouldSerializeSelected()
		{
			return this.Selected.ShouldSerialize();
		}
		internal void ResetSelected()
		{
			this.Selected.Reset();
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.Hot", "Gets the hot styles.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public C1.Win.TreeView.NodeCellStyle Hot
		{
			get;
			internal set;
		}
		internal bool ShouldSerializeHot()
		{
			return this.Hot.ShouldSerialize();
		}
		internal void ResetHot()
		{
			this.Hot.Reset();
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.HotSelected", "Gets the hot selected styles.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public C1.Win.TreeView.NodeCellStyle HotSelected
		{
			get;
			internal set;
		}
		internal bool ShouldSerializeHotSelected()
		{
			return this.HotSelected.ShouldSerialize();
		}
		internal void ResetHotSelected()
		{
			this.HotSelected.Reset();
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.UnfocusedSelected", "Gets the unfocused selected styles.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public C1.Win.TreeView.NodeCellStyle UnfocusedSelected
		{
			get;
			internal set;
		}
		internal bool ShouldSerializeUnfocusedSelected()
		{
			return this.UnfocusedSelected.ShouldSerialize();
		}
		internal void ResetUnfocusedSelected()
		{
			this.UnfocusedSelected.Reset();
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.Editor", "Gets the editor styles.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public C1.Win.TreeView.NodeCellStyle Editor
		{
			get;
			internal set;
		}
		internal bool ShouldSerializeEditor()
		{
			return this.Editor.ShouldSerialize();
		}
		internal void ResetEditor()
		{
			this.Editor.Reset();
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.Disabled", "Gets the disabled styles.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public C1.Win.TreeView.NodeCellStyle Disabled
		{
			get;
			internal set;
		}
		internal bool ShouldSerializeDisabled()
		{
			return this.Disabled.ShouldSerialize();
		}
		internal void ResetDisabled()
		{
			this.Disabled.Reset();
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.Font", "Gets or sets the font.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public System.Drawing.Font Font
		{
			get
			{
				return this.font;
			}
			set
			{
				this.SetProperty(ref this.font, value, "Font");
			}
		}
		/// <summary>
		/// object.Equals tolerates null on either side: two nulls count as equal, and one null
		/// counts as a difference.
		/// </summary>
		protected internal bool ShouldSerializeFont()
		{
			return !object.Equals(this.Font, this.defaultFont);
		}
		protected internal void ResetFont()
		{
			this.Font = this.defaultFont;
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.HorizontalAlign", "Gets or sets the horizontal alignment.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public System.Windows.Forms.HorizontalAlignment HorizontalAlign
		{
			get
			{
				return this.horizontalAlign;
			}
			set
			{
				this.SetProperty(ref this.horizontalAlign, value, "HorizontalAlign");
			}
		}
		protected internal bool ShouldSerializeHorizontalAlign()
		{
			return !this.HorizontalAlign.Equals(this.defaultHorizontalAlign);
		}
		protected internal void ResetHorizontalAlign()
		{
			this.HorizontalAlign = this.defaultHorizontalAlign;
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.VerticalAlign", "Gets or sets the vertical alignment.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public System.Windows.Forms.VisualStyles.VerticalAlignment VerticalAlign
		{
			get
			{
				return this.verticalAlign;
			}
			set
			{
				this.SetProperty(ref this.verticalAlign, value, "VerticalAlign");
			}
		}
		protected internal bool ShouldSerializeVerticalAlign()
		{
			return !this.VerticalAlign.Equals(this.defaultVerticalAlign);
		}
		protected internal void ResetVerticalAlign()
		{
			this.VerticalAlign = this.defaultVerticalAlign;
		}
		[C1.Win.TreeView.Localization.C1Description("TreeNodeCellStyles.WordWrap", "Gets or sets whether text should be allowed to wrap.")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public bool WordWrap
		{
			get
			{
				return this.wordWrap;
			}
			set
			{
				this.SetProperty(ref this.wordWrap, value, "WordWrap");
			}
		}
		protected internal bool ShouldSerializeWordWrap()
		{
			return !this.WordWrap.Equals(this.defaultWordWrap);
		}
		protected internal void ResetWordWrap()
		{
			this.WordWrap = this.defaultWordWrap;
		}
		/// <summary>
		/// Combines the two alignments into one ContentAlignment. For example, Top with Right gives
		/// TopRight, and Center with Center gives MiddleCenter.
		/// </summary>
		internal System.Drawing.ContentAlignment CellContentAlignment
		{
			get
			{
				System.Windows.Forms.VisualStyles.VerticalAlignment verticalAlign = this.VerticalAlign;
				switch (verticalAlign)
				{
					case System.Windows.Forms.VisualStyles.VerticalAlignment.Top:
					switch (this.HorizontalAlign)
					{
						case System.Windows.Forms.HorizontalAlignment.Left:
						return System.Drawing.ContentAlignment.TopLeft;
						case System.Windows.Forms.HorizontalAlignment.Right:
						return System.Drawing.ContentAlignment.TopRight;
						default:
						return System.Drawing.ContentAlignment.TopCenter;
					}
					case System.Windows.Forms.VisualStyles.VerticalAlignment.Center:
					switch (this.HorizontalAlign)
					{
						case System.Windows.Forms.HorizontalAlignment.Left:
						return System.Drawing.ContentAlignment.MiddleLeft;
						case System.Windows.Forms.HorizontalAlignment.Right:
						return System.Drawing.ContentAlignment.MiddleRight;
						default:
						return System.Drawing.ContentAlignment.MiddleCenter;
					}
					// Any vertical value other than Top or Center, in practice Bottom, falls into
					// the Bottom row. In each inner switch, Center, or any value that is not Left
					// or Right, picks the Center column.
					default:
					switch (this.HorizontalAlign)
					{
						case System.Windows.Forms.HorizontalAlignment.Left:
						return System.Drawing.ContentAlignment.BottomLeft;
						case System.Windows.Forms.HorizontalAlignment.Right:
						return System.Drawing.ContentAlignment.BottomRight;
						default:
						return System.Drawing.ContentAlignment.BottomCenter;
					}
				}
			}
		}
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		/// <summary>
		/// A null name in PropertyChangedEventArgs conventionally tells listeners that every
		/// property may have changed.
		/// </summary>
		protected void OnPropertyChanged(string propertyName = null)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		/// <summary>
		/// Uses the default equality comparer for T, so value types and Font compare by value. It
		/// returns true only when the field was actually changed and the event raised. For example,
		/// setting WordWrap to true twice notifies once.
		/// </summary>
		internal bool SetProperty<T>(ref T field, T value, string propertyName = null)
		{
			if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			this.OnPropertyChanged(propertyName);
			return true;
		}
		/// <summary>
		/// Re-raises a child's event with this object as sender and the child's property name. A
		/// listener therefore cannot tell from the arguments which state style changed.
		/// </summary>
		protected void Style_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.OnPropertyChanged(e.PropertyName);
		}
		/// <summary>
		/// Copies the seven state styles and takes the source's shared values as new defaults. When
		/// beginEndUpdate is true, it also moves each shared property that still equalled its old
		/// default onto the new default; customised values stay as they are. When beginEndUpdate is
		/// false, only the defaults change, so a value that matched the old default may now count
		/// as changed for serialization.
		/// </summary>
		internal virtual void CopyStyles(C1.Win.TreeView.TreeNodeCellStyles source, bool beginEndUpdate = false)
		{
			if (beginEndUpdate)
{this.BeginUpdate();}
			this.Default.ReplaceFrom(source.Default, beginEndUpdate);
			this.Selected.ReplaceFrom(source.Selected, beginEndUpdate);
			this.Hot.ReplaceFrom(source.Hot, beginEndUpdate);
			this.HotSelected.ReplaceFrom(source.HotSelected, beginEndUpdate);
			this.UnfocusedSelected.ReplaceFrom(source.UnfocusedSelected, beginEndUpdate);
			this.Disabled.ReplaceFrom(source.Disabled, beginEndUpdate);
			this.Editor.ReplaceFrom(source.Editor, beginEndUpdate);
			// These flags must be taken before the defaults are overwritten below, because
			// afterwards the comparison would be against the source's values.
			bool flag = !this.ShouldSerializeFont();
			bool flag2 = !this.ShouldSerializeHorizontalAlign();
			bool flag3 = !this.ShouldSerializeVerticalAlign();
			bool flag4 = !this.ShouldSerializeWordWrap();
			bool flag5 = !this.ShouldSerializePadding();
			bool flag6 = !this.ShouldSerializeMargins();
			// Example: the current font equals the default, 9 pt, and the source font is 8 pt. The
			// flag is true, so with beginEndUpdate ResetFont moves the font to 8 pt. A font the
			// user had set to 12 pt stays at 12 pt.
			this.defaultFont = source.Font;
			this.defaultHorizontalAlign = source.HorizontalAlign;
			this.defaultVerticalAlign = source.VerticalAlign;
			this.defaultWordWrap = source.WordWrap;
			this.defaultPadding = source.Padding;
			this.defaultMargins = source.Margins;
			// The resets use the setters, so each one that changes a value also raises its own
			// PropertyChanged before EndUpdate adds "All".
			if (beginEndUpdate)
			{
				if (flag)
{this.ResetFont();}
				if (flag2)
{this.ResetHorizontalAlign();}
				if (flag3)
{this.ResetVerticalAlign();}
				if (flag4)
{this.ResetWordWrap();}
				if (flag6)
{this.ResetMargins();}
				if (flag5)
{this.ResetPadding();}
				this.EndUpdate();
			}
		}
		/// <summary>
		/// Restores every state style and shared property to its default. The update bracket ends
		/// the sequence with one "All" notification, but individual notifications still go out
		/// along the way.
		/// </summary>
		protected internal virtual void ResetStyles()
		{
			this.BeginUpdate();
			this.Default.Reset();
			this.Selected.Reset();
			this.Hot.Reset();
			this.HotSelected.Reset();
			this.UnfocusedSelected.Reset();
			this.Editor.Reset();
			this.Disabled.Reset();
			this.ResetFont();
			this.ResetHorizontalAlign();
			this.ResetVerticalAlign();
			this.ResetWordWrap();
			this.ResetPadding();
			this.ResetMargins();
			this.EndUpdate();
		}
		/// <summary>
		/// Subscribes Style_PropertyChanged to all seven state styles. Each call adds another
		/// subscription, so calling it twice doubles the forwarded events until
		/// DetachPropertyChanged runs as many times.
		/// </summary>
		internal virtual void AttachPropertyChanged()
		{
			this.Default.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.Selected.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.Hot.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.HotSelected.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.UnfocusedSelected.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.Editor.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.Disabled.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
		}
		/// <summary>
		/// Removes the handler added by AttachPropertyChanged. Delegates built from the same
		/// instance and method compare equal, so these removals match the earlier additions.
		/// </summary>
		internal virtual void DetachPropertyChanged()
		{
			this.Default.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.Selected.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.Hot.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.HotSelected.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.UnfocusedSelected.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.Editor.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
			this.Disabled.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(this.Style_PropertyChanged);
		}
		/// <summary>
		/// True when any state style or shared property differs from its default. The chain stops
		/// at the first true.
		/// </summary>
		protected internal virtual bool ShouldSerialize()
		{
			return this.Default.ShouldSerialize() || this.Selected.ShouldSerialize() || this.Hot.ShouldSerialize() || this.HotSelected.ShouldSerialize() || this.UnfocusedSelected.ShouldSerialize() || this.Disabled.ShouldSerialize() || this.ShouldSerializeFont() || this.ShouldSerializeHorizontalAlign() || this.ShouldSerializeVerticalAlign() || this.ShouldSerializeWordWrap() || this.Editor.ShouldSerialize() || this.ShouldSerializeMargins() || this.ShouldSerializePadding();
		}
		/// <summary>
		/// Copies current values only, through the public setters, so each changed property raises
		/// PropertyChanged. Unlike CopyStyles, it leaves the default fields untouched.
		/// </summary>
		internal virtual void AssignFrom(C1.Win.TreeView.TreeNodeCellStyles source)
		{
			this.Default.CopyFrom(source.Default);
			this.Selected.CopyFrom(source.Selected);
			this.Hot.CopyFrom(source.Hot);
			this.HotSelected.CopyFrom(source.HotSelected);
			this.UnfocusedSelected.CopyFrom(source.UnfocusedSelected);
			this.Editor.CopyFrom(source.Editor);
			this.Disabled.CopyFrom(source.Disabled);
			this.Font = source.Font;
			this.HorizontalAlign = source.HorizontalAlign;
			this.VerticalAlign = source.VerticalAlign;
			this.WordWrap = source.WordWrap;
			this.Padding = source.Padding;
			this.Margins = source.Margins;
		}
		/// <summary>
		/// Left, and any other value besides Center and Right, maps to Alignment.Default rather
		/// than to a left value.
		/// </summary>
		internal static C1.Framework.Alignment ToFrameworkHorizontal(System.Windows.Forms.HorizontalAlignment alignment)
		{
			switch (alignment)
			{
				case System.Windows.Forms.HorizontalAlignment.Center:
				return C1.Framework.Alignment.CenterCenter;
				case System.Windows.Forms.HorizontalAlignment.Right:
				return C1.Framework.Alignment.RightBottom;
				default:
				return C1.Framework.Alignment.Default;
			}
		}
		/// <summary>
		/// Top maps to LeftTop and Bottom to RightBottom. Center, or any other value, maps to
		/// CenterCenter.
		/// </summary>
		internal static C1.Framework.Alignment ToFrameworkVertical(System.Windows.Forms.VisualStyles.VerticalAlignment alignment)
		{
			switch (alignment)
			{
				case System.Windows.Forms.VisualStyles.VerticalAlignment.Top:
				return C1.Framework.Alignment.LeftTop;
				case System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom:
				return C1.Framework.Alignment.RightBottom;
				default:
				return C1.Framework.Alignment.CenterCenter;
			}
		}
		/// <summary>
		/// Writes the font fields directly, so no PropertyChanged is raised. Both the font and its
		/// default are scaled by the same factor, so a font that equalled its default still does
		/// afterwards. For example, 9 pt with factor 1.5 becomes 13.5 pt in both.
		/// </summary>
		internal void ScaleFonts(float scaleFactor)
		{
			C1.Win.TreeView.TreeNodeCellStyles.FontScale scale;
			scale.scaleFactorFont = scaleFactor;
			// The new Font keeps family, style, unit, GDI character set and vertical flag; only
			// the size changes.
			this.font = new System.Drawing.Font(this.font.FontFamily, C1.Win.TreeView.TreeNodeCellStyles.ScaleSize(this.font.Size, ref scale), this.font.Style, this.font.Unit, this.font.GdiCharSet, this.font.GdiVerticalFont);
			this.defaultFont = new System.Drawing.Font(this.defaultFont.FontFamily, C1.Win.TreeView.TreeNodeCellStyles.ScaleSize(this.defaultFont.Size, ref scale), this.defaultFont.Style, this.defaultFont.Unit, this.defaultFont.GdiCharSet, this.defaultFont.GdiVerticalFont);
		}
		/// <summary>
		/// Nested calls are allowed; only the outermost EndUpdate notifies.
		/// </summary>
		internal void BeginUpdate()
		{
			this.updateCount = this.updateCount + 1;
		}
		/// <summary>
		/// Example: Begin, Begin, End leaves the count at 1 with no event; the next End reaches 0
		/// and raises "All". OnPropertyChanged does not read the counter, so events raised in
		/// between are still delivered.
		/// </summary>
		internal void EndUpdate()
		{
			this.updateCount = this.updateCount - 1;
			if (this.updateCount == 0)
{this.OnPropertyChanged("All");}
		}
		/// <summary>
		/// Multiplies the size by the factor carried in FontScale. A factor of 1 keeps the size
		/// unchanged.
		/// </summary>
		private static float ScaleSize(float value, ref C1.Win.TreeView.TreeNodeCellStyles.FontScale scale)
		{
			return value * scale.scaleFactorFont;
		}
		/// <summary>
		/// Carries the scale factor from ScaleFonts to ScaleSize.
		/// </summary>
		private struct FontScale
		{
			public float scaleFactorFont;
		}
	}
}
