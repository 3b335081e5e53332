using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Text;
using System.Drawing;
using System.Threading.Tasks;
using GrapeCity.Documents.Imaging;

namespace C1.Excel
{
	/// <summary>
	/// Represents a worksheet in a <see cref="C1XLBook"/>.
	/// </summary>
	public class XLSheet : ICloneable
	{
		private static char[] _sheetNameBadChars = new char[] { '\\', '/', '?', '*', '[', ']', ':' };

		internal const int CharWidthUnits = 256;

		internal C1XLBook Workbook;
		internal XLRowCollection RowCollection;
		internal XLColumnCollection ColumnCollection;
		internal XLCellRangeCollection MergedCellCollection;
		internal XLPrintSettings SheetPrintSettings;
		internal XLCellRangeCollection SelectedCellRanges;
		internal byte HiddenState;
		internal int ZoomScale;
		internal int NormalZoomScale;
		internal byte SheetKind;
		internal string SheetName;
		internal string CodeNameOverride;
		internal ushort RowHeightOptions;
		internal ushort RowHeightDefault;
		internal ushort DefaultColumnWidthValue;
		internal bool IsLocked;
		internal ViewLayout ViewLayoutMode;
		internal bool HideZeros;
		internal bool HideHeaders;
		internal bool HideGridLines;
		internal short GridColorIndex;
		internal System.Drawing.Color TabColorValue;
		internal RecordList OpaqueRecords;
		internal int RowOutlineLevelDefault;
		internal int ColumnOutlineLevelDefault;
		internal uint StreamOffset;
		internal XLCommentCollection CommentCollection;
		internal ReferenceScanner FormatWriter;
		internal SheetViewWriter ViewWriter;
		internal ShapeCollection ShapeItems;
		internal ushort StandardRowHeight = 250;

		private GcBitmap _imageFile;

		/// <summary>
		/// Initializes a new instance of a <see cref="XLSheet"/>.
		/// </summary>
		/// <param name="book"><see cref="C1XLBook"/> owner.</param>
		internal XLSheet(C1XLBook book)
		{
			if (book == null)
				throw new ArgumentException(Messages.InvalidSheetConstructorBook);
			Workbook = book;

			SheetName = XLSheet.GenerateSheetName(book);
			Initialize();
		}

		internal XLSheet(C1XLBook book, BiffReader reader)
		{
			if (book == null)
				throw new ArgumentException(Messages.InvalidSheetConstructorBook);
			Workbook = book;

			StreamOffset = reader.ReadUInt32();
			HiddenState = reader.ReadByte();
			SheetKind = reader.ReadByte();
			SheetName = reader.ReadShortString(true);
			Initialize();
		}

		private void Initialize()
		{
			DefaultColumnWidthValue = (ushort)Math.Round(245760f / Workbook.TwipsPerChar);
			RowHeightDefault = StandardRowHeight;
			ZoomScale = 100;
			SheetKind = 0;
			GridColorIndex = 64;
			TabColorValue = System.Drawing.Color.Empty;

			RowCollection = new XLRowCollection(this);
			ColumnCollection = new XLColumnCollection(this);
			MergedCellCollection = new XLCellRangeCollection(this, false);
			SelectedCellRanges = new XLCellRangeCollection(this, true);
			CommentCollection = new XLCommentCollection(this);

			FormatWriter = new ReferenceScanner(this);
			ViewWriter = new SheetViewWriter(this);
			ConditionalFormattings = new XLConditionalFormattingCollection(this);
			DataValidations = new XLDataValidationCollection(this);
			ShapeItems = new ShapeCollection(this);

			// Select one cell
			XLCellRange cr = new XLCellRange(this, 0, 0, 0, 0);
			SelectedCellRanges.Add(cr);
		}

