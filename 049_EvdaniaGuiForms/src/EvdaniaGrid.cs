/*
 * Extends the C1 TrueDBGrid to show a BindingSource of business entities. Column captions, units,
 * visibility, read-only state, formats and order come from a default entity and from a catalogue
 * table looked up by class name. When the data source changes, OnDataSourceChanged formats the
 * columns first and then positions them: level 0 first, then detail level 1 after it. Filter-bar
 * text from every column is joined with an external condition into one BindingSource filter, and
 * the last sort is applied again after each filter change. Insert, delete, edit and update events
 * are reported to CustomActions as start/end pairs, and the grid can export itself to CSV or the
 * clipboard while its filters are cleared and then restored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Database.Coloring;
using Evdania.Extran.Data.DataObjects;
using C1.Win.TrueDBGrid;
using Evdania.Gui.Controls;
using Evdania.Coloring;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.IO;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// The grid keeps its view state in its own fields rather than in the C1 filter and sort,
    /// because the BindingSource receives the real filter and sort expressions;
    /// SaveFilter/RestoreFilter and CSVExportKomplett rely on this.
    /// </summary>
    public class EvdaniaGrid : C1TrueDBGrid, IUserControlWithCustomAction
    {

        // Delegate
        public delegate void ResetGridLayoutDelegate();

        private static Katalogdefinition katalog;

        /// <summary>
        /// Maps a data column's DataField to the DataWidth it had before a click during an active
        /// filter set it to 0. An entry exists only while the width is held back, and it is removed
        /// when restored.
        /// </summary>
        private Dictionary<string, int> dictColDataWidthBuffer = new Dictionary<string, int>();
        /// <summary>
        /// Created once in OnCreateControl, and only at run time when the grid already sits on a
        /// form. Every use checks for null, so without a form, validation messages are simply not
        /// shown.
        /// </summary>
        private ErrorProvider _errorProvider;

        /// <summary>
        /// Set in OnDataSourceChanged to the DataSource cast to BindingSource, and null for any
        /// other source. The filter, sort, update and column-update handlers read the current
        /// entity and the filter through it.
        /// </summary>
        private BindingSource MyDataSource;
        /// <summary>
        /// Entity that supplies metadata for level 0 columns in FormatDisplayColumns, and whose
        /// class name selects the catalogue table when KatalogdefinitionTabelle is not set.
        /// </summary>
        private EvdaniaObjektDO m_DefaultEntity;
        private bool showState;
        private bool showObjectType;
        /// <summary>
        /// Reset to false on every data-source change and set by FormatDisplayColumns when any
        /// column has a unit. It makes SetDisplayName move a " [unit]" part onto its own caption
        /// line.
        /// </summary>
        private bool showUnits;

        /// <summary>
        /// BindingSource filter captured by SaveFilter and written back by RestoreFilter.
        /// </summary>
        private string filterSave = string.Empty;
        /// <summary>
        /// Copy of the sortierung field taken by SaveFilter, written back by RestoreFilter.
        /// </summary>
        private string sortierungSave = string.Empty;
        /// <summary>
        /// Filter-bar texts of the first split's display columns, stored in display order;
        /// RestoreFilter pairs them with the columns again by position.
        /// </summary>
        private List<string> colFilter = new List<string>();

        /// <summary>
        /// Optional callback set through ResetGridLayout and run by CSVExportKomplett before the
        /// rows are written.
        /// </summary>
        private ResetGridLayoutDelegate resetGridLayout;
        /// <summary>
        /// True only while SetFilter runs, so filter-bar texts it writes do not make OnFilterChange
        /// rebuild and overwrite the BindingSource filter it has just set.
        /// </summary>
        private bool _ignoreOnFilterChanged;

        /// <summary>
        /// Makes FormatDisplayColumns double the caption height only once per grid instance;
        /// without it, each new data source with units would double the height again.
        /// </summary>
        protected bool oneInit = true;

        // Externe Filterbedingung
        private string filterbedingung = string.Empty;

        // was wird mit "Copy to Clip" kopiert
        public enum MyCopyTableKind { All = 0, AsSeen, SelectedCells }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public EvdaniaGrid()
        {
            // The click handler is attached here, so the filter-width handling runs for every
            // mouse click on the grid.
            this.MouseClick += MouseClickEx;
            this.SetErrorImage();
        }

        #region Initialisierung

        /// <summary>
        /// Creates the ErrorProvider only after base creation and outside the designer, because
        /// FindForm returns the containing form only once the control is placed on one.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Errorprovider initialisieren
            if (!DesignMode)
            {
                if (_errorProvider == null)
                {
                    // Configure errorprovider
                    Form ownerParent = FindForm();
                    if (ownerParent != null)
                    {
                        _errorProvider = new ErrorProvider(ownerParent);
                    }
                }
            }
        }

        /// <summary>
        /// Setzt das ErrorImage vom TrueDBGrid
        /// </summary>
        private void SetErrorImage()
        {
            // If the embedded icon is missing or unreadable, the exception is swallowed and
            // ErrorImage keeps the grid's default.
            try
            {
                // Image is an embedded resource of this assembly
                this.ErrorImage = System.Drawing.Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("Evdania.Gui.Forms.Icons.ValidationError.ico"));
            }
            catch
            {
                // Nothing, error image will not be set
            }
        }

        #endregion

        // Die Spaltenbreite einer gefilterten Spalte minimieren, wenn man auf diese klickt.
        // Was das Layout recht ansehnlich macht.
        private void MouseClickEx(object sender, MouseEventArgs e)
        {
            // Exceptions from hit-testing or column lookup are swallowed, so a click can never
            // fail in the grid's event handling.
            try
            {
                this.ManageDataWidthOfColumn(e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// While the filter bar is active, a click on a column stores its DataWidth and sets it to
        /// 0. The first click after the filter bar becomes inactive restores every stored width.
        /// For example, Name with DataWidth 40 is stored as {Name: 40} and set to 0; after the
        /// filter is switched off, the next click sets it back to 40 and empties the buffer.
        /// </summary>
        private void ManageDataWidthOfColumn(MouseEventArgs e)
        {
            if (FilterActive)
            {
                // ColContaining and SplitContaining give a negative index when the point is
                // outside every column or split, and such clicks are ignored.
                int iCol = this.ColContaining(e.X);
                if (iCol < 0)
                {
                    return;
                }

                int iSpl = this.SplitContaining(e.X, e.Y);
                if (iSpl < 0)
                {
                    return;
                }

                C1DataColumn col = this.Splits[iSpl].DisplayColumns[iCol].DataColumn;

                // The ContainsKey check keeps a second click from storing the already zeroed width
                // of 0 over the real one; columns with no width are not buffered.
                if (col.DataWidth > 0 && !this.dictColDataWidthBuffer.ContainsKey(col.DataField))
                {
                    this.dictColDataWidthBuffer.Add(col.DataField, col.DataWidth);
                    col.DataWidth = 0;
                }
            }
            // Gepufferte Datenbreiten wiederherstellen.
            else if (this.dictColDataWidthBuffer.Count > 0)
            {
                // Restoring walks all data columns, not only the clicked one, so widths held back
                // from any earlier click come back together.
                foreach (C1DataColumn col in this.Columns)
                {
                    if (this.dictColDataWidthBuffer.ContainsKey(col.DataField))
                    {
                        col.DataWidth = this.dictColDataWidthBuffer[col.DataField];
                        this.dictColDataWidthBuffer.Remove(col.DataField);
                    }
                }
            }
        }

        #region Eigenschaften

        /// <summary>
        /// Reads the catalogue from XmlHelper on every access. The enum lookup in
        /// FormatDisplayColumns and the table lookup in GetKatalogdefinition both go through it.
        /// </summary>
        public static Katalogdefinition Katalog
        {
            get { return XmlHelper.Katalog; }
        }

        /// <summary>
        /// When set, this table is used for date formats and column positions in place of the one
        /// found by DefaultEntity's class name.
        /// </summary>
        public KatalogdefinitionTabelle KatalogdefinitionTabelle { get; set; }

        /// <summary>
        /// ClearErrorMessage
        /// </summary>
        public void ClearErrorMessage()
        {
            // Clearing with an empty string removes the error icon this grid set through the
            // shared provider.
            if (_errorProvider != null)
            {
                _errorProvider.SetError(this, string.Empty);
            }
        }

        /// <summary>
        /// Only assigns the field; columns are formatted and positioned on the next data-source
        /// change, not when this is set.
        /// </summary>
        public EvdaniaObjektDO DefaultEntity
        {
            get { return m_DefaultEntity; }
            set
            {
                m_DefaultEntity = value;
            }
        }

        /// <summary>
        /// Default entity that will be instantiated when e.g. a new entry is inserted (for second level data view)
        /// </summary>
        public EvdaniaObjektDO DefaultEntity2 { get; set; }

        /// <summary>
        /// Flag for Datenblatt extern
        /// </summary>
        public bool ShowState
        {
            // When true, FormatDisplayColumns shows the StateModelDB column even if the entity
            // marks it hidden; ShowObjectType does the same for Objektart.
            get { return showState; }
            set { showState = value; }
        }

        /// <summary>
        /// Flag for Datenblatt extern
        /// </summary>
        public bool ShowObjectType
        {
            get { return showObjectType; }
            set { showObjectType = value; }
        }

        #endregion

        /// <summary>
        /// Auto-sizes only the visible columns of the first split. It returns at once on a disposed
        /// grid, since column sizing needs a live control.
        /// </summary>
        private void ResizeCols()
        {
            if (IsDisposed)
            {
                return;
            }
            foreach (C1DisplayColumn col in this.Splits[0].DisplayColumns)
            {
                if (col.Visible)
                {
                    col.AutoSize();
                }
            }
        }

        #region Filter

        /// <summary>
        /// Have to save filter manually, cause of our data binding technique,
        /// thus c1 filters/sorting are removed while record changes
        /// </summary>
        public void SaveFilter()
        {
            // A source that is not a BindingSource leaves the saved filter as it was, but the
            // column texts and the sort are still captured.
            BindingSource ds = this.DataSource as BindingSource;
            if (ds != null) 
            {
                this.filterSave = ds.Filter;
            }
            this.colFilter.Clear();
            // Texts are stored in display order, so RestoreFilter needs the first split to have
            // the same columns in the same order.
            foreach (C1DisplayColumn col in this.Splits[0].DisplayColumns)
            {
                this.colFilter.Add(col.DataColumn.FilterText);
            }
            sortierungSave = Sortierung;
        }

        /// <summary>
        /// Have to restore filter manually, cause of our data binding technique,
        /// thus c1 filters/sorting are removed while record changes
        /// </summary>
        public void RestoreFilter()
        {
            // Only values that differ from the current ones are written back, with null and empty
            // treated as equal.
            BindingSource ds = this.DataSource as BindingSource;
            if (ds != null) 
            {
                // Unchanged values are not set again: Mono's BindingSource refuses a filter or sort on a list that
                // cannot filter or sort, even the one it has.
                if ((ds.Filter ?? "") != (filterSave ?? ""))
                    ds.Filter = filterSave;
                if ((ds.Sort ?? "") != (sortierungSave ?? ""))
                    ds.Sort = sortierungSave;
            }

            int i = 0;
            // With nothing saved, column filter texts are left untouched; otherwise the i-th saved
            // text goes to the i-th display column.
            if (this.colFilter.Count > 0)
            {
                foreach (C1DisplayColumn col in this.Splits[0].DisplayColumns)
                {
                    col.DataColumn.FilterText = this.colFilter[i++];
                }
            }
        }

        #endregion

        /// <summary>
        /// Setzen der Spalteneigenschaften
        /// </summary>
        protected void FormatDisplayColumns()
        {
            // The explicit catalogue table wins; otherwise the table is looked up by
            // DefaultEntity's class name, and it may be null. It is used only for date format
            // strings below.
            KatalogdefinitionTabelle curTabelle = this.KatalogdefinitionTabelle ?? GetKatalogdefinition(DefaultEntity);

            foreach (C1DisplayColumn column in this.Splits[0].DisplayColumns)
            {
                // Level 0 columns use DefaultEntity, and any deeper level uses DefaultEntity2.
                // Columns whose entity is null keep their settings unchanged.
                EvdaniaObjektDO entity = (column.DataColumn.Level == 0 ? m_DefaultEntity : this.DefaultEntity2);
                if (entity == null) 
                {
                    continue;
                }

                string propertyName = column.DataColumn.DataField;
                // Visibility comes from the entity first; the ShowState and ShowObjectType flags
                // can only turn a hidden column on, never hide a visible one.
                column.Visible = entity.GetGUIVisibility(propertyName);
                if (!column.Visible)
                {
                    if (showState && propertyName == "StateModelDB")
                    {
                        column.Visible = true;
                    }

                    if (showObjectType && propertyName == "Objektart")
                    {
                        column.Visible = true;
                    }
                }

                // A unit becomes a second caption line, e.g. caption "Length" with unit "m" gives
                // "Length\n[m]". Any unit also sets showUnits, which doubles the caption height
                // once further down.
                column.DataColumn.Caption = entity.GetDisplayName(propertyName);
                string unit = entity.GetUnit(propertyName);
                if (!string.IsNullOrEmpty(unit))
                {
                    column.DataColumn.Caption += "\n" + "[" + unit + "]";
                    this.showUnits = true;
                }
                column.DataColumn.NumberFormat = entity.GetDoubleFormatString(propertyName);
                // A positive maximum length becomes the column's DataWidth; zero or less keeps the
                // grid's existing value.
                int stringLength = entity.GetMaxLength(propertyName);
                if (stringLength > 0) 
                {
                    column.DataColumn.DataWidth = stringLength;
                }

                if (column.Visible)
                {
                    // ReadOnly
                    bool readOnly = entity.GetGUIReadOnly(propertyName);
                    SetColumnLockedProperty(column, readOnly);

                    // SetSpecificDisplayFormat
                    Type type = entity.GetType().GetProperty(propertyName).PropertyType;
                    // The property type picks the display setup. Enums become translated combo
                    // boxes. DateTime and DateTime? get a date-time format. Color and Color?
                    // columns are owner-drawn through OnOwnerDrawCell. Nullable bool and double
                    // columns get FetchStyle, so OnFetchCellStyle runs for their cells. Any other
                    // type gets no extra setup.
                    if (type.IsEnum)
                    {
                        TypEnum givenEnum = null;
                        // The catalogue enum is matched by the CLR type's short name only; the
                        // first match is used.
                        foreach (TypEnum lEnum in Katalog.Enum)
                        {
                            if (lEnum.Name == type.Name)
                            {
                                givenEnum = lEnum;
                                break;
                            }
                        }

                        if (givenEnum != null)
                        {
                            column.DataColumn.ValueItems.Values.Clear();
                            foreach (TypEnumWertepaar wertepaar in givenEnum.Wertepaar)
                            {
                                // Each stored value is the enum member's name, built from the
                                // catalogue's numeric Wert through Enum.ToObject, and is paired
                                // with the catalogue display name. With Translate set, the grid
                                // shows the display name for that stored value.
                                ValueItem item = new ValueItem(Enum.ToObject(type, wertepaar.Wert).ToString(), wertepaar.DisplayName);
                                column.DataColumn.ValueItems.Values.Add(item);
                            }
                        }

                        // These settings are applied even when no catalogue enum matched, and the
                        // existing value items are then left unchanged.
                        column.DataColumn.ValueItems.Translate = true;
                        column.DataColumn.FilterDropdown = true;
                        column.DataColumn.FilterDropdownText = "(" + Properties.Resources.Alle + ")";
                        column.DataColumn.ValueItems.Presentation = PresentationEnum.ComboBox;
                        column.DataColumn.ValueItems.Validate = true;
                    }
                    else if (type == typeof(DateTime) ||
                             type == typeof(DateTime?))
                    {
                        // The default date-time format is replaced by a catalogue column's
                        // FormatString only when the table lists that column with a non-empty
                        // format.
                        column.DataColumn.NumberFormat = "dd.MM.yyyy  HH:mm:ss";
                        if (curTabelle != null)
                        {
                            TypSpalte tSpalte = curTabelle.Spalte.Find
                                (delegate(TypSpalte sp)
                                 {
                                     return sp.Name.Equals(propertyName);
                                 });

                            if (tSpalte != null && !String.IsNullOrEmpty(tSpalte.FormatString))
                            {
                                column.DataColumn.NumberFormat = tSpalte.FormatString;
                            }
                        }
                    }
                    else if (type == typeof(Color) ||
                             type == typeof(Color?))
                    {
                        //Set this cell's OwnerDraw property to be True
                        column.OwnerDraw = true;
                    }
                    else if (type.UnderlyingSystemType == typeof(Nullable<Boolean>) ||
                             type.UnderlyingSystemType == typeof(Nullable<Double>))
                    {
                        //Set this cell's FetchStyle property to be True
                        column.FetchStyle = true;
                    }
                }
            }

            // Record selectors narrower than 25 are widened to 25; wider ones are kept.
            if (this.Splits[0].RecordSelectorWidth < 25)
            {
                this.Splits[0].RecordSelectorWidth = 25;
            }
            // The caption height is doubled only the first time units appear on this grid, since
            // oneInit is never set back to true.
            if (this.showUnits && this.oneInit)
            {
                this.Splits[0].ColumnCaptionHeight *= 2;
                this.oneInit = false;
            }

            this.Adapt();
        }

        /// <summary>
        /// Positions level 0 columns from the main catalogue table, then level 1 columns from the
        /// detail table. The detail class comes from the table's Detail entry or, if that is empty,
        /// from DefaultEntity2.
        /// </summary>
        protected void SetColumnPositions()
        {
            KatalogdefinitionTabelle curTabelle = this.KatalogdefinitionTabelle ?? this.GetKatalogdefinition(this.DefaultEntity);
            // With no table, SetColumnPositions(null, 0) only moves Name to the front and resizes
            // the columns.
            if (curTabelle == null)
            {
                // Without a catalogue table the name still comes first, as for a table that does not list it.
                this.SetColumnPositions(null, 0);
                return;
            }

            this.SetColumnPositions(curTabelle, 0);

            // Detail columns are placed only when a second-level entity is set and a catalogue
            // table for its class exists.
            if (this.DefaultEntity2 != null)
            {
                string className = curTabelle.Detail;
                if (String.IsNullOrEmpty(className)) 
                {
                    className = this.DefaultEntity2.GetClassName();
                }

                KatalogdefinitionTabelle detailsTabelle = GetKatalogdefinition(className);
                if (detailsTabelle != null)
                {
                     this.SetColumnPositions(detailsTabelle, 1);
                }
            }
        }

        /// <summary>
        /// Returns the first catalogue table whose Name equals the class name exactly, or null when
        /// none does.
        /// </summary>
        private KatalogdefinitionTabelle GetKatalogdefinition(string className)
        {
            KatalogdefinitionTabelle katDef = null;
            IEnumerable<KatalogdefinitionTabelle> tables = Katalog.Tabelle.Where(delegate(KatalogdefinitionTabelle t){ return t.Name.Equals(className); } );
            if (tables != null && tables.Any())
            {
                KatalogdefinitionTabelle tabelle = tables.First();
                if (tabelle != null)
                {
                    katDef = tabelle;
                }
            }
            return katDef;
        }

        /// <summary>
        /// A null entity gives null, so callers get no table rather than an exception.
        /// </summary>
        private KatalogdefinitionTabelle GetKatalogdefinition(EvdaniaObjektDO defaultEntity)
        {
            if (defaultEntity == null)
            {
                return null;
            }

                string className = defaultEntity.GetClassName();
            return this.GetKatalogdefinition(className);
        }

        /// <summary>
        /// Reorders the display columns of one hierarchy level in the order of the catalogue
        /// table's entries and sets their visibility. A Name column is always placed after the
        /// listed ones when the table does not include it.
        /// </summary>
        protected void SetColumnPositions(KatalogdefinitionTabelle tabelle, int level)
        {
            // Columns of lower levels are counted so a level's columns start after them; e.g. with
            // 6 level-0 display columns, level 1 placement starts at index 6.
            int offset = 0;
            if (level > 0)
            {
                foreach (C1DisplayColumn column in this.Splits[0].DisplayColumns)
                {
                    if (column.DataColumn.Level < level)
                    {
                        offset++;
                    }
                }
            }

            List<string> usedSpaltenName = new List<string>();
            int currentIndex = offset;
            if (tabelle != null)
            {
                // The executing program is read once; it decides which per-program visibility flag
                // of each catalogue entry applies below.
                bool isColoring = (FrmColoring._ExecutingProgram == EExecutingProgram.HEEditor);

                bool isGips = (FrmColoring._ExecutingProgram == EExecutingProgram.Gips);

                bool isFogPro = (FrmColoring._ExecutingProgram == EExecutingProgram.FogPro);

                foreach (TypSpalte spalte in tabelle.Spalte)
                {
                    // The catalogue's Visible flag is the starting point; each program branch can
                    // only turn it off, except that HE7intern can decide internal-use columns.
                    bool visible = spalte.Visible;

                    if (isColoring)
                    {
                        if (!spalte.HEEditorVisible)
                        {
                            visible = false;
                        }

                        // Internal-use columns that are still visible are shown only when
                        // HE7intern returns true.
                        if (visible && spalte.InternalUse)
                        {
                            visible = HelperClassBase.HE7intern();
                        }

                        // Read-only marking happens only in this program branch; the other
                        // branches leave the lock state as FormatDisplayColumns set it.
                        if (!spalte.HEEditorEditable)
                        {
                            this.SetReadonly(true, spalte.Name);
                        }

                    }
                    else if (isGips)
                    {
                        if (!spalte.GipsVisible)
                        {
                            visible = false;
                        }
                    }
                    else if (isFogPro)
                    {
                        if (!spalte.FogProVisible)
                        {
                            visible = false;
                        }
                    }

                    // The returned index is where the next listed column goes. Names not found at
                    // this level leave it unchanged, so gaps in the grid do not leave holes in the
                    // order.
                    currentIndex = this.SetSpaltenposition(level, currentIndex, spalte.Name, visible, spalte.IsColor);
                    if (!string.IsNullOrEmpty(spalte.DisplayName)) 
                    {
                        this.SetDisplayName(spalte.DisplayName, spalte.Name);
                    }
                    usedSpaltenName.Add(spalte.Name);
                }
            }

            // Name is placed with visible true and no color handling whenever the table did not
            // list it.
            if (!usedSpaltenName.Contains("Name"))
            {
                currentIndex = this.SetSpaltenposition(level, currentIndex, "Name", true, false);
            }

            // Widths are recomputed after the reorder, because visibility may have changed.
            this.ResizeCols();
        }

        /// <summary>
        /// On DataSource Changed
        /// </summary>
        /// <param name="e">Datasource Changed Event</param>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            // The base handler runs first so the grid has built its columns from the new source
            // before they are formatted and moved below.
            base.OnDataSourceChanged(e);
            // A second-level entity switches the grid to hierarchical view, giving its detail
            // columns a level of 1.
            if (this.DefaultEntity2 != null)
            {
                 this.DataView = DataViewEnum.Hierarchical;
            }

            this.MyDataSource = this.DataSource as BindingSource;
            this.AllowFilter = false;
            this.CellTips = CellTipEnum.Floating;
            // The stored sort is cleared for the new source, so OnFilterChange does not reapply a
            // sort meant for old data.
            this.sortierung = "";

            this.showUnits = false;

            // Sources that are not a BindingSource get the base settings above but no catalogue
            // formatting or positioning.
            if (this.MyDataSource == null) 
            {
                return;
            }

            // Formatting must run before positioning: it sets showUnits, which SetDisplayName
            // reads while SetColumnPositions applies catalogue captions.
            this.FormatDisplayColumns();

            // Without a default entity there is no catalogue table to order by, so only the widths
            // are adjusted.
            if (this.DefaultEntity == null)
            {
                this.ResizeCols();
                return;
            }

            this.SetColumnPositions();
        }

        /// <summary>
        /// Sets the caption of the first data column whose DataField matches. With units present, "
        /// [" becomes a line break, e.g. "Length [m]" gives "Length\n[m]".
        /// </summary>
        private void SetDisplayName(string strDisplayName, string spaltenName)
        {
            foreach (C1DataColumn col in this.Columns)
            {
                if (col.DataField != null && col.DataField.Equals(spaltenName))
                {
                    if (this.showUnits)
                    {
                        col.Caption = strDisplayName.Replace(" [", "\n[");
                    }
                    else
                    {
                        col.Caption = strDisplayName;
                    }
                    
                    return;
                }
            }
        }

        /// <summary>
        /// Locks only the first matching display column of the first split; no match leaves
        /// everything unchanged.
        /// </summary>
        private void SetReadonly(bool readOnly, string spaltenName)
        {
            foreach (C1DisplayColumn dispCol in this.Splits[0].DisplayColumns)
            {
                if (dispCol.DataColumn?.DataField != null && dispCol.DataColumn.DataField.Equals(spaltenName))
                {
                    SetColumnLockedProperty(dispCol, readOnly);
                    break;
                }
            }
        }

        /// <summary>
        /// Moves the data column with this name and level to display position currentIndex of the
        /// first split, then sets its visibility and color handling. It returns the position for
        /// the next column.
        /// </summary>
        private int SetSpaltenposition(int level, int currentIndex, string spaltenName, bool bVisible, bool bIsColor)
        {
            C1DataColumn myCol = null;
            // Both name and level must match, so a detail column with the same name as a main
            // column is not mixed up with it.
            foreach (C1DataColumn col in this.Columns)
            {
                if (col.DataField != null 
                    && col.DataField.Equals(spaltenName)
                    && col.Level == level)
                {
                    myCol = col;
                    break;
                }
            }

            if (myCol != null)
            {
                int colIndexOrigin = 0;
                C1DisplayColumn dispCol = null;
            
                // If the display column cannot be found, 0 is returned instead of the next index.
                try
                {
                    dispCol = this.Splits[0].DisplayColumns[myCol];
                }
                catch (Exception)
                {
                    return 0;
                }

                // The display index is found by walking the collection, because the code looks the
                // column up by object, not by position.
                foreach (C1DisplayColumn colTemp in this.Splits[0].DisplayColumns)
                {
                    if (colTemp.Equals(dispCol))
                    {
                        break;
                    }
                    colIndexOrigin++;
                }

                // Remove then insert moves the column; e.g. a column found at index 4 with
                // currentIndex 1 is removed from 4, inserted at 1, and the method returns 2.
                if (colIndexOrigin != currentIndex)
                {
                    this.Splits[0].DisplayColumns.RemoveAt(colIndexOrigin);
                    this.Splits[0].DisplayColumns.Insert(currentIndex++, dispCol);
                }
                else 
                {
                    currentIndex++;
                }
                
                dispCol.Visible = bVisible;
                // Color columns get FetchStyle and the "IsColor" tag, which OnFetchCellStyle
                // checks to paint the cell with its stored color value.
                if (bIsColor)
                {
                    dispCol.FetchStyle = true;
                    dispCol.DataColumn.Tag = "IsColor";
                }
            }

            return currentIndex;
        }

        // IUserControlWithCustomAction

        protected override void OnBeforeInsert(C1.Win.TrueDBGrid.CancelEventArgs e)
        {
            // Each Before handler reports the start of an interaction and the matching After
            // handler reports its end with the same resource text. The two stay paired as long as
            // the base handlers do not skip the After event.
            if (this.CustomActions != null)
            {
                this.CustomActions.UserInteractionStarted(this, Forms.Properties.Resources.TabelleEinfuegen);
            }

            base.OnBeforeInsert(e);
        }

        /// <summary>
        /// End is reported after the base handler, so listeners see the finished insert.
        /// </summary>
        protected override void OnAfterInsert(EventArgs e)
        {
            base.OnAfterInsert(e);

            if (this.CustomActions != null)
            {
                this.CustomActions.UserInteractionEnded(this, Forms.Properties.Resources.TabelleEinfuegen, Forms.Properties.Resources.TabelleEinfuegen);
            }
        }

        protected override void OnBeforeDelete(C1.Win.TrueDBGrid.CancelEventArgs e)
        {
            if (this.CustomActions != null)
            {
                this.CustomActions.UserInteractionStarted(this, Forms.Properties.Resources.TabelleLoeschen);
            }

            base.OnBeforeDelete(e);
        }

        protected override void OnAfterDelete(EventArgs e)
        {
            base.OnAfterDelete(e);

            if (this.CustomActions != null)
            {
                this.CustomActions.UserInteractionEnded(this, Forms.Properties.Resources.TabelleLoeschen, Forms.Properties.Resources.TabelleLoeschen);
            }
        }

        protected override void OnBeforeColEdit(BeforeColEditEventArgs e)
        {
            if (this.CustomActions != null)
            {
                this.CustomActions.UserInteractionStarted(this, Forms.Properties.Resources.TabelleWertEditieren);
            }

            base.OnBeforeColEdit(e);
        }

        protected override void OnAfterColEdit(ColEventArgs e)
        {
            base.OnAfterColEdit(e);

            if (this.CustomActions != null)
            {
                this.CustomActions.UserInteractionEnded(this, Forms.Properties.Resources.TabelleWertEditieren, Forms.Properties.Resources.TabelleWertEditieren);
            }
        }

        /// <summary>
        /// The current entity is validated and accepted before the name check; an entity with an
        /// empty or blank Name stops the row update and shows an error on the grid.
        /// </summary>
        protected override void OnBeforeUpdate(C1.Win.TrueDBGrid.CancelEventArgs e)
        {
            if (this.CustomActions != null)
            {
                this.CustomActions.UserInteractionStarted(this, Forms.Properties.Resources.TabelleAktualisieren);
            }

            base.OnBeforeUpdate(e);
            // The current item is read through MyDataSource, which OnDataSourceChanged sets.
            BusinessEntity be = MyDataSource.Current as BusinessEntity;
            if (be == null) 
            {
                return;
            }
            be.Validate();
            be.Accept();

            // A Name made only of spaces counts as empty, because it is trimmed first.
            if(be.Name == null || be.Name.Trim().Length == 0)
            {
                if (_errorProvider != null) {
                    _errorProvider.SetError(this, Forms.Properties.Resources.BitteNamenEingeben);
                }

                e.Cancel = true;

                return;
            }
        }

        /// <summary>
        /// A successful update clears any error set by OnBeforeUpdate or OnBeforeColUpdate before
        /// the end of the interaction is reported.
        /// </summary>
        protected override void OnAfterUpdate(EventArgs e)
        {
            base.OnAfterUpdate(e);

            if (_errorProvider != null) 
            {
                _errorProvider.SetError(this, String.Empty);
            }

            if (this.CustomActions != null)
            {
                this.CustomActions.UserInteractionEnded(this, Forms.Properties.Resources.TabelleAktualisieren, Forms.Properties.Resources.TabelleAktualisieren);
            }
        }

        #region FilterEvents

        /// <summary>
        /// Externe Bedingung des Dataview
        /// </summary>
        [DefaultValue("")]
        public string Filterbedingung
        {
            get
            {
                return this.filterbedingung;
            }
            set
            {
                // Null is stored as an empty string, so OnFilterChange only has to check for
                // empty.
                if (value == null)
                {
                    this.filterbedingung = string.Empty;
                    return;
                }
                this.filterbedingung = value;
            }
        }

        /// <summary>
        /// Clears filter-bar text through the Columns indexer by DataField, only for columns that
        /// have text; empty ones are not set again.
        /// </summary>
        public void ClearFilter()
        {
            foreach (C1DisplayColumn col in this.Splits[0].DisplayColumns)
            {
                if (col.DataColumn.FilterText.Length > 0)
                {
                    this.Columns[col.DataColumn.DataField].FilterText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Za bilo koju promjenu filtera
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnFilterChange(EventArgs e)
        {
            // Rebuilds the whole BindingSource filter from scratch: the external condition first,
            // then every column's parsed filter-bar text, each joined with " AND ". SetFilter
            // turns this off while it writes texts itself.
            if (!_ignoreOnFilterChanged)
            {

                StringBuilder sb = new StringBuilder();

                DataTableWhereClauseParser parser = new DataTableWhereClauseParser();
                // The parser is told the data uses a dot as decimal separator, whatever separator
                // the user types.
                parser.DataSourceNumberDecimalSeparator = DataTableWhereClauseParser.NumberDecimalSeparator.DOT;

                // Externe Filterbedingung setzen
                if (!string.IsNullOrEmpty(this.filterbedingung))
                {
                    sb.Append(this.filterbedingung);
                }

                // All data columns are walked, including hidden ones, so a filter text left on a
                // column still counts.
                foreach (C1DataColumn col in this.Columns)
                {
                    string filterText = col.FilterText;

                    // Combobox/ Valueitems may have been used so filtertext may be the translated item display string.
                    // In this can replace it with the enums value id, expected by the parser. And the dataView
                    // will automatically select the correct TableRows on updating filter.
                    if (col.ValueItems.Values.Count > 0)
                    {
                        // Only an exact match of the whole filter text with a display value is
                        // translated, and the first match wins, e.g. text equal to an item's
                        // display name is replaced by that item's stored value.
                        foreach (ValueItem item in col.ValueItems.Values)
                        {
                            if (item.DisplayValue.ToString() == col.FilterText && !string.IsNullOrEmpty(col.FilterText))
                            {
                                filterText = col.FilterText.Replace(item.DisplayValue.ToString(), item.Value.ToString());
                                break;
                            }
                        }
                    }

                    // Columns with no filter text are expected to give an empty string, which adds
                    // nothing to the expression.
                    string filter = parser.Parse(this.Col, col.DataType, col.DataField, filterText, ';');

                    if (filter.Length > 0)
                    {

                        if (sb.Length > 0)
                        {
                            sb.Append(" AND ");
                        }

                        sb.Append(filter);
                    }
                }

                // The current filter is kept in a local variable so a rejected expression can be
                // undone; this local hides the field of the same name.
                string filterSave = MyDataSource.Filter;

                try
                {
                    string newFilter = sb.ToString();
                    this.MyDataSource.Filter = newFilter;
                    // Selected rows are cleared after the view changes, since their positions
                    // refer to the rows shown before.
                    this.SelectedRows.Clear();
                }
                catch (Exception)
                {
                    // If the expression is rejected by the BindingSource, the previous filter is
                    // put back, so an invalid entry in the filter bar leaves the view unchanged (where it was kept,
                    // as Mono's BindingSource keeps it on a list that cannot filter, it is not set again).
                    if ((MyDataSource.Filter ?? "") != (filterSave ?? ""))
                        MyDataSource.Filter = filterSave;
                }
            }

            // The sort is put back after the base handler on every filter change, including ones
            // ignored through _ignoreOnFilterChanged.
            base.OnFilterChange(e);

            // The sort is applied again after every filter change, which keeps the last sort from
            // OnAfterSort or SetSort in place after the view is filtered (an unchanged sort is not set again:
            // Mono's BindingSource refuses it on a list that cannot sort).
            if ((MyDataSource.Sort ?? "") != (this.sortierung ?? ""))
                MyDataSource.Sort = this.sortierung;
        }

        /// <summary>
        /// Sortierung bekommen
        /// </summary>
        public string Sortierung
        {
            // The last sort expression set through SetSort or OnAfterSort, or empty after a
            // data-source change.
            get
            {
                return this.sortierung;
            }
        }

        /// <summary>
        /// Stores the expression first, so the sort survives the next filter change, then applies
        /// it to the BindingSource.
        /// </summary>
        public void SetSort(string column)
        {
            this.sortierung = column;
            this.MyDataSource.Sort = column;
        }
        /// <summary>
        /// Reapplied to the BindingSource after every filter change and restored by
        /// CSVExportKomplett after export.
        /// </summary>
        string sortierung = "";

        /// <summary>
        /// Keeps the condition of the grid's own header sort so OnFilterChange can apply it again.
        /// </summary>
        protected override void OnAfterSort(FilterEventArgs e)
        {
            this.sortierung = e.Condition;
            base.OnAfterSort(e);
        }

        #endregion

        #region sonstige Events

        protected override void OnBeforeColUpdate(BeforeColUpdateEventArgs e)
        {
            // Handles a cell emptied by the user: null values pass, and only an empty string is
            // checked further.
            base.OnBeforeColUpdate(e);
            // Umgang damit, wenn Zellwert nicht gefüllt wird
            object oValue = e.Column.DataColumn.Value;
            if (oValue == null) 
            {
                return;
            }
            
            if (oValue.GetType() == typeof(string) && (oValue as string) == "")
            {
                BusinessEntity be = this.MyDataSource.Current as BusinessEntity;
                if (be == null)
                {
                    return;
                }

                // Nullable columns are recognised by their generic type name, e.g. int? has
                // DataType.Name "Nullable`1"; for these, the property is set to null.
                if (e.Column.DataColumn.DataType.IsGenericType
                    && e.Column.DataColumn.DataType.Name.Contains("Nullable"))
                {
                    be.SetPropertyValue(e.Column.DataColumn.DataField, null);
                }
                else
                {
                    // A required field that is not a reference cannot be emptied; the edit is
                    // cancelled and an error is shown, while optional or reference fields accept
                    // the empty string.
                    if (!(be.GetOptional(e.Column.DataColumn.DataField)) && (!be.HasReference(e.Column.DataColumn.DataField)))
                    {
                        if (_errorProvider != null)
                        {
                            _errorProvider.SetError(this, Forms.Properties.Resources.FeldNichtOptional);
                        }

                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Every fetched cell is right-aligned; columns marked "IsColor" also get their colors from
        /// the cell value.
        /// </summary>
        protected override void OnFetchCellStyle(FetchCellStyleEventArgs e)
        {
            base.OnFetchCellStyle(e);

            // Alle Columns Rechts ausrichten!
            e.CellStyle.HorizontalAlignment = C1.Win.TrueDBGrid.AlignHorzEnum.Far;

            if (e.Column.DataColumn.Tag != null && e.Column.DataColumn.Tag.ToString() == "IsColor")  // Nicht so schön! Wie identifiziert man eine Farbenspalte?
            {
                object temp = this[e.Row, e.Column.Name];
                if (temp != null)
                {
                    int colorCode;
                    // The value must parse as an int holding a full ARGB code, e.g. -65536 is
                    // 0xFFFF0000, opaque red. Back and fore colors are equal, so any text in the
                    // cell is not visible.
                    if (int.TryParse(temp.ToString(), out colorCode))
                    {
                        Color color = Color.FromArgb(colorCode);
                        //Set this cell's colors
                        e.CellStyle.BackColor = color;
                        e.CellStyle.ForeColor = color;
                    }
                }
            }
        }

        /// <summary>
        /// The message uses the column name and the parent control's Text as title; the base
        /// handler runs after the box is closed.
        /// </summary>
        protected override void OnValueItemError(ColEventArgs e)
        {
            MessageBox.Show(string.Format(Properties.Resources.WertUngueltig, e.Column.Name), this.Parent.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            base.OnValueItemError(e);
        }

        /// <summary>
        /// Owner-drawn cells (Color-typed columns) with text are filled with the Color value, or
        /// white when the value is not a Color, and marked handled so the grid does not draw them
        /// again. Cells with blank text are left to the grid.
        /// </summary>
        protected override void OnOwnerDrawCell(OwnerDrawCellEventArgs e)
        {
            C1DisplayColumn dCol = this.Splits[0].DisplayColumns[e.Col];
            if (!string.IsNullOrWhiteSpace(dCol.DataColumn.CellText(e.Row)))
            {
                //Measure text and cell information.
                Point pLeft = new Point(e.CellRect.X, e.CellRect.Y);
                Point pUpper = new Point(e.CellRect.Right, e.CellRect.Y);
                RectangleF cellRect = new RectangleF(e.CellRect.X, e.CellRect.Y, e.CellRect.Width, e.CellRect.Height);

                Brush brush = null;

                // The raw cell value, not the display text, decides the fill color.
                object cellValue = dCol.DataColumn.CellValue(e.Row);
                if (cellValue is Color)
                {
                    brush = new SolidBrush((Color)cellValue);
                }
                else
                {
                    brush = new SolidBrush(Color.White);
                }

                //Draw the background of the cell.
                e.Graphics.FillRectangle(brush, e.CellRect);

                brush.Dispose();

                e.Handled = true;
            }
            base.OnOwnerDrawCell(e);
        }

        #endregion

        #region Additional methods for handling fields

        /// <summary>
        /// Sets property locked and the color of the column
        /// </summary>
        /// <param name="col"></param>
        /// <param name="readOnly"></param>
        private void SetColumnLockedProperty(C1DisplayColumn col, bool readOnly)
        {
            // Locked columns get gray text and editable ones black, so the lock state can be seen.
            col.Locked = readOnly;
            if (col.Locked)
            {
                col.Style.ForeColor = Color.Gray;
            }
            else 
            {
                col.Style.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Set the readonly proerty of a column
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="readOnly"></param>
        public void SetColumnReadOnly(string propertyName, bool readOnly)
        {
            C1DisplayColumn column = null;
            // Only the first display column of the first split with this DataField is changed; an
            // unknown name leaves everything as it is.
            foreach (C1DisplayColumn col in this.Splits[0].DisplayColumns)
            {
                if (col.DataColumn.DataField.Equals(propertyName)) 
                {
                    column = col;
                    break;
                }
            } 

            if (column != null) 
            {
                SetColumnLockedProperty(column, readOnly);
            }
        }

        /// <summary>
        /// Set the visible proerty of a column
        /// </summary>
        /// <param name="propertyName">Name of the property</param>
        /// <param name="visible"></param>
        public void SetColumnVisible(string propertyName, bool visible)
        {
            // Sets the first matching display column of the first split; other splits and later
            // duplicates keep their visibility.
            foreach (C1DisplayColumn col in this.Splits[0].DisplayColumns)
            {
                if (col.DataColumn.DataField.Equals(propertyName)) 
                {
                    col.Visible = visible;
                    return;
                }
            }
        }

        /// <summary>
        /// Hides all columns, except the properties given as parameter, if any columns exists with the given propertyName
        /// </summary>
        /// <param name="propertyNames">Array of propertyNames that should be displayed</param>
        public void HideAllColumnsExcept(string[] propertyNames)
        {
            // Every column of the first split is set, so names not listed are hidden and an empty
            // array hides all columns.
            foreach (C1DisplayColumn col in this.Splits[0].DisplayColumns)
            {
                col.Visible = propertyNames.Contains(col.DataColumn.DataField);
            }
        }

        #endregion

        /// <summary>
        /// Methode, die ins Clipboard kopiert
        /// </summary>
        /// <param name="wasKopieren">Kommando, was in Excel kopiert werden soll</param>
        /// <param name="gridTitle"></param>
        /// <param name="tabellendialog"></param>
        public void CopyIntoClipboard(MyCopyTableKind wasKopieren, string gridTitle, IFrmTabellendialogInfo tabellendialog)
        {
            // The wait cursor and suspended layout cover the export; the cursor is reset only at
            // the end of the method.
            this.Cursor = Cursors.WaitCursor;
            this.SuspendLayout();
            // The export is written to a tab-separated memory stream first, so it can be put on
            // the clipboard as one text.
            MemoryStream mem = new MemoryStream();
            CSVWriter writer = new CSVWriter(mem);
            writer.Separator = CSVWriter.SeparatorType.Tab;

            // All and any unknown value export the complete table through CSVExportKomplett, while
            // AsSeen and SelectedCells use the HelperClass exports for the current view and the
            // selected cells.
            switch (wasKopieren)
            {
                case MyCopyTableKind.All:
                    this.CSVExportKomplett(writer, gridTitle, false, tabellendialog);
                    break;
                case MyCopyTableKind.AsSeen:
                    HelperClass.CSVExportWieAnsicht(this, gridTitle, writer, false);
                    break;
                case MyCopyTableKind.SelectedCells:
                    HelperClass.CSVExportMarkierteZellen(this, gridTitle, writer, false);
                    break;
                default:
                    this.CSVExportKomplett(writer, gridTitle, false, tabellendialog);
                    break;
            }

            mem.Flush();
            this.ResumeLayout();

            // The stream is read back from position 0 because the writer left it at its end;
            // reading it as is would give an empty string.
            StreamReader reader = new StreamReader(mem);
            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            string text = reader.ReadToEnd();
            // An empty export leaves the clipboard unchanged.
            if (!string.IsNullOrEmpty(text))
            {
                Clipboard.SetText(text, TextDataFormat.Text);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Write-only; the delegate is stored and run only by CSVExportKomplett.
        /// </summary>
        public ResetGridLayoutDelegate ResetGridLayout
        {
            set { resetGridLayout = value; }
        }

        /// <summary>
        /// Collects the non-empty filter-bar texts keyed by DataField; a field shown twice is
        /// stored once with its first text.
        /// </summary>
        private Dictionary<string, string> SaveFilterbar()
        {
            Dictionary<string, string> dictFilterbar = new Dictionary<string, string>();

            foreach (C1DisplayColumn dispCol in this.Splits[0].DisplayColumns)
            {
                // create dictFilterbar only on non-empty entries
                if (string.IsNullOrEmpty(this.Columns[dispCol.DataColumn.DataField].FilterText) == false
                    && dictFilterbar.ContainsKey(dispCol.DataColumn.DataField) == false)
                {
                    dictFilterbar.Add(dispCol.DataColumn.DataField, this.Columns[dispCol.DataColumn.DataField].FilterText);
                }
            }

            return dictFilterbar;
        }

        /// <summary>
        /// Writes each stored text back by DataField; columns without an entry keep their current
        /// text.
        /// </summary>
        private void RestoreFilterbar(Dictionary<string, string> dictFilterbar)
        {
            foreach (string propertyName in dictFilterbar.Keys)
            {
                this.Columns[propertyName].FilterText = dictFilterbar[propertyName];
            }
        }

        /// <summary>
        /// Makes CSVExportKomplett save the grid layout to file only on its first run for this
        /// instance.
        /// </summary>
        private bool bSaveFileGridLayout = true;

        /// <summary>
        /// Exportiert in CSV File
        /// </summary>
        /// <param name="writer">CSVWriter, der benutzt wird</param>
        /// <param name="gridTitle">Name des Grids, der als Filname verwendet wird</param>
        /// <param name="immerMitDezimalpunkt"></param>
        /// <param name="tabellendialog"></param>
        public void CSVExportKomplett(CSVWriter writer, string gridTitle, bool immerMitDezimalpunkt, IFrmTabellendialogInfo tabellendialog)
        {
            // Exports every row with all columns. The filter, filter-bar texts and sort are saved,
            // cleared for the export, and restored afterwards; the layout is reset before writing
            // and reloaded after it for most object types.
            if (this.DataSource == null) 
            {
                return;
            }
            
            string sNewGridTitle = string.Empty;

            // Get old Filter and Remove Filter in Case of Filter Cells
            string oldSortSave = this.Sortierung;

            sNewGridTitle = HelperClassGeneral.PrepareGridTitle(gridTitle);

            // The layout file is written only once per grid, so later exports reload the layout
            // saved before the first export.
            if (bSaveFileGridLayout) {
                HelperClassGeneral.SaveFileGridLayout(this, sNewGridTitle);
                bSaveFileGridLayout = false;
            }
                
            // The raw BindingSource filter and the filter-bar texts are both saved, since clearing
            // removes both and they are restored separately.
            string filterSave = (this.DataSource as BindingSource).Filter;
            Dictionary<string, string> dictFilter = this.SaveFilterbar();
            // Passing null removes the BindingSource filter without letting OnFilterChange rebuild
            // it.
            this.SetFilter(null);

            // Grid Layout - Anordnung der Spalten wie in der Tabelle werden aus Custom-Sortierung (Array customSort) gelesen, daher muss die Custom-Sortierung auf NICHTS gesetzt werden.
            if (this.resetGridLayout != null)
            {
                this.resetGridLayout();
            }

            // Rows are written while the filter is off, so every record is exported.
            HelperClass.SchreibeCSVZeilen(this, gridTitle, writer, immerMitDezimalpunkt, true, true);

            // The saved layout is reloaded unless the dialog's object type is one of the listed
            // names; with no dialog given, it is not reloaded at all.
            if (tabellendialog != null 
                && tabellendialog.ObjekttypName != "RohrDO" 
                && tabellendialog.ObjekttypName != "EinzeleinleiterDO" 
                && tabellendialog.ObjekttypName != "QReglerDO" 
                && tabellendialog.ObjekttypName != "HReglerDO" 
                && tabellendialog.ObjekttypName != "AussengebietDO" 
                && tabellendialog.ObjekttypName != "FlaecheFlurstueckDO" 
                && tabellendialog.ObjekttypName != "FlaecheBefGradDO"
                && tabellendialog.ObjekttypName != "NotizDO")
            {
                HelperClassGeneral.LoadFileGridLayout(this, sNewGridTitle);
            }

            // Restore Filter-States
            (this.DataSource as BindingSource).Filter = filterSave;
            // The filter-bar texts come back after the raw filter, and the saved sort is applied
            // last through SetSort so it is stored again as well.
            this.RestoreFilterbar(dictFilter);
            this.SetSort(oldSortSave);
        }

        /// <summary>
        /// Setzt einen Filter durch den Parameter filterText
        /// </summary>
        /// <param name="filterText">Filter</param>
        public void SetFilter(string filterText)
        {
            // The flag stops OnFilterChange from rebuilding the filter while the texts below are
            // written into the filter bar.
            this._ignoreOnFilterChanged = true;
            // Null or empty removes the BindingSource filter and leaves the filter-bar texts as
            // they are.
            if (string.IsNullOrEmpty(filterText))
            {
                (this.DataSource as BindingSource).RemoveFilter();
            }
            else
            {
                BindingSource bs = this.DataSource as BindingSource;
                if (bs != null) 
                {
                    bs.Filter = filterText;
                }

                //Alten Filter wieder anwenden für GUI Darstellung
                string[] searchSplit = filterText.Split(' ');
                // Reads "field value" pairs separated by spaces and puts each value into that
                // field's filter bar; an "AND" at an even index is skipped. For example, "Name abc
                // AND Typ 2" sets Name to "abc" and Typ to "2". Values containing spaces are
                // split.
                for (int i = 0; i < searchSplit.Length; i++)
                {
                    if (!((i % 2 == 0) && (searchSplit[i].Equals("AND"))))
                    {
                        foreach (C1DisplayColumn col in this.Splits[0].DisplayColumns)
                        {
                            // On a match the value is the next token, and i is advanced past it so
                            // the value is not read as a field name.
                            if (col.DataColumn.DataField.Equals(searchSplit[i]))
                            {
                                this.Columns[col.DataColumn.DataField].FilterText = searchSplit[i + 1];
                                i++;
                                break;
                            }
                        }
                    }
                }
            }
            // Cleared again so later filter-bar input by the user rebuilds the filter as usual.
            this._ignoreOnFilterChanged = false;
        }

        #region IUserControlWithCustomAction Mitglieder

        /// <summary>
        /// When null, the insert, delete, edit and update handlers skip all interaction reports.
        /// </summary>
        public IObjektDialogCustomActions CustomActions { get; set; }

        public bool DialogIsClosed { get; set; }

        #endregion
    }
}
