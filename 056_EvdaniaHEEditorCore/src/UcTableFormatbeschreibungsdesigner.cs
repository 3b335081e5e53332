/*
 * Shows up to 100 CSV data lines in a C1FlexGrid so the user can pick a column type for each
 * column from a combobox. Row 0 holds the comboboxes, row 1 the parsed header names, and data
 * starts at row 2. UpdateDataTableText rebuilds the whole grid from the file lines and a copy of
 * the format description. It then calls CreateComboboxRow, which fills row 0 and attaches one
 * CellChanged handler. That handler writes each chosen type back into the description, hands a new
 * DatumZeit choice to SetDatumSpalte and raises OnColTypeChanged. The handler and SetDatumSpalte
 * share the OnDateTimeColChanged_LOCK flag so that the control's own writes to row 0 are not taken
 * as user choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using C1.Win.FlexGrid;
using Evdania.ImportExport.MessdatenImport;
using Evdania.HE_Editor.Core.MessdatenImport;
using Evdania.Business.Framework;
using static Evdania.ImportExport.MessdatenImport.MessdatenEnums;
using static Evdania.HE_Editor.Core.MessdatenImport.MessdatenTextLokalisierung;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// The control holds one format description at a time and changes it in place as types are
    /// picked. The constructor without arguments passes no file lines, so its grid stays empty.
    /// </summary>
    public class UcTableFormatbeschreibungsdesigner : UserControl
    {
        /// <summary>
        /// Formatbeschreibung der Messdaten, welche in diesem UC dargestellt und aktualisiert wird.
        /// </summary>
        public MessdatenFormatbeschreibung MessdatenFormatbeschreibung
        {
            get { return _messdatenFormatbeschreibung; }
            // A null value is replaced by a new empty description, so the getter never returns
            // null. For a non-null value the ColTypeChanged handler is removed before it is added,
            // so assigning the same object again still leaves one subscription.
            set
            {
                if (value != null)
                {
                    _messdatenFormatbeschreibung = value;
                    MessdatenFormatbeschreibung.ColTypeChanged -= MessdatenFormatbeschreibung_ColTypeChanged;
                    MessdatenFormatbeschreibung.ColTypeChanged += MessdatenFormatbeschreibung_ColTypeChanged;
                }
                else
                {
                    _messdatenFormatbeschreibung = new MessdatenFormatbeschreibung();
                }
            }
        }
        /// <summary>
        /// Pushes the current description to the UcImportTableFormatbeschreibung that is the parent
        /// of this control's parent, so that page sees type changes raised by the description
        /// itself.
        /// </summary>
        private void MessdatenFormatbeschreibung_ColTypeChanged(object sender, EventArgs e)
        {
            (Parent.Parent as MessdatenImport.AssistentPages.UcImportTableFormatbeschreibung).Formatbeschreibung = MessdatenFormatbeschreibung;
        }

        /// <summary>
        /// Starts as an empty description, so members that read it before Initialize do not get
        /// null.
        /// </summary>
        private MessdatenFormatbeschreibung _messdatenFormatbeschreibung = new MessdatenFormatbeschreibung();
        /// <summary>
        /// Set while the control writes combobox cells itself; the CellChanged handler returns at
        /// once while it is true, so SetDatumSpalte's writes do not re-enter the handler.
        /// </summary>
        private bool OnDateTimeColChanged_LOCK = false;

        /// <summary>
        /// Raw file lines kept so the one-argument UpdateDataTableText can rebuild the grid with a
        /// new description.
        /// </summary>
        private string[] m_Contents;
        /// <summary>
        /// Header line chosen by HeaderRowLineNumber, or null when that number is out of range;
        /// null means no header row gets parsed names.
        /// </summary>
        private string m_Kopfzeile;

        /// <summary>
        /// Cap on the data lines taken after StartOfData; blank lines are removed afterwards, so
        /// fewer rows may appear.
        /// </summary>
        public const int C_MaxLinesToRead = 100;
        private bool m_ReadOnly;
        /// <summary>
        /// The fill loop relies on this layout: type comboboxes in row 0, header names in row 1,
        /// data from row 2 on.
        /// </summary>
        private const int c_comboboxZeilenIndex = 0;
        private const int c_kopfzeilenIndex = 1;

        /// <summary>
        /// Raised after the user picks a type in row 0, carrying the column and the resolved type.
        /// </summary>
        public event EventHandler<RowOrColModifiedEventArgs> OnColTypeChanged;
        /// <summary>
        /// This is the grid's column count, not the description's ColCount, which a header line can
        /// make smaller.
        /// </summary>
        public int ColCount
        {
            get
            {
                if (dbGrid != null && dbGrid.Cols != null)
                {
                    return dbGrid.Cols.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        private EvdaniaSystem m_EvdaniaSystem;
        public string[] Contents
        {
            get { return m_Contents; }
            // Storing new lines rebuilds the grid at once with the current description. A null or
            // empty array is stored but leaves the grid as it was.
            set
            {
                m_Contents = value;
                UpdateDataTableText(MessdatenFormatbeschreibung, value);
            }
        }

        /// <summary>
        /// Maps the localized type names shown in the comboboxes to numeric EMessdatenSpaltenTyp
        /// values. It is read by name in the change handler and by value in GetTextFromSpaltentyp.
        /// </summary>
        Dictionary<string, int> _TargetTables;
        private CellStyle _CellStyle_Disabled;
        private CellStyle _CellStyle_Header;
        private CellStyle _CellStyle_Normal;
        private CellStyle _CellStyle_DateTime;
        private CellStyle _CellStyle_Combobox;
        /// <summary>
        /// Holds the handler attached by the last CreateComboboxRow call, so the next call can
        /// detach it before attaching a new one.
        /// </summary>
        private RowColEventHandler _handleCellChanged;

        private IContainer components;
        private C1FlexGrid dbGrid;

        /// <summary>
        /// Type names are loaded before Initialize because InitializeCellStyles builds the combobox
        /// list from them. With no file lines the rebuild returns at once.
        /// </summary>
        public UcTableFormatbeschreibungsdesigner()
        {
            InitializeComponent();
            _TargetTables = MessdatenTextLokalisierung.LoadLocalizedTargetTablesDict();
            Initialize(null, new MessdatenFormatbeschreibung(), null);
        }

        public UcTableFormatbeschreibungsdesigner(EvdaniaSystem evdaniaSystem, MessdatenFormatbeschreibung messdatenFormatbeschreibung, string[] fileContents)
        {
            InitializeComponent();
            _TargetTables = MessdatenTextLokalisierung.LoadLocalizedTargetTablesDict();
            m_EvdaniaSystem = evdaniaSystem;

            Initialize(m_EvdaniaSystem, messdatenFormatbeschreibung, fileContents);
        }

        /// <summary>
        /// Initialisierung des UCs. Es können neue Messdaten einfließen.
        /// </summary>
        public void Initialize(EvdaniaSystem evdaniaSystem, MessdatenFormatbeschreibung messdatenFormatbeschreibung, string[] Contents)
        {
            // The property setter turns null into an empty description, so the steps below always
            // have one.
            MessdatenFormatbeschreibung = messdatenFormatbeschreibung;
            InitializeCellStyles();
            // Builds the grid from the lines; the Contents assignment below stores them and runs
            // the same rebuild a second time.
            UpdateDataTableText(MessdatenFormatbeschreibung, Contents);
            this.Contents = Contents;

            if (MessdatenFormatbeschreibung != null)
            {
                MessdatenFormatbeschreibung.ColTypeChanged -= MessdatenFormatbeschreibung_ColTypeChanged;
                MessdatenFormatbeschreibung.ColTypeChanged += MessdatenFormatbeschreibung_ColTypeChanged;
            }
        }

        /// <summary>
        /// Zum updaten aus der Assistentenseite des formatbeschreibungsdesigners.
        /// </summary>
        public void UpdateDataTableText(MessdatenFormatbeschreibung messdatenFormatbeschreibung)
        {
            // Rebuilds with the lines stored earlier. If none were stored, the rebuild returns at
            // once and only the description changes.
            MessdatenFormatbeschreibung = messdatenFormatbeschreibung;
            UpdateDataTableText(MessdatenFormatbeschreibung, Contents);
        }

        /// <summary>
        /// Adds the header row and fills it. The caller must already have added row 0, so the new
        /// row lands at index 1. Only the first min(header fields, grid columns) cells are filled,
        /// with names from GetNameAusSpaltenueberschrift.
        /// </summary>
        private void CreateHeaderInC1TrueDbGrid(string[] kopfzeile, MessdatenFormatbeschreibung formatbeschreibung)
        {
            dbGrid.Rows.Add();
            for (int a = 0; a < kopfzeile.Length && a < dbGrid.Cols.Count; a++)
            {
                dbGrid.Rows[c_kopfzeilenIndex][a] = formatbeschreibung.SpaltenUeberschriftDefinition.GetNameAusSpaltenueberschrift(kopfzeile[a]);
            }
        }

        public void UpdateDataTableText(MessdatenFormatbeschreibung messdatenFormatbeschreibung, string[] dateiMitOverhead)
        {
            // For null or empty input, the grid and the description keep their previous state.
            if (dateiMitOverhead == null || dateiMitOverhead.Length < 1)
                return;

            // Clears all rows and columns so the rebuild starts from an empty grid; column styles
            // from the last build go with them.
            dbGrid.Rows.RemoveRange(0, dbGrid.Rows.Count);
            dbGrid.Cols.RemoveRange(0, dbGrid.Cols.Count);
            // Works on a new instance built from the argument, so grid edits change this copy and
            // not the caller's object; callers read it back through the property, whose setter
            // also wires ColTypeChanged on the copy.
            MessdatenFormatbeschreibung = new MessdatenFormatbeschreibung(messdatenFormatbeschreibung);

            dbGrid.Refresh();

            // HeaderRowLineNumber counts from 1: a value of 3 with ten lines uses index 2. A value
            // of 0, or one not below the line count, means no header.
            if (MessdatenFormatbeschreibung.HeaderRowLineNumber > 0 && MessdatenFormatbeschreibung.HeaderRowLineNumber < dateiMitOverhead.Length)
            {
                m_Kopfzeile = dateiMitOverhead[MessdatenFormatbeschreibung.HeaderRowLineNumber - 1];
            }
            else
            {
                m_Kopfzeile = null;
            }

            var leererDateiinhalt = dateiMitOverhead.Skip(MessdatenFormatbeschreibung.StartOfData).Take(C_MaxLinesToRead).ToArray();
            leererDateiinhalt = leererDateiinhalt.Where(zeile => !string.IsNullOrWhiteSpace(zeile)).ToArray();

            // With no data line left, the grid stays with zero columns and no comboboxes are
            // built.
            if (!leererDateiinhalt.Any())
            {
                return;
            }

            //maximalmoegliche Spaltenanzahl
            MessdatenFormatbeschreibung.ColCount = MessdatenImportHelper.SplitCsvZeileInSpalten(leererDateiinhalt[0], MessdatenFormatbeschreibung).Length;

            // The field count of the first data line fixes how many grid columns exist; later
            // lines with more fields are cut at this count.
            dbGrid.Cols.Add(MessdatenFormatbeschreibung.ColCount);

            // One empty slot per grid column; the header-row branch of the change handler writes
            // edited names into it.
            MessdatenFormatbeschreibung.Header = new string[dbGrid.Cols.Count];

            //Falls Kopfzeile vorhanden: Spaltenanzahl anpassen
            if (m_Kopfzeile != null)
            {
                // Trailing empty header fields are not counted. A header splitting into "A", "B",
                // "", "" walks back over the last two, so ColCount becomes 2.
                string[] spalten = MessdatenImportHelper.SplitCsvZeileInSpalten(m_Kopfzeile, MessdatenFormatbeschreibung);

                int zuEntfernendeElemente = spalten.Length;
                int pruefindex = zuEntfernendeElemente - 1;

                // The loop ends only through the break, when the index drops below 0 or reaches a
                // non-empty field; a header with only empty fields gives ColCount 0.
                while (spalten.Length >= 0)
                {
                    if (pruefindex < 0 || !string.IsNullOrEmpty(spalten[pruefindex])) //leere "Überschriften" am Rand nicht beachten
                        break;
                    zuEntfernendeElemente--;
                    pruefindex--;
                }

                // This count may be lower or higher than the grid's column count. Later loops are
                // bounded by both, so extra grid columns stay unfilled.
                MessdatenFormatbeschreibung.ColCount = zuEntfernendeElemente;

                // Adds row 0 for the comboboxes; CreateHeaderInC1TrueDbGrid then adds row 1.
                dbGrid.Rows.Add(1);
                CreateHeaderInC1TrueDbGrid(spalten, MessdatenFormatbeschreibung);
                // Makes the combobox row taller than the default row size of 19 set in
                // InitializeComponent.
                dbGrid.Rows[c_comboboxZeilenIndex].Height = 30;
            }
            else
            {
                //falls keine Kopfzeile vorhanden, ist diese Wert der ColCount identisch mit maximal moeglicher Spaltenanzahl
                MessdatenFormatbeschreibung.ColCount = MessdatenImportHelper.SplitCsvZeileInSpalten(leererDateiinhalt[0], MessdatenFormatbeschreibung).Length;
            }

            //Spalten-Definitionen-Zeile hinzufügen
            dbGrid.Rows.Add();
            // The grid ends with two rows more than there are data lines. With a header and 5
            // lines there are 3 rows here: 2 rest rows plus 2 more are added, giving 7. Without a
            // header, 1 row exists and 6 are added, again 7, and row 1 stays empty. With a header
            // and fewer than 3 lines, the clamp leaves 5 rows, some of them empty.
            int restZeilen = leererDateiinhalt.Length - dbGrid.Rows.Count;
            restZeilen = restZeilen >= 0 ? restZeilen : 0;
            dbGrid.Rows.Add(restZeilen + 2);

            // Only the last row gets a style here; column styles come from CreateComboboxRow.
            dbGrid.Rows[dbGrid.Rows.Count - 1].Style = _CellStyle_Normal;
            // Data line a goes to grid row a + 2, below the combobox and header rows. Its fields
            // stop at ColCount and at the grid's bounds.
            for (int a = 0; a < leererDateiinhalt.Length && a < C_MaxLinesToRead && a < dbGrid.Rows.Count; a++)
            {
                //Splitten der csv-datei
                string[] zeilenSplit = MessdatenImportHelper.SplitCsvZeileInSpalten(leererDateiinhalt[a], MessdatenFormatbeschreibung);

                for (int b = 0; b < MessdatenFormatbeschreibung.ColCount && b < zeilenSplit.Length; b++)
                {
                    if (a + 2 < dbGrid.Rows.Count && b < dbGrid.Cols.Count)
                    {
                        dbGrid[a + 2, b] = zeilenSplit[b];
                    }
                }
            }

            // Must follow the column setup because it styles columns and combobox cells by index.
            CreateComboboxRow(MessdatenFormatbeschreibung);

            dbGrid.AutoSizeCols();

            foreach (Column item in dbGrid.Cols)
            {
                // Columns are editable unless the read-only flag is set. The loop below locks
                // every row from 1 on, leaving only the combobox row open to edits.
                item.AllowEditing = !m_ReadOnly;
            }
            for (int a = 1; a < dbGrid.Rows.Count; a++)
            {
                dbGrid.Rows[a].AllowEditing = false;
            }

            // Marks the date/time column found in the description. With a negative index,
            // SetDatumSpalte leaves no column marked as date/time.
            int datumSpalte = MessdatenFormatbeschreibung.GetDatumSpaltenIndex(true);
            SetDatumSpalte(datumSpalte);
        }

        /// <summary>
        /// Creates the named styles. The combobox list starts with the Ignorieren name and appends
        /// every type name whose value is above 0, separated by "|" as C1FlexGrid combo lists
        /// require.
        /// </summary>
        private void InitializeCellStyles()
        {
            _CellStyle_Disabled = dbGrid.Styles.Add("gray");
            _CellStyle_Disabled.BackColor = Color.LightGray;
            _CellStyle_Disabled.Border.Color = Color.Black;
            _CellStyle_Header = dbGrid.Styles.Add("header");
            _CellStyle_Header.BackColor = Color.DarkGray;
            _CellStyle_Header.ForeColor = Color.Black;
            _CellStyle_Header.Border.Color = Color.Black;
            _CellStyle_Normal = dbGrid.Styles.Add("white");
            _CellStyle_Normal.BackColor = Color.White;
            _CellStyle_Normal.Border.Color = Color.LightGray;
            _CellStyle_DateTime = dbGrid.Styles.Add("dateTime");
            _CellStyle_DateTime.BackColor = Color.Cyan;
            _CellStyle_DateTime.Border.Color = Color.Blue;
            _CellStyle_DateTime.ComboList = "";

            
            _CellStyle_Combobox = dbGrid.Styles.Add("combo");
            // The combobox row copies the header colors, so rows 0 and 1 look alike.
            _CellStyle_Combobox.BackColor = _CellStyle_Header.BackColor;
            _CellStyle_Combobox.ForeColor = _CellStyle_Header.ForeColor;
            _CellStyle_Combobox.Border.Color = _CellStyle_Header.Border.Color;

            string keyIgnorieren = GetTextFromSpaltentyp(EMessdatenSpaltenTyp.Ignorieren);
            _CellStyle_Combobox.ComboList = keyIgnorieren;

            foreach (var item in _TargetTables)
            {
                if (item.Value > 0)
                {
                    _CellStyle_Combobox.ComboList += "|" + item.Key;
                }
            }

        }

        /// <summary>
        /// Looks a type up by its value and returns its localized name. It returns null when no
        /// entry has that value, and the first match when several do.
        /// </summary>
        private string GetTextFromSpaltentyp(EMessdatenSpaltenTyp spaltenTyp)
        {
            return _TargetTables.FirstOrDefault(x => x.Value == (int)spaltenTyp).Key;
        }

        /// <summary>
        /// Reapplies the header style to row 1 and the combobox style to row 0 for each described
        /// column, up to the grid's column count.
        /// </summary>
        private void ResetHeaderRows(MessdatenFormatbeschreibung messdatenFormatbeschreibung)
        {
            for (int a = 0; a < messdatenFormatbeschreibung.ColCount && a < dbGrid.Cols.Count; a++)
            {
                dbGrid.SetCellStyle(1, a, _CellStyle_Header);
                dbGrid.SetCellStyle(0, a, _CellStyle_Combobox);
            }
        }

        /// <summary>
        /// Each combobox first shows Ignorieren. The date column (column 0 when none is found) and
        /// then each entry of the final description overwrite it, so the later steps win.
        /// </summary>
        private void CreateComboboxRow(MessdatenFormatbeschreibung messdatenFormatbeschreibung)
        {
            Dictionary<int, EMessdatenSpaltenTyp> FinaleFormatbeschreibung = messdatenFormatbeschreibung.GetFinaleFormatbeschreibungOhneDatumZeit();

            string keyIgnorieren = GetTextFromSpaltentyp(EMessdatenSpaltenTyp.Ignorieren);
            string keyDatumZeit = GetTextFromSpaltentyp(EMessdatenSpaltenTyp.DatumZeit);
            int datumSpalte = messdatenFormatbeschreibung.GetDatumSpaltenIndex(true);

            // A type missing from this map keeps whatever column style its column already had.
            Dictionary<EMessdatenSpaltenTyp, CellStyle> styleListe = new Dictionary<EMessdatenSpaltenTyp, CellStyle>()
            {
                { EMessdatenSpaltenTyp.Ignorieren, _CellStyle_Disabled },
                { EMessdatenSpaltenTyp.Wasserstand, _CellStyle_Normal },
                { EMessdatenSpaltenTyp.Durchfluss, _CellStyle_Normal },
                { EMessdatenSpaltenTyp.Zufluss, _CellStyle_Normal },
                { EMessdatenSpaltenTyp.Regenvorhersage, _CellStyle_Normal },
                { EMessdatenSpaltenTyp.Temperatur, _CellStyle_Normal },
                { EMessdatenSpaltenTyp.Regenhoehe, _CellStyle_Normal },
                { EMessdatenSpaltenTyp.DatumZeit, _CellStyle_DateTime }
            };

            for (int a = 0; a < messdatenFormatbeschreibung.ColCount && a < dbGrid.Cols.Count; a++)
            {
                // The column style follows the column's type in the description.
                if (styleListe.ContainsKey(messdatenFormatbeschreibung[a]))
                {
                    dbGrid.Cols[a].Style = styleListe[messdatenFormatbeschreibung[a]];
                }

                dbGrid.SetCellStyle(c_comboboxZeilenIndex, a, _CellStyle_Combobox);
                dbGrid[c_comboboxZeilenIndex, a] = keyIgnorieren;
            }

            if (datumSpalte < 0) { datumSpalte = 0; }           // datumSpalte auf die erste Spalte setzen, wenn keine gefundene wurde.
            dbGrid.SetCellStyle(c_comboboxZeilenIndex, datumSpalte, styleListe[EMessdatenSpaltenTyp.DatumZeit]);
            dbGrid[c_comboboxZeilenIndex, datumSpalte] = GetTextFromSpaltentyp(EMessdatenSpaltenTyp.DatumZeit);

            foreach (var pair in FinaleFormatbeschreibung)
            {
                dbGrid.SetCellStyle(c_comboboxZeilenIndex, pair.Key, styleListe[pair.Value]);
                dbGrid[c_comboboxZeilenIndex, pair.Key] = GetTextFromSpaltentyp(pair.Value);
            }

            //Zellenänderung wird behandelt
            RowColEventHandler HandleCellChanged = (sender, rowColEventArgsE) =>
            {
                //Lock für den Zeitspaltenwechsel sonst was anderes...
                if (OnDateTimeColChanged_LOCK)
                    return;

                // Only row 0 edits change the description. The lock set below makes the handler
                // return early for CellChanged events raised by its own writes.
                if (rowColEventArgsE.Row == c_comboboxZeilenIndex) //Triggert Änderung FormatBeschreibung
                {
                    //Wenn Zelle leer, weiter machen...
                    if (dbGrid[rowColEventArgsE.Row, rowColEventArgsE.Col] == null)
                    {
                        // An emptied cell leaves the description unchanged.
                        return;
                    }

                    OnDateTimeColChanged_LOCK = true;

                    //Fehler in der Spaltendefinition abändern
                    string textcomboboxInhalt = dbGrid[rowColEventArgsE.Row, rowColEventArgsE.Col].ToString();
                    // The cell text comes from the combo list, so _TargetTables turns it back into
                    // the numeric type.
                    MessdatenFormatbeschreibung[rowColEventArgsE.Col] = (EMessdatenSpaltenTyp)_TargetTables[textcomboboxInhalt];

                    //Styles der Spalten ersetzen        
                    if (textcomboboxInhalt == keyIgnorieren)
                    {
                        dbGrid.Cols[rowColEventArgsE.Col].Style = _CellStyle_Disabled;
                    }
                    else if (textcomboboxInhalt == keyDatumZeit)
                    {
                        // Every entry already marked DatumZeit, including the one just set for
                        // this column, becomes Ignorieren. SetDatumSpalte then marks this column
                        // alone, so a new date choice replaces the old one.
                        int index = Array.IndexOf(MessdatenFormatbeschreibung.SpaltenDefinitionen, EMessdatenSpaltenTyp.DatumZeit);
                        while (index != -1)
                        {
                            MessdatenFormatbeschreibung[index] = EMessdatenSpaltenTyp.Ignorieren;
                            index = Array.IndexOf(MessdatenFormatbeschreibung.SpaltenDefinitionen, EMessdatenSpaltenTyp.DatumZeit);
                        }
                        SetDatumSpalte(rowColEventArgsE.Col);
                    }
                    else
                    {
                        dbGrid.Cols[rowColEventArgsE.Col].Style = _CellStyle_Normal;
                    }

                    ResetHeaderRows(MessdatenFormatbeschreibung);
                    // The type sent with the event is read again from the cell; blank or unknown
                    // text falls back to Ignorieren.
                    var newValue = EMessdatenSpaltenTyp.Ignorieren;
                    var itemText = dbGrid[rowColEventArgsE.Row, rowColEventArgsE.Col].ToString();
                    if ((!string.IsNullOrWhiteSpace(itemText)) && (_TargetTables.ContainsKey(itemText)))
                    {
                        newValue = (EMessdatenSpaltenTyp)_TargetTables[itemText];
                    }
                    // The event args' Row setter raises values below 1, so this row-0 change
                    // arrives with Row 1.
                    OnColTypeChanged?.Invoke(this, new RowOrColModifiedEventArgs(messdatenFormatbeschreibung.ColCount, rowColEventArgsE.Col, rowColEventArgsE.Row, newValue));
                    OnDateTimeColChanged_LOCK = false;

                    return;
                }
                else if (rowColEventArgsE.Row == c_kopfzeilenIndex) //Header der Messdaten verändern
                {
                    // Edited header text is copied by column into the description's header array;
                    // a null array is created here with one slot per grid column.
                    if (MessdatenFormatbeschreibung.Header != null)
                    {
                        if (rowColEventArgsE.Col < MessdatenFormatbeschreibung.Header.Length)
                        {
                            MessdatenFormatbeschreibung.Header[rowColEventArgsE.Col] = dbGrid[c_kopfzeilenIndex, rowColEventArgsE.Col].ToString();
                        }
                    }
                    else
                    {
                        MessdatenFormatbeschreibung.Header = new string[dbGrid.Cols.Count];
                    }
                }
            };

            // Detaching the previous rebuild's handler means each CellChanged event reaches only
            // one handler.
            if (_handleCellChanged != null)
                dbGrid.CellChanged -= _handleCellChanged;
            _handleCellChanged = HandleCellChanged;
            dbGrid.CellChanged += _handleCellChanged;
        }

        /// <summary>
        /// Every column whose combobox shows the date/time name is reset to Ignorieren in the grid
        /// and in the description. The column datumSpalteNeu then gets the date/time style, name
        /// and type. A negative value only clears, and a value at or above the column count does
        /// nothing.
        /// </summary>
        public void SetDatumSpalte(int datumSpalteNeu)
        {
            // With no columns there is nothing to mark.
            if (dbGrid.Cols == null || dbGrid.Cols.Count == 0)
                return;

            if (dbGrid.Cols.Count > datumSpalteNeu)
            {
                string keyIgnorieren = GetTextFromSpaltentyp(EMessdatenSpaltenTyp.Ignorieren);
                string keyDatumZeit = GetTextFromSpaltentyp(EMessdatenSpaltenTyp.DatumZeit);

                // Keeps the writes to row 0 below from being handled as user choices.
                OnDateTimeColChanged_LOCK = true;
                for (int i = 0; i < dbGrid.Cols.Count; i++)
                {
                    if (dbGrid[0, i]?.ToString() == keyDatumZeit)
                    {
                        dbGrid.Cols[i].Style = _CellStyle_Disabled;
                        dbGrid[0, i] = keyIgnorieren;
                        MessdatenFormatbeschreibung[i] = EMessdatenSpaltenTyp.Ignorieren;
                    }
                }
                if (datumSpalteNeu >= 0 && datumSpalteNeu < dbGrid.Cols.Count)
                {
                    OnDateTimeColChanged_LOCK = true;
                    dbGrid.Cols[datumSpalteNeu].Style = null;
                    dbGrid.Cols[datumSpalteNeu].Style = _CellStyle_DateTime;
                    dbGrid[0, datumSpalteNeu] = keyDatumZeit;
                    this.MessdatenFormatbeschreibung[datumSpalteNeu] = EMessdatenSpaltenTyp.DatumZeit;
                }
                OnDateTimeColChanged_LOCK = false;
            }
        }

        /// <summary>
        /// Disposes designer components only on explicit disposal, then lets the base class release
        /// the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rows.Fixed is 0, so the combobox and header rows are ordinary rows counted from 0, and
        /// the grid has no rows until a rebuild.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UcTableFormatbeschreibungsdesigner));
            this.dbGrid = new C1FlexGrid();
            ((ISupportInitialize)this.dbGrid).BeginInit();
            this.SuspendLayout();
            // 
            // dbGrid
            // 
            resources.ApplyResources(this.dbGrid, "dbGrid");
            this.dbGrid.Name = "dbGrid";
            this.dbGrid.Rows.Count = 0;
            this.dbGrid.Rows.DefaultSize = 19;
            this.dbGrid.Rows.Fixed = 0;
            // 
            // UcTableFormatbeschreibungsdesigner
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.dbGrid);
            this.Name = "UcTableFormatbeschreibungsdesigner";
            ((ISupportInitialize)this.dbGrid).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Bereitstellen von geänderten Informationen über die Spalten/Zeilen auf HE_Editor-Seite.
    /// </summary>
    public class RowOrColModifiedEventArgs : EventArgs
    {
        private int _col = 0;

        /// <summary>
        /// Zu ändernde Column
        /// </summary>
        public int Col
        {
            get { return _col; }
            set { _col = value; }
        }

        private int _row = 0;

        /// <summary>
        /// Die zu ändernde Zeile, mindestens 1.
        /// </summary>
        public int Row
        {
            get { return _row; }
            // Values of 0 or less become 1, so the combobox row 0 reported by the change handler
            // arrives as Row 1.
            set { _row = value > 0 ? value : 1; }
        }

        private EMessdatenSpaltenTyp _eMessdatenSpaltenTyp;

        public EMessdatenSpaltenTyp E_MessdatenSpaltenTyp
        {
            get { return _eMessdatenSpaltenTyp; }
            set { _eMessdatenSpaltenTyp = value; }
        }

        /// <summary>
        /// Stores the column, the row (through the clamping setter) and the type. The defaults give
        /// column 0, row 1 and Ignorieren.
        /// </summary>
        public RowOrColModifiedEventArgs(int totalColCount = 1, int col = 0, int row = 0, EMessdatenSpaltenTyp eMessdatenSpaltenTyp = EMessdatenSpaltenTyp.Ignorieren)
        {
            Col = col;
            Row = row;
            E_MessdatenSpaltenTyp = eMessdatenSpaltenTyp;
        }
    }

}
