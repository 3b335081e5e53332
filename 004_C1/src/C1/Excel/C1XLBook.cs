/*
 * Keeps a whole workbook in memory and moves it to and from XLS (BIFF8 inside a compound file),
 * OpenXml packages and CSV. The model covers sheets, styles, fonts, shared strings, number
 * formats, palettes, named ranges and external books. Load and Save overloads take the format from
 * the argument or the file extension and hand off to private BIFF or OpenXml routines, or to the
 * first sheet for CSV. A BIFF load runs BeginLoad, reads the workbook globals into index-keyed
 * tables, then reads each sheet substream; when all sheets are filled, EndLoad empties those
 * tables. A BIFF or OpenXml save runs PrepareForSave to rebuild fonts, styles, formats, strings
 * and references from the cells, writes the file, and then runs CleanupAfterSave to discard that
 * state and the temporary shapes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using C1.Util;
namespace C1.Excel
{

	/// <summary>
	/// The <see cref="C1XLBook"/> class represents a C1XLBook document, 
	/// including all its sheets and import/export methods.
	/// </summary>
	[DesignTimeVisible(false)]
	[DesignerCategory("Data")]
	[ToolboxItem(false)]
	[LicenseProviderAttribute(typeof(LicenseValidator))]
	public class C1XLBook : Component, ICloneable
	{
		internal XLSheetCollection sheetCollection;
		/// <summary>
		/// Number-format strings keyed by format index. They are seeded from the built-in table and
		/// overwritten or extended by Format records on load. On BIFF save only keys of
		/// FirstCustomFormatIndex and above are written out.
		/// </summary>
		internal Dictionary<short, string> numberFormatNames;
		/// <summary>
		/// Shared string table. PrepareForSave fills it from text cells, and SharedStrings records
		/// fill it on load. BeginLoad, EndLoad and CleanupAfterSave all reset it.
		/// </summary>
		internal NameTable sharedStrings;
		internal StyleCollection styles;
		/// <summary>
		/// Holds the BIFF Style records: one per record on load, reseeded with six fixed entries by
		/// PrepareForSave, and written right after the XF records.
		/// </summary>
		internal List<BiffSheetFlagsRecord> colorEntries;
		internal XLExternalBookCollection externalBookCollection;
		/// <summary>
		/// ExternSheet triples of book index, first sheet and last sheet. They are added through
		/// ExternSheetRef while loading and rebuilt from 3-D formula tokens in PrepareForSave.
		/// </summary>
		internal List<ExternSheetRef> formulaRecords;
		/// <summary>
		/// ExternName entries read from BIFF; when written, each hidden one is preceded by its own
		/// SupBook record.
		/// </summary>
		internal List<DefinedName> objectRecords;
		/// <summary>
		/// Font list indexed as in the BIFF file, where position 4 holds a duplicate so later
		/// positions line up with the file's font indices. The object's identity also tags the
		/// temporary shapes created during a save.
		/// </summary>
		internal FontKeyedCollection fontTable;
		internal XLFont defaultFontValue;
		/// <summary>
		/// Width of one default-font character in twips, computed by SetDefaultFont. It is zero
		/// until the first font is set, and that zero suppresses column rescaling on the first
		/// call.
		/// </summary>
		internal ushort twipsPerCharCache;
		internal string authorName;
		internal CalculationMode calcMode;
		internal bool iterationEnabled;
		internal bool compatFlag;
		internal bool keepFormulasEnabled;
		private RecordList cachedRecords;
		/// <summary>
		/// Raw workbook-level drawing and extension records. When OpaqueCopy is off, they are
		/// turned into shapes after load and regenerated from the shapes before save.
		/// </summary>
		private RecordList opaqueRecords;
		/// <summary>
		/// Raw records of chart substreams, kept so charts can be written back in a BIFF save.
		/// </summary>
		private List<RecordList> substreamRecords;
		/// <summary>
		/// Text of the compound file's XML stream; when not blank, a BIFF save creates an XML entry
		/// holding it.
		/// </summary>
		private string xmlText;
		internal bool isLoadingValue;
		internal string listSeparatorValue;
		internal List<GrapeCity.Documents.Drawing.Image> imagesPrimary;
		internal List<GrapeCity.Documents.Drawing.Image> imagesSecondary;
		/// <summary>
		/// Lazily filled maps from a script code to a font name; see EnsureScriptFonts.
		/// </summary>
		private Dictionary<string, string> scriptFallbackFontMap;
		private Dictionary<string, string> scriptFontMap;
		internal XLNamedRangeCollection namedRangeCollection;
		internal ReferenceTable linkManager;
		/// <summary>
		/// Format indices below this come from the built-in table and are not written as Format
		/// records.
		/// </summary>
		internal const int FirstCustomFormatIndex = 176;
		internal const int MaxRecordDataSize = 8224;
		internal const bool KeepFormulasDefault = true;
		private bool opaqueCopy;
		private bool useDefaultCsvEncoding;
		private bool useTempStorage;
		private XLReferenceMode referenceMode;
		private FileFormat fileFormat;
		private XLProgressEventHandler progressHandler;
		private long fileLength;
		/// <summary>
		/// Static, so it is shared by every book. A zero X value counts as unset and is replaced
		/// with 96 by DefaultDpi.
		/// </summary>
		private static PointF screenDpi;
		private string summaryText;
		private Guid documentId;
		private byte[] summaryBytes;
		internal CompatibilityMode compatibility = CompatibilityMode.Excel2007;
		/// <summary>
		/// Custom indexed colors with the eight built-in colors first, so palette index 8 is the
		/// first color from a Palette record or the Palette setter. An empty list means the
		/// standard color table applies.
		/// </summary>
		private readonly List<Color> palette = new List<Color>();
		/// <summary>
		/// Theme color arrays keyed by palette name. DefaultPaletteName picks the first key, and
		/// GetPaletteColors falls back to XLStyle.DefaultPalette for a missing name.
		/// </summary>
		private readonly Dictionary<string, Color[]> themePalettes = new Dictionary<string, Color[]>();
		/// <summary>
		/// Last rounded percentage passed to Progress; -1 means nothing has been reported yet in
		/// the current operation.
		/// </summary>
		internal int lastProgressPercent = -1;
		internal Dictionary<string, byte[]> binaryParts = new Dictionary<string, byte[]>();

		/// <summary>
		/// Initializes a new instance of <see cref="C1XLBook"/>.
		/// </summary>
		public C1XLBook() : this(CompatibilityMode.Excel2007)
		{
		}

		/// <summary>
		/// Initializes the new instance of <see cref="C1XLBook"/> with the specified <see cref="CompatibilityMode"/>.
		/// </summary> 
		/// <param name="mode"><see cref="CompatibilityMode"/> of the new instance of <see cref="C1XLBook"/>.</param>
		public C1XLBook(CompatibilityMode mode)
		{
			LicenseValidator.Validate(this.GetType());

			compatibility = mode;

			// ResetState leaves no sheets behind; Clear then adds one, so a new book always has a
			// sheet to write to.
			Clear();

			this.keepFormulasEnabled = true;
			this.UseTempStorage = true;
			// New books default to OpenXml. A load by file name and every Save overwrite
			// SaveFormat with the format actually used.
			SaveFormat = FileFormat.OpenXml;
		}

		/// <summary>
		/// Gets the sheets of the <see cref="C1XLBook"/>.
		/// </summary>
		[Browsable(false)]
		public XLSheetCollection Sheets
		{
			get
			{
				return this.sheetCollection;
			}
		}

		/// <summary>
		/// Gets the external books of the current workbook.
		/// </summary>
		[Browsable(false)]
		public XLExternalBookCollection ExternalBooks
		{
			get
			{
				return this.externalBookCollection;
			}
		}

		/// <summary>
		/// Specifies the default <see cref="XLFont"/> 
		/// to be used for new sheets in the <see cref="C1XLBook"/>.
		/// </summary>
		public XLFont DefaultFont
		{
			get { return this.defaultFontValue; }
			// A null value is replaced with 10-point Arial, the same font ResetState installs. The
			// setter also re-measures the character width and may rescale column widths.
			set { this.SetDefaultFont(value == null ? new XLFont("Arial", 10) : value); }
		}

		/// <summary>
		/// Measures a sample string in the new font to derive twips per character. If an earlier
		/// nonzero value existed and the value changed, it rescales every column so that width
		/// times twips-per-character stays the same. It also points styles that used the old
		/// default font at the new one.
		/// </summary>
		private void SetDefaultFont(XLFont font)
		{
			XLFont oldFont = this.defaultFontValue;
			this.defaultFontValue = font;

			PointF dpi = DefaultDpi();

			ushort oldTwips = this.twipsPerCharCache;
			try
			{
				double width;
				string sample = "1234567890AbcdefgXYZ";
				BitmapGraphicsRendering rendering = new BitmapGraphicsRendering(1, 1);
				rendering.SetFont(font);
				width = rendering.MeasureString(sample, 0).Item1;
				// Rounding step in twips, chosen by horizontal DPI: 15 at 96 or lower, 5 at 144 or
				// higher, 10 in between.
				int step = dpi.X <= 96f ? 15 : dpi.X >= 144f ? 5 : 10;
				// Average sample character width scaled by 20. At 96 dpi, a measured width of 140
				// over the 20 sample characters gives 140, which rounds to 9 steps of 15, i.e.
				// 135.
				double twips = (20.0 * width) / sample.Length;
				this.twipsPerCharCache = (ushort)(step * Math.Round(twips / step));
				// Rounds up one step when rounding lost more than a threshold that grows with font
				// size. For a 10-point font at step 15 the threshold is 150³/42875, about 78.7, so
				// the 5-twip loss in the example keeps 135.
				if (twips - this.twipsPerCharCache > Math.Pow(font.FontSize * step, 3) / 42875.0)
				{
					this.twipsPerCharCache += (ushort)step;
				}
			}
			catch
			{
				// If measuring throws, the width is estimated from font size and DPI: 10 points at
				// 96 dpi gives 10 × 1056 / 100 = 105.6, truncated to 105.
				this.twipsPerCharCache = (ushort)(font.FontSize * (960.0f + dpi.X) / 100);
			}

			// Skipped on the first call, when the old value is 0, and when the width did not
			// change.
			if (oldTwips > 0 && oldTwips != this.twipsPerCharCache)
			{
				foreach (XLSheet sheet in this.Sheets)
				{
					for (int col = 0; col < sheet.Columns.Count; col++)
					{
						ushort columnWidth = sheet.Columns[col].width;
						if (columnWidth > 0)
						{
							// Integer arithmetic keeps width × twips-per-character constant: a
							// width of 2700 at an old 135 becomes 2430 when the new value is 150.
							sheet.Columns[col].width = (ushort)((columnWidth * oldTwips) / this.twipsPerCharCache);
						}
					}
					for (int row = 0; row < sheet.Rows.Count; row++)
					{
						for (int col = 0; col < sheet.Columns.Count; col++)
						{
							XLCell cell = sheet[row, col];
							if (cell != null)
							{
								XLStyle style = cell.Style;
								// Reference comparison. Only styles that still point at the exact
								// previous default font object are switched; a style with an equal
								// but separate font is left alone.
								if (style != null && (object)style.Font == oldFont)
								{
									style.Font = this.defaultFontValue;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the component should preserve formulas
		/// when loading and saving XLS/XLSX files.
		/// </summary>
		[Description("Specifies whether the component should preserve formulas when loading and saving XLS/XLSX files.")]
		[DefaultValue(true)]
		public bool KeepFormulas
		{
			get { return this.keepFormulasEnabled; }
			set { this.keepFormulasEnabled = value; }
		}

		/// <summary>
		/// Gets or sets whether the component should copy non-main BIFF records as opaque
		/// when loading and saving XLS files.
		/// </summary>
		[Description("Specifies whether the component should copy non-main BIFF records as opaque when loading and saving XLS files.")]
		[DefaultValue(false)]
		public bool OpaqueCopy
		{
			get { return this.opaqueCopy; }
			set { this.opaqueCopy = value; }
		}

		/// <summary>
		/// Clears the contents of the <see cref="C1XLBook"/> object.
		/// </summary>
		public void Clear()
		{
			this.ResetState();
			// ResetState replaces the sheet collection with an empty one, so one sheet is added to
			// keep the book savable.
			this.Sheets.Add();
		}

		/// <summary>
		/// Clears the opaque data of the <see cref="C1XLBook"/> object.
		/// </summary>
		public void ClearOpaqueData()
		{
			//for efficient garbage collection
			this.opaqueRecords = null;

			// Sheet-level opaque records are dropped as well as the book-level ones.
			foreach (object sheet in this.Sheets)
			{
				(sheet as XLSheet).OpaqueRecords = null;
			}
		}

		/// <summary>
		/// Gets or sets the name of the author of the C1XLBook. This property has effect only for Excel 97/2003 file formats.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Author
		{
			get { return this.authorName;}
			set { this.authorName = value; }
		}

		/// <summary>
		/// Gets or sets the character that is used to separate parameters in the functions.
		/// Use it when reading/writing files containing functions where default list separators don't match.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ListSeparator
		{
			// An unset or empty value falls back to the list separator of the current culture, so
			// the result depends on the thread culture at the time of the call.
			get { return !string.IsNullOrEmpty(listSeparatorValue) ? listSeparatorValue : System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator; }
			set { this.listSeparatorValue = value; }
		}

		/// <summary>
		/// Gets or sets whether current Encoding.Default property is used when saving/loading a CSV file.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseDefaultCsvEncoding
		{
			get { return useDefaultCsvEncoding; }
			set { useDefaultCsvEncoding = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this should use the temporary files when saving data into XLSX files.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool UseTempStorage
		{
			get { return useTempStorage; }
			set { useTempStorage = value; }
		}

		/// <summary>
		/// Gets the width of a character in twips.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int TwipsPerChar
		{
			get { return this.twipsPerCharCache; }
		}

		/// <summary>
		/// Gets or sets whether formulas are calculated automatically, or controls explicit calculations.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CalculationMode CalculationMode
		{
			get { return this.calcMode; }
			set { this.calcMode = value; }
		}

		/// <summary>
		/// Gets the named ranges of the workbook.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public XLNamedRangeCollection NamedRanges
		{
			get { return this.namedRangeCollection; }
		}

		/// <summary>
		/// Gets or sets a collection of custom indexed colors of the workbook, replacing the standard 56-color custom color table.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IReadOnlyList<Color> Palette
		{
			get { return this.palette; }
			// The setter passes true, so a list that already starts with the eight built-in colors
			// is not given a second copy; see SetPalette.
			set { this.SetPalette(value, true); }
		}

		/// <summary>
		/// Gets or sets the style of references.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public XLReferenceMode ReferenceMode
		{
			get { return this.referenceMode; }
			set { this.referenceMode = value; }
		}

		/// <summary>
		/// Gets a value indicating whether the workbook is in the process of loading.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsLoading
		{
			get { return this.isLoadingValue; }
		}

		/// <summary>
		/// Gets or sets the compatibility mode of the <see cref="C1XLBook"/>,
		/// defining limits on sheet size and number of styles allowed per workbook.
		/// </summary>
		[Description("Determines the limits on sheet size and the number of styles allowed per workbook.")]
		[DefaultValue(CompatibilityMode.Excel2003)]
		public CompatibilityMode CompatibilityMode
		{
			get { return compatibility; }
			set { compatibility = value; }
		}

		internal FileFormat SaveFormat
		{
			get { return this.fileFormat; }
			set { this.fileFormat = value; }
		}

		/// <summary>
		/// These limits follow CompatibilityMode, which a BIFF load overwrites with Excel2003 and
		/// an OpenXml load with Excel2007.
		/// </summary>
		internal int MaxRowCount
		{
			get { return C1XLBook.GetMaxRows(this.CompatibilityMode); }
		}

		internal int MaxColumnCount
		{
			get { return GetMaxColumns(this.CompatibilityMode); }
		}

		internal int MaxStyleCount
		{
			get { return GetMaxStyles(this.CompatibilityMode); }
		}

		/// <summary>
		/// Excel2007 and any unlisted mode allow 1,048,576 rows, Excel2003 allows 65,536, and
		/// NoLimits allows 2^30.
		/// </summary>
		internal static int GetMaxRows(CompatibilityMode mode)
		{
			switch (mode)
			{
				case CompatibilityMode.NoLimits:
					return 1 << 30;
				case CompatibilityMode.Excel2003:
					return 65536;
				case CompatibilityMode.Excel2007:
				default:
					return 1048576;
			}
		}
		/// <summary>
		/// Excel2007 and any unlisted mode allow 18,278 columns, Excel2003 allows 256, and NoLimits
		/// allows 65,533.
		/// </summary>
		internal static int GetMaxColumns(CompatibilityMode mode)
		{
			switch (mode)
			{
				case CompatibilityMode.NoLimits:
					return 65533;
				case CompatibilityMode.Excel2003:
					return 256;
				case CompatibilityMode.Excel2007:
				default:
					return 18278;
			}
		}
		/// <summary>
		/// Style limits are 4,050 for Excel2003, 65,536 for Excel2007 and any unlisted mode, and
		/// 2^30 for NoLimits.
		/// </summary>
		private static int GetMaxStyles(CompatibilityMode mode)
		{
			switch (mode)
			{
				case CompatibilityMode.NoLimits:
					return 1 << 30;
				case CompatibilityMode.Excel2003:
					return 4050;
				case CompatibilityMode.Excel2007:
				default:
					return 65536;
			}
		}
		private bool ValidateLimits(CompatibilityMode mode)
		{
			return CheckLimits(C1XLBook.GetMaxRows(mode), GetMaxColumns(mode), GetMaxStyles(mode));
		}
		/// <summary>
		/// Either returns true or throws ArgumentException for the first limit exceeded, checking
		/// styles before any sheet. Callers testing the result therefore never see false.
		/// </summary>
		private bool CheckLimits(int maxRows, int maxColumns, int maxStyles)
		{
			if (this.styles.Count > maxStyles)
			{
				throw new ArgumentException(Messages.TooManyStylesToSave);
			}
			foreach (XLSheet sheet in this.Sheets)
			{
				if (sheet.Rows.Count > maxRows)
				{
					throw new ArgumentException(Messages.TooManyRowsToSave);
				}
				if (sheet.Columns.Count > maxColumns)
				{
					throw new ArgumentException(Messages.TooManyColumnsToSave);
				}
			}
			return true;
		}
		/// <summary>
		/// Unless the book is in NoLimits mode, the limits come from the target format rather than
		/// the book's own mode. Formats ordered before OpenXml in the enum use Excel2003 limits and
		/// the rest use Excel2007. A 70,000-row sheet passes the Excel2007 check but throws under
		/// the Excel2003 one.
		/// </summary>
		private bool CanSave(FileFormat format)
		{
			CompatibilityMode mode = CompatibilityMode;
			if (mode != CompatibilityMode.NoLimits)
			{
				mode = format < FileFormat.OpenXml ? CompatibilityMode.Excel2003 : CompatibilityMode.Excel2007;
			}
			return this.ValidateLimits(mode);
		}

		internal Dictionary<string, string> ScriptFallbackFonts
		{
			get
			{
				this.EnsureScriptFonts();
				return this.scriptFallbackFontMap;
			}
			set { this.scriptFallbackFontMap = value; }
		}

		internal Dictionary<string, string> ScriptFontNames
		{
			get
			{
				this.EnsureScriptFonts();
				return this.scriptFontMap;
			}
			set { this.scriptFontMap = value; }
		}

		/// <summary>
		/// Returns at once when both maps are non-empty. Otherwise it rebuilds only whichever map
		/// is null or empty, so a non-empty map set through a property setter is kept.
		/// </summary>
		internal void EnsureScriptFonts() // lazy evaluation to prevent extra memory usage
		{
			if (this.scriptFallbackFontMap != null && this.scriptFallbackFontMap.Count > 0 && this.scriptFontMap != null && this.scriptFontMap.Count > 0)
			{
				return;
			}

			// Each row holds a script code, its primary font and an optional second font; an empty
			// primary is stored as an empty string.
			string[,] fonts = new string[,]
			{
				{ "Grek", string.Empty, string.Empty },
				{ "Cyrl", string.Empty, string.Empty },
				{ "Jpan", "ＭＳ Ｐゴシック", string.Empty },
				{ "Hang", "맑은 고딕", string.Empty },
				{ "Hans", "宋体", string.Empty },
				{ "Hant", "微軟正黑體", "新細明體" },
				{ "Arab", "Times New Roman", "Arial" },
				{ "Hebr", "Times New Roman", "Arial" },
				{ "Thai", "Angsana New", "Cordia New" },
				{ "Ethi", "Nyala", string.Empty },
				{ "Beng", "Vrinda", string.Empty },
				{ "Gujr", "Shruti", string.Empty },
				{ "Khmr", "MoolBoran", "DaunPenh" },
				{ "Knda", "Tunga", string.Empty },
				{ "Guru", "Raavi", string.Empty },
				{ "Cans", "Euphemia", string.Empty },
				{ "Cher", "Plantagenet Cherokee", string.Empty },
				{ "Yiii", "Microsoft Yi Baiti", string.Empty },
				{ "Tibt", "Microsoft Himalaya", string.Empty },
				{ "Thaa", "MV Boli", string.Empty },
				{ "Deva", "Mangal", string.Empty },
				{ "Telu", "Gautami", string.Empty },
				{ "Taml", "Latha", string.Empty },
				{ "Syrc", "Estrangelo Edessa", string.Empty },
				{ "Orya", "Kalinga", string.Empty },
				{ "Mlym", "Kartika", string.Empty },
				{ "Laoo", "DokChampa", string.Empty },
				{ "Sinh", "Iskoola Pota", string.Empty },
				{ "Mong", "Mongolian Baiti", string.Empty },
				{ "Viet", "Times New Roman", "Arial" }
			};
			if (this.scriptFontMap == null || this.scriptFontMap.Count == 0)
			{
				this.scriptFontMap = new Dictionary<string, string>();
				for (int i = 0; i < fonts.GetLength(0); i++)
				{
					this.scriptFontMap.Add(fonts[i, 0], fonts[i, 1]);
				}
			}

			if (this.scriptFallbackFontMap == null || this.scriptFallbackFontMap.Count == 0)
			{
				this.scriptFallbackFontMap = new Dictionary<string, string>();
				for (int i = 0; i < fonts.GetLength(0); i++)
				{
					// The fallback map uses the third column and falls back to the primary when
					// that column is empty. Arab maps to Times New Roman in the main map and to
					// Arial here, while Jpan gets its primary font in both.
					this.scriptFallbackFontMap.Add(fonts[i, 0], string.IsNullOrEmpty(fonts[i, 2]) ? fonts[i, 1] : fonts[i, 2]);
				}
			}
		}


		/// <summary>
		/// Gets the name of the default theme palette of the <see cref="Excel.C1XLBook"/>.
		/// </summary>
		internal string DefaultPaletteName
		{
			// Returns the first key the dictionary enumerates, or Office when no theme palette is
			// stored. With several palettes, which one counts as default depends on that
			// enumeration.
			get
			{
				if (this.themePalettes.Count > 0)
				{
					foreach (string name in this.themePalettes.Keys)
					{
						return name;
					}
				}
				return "Office";
			}
		}

		/// <summary>
		/// A stored array is returned itself, so writing into the result changes the stored
		/// palette. An empty name, an unknown name or a null entry yields XLStyle.DefaultPalette.
		/// </summary>
		internal Color[] GetPaletteColors(string name)
		{
			if (!string.IsNullOrEmpty(name) && this.themePalettes.ContainsKey(name) && this.themePalettes[name] != null)
			{
				return this.themePalettes[name];
			}
			return XLStyle.DefaultPalette;
		}

		/// <summary>
		/// Null colors store the defaults. Otherwise a new array is built with one entry per
		/// default slot, taking the supplied color where the condition below selects it and the
		/// default otherwise. An existing name is overwritten and a new one is added.
		/// </summary>
		internal void SetPaletteColors(string name, Color[] colors)
		{
			Color[] defaults = XLStyle.DefaultPalette;
			if (colors == null)
			{
				colors = defaults;
			}
			else
			{
				List<Color> merged = new List<Color>();
				for (int i = 0; i < defaults.Length; i++)
				{
					if (i < colors.Length || XLStyle.IsZeroColor(colors[i]))
					{
						merged.Add(colors[i]);
					}
					else
					{
						merged.Add(defaults[i]);
					}
				}
				colors = merged.ToArray();
			}

			if (this.themePalettes.ContainsKey(name))
			{
				this.themePalettes[name] = colors;
			}
			else
			{
				this.themePalettes.Add(name, colors);
			}
		}

		/// <summary>
		/// Maps the theme color name to its slot and reads that slot from the named palette;
		/// unknown names read slot 0.
		/// </summary>
		internal Color GetThemeColor(string colorName, string paletteName)
		{
			int index = GetThemeColorIndex(colorName);
			return GetPaletteColors(paletteName)[index];
		}

		/// <summary>
		/// Writes into the array GetPaletteColors returned and then stores it under the palette
		/// name through SetPaletteColors, so a palette that did not exist yet gets an entry.
		/// Nothing happens when the slot already holds the color.
		/// </summary>
		internal void SetThemeColor(string colorName, string paletteName, Color color)
		{
			int index = GetThemeColorIndex(colorName);
			Color[] colors = GetPaletteColors(paletteName);
			if (colors[index] != color)
			{
				colors[index] = color;
				this.SetPaletteColors(paletteName, colors);
			}
		}

		/// <summary>
		/// Reads an index from the default theme palette through XLStyle.GetPaletteColor.
		/// </summary>
		internal Color GetPaletteColor(int index)
		{
			return XLStyle.GetPaletteColor(index, GetPaletteColors(DefaultPaletteName));
		}

		/// <summary>
		/// Searches the default theme palette for a base slot and tint that reproduce the color,
		/// returning at the first slot that fits. An exact match gives tint 0. A translucent color
		/// is tried as the alpha-derived tint of each slot, and an opaque color is tested channel
		/// by channel for one common tint.
		/// </summary>
		internal bool TryFindPaletteIndex(Color color, out int index, out double tint)
		{
			tint = 0;
			index = 0;
			Color[] colors = GetPaletteColors(this.DefaultPaletteName);
			for (int i = 0; i < colors.Length; i++)
			{
				if (color.Equals(colors[i]))
				{
					tint = 0;
					index = i;
					return true;
				}
				else if (color.A < 255)
				{
					// Alpha 128 gives 128/255 − 1, about −0.498; the slot qualifies only if
					// XLStyle.ApplyTint turns it back into exactly this color.
					double alphaTint = color.A / 255.0 - 1;
					if (XLStyle.ApplyTint(colors[i], alphaTint).Equals(color))
					{
						tint = alphaTint;
						index = i;
						return !double.IsNaN(tint);
					}
				}
				else
				{
					// Per-channel tint toward white: palette R 100 and target R 178 give 1 −
					// 78/156 = 0.5. All three channel tints must be non-negative.
					double tintR = 1 - (256.0 - color.R) / (256 - colors[i].R);
					double tintG = 1 - (256.0 - color.G) / (256 - colors[i].G);
					double tintB = 1 - (256.0 - color.B) / (256 - colors[i].B);
					if (tintR >= 0 && tintG >= 0 && tintB >= 0)
					{
						// The tolerance shrinks as the channel gap grows. The example's gap of 78
						// gives 0.5/79, about 0.0063, while a channel equal to the palette value
						// gets 0.5.
						double errR = 0.5 / Math.Abs(1 + color.R - colors[i].R);
						double errG = 0.5 / Math.Abs(1 + color.G - colors[i].G);
						double errB = 0.5 / Math.Abs(1 + color.B - colors[i].B);
						// The three channel tints must agree pairwise within a third of their
						// summed tolerances.
						if (Math.Abs(tintR - tintG) < (errR + errG) / 3 && Math.Abs(tintG - tintB) < (errG + errB) / 3 && Math.Abs(tintR - tintB) < (errR + errB) / 3)
						{
							// Only channels with a tolerance below 0.1 are averaged, so channels
							// equal to the palette value are left out. If every channel is left
							// out, 0/0 gives NaN and the method returns false after setting index.
							int count = 0;
							double sum = 0;
							if (errR < 0.1)
							{
								sum += tintR;
								count++;
							}
							if (errG < 0.1)
							{
								sum += tintG;
								count++;
							}
							if (errB < 0.1)
							{
								sum += tintB;
								count++;
							}
							tint = sum / count;
							index = i;
							return !double.IsNaN(tint);
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Trims and lowercases the name, so " Accent3 " returns 6. The listed window, text,
		/// background, accent, hyperlink and followed-hyperlink names map to slots 0 through 11,
		/// and anything else maps to 0.
		/// </summary>
		private static int GetThemeColorIndex(string name)
		{
			switch (name.Trim().ToLower())
			{
				case "window":
				case "lt1":
				case "bg1":
					return 0;
				case "dk1":
				case "tx1":
				case "windowtext":
					return 1;
				case "lt2":
				case "bg2":
					return 2;
				case "dk2":
				case "tx2":
					return 3;
				case "accent1":
					return 4;
				case "accent2":
					return 5;
				case "accent3":
					return 6;
				case "accent4":
					return 7;
				case "accent5":
					return 8;
				case "accent6":
					return 9;
				case "hlink":
				case "hyperlink":
					return 10;
				case "folhlink":
				case "folhyperlink":
				case "followedhlink":
				case "folowedhyperlink":
					return 11;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given file name.
		/// Supported formats are: XLS, XLSX and CSV.
		/// </summary>
		/// <param name="fileName">File name to load from.</param>
		public void Load(string fileName)
		{
			// The format comes from the extension alone, not from the file content; see
			// GetFormatFromExtension.
			this.Load(fileName, GetFormatFromExtension(fileName));
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given file name.
		/// Supported formats are: XLS, XLSX and CSV.
		/// </summary>
		/// <param name="fileName">File name to load from.</param>
		/// <param name="fillSheets">Specifies whether to load all the sheets during the initial load operation.</param>
		public void Load(string fileName, bool fillSheets)
		{
			this.Load(fileName, GetFormatFromExtension(fileName), fillSheets);
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given file name.
		/// Supported formats are: XLS, XLSX and CSV.
		/// </summary>
		/// <param name="fileName">File name to load from.</param>
		/// <param name="format"><see cref="FileFormat"/> to read.</param>
		public void Load(string fileName, FileFormat format)
		{
			this.Load(fileName, format, true);
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given file name.
		/// Supported formats are: XLS, XLSX and CSV.
		/// </summary>
		/// <param name="fileName">File name to load from.</param>
		/// <param name="format"><see cref="FileFormat"/> to read.</param>
		/// <param name="fillSheets">Specifies whether to load all the sheets during the initial load operation.</param>
		public void Load(string fileName, FileFormat format, bool fillSheets)
		{
			// SaveFormat records the format being loaded, and FileLength gives BiffReader a total
			// for progress. FileInfo.Length throws for a missing file before any loader runs.
			SaveFormat = format;
			FileInfo file = new FileInfo(fileName);
			FileLength = file.Length;
			switch (format)
			{
				case FileFormat.Csv:
					// CSV fills only the first sheet and leaves the rest of the book as it was,
					// while BIFF input resets the whole book through BeginLoad.
					if (this.Sheets.Count > 0)
					{
						this.Sheets[0].LoadCsv(fileName);
					}
					break;
				case FileFormat.OpenXml:
				case FileFormat.OpenXmlTemplate:
				case FileFormat.OpenXmlMacro:
					LoadOpenXmlFile(fileName, fillSheets);
					break;
				case FileFormat.OpaqueBiff8:
					// OpaqueBiff8 forces OpaqueCopy on for this load, so drawing records stay raw.
					// The finally block restores the caller's setting even if loading throws.
					bool isOpaque = OpaqueCopy;
					try
					{
						OpaqueCopy = true;
						LoadBiffFile(fileName, fillSheets);
					}
					finally
					{
						OpaqueCopy = isOpaque;
					}
					break;
				case FileFormat.Biff8:
					LoadBiffFile(fileName, fillSheets);
					break;
			}
		}

		/// <summary>
		/// Saves the <see cref="C1XLBook"/> contents 
		/// using the specified file name.
		/// </summary>
		/// <param name="fileName">The name of the file to save.</param>
		public void Save(string fileName)
		{
			// save to file
			this.Save(fileName, GetFormatFromExtension(fileName));
		}

		/// <summary>
		/// Saves the <see cref="C1XLBook"/> contents 
		/// to the specified file name using the specified file format.
		/// </summary>
		/// <param name="fileName">The name of the file to save.</param>
		/// <param name="format"><see cref="FileFormat"/> to be used for saving the file.</param>
		public void Save(string fileName, FileFormat format)
		{
			// CanSave throws ArgumentException when a sheet or the style count exceeds the target
			// format's limits. SaveFormat is set only after that check passes.
			if (!CanSave(format)) return;

			SaveFormat = format;
			switch (format)
			{
				case FileFormat.Csv:
					// CSV writes only the first sheet and skips PrepareForSave and
					// CleanupAfterSave.
					if (Sheets.Count > 0)
					{
						Sheets[0].SaveCsv(fileName);
					}
					break;
				case FileFormat.OpenXml:
				case FileFormat.OpenXmlTemplate:
				case FileFormat.OpenXmlMacro:
					SaveOpenXmlFile(fileName);
					break;
				case FileFormat.OpaqueBiff8:
					bool isOpaque = OpaqueCopy;
					try
					{
						OpaqueCopy = true;
						this.SaveBiffFile(fileName);
					}
					finally
					{
						OpaqueCopy = isOpaque;
					}
					break;
				case FileFormat.Biff8:
					this.SaveBiffFile(fileName);
					break;
			}
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> from the provided stream.
		/// Supported format is: XLS.
		/// </summary>
		/// <param name="stream">The stream with XLS file contents to load.</param>
		public void Load(Stream stream)
		{
			this.Load(stream, FileFormat.Biff8);
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> from the provided stream.
		/// Supported format is: XLS.
		/// </summary>
		/// <param name="stream">The stream with XLS file contents to load.</param>
		/// <param name="fillSheets">Specifies whether to load all the sheets during the initial load operation.</param>
		public void Load(Stream stream, bool fillSheets)
		{
			this.Load(stream, FileFormat.Biff8, fillSheets);
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given stream.
		/// Supported formats are: XLS and CSV.
		/// </summary>
		/// <param name="stream">The stream that contains the document data.</param>
		/// <param name="format"><see cref="FileFormat"/> to read.</param>
		public void Load(Stream stream, FileFormat format)
		{
			this.Load(stream, format, true);
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given stream.
		/// Supported formats are: XLS and CSV.
		/// </summary>
		/// <param name="stream">The stream that contains the document data.</param>
		/// <param name="format"><see cref="FileFormat"/> to read.</param>
		/// <param name="fillSheets">Specifies whether to load all the sheets during the initial load operation.</param>
		public void Load(Stream stream, FileFormat format, bool fillSheets)
		{
			// Stream loads read any format other than Csv and Biff8 as OpenXml, including
			// OpaqueBiff8. They set neither SaveFormat nor FileLength.
			switch (format)
			{
				case FileFormat.Csv:
					if (this.Sheets.Count > 0)
					{
						this.Sheets[0].LoadCsv(stream);
					}
					break;
				case FileFormat.Biff8:
					LoadBiffStream(stream, fillSheets);
					break;
				case FileFormat.OpaqueBiff8:
				case FileFormat.OpenXmlTemplate:
				case FileFormat.OpenXmlMacro:
				default:
					LoadOpenXmlStream(stream, fillSheets);
					break;
			}
		}

		/// <summary>
		/// Saves the <see cref="C1XLBook"/> contents 
		/// into the specified stream in XLS format.
		/// </summary>
		/// <param name="stream">The stream to store the file data in.</param>
		public void Save(Stream stream)
		{
			this.Save(stream, FileFormat.Biff8);
		}

		/// <summary>
		/// Saves the <see cref="C1XLBook"/> contents 
		/// in the specified stream using the specified file format.
		/// </summary>
		/// <param name="stream">The stream to save to.</param>
		/// <param name="format"><see cref="FileFormat"/> to be used for saving the file.</param>
		public void Save(Stream stream, FileFormat format)
		{
			// Any format other than Csv and Biff8, including OpaqueBiff8, is written as an OpenXml
			// package.
			if (!CanSave(format)) return;

			SaveFormat = format;
			switch (format)
			{
				case FileFormat.Csv:
					if (Sheets.Count > 0)
					{
						Sheets[0].SaveCsv(stream);
					}
					break;
				case FileFormat.Biff8:
					SaveBiffStream(stream);
					break;
				case FileFormat.OpaqueBiff8:
				case FileFormat.OpenXmlTemplate:
				case FileFormat.OpenXmlMacro:
				default:
					SaveOpenXmlStream(stream);
					break;
			}
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given file name.
		/// Supported formats are: XLS, XLSX and CSV.
		/// </summary>
		/// <param name="fileName">File name to load from.</param>
		/// <param name="fillSheets">Specifies whether to load all the sheets during the initial load operation.</param>
		public async Task LoadAsync(string fileName, bool fillSheets = true)
		{
			await this.LoadAsync(fileName, GetFormatFromExtension(fileName), fillSheets);
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given file name.
		/// Supported formats are: XLS, XLSX and CSV.
		/// </summary>
		/// <param name="fileName">File name to load from.</param>
		/// <param name="format"><see cref="FileFormat"/> to read.</param>
		/// <param name="fillSheets">Specifies whether to load all the sheets during the initial load operation.</param>
		public async Task LoadAsync(string fileName, FileFormat format, bool fillSheets = true)
		{
			// Dispatches Csv, the three OpenXml formats and Biff8 to their asynchronous loaders;
			// other format values take no branch.
			if (format == FileFormat.Csv)
			{
				if (Sheets.Count > 0)
				{
					await Sheets[0].LoadCsvAsync(fileName);
				}
			}
			else if (format == FileFormat.OpenXml || format == FileFormat.OpenXmlMacro || format == FileFormat.OpenXmlTemplate)
			{
				await LoadOpenXmlFileAsync(fileName, fillSheets);
			}
			else if (format == FileFormat.Biff8)
			{
				await LoadBiffAsync(fileName, fillSheets);
			}
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> from the provided stream.
		/// Supported format is: XLS.
		/// </summary>
		/// <param name="stream">The stream with XLS file contents to load.</param>
		/// <param name="fillSheets">Specifies whether to load all the sheets during the initial load operation.</param>
		public async Task LoadAsync(Stream stream, bool fillSheets = true)
		{
			await LoadAsync(stream, FileFormat.Biff8, fillSheets);
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given stream.
		/// Supported formats are: XLS and CSV.
		/// </summary>
		/// <param name="stream">The stream that contains the document data.</param>
		/// <param name="format"><see cref="FileFormat"/> to read. Supported formats are: XLS and CSV.</param>
		/// <param name="fillSheets">Specifies whether to load all the sheets during the initial load operation.</param>
		public async Task LoadAsync(Stream stream, FileFormat format, bool fillSheets)
		{
			// Any non-CSV format other than Biff8 is read as OpenXml, as in the synchronous stream
			// overload.
			if (format == FileFormat.Csv)
			{
				if (Sheets.Count > 0)
				{
					await Sheets[0].LoadCsvAsync(stream);
				}
			}
			else if (format != FileFormat.Biff8)
			{
				await LoadOpenXmlStreamAsync(stream, fillSheets);
			}
			else
			{
				await LoadBiffAsync(stream, fillSheets);
			}
		}

		/// <summary>
		/// Saves the <see cref="C1XLBook"/> contents 
		/// to the specified file name using the specified file format.
		/// </summary>
		/// <param name="fileName">The name of the file to save.</param>
		/// <param name="format"><see cref="FileFormat"/> to be used for saving the file.</param>
		public async Task SaveAsync(string fileName, FileFormat format = FileFormat.OpenXml)
		{
			// Same dispatch and limit check as Save(string, FileFormat), awaiting the asynchronous
			// writers; when no format is given, it defaults to OpenXml.
			if (!CanSave(format)) return;

			SaveFormat = format;
			switch (format)
			{
				case FileFormat.Csv:
					if (Sheets.Count > 0)
					{
						await Sheets[0].SaveCsvAsync(fileName);
					}
					break;
				case FileFormat.OpenXml:
				case FileFormat.OpenXmlTemplate:
				case FileFormat.OpenXmlMacro:
					await SaveOpenXmlFileAsync(fileName);
					break;
				case FileFormat.OpaqueBiff8:
					bool isOpaque = OpaqueCopy;
					try
					{
						OpaqueCopy = true;
						await this.SaveBiffAsync(fileName);
					}
					finally
					{
						OpaqueCopy = isOpaque;
					}
					break;
				case FileFormat.Biff8:
					await this.SaveBiffAsync(fileName);
					break;
			}
		}

		/// <summary>
		/// Saves the <see cref="C1XLBook"/> contents 
		/// in the specified stream using the specified file format.
		/// </summary>
		/// <param name="stream">The stream to save to.</param>
		/// <param name="format"><see cref="FileFormat"/> to be used for saving the file.</param>
		public async Task SaveAsync(Stream stream, FileFormat format = FileFormat.OpenXml)
		{
			if (!CanSave(format)) return;

			SaveFormat = format;
			switch (format)
			{
				case FileFormat.Csv:
					if (Sheets.Count > 0)
					{
						await Sheets[0].SaveCsvAsync(stream);
					}
					break;
				case FileFormat.Biff8:
					await this.SaveBiffAsync(stream);
					break;
				// Every format other than Csv and Biff8 is written as OpenXml.
				default:
					await SaveOpenXmlStreamAsync(stream);
					break;
			}
		}

		/// <summary>
		/// Occurs during loading or saving of Book when a specified number of rows or cells have been loaded or saved.
		/// </summary>
		public event XLProgressEventHandler Progress
		{
			// Lock-free subscription: it reads the current delegate, builds the combined one and
			// publishes it with CompareExchange. If another thread replaced the field in between,
			// the exchange returns a different delegate and the loop retries from that value.
			add
			{
				XLProgressEventHandler origEventCall;
				XLProgressEventHandler setEventCall;
				do
				{
					setEventCall = this.progressHandler;
					origEventCall = setEventCall;
					XLProgressEventHandler newEventCall = (XLProgressEventHandler)Delegate.Combine(origEventCall, value);
					setEventCall = System.Threading.Interlocked.CompareExchange(ref this.progressHandler, newEventCall, origEventCall);
				} while (origEventCall != setEventCall);
			}
			// Same retry loop as add, using Delegate.Remove; removing a handler that is not
			// subscribed leaves the list unchanged.
			remove
			{
				XLProgressEventHandler origEventCall;
				XLProgressEventHandler setEventCall;
				do
				{
					setEventCall = this.progressHandler;
					origEventCall = setEventCall;
					XLProgressEventHandler newEventCall = (XLProgressEventHandler)Delegate.Remove(origEventCall, value);
					setEventCall = System.Threading.Interlocked.CompareExchange(ref this.progressHandler, newEventCall, origEventCall);
				} while (origEventCall != setEventCall);
			}
		}

		internal bool HasProgressHandler
		{
			get { return this.progressHandler != null; }
		}

		/// <summary>
		/// Raises Progress only when the rounded percentage exceeds the last one reported, so 1.4
		/// after a reported 1 is dropped while 2.6 is raised and stored as 3. Reaching 100 resets
		/// the tracker to −1 so the next load or save reports from the start.
		/// </summary>
		internal virtual void ReportProgress(float percent)
		{
			if (HasProgressHandler && Math.Round(percent) > lastProgressPercent)
			{
				progressHandler(this, new XLProgressEventArgs(percent));
				lastProgressPercent = (int)Math.Round(percent);
				if (lastProgressPercent == 100)
				{
					lastProgressPercent = -1;
				}
			}
		}

		/// <summary>
		/// Set from the file size by loads that take a file name and handed to BiffReader for
		/// progress.
		/// </summary>
		internal long FileLength
		{
			get { return this.fileLength; }
			set { this.fileLength = value; }
		}

		/// <summary>
		/// Gets a rich text format (RTF) string containing the given string using the specified fonts.
		/// </summary>
		/// <param name="pairs">A list of key-value pairs where string as key and font as value.</param>
		public string GetRtf(params KeyValuePair<string, XLFont>[] pairs)
		{
			// Each non-empty text run is matched to a font in fontTable by name, size, style
			// flags, script, color and character set. A font with no match is appended, so this
			// call grows the book's font table. The converter gets each run's start offset:
			// ("Hello", bold) then ("World", null) record offsets 0 and 5, the second using
			// DefaultFont.
			StringBuilder builder = new StringBuilder();
			RtfConverter converter = new RtfConverter(this);
			foreach (KeyValuePair<string, XLFont> pair in pairs)
			{
				int font = -1;
				string text = pair.Key;
				if (!string.IsNullOrEmpty(text))
				{
					XLFont xlFont = pair.Value ?? this.DefaultFont;
					for (short i = 0; i < this.fontTable.Count; i++)
					{
						XLFont cmp = this.fontTable[i];
						if (cmp.FontName.Equals(xlFont.FontName) && cmp.FontSize == xlFont.FontSize
							&& cmp.Bold == xlFont.Bold && cmp.Italic == xlFont.Italic && cmp.Script == xlFont.Script
							&& cmp.Strikeout == xlFont.Strikeout && cmp.Underline == xlFont.Underline && cmp.Color == xlFont.Color
							&& cmp.CharSet == xlFont.CharSet)
						{
							font = i;
							break;
						}
					}
					if (font < 0)
					{
						font = this.fontTable.Count;
						this.fontTable.Add(xlFont);
					}
					converter.FontIndexByOffset.Add(builder.Length, font);
					builder.Append(text);
				}
			}
			converter.PlainText = builder.ToString();
			return converter.Rtf;
		}

		/// <summary>
		/// Converts pixels to twips.
		/// </summary>
		public static int PixelsToTwips(double pix)
		{
			// 1440 twips per inch divided by the horizontal DPI: 10 pixels at 96 dpi give 150
			// twips, and the cast truncates any fraction.
			PointF dpi = DefaultDpi();
			return (int)(pix * 1440 / dpi.X);
		}

		/// <summary>
		/// Conversts twips to pixels.
		/// </summary>
		public static int TwipsToPixels(double twip)
		{
			// Inverse of PixelsToTwips with the same horizontal DPI: 150 twips at 96 dpi give 10
			// pixels, and fractions are truncated.
			PointF dpi = DefaultDpi();
			return (int)(twip / 1440 * dpi.X);
		}

		internal static PointF DefaultDpi()
		{
			// Lazily defaults to 96 × 96. Because screenDpi is static, this default and SetDpi
			// affect every book, and SetDpi with an x of 0 makes the next call fall back to 96
			// again.
			if (screenDpi.X == 0)
			{
				screenDpi = new PointF(96, 96);
			}

			return screenDpi;
		}

		/// <summary>
		/// Sets the number of pixels per logical inch along the screen width and height.
		/// </summary>
		/// <param name="x">Pixels per logical inch along the screen width.</param>
		/// <param name="y">Pixels per logical inch along the screen height.</param>
		public static void SetDpi(float x, float y)
		{
			// The vertical value is stored, but only X is read by the conversions in this class.
			screenDpi = new PointF(x, y);
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Creates an exact copy of this <see cref="C1XLBook"/>.
		/// </summary>
		public C1XLBook Clone()
		{
			// MemberwiseClone copies every field, so reference fields not replaced below stay
			// shared between the two books. These include shared strings, number formats,
			// palettes, opaque and substream records, images and extern references. Only styles,
			// the font table, named ranges, link manager, sheets and external books get new
			// instances bound to the clone.
			var clone = (C1XLBook)(MemberwiseClone());

			// Each style is re-created through CloneForBook so that it belongs to the clone.
			clone.styles = new StyleCollection();
			foreach (XLStyle style in this.styles)
			{
				clone.styles.Add(style.CloneForBook(clone));
			}

			// The clone starts with an empty font table rather than a copy of the original's.
			clone.fontTable = new FontKeyedCollection();

			clone.namedRangeCollection = this.NamedRanges.CloneFor(clone);
			clone.linkManager = new ReferenceTable(clone);

			clone.sheetCollection = this.Sheets.CopyToBook(clone);
			clone.externalBookCollection = this.ExternalBooks.CloneForBook(clone);

			return clone;
		}

		internal string SummaryText
		{
			get { return this.summaryText; }
			set { this.summaryText = value; }
		}

		internal Guid DocumentId
		{
			get { return this.documentId; }
			set { this.documentId = value; }
		}

		internal byte[] SummaryBytes
		{
			get { return summaryBytes; }
			set { summaryBytes = value; }
		}

		/// <summary>
		/// Replaces every per-workbook collection with a fresh instance, so references held to the
		/// old collections keep the old data. Sheets start empty here; Clear adds the first one.
		/// </summary>
		internal void ResetState()
		{
			this.sharedStrings = new NameTable(this);
			styles = new StyleCollection();
			colorEntries = new List<BiffSheetFlagsRecord>();
			this.formulaRecords = new List<ExternSheetRef>();
			this.objectRecords = new List<DefinedName>();
			imagesPrimary = new List<GrapeCity.Documents.Drawing.Image>();
			imagesSecondary = new List<GrapeCity.Documents.Drawing.Image>();
			this.cachedRecords = null;
			this.opaqueRecords = null;
			this.substreamRecords = new List<RecordList>();
			this.sheetCollection = new XLSheetCollection(this);
			this.externalBookCollection = new XLExternalBookCollection(this);
			this.namedRangeCollection = new XLNamedRangeCollection(this);
			this.linkManager = new ReferenceTable(this);
			calcMode = CalculationMode.Auto;
			iterationEnabled = false;
			// Goes through the DefaultFont setter, so SetDefaultFont measures the font. Because
			// sheetCollection has just been replaced with an empty one, no column gets rescaled.
			DefaultFont = new XLFont("Arial", 10);
			numberFormatNames = new Dictionary<short, string>();
			// Built-in number formats are copied in by key; BIFF Format records later overwrite or
			// extend them.
			System.Collections.IDictionary formats = BuiltInNumberFormats.GetNumberFormats();
			foreach (short key in formats.Keys)
			{
				numberFormatNames[key] = formats[key].ToString();
			}

			// Slot 0 holds the default font; BeginLoad empties the table again so that file fonts
			// start at 0.
			fontTable = new FontKeyedCollection();
			fontTable.Add(defaultFontValue);

			this.themePalettes.Clear();
			this.SummaryText = string.Empty;
			this.DocumentId = Guid.Empty;
			this.SummaryBytes = null;
		}

		internal static void ThrowFormatError(string message)
		{
			ThrowError(message, false);
		}

		/// <summary>
		/// With argumentError true it throws ArgumentException for bad caller input. Otherwise it
		/// throws FormatException, which ThrowFormatError uses for malformed files.
		/// </summary>
		internal static void ThrowError(string message, bool argumentError)
		{
			if (argumentError)
			{
				throw new ArgumentException(message);
			}
			else
			{
				throw new FormatException(message);
			}
		}

		internal static int GetAnsiCodePage(System.Globalization.CultureInfo culture)
		{
			return culture.TextInfo.ANSICodePage;
		}

		//////////////////////////////////////////////////////////////////////////
		// Unified worksheet and external book name resolver.
		// Returns the index for the given name in the Sheets collection or in the
		// given external book collection.
		// Returns -1 if none found.
		internal int FindSheetIndex(string sheetName, XLExternalBook book)
		{
			// External sheet names are compared case-insensitively with the invariant culture;
			// lookups in the main collection are left to Sheets.IndexOf.
			if (book != null)
			{
				// look in the sheet collection of the external book
				for (int i = 0; i < book.Sheets.Count; i++)
				{
					string name = book.Sheets[i].SheetName;
					if (string.Compare(sheetName, name, StringComparison.InvariantCultureIgnoreCase) == 0)
						return i;
				}
				return -1;
			}
			else
			{
				// return index in the main sheet collection
				return this.Sheets.IndexOf(sheetName);
			}
		}

		/// <summary>
		/// Indices 64, 65, 80 and 32767 map to fixed colors through XLStyle.ToSystemColor, and
		/// index 0 maps to fully transparent white. Other indices within the custom palette read
		/// that palette with alpha forced to 255, and the rest go to XLStyle.ColorFromIndex. With
		/// the eight built-ins plus 56 loaded colors, index 10 returns the third loaded color.
		/// </summary>
		internal Color ColorFromPaletteIndex(int index)
		{
			if (index == 64)
			{
				return XLStyle.ToSystemColor(Color.FromArgb(255, 255, 255, 255));
			}

			if (index == 65)
			{
				return XLStyle.ToSystemColor(Color.FromArgb(255, 0, 65, 127));
			}

			if (index == 32767)
			{
				return XLStyle.ToSystemColor(Color.FromArgb(255, 0, 0, 0));
			}

			if (index == 80)
			{
				return XLStyle.ToSystemColor(Color.FromArgb(255, 255, 255, 224));
			}

			if (index == 0)
			{
				return Color.FromArgb(0, 255, 255, 255);
			}

			if (this.Palette != null && index < this.Palette.Count)
			{
				return Color.FromArgb(255, this.Palette[index].R, this.Palette[index].G, this.Palette[index].B);
			}

			return XLStyle.ColorFromIndex(index);
		}

		/// <summary>
		/// Reverse of ColorFromPaletteIndex: the fixed colors return their fixed indices and any
		/// transparent color returns 64. When the palette holds more than its eight built-ins, it
		/// is searched from the end comparing RGB only, so the higher index wins when two slots
		/// share a color; otherwise XLStyle.IndexFromColor decides.
		/// </summary>
		internal short PaletteIndexFromColor(Color color)
		{
			if (XLStyle.IsSameSystemColor(color, Color.FromArgb(255, 255, 255, 255)))
			{
				return 64;
			}

			if (XLStyle.IsSameSystemColor(color, Color.FromArgb(255, 0, 65, 127)))
			{
				return 65;
			}

			if (XLStyle.IsSameSystemColor(color, Color.FromArgb(255, 0, 0, 0)))
			{
				return 32767;
			}

			if (XLStyle.IsSameSystemColor(color, Color.FromArgb(255, 255, 255, 224)))
			{
				return 80;
			}

			if (XLStyle.IsTransparent(color))
			{
				return 64;
			}

			if (this.Palette != null && this.Palette.Count > 8)
			{
				for (int i = this.Palette.Count - 1; i >= 0; i--)
				{
					if (color.R == this.Palette[i].R)
					{
						if (color.G == this.Palette[i].G)
						{
							if (color.B == this.Palette[i].B)
							{
								return (short)i;
							}
						}
					}
				}
			}

			return XLStyle.IndexFromColor(color);
		}

		/// <summary>
		/// The palette is cleared first, so null or an empty list leaves it empty and
		/// ColorFromPaletteIndex falls back to the standard table.
		/// </summary>
		internal void SetPalette(IReadOnlyList<Color> colors, bool includesBuiltIn)
		{
			this.palette.Clear();
			if (colors == null || colors.Count == 0)
			{
				return;
			}

			List<Color> builtIn = new List<Color>();

			// Eight built-in colors with alpha 0, which always end up at the start of the palette.
			builtIn.Add(Color.FromArgb(0, 0, 0, 0));
			builtIn.Add(Color.FromArgb(0, 255, 255, 255));
			builtIn.Add(Color.FromArgb(0, 255, 0, 0));
			builtIn.Add(Color.FromArgb(0, 0, 255, 0));
			builtIn.Add(Color.FromArgb(0, 0, 0, 255));
			builtIn.Add(Color.FromArgb(0, 255, 255, 0));
			builtIn.Add(Color.FromArgb(0, 255, 0, 255));
			builtIn.Add(Color.FromArgb(0, 0, 255, 255));

			// The supplied list counts as already containing them only if its first eight entries
			// equal these exactly, alpha included; otherwise they are prepended. A 56-color list
			// therefore yields 64 entries. The BIFF loader passes false, so loaded colors always
			// follow the built-ins.
			if (includesBuiltIn)
			{
				for (int i = 0; i < builtIn.Count; i++)
				{
					if (i >= colors.Count || builtIn[i] != colors[i])
					{
						includesBuiltIn = false;
						break;
					}
				}
			}

			if (!includesBuiltIn)
			{
				this.palette.AddRange(builtIn);
			}

			this.palette.AddRange(colors);

			//  Assume that built-in colors are not swapped.
			foreach (XLStyle style in this.styles)
			{
				// Each style color that is opaque and equals the standard color for its own index
				// is re-read from the new palette at that index. Cells keep their palette index
				// while taking the new color.
				if (!XLStyle.IsTransparent(style.ForeColor))
				{
					short color = XLStyle.IndexFromColor(style.ForeColor);
					if (style.ForeColor == XLStyle.ColorFromIndex(color))
					{
						style.ForeColor = this.ColorFromPaletteIndex(color);
					}
				}
				if (!XLStyle.IsTransparent(style.patternBackColor))
				{
					short color = XLStyle.IndexFromColor(style.patternBackColor);
					if (style.patternBackColor == XLStyle.ColorFromIndex(color))
					{
						style.patternBackColor = this.ColorFromPaletteIndex(color);
					}
				}
				if (!XLStyle.IsTransparent(style.fillColor))
				{
					short color = XLStyle.IndexFromColor(style.fillColor);
					if (style.fillColor == XLStyle.ColorFromIndex(color))
					{
						style.fillColor = this.ColorFromPaletteIndex(color);
					}
				}
			}
		}

		/// <summary>
		/// Case-insensitive. .csv, .xlsx, .zip, .xlsm and .xltx map to their formats, and every
		/// other extension, including .xls or none at all, is treated as Biff8.
		/// </summary>
		private static FileFormat GetFormatFromExtension(string fileName)
		{
			string s = Path.GetExtension(fileName).ToLower();
			switch (s)
			{
				case ".csv":
					return FileFormat.Csv;
				case ".xlsx":
				case ".zip":
					return FileFormat.OpenXml;
				case ".xlsm":
					return FileFormat.OpenXmlMacro;
				case ".xltx":
					return FileFormat.OpenXmlTemplate;
				default:
					return FileFormat.Biff8;
			}
		}

		private void LoadBiffFile(string fileName, bool fillSheets)
		{
			// A BIFF load switches the book to Excel2003 limits, replacing any mode set before the
			// load.
			this.compatibility = CompatibilityMode.Excel2003;
			using (CompoundFile document = new CompoundFile(fileName))
			{
				this.LoadCompoundDocument(document, fillSheets);
			}
		}

		private void LoadBiffStream(Stream stream, bool fillSheets)
		{
			this.compatibility = CompatibilityMode.Excel2003;
			using (CompoundFile document = new CompoundFile(stream))
			{
				this.LoadCompoundDocument(document, fillSheets);
			}
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given file name in BIFF8 format.
		/// </summary>
		/// <param name="fileName">File name to load from.</param>
		/// <param name="fillSheets">Specifies whether to load all the sheets during the initial load operation.</param>
		public async Task LoadBiffAsync(string fileName, bool fillSheets = true)
		{
			// Awaits the compound-file read, then parses it synchronously through the same
			// LoadCompoundDocument as the other BIFF loads.
			this.compatibility = CompatibilityMode.Excel2003;
			using (CompoundFile excelDocument = new CompoundFile())
			{
				await excelDocument.LoadFileAsync(fileName);
				this.LoadCompoundDocument(excelDocument, fillSheets);
			}
		}

		/// <summary>
		/// Loads a file into the <see cref="C1XLBook"/> using the given stream in BIFF8 format.
		/// </summary>
		/// <param name="stream">The stream that contains the document data.</param>
		/// <param name="fillSheets">Specifies whether to load all the sheets during the initial load operation.</param>
		public async Task LoadBiffAsync(Stream stream, bool fillSheets = true)
		{
			this.compatibility = CompatibilityMode.Excel2003;
			using (CompoundFile excelDocument = new CompoundFile())
			{
				await excelDocument.LoadAsync(stream);
				this.LoadCompoundDocument(excelDocument, fillSheets);
			}
		}

		private void LoadOpenXmlFile(string fileName, bool fillSheets)
		{
			// OpenXml input switches the book to Excel2007 limits before BookLoader fills it.
			this.compatibility = CompatibilityMode.Excel2007;
			using (BookLoader loader = new BookLoader(this))
			{
				loader.LoadFile(fileName, fillSheets);
			}
		}

		private void LoadOpenXmlStream(Stream stream, bool fillSheets)
		{
			this.compatibility = CompatibilityMode.Excel2007;
			using (BookLoader loader = new BookLoader(this))
			{
				loader.LoadStream(stream, fillSheets);
			}
		}

		private async Task LoadOpenXmlFileAsync(string fileName, bool fillSheets)
		{
			this.compatibility = CompatibilityMode.Excel2007;
			using (BookLoader loader = new BookLoader(this))
			{
				await loader.LoadFileAsync(fileName, fillSheets);
			}
		}

		private async Task LoadOpenXmlStreamAsync(Stream stream, bool fillSheets)
		{
			this.compatibility = CompatibilityMode.Excel2007;
			using (BookLoader loader = new BookLoader(this))
			{
				await loader.LoadStreamAsync(stream, fillSheets);
			}
		}

		private void OnStreamProgress(object sender, StreamProgressEventArgs e)
		{
			// Maps the reader position to a percentage starting at 1; the +1 in the divisor keeps
			// an empty stream from dividing by zero. Position 500 of a 999-byte stream reports 1 +
			// 50 = 51.
			this.ReportProgress(1 + (100f * e.Position / (1 + e.Length)));
		}

		private void LoadCompoundDocument(CompoundFile document, bool fillSheets)
		{
			this.compatibility = CompatibilityMode.Excel2003;
			// BeginLoad wipes the book before anything is read, so a failure part-way leaves a
			// partly loaded book rather than the previous contents.
			this.BeginLoad();

			Stream stream;
			// The workbook stream is looked up as Workbook, then as Book; a file with neither
			// throws InvalidDataException.
			if (document.Entries["Workbook"] != null)
				stream = document.Entries["Workbook"].Content;
			else if (document.Entries["Book"] != null)
				stream = document.Entries["Book"].Content;  // may be called "Book" for biff5 files
			else
				throw new InvalidDataException();

			int len = (int)stream.Length;
			if (stream != null)
			{
				// Sheet substreams are later read by seeking to their offsets, so a stream that is
				// not a MemoryStream is first read fully into one.
				var ms = stream as MemoryStream;
				if (ms == null)
				{
					stream.Position = 0;
					var bytes = new byte[len];
					StreamHelper.ReadFully(stream, bytes, 0, len);
					ms = new System.IO.MemoryStream(bytes);
				}

				this.LoadBiffWorkbook(ms, fillSheets);
			}

			// The XML stream is kept as text and written back by the BIFF save when it is not
			// blank.
			if (document.Entries["XML"] != null)
			{
				stream = document.Entries["XML"].Content;
				if (stream != null)
				{
					using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
					{
						this.xmlText = sr.ReadToEnd();
					}
				}
			}

			// Summary information goes to SummaryInfoReader and document summary information to
			// XlsBookWriter.Read; both streams are first copied into memory the same way as the
			// workbook stream.
			if (document.Entries["\u0005SummaryInformation"] != null)
			{
				stream = document.Entries["\u0005SummaryInformation"].Content;
				if (stream != null)
				{
					var ms = stream as MemoryStream;
					if (ms == null)
					{
						var len2 = (int)stream.Length;
						stream.Position = 0;
						var bytes = new byte[len2];
						StreamHelper.ReadFully(stream, bytes, 0, len2);
						ms = new MemoryStream(bytes);
					}

					using (BinaryReader br = new BinaryReader(ms))
					{
						new SummaryInfoReader(this).Read(br);
					}
				}
			}

			if (document.Entries["\u0005DocumentSummaryInformation"] != null)
			{
				stream = document.Entries["\u0005DocumentSummaryInformation"].Content;
				if (stream != null)
				{
					var ms = stream as MemoryStream;
					if (ms == null)
					{
						var len2 = (int)stream.Length;
						stream.Position = 0;
						var bytes = new byte[len2];
						StreamHelper.ReadFully(stream, bytes, 0, len2);
						ms = new MemoryStream(bytes);
					}

					using (BinaryReader br = new BinaryReader(ms))
					{
						new XlsBookWriter(this).Read(br);
					}
				}
			}

			// EndLoad runs only when every sheet was filled. Otherwise IsLoading stays true, and
			// the load-time styles, fonts and shared strings that EndLoad would clear stay
			// available.
			if (fillSheets)
			{
				EndLoad();
			}
		}

		/// <summary>
		/// Reads the workbook-global records in one pass up to the globals EOF, filling fonts,
		/// styles, formats, strings, sheets, references, names and palette. It then reads each
		/// sheet's substream at its offset and removes the sheets that are not worksheets.
		/// </summary>
		internal void LoadBiffWorkbook(Stream stream, bool fillSheets)
		{
			BiffReader reader = new BiffReader(stream, this.FileLength);
			reader.ReadRecord();

			// The first record must be a BOF for BIFF8 workbook globals; anything else raises
			// FormatException.
			if (reader.RecordType != BiffRecordType.BOF)
			{
				ThrowFormatError(Messages.InvalidFileFormat);
			}

			BiffBofRecord bof = new BiffBofRecord(reader);
			if (bof.SubstreamType != BofType.WorkbookGlobals || !bof.IsBiff8)
			{
				ThrowFormatError(Messages.InvalidFileFormat);
			}

			if (HasProgressHandler)
			{
				reader.Progress += new ExpressionEventHandler(OnStreamProgress);
			}

			// State carried between records: the Window1 tab positions, the SupBook self-reference
			// marker, the external book queued per reference for ExternSheet, and the current Xct
			// book and sheet used by the Crn records that follow it.
			int firstSheet = 0;
			int activeSheet = -1;
			short cellRefLevel = 0;
			List<XLExternalBook> tempxbs = new List<XLExternalBook>();
			XLExternalBook extbook = null;
			int bookIndexInWorkspace = 0;
			int xti = -1;
			while (true)
			{
				reader.ReadRecord();
				if (reader.RecordType == BiffRecordType.EOF)
				{
					break;
				}

				switch (reader.RecordType)
				{
					case BiffRecordType.FilePass:
						// Encrypted workbooks are rejected with FileLoadException.
						throw new FileLoadException(Messages.PasswordProtected);
					case BiffRecordType.WriteAccess:
						// Only a 112-byte record is read, and only when the name length fits and
						// the flag byte is 0. After these checks StreamPosition is set back to 0,
						// the string is read whole, and the trailing padding the writer adds is
						// trimmed.
						if (reader.RecordSize != 112)
						{
							break;
						}

						short userNameLength = reader.ReadInt16();
						byte userNameFlags = reader.ReadByte();
						if (userNameLength >= reader.RecordSize || userNameFlags != 0)
						{
							break;
						}

						reader.StreamPosition = 0L;
						authorName = reader.ReadString().TrimEnd();
						break;
					case BiffRecordType.Window1:
						reader.ReadInt16();
						reader.ReadInt16();
						reader.ReadInt16();
						reader.ReadInt16();
						reader.ReadInt16();
						// The first five values are skipped; the sixth is the active sheet and the
						// seventh is the first visible tab.
						activeSheet = reader.ReadInt16();
						firstSheet = reader.ReadInt16();
						break;
					case BiffRecordType.Font2:
						var xlFont = new XLFont(reader);
						fontTable.Add(xlFont);
						// When the fifth font lands at index 4 it is added again at index 5. From
						// then on, table positions equal the file's font indices, which skip 4,
						// and the writer skips table index 4 to match.
						if (fontTable.Count == 5)
						{
							fontTable.Add(xlFont);
						}
						break;
					case BiffRecordType.ExtendedFormat:
						var xlStyle = new XLStyle(this, reader);
						styles.Add(xlStyle);
						// The font of the first XF record becomes the book's default font.
						if (styles.Count == 1)
						{
							var normalStyle = styles[0];
							DefaultFont = normalStyle.Font;
						}
						break;
					case BiffRecordType.SharedStrings:
						sharedStrings.Load(reader);
						break;
					case BiffRecordType.BoundSheet:
						var xlSheet = new XLSheet(this, reader);
						// Only normal sheets are added; other BoundSheet kinds are dropped here.
						if (xlSheet.IsNormalSheet)
						{
							sheetCollection.Add(xlSheet);
						}
						break;
					case BiffRecordType.DateMode:
						iterationEnabled = reader.ReadInt16() == 1;
						break;
					case BiffRecordType.SupBook:
						// A SupBook longer than 4 bytes names an external book: its path and sheet
						// names are read and one reference slot per sheet is queued. A 4-byte
						// SupBook stores its marker in cellRefLevel and queues null slots, one per
						// sheet.
						int sheetCount = reader.ReadInt16();
						if (reader.RecordSize > 4)
						{
							short pathLength = reader.ReadInt16();
							var name = reader.ReadFilePath(pathLength);
							extbook = null;
							if (!string.IsNullOrWhiteSpace(name))
							{
								extbook = new XLExternalBook(name);
								this.externalBookCollection.Add(extbook);
								for (int i = 0; i < sheetCount; i++)
								{
									var sheetName = reader.ReadString();
									if (extbook != null && !string.IsNullOrWhiteSpace(sheetName))
									{
										extbook.Sheets.Add(new XLExternalSheet(sheetName));
									}
									tempxbs.Add(extbook);
								}
							}
						}
						else
						{
							cellRefLevel = reader.ReadInt16();
							for (int i = 0; i < sheetCount; i++)
							{
								tempxbs.Add(null);
							}
						}
						break;
					case BiffRecordType.ExternSheet:
						int refCount = reader.ReadUInt16();
						for (int i = 0; i < refCount; i++)
						{
							// The i-th reference is paired with the i-th queued slot, or with null
							// when fewer slots were queued.
							ExternSheetRef.InsertRef(this, reader.ReadUInt16(), reader.ReadInt16(), reader.ReadInt16(), i < tempxbs.Count ? tempxbs[i] : null);
						}
						break;
					case BiffRecordType.ExternName:
						// ExternName records that fail to parse are dropped silently. A
						// cellRefLevel of 0x3a01 is the same marker the writer emits before hidden
						// entries.
						try
						{
							objectRecords.Add(new DefinedName(this, reader, cellRefLevel == 0x3a01));
						}
						catch
						{
						}
						break;
					case BiffRecordType.Xct:
						// Xct gives the number of Crn records that follow and the external sheet
						// they belong to. Each Crn decrements that count, whether or not its value
						// is stored.
						bookIndexInWorkspace = reader.ReadUInt16();
						xti = reader.ReadUInt16();
						break;
					case BiffRecordType.Crn:
						if (xti >= 0 && extbook != null && xti < extbook.Sheets.Count && bookIndexInWorkspace > 0 && extbook != null)
						{
							var externalSheet = extbook.Sheets[xti];
							// Crn value types are 1 for a number, 2 for a string, 4 for a boolean
							// and 16 for an error code. Any other type leaves the value null, and
							// the item is not stored.
							int row = reader.ReadByte();
							int col = reader.ReadByte();
							int index = reader.ReadUInt16();
							int valueType = reader.ReadByte();
							object value = null;
							switch (valueType)
							{
								case 1: value = reader.ReadDouble2(); break;
								case 2: value = reader.ReadString(); break;
								case 4: value = reader.ReadByte() == 1; break;
								case 16: value = XLCell.ErrorFromCode(reader.ReadByte()); break;
							}
							if (col >= row && row >= 0 && index >= 0 && value != null)
							{
								var item = new XLExternalData(col, row, index, value);
								externalSheet.Items.Add(item);
							}
						}
						bookIndexInWorkspace--;
						break;
					case BiffRecordType.Name:
						var namedRange = new XLNamedRange(this, reader);
						// A name that IsDuplicate reports is skipped, so the first occurrence is
						// kept.
						if (!this.namedRangeCollection.IsDuplicate(namedRange))
						{
							this.namedRangeCollection.Add(namedRange);
						}
						break;
					case BiffRecordType.Palette:
						var colors = new List<Color>();
						int colorCount = reader.ReadUInt16();
						// With 4 bytes per color, each entry is RGB plus an ignored byte.
						// Otherwise the data is read as packed 6-bit indices, the first bit of
						// each group being the most significant: bits 0,0,1,0,1,0 give 8 + 2 = 10,
						// which ColorFromPaletteIndex resolves.
						if (reader.RecordSize >= colorCount * 4 + 2)
						{
							for (int i = 0; i < colorCount; i++)
							{
								colors.Add(Color.FromArgb(0, reader.ReadByte(), reader.ReadByte(), reader.ReadByte()));
								reader.ReadByte();
							}
						}
						else
						{
							System.Collections.BitArray bits = new System.Collections.BitArray(reader.ReadBytes(reader.RecordSize - 2));
							for (int i = 0; i < colorCount; i++)
							{
								int bit = i * 6;
								int colorIndex = 0;
								if (bits.Get(bit + 5))
									colorIndex++;
								if (bits.Get(bit + 4))
									colorIndex += 2;
								if (bits.Get(bit + 3))
									colorIndex += 4;
								if (bits.Get(bit + 2))
									colorIndex += 8;
								if (bits.Get(bit + 1))
									colorIndex += 16;
								if (bits.Get(bit))
									colorIndex += 32;
								colors.Add(this.ColorFromPaletteIndex(colorIndex));
							}
						}
						// Passing false always prepends the eight built-in colors, so the first
						// loaded color lands at index 8.
						this.SetPalette(colors, false);
						break;
					case BiffRecordType.Protect:
					case BiffRecordType.Backup:
					case BiffRecordType.Drawing:
					case BiffRecordType.FunctionGroupCount:
					case BiffRecordType.CodeName:
						break;
					case BiffRecordType.Format:
						short formatKey = reader.ReadInt16();
						string formatText = reader.ReadString();
						// Custom format strings replace or add entries by format index.
						this.numberFormatNames[formatKey] = formatText;
						break;
					case BiffRecordType.Style:
						colorEntries.Add(new BiffSheetFlagsRecord(reader));
						break;
					case BiffRecordType.DrawingGroup:
					case BiffRecordType.DrawingSelection:
					case BiffRecordType.BookExtension:
					case BiffRecordType.Theme:
					case BiffRecordType.XmlSignature:
						if (reader.RecordType == BiffRecordType.XmlSignature)
						{
							this.xmlText = string.Empty;
						}

						// Drawing-group and related workbook records are kept raw in
						// opaqueRecords, which is created on first use.
						if (this.opaqueRecords == null)
						{
							this.opaqueRecords = new RecordList();
						}

						this.opaqueRecords.ReadRecord(reader);
						break;
					case BiffRecordType.NameComment:
						// Skips 2 and then 10 bytes, reads the name and comment lengths, and
						// attaches the comment to the named range of that name. Unknown names and
						// empty comments are ignored.
						reader.ReadUInt16();
						reader.StreamPosition += 10L;
						int nameLength = reader.ReadUInt16();
						int commentLength = reader.ReadUInt16();
						var nameIndex = this.namedRangeCollection.IndexOf(reader.ReadStringOfLength(nameLength));
						if (nameIndex != -1)
						{
							if (commentLength > 0)
							{
								this.namedRangeCollection[nameIndex].Comment = reader.ReadStringOfLength(commentLength);
							}
						}
						break;
					case BiffRecordType.BOF:
						// An embedded substream is consumed up to its own EOF so that the outer
						// loop does not take that EOF for the end of the globals. Chart substreams
						// are stored and others are discarded.
						var substream = new BiffBofRecord(reader);
						RecordList records = null;
						if (substream.SubstreamType == BofType.Chart)
						{
							records = new RecordList();
							this.substreamRecords.Add(records);
						}
						while (reader.RecordType != BiffRecordType.EOF)
						{
							if (records != null)
							{
								records.ReadRecord(reader);
							}
							else
							{
								reader.ReadRecord();
							}
						}
						break;
				}
			}

			// With OpaqueCopy off, the drawing records collected above are converted into shapes
			// now.
			this.WriteOpaqueTail();

			var localCollection = new List<XLSheet>();
			foreach (XLSheet loadedSheet in (System.Collections.IEnumerable)sheetCollection)
			{
				// Each header is read at the sheet's stream offset. Worksheets are filled only
				// when fillSheets is set, and charts are kept as raw substreams. Non-worksheets
				// are collected and removed afterwards, because the collection cannot change while
				// it is being enumerated.
				BofType kind = loadedSheet.ReadSheetHeader(stream);
				if (kind == BofType.Worksheet)
				{
					if (fillSheets)
					{
						loadedSheet.ReadBiffRecords(stream, FileLength);
					}
				}
				else if (kind == BofType.Chart)
				{
					if (fillSheets)
					{
						ReadOpaqueSubstream(loadedSheet, stream);
					}
					localCollection.Add(loadedSheet);
				}
				else
				{
					localCollection.Add(loadedSheet);
				}
			}

			foreach (var removedSheet in localCollection)
			{
				this.sheetCollection.Remove(removedSheet);
			}

			this.namedRangeCollection.RemoveInvalid();
			this.RemoveInvalidNameRecords();
			if (activeSheet >= 0)
			{
				// The active sheet from Window1 becomes the selection, and the first visible tab
				// becomes FirstIndex.
				Sheets.AddSelectedIndex(activeSheet);
			}

			Sheets.FirstIndex = firstSheet;

			if (HasProgressHandler)
			{
				reader.Progress -= new ExpressionEventHandler(OnStreamProgress);
			}
		}

		/// <summary>
		/// Seeks to the chart's offset, requires a BOF there, and stores its records up to EOF in a
		/// new substreamRecords entry.
		/// </summary>
		private void ReadOpaqueSubstream(XLSheet sheet, Stream stream)
		{
			var item = new RecordList();
			this.substreamRecords.Add(item);
			stream.Position = (long)sheet.StreamOffset;

			BiffReader reader = new BiffReader(stream, -1L);
			reader.ReadRecord();
			if (reader.RecordType != BiffRecordType.BOF)
			{
				ThrowFormatError(Messages.InvalidFileFormat);
			}

			while (reader.RecordType != BiffRecordType.EOF)
			{
				item.ReadRecord(reader);
				reader.ReadRecord();
			}
		}

		private void RemoveInvalidNameRecords()
		{
			if (this.cachedRecords == null)
			{
				return;
			}

			for (int i = 0; i < this.cachedRecords.Count; i++)
			{
				if (this.cachedRecords[i].Type == BiffRecordType.Xct)
				{
					byte[] header = this.cachedRecords[i].Data;
					int count = header[1] * 256 + header[0];
					if (count > 32767)
					{
						count = 65535 - count + 1;
					}

					int sheetidx = header[3] * 256 + header[2];
					if (sheetidx < 0 || sheetidx >= this.Sheets.Count || count == 0)
					{
						this.cachedRecords.RemoveAt(i);
						while (count > 0 && this.cachedRecords[i].Type == BiffRecordType.Crn)
						{
							this.cachedRecords.RemoveAt(i);
							count--;
						}

						i--;
					}
				}
			}
		}

		/// <summary>
		/// ResetState puts the default font into fontTable, so the table is emptied again to let
		/// the first file font take index 0. Styles, strings and Style records are cleared for the
		/// same reason.
		/// </summary>
		internal void BeginLoad()
		{
			this.isLoadingValue = true;
			this.ResetState();

			this.fontTable.Clear();
			this.sharedStrings.Reset();
			this.styles.Clear();
			this.colorEntries.Clear();

			if (HasProgressHandler)
			{
				this.ReportProgress(1);
			}
		}

		/// <summary>
		/// The first XF style's font becomes the default, which re-measures character width through
		/// the setter. The field is then also assigned directly.
		/// </summary>
		internal void EndLoad()
		{
			var tempStyle = styles.Count > 0 ? styles[0] : new XLStyle(this);
			this.DefaultFont = tempStyle.Font;

			this.defaultFontValue = tempStyle.font;
			// These index-keyed tables only resolve file indices during loading, so they are
			// emptied here; a save rebuilds them from the cells.
			fontTable.Clear();

			this.numberFormatNames.Clear();
			this.sharedStrings.Reset();
			this.styles.Clear();
			this.colorEntries.Clear();
			linkManager.Reset(null);
			this.isLoadingValue = false;

			if (HasProgressHandler)
			{
				this.ReportProgress(100);
			}
		}

		/// <summary>
		/// With OpaqueCopy on, the records kept from the loaded file are written as they are. With
		/// it off, DrawingWriter regenerates the drawing records from the shapes, and an empty
		/// result sets the list to null so nothing is written.
		/// </summary>
		internal void WriteOpaqueRecords()
		{
			// is there opaque data to save?
			if (this.opaqueRecords == null)
			{
				this.opaqueRecords = new RecordList();
			}
			if (!OpaqueCopy)
			{
				DrawingWriter drawingWriter = new DrawingWriter(this.opaqueRecords, this);
				drawingWriter.SaveDrawing();

				if (this.opaqueRecords.Count == 0)
				{
					this.opaqueRecords = null;
				}
			}
		}

		/// <summary>
		/// Load-side counterpart: with OpaqueCopy off, the collected drawing records become shapes
		/// through ShapeLoader; with it on they stay raw.
		/// </summary>
		internal void WriteOpaqueTail()
		{
			if (!OpaqueCopy && this.opaqueRecords != null)
			{
				if (this.opaqueRecords.Count > 0)
				{
					ShapeLoader loader = new ShapeLoader(this.opaqueRecords, this);
					loader.LoadShapes();
				}
			}
		}

		/// <summary>
		/// Saves the <see cref="C1XLBook"/> contents 
		/// to the specified file name in BIFF8 format.
		/// </summary>
		/// <param name="fileName">The name of the file to save.</param>
		public async Task SaveBiffAsync(string fileName)
		{
			// FileMode.Create truncates an existing file before anything is written.
			using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
			{
				await this.SaveBiffAsync(stream);
			}
		}

		/// <summary>
		/// Saves the <see cref="C1XLBook"/> contents 
		/// in the specified stream using XLS format.
		/// </summary>
		/// <param name="stream">The stream to save to.</param>
		public async Task SaveBiffAsync(Stream stream)
		{
			// PrepareForSave rebuilds fonts, styles, formats, strings and references from the
			// cells, and CleanupAfterSave discards them at the end.
			this.PrepareForSave(null);

			using (var excelDocument = new CompoundFile())
			{
				// Directory entries are created in a fixed order and linked by sibling and child
				// indices. When XML text exists, its entry is created fifth and becomes the
				// workbook's left sibling, and the root's child index is set to 1.
				var root = excelDocument.CreateEntry("Root Entry", ObjectType.Root);
				var workbook = excelDocument.CreateEntry("Workbook", ObjectType.Stream);
				var summary = excelDocument.CreateEntry("\u0005SummaryInformation", ObjectType.Stream);
				excelDocument.CreateEntry("\u0005DocumentSummaryInformation", ObjectType.Stream);
				summary.RightSiblingIndex = 3;

				if (!string.IsNullOrWhiteSpace(this.xmlText))
				{
					excelDocument.CreateEntry("XML", ObjectType.Stream);
					root.ChildIndex = 1;
					workbook.RightSiblingIndex = 2;
					workbook.LeftSiblingIndex = 4;
				}
				excelDocument.Entries.Rebuild(false);

				using (var book = new MemoryStream())
				{
					using (var xml = new MemoryStream())
					{
						var oldMode = this.compatibility;
						// BIFF8 is written under Excel2003 limits, and the previous mode is
						// restored afterwards.
						this.compatibility = CompatibilityMode.Excel2003;

						this.WriteBiffWorkbook(book);

						this.compatibility = oldMode;
						// The workbook stream is padded to a whole number of 512-byte sectors as
						// counted by CountSectors; 1300 bytes become 1536 if the count rounds up
						// to 3.
						book.SetLength(CompoundFile.CountSectors(book.Length, 512) * 512);
						book.Position = 0;
						workbook.Content = book;

						if (!string.IsNullOrWhiteSpace(this.xmlText))
						{
							byte[] bytes = Encoding.UTF8.GetBytes(this.xmlText);
							xml.Write(bytes, 0, bytes.Length);
							xml.Position = 0;
							excelDocument.Entries["XML"].Content = xml;
						}

						await excelDocument.SaveAsync(stream);
					}
				}
			}

			this.CleanupAfterSave();
		}

		private void SaveBiffFile(string fileName)
		{
			using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
			{
				this.SaveBiffStream(fileStream);
			}
		}

		/// <summary>
		/// Synchronous twin of SaveBiffAsync(Stream), with the same directory layout and padding.
		/// </summary>
		private void SaveBiffStream(Stream stream)
		{
			this.PrepareForSave(null);

			using (CompoundFile document = new CompoundFile())
			{
				CompoundFile.DirectoryEntry root = document.CreateEntry("Root Entry", ObjectType.Root);
				CompoundFile.DirectoryEntry workbook = document.CreateEntry("Workbook", ObjectType.Stream);
				CompoundFile.DirectoryEntry summary = document.CreateEntry("\u0005SummaryInformation", ObjectType.Stream);
				CompoundFile.DirectoryEntry documentSummary = document.CreateEntry("\u0005DocumentSummaryInformation", ObjectType.Stream);
				summary.RightSiblingIndex = 3;

				if (!string.IsNullOrWhiteSpace(this.xmlText))
				{
					document.CreateEntry("XML", ObjectType.Stream);
					root.ChildIndex = 1;
					workbook.RightSiblingIndex = 2;
					workbook.LeftSiblingIndex = 4;
				}
				document.Entries.Rebuild(false);

				using (MemoryStream book = new MemoryStream())
				{
					using (MemoryStream xml = new MemoryStream())
					{
						var oldMode = this.compatibility;
						this.compatibility = CompatibilityMode.Excel2003;

						this.WriteBiffWorkbook(book);

						this.compatibility = oldMode;
						book.SetLength(CompoundFile.CountSectors(book.Length, 512) * 512);
						book.Position = 0;
						workbook.Content = book;

						if (!string.IsNullOrWhiteSpace(this.xmlText))
						{
							byte[] bytes = Encoding.UTF8.GetBytes(this.xmlText);
							xml.Write(bytes, 0, bytes.Length);
							xml.Position = 0;
							document.Entries["XML"].Content = xml;
						}
						document.Save(stream);
					}
				}
			}

			this.CleanupAfterSave();
		}

		private void SaveOpenXmlFile(string fileName)
		{
			// Passing the writer's SheetInfos list puts PrepareForSave in OpenXml mode: it
			// collects one page layout per sheet, with breaks, used range and row spans, and skips
			// BIFF formula reference collection.
			using (BookXmlWriter writer = new BookXmlWriter(this))
			{
				this.PrepareForSave(writer.SheetInfos);

				writer.Save(fileName);
			}
			this.CleanupAfterSave();
		}

		private void SaveOpenXmlStream(Stream target)
		{
			// The writer gets a readable, seekable stream; for any other target, a MemoryStream is
			// written, copied to the target and then disposed.
			Stream stream = target.CanRead && target.CanSeek ? target : new MemoryStream();
			using (BookXmlWriter writer = new BookXmlWriter(this))
			{
				this.PrepareForSave(writer.SheetInfos);

				writer.Save(stream);
			}
			if (target != stream)
			{
				stream.CopyTo(target);
				stream.Dispose();
			}
			this.CleanupAfterSave();
		}

		private async Task SaveOpenXmlFileAsync(string fileName)
		{
			using (BookXmlWriter writer = new BookXmlWriter(this))
			{
				PrepareForSave(writer.SheetInfos);

				await writer.SaveAsync(fileName);
			}
			this.CleanupAfterSave();
		}

		private async Task SaveOpenXmlStreamAsync(Stream target)
		{
			Stream stream = target.CanRead && target.CanSeek ? target : new MemoryStream();
			using (BookXmlWriter writer = new BookXmlWriter(this))
			{
				PrepareForSave(writer.SheetInfos);

				await writer.SaveAsync(stream);
			}
			if (target != stream)
			{
				stream.CopyTo(target);
				stream.Dispose();
			}
			this.CleanupAfterSave();
		}

		/// <summary>
		/// Writes the workbook globals in the order below, then every sheet substream, and then
		/// rewrites the sheet headers at their first position.
		/// </summary>
		internal void WriteBiffWorkbook(Stream stream)
		{
			if (this.Sheets.Count == 0)
			{
				ThrowError(Messages.CannotSaveEmptyBook, true);
			}

			BiffWriter writer = new BiffWriter(stream, -1L);
			var bof = new BiffBofRecord(BofType.WorkbookGlobals);
			bof.WriteTo(writer);

			// The author name is padded with spaces up to 109 characters; the loader trims that
			// padding off again.
			if (authorName != null && authorName.Length > 0)
			{
				writer.BeginRecord(BiffRecordType.WriteAccess);
				writer.WriteString(authorName);
				for (int j = authorName.Length; j < 109; j++)
				{
					writer.WriteByte(32);
				}
				writer.EndRecord();
			}

			// The first visible tab starts at FirstIndex, or 0 if that is lower, skips hidden
			// sheets and never moves past the second-to-last sheet. The active sheet is the
			// selected index or that tab, whichever is greater.
			int batSheet = Math.Max(0, Sheets.FirstIndex);
			for (; batSheet < Sheets.Count - 2 && !Sheets[batSheet].Visible; batSheet++) ;
			int activeSheet = Math.Max(batSheet, Sheets.GetSelectedIndex());

			writer.BeginRecord(BiffRecordType.Window1);
			// Fixed window values come first, then the active sheet and the first tab in the sixth
			// and seventh positions, where the loader reads them.
			writer.WriteInt16(100);
			writer.WriteInt16(100);
			writer.WriteInt16(9000);
			writer.WriteInt16(8000);
			writer.WriteInt16(56);
			writer.WriteInt16((short)activeSheet);
			writer.WriteInt16((short)batSheet);
			writer.WriteInt16(1);
			writer.WriteInt16(600);
			writer.EndRecord();

			for (int j = 0; j < this.fontTable.Count; j++)
			{
				// Table index 4 is the duplicate slot and is not written.
				if (j != 4)
				{
					this.fontTable[j].WriteFont(writer, this);
				}
			}
			foreach (var key in this.numberFormatNames.Keys)
			{
				if (key >= FirstCustomFormatIndex)
				{
					writer.BeginRecord(BiffRecordType.Format);
					writer.WriteInt16(key);
					writer.WriteString(numberFormatNames[key]);
					writer.EndRecord();
				}
			}
			foreach (XLStyle item in this.styles)
			{
				item.Write(writer);
			}
			foreach (BiffSheetFlagsRecord entry in this.colorEntries)
			{
				entry.WriteTo(writer);
			}
			// Headers are written once here and again after the substreams at this same position.
			// The second pass overwrites the first in place, so each header must produce the same
			// number of bytes both times.
			long sheetHeaderPosition = stream.Position;
			foreach (XLSheet sheet in this.sheetCollection)
			{
				sheet.WriteSheetHeader(writer);
			}
			if (this.KeepFormulas && this.cachedRecords != null)
			{
				this.cachedRecords.WriteRecords(writer);
			}
			// Only colors after the eight built-ins are written: a 64-entry palette produces a
			// record of 56 colors.
			int paletteCount = this.Palette != null ? this.palette.Count : 0;
			if (paletteCount > 8)
			{
				writer.BeginRecord(BiffRecordType.Palette);
				writer.WriteUInt16((ushort)(paletteCount - 8));
				for (int j = 8; j < paletteCount; j++)
				{
					Color color = this.Palette[j];
					writer.WriteByte((byte)color.R);
					writer.WriteByte((byte)color.G);
					writer.WriteByte((byte)color.B);
					writer.WriteByte(0);
				}
				writer.EndRecord();
			}
			this.WriteOpaqueRecords();
			if (this.opaqueRecords != null)
			{
				this.opaqueRecords.WriteRecords(writer);
			}
			if (this.objectRecords.Count > 0)
			{
				foreach (DefinedName item in this.objectRecords)
				{
					if (item.IsHidden)
					{
						// Each hidden ExternName is preceded by a SupBook carrying 0x3a01, the
						// marker the loader compares against cellRefLevel.
						writer.BeginRecord(BiffRecordType.SupBook);
						writer.WriteInt16(1);
						writer.WriteUInt16(0x3a01);
						writer.EndRecord();
					}
					item.WriteTo(writer);
				}
			}
			for (int j = 0; j < this.ExternalBooks.Count; j++)
			{
				this.ExternalBooks[j].WriteTo(writer);
			}
			// A SupBook for this workbook's own sheets carries the sheet count and 0x0401, after
			// any external books.
			writer.BeginRecord(BiffRecordType.SupBook);
			writer.WriteInt16((short)this.sheetCollection.Count);
			writer.WriteUInt16(0x0401);
			writer.EndRecord();
			if (this.formulaRecords.Count > 0)
			{
				// Each reference is written as book index, first sheet and last sheet, in the
				// order the loader reads them.
				writer.BeginRecord(BiffRecordType.ExternSheet);
				writer.WriteUInt16((ushort)this.formulaRecords.Count);
				foreach (ExternSheetRef item in this.formulaRecords)
				{
					writer.WriteInt16(item.externalBookIndex);
					writer.WriteInt16(item.firstSheet);
					writer.WriteInt16(item.lastSheet);
				}
				writer.EndRecord();
			}
			foreach (XLNamedRange item in this.namedRangeCollection)
			{
				item.WriteTo(writer);
			}
			if (this.sharedStrings.ItemCount > 0)
			{
				this.sharedStrings.Save(writer);
			}
			writer.BeginRecord(BiffRecordType.EOF);
			writer.EndRecord();
			// Sheet substreams follow the globals EOF.
			foreach (XLSheet sheet in this.sheetCollection)
			{
				sheet.WriteBiffRecords(stream);
			}
			stream.Position = sheetHeaderPosition;
			foreach (XLSheet sheet in this.sheetCollection)
			{
				sheet.WriteSheetHeader(writer);
			}
			//  Remove the picture shapes that duplicate the values of the cells they are anchored to.
			foreach (XLSheet thisSheet in this.sheetCollection)
			{
				int k = 0;
				while (k < thisSheet.Shapes.Count)
				{
					var pictShape = thisSheet.Shapes[k];
					if (pictShape is XLPictureShape)
					{
						var cell = thisSheet.GetCell(pictShape.Row, pictShape.Column);
						if (cell != null)
						{
							if ((cell.Value as XLShape) == pictShape || cell.Value == (object)((XLPictureShape)pictShape).Image)
							{
								thisSheet.Shapes.Remove(pictShape);
								// The index advances only when nothing was removed, because a
								// removal moves the next shape into position k.
								continue;
							}
						}
					}
					k++;
				}
			}
			if (this.HasProgressHandler)
			{
				writer.Progress -= new ExpressionEventHandler(this.OnStreamProgress);
			}
		}

		/// <summary>
		/// Rebuilds every save-time table from the sheets: built-in formats, placeholder fonts,
		/// fixed Style records and XF styles. It then walks each sheet for header pictures,
		/// validations, comments, selections, outlines, styles, strings, shapes and formula
		/// references. With layouts null it prepares a BIFF save and collects 3-D references; with
		/// a list it fills OpenXml page layouts instead.
		/// </summary>
		private void PrepareForSave(List<BookXmlWriter.PageLayout2> layouts)
		{
			// A book with no sheets, or with only hidden sheets, cannot be saved; both cases raise
			// ArgumentException.
			if (Sheets.Count == 0)
			{
				ThrowError(Messages.CannotSaveEmptyBook, true);
			}

			bool test = false;
			foreach (XLSheet thisSheet in this.Sheets)
			{
				if (thisSheet.Visible)
				{
					test = true;
					break;
				}
			}
			if (!test)
			{
				ThrowError(Messages.CannotSaveWithoutVisibleSheets, true);
			}

			if (this.HasProgressHandler)
			{
				ReportProgress(0.5f);
			}

			//  Setup initial values
			numberFormatNames.Clear();
			System.Collections.IDictionary formats = BuiltInNumberFormats.GetNumberFormats();
			foreach (short key in formats.Keys)
			{
				numberFormatNames[key] = formats[key].ToString();
			}

			// Five copies of the default font fill indices 0 to 4, index 4 being the slot the BIFF
			// writer skips.
			fontTable.Clear();
			fontTable.Add(DefaultFont);
			fontTable.Add(DefaultFont);
			fontTable.Add(DefaultFont);
			fontTable.Add(DefaultFont);
			fontTable.Add(DefaultFont);

			colorEntries.Clear();
			// Six fixed Style records replace whatever was loaded.
			colorEntries.Add(new BiffSheetFlagsRecord(0xFFFF8010u, 3, 255));
			colorEntries.Add(new BiffSheetFlagsRecord(0xFFFF8011u, 6, 255));
			colorEntries.Add(new BiffSheetFlagsRecord(0xFFFF8012u, 4, 255));
			colorEntries.Add(new BiffSheetFlagsRecord(0xFFFF8013u, 7, 255));
			colorEntries.Add(new BiffSheetFlagsRecord(0xFFFF8000u, 0, 255));
			colorEntries.Add(new BiffSheetFlagsRecord(0xFFFF8014u, 5, 255));

			styles.Clear();
			// Twenty-one fixed XF styles are added first (5, then 10, then 6), so the first style
			// RegisterStyle appends gets index 21.
			styles.Add(new XLStyle(this, 0, 0, 65525, 252));
			styles.Add(new XLStyle(this, 1, 0, 65525, 8));
			styles.Add(new XLStyle(this, 1, 0, 65525, 8));
			styles.Add(new XLStyle(this, 2, 0, 65525, 8));
			styles.Add(new XLStyle(this, 2, 0, 65525, 8));
			for (int i = 5; i <= 14; i++)
			{
				styles.Add(new XLStyle(this, 0, 0, 65525, 8));
			}
			styles.Add(new XLStyle(this, 0, 0, 1, 0));
			styles.Add(new XLStyle(this, 1, 43, 65525, 4));
			styles.Add(new XLStyle(this, 1, 41, 65525, 4));
			styles.Add(new XLStyle(this, 1, 44, 65525, 4));
			styles.Add(new XLStyle(this, 1, 42, 65525, 4));
			styles.Add(new XLStyle(this, 1, 9, 65525, 4));

			this.sharedStrings.Reset();

			//  Prepare to fill external xrefs list.
			var xrefCollected = new List<FormulaToken>();
			int visibleSheets = 0;

			this.formulaRecords.Clear();
			foreach (XLSheet thisSheet in Sheets)
			{
				if (thisSheet.Visible)
				{
					visibleSheets++;
				}
			}
			var selSheets = this.Sheets.selectedIndexes;
			// A hidden selected sheet is replaced by the first visible sheet after it, or by the
			// last visible sheet if none follows. With sheets visible, hidden, visible and sheet 1
			// selected, the selection moves to 2.
			for (int i = 0; i < selSheets.Count; i++)
			{
				int selected = selSheets[i];
				if (selected > -1 && selected < Sheets.Count && !Sheets[selected].Visible)
				{
					Sheets.selectedIndexes.Remove(selected);
					int newsel = -1;
					for (int j = 0; j < Sheets.Count; j++)
					{
						if (Sheets[j].Visible)
						{
							newsel = j;
							if (j > selected) break;
						}
					}
					if (newsel >= 0)
					{
						Sheets.AddSelectedIndex(newsel);
					}
				}
			}
			// A FirstIndex that points at a hidden sheet is moved by the same rule.
			int bat = Sheets.FirstIndex;
			if (bat > -1 && bat < Sheets.Count && !Sheets[bat].Visible)
			{
				int newbat = -1;
				for (int j = 0; j < Sheets.Count; j++)
				{
					if (Sheets[j].Visible)
					{
						newbat = j;
						if (j > bat) break;
					}
				}
				Sheets.FirstIndex = newbat;
			}

			//  Check if there are pictures or comments in format that
			//  is not supported by the current file format.

			foreach (XLSheet thisSheet in this.sheetCollection)
			{
				if (layouts != null)
				{
					layouts.Add(new BookXmlWriter.PageLayout2(thisSheet));
				}

				//  Check headers and footers  
				var printSettings = thisSheet.PrintSettings;
				if (printSettings != null)
				{
					// Each header or footer picture gets its position code (left, center or right,
					// header or footer) and is bound to the sheet.
					var p1 = printSettings.HeaderPictureLeft as XLPictureShape;
					if (p1 != null)
					{
						AttachHeaderFooterPicture(p1, thisSheet, "LH");
					}
					var p2 = printSettings.HeaderPictureCenter as XLPictureShape;
					if (p2 != null)
					{
						AttachHeaderFooterPicture(p2, thisSheet, "CH");
					}
					var p3 = printSettings.HeaderPictureRight as XLPictureShape;
					if (p3 != null)
					{
						AttachHeaderFooterPicture(p3, thisSheet, "RH");
					}
					var p4 = printSettings.FooterPictureLeft as XLPictureShape;
					if (p4 != null)
					{
						AttachHeaderFooterPicture(p4, thisSheet, "LF");
					}
					var p5 = printSettings.FooterPictureCenter as XLPictureShape;
					if (p5 != null)
					{
						AttachHeaderFooterPicture(p5, thisSheet, "CF");
					}
					var p6 = printSettings.FooterPictureRight as XLPictureShape;
					if (p6 != null)
					{
						AttachHeaderFooterPicture(p6, thisSheet, "RF");
					}
				}

				//  Check worksheet for data validations with references outside.
				if (thisSheet.DataValidations.Count > 0)
				{
					// Only the first list-type validation on a sheet is examined, since the loop
					// breaks after it. That validation is removed when its formula names a sheet
					// not in this book or cannot be parsed.
					for (int j = 0; j < thisSheet.DataValidations.Count; j++)
					{
						XLDataValidation dataValidation = thisSheet.DataValidations[j];
						if (dataValidation.ValidationType == XLValidationType.List)
						{
							bool remove = false;
							try
							{
								CellFormula parser = new CellFormula(this);
								parser.Formula = dataValidation.FirstFormula;
								if (parser.Sheet != null)
								{
									remove = this.sheetCollection.IndexOf(parser.Sheet) < 0;
								}
							}
							catch
							{
								remove = true;
							}
							if (remove)
							{
								thisSheet.DataValidations.RemoveAt(j);
							}
							break;
						}
					}
				}

				//  Check the comments
				foreach (XLComment comment in thisSheet.Comments)
				{
					if (comment.TextBox.Text.StartsWith(@"{\rtf1"))
					{
						RtfConverter converter = new RtfConverter(this);
						converter.Rtf = comment.TextBox.Text;
					}
					// A comment without a box gets a default one placed from the column width and
					// row height: a width of 1000 and a height of 300 give a box at (1100, 200)
					// sized 2000 by 500.
					if (comment.TextBox.Rectangle.IsEmpty)
					{
						int left = thisSheet.GetColumnWidth(comment.ColumnIndex);
						int top = thisSheet.GetRowHeight(comment.RowIndex);
						comment.TextBox.Rectangle = new RectangleF(left + 100, top - 100, 2000, 500);
					}
				}

				//  Check if any of the selected cell ranges overlap
				var overlapping = new List<XLCellRange>();
				// Any selected range that overlaps a later one is removed and the later one is
				// kept: with A1:B2 and B2:C3, only B2:C3 remains.
				for (int i = 0; i < thisSheet.SelectedCells.Count; i++)
				{
					var range = thisSheet.SelectedCells[i];
					for (int j = i + 1; j < thisSheet.SelectedCells.Count; j++)
					{
						var other = thisSheet.SelectedCells[j];
						if (other.RowFrom <= range.RowTo && other.RowTo >= range.RowFrom && other.ColumnFrom <= range.ColumnTo && other.ColumnTo >= range.ColumnFrom)
						{
							overlapping.Insert(0, range);
							break;
						}
					}
				}
				foreach (var range in overlapping)
				{
					thisSheet.SelectedCells.Remove(range);
				}

				// Holds the outline level of the open collapsed group, or −1 when there is none.
				// Columns after a collapsed one with a deeper level are hidden until one at that
				// level or shallower ends the group.
				int collapsed = -1;
				for (int i = 0; i < thisSheet.Columns.Count; i++)
				{
					var column = thisSheet.Columns[i];
					if (column != null)
					{
						if (column.OutlineLevel <= collapsed)
						{
							collapsed = -1;
						}
						else if (collapsed >= 0)
						{
							column.Visible = false;
						}
						if (collapsed == -1 && column.Collapsed)
						{
							collapsed = column.OutlineLevel;
							// With summaries on the right, the collapsed column closes the group,
							// so the deeper columns before it are hidden instead. Levels 1, 1, 0
							// with the third column collapsed hide the first two.
							if (thisSheet.OutlinesRight)
							{
								int prev = i;
								while (--prev >= 0)
								{
									var col2 = thisSheet.Columns[prev];
									if (col2 == null || col2.OutlineLevel <= collapsed) break;
									col2.Visible = false;
								}
								collapsed = -1;
							}
						}
						// Registering the column style puts it into the saved style table.
						RegisterStyle(column.Style);

						//  Page breaks
						if (layouts != null)
						{
							if (column.PageBreak) layouts[layouts.Count - 1].ColumnBreaks.Add(i);
						}
					}
				}

				/////////////////////////////////////////////
				//  Process all the cells.
				for (int i = 0; i < thisSheet.Rows.Count; i++)
				{
					// Rows use the same outline logic, with summaries below instead of to the
					// right.
					var row = thisSheet.Rows[i];
					if (row != null)
					{
						//  collapse
						if (row.OutlineLevel <= collapsed)
						{
							collapsed = -1;
						}
						else if (collapsed >= 0)
						{
							row.Visible = false;
						}
						if (collapsed == -1 && row.Collapsed)
						{
							collapsed = row.OutlineLevel;
							if (thisSheet.OutlinesBelow)
							{
								int prev = i;
								while (--prev >= 0)
								{
									var row2 = thisSheet.Rows[prev];
									if (row2 == null || row2.OutlineLevel <= collapsed) break;
									row2.Visible = false;
								}
								collapsed = -1;
							}
						}

						//  Page breaks
						if (layouts != null)
						{
							if (row.PageBreak) layouts[layouts.Count - 1].RowBreaks.Add(i);
						}

						// Rows that are visible and have no cells, no style and the default height
						// of −1 are skipped entirely, adding no styles, spans or layout changes.
						int totalCells = row.cells != null ? row.cells.Count : 0;

						//  Bypass all unformatted blank rows.
						if (totalCells == 0 && row.style == null && row.Height == -1 && row.Visible)
						{
							continue;
						}
						if (row.style != null)
						{
							RegisterStyle(row.Style);
						}

						int first = totalCells;
						int last = 0;
						for (int j = 0; j < totalCells; j++)
						{
							var cell = thisSheet.GetCell(i, j);
							if (cell == null) continue;

							// Strings, string builders, enums and chars are stored as shared
							// strings through their ToString text; empty text is not added.
							object value = cell.Value;

							//  Text cells
							if (value != null && (value is string || value is StringBuilder || value is Enum || value is char))
							{
								if (value.ToString().Length > 0)
								{
									string str = value.ToString();
									// RTF text is parsed. Its horizontal alignment is applied only
									// when it is greater in enum order than the cell's current
									// one. Rich text is stored only when the converter reports
									// paragraph text; otherwise the raw string is stored.
									if (str.StartsWith(@"{\rtf1"))
									{
										var rtf = new RtfConverter(this) { Rtf = str };
										//  Change the style only if it tells left or right alignment.
										if (rtf.Alignment != XLAlignHorz.General)
										{
											if (cell.Style == null) cell.Style = new XLStyle(this);
											if (rtf.Alignment > cell.Style.AlignHorz)
											{
												cell.Style.AlignHorz = rtf.Alignment;
											}
										}
										//  Save rich text if there is more than one format. 
										if (rtf.HasParagraphText)
										{
											this.sharedStrings.Add(rtf);
										}
										else
										{
											this.sharedStrings.Add(str);
										}
									}
									else
									{
										this.sharedStrings.Add(str);
									}
								}
							}

							RegisterStyle(cell.Style);

							//  Shapes in the sheet
							var shape = value as XLShape;
							if (shape != null)
							{
								// A clone of the shape goes into the sheet, anchored to this cell
								// when its anchor is 0,0. Tagging it with the fontTable object
								// marks it as temporary, so CleanupAfterSave can find and remove
								// it by identity.
								var shapeCopy = shape.Clone();
								shapeCopy.Tag = this.fontTable;
								if (shapeCopy.rowIndex == 0 && shapeCopy.columnIndex == 0)
								{
									shapeCopy.rowIndex = i;
									shapeCopy.columnIndex = j;
								}
								if (thisSheet.OpaqueRecords != null)
								{
									thisSheet.OpaqueRecords.Clear();
								}
								thisSheet.Shapes.Add(shapeCopy);
							}
							else if (value is GrapeCity.Documents.Drawing.Image || value is GrapeCity.Documents.Imaging.GcBitmap)
							{
								// Image and bitmap values are wrapped in a temporary
								// XLPictureShape anchored to the cell and tagged the same way.
								XLPictureShape picture;
								var img = value as GrapeCity.Documents.Drawing.Image;
								if (img != null)
								{
									picture = new XLPictureShape(img);
								}
								else
								{
									picture = new XLPictureShape(value as GrapeCity.Documents.Imaging.GcBitmap);
								}
								picture.Tag = this.fontTable;
								picture.rowIndex = i;
								picture.columnIndex = j;
								if (thisSheet.OpaqueRecords != null)
								{
									thisSheet.OpaqueRecords.Clear();
								}
								thisSheet.Shapes.Add(picture);
							}

							// BIFF only. Formulas get a sheet, and unparsed ones are converted to
							// text and assigned back; if conversion throws, the formula is dropped
							// and the rest of this cell is skipped. 3-D reference tokens are
							// collected to build the ExternSheet table.
							if (layouts == null)
							{
								if (cell.FormulaRecord != null)
								{
									if (cell.FormulaRecord.Sheet == null)
									{
										cell.FormulaRecord.Sheet = thisSheet;
									}
									if (!cell.FormulaRecord.IsParsed)
									{
										try
										{
											string formula = cell.FormulaRecord.ToFormulaString();
											cell.FormulaRecord.Formula = formula;
										}
										catch (Exception)
										{
											cell.FormulaRecord = null;
											continue;
										}
									}
									if (cell.FormulaRecord.IsParsed)
									{
										foreach (FormulaToken token in cell.FormulaRecord.Tokens)
										{
											if (token is Ref3dToken)
											{
												xrefCollected.Add(token);
											}
										}
									}
								}
							}

							// OpenXml only: a cell with a non-picture value, a hyperlink, a
							// formula or a visible style widens the sheet's used range and the
							// row's span.
							if (layouts != null)
							{
								var layout = layouts[layouts.Count - 1];
								if ((value != null && !(value is XLPictureShape) && !(value is GrapeCity.Documents.Drawing.Image) && !(value is GrapeCity.Documents.Imaging.GcBitmap))
									|| cell.Hyperlink != null || cell.FormulaRecord != null || (cell.Style != null && !cell.Style.IsHidden))
								{
									if (i < layout.UsedRows) layout.UsedRows = i;
									if (j < layout.UsedColumns) layout.UsedColumns = j;
									if (i > layout.MaxRows) layout.MaxRows = i;
									if (j > layout.MaxColumns) layout.MaxColumns = j;
									if (j < first) first = j;
									if (j > last) last = j;
								}
							}
						}
						// A row with no qualifying cells ends with first at the cell count and
						// last at 0, so both become 0. Cells qualifying at 2 and 5 give the span 2
						// to 5.
						if (first > last) first = last;

						if (layouts != null)
						{
							layouts[layouts.Count - 1].Spans.Add(new BookXmlWriter.ColumnSpan(i, first, last));
						}
					}
				}
				if (layouts != null)
				{
					layouts[layouts.Count - 1].ClampToLimits();
				}
			}

			// Area tokens are tested first because they are also Ref3dToken instances. Each area
			// gets a reference covering its sheet range, and each single reference gets one for
			// its sheet.
			foreach (FormulaToken token in xrefCollected)
			{
				Area3dToken areaToken = token as Area3dToken;
				if (areaToken != null)
				{
					((Ref3dToken)areaToken).ExternIndex = ExternSheetRef.GetOrAddRefIndex(this, ((Ref3dToken)areaToken).SheetIndex, areaToken.RefValue_SheetToIndex, areaToken.ExternBook);
				}
				else
				{
					Ref3dToken refToken = token as Ref3dToken;
					if (refToken != null)
					{
						refToken.ExternIndex = ExternSheetRef.GetOrAddSheetIndex(this, refToken.SheetIndex, refToken.ExternBook);
					}
				}
			}
			// Each named range's cell ranges store in FormatIndex the reference index for the
			// named range's own sheet span.
			foreach (XLNamedRange nm in this.NamedRanges)
			{
				foreach (XLCellRange cr in nm.CellRanges)
				{
					cr.FormatIndex = ExternSheetRef.GetOrAddRefIndex(this, nm.CellRange.SheetFrom, nm.CellRange.SheetTo, null);
				}
			}
			// Makes sure references exist for sheets 0 up to the visible-sheet count minus one.
			for (int i = 0; i < visibleSheets; i++)
			{
				ExternSheetRef.GetOrAddSheetIndex(this, i, null);
			}

			if (HasProgressHandler)
			{
				ReportProgress(1);
			}
		}

		/// <summary>
		/// Empties the save-time tables, removes the temporary shapes tagged during PrepareForSave,
		/// and resets the link manager. fontTable is cleared in place, so the tag comparison still
		/// matches the same object.
		/// </summary>
		private void CleanupAfterSave()
		{
			this.fontTable.Clear();
			this.numberFormatNames.Clear();
			this.sharedStrings.Reset();
			this.styles.Clear();
			this.colorEntries.Clear();
			foreach (XLSheet thisSheet in this.sheetCollection)
			{
				for (int j = 0; j < thisSheet.Shapes.Count; j++)
				{
					if (thisSheet.Shapes[j].Tag == (object)this.fontTable)
					{
						thisSheet.Shapes.RemoveAt(j);
						// Stepping back after RemoveAt keeps the shape that moved into slot j from
						// being skipped.
						j--;
					}
				}
			}
			this.linkManager.Reset(null);

			if (this.HasProgressHandler)
			{
				this.ReportProgress(100);
			}
		}

		/// <summary>
		/// Looks the style up by signature. A known style is made visible, except at index 0, and
		/// its index returned; an unknown style is appended and gets the new last index. A null
		/// style maps to 0.
		/// </summary>
		internal int RegisterStyle(XLStyle style)
		{
			int index = FindStyleIndex(style);
			if (index >= 0 && index < styles.Count)
			{
				if (index > 0)
				{
					this.styles[index].IsHidden = false;
				}
				return index;
			}
			else
			{
				styles.Add(style);
				return styles.Count - 1;
			}
		}

		private int FindStyleIndex(XLStyle style)
		{
			if (style == null)
			{
				return 0;
			}

			style.AttachToBook(this);

			return this.styles.IndexOfName(style.SignatureKey);
		}

		/// <summary>
		/// Renames the picture to its position code unless its name already starts with it:
		/// "LHlogo" is kept for the left header, while "logo" becomes "LH".
		/// </summary>
		private static void AttachHeaderFooterPicture(XLPictureShape picture, XLSheet sheet, string position)
		{
			if (!picture.ShapeName.StartsWith(position))
			{
				picture.ShapeName = position;
			}

			picture.parentSheet = sheet;
		}
	}
}
