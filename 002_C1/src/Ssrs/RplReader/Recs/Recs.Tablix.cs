/*
 * Defines the records that parse tablix-related parts of a binary report stream, along with chart,
 * gauge, map and subreport items. Most types register child records in a static RecTable keyed by
 * a one-byte tag. Each table is built once per type in a static constructor, usually by adding the
 * base type's table and then the type's own tags. TablixBodyRowCells and TablixStructure override
 * Read and pull their fields straight from the RplReader. Tablix collects its parsed children
 * through ChildReaded into dictionaries keyed by stream offset.
 */
using System.Collections.Generic;
using System.Drawing;

namespace C1.Ssrs.RplReader.Recs
{
		#region Common

		/// <summary>
		/// The header-cell table is the TablixCellBase table plus tag 9 (row index). Row and column
		/// headers add more tags on top of it.
		/// </summary>
		public abstract class TablixHeaderCellBase : TablixCellBase
		{
			#region Recs


			public const byte c_RowIndex = 9;
			#endregion

			#region Table

			/// <summary>
			/// This protected static field hides TablixCellBase.s_Table, so the base table has to
			/// be named with its class, as on the next lines.
			/// </summary>
			protected static readonly RecTable s_Table;
			static TablixHeaderCellBase()
			{
				s_Table = new RecTable();
				// The inherited entries are added first so that tags handled by plain cells are
				// also recognized for header cells; the row-index tag follows.
				s_Table.Add(TablixCellBase.s_Table);
				s_Table.Add(c_RowIndex, () => new Int32Rec(), -1);
			}
			#endregion

			#region Ctor
			protected TablixHeaderCellBase() { }

			#endregion
		}

		/// <summary>
		/// A corner adds no tags of its own. Its Table returns TablixHeaderCellBase's table, so it
		/// reads the base cell tags plus row index.
		/// </summary>
		public class TablixCorner : TablixHeaderCellBase
		{
			#region Table

			protected override RecTable Table
			{
				get { return TablixHeaderCellBase.s_Table; }
			}
			#endregion

			#region Ctor
			public TablixCorner() { }

			#endregion
		}

		/// <summary>
		/// Shared by row and column headers. It extends the header-cell table with tags 7, 10, 11,
		/// 12 and 14, while tag 9 comes from the base.
		/// </summary>
		public abstract class TablixRowColumnHeader : TablixHeaderCellBase
		{
			#region Recs


			public const byte c_DefIndex = 7;
			public const byte c_GroupLabel = 10;
			public const byte c_UniqueName = 11;
			public const byte c_State = 12;
			public const byte c_RecursiveToggleLevel = 14;
			#endregion

			#region Table

			protected static readonly RecTable s_Table;
			static TablixRowColumnHeader()
			{
				s_Table = new RecTable();
				s_Table.Add(TablixHeaderCellBase.s_Table);
				s_Table.Add(c_DefIndex, () => new Int32Rec(), -1);
				s_Table.Add(c_GroupLabel, () => new StringRec(), null);
				s_Table.Add(c_UniqueName, () => new StringRec(), null);
				// The member state is read through an EnumRec over TablixMemberState and
				// registered with TablixMemberState.None.
				s_Table.Add(c_State, () => new EnumRec<TablixMemberState>(), TablixMemberState.None);
				s_Table.Add(c_RecursiveToggleLevel, () => new Int32Rec(), -1);
			}

			protected override RecTable Table
			{
				get { return s_Table; }
			}
			#endregion

			#region Ctor
			protected TablixRowColumnHeader() { }

			#endregion
		}

		/// <summary>
		/// Row and column headers have identical code and differ only by type. TablixRow creates a
		/// TablixRowHeader for tag 12 and a TablixColumnHeader for tag 11.
		/// </summary>
		public class TablixRowHeader : TablixRowColumnHeader
		{
			#region Ctor
			public TablixRowHeader() { }

			#endregion
		}

		public class TablixColumnHeader : TablixRowColumnHeader
		{
			#region Ctor
			public TablixColumnHeader() { }

			#endregion
		}

