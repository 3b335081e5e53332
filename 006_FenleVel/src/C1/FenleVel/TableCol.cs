using System.Xml.Serialization;

using C1.FenleVel;
using C1.FenleVel.Serialization;
using C1.FenleVel.NativeSerialization;
using C1.FenleVel.DataBinding;
using C1.FenleVel.Scripting;
using System.ComponentModel;

namespace C1.FenleVel
{
	/// <summary>
	/// Specifies table column properties.
	/// </summary>
	public class TableCol : TableVector, IScriptContext
	{
		#region private xml fields

		/// <summary>
		/// Represents the Stretch property.
		/// </summary>
		[XmlAttribute("Stretch")]
		[DefaultValue(StretchColumnEnum.Default)]
		private StretchColumnEnum _stretch;

		#endregion

		#region private constants

		internal const StretchColumnEnum DefaultStretch = StretchColumnEnum.Default;

		/// <summary>
		/// This has the same value as the base FlagFour constant, and nothing shown here reads it.
		/// </summary>
		internal const int FourthFlag = 4;

		#endregion

		#region serialization fields

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal const int LegacyStretchTag = 1001;
		/// <summary>
		/// The tag starts at 1001 so it cannot clash with the base tags 1 to 8. Rows and columns
		/// share this value, which works because each collection reads only its own type.
		/// </summary>
		private const int nsStretch = 1001;

		#endregion

		#region interface

		/// <summary>
		/// Constructs a new instance of the <see cref="TableCol"/> class.
		/// </summary>
		internal TableCol()
		{
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="TableCol"/> class.
		/// </summary>
		/// <param name="collection">The <b>TableVectorCollection</b> containing this column.</param>
		/// <param name="ordinal">The ordinal number of the column.</param>
		internal TableCol(TableVectorCollection collection, int ordinal)
			: base(collection, ordinal)
		{
		}

		/// <summary>
		/// The base properties are written first and Stretch follows. The reader dispatches on each
		/// property's tag, so the order only affects the stream layout.
		/// </summary>
		internal override void NS_Serialize(NativeWriter writer)
		{
			base.NS_Serialize(writer);
			// Stretch is written only when it is not zero, so a column with default settings
			// stores nothing extra.
			writer.WriteLongPropertyIfChanged(nsStretch, (int)_stretch, 0L);
		}

		internal override void NS_DeserializeProp(NativeReader reader)
		{
			// Stretch is claimed here before the base switch sees the tag. The base switch has no
			// case for 1001, so without this check the value would be dropped.
			if (reader.Position == nsStretch)
				_stretch = (StretchColumnEnum)reader.ReadLong();
			else
				base.NS_DeserializeProp(reader);
		}

		/// <summary>
		/// Copies all properties of the source object into this instance.
		/// </summary>
		/// <param name="source">The <b>TableVector</b> object to copy properties from.</param>
		/// <remarks>
		/// Use this operation for manipulating with inheritance between <b>TableVector</b> objects.
		/// When you need to explicitly inherit a particular group from another group,
		/// call the AssignFrom method for the target <b>TableVector</b> object passing
		/// as parameter the <b>TableVector</b> object to copy properties from.
		/// </remarks>
		public override void AssignFrom(TableVector source)
		{
			base.AssignFrom(source);
			// When the source is a row, only the shared settings are copied and this column's
			// Stretch is left unchanged.
			TableCol tc = source as TableCol;
			if (tc != null)
			{
				_stretch = tc._stretch;
			}
		}

		#endregion

		#region public interface

		/// <summary>
		/// Gets a <see cref="TableColCollection"/> containing the <b>TableCol</b>.
		/// </summary>
		/// <example>
		/// The following sample changes the <see cref="Scripting.IScriptContext.LinkTarget"/> of <b>TableCol</b>' owner.
		/// Table.Layout.Columns[0].Owner.LinkTarget = "_parent";
		/// </example>
		public new TableColCollection Owner
		{
			get
			{
				return (TableColCollection)base.Owner;
			}
		}

		/// <summary>
		/// Gets or sets a width of the column.
		/// </summary>
		/// <value>
		/// The specific width that is applied to the column. The default value is <see cref="Unit.Auto"/>.
		/// </value>
		public Unit Width
		{
			get
			{
				return Size;
			}
			set
			{
				Size = value;
			}
		}

		/// <summary>
		/// Gets or sets a value that determines how the column width is calculated to fit horizontal space.
		/// </summary>
		/// <value>
		/// One of the <see cref="StretchColumnEnum"/> values. The default value is <see cref="StretchColumnEnum.Default"/>.
		/// </value>
		public StretchColumnEnum Stretch
		{
			get
			{
				return _stretch;
			}
			set
			{
				_stretch = value;
			}
		}

		/// <summary>
		/// Gets a <see cref="TableCell"/> object that represents a table cell located at the specified row.
		/// </summary>
		/// <value>
		/// The <see cref="TableCell"/> object located at the specified row within this column.
		/// </value>
		public TableCell this[int row]
		{
			get
			{
				// The argument is the row and this ordinal is the column. This is the reverse of
				// TableRow's indexer.
				return Owner.Owner.Cells[row, this.Ordinal];
			}
		}
		#endregion

		internal override C1DataBinding GetActiveDataBinding()
		{
			// A data binding from a column group that covers this ordinal takes priority over the
			// table's own binding.
			C1DataBinding cg = Table.ColGroups._GetDataBinding(Ordinal);
			if (cg != null)
				return cg;
			return Table.GetActiveDataBinding();
		}

		internal override bool TryGetFragment(ref RenderTableFragment rtf, ref RectangleD bounds)
		{
			rtf = null;
			double left = 0;
			double width = 0;
			// This asks for the layout of one column. It fails while the column has not been
			// placed on any page.
			if (!Table._GetColLayout(Ordinal, 1, ref rtf, ref left, ref width))
				return false;
			// The bounds span the full layout height of the fragment. The left edge is relative to
			// the fragment.
			bounds = new RectangleD(left, 0, width, rtf.LayoutHeight);
			return true;
		}

		internal override TableCell GetCell(int ordinal)
		{
			return Table.Cells[ordinal, Ordinal];
		}

		internal override ChannelState GetStretch()
		{
			// This cast relies on StretchColumnEnum values matching ChannelState values.
			return (ChannelState)_stretch;
		}
	}
}
