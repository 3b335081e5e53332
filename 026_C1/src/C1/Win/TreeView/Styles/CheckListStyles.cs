/*
 * Extends the check-list item styles with a header view and a checkbox color, all backed by one
 * TreeViewStyles object. The base constructor receives that same object as its TreeNodeCellStyles.
 * Inherited item properties and the members here therefore act on one shared style tree.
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
	/// Specifies the C1TreeView.CheckListStyles.
	/// </summary>
	[TypeConverter (typeof (ExpandableObjectConverter))]
	public class CheckListStyles : CheckListItemStyles 
	{
		private TreeViewStyles _tvs;

		/// <summary>
		/// The base runs first and builds the item views from tvs; _tvs is then kept for Header and
		/// CheckBoxColor.
		/// </summary>
		internal CheckListStyles(TreeViewStyles tvs) : base(tvs)
		{
			_tvs = tvs;
			// The header view wraps ColumnHeader of tvs, so header edits apply to the column
			// header style.
			Header = new HeaderStyle(_tvs.ColumnHeader);
		}

		/// <summary>
		/// Gets the styles of header.
		/// </summary>
		[C1Description("CheckListStyles.Header", "Gets the styles of header.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public HeaderStyle Header { get; private set; }
		internal bool ShouldSerializeHeader()
		{
			return Header.ShouldSerialize();
		}
		internal void ResetHeader()
		{
			Header.Reset();
		}

		/// <summary>
		/// The checkbox color.
		/// </summary>
		[C1Description("CheckListStyles.CheckBoxColor", "The checkbox color.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color CheckBoxColor
		{
			// Forwarded with no local copy; ShouldSerializeCheckBoxColor and ResetCheckBoxColor
			// likewise defer to _tvs.
			get { return _tvs.CheckBoxColor; }
			set { _tvs.CheckBoxColor = value; }
		}
		internal bool ShouldSerializeCheckBoxColor()
		{
			return _tvs.ShouldSerializeCheckBoxColor();
		}
		internal void ResetCheckBoxColor()
		{
			_tvs.ResetCheckBoxColor();
		}
	}
}