		/// <summary>
		/// Body row cells carry only an offset, which Read takes as one Int64. They have no child
		/// table.
		/// </summary>
		public class TablixBodyRowCells : RplRec
		{
			#region Fields


			public long Offset;
			#endregion

			#region Load

			protected override void Read(RplReader rr)
			{
				#region Common rec

				Offset = rr.ReadInt64();

				#endregion
			}
			#endregion

			#region ToString
			public override string ToString()
			{
				return string.Format("Offset = [{0}]", Offset);
			}

			#endregion
		}

		/// <summary>
		/// A row dispatches its children by tag: 9 body cells, 10 corner, 11 column header and 12
		/// row header. Its table does not copy any base table.
		/// </summary>
		public class TablixRow : RplContainerRec
		{
			#region Recs


			public const byte c_TablixCorner = 10;
			public const byte c_TablixColumnHeader = 11;
			public const byte c_TablixRowHeader = 12;
			public const byte c_TablixBodyRowCells = 9;
			#endregion

			#region Table

			public static readonly RecTable ChildTable;
			static TablixRow()
			{
				ChildTable = new RecTable();

				#region Child

				ChildTable.Add(c_TablixCorner, () => new TablixCorner(), null);
				ChildTable.Add(c_TablixColumnHeader, () => new TablixColumnHeader(), null);
				ChildTable.Add(c_TablixRowHeader, () => new TablixRowHeader(), null);
				ChildTable.Add(c_TablixBodyRowCells, () => new TablixBodyRowCells(), null);

				#endregion
			}

			protected override RecTable Table
			{
				get { return ChildTable; }
			}
			#endregion

			#region Ctor
			public TablixRow() { }
			#endregion
		}

		/// <summary>
		/// Unlike the table-driven records, this structure parses its tagged fields by hand in
		/// Read.
		/// </summary>
		public class TablixStructure : RplRec
		{
			#region Recs


			public const byte c_ColumnHeaderRows = 0;
			public const byte c_RowHeaderColumns = 1;
			public const byte c_ColsBeforeRowHeader = 2;
			public const byte c_LayoutDirection = 3;
			public const byte c_ColumnsWidths = 4;
			public const byte c_RowHeights = 5;
			public const byte c_ContentTop = 6;
			public const byte c_ContentLeft = 7;
			public const byte c_TablixRowMembersDef = 14;
			public const byte c_TablixColMembersDef = 15;
			public const byte c_TablixRow = 8;
			#endregion

			#region Fields


			public long Offset;
			public int ColumnHeaderRows;
			public int RowHeaderColumns;
			public int ColsBeforeRowHeader;
			public Direction LayoutDirection;
			public ColumnsWidths ColumnsWidths;
			public RowHeights RowHeights;
			public float ContentTop;
			public float ContentLeft;
			public TablixRowColMembersDef TablixRowMembersDef;
			public TablixRowColMembersDef TablixColMembersDef;
			/// <summary>
			/// Rows is created up front so Read can append directly, and it stays empty when no tag
			/// 8 record appears.
			/// </summary>
			public List<TablixRow> Rows = new List<TablixRow>();
			#endregion

			#region Load

