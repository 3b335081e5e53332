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
	/// Specifies table row properties.
	/// </summary>
	public class TableRow : TableVector, IScriptContext
	{
		#region private xml fields

		/// <summary>
		/// Represents the Stretch property.
		/// </summary>
		[XmlAttribute("Stretch")]
		[DefaultValue(StretchRowEnum.Default)]
		private StretchRowEnum _stretch;

		#endregion

		#region private constants

		/// <summary>
		/// Not used in this class; the field starts as the enum's zero value, and serialization
		/// writes Stretch only when it differs from zero.
		/// </summary>
		internal const StretchRowEnum DefaultStretch = StretchRowEnum.Default;

		#endregion

		#region serialization fields

		[EditorBrowsable(EditorBrowsableState.Never)]
		internal const int LegacyStretchTag = 1001;
		/// <summary>
		/// The tag starts at 1001 so it cannot clash with the base tags 1 to 8. NS_DeserializeProp
		/// checks it first and passes every other tag to the base.
		/// </summary>
		private const int nsStretch = 1001;

		#endregion

		#region interface

		/// <summary>
		/// Constructs a new instance of the <see cref="TableRow"/> class.
		/// </summary>
		internal TableRow()
		{
		}

		/// <summary>
		/// Constructs a new instance of the <see cref="TableRow"/> class.
		/// </summary>
		/// <param name="collection">The <b>TableVectorCollection</b> containing this row.</param>
		/// <param name="ordinal">The ordinal number of the row.</param>
		internal TableRow(TableVectorCollection collection, int ordinal)
			: base(collection, ordinal)
		{
		}

		/// <summary>
		/// The base properties are written first and Stretch follows. The reader switches on each
		/// property's tag, so the order only affects the layout of the stream.
		/// </summary>
		internal override void NS_Serialize(NativeWriter writer)
		{
			base.NS_Serialize(writer);
			// Stretch is written only when it is not zero, so a row with default settings stores
			// nothing extra.
			writer.WriteLongPropertyIfChanged(nsStretch, (int)_stretch, 0L);
		}

		internal override void NS_DeserializeProp(NativeReader reader)
		{
			// Stretch is claimed here before the base switch sees the tag. The base switch has no
			// case for 1001, so without this check the value would be lost.
			if (reader.Position == nsStretch)
				_stretch = (StretchRowEnum)reader.ReadLong();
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
			// When the source is a column, only the shared TableVector settings are copied and
			// this row's Stretch is left unchanged.
			TableRow tr = source as TableRow;
			if (tr != null)
			{
				_stretch = tr._stretch;
			}
		}

		#endregion

		#region public interface

		/// <summary>
		/// Gets a <see cref="TableRowCollection"/> containing the <b>TableRow</b>.
		/// </summary>
		/// <example>
		/// The following sample changes the <see cref="Scripting.IScriptContext.LinkTarget"/> of <b>TableRow</b>' owner.
		/// Table.Layout.Rows[0].Owner.LinkTarget = "_parent";
		/// </example>
		public new TableRowCollection Owner
		{
			get
			{
                // The cast holds because TableRowCollection.CreateVector is the only shown code
                // that creates a TableRow with a collection.
                return (TableRowCollection)base.Owner;
			}
		}

		/// <summary>
		/// Gets or sets a height of the row.
		/// </summary>
		/// <value>
		/// The specific height that is applied to the row. The default value is <see cref="Unit.Auto"/>.
		/// </value>
		public Unit Height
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
		/// Gets or sets a value that determines how the row height is calculated to fit vertical space. 
		/// </summary>
		/// <value>
		/// One of the <see cref="StretchRowEnum"/> values. The default value is <see cref="StretchRowEnum.Default"/>.
		/// </value>
		public StretchRowEnum Stretch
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
		/// Gets a <see cref="TableCell"/> object that represents a table cell located at the specified column.
		/// </summary>
		/// <value>
		/// The <see cref="TableCell"/> object located at the specified column within this row.
		/// </value>
		public TableCell this[int col]
		{
			get
			{
				// The ordinal is passed as the row and the argument as the column. Using this
				// indexer does not create a vector.
				return Owner.Owner.Cells[Ordinal, col];
			}
		}
		#endregion

		internal override C1DataBinding GetActiveDataBinding()
		{
			// A data binding from a row group that covers this ordinal takes priority over the
			// table's own binding.
			C1DataBinding db = Table.RowGroups._GetDataBinding(Ordinal);
			if (db != null)
				return db;
			return Table.GetActiveDataBinding();
		}

		internal override bool TryGetFragment(ref RenderTableFragment rtf, ref RectangleD bounds)
		{
			rtf = null;
			double top = 0;
			double height = 0;
			// This asks for the layout of one row starting at this ordinal. It fails while the row
			// has not been placed on any page.
			if (!Table._GetRowLayout(Ordinal, 1, ref rtf, ref top, ref height))
				return false;
			// The bounds span the full layout width of the fragment. The top is relative to the
			// fragment, and callers add the fragment's indent and page offset.
			bounds = new RectangleD(0, top, rtf.LayoutWidth, height);
			return true;
		}

		internal override TableCell GetCell(int ordinal)
		{
			return Table.Cells[Ordinal, ordinal];
		}

		internal override ChannelState GetStretch()
		{
			// This cast relies on StretchRowEnum values matching ChannelState values.
			return (ChannelState)_stretch;
		}
	}
}