		/// <summary>
		/// Get default row height for given compatibility mode.
		/// </summary>
		/// <param name="mode">Compatibility mode.</param>
		/// <returns>Default row height.</returns>
		public static short GetDefaultRowHeight(CompatibilityMode mode)
		{
			switch (mode)
			{
				case CompatibilityMode.Excel2003:
					return 0xFF;
				case CompatibilityMode.Excel2007:
					return 0x122;
			}
			return 0xFA;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public XLSheet Clone()
		{
			XLSheet result = CloneForBook(Workbook);
			result.Workbook = null;
			return result;
		}

		internal XLSheet CloneForBook(C1XLBook ownerBook)
		{
			XLSheet result = (XLSheet)MemberwiseClone();
			result.Workbook = ownerBook;
			result.RowCollection = Rows.CopyToSheet(result);
			result.ColumnCollection = Columns.CopyToSheet(result);
			result.MergedCellCollection = MergedCells.CopyForSheet(result);
			int activeIndex = Workbook.Sheets.IndexOf(this);
			foreach (XLCellRange item in result.MergedCellCollection)
			{
				if (item.SheetFrom == activeIndex)
					item.SheetFrom = 0;
				if (item.SheetTo == activeIndex)
					item.SheetTo = 0;
			}
			result.CommentCollection = Comments.CloneForSheet(result);
			if (PrintSettings != null)
			{
				result.SheetPrintSettings = PrintSettings.Clone();
			}
			result.ConditionalFormattings = ConditionalFormattings.CloneFor(result);
			result.DataValidations = DataValidations.CloneForSheet(result);

			result.ShapeItems = ShapeItems.CloneForSheet(result);
			if (OpaqueRecords != null)
				result.OpaqueRecords = (RecordList)OpaqueRecords.Clone();
			return result;
		}

		/// <summary>
		/// Gets a <see cref="C1XLBook"/> to which the sheet belongs.
		/// </summary>
		public C1XLBook Book
		{
			get { return Workbook; }
		}

		/// <summary>
		/// Gets or sets the name of the sheet.
		/// </summary>
		public string Name
		{
			get
			{
				return SheetName;
			}
			set
			{
				if (SheetName == value)
					return;
				if (value == null || value.Length == 0
					|| value.Length > 31
					|| value.IndexOfAny(_sheetNameBadChars) > -1)
					throw new ArgumentException(Messages.InvalidSheetName);
				if (Workbook != null && Workbook.Sheets.Contains(value) &&
					!object.ReferenceEquals(Workbook.Sheets[value], this))
					throw new ArgumentException(Messages.SheetNameInUse);
				SheetName = value;
			}
		}

		/// <summary>
		/// Gets or sets the code name of the sheet.
		/// Setting <see cref="XLSheet.Name"/> to same value you can reset <see cref="XLSheet.CodeName"/> to
		/// default value.
		/// </summary>
		public string CodeName
		{
			get
			{
				if (!string.IsNullOrEmpty(CodeNameOverride))
					return CodeNameOverride;
				return Name;
			}
			set
			{
				if (SheetName == value)
				{
					CodeNameOverride = null;
					return;
				}

				CodeNameOverride = value;
			}
		}

		/// <summary>
		/// Gets/Sets background bitmap for this sheet.
		/// </summary>
		[CLSCompliant(false)]
		public GcBitmap Background
		{
			get { return _imageFile; }
			set { _imageFile = value; }
		}

		/// <summary>
		/// Gets a collection of rows that belong to this sheet.
		/// </summary>
		public XLRowCollection Rows
		{
			get { return RowCollection; }
		}

		/// <summary>
		/// Gets a collection of columns that belong to this sheet.
		/// </summary>
		public XLColumnCollection Columns
		{
			get { return ColumnCollection; }
		}

		/// <summary>
		/// Gets a collection of merged cells ranges that belong to this sheet.
		/// </summary>
		public XLCellRangeCollection MergedCells
		{
			get { return MergedCellCollection; }
		}

		/// <summary>
		/// Gets a collection of selected cells ranges.
		/// </summary>
		public XLCellRangeCollection SelectedCells
		{
			get { return SelectedCellRanges; }
		}

		/// <summary>
		/// Returns a collection of comments for cells in this sheet.
		/// </summary>
		public XLCommentCollection Comments
		{
			get { return CommentCollection; }
		}

		/// <summary>
		/// Gets or sets the default row height (measured in point size).
		/// </summary>
		public int DefaultRowHeight
		{
			get
			{
				return RowHeightDefault;
			}
			set
			{
				if (value < 0)
					value = 0;
				if (value > 0x0000FFFF)
					value = 0x0000FFFF;
				if (RowHeightOptions == 0)
					RowHeightOptions = 0x000D;
				RowHeightDefault = (ushort)value;
			}
		}

		/// <summary>
		/// Gets or sets the default column width measured as the number of characters of the maximum 
		/// digit width of the numbers 0, 1, 2, ..., 9 as rendered in the normal style's font.
		/// </summary>
		public int DefaultColumnWidth
		{
			get
			{
				int res = (int)Math.Round(DefaultColumnWidthValue * Book.TwipsPerChar / 256f, 0);
				return res;
			}
			set
			{
				value = (int)Math.Round(value * 256f / Book.TwipsPerChar, 0);
				if (value < 0)
					value = 0;
				if (value > 0x0000FFFF)
					value = 0x0000FFFF;
				DefaultColumnWidthValue = (ushort)value;
			}
		}

		internal bool HasDefaultColumnWidth
		{
			get
			{
				return Math.Round((float)DefaultColumnWidthValue * (float)Workbook.TwipsPerChar / 256f / 120f) == 8d;
			}
		}

		/// <summary>
		/// Gets the <see cref="XLCell"/> at the specified indices.
		/// </summary>
		/// <param name="rowIndex">The row index. (0-based)</param>
		/// <param name="colIndex">The column index. (0-based)</param>
		/// <returns></returns>
		public XLCell this[int rowIndex, int colIndex]
		{
			get
			{
				var needReset = false;
				if (Workbook != null)
				{
					needReset = Workbook.isLoadingValue;
					Workbook.isLoadingValue = true;
				}
				while (RowCollection.Count <= rowIndex)
					RowCollection.Add();
				while (ColumnCollection.Count <= colIndex)
					ColumnCollection.Add();
				var row = RowCollection[rowIndex];
				if (row.cells == null)
					row.cells = new List<XLCell>();
				List<XLCell> _list = row.cells;
				while (_list.Count <= colIndex)
					_list.Add(null);
				var result = _list[colIndex];
				if (result == null)
				{
					_list[colIndex] = result = new XLCell();
				}
				if (Workbook != null)
					Workbook.isLoadingValue = needReset;
				return result;
			}
		}

		/// <summary>
		/// Gets the <see cref="XLCell"/> at the specified indices.
		/// </summary>
		/// <param name="rowIndex">The row index. (0-based)</param>
		/// <param name="colIndex">The column index. (0-based)</param>
		/// <returns></returns>
		public XLCell GetCell(int rowIndex, int colIndex)
		{
			if (rowIndex >= RowCollection.Count || colIndex >= ColumnCollection.Count)
				return null;

			XLRow row = RowCollection[rowIndex];
			if (row == null || row.cells == null || colIndex >= row.cells.Count)
				return null;
			return row.cells[colIndex];
		}

		/// <summary>
		/// Returns the formatted text that was specified for a cell or a blank string if the cell is not formatted.
		/// </summary>
		/// <param name="rowIndex">The row index of the cell to retrieve the formatted text from. (0-based)</param>
		/// <param name="colIndex">The column index of the cell to retrieve the formatted text from. (0-based)</param>
		/// <returns>A string containing the formatted data in the specified cell, or an empty string if the cell is not formatted.</returns>
		public string GetFormattedText(int rowIndex, int colIndex)
		{
			XLCell cell = this.GetCell(rowIndex, colIndex);
			if (cell == null)
				return string.Empty;

			XLStyle style = cell.Style;
			object value = cell.Value;
			string result = string.Empty;

			string format = style?.Format;
			if (!string.IsNullOrEmpty(format))
			{
				format = XLStyle.FormatXLToDotNet(format);

				if (style.IsDateFormat)
				{
					if (value is float || value is double)
					{
						try
						{
							value = XLCell.ConvertFromOADate((double)value,
								Workbook != null ? Workbook.iterationEnabled : false);
						}
						catch
						{
							// not a valid date
						}
					}
				}
			}

			if (value is byte || value is sbyte ||
				value is short || value is ushort ||
				value is int || value is uint ||
				value is long || value is ulong ||
				value is float || value is double || value is decimal)
			{
				if (value is float)
					value = Convert.ToDecimal(value);
				result = Convert.ToDouble(value).ToString(format);
			}
			else if (value is DateTime)
			{
				result = ((DateTime) value).ToString(format);
			}
			else if (value is bool)
			{
				bool b = (bool) value;
				result = b ? "TRUE" : "FALSE";
			}
			else
			{
				Exception exErr = value as Exception;
				if (exErr != null)
				{
					result = XLCell.ErrorFromCode(XLCell.ErrorToCode(exErr)).Message;
				}
				else if (value is string || value is StringBuilder || value is Enum || value is char)
				{
					result = value.ToString();
				}
			}
			return result;
		}

		/// <summary>
		/// Gets or sets a value that indicates whether the sheet is being protected (read-only).
		/// </summary>
		/// <remarks>
		/// This property affects only on initial load as it is for Excel interface.
		/// It does not actually protect the sheet, data in the sheet is still writable.
		/// </remarks>
		public bool Locked
		{
			get
			{
				return IsLocked;
			}
			set
			{
				IsLocked = value;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the sheet is visible to the user.
		/// </summary>
		public bool Visible
		{
			get
			{
				return HiddenState == 0;
			}
			set
			{
				HiddenState = (byte)(value ? 0 : 1);
			}
		}

		/// <summary>
		/// Gets or sets value indicates whether gridlines are shown on sheet.
		/// </summary>
		public bool ShowGridLines
		{
			get
			{
				return !HideGridLines;
			}
			set
			{
				HideGridLines = !value;
			}
		}

		/// <summary>
		/// Gets or sets value indicates whether column and row headers (the letter and number headings)
		/// are shown on sheet.
		/// </summary>
		public bool ShowHeaders
		{
			get
			{
				return !HideHeaders;
			}
			set
			{
				HideHeaders = !value;
			}
		}

		/// <summary>
		/// Gets or sets value indicates whether sheet is shown in page break view.
		/// </summary>
		[System.Obsolete]
		public bool PageBreakPreview
		{
			get
			{
				return ViewLayoutMode == ViewLayout.PageBreakPreview;
			}
			set
			{
				ViewLayoutMode = value ? ViewLayout.PageBreakPreview : ViewLayout.Normal;
			}
		}

		/// <summary>
		/// Gets or sets <see cref="ViewLayout"/> of the sheet.
		/// </summary>
		public ViewLayout ViewLayout
		{
			get
			{
				return ViewLayoutMode;
			}
			set
			{
				ViewLayoutMode = value;
			}
		}

		/// <summary>
		/// Gets or sets value indicates whether zero values are shown in cells.
		/// </summary>
		public bool ShowZeros
		{
			get
			{
				return !HideZeros;
			}
			set
			{
				HideZeros = !value;
			}
		}

		/// <summary>
		/// Gets or sets the scaling factor to use for the page break view.
		/// </summary>
		public int Scale
		{
			get
			{
				return ZoomScale;
			}
			set
			{
				ZoomScale = Math.Max(10, Math.Min(value, 400));
			}
		}

		/// <summary>
		/// Gets or sets the scaling factor to use for the normal view.
		/// </summary>
		public int ScaleNormal
		{
			get
			{
				if (NormalZoomScale > 0)
					return NormalZoomScale;
				return ZoomScale;
			}
			set
			{
				NormalZoomScale = Math.Max(10, Math.Min(value, 400));
				if (NormalZoomScale != 100 && ViewLayoutMode == ViewLayout.Normal)
				{
					ViewLayoutMode = ViewLayout.PageLayout;
					if (ZoomScale == 100)
						ZoomScale = NormalZoomScale;
				}
			}
		}

		/// <summary>
		/// Gets or sets the color of the gridlines.
		/// </summary>
		public System.Drawing.Color GridColor
		{
			get
			{
				if (GridColorIndex != 0)
					return XLStyle.ColorFromIndex(GridColorIndex);
				return System.Drawing.Color.Transparent;
			}
			set
			{
				GridColorIndex = value.A != 255 ? (short)0 : (Book != null ? Book.PaletteIndexFromColor(value) : XLStyle.IndexFromColor(value));
			}
		}

		/// <summary>
		/// Gets or sets the color of the sheet tab.
		/// </summary>
		public System.Drawing.Color TabColor
		{
			get
			{
				if (TabColorValue != Color.Empty)
					return TabColorValue;
				return System.Drawing.Color.Transparent;
			}
			set
			{
				TabColorValue = value;
			}
		}

		/// <summary>
		/// Gets object that provides print setup information for the sheet.
		/// </summary>
		public XLPrintSettings PrintSettings
		{
			get
			{
				if (SheetPrintSettings == null)
					SheetPrintSettings = new XLPrintSettings();
				return SheetPrintSettings;
			}
			set
			{
				SheetPrintSettings = value;
			}
		}

		/// <summary>
		/// Gets collection of drawing objects for the sheet.
		/// </summary>
		public ShapeCollection Shapes
		{
			get { return ShapeItems; }
		}

		/// <summary>
		/// Gets a value indicating whether the found outline summary rows appear below detail rows.
		/// </summary>
		[Obsolete]
		public bool TotalsBelowData
		{
			get
			{
				return RowMaxLevel > 0 || ColumnMaxLevel > 0;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the found outline summary rows appear below detail rows.
		/// </summary>
		public bool OutlinesBelow
		{
			get
			{
				return PrintSettings.NeedsRefresh;
			}
			set
			{
				PrintSettings.NeedsRefresh = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the output of outline summary columns is on the right side.
		/// </summary>
		public bool OutlinesRight
		{
			get
			{
				return PrintSettings.NeedsRepaginate;
			}
			set
			{
				PrintSettings.NeedsRepaginate = value;
			}
		}

		/// <summary>
		/// Gets the deepest level of outline of the sheet.
		/// </summary>
		public int MaxOutlineLevel
		{
			get
			{
				return Math.Max(RowMaxLevel, ColumnMaxLevel);
			}
		}

		/// <summary>
		/// Gets the deepest outline level of rows in the sheet.
		/// </summary>
		public int RowMaxLevel
		{
			get
			{
				int level = 0;
				for (int i = 0; i < RowCollection.Count; i++)
				{
					level = Math.Max(level, RowCollection[i].OutlineLevel);
				}
				return level;
			}
		}

		/// <summary>
		/// Gets the deepest outline level of columns in the sheet.
		/// </summary>
		public int ColumnMaxLevel
		{
			get
			{
				int level = 0;
				for (int i = 0; i < ColumnCollection.Count; i++)
				{
					level = Math.Max(level, ColumnCollection[i].OutlineLevel);
				}
				return level;
			}
		}

		/// <summary>
		/// Gets a collection of conditional formattings for the sheet.
		/// </summary>
		public XLConditionalFormattingCollection ConditionalFormattings { get; private set; }

		/// <summary>
		/// Gets a collection of data validations for the sheet.
		/// </summary>
		public XLDataValidationCollection DataValidations { get; private set; }

		/// <summary>
		/// Copies cell formula from given location to new location and adjust relative references.
		/// </summary>
		/// <param name="rowFrom">Row from index (0-based).</param>
		/// <param name="colFrom">Column from index (0-based).</param>
		/// <param name="rowTo">Row to index (0-based).</param>
		/// <param name="colTo">Column to index (0-based).</param>
		public void CopyFormula(int rowFrom, int colFrom, int rowTo, int colTo)
		{
			if (rowFrom == rowTo && colFrom == colTo)
			{
				return;
			}

			XLCell cell = GetCell(rowFrom, colFrom);
			if (cell == null || cell.FormulaRecord == null)
				return;

			int dy = rowTo - rowFrom;
			int dx = colTo - colFrom;
			CellFormula formula = cell.FormulaRecord.Clone(Book);
			if (!formula._isParsed)
			{
				formula._formulaString = cell.FormulaRecord._formulaString;
			}

			foreach (FormulaToken t in formula._tokens)
			{
				if (t is Ref3dToken)
				{
					if (t is Area3dToken)
					{
						if (((Area3dToken)t).ReferenceTypeColumnTo == XLReferenceType.Relative)
							((Area3dToken)t).ColumnTo += dx;
						if (((Area3dToken)t).ReferenceTypeRowTo == XLReferenceType.Relative)
							((Area3dToken)t).RowIndexTo += dy;
					}
					if (((Ref3dToken)t).ReferenceTypeColumn == XLReferenceType.Relative)
						((Ref3dToken)t).Column += dx;
					if (((Ref3dToken)t).ReferenceTypeRow == XLReferenceType.Relative)
						((Ref3dToken)t).RowIndex += dy;
				}
				else if (t is ReferenceToken)
				{
					if (t is AreaToken)
					{
						if (((AreaToken)t).Book == XLReferenceType.Relative)
							((AreaToken)t).ChildrenSize += dx;
						if (((AreaToken)t).ValueClass == XLReferenceType.Relative)
							((AreaToken)t).Children += dy;
					}
					if (((ReferenceToken)t).Book == XLReferenceType.Relative)
						((ReferenceToken)t).ChildrenSize += dx;
					if (((ReferenceToken)t).ValueClass == XLReferenceType.Relative)
						((ReferenceToken)t).Children += dy;
				}
			}
			this[rowTo, colTo].Formula = formula._formulaString;
		}

		/// <summary>
		/// Loads a XLS/XLT file into the sheet. Original sheet content is cleared.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="last">Whether this is the last sheet to be loaded.</param>
		public void Load(string fileName, bool last)
		{
			if (Book == null || !Book.isLoadingValue)
				throw new FormatException(Messages.WorkbookMustBeLoadedFirst);

			if (StreamOffset != 0)
			{
				FileInfo fi = new FileInfo(fileName);
				using (var compoundFile = new CompoundFile(fileName))
				{
					using (var stream = compoundFile.Entries["Workbook"].Content)
					{
						ReadBiffRecords(stream, fi.Length);
					}
				}
			}
			else
			{
				using (BookLoader loader = new BookLoader(Book))
				{
					loader.ReadSheetFromFile(fileName, Book.Sheets.IndexOf(this));
				}
			}
			if (last)
				Book.EndLoad();

		}

		/// <summary>
		/// Loads a XLS/XLT stream into the sheet.
		/// </summary>
		/// <param name="stream">The file stream.</param>
		/// <param name="last">Whether this is the last sheet to be loaded.</param>
		public void Load(Stream stream, bool last)
		{
			if (Book == null || !Book.isLoadingValue)
				throw new FormatException(Messages.WorkbookMustBeLoadedFirst);

			if (StreamOffset != 0)
			{
				using (var compoundFile = new CompoundFile(stream))
				{
					using (var stm = compoundFile.Entries["Workbook"].Content)
					{
						ReadBiffRecords(stm, stream.Length);
					}
				}
			}
			else
			{
				using (BookLoader loader = new BookLoader(Book))
				{
					loader.ReadSheetFromStream(stream, Book.Sheets.IndexOf(this));
				}
			}
			if (last)
				Book.EndLoad();
		}

		/// <summary>
		/// Asynchronously loads data from file into the sheet. 
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <remarks>When loading big sheets this method can be used during UI operations to avoid hanging the UI.</remarks>
		/// <returns>The task object representing asynchronous operation.</returns>
		public async Task LoadCsvAsync(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				await LoadCsvAsync(stream);
		}

		/// <summary>
		/// Asynchronously loads an CSV file into the sheet.
		/// </summary>
		/// <param name="stream">Stream object containing CSV file.</param>
		/// <remarks>This method is helpful when loading big sheets during UI operations to avoid hanging the UI.</remarks>
		/// <returns>The task object representing asynchronous operation.</returns>
		public async Task LoadCsvAsync(Stream stream) 
		{
			Encoding encoding = this.ChekEncodingBom(stream);
			using (StreamReader reader = new StreamReader(stream, encoding))
			{
				int rowIndex = 0;
				int columnIndex = 0;
				StringBuilder stringBuilder = new StringBuilder();
				bool needSniff = this.CheckListSeparatorNeedSniff(out string separator);
				bool gonnaIgnoreFirstChar = false;
				while (reader.Peek() >= 0)
				{
					string str = await reader.ReadLineAsync();
					if (needSniff && rowIndex == 0 && str.Length > 0)
						this.SniffListSeparator(str,ref separator);
					if (Workbook.HasProgressHandler)
						Workbook.ReportProgress(100f * stream.Position / stream.Length);
					for (int i = 0; i < str.Length; ++i)
					{
						char ch = str[i];
						if (ch == '"' && !gonnaIgnoreFirstChar && stringBuilder.Length == 0)
						{
							gonnaIgnoreFirstChar = true;
						}
						else
						{
							if (ch == '"' & gonnaIgnoreFirstChar)
							{
								if (i + 1 < str.Length)
								{
									ch = str[i + 1];
									if (ch == separator[0])
										gonnaIgnoreFirstChar = false;
									++i;
								}
								else
								{
									gonnaIgnoreFirstChar = false;
									break;
								}
							}
							if (ch == separator[0] && !gonnaIgnoreFirstChar)
							{
								if (stringBuilder.Length > 0)
								{
									this.FillCsvTextCell(rowIndex,columnIndex, stringBuilder.ToString());
									stringBuilder.Remove(0, stringBuilder.Length);
								}
								++columnIndex;
							}
							else
								stringBuilder.Append(ch);
						}
					}
					if (gonnaIgnoreFirstChar)
						stringBuilder.AppendLine();
					else
					{
						if (stringBuilder.Length > 0)
						{
							this.FillCsvTextCell(rowIndex,columnIndex, stringBuilder.ToString());
							stringBuilder.Remove(0, stringBuilder.Length);
						}
						columnIndex = 0;
						++rowIndex;
					}
				}
			}
		}

		/// <summary>
		/// Loads a CSV file into the sheet. Original sheet content is cleared.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public void LoadCsv(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				LoadCsv(stream);
		}

		/// <summary>
		/// Loads an CSV file into the sheet.
		/// </summary>
		/// <param name="stream">Stream object containing CSV file.</param>
		public void LoadCsv(Stream stream)
		{
			Encoding encoding = this.ChekEncodingBom(stream);
			using (StreamReader reader = new StreamReader(stream, encoding))
			{
				int rowIndex = 0;
				int columnIndex = 0;
				StringBuilder stringBuilder = new StringBuilder();
				bool needSniff = this.CheckListSeparatorNeedSniff(out string separator);
				bool gonnaIgnoreFirstChar = false;
				while (reader.Peek() >= 0)
				{
					string str = reader.ReadLine();
					if (needSniff && rowIndex == 0 && str.Length > 0)
						this.SniffListSeparator(str, ref separator);
					if (Workbook.HasProgressHandler)
						Workbook.ReportProgress(100f * stream.Position / stream.Length);
					for (int i = 0; i < str.Length; ++i)
					{
						char ch = str[i];
						if (ch == '"' && !gonnaIgnoreFirstChar && stringBuilder.Length == 0)
						{
							gonnaIgnoreFirstChar = true;
						}
						else
						{
							if (ch == '"' & gonnaIgnoreFirstChar)
							{
								if (i + 1 < str.Length)
								{
									ch = str[i + 1];
									if (ch == separator[0])
										gonnaIgnoreFirstChar = false;
									++i;
								}
								else
								{
									gonnaIgnoreFirstChar = false;
									break;
								}
							}
							if (ch == separator[0] && !gonnaIgnoreFirstChar)
							{
								if (stringBuilder.Length > 0)
								{
									this.FillCsvTextCell(rowIndex, columnIndex, stringBuilder.ToString());
									stringBuilder.Remove(0, stringBuilder.Length);
								}
								++columnIndex;
							}
							else
								stringBuilder.Append(ch);
						}
					}
					if (gonnaIgnoreFirstChar)
						stringBuilder.AppendLine();
					else
					{
						if (stringBuilder.Length > 0)
						{
							this.FillCsvTextCell(rowIndex, columnIndex, stringBuilder.ToString());
							stringBuilder.Remove(0, stringBuilder.Length);
						}
						columnIndex = 0;
						++rowIndex;
					}
				}
			}
		}

		private bool CheckListSeparatorNeedSniff(out string separator)
		{
			if (this.Workbook == null || string.IsNullOrEmpty(this.Workbook.listSeparatorValue))
			{
				separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
				return true;
			}
			separator = this.Workbook.ListSeparator;
			return false;
		}

		private void SniffListSeparator(string str, ref string listSeparator)
		{
			int priorityNum = 1;
			bool isCaptureString = false;
			Dictionary<char, int> dictionary = new Dictionary<char, int>();
			foreach (char key in str)
			{
				if (key == '"')
					isCaptureString = !isCaptureString;
				if (!isCaptureString && (key == '\t' || key == ',' ||
										 key == ':' || key == ';' ||
										 key == '|' || key == '~'))
				{
					if (!dictionary.ContainsKey(key))
						dictionary.Add(key, 1);
					else
						++dictionary[key];
				}
			}
			foreach (char key in dictionary.Keys)
			{
				if (dictionary[key] > priorityNum)
				{
					listSeparator = new string(key, 1);
					priorityNum = dictionary[key];
				}
			}
			this.Workbook.ListSeparator = listSeparator;
		}

		private void FillCsvTextCell(int rowIndex, int columnIndex, string str)
		{
			if (string.IsNullOrEmpty(str))
				return;
			XLCell cell = this[rowIndex, columnIndex];
			if (str.Contains(Environment.NewLine))
			{
				XLStyle xlStyle = cell.Style;
				if (xlStyle == null)
					xlStyle = new XLStyle(this.Book);
				xlStyle.WordWrap = true;
				cell.Style = xlStyle;
			}
			cell.Value = (object)str;
		}

		private Encoding ChekEncodingBom(Stream stream)
		{
			if (stream.CanSeek)
			{
				byte[] buffer = new byte[4];
				StreamHelper.ReadFully(stream, buffer, 0, 4);
				stream.Position = 0L;
				if (buffer[0] == (byte)239 && buffer[1] == (byte)187 && buffer[2] == (byte)191)
					return Encoding.UTF8;
				if (buffer[0] == (byte)43 && buffer[1] == (byte)47 && buffer[2] == (byte)118)
					return Encoding.UTF7;
				if (buffer[0] == byte.MaxValue && buffer[1] == (byte)254 || buffer[0] == (byte)254 && buffer[1] == byte.MaxValue)
					return Encoding.Unicode;
			}
			return Encoding.Default;
		}

		/// <summary>
		/// Asynchronously saves sheet to CSV file. 
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <remarks>When saving big sheets this method can be used during UI operations to avoid hanging the UI.</remarks>
		/// <returns>The task object representing asynchronous operation.</returns>
		public async Task SaveCsvAsync(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				await SaveCsvAsync(stream);
		}

		/// <summary>
		/// Asynchronously saves sheet to a CSV stream.
		/// </summary>
		/// <param name="stream">Stream object to which CSV file should be written.</param>
		/// <remarks>When saving big sheets this method can be used during UI operations to avoid hanging the UI.</remarks>
		/// <returns>The task object representing asynchronous operation.</returns>
		public async Task SaveCsvAsync(Stream stream)
		{
			bool useUtf8 = this.CheckUseUtf8Encodeing();
			string separator = Workbook != null ? Workbook.ListSeparator : CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			using (StreamWriter s = new StreamWriter(stream, useUtf8 ? Encoding.UTF8 : Encoding.Default))
			{
				for (int r = 0; r < Rows.Count; r++)
				{
					if (Workbook.HasProgressHandler)
						Workbook.ReportProgress(1f + 99f * r / Rows.Count);
					if (r > 0)
					{
						await s.WriteLineAsync();
					}
					for (int c = 0; c < Columns.Count; c++)
					{
						if (c > 0)
						{
							await s.WriteAsync(separator);
						}
						var value = GetFormattedText(r, c);
						if (value.Contains(separator) ||
							value.Contains("\""))
						{
							await s.WriteAsync("\"" + value.Replace("\"", "\"\"") + "\"");
						}
						else
						{
							await s.WriteAsync(value);
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves sheet to CSV file. 
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public void SaveCsv(string fileName)
		{
			using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
				SaveCsv(stream);
		}

		/// <summary>
		/// Saves sheet to a CSV stream.
		/// </summary>
		/// <param name="stream">Stream object to which CSV file should be written.</param>
		public void SaveCsv(Stream stream)
		{
			bool useUtf8 = this.CheckUseUtf8Encodeing();
			string separator = Workbook != null ? Workbook.ListSeparator : CultureInfo.CurrentCulture.TextInfo.ListSeparator;
			using (StreamWriter s = new StreamWriter(stream, useUtf8 ? Encoding.UTF8 : Encoding.Default))
			{
				for (int r = 0; r < Rows.Count; r++)
				{
					if (Workbook.HasProgressHandler)
						Workbook.ReportProgress(1f + 99f * r / Rows.Count);
					if (r > 0)
					{
						s.WriteLine();
					}
					for (int c = 0; c < Columns.Count; c++)
					{
						if (c > 0)
						{
							s.Write(separator);
						}
						var value = GetFormattedText(r, c);
						if (value.Contains(separator) ||
							value.Contains("\""))
						{
							s.Write('"');
							s.Write(value.Replace("\"", "\"\""));
							s.Write('"');
						}
						else
						{
							s.Write(value);
						}
					}
				}
			}
		}

		private bool CheckUseUtf8Encodeing()
		{
			if (Workbook != null && Workbook.UseDefaultCsvEncoding)
				return false;
			for (int r = 0; r < Rows.Count; r++)
			for (int c = 0; c < Columns.Count; c++)
			{
				var value = GetFormattedText(r, c);
				for (int i = 0; i < value.Length; i++)
				{
					if (value[i] > byte.MaxValue)
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Get data of range to repeat print feature which declared when excel load or when call SetRangeToRepeat method before.
		/// </summary>
		/// <param name="rowFrom">When return, contains 0-based index of row from.</param>
		/// <param name="rowTo">When return, contains 0-based index of row to.</param>
		/// <param name="colFrom">When return, contains 0-based index of column from.</param>
		/// <param name="colTo">When return, contains 0-based index of row to.</param>
		/// <returns></returns>
		public bool GetRangeToRepeat(out int rowFrom, out int rowTo, out int colFrom, out int colTo)
		{
			bool result = false;
			C1XLBook book = Book;

			rowFrom = rowTo = colFrom = colTo = -1;

			if (book != null)
			{
				foreach (XLNamedRange xlnr in book.NamedRanges)
				{
					if (xlnr.IsBuiltInName && xlnr._builtInc == 7)
					{
						foreach (XLCellRange xlcr in xlnr.CellRanges)
						{
							IReadOnlyList<XLSheet> xlSheets = xlcr.Sheets;
							if (xlSheets.Count == 1 && object.ReferenceEquals(xlSheets[0], this))
							{
								// rows
								int column_to = xlcr.ColumnTo < 0 ? book.MaxColumnCount - 1 : xlcr.ColumnTo;
								if (xlcr.ColumnFrom == 0 && column_to == book.MaxColumnCount - 1)
								{
									rowFrom = xlcr.RowFrom;
									rowTo = xlcr.RowTo;
									result = true;
								}

								// cols
								int rowTo2 = xlcr.RowTo < 0 ? book.MaxRowCount - 1 : xlcr.RowTo;
								if (xlcr.RowFrom == 0 && rowTo2 == book.MaxRowCount - 1)
								{
									colFrom = xlcr.ColumnFrom;
									colTo = xlcr.ColumnTo;
									result = true;
								}
							}
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Set a range to repeat on all pages when printing this sheet using the repeat rows or repeat columns feature.
		/// </summary>
		/// <param name="rowFrom">0-based index of row from.</param>
		/// <param name="rowTo">0-based index of row to.</param>
		/// <param name="colFrom">0-based index of column from.</param>
		/// <param name="colTo">0-based index of row to.</param>
		public void SetRangeToRepeat(int rowFrom, int rowTo, int colFrom = -1, int colTo = -1)
		{
			C1XLBook book = Book;
			if (book == null)
				return;

			// order
			if (rowTo < rowFrom)
			{
				int swap = rowTo;
				rowTo = rowFrom;
				rowFrom = swap;
			}
			if (colTo < colFrom)
			{
				int swap = colTo;
				colTo = colFrom;
				colFrom = swap;
			}

			int rowFrom0, rowTo0, colFrom0, colTo0;
			if (GetRangeToRepeat(out rowFrom0, out rowTo0, out colFrom0, out colTo0))
			{
				if (rowFrom0 == rowFrom && rowTo0 == rowTo && colFrom0 == colFrom && colTo0 == colTo)
					return;

				RemoveRangeToRepeat();
			}

			List<XLCellRange> xlcrs = new List<XLCellRange>();
			if (rowFrom >= 0 && rowTo >= 0)
			{
				xlcrs.Add(new XLCellRange(this, rowFrom, rowTo, 0, book.MaxColumnCount - 1));
			}
			if (colFrom >= 0 && colTo >= 0)
			{
				xlcrs.Add(new XLCellRange(this, 0, book.MaxRowCount - 1, colFrom, colTo));
			}

			if (xlcrs.Count > 0)
			{
				XLNamedRange xlnr = new XLNamedRange(book, "Print_Titles", xlcrs.ToArray());
				xlnr._localSheetIndex = 1 + book.Sheets.IndexOf(this);
				book.NamedRanges.Add(xlnr);
			}
		}

		private void RemoveRangeToRepeat()
		{
			C1XLBook book = Book;
			foreach (XLNamedRange xlnr in book.NamedRanges)
			{
				if (xlnr.IsBuiltInName && xlnr._builtInc == 7)
				{
					foreach (XLCellRange xlcr in xlnr.CellRanges)
					{
						IReadOnlyList<XLSheet> xlSheets = xlcr.Sheets;
						if (xlSheets.Count == 1 && object.ReferenceEquals(xlSheets[0], this))
						{
							book.NamedRanges.Remove(xlnr);
							return;
						}
					}
				}
			}
		}

		internal bool HasPrintColumnTitles
		{
			get
			{
				return PrintColumnTitleCount > 0;
			}
		}

		internal int PrintColumnTitleCount
		{
			get
			{
				int row = 0;
				row += PrintSettings.PictureCount;
				return row;
			}
		}

		private void OnReadProgress(object sender, StreamProgressEventArgs e)
		{
			Workbook.ReportProgress(1f + 100L * e.Position / (1f + e.Length));
		}

		internal static string GenerateSheetName(C1XLBook book)
		{
			int i = book.Sheets.Count;
			while (true)
			{
				string sheetName = string.Format("Sheet{0}", i + 1);
				if (!book.Sheets.Contains(sheetName))
					return sheetName;
				++i;
			}
		}

		internal bool IsNormalSheet
		{
			get
			{
				return SheetKind == 0;
			}
		}

		internal string FormulaText { get; set; }

		internal BofType ReadSheetHeader(Stream stream)
		{
			stream.Position = StreamOffset;
			BiffReader reader = new BiffReader(stream, -1L);
			reader.ReadRecord();
			if (reader.RecordType == BiffRecordType.Bof)
			{
				BiffBofRecord bof = new BiffBofRecord(reader);
				if (bof.IsBiff8)
				{
					return bof.SubstreamType;
				}
			}
			return default(BofType);
		}

		internal void ReadBiffRecords(Stream stream, long fileLength)
		{
			bool doSyncOption = false;
			OpaqueRecords = null;
			stream.Position = StreamOffset;
			BiffReader reader = new BiffReader(stream, fileLength);
			reader.ReadRecord();
			if (reader.RecordType != BiffRecordType.Bof)
				C1XLBook.ThrowFormatError(Messages.InvalidFileFormat);
			BiffBofRecord bof = new BiffBofRecord(reader);
			if (!bof.IsBiff8 || bof.SubstreamType != BofType.Worksheet)
				C1XLBook.ThrowFormatError(Messages.InvalidFileFormat);
			if (Workbook.HasProgressHandler)
				reader.Progress += new ExpressionEventHandler(OnReadProgress);
			while (true)
			{
				reader.ReadRecord();
				if (reader.RecordType == BiffRecordType.Eof || (UInt16)reader.RecordType == 0x0000)
					break;
				switch (reader.RecordType)
				{
					case BiffRecordType.DefaultRowHeight:
						RowHeightOptions = reader.ReadUInt16();
						RowHeightDefault = reader.ReadUInt16();
						break;
					case BiffRecordType.DefColWidth:
						DefaultColumnWidthValue = (ushort)Math.Round(reader.ReadUInt16() * 256 * 120f / Workbook.TwipsPerChar);
						break;
					case BiffRecordType.StandardWidth:
						DefaultColumnWidthValue = reader.ReadUInt16();
						break;
					case BiffRecordType.ColInfo:
						Columns.ReadColumnRecord(reader);
						break;
					case BiffRecordType.Row:
						Rows.ReadRowRecord(reader);
						break;
					case BiffRecordType.CalcMode:
						Book.CalculationMode = (CalculationMode)reader.ReadInt16();
						break;
					case BiffRecordType.RefMode:
						if (reader.ReadInt16() == 0)
							Book.ReferenceMode = XLReferenceMode.R1C1;
						else
							Book.ReferenceMode = XLReferenceMode.A1;
						break;
					case BiffRecordType.Formula:
					case BiffRecordType.LabelSst:
					case BiffRecordType.MulRk:
					case BiffRecordType.MulBlank:
					case BiffRecordType.Blank:
					case BiffRecordType.Number:
					case BiffRecordType.Label:
					case BiffRecordType.BoolErr:
					case BiffRecordType.Rk:
						XLCell.ReadCellRecord(this, reader);
						break;
					case BiffRecordType.Header:
					case BiffRecordType.Footer:
					case BiffRecordType.LeftMargin:
					case BiffRecordType.RightMargin:
					case BiffRecordType.TopMargin:
					case BiffRecordType.BottomMargin:
					case BiffRecordType.PrintHeaders:
					case BiffRecordType.PrintGridlines:
					case BiffRecordType.WsBool:
					case BiffRecordType.HCenter:
					case BiffRecordType.VCenter:
					case BiffRecordType.Setup:
					case BiffRecordType.HeaderFooter:
						PrintSettings.LoadFromReader(reader);
						break;
					case BiffRecordType.MergeCells:
						{
							int count = reader.ReadUInt16();
							for (int i = 0; i < count; i++)
							{
								XLCellRange cr = new XLCellRange(reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadUInt16());
								MergedCellCollection.Add(cr);
							}
						}
						break;
					case BiffRecordType.Selection:
						reader.ReadByte(); // pane;
						reader.ReadUInt16(); // curentRow;
						reader.ReadUInt16(); // currentCol;

						int activeIndex = reader.ReadUInt16();
						int numRefs = reader.ReadUInt16();
						this.SelectedCellRanges.Clear();
						for (int i = 0; i < numRefs; i++)
						{
							XLCellRange cr = new XLCellRange(this, reader.ReadUInt16(), reader.ReadUInt16(), reader.ReadByte(),
								reader.ReadByte());
							SelectedCellRanges.Add(cr);
						}
						SelectedCellRanges.ActiveIndex = activeIndex;
						break;

					case BiffRecordType.Hyperlink:
						{
							HyperlinkData link = new HyperlinkData(reader);
							for (int i = link.FirstRow; i <= link.LastRow; i++)
							{
								for (int j = link.FirstColumn; j <= link.LastColumn; j++)
								{
									this[i, j].Hyperlink = link.address;
								}
							}
						}
						break;
					case BiffRecordType.Bof:
						do
						{
							reader.ReadRecord();
						}
						while (reader.RecordType != BiffRecordType.Eof);
						break;

					case BiffRecordType.Protect:
						Locked = reader.ReadInt16() != 0;
						break;
					case BiffRecordType.Window2:
						{
							short windowOptions = reader.ReadInt16();
							if ((windowOptions & 0x0200) != 0)
							{
								Book.Sheets.AddToSelected(this);
							}
							HideGridLines = (windowOptions & 0x0002) == 0;
							HideHeaders = (windowOptions & 0x0004) == 0;
							HideZeros = (windowOptions & 0x0010) == 0;
							if ((windowOptions & 0x0800) != 0)
								this.ViewLayout = ViewLayout.PageBreakPreview;
							doSyncOption = (windowOptions & 0x08) != 0;
							reader.ReadInt16();
							reader.ReadInt16();
							GridColorIndex = reader.ReadInt16();
						}
						break;
					case BiffRecordType.Scl:
						Scale = 100 * reader.ReadInt16() / reader.ReadInt16();
						break;
					case BiffRecordType.Pane:
						{
							if (!doSyncOption)
								break;

							Columns.Frozen = reader.ReadInt16();
							Rows.Frozen = reader.ReadInt16();
						}
						break;
					case BiffRecordType.SheetExt:
						{
							reader.ReadInt16();
							reader.ReadInt16();
							reader.ReadBytes(8);
							reader.ReadInt32();
							short colorIndex = (short)(127 & reader.ReadInt32());
							TabColorValue = colorIndex != 0x007F ? XLStyle.ColorFromIndex(colorIndex) : System.Drawing.Color.Transparent;
						}
						break;
					case BiffRecordType.Guts:
						RowOutlineLevelDefault = reader.ReadUInt16();
						ColumnOutlineLevelDefault = reader.ReadUInt16();
						reader.ReadUInt16();
						reader.ReadUInt16();
						break;
					case BiffRecordType.Txo:
						{
							if (OpaqueRecords == null)
								OpaqueRecords = new RecordList();
							OpaqueRecords.ReadRecords(reader, 2);
							if (reader.PeekRecordType() != BiffRecordType.Continue)
								break;
							for (int i = 0; i < 3; i++)
							{
								reader.ReadRecord();
								BiffRecordType type = reader.RecordType;
								byte[] bytes = reader.CopyRecordData();
								if (type == BiffRecordType.Continue)
									type = BiffRecordType.MsoDrawing;
								OpaqueRecords.Add(new RecordEntry(type, bytes));
							}
						}
						break;
					case BiffRecordType.CondFmt:
					case BiffRecordType.Cf:
						ConditionalFormattings.Read(reader);
						break;
					case BiffRecordType.DataValidations:
					case BiffRecordType.DataValidation:
						DataValidations.ReadRecord(reader);
						break;
					case BiffRecordType.Bitmap:
						{
							reader.ReadInt16();
							reader.ReadInt16();
							int remain = reader.ReadInt32() - 12;
							reader.ReadInt16();
							reader.ReadInt16();
							int id = reader.ReadUInt16();
							int mark = reader.ReadUInt16();
							int biff12 = reader.ReadInt16();
							int right = reader.ReadInt16();
							if (remain <= 0)
								continue;
							if (id <= 0)
								continue;
							if (mark <= 0)
								continue;
							if (biff12 != 0x01)
								continue;
							if (right != 0x18)
								continue;

							int width = remain / mark;
							if ((long)id * 3 > width)
								continue;

							byte[] bits = reader.ReadBytes(remain);
							if (bits == null || bits.Length < remain)
								continue;
							int bRow = remain - width;

							GcBitmap bmp = new GcBitmap(id, mark, true, 96, 96, false);

							for (int h = 0; h < mark; h++)
							{
								for (int w = 0; w < id; w++)
								{
									int sx = bRow + w * 3;
									Color pixel = Color.FromArgb(255, bits[sx + 2], bits[sx + 1], bits[sx + 0]);
									bmp[w, h] = (uint)pixel.ToArgb();
								}
								bRow -= width;
							}
							this.Background = bmp;
						}
						break;
					case BiffRecordType.Password:
					case BiffRecordType.Note:
					case BiffRecordType.Obj:
					case BiffRecordType.ObjProtect:
					case BiffRecordType.ImData:
					case BiffRecordType.FilterMode:
					case BiffRecordType.AutoFilterInfo:
					case BiffRecordType.AutoFilter:
					case BiffRecordType.Mms:
					case BiffRecordType.ParamQuery:
					case BiffRecordType.ScenProtect:
					case BiffRecordType.MsoDrawingGroup:
					case BiffRecordType.MsoDrawing:
					case BiffRecordType.MsoDrawingSelection:
					case BiffRecordType.Qsi:
					case BiffRecordType.HyperlinkTooltip:
					case BiffRecordType.QsiSxTag:
					case BiffRecordType.DbQueryExt:
					case BiffRecordType.ExtString:
					case BiffRecordType.TxtQuery:
					case BiffRecordType.Qsir:
					case BiffRecordType.Qsif:
					case BiffRecordType.OleDbConn:
					case BiffRecordType.FrtInfo:
					case BiffRecordType.FeatureHeader11:
					case BiffRecordType.Feature11:
					case BiffRecordType.DropDownObjIds:
					case BiffRecordType.ContinueFrt11:
					case BiffRecordType.List12:
					case BiffRecordType.Feature12:
						{
							if (OpaqueRecords == null)
								OpaqueRecords = new RecordList();
							OpaqueRecords.ReadRecord(reader);
						}
						break;
					case BiffRecordType.HorizontalPageBreaks:
						{
							int c = reader.ReadInt16();
							for (int i = 0; i < c; i++)
							{
								int pos = reader.ReadInt16() - 1;
								reader.ReadInt16();
								reader.ReadInt16();
								if (pos > 0)
								{
									while (Rows.Count <= pos)
										Rows.Add();
									Rows[pos].PageBreak = true;
								}
							}
						}
						break;

					case BiffRecordType.VerticalPageBreaks:
						{
							int c = reader.ReadInt16();
							for (int i = 0; i < c; i++)
							{
								int pos = reader.ReadInt16() - 1;
								reader.ReadInt16();
								reader.ReadInt16();
								if (pos > 0)
								{
									while (Columns.Count <= pos)
										Columns.Add();
									Columns[pos].PageBreak = true;
								}
							}
						}
						break;
					default:
						break;
				}
			}
			ApplyOpaqueRecords();
			if (Workbook.HasProgressHandler)
				reader.Progress -= new ExpressionEventHandler(OnReadProgress);
		}

		internal void ApplyOpaqueRecords()
		{
			if (Workbook != null && !Workbook.OpaqueCopy)
			{
				if (OpaqueRecords != null && OpaqueRecords.Count > 0)
				{
					ShapeLoader loader = new ShapeLoader(OpaqueRecords, this);
					loader.LoadShapes();
				}
			}
		}

		internal void PrepareOpaqueRecords()
		{
			if (OpaqueRecords == null)
			{
				OpaqueRecords = new RecordList();
			}
			if (Workbook != null && !Workbook.OpaqueCopy)
			{
				DrawingWriter writer = new DrawingWriter(OpaqueRecords, this);
				writer.SaveDrawing();
				if (OpaqueRecords.Count == 0)
					OpaqueRecords = null;
			}
		}

		internal void WriteSheetHeader(BiffWriter writer)
		{
			writer.BeginRecord(BiffRecordType.BoundSheet);
			writer.WriteUInt32(StreamOffset);
			writer.WriteByte(HiddenState);
			writer.WriteByte(SheetKind);
			writer.WriteUnicodeString(this.SheetName);
			writer.EndRecord();
		}

		internal void WriteBiffRecords(Stream stream)
		{
			StreamOffset = (uint)stream.Position;
			BiffWriter record = new BiffWriter(stream, -1L);

			BiffBofRecord bof = new BiffBofRecord(BofType.Worksheet);
			bof.WriteTo(record);

			record.BeginRecord(BiffRecordType.CalcMode);
			record.WriteInt16((short)Book.CalculationMode);
			record.EndRecord();

			record.BeginRecord(BiffRecordType.RefMode);
			record.WriteInt16(Book.ReferenceMode == XLReferenceMode.R1C1 ? (short)0 : (short)1);
			record.EndRecord();

			if (this.SheetPrintSettings != null)
			{
				if (PrintSettings.PrintHeaders)
				{
					record.BeginRecord(BiffRecordType.PrintHeaders);
					record.WriteInt16(1);
					record.EndRecord();
				}
				if (PrintSettings.PrintGridlines)
				{
					record.BeginRecord(BiffRecordType.PrintGridlines);
					record.WriteInt16(1);
					record.EndRecord();
				}
			}
			ushort defaultRowHeight = RowHeightOptions;
			if (defaultRowHeight == 0 && this.RowHeightDefault != StandardRowHeight)
			{
				defaultRowHeight = 0x000D;
			}
			record.BeginRecord(BiffRecordType.DefaultRowHeight);
			record.WriteUInt16((ushort)(defaultRowHeight & 0x0FFF));
			record.WriteUInt16(RowHeightDefault);
			record.EndRecord();

			if (SheetPrintSettings != null) PrintSettings.WriteTo(record);

			int cnt = 0;
			for (int i = 0; i < Rows.Count; i++)
			{
				if (Rows[i].PageBreak)
					++cnt;
			}
			if (cnt > 0)
			{
				record.BeginRecord(BiffRecordType.HorizontalPageBreaks);
				record.WriteInt16((short)cnt);
				for (int i = 0; i < Rows.Count; i++)
				{
					if (Rows[i].PageBreak)
					{
						record.WriteInt16((short)(i + 1));
						record.WriteInt16(0);
						record.WriteInt16(255);
					}
				}
				record.EndRecord();
			}

			cnt = 0;
			for (int i = 0; i < Columns.Count; i++)
			{
				if (Columns[i].PageBreak)
					++cnt;
			}
			if (cnt > 0)
			{
				record.BeginRecord(BiffRecordType.VerticalPageBreaks);
				record.WriteInt16((short)cnt);
				for (int i = 0; i < Columns.Count; i++)
				{
					if (Columns[i].PageBreak)
					{
						record.WriteInt16((short)(i + 1));
						record.WriteInt16(0);
						record.WriteInt16(-1);
					}
				}
				record.EndRecord();
			}

			if (Locked)
			{
				record.BeginRecord(BiffRecordType.Protect);
				record.WriteInt16(1);
				record.EndRecord();
				record.BeginRecord(BiffRecordType.ObjProtect);
				record.WriteInt16(1);
				record.EndRecord();
				record.BeginRecord(BiffRecordType.ScenProtect);
				record.WriteInt16(1);
				record.EndRecord();
			}

			if (this.Background != null)
			{
				GcBitmap bmp = this.Background;

				int mark = bmp.PixelWidth;
				int id = bmp.PixelHeight;
				int width = (mark * 3);
				while (width % 4 != 0) width++;
				byte[] bits = new byte[width * id];

				int bRow = (bits.Length) - width;

				for (int h = 0; h < id; h++)
				{
					for (int w = 0; w < mark; w++)
					{
						Color pixel = Color.FromArgb((int)bmp[w, h]);
						int sx = bRow + (w * 3);
						bits[sx + 0] = pixel.B;
						bits[sx + 1] = pixel.G;
						bits[sx + 2] = pixel.R;
					}
					bRow -= width;
				}

				record.BeginRecord(BiffRecordType.Bitmap);
				record.WriteInt16(0x09);
				record.WriteInt16(0x01);
				record.WriteInt32(bits.Length + 12);
				record.WriteInt16(0x0c);
				record.WriteInt16(0x00);
				record.WriteUInt16((ushort)mark);
				record.WriteUInt16((ushort)id);
				record.WriteInt16(0x01);
				record.WriteInt16(0x18);
				record.WriteContinued(bits, 12);
				record.EndRecord();
			}

			ushort defaultColumnWidth = (ushort)Math.Round((float)this.DefaultColumnWidthValue * (float)Workbook.TwipsPerChar / 256f / 120f);
			record.BeginRecord(BiffRecordType.DefColWidth);
			record.WriteUInt16(defaultColumnWidth);
			record.EndRecord();
			if (defaultColumnWidth != 8)
			{
				record.BeginRecord(BiffRecordType.StandardWidth);
				record.WriteUInt16(this.DefaultColumnWidthValue);
				record.EndRecord();
			}

			Columns.WriteColumns(record);

			int rows = Rows.Count;
			int cols = Columns.Count;
			foreach (XLCellRange item in MergedCellCollection)
			{
				rows = Math.Max(rows, item.RowTo + 1);
				cols = Math.Max(cols, item.ColumnTo + 1);
			}
			record.BeginRecord(BiffRecordType.Dimensions);
			record.WriteInt32(0);
			record.WriteInt32(rows);
			record.WriteInt16(0);
			record.WriteInt16((short)cols);
			record.WriteInt16(0);
			record.EndRecord();
			Rows.WriteRows(record);

			for (int r = 0; r < Rows.Count; r++)
			{
				int c = 0;
				while (c < Columns.Count)
					c += XLCell.WriteRowBlock(this, record, r, c);
			}

			SheetOptions flags = DefaultSheetOptions;
			if (Book.Sheets.IsSelected(this))
			{
				flags |= SheetOptions.Selected;
				flags |= SheetOptions.TabSelected;
			}
			if (this.HideGridLines)
				flags &= ~SheetOptions.ShowGridLines2;
			if (this.HideHeaders)
				flags &= ~SheetOptions.ShowHeaders2;
			if (this.HideZeros)
				flags &= ~SheetOptions.ShowZeros2;
			if (this.ViewLayoutMode == ViewLayout.PageBreakPreview)
				flags |= SheetOptions.PageBreakPreview2;
			if (this.Rows.Frozen > 0 || this.Columns.Frozen > 0)
			{
				flags |= SheetOptions.Frozen;
				flags |= SheetOptions.FrozenPane;
			}
			if (this.GridColorIndex != 0)
				flags &= ~SheetOptions.CustomGridColor;

			int rowSplit = Rows.Frozen;
			int colSplit = Columns.Frozen;
			int pageRow = this.FrozenRowCount;
			int pageCol = this.FrozenColumnCount;

			record.BeginRecord(BiffRecordType.Window2);
			record.WriteInt16((short)flags);
			if (rowSplit < pageRow || colSplit < pageCol)
			{
				record.WriteInt16((short)rowSplit);
				record.WriteInt16((short)colSplit);
			}
			else
			{
				record.WriteInt16((short)0);
				record.WriteInt16((short)0);
			}
			record.WriteInt16(this.GridColorIndex);
			record.WriteInt16(0);
			record.WriteInt16(0);
			record.WriteInt16(0);
			record.WriteInt32(0);
			record.EndRecord();

			if (this.ZoomScale != 100)
			{
				record.BeginRecord(BiffRecordType.Scl);
				int div = GetGreatestCommonDivisor(this.ZoomScale, 100);
				record.WriteInt16((short)(this.ZoomScale / div));
				record.WriteInt16((short)(100 / div));
				record.EndRecord();
			}

			if (this.Rows.Frozen > 0 || this.Columns.Frozen > 0)
			{
				int actPane = (byte)FreezeMode;
				record.BeginRecord(BiffRecordType.Pane);
				record.WriteInt16((short)colSplit);
				record.WriteInt16((short)rowSplit);
				record.WriteInt16((short)pageRow);
				record.WriteInt16((short)pageCol);
				record.WriteByte((byte)actPane);
				record.WriteByte(0);
				record.EndRecord();
			}

			if (!XLStyle.IsZeroColor(this.TabColorValue))
			{
				record.BeginRecord(BiffRecordType.SheetExt);
				record.WriteInt16((short)(0x862));
				record.WriteInt16(0);
				record.WriteInt32(0);
				record.WriteInt32(0);
				record.WriteInt32(0x14);
				record.WriteInt32(XLStyle.IsTransparent(this.TabColorValue) ? 0x7F : XLStyle.IndexFromColor(this.TabColorValue));
				record.EndRecord();
			}

			record.BeginRecord(BiffRecordType.Selection);
			record.WriteByte(3);
			int active = this.SelectedCellRanges.ActiveIndex;
			XLCellRange current = SelectedCellRanges.Count > 0 ? SelectedCellRanges[active] : new XLCellRange(this, Book.ReferenceMode == XLReferenceMode.R1C1 ? "R1C1" : "A1");
			int count = SelectedCellRanges.Count > 0 ? SelectedCellRanges.Count : 1;
			record.WriteUInt16((UInt16)current.RowFrom);
			record.WriteUInt16((UInt16)current.ColumnFrom);
			record.WriteInt16((short)active);
			record.WriteInt16((short)count);
			for (int i = 0; i < count; i++)
			{
				XLCellRange sel = SelectedCellRanges.Count > 0 ? SelectedCellRanges[i] : current;
				record.WriteUInt16((UInt16)sel.RowFrom);
				record.WriteUInt16((UInt16)sel.RowTo);
				record.WriteByte((byte)sel.ColumnFrom);
				record.WriteByte((byte)sel.ColumnTo);
			}
			record.EndRecord();

			if (this.MergedCellCollection != null && MergedCellCollection.Count > 0)
			{
				int i = 0;
				int num_rec = MergedCellCollection.Count;
				while (num_rec > 0)
				{
					int nUse = Math.Min(num_rec, 1024);
					record.BeginRecord(BiffRecordType.MergeCells);
					record.WriteInt16((short)nUse);
					for (int j = i; j < i + nUse; j++)
					{
						XLCellRange range = MergedCellCollection[j];
						record.WriteInt16((short)range.RowFrom);
						record.WriteInt16((short)range.RowTo);
						record.WriteInt16((short)range.ColumnFrom);
						record.WriteInt16((short)range.ColumnTo);
					}
					record.EndRecord();

					num_rec -= nUse;
					i += nUse;
				}
			}

			record.BeginRecord(BiffRecordType.Guts);
			int rm = RowMaxLevel;
			int cm = ColumnMaxLevel;
			record.WriteUInt16((ushort)(rm > 0 ? (this.RowOutlineLevelDefault == 0 ? 0x29 : this.RowOutlineLevelDefault) : 0));
			record.WriteUInt16((ushort)(cm > 0 ? (this.ColumnOutlineLevelDefault == 0 ? 0x29 : this.ColumnOutlineLevelDefault) : 0));
			record.WriteUInt16((ushort)(rm > 0 ? rm + 1 : 0));
			record.WriteUInt16((ushort)(cm > 0 ? cm + 1 : 0));
			record.EndRecord();

			ConditionalFormattings.Write(record);
			DataValidations.WriteRecord(record);
			PrepareOpaqueRecords();
			if (this.OpaqueRecords != null)
				this.OpaqueRecords.WriteRecords(record);

			record.BeginRecord(BiffRecordType.Eof);
			record.EndRecord();
		}

		/// <summary>Get actual height of the row at the given 0-based index of rows.</summary>
		/// <param name="row">Index of Row.</param>
		/// <returns>Height of the row.</returns>
		public int GetRowHeight(int row)
		{
			int height = 0;
			for (int r = 0; r < row; r++)
			{
				int rh = r < RowCollection.Count ? RowCollection[r].Height : -1;
				if (rh == -1)
					rh = DefaultRowHeight;

				height += rh;
			}
			return height;
		}

		/// <summary>Get actual width of the column at the given 0-based index of column.</summary>
		/// <param name="col">Index of column.</param>
		/// <returns>Width of the column.</returns>
		public int GetColumnWidth(int col)
		{
			int width = 0;
			for (int c = 0; c < col; c++)
			{
				int cw = c < ColumnCollection.Count ? ColumnCollection[c].Width : -1;
				if (cw == -1)
					cw = DefaultColumnWidth;

				width += cw;
			}
			return width;
		}

		// Params & returns 0-based indexes

		internal int FindRowFromHeight(int height)
		{
			return FindRowFrom(0, height);
		}

		internal int FindRowFrom(int startRow, int height)
		{
			int remain;
			return FindRowAt(startRow, height, out remain);
		}

		internal int FindRowAt(int startRow, int height, out int remain)
		{
			int current = 0;
			int maxRow = this.Workbook != null ? this.Workbook.MaxRowCount - 1 : 0x7FFF;

			int r = startRow;
			while (true)
			{
				int rh = r < RowCollection.Count ? RowCollection[r].Height : -1;
				if (rh == -1)
					rh = DefaultRowHeight;

				current += rh;

				if (r == maxRow)
				{
					remain = 0;
					return r;
				}

				if (current >= height)
				{
					if (current == height)
					{
						remain = 0;
						return r + 1;
					}
					else
					{
						remain = height - current + rh;
						return r;
					}
				}

				r++;
			}
		}

		internal int FindColumnFromWidth(int width)
		{
			return FindColumnFrom(0, width);
		}

		internal int FindColumnFrom(int startCol, int width)
		{
			int remain;
			return FindColumnAt(startCol, width, out remain);
		}

		internal int FindColumnAt(int startCol, int width, out int remain)
		{
			int current = 0;
			int maxCol = this.Workbook != null ? this.Workbook.MaxColumnCount - 1 : 0x7FFF;

			int c = startCol;
			while (true)
			{
				int cw = c < ColumnCollection.Count ? ColumnCollection[c].Width : -1;
				if (cw == -1)
					cw = DefaultColumnWidth;

				current += cw;

				if (c == maxCol)
				{
					remain = 0;
					return c;
				}

				if (current >= width)
				{
					if (current == width)
					{
						remain = 0;
						return c + 1;
					}
					else
					{
						remain = width - current + cw;
						return c;
					}
				}

				c++;
			}
		}

		/// <summary>
		/// Calculates a column width from the given ratio (1/1024 of the column width).
		/// </summary>
		/// <param name="column">0-based index of column.</param>
		/// <param name="pixel">Ratio value.</param>
		/// <returns>Column width.</returns>
		internal ushort GetColumnWidthFromRatio(int column, int pixel)
		{
			int width = -1;
			if (column < Columns.Count)
				width = Columns[column].Width;
			if (width == -1)
				width = DefaultColumnWidth;

			float f = (float)pixel * (float)width / 1024;
			return (ushort)(f > 0 ? Math.Round(f) : 0);
		}

		/// <summary>
		/// Calculates a row height from the given ratio (1/256 of the row height).
		/// </summary>
		/// <param name="row">0-based index of row.</param>
		/// <param name="pixel">Ratio value.</param>
		/// <returns>Row height.</returns>
		internal ushort GetRowHeightFromRatio(int row, int pixel)
		{
			int height = -1;
			if (row < Rows.Count)
				height = Rows[row].Height;
			if (height == -1)
				height = DefaultRowHeight;

			float f = (float)pixel * (float)height / 256;
			return (ushort)(f > 0 ? Math.Round(f) : 0);
		}

		/// <summary>
		/// Calculates the ratio (1/1024 of the column width) of the given width.
		/// </summary>
		/// <param name="column">0-based index of column.</param>
		/// <param name="width">Width value.</param>
		/// <returns>Ratio value.</returns>
		internal ushort GetColumnRatioFromWidth(int column, int width)
		{
			int colWidth = -1;
			if (column < Columns.Count)
				colWidth = Columns[column].Width;

			if (colWidth == -1)
				colWidth = DefaultColumnWidth;

			return (ushort)Math.Round((double)((float)width * 1024 / (float)colWidth));
		}

		/// <summary>
		/// Calculates the ratio (1/256 of the row height) of the given height.
		/// </summary>
		/// <param name="row">0-based index of row.</param>
		/// <param name="height">Height value.</param>
		/// <returns>Ratio value.</returns>
		internal ushort GetRowRatioFromHeight(int row, int height)
		{
			int rowheight = -1;
			if (row < Rows.Count)
				rowheight = Rows[row].Height;
			if (rowheight == -1)
				rowheight = DefaultRowHeight;

			return (ushort)Math.Round((double)((float)height * 256 / (float)rowheight));
		}

		internal static int GetGreatestCommonDivisor(int you, int me)
		{
			int res = 0;
			int u = 0;
			int m = 0;
			int min = 0;

			you = Math.Abs(you);
			me = Math.Abs(me);

			if (you == 0 | me == 0)
			{
				res = you + me;   //there is a zero
			}
			else
			{//no zero
				u = 1;
				m = 1;
				min = 0;

				while ((you >> 1) << 1 == you)
				{
					you = you >> 1;
					u = u << 1;
				}

				while ((me >> 1) << 1 == me)
				{
					me = me >> 1;
					m = m << 1;
				}

				min = m;

				if (min > u)
				{
					min = u;
				}

				while ((you >> 1) << 1 == you)
				{
					you = you >> 1;
				}

				while (you != me)
				{
					if (you > me)
					{
						you = you - me;

						while ((you >> 1) << 1 == you)
						{
							you = you >> 1;
						}
					}
					else
					{
						me = me - you;
						res = me;
						me = you;
						you = res;

						while ((you >> 1) << 1 == you)
						{
							you = you >> 1;
						}
					}
				}
				res = you * min;
			}

			return res;
		}

		internal FreezeMode2 FreezeMode
		{
			get
			{
				int row = Rows.Frozen;
				int col = Columns.Frozen;
				if (row > 0 && col == 0)
					return FreezeMode2.Rows2;
				else if (row == 0 && col > 0)
					return FreezeMode2.Columns2;
				else if (row > 0 && col > 0)
					return FreezeMode2.Both;
				return FreezeMode2.None;
			}
		}

		internal PaneRegion GetPaneRegion(int iRow, int iCol)
		{
			int row = FrozenRowCount;
			int col = FrozenColumnCount;
			if (row > 0 && col == 0)
			{
				if (iRow >= row)
					return PaneRegion.BottomLeft;
				return PaneRegion.TopLeft;
			}
			else if (row == 0 && col > 0)
			{
				if (iCol >= col)
					return PaneRegion.TopRight;
				return PaneRegion.TopLeft;
			}
			else if (row > 0 && col > 0)
			{
				if (iRow < row && iCol < col)
					return PaneRegion.TopLeft;
				else if (iRow < row)
					return PaneRegion.TopRight;
				else if (iCol < col)
					return PaneRegion.BottomLeft;
				return PaneRegion.BottomRight;
			}
			return PaneRegion.TopLeft;
		}

		internal PaneRegion GetCellRangePaneRegion(XLCellRange range)
		{
			return GetPaneRegion(range.RowTo, range.ColumnTo);
		}

		internal int FrozenRowCount
		{
			get
			{
				int invisible = 0;
				int row = Rows.Frozen;
				for (int i = 0; i < Rows.Frozen; i++)
				{
					if (RowCollection[i] != null && !RowCollection[i].Visible)
						invisible++;
				}
				if (row > 0 && (invisible == row))
					row++;
				return row;
			}
		}

		internal int FrozenColumnCount
		{
			get
			{
				int invisible = 0;
				int col = Columns.Frozen;
				for (int i = 0; i < Columns.Frozen; i++)
				{
					if (ColumnCollection[i] != null && !ColumnCollection[i].Visible)
						invisible++;
				}
				if (col > 0 && (invisible == col))
					col++;
				return col;
			}
		}

		internal enum PaneRegion : byte
		{
			TopLeft = 0, TopRight = 1, BottomLeft = 2, BottomRight = 3
		}

		internal enum FreezeMode2 : byte
		{
			Both = 0, Columns2 = 1, Rows2 = 2, None = 3
		}

		[Flags]
		internal enum SheetOptions : short
		{
			Protected = 1,
			ShowGridLines2 = 2,
			ShowHeaders2 = 4,
			Frozen = 8,
			ShowZeros2 = 0x10,
			CustomGridColor = 0x20,
			RightToLeft = 0x40,
			ShowOutlineSymbols = 0x80,
			FrozenPane = 0x100,
			Selected = 0x200,
			TabSelected = 0x400,
			PageBreakPreview2 = 0x800,
		}
		internal static SheetOptions DefaultSheetOptions = SheetOptions.ShowGridLines2
			| SheetOptions.ShowHeaders2 | SheetOptions.ShowZeros2
			| SheetOptions.CustomGridColor | SheetOptions.ShowOutlineSymbols;
	}
}