			protected override void Read(RplReader rr)
			{
				#region Common rec

				Offset = rr.ReadInt64();

				#endregion

				#region Children

				// Reading stops at end of stream or at terminator tag 255. Any tag not listed
				// throws RplParsingException with that tag, so a new tag needs its own case here.
				while (!rr.Eof)
				{
					byte childType = rr.ReadByte();
					switch (childType)
					{
						case c_ColumnHeaderRows:
							ColumnHeaderRows = rr.ReadInt32();
							break;
						case c_RowHeaderColumns:
							RowHeaderColumns = rr.ReadInt32();
							break;
						case c_ColsBeforeRowHeader:
							ColsBeforeRowHeader = rr.ReadInt32();
							break;
						case c_LayoutDirection:
							// The direction is stored as one byte and cast directly to Direction.
							LayoutDirection = (Direction) rr.ReadByte();
							break;
						case c_ColumnsWidths:
							// Each nested record is created and then filled with ReadRec on the
							// same reader, which consumes its bytes before the loop reads the next
							// tag. A repeated tag here replaces the earlier object, while tag 8
							// appends a new row.
							ColumnsWidths = new ColumnsWidths();
							ColumnsWidths.ReadRec(rr);
							break;
						case c_RowHeights:
							RowHeights = new RowHeights();
							RowHeights.ReadRec(rr);
							break;
						case c_ContentTop:
							// The cast binds the call to ReaderBase's ReadSingle member.
							ContentTop = ((ReaderBase) rr).ReadSingle();
							break;
						case c_ContentLeft:
							ContentLeft = ((ReaderBase) rr).ReadSingle();
							break;
						case c_TablixRowMembersDef:
							TablixRowMembersDef = new TablixRowColMembersDef();
							TablixRowMembersDef.ReadRec(rr);
							break;
						case c_TablixColMembersDef:
							TablixColMembersDef = new TablixRowColMembersDef();
							TablixColMembersDef.ReadRec(rr);
							break;
						case c_TablixRow:
							var row = new TablixRow();
							row.ReadRec(rr);
							Rows.Add(row);
							break;
						case 255:
							return;
						default:
							throw new RplParsingException(Strings.RplReaderInvalidChildRecord, childType);
					}
				}

				#endregion
			}

			#endregion
		}

		#endregion common

		#region Items

		/// <summary>
		/// The Tablix child table combines the common ReportItem tags with tag 15 (properties),
		/// nested item kinds 7 to 14 and 21, 17 (structure) and 18 (body row). Tag 13 creates
		/// another Tablix, so tablixes can nest.
		/// </summary>
		public class Tablix : ReportItem
		{
			#region Recs


			public const byte c_TablixBodyRow = 18;
			public const byte c_TablixStructure = 17;
			#endregion

			#region Table

			public static readonly RecTable ChildTable;
			static Tablix()
			{
				ChildTable = new RecTable();

				#region Common recs

				ChildTable.Add(m_Table);

				#endregion

				#region Child

				ChildTable.Add(15, () => new TablixProperties(), null);
				ChildTable.Add(8, () => new Line(), null);
				ChildTable.Add(9, () => new Image(), null);
				ChildTable.Add(10, () => new Rectangle(), null);
				ChildTable.Add(7, () => new RichTextBox(), null);
				ChildTable.Add(11, () => new Chart(), null);
				ChildTable.Add(21, () => new Map(), null);
				ChildTable.Add(14, () => new GaugePanel(), null);
				ChildTable.Add(12, () => new SubReport(), null);
				ChildTable.Add(13, () => new Tablix(), null);
				ChildTable.Add(c_TablixBodyRow, () => new TablixBodyRow(), null);
				ChildTable.Add(c_TablixStructure, () => new TablixStructure(), null);

				#endregion
			}

			protected override RecTable Table
			{
				get { return ChildTable; }
			}

			#endregion

			#region Fields


			public Dictionary<long, ReportItem> ReportItems = new Dictionary<long, ReportItem>();
			public Dictionary<long, TablixBodyRow> BodyRows = new Dictionary<long, TablixBodyRow>();
			public TablixStructure Structure;
			#endregion

			#region Load
			/// <summary>
			/// Runs for each parsed child after the base handling. Body rows are keyed by their own
			/// RecOffset and the method returns early. Report items are keyed by their End record's
			/// offset. A structure child is kept in Structure.
			/// </summary>
			protected override void ChildReaded(RplReader rr, RplRec child)
			{
				base.ChildReaded(rr, child);

				var tableCell = child as TablixBodyRow;
				if (tableCell != null)
				{
					// Dictionary.Add throws ArgumentException if two body rows report the same
					// offset.
					BodyRows.Add(tableCell.RecOffset, tableCell);
					return;
				}

				var item = child as ReportItem;
				if (item != null)
				{
					// An item's key comes from its End record, so an item read without one stops
					// the parse with RplParsingException.
					if (item.End == null)
						throw new RplParsingException();

					ReportItems.Add(item.End.RecOffset, item);
				}

				// If more than one structure child arrives, the last one read replaces the earlier
				// ones.
				var structure = child as TablixStructure;
				if (structure != null)
					Structure = structure;
			}

			#endregion

			#region Ctor
			public Tablix()
			{
			}
			#endregion
		}

		/// <summary>
		/// Chart, GaugePanel and Map share one shape: the common ReportItem tags plus tag 15, which
		/// creates DynamicImageProperties.
		/// </summary>
		public class Chart : ReportItem
		{
			#region Table

			public static readonly RecTable ChildTable;
			static Chart()
			{
				ChildTable = new RecTable();

				#region Common recs

				ChildTable.Add(m_Table);

				#endregion

				#region Child

				ChildTable.Add(15, () => new DynamicImageProperties(), null);

				#endregion
			}

			protected override RecTable Table
			{
				get { return ChildTable; }
			}

			#endregion

			#region Ctor
			public Chart()
			{

			}

			#endregion
		}

		public class GaugePanel : ReportItem
		{
			#region Table

			public static readonly RecTable ChildTable;
			static GaugePanel()
			{
				ChildTable = new RecTable();

				#region Common recs

				ChildTable.Add(m_Table);

				#endregion

				#region Child

				ChildTable.Add(15, () => new DynamicImageProperties(), null);

				#endregion
			}

			protected override RecTable Table
			{
				get { return ChildTable; }
			}

			#endregion

			#region Ctor
			public GaugePanel()
			{

			}

			#endregion
		}

		public class Map : ReportItem
		{
			#region Table

			public static readonly RecTable ChildTable;
			static Map()
			{
				ChildTable = new RecTable();

				#region Common recs

				ChildTable.Add(m_Table);

				#endregion

				#region Child

				ChildTable.Add(15, () => new DynamicImageProperties(), null);

				#endregion
			}

			protected override RecTable Table
			{
				get { return ChildTable; }
			}

			#endregion

			#region Ctor
			public Map()
			{

			}

			#endregion
		}

		/// <summary>
		/// Properties records provide their table through SharedTable instead of Table. This one
		/// adds tags 11 and 15, both read as strings.
		/// </summary>
		public class SubReportProperties : ReportItemProperties
		{
			#region Recs

			public const byte c_Language = 11;
			public const byte c_ReportName = 15;

			#endregion

			#region Table

			protected static readonly RecTable ChildTable;
			static SubReportProperties()
			{
				ChildTable = new RecTable();

				#region Common recs

				ChildTable.Add(m_Table);

				#endregion

				#region Child

				ChildTable.Add(c_Language, () => new StringRec(), null);
				ChildTable.Add(c_ReportName, () => new StringRec(), null);

				#endregion
			}

			/// <summary>
			/// Returns a new, empty SubReportProperties, so code holding an ElementProperties gets
			/// an instance of this same derived type.
			/// </summary>
			protected override ElementProperties CreateSame()
			{
				return new SubReportProperties();
			}

			protected override RecTable SharedTable
			{
				get { return ChildTable; }
			}

			#endregion

			#region Ctor
			public SubReportProperties()
			{

			}

			#endregion
		}

		/// <summary>
		/// A subreport adds tag 15 (properties), tag 6 (body element) and tag 16 (measurements) to
		/// the common ReportItem tags.
		/// </summary>
		public class SubReport : ReportItem
		{
			#region Recs

			public const byte c_BodyElement = 6;

			#endregion

			#region Table

			public static readonly RecTable ChildTable;
			static SubReport()
			{
				ChildTable = new RecTable();

				#region Common recs

				ChildTable.Add(m_Table);

				#endregion

				#region Child

				ChildTable.Add(15, () => new SubReportProperties(), null);
				ChildTable.Add(c_BodyElement, () => new BodyElement(), null);
				ChildTable.Add(16, () => new Measurements(), null);

				#endregion
			}

			protected override RecTable Table
			{
				get { return ChildTable; }
			}

			#endregion

			#region Ctor
			public SubReport()
			{

			}

			#endregion
		}

		#endregion items
}
