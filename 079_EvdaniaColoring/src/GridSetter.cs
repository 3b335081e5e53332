/*
 * Abstract base that shows the conditions of one colouring in a C1TrueDBGrid and copies edits
 * back. InitGrid builds a DataTableEinfaerbung whose columns depend on the condition type and
 * binds it to the grid. SetGridEinfaerbung then fills one row per condition and links each
 * condition to its row. UpdateGridEinfaerbung later uses those links to rebuild the condition list
 * if rows no longer match, then reads every row back through GetRow. Derived classes supply the
 * lookup tables for the enum and string dropdowns, and UseEditor decides whether the colour column
 * holds Color values edited in place or EvdaniaColor values, which ColorColumnEdit writes from a
 * colour dialog.
 */
using System;
using System.Drawing;
using System.Data;
using C1.Win.TrueDBGrid;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.IO.Logger;

namespace Evdania.Coloring
{
    public abstract class GridSetter : IGridSetter
    {

        /// <summary>
        /// Enum lookup: InitGrid binds its Wert column as the stored value and its Name column as
        /// the display text.
        /// </summary>
        protected abstract DataTable GetLookupTable(IEinfaerbung einfaerbung);
        /// <summary>
        /// String lookup: only its Name column is shown and stored.
        /// </summary>
        protected abstract DataTable GetLookupList(IEinfaerbung einfaerbung);

        public bool UseEditor { get; set; }

        /// <summary>
        /// Column order is fixed and is relied on by index elsewhere: 0 is the colour, 1 the value
        /// (Von for ranges), 2 is Bis for ranges only, and Anzahl comes last. A range table
        /// therefore has four columns and every other type has three.
        /// </summary>
        protected virtual DataTableEinfaerbung CreateTable(IEinfaerbung einfaerbung)
        {
            DataTableEinfaerbung table = new DataTableEinfaerbung(einfaerbung, this);
            // UseEditor must be set before the table is built. The colour column then holds Color,
            // and otherwise EvdaniaColor; GetRow accepts either.
            table.Columns.Add(Properties.Resources.Farbe, UseEditor ? typeof(Color) : typeof(EvdaniaColor));
            switch (einfaerbung.TypBedingung)
            {
                case ETypBedingung.Wertebereich:
                    table.Columns.Add(Properties.Resources.EinfaerbenVon, typeof(double)).AllowDBNull = false;
                    table.Columns.Add(Properties.Resources.EinfaerbenBis, typeof(double)).AllowDBNull = false;
                    break;
                case ETypBedingung.Boolean:
                    // The Boolean column caption depends on a case-sensitive search for
                    // "zugewiesen" in the internal name; any other Boolean colouring gets the
                    // caption "?".
                    if(einfaerbung.InternerName.Contains("zugewiesen"))
                    {
                        table.Columns.Add(Properties.Resources.GridSetterSpalteZugewiesen, typeof(bool)).AllowDBNull = false;
                    }
                    else
                    {
                        table.Columns.Add("?", typeof(bool)).AllowDBNull = false;
                    }
                    break;
                case ETypBedingung.Enum:
                    table.Columns.Add(Properties.Resources.FrmEinfaerbenDlgEnumWert, typeof(int)).AllowDBNull = false;
                    break;
                case ETypBedingung.String:
                    table.Columns.Add("Name", typeof(string)).AllowDBNull = false;
                    break;
                default:
                    // An unhandled condition type stops the table from being built at all.
                    throw new NotImplementedException("TypBedingung " + einfaerbung.TypBedingung.ToString() + " fehlt!");
            }
            table.Columns.Add(Properties.Resources.Anzahl, typeof(int));

            return table;
        }

        /// <summary>
        /// Returns without changes when the object is not a C1TrueDBGrid or no colouring is given.
        /// The new table replaces any previous data source but starts empty, so SetGridEinfaerbung
        /// must follow to show the conditions.
        /// </summary>
        public virtual void InitGrid(object gridObj, IEinfaerbung einfaerbung)
        {
            C1TrueDBGrid tdg = gridObj as C1TrueDBGrid;
            if (tdg == null)
                return;
            if (einfaerbung == null)
                return;

            DataTableEinfaerbung table = CreateTable(einfaerbung);
            tdg.DataSource = table;

            if (this.UseEditor)
            {
                // The in-place picker edits the Color values that CreateTable stores in this mode;
                // without it, column 0 shows a button instead.
                tdg.Columns[0].Editor = new GridColorPicker();
            }
            else
            {
                tdg.Splits[0].DisplayColumns[0].ButtonText = true;
            }

            tdg.AllowAddNew = true;
            tdg.AllowDelete = true;

            tdg.Splits[0].DisplayColumns[0].FetchStyle = true;

            // Both branches reconfigure the single _dropDown field, so a later InitGrid call on
            // the same setter also changes the dropdown already attached to an earlier grid.
            if (einfaerbung.TypBedingung == ETypBedingung.String)
            {
                DataTable local = GetLookupList(einfaerbung);
                _dropDown.DataSource = local;
                _dropDown.DisplayMember = "Name";
                _dropDown.ValueMember = "Name";
                _dropDown.ExtendRightColumn = true;
                _dropDown.Height = 200;
                _dropDown.Width = 200;
                // Hides every lookup column except the one named "name" in any letter case.
                foreach (C1DisplayColumn column in _dropDown.DisplayColumns)
                    if (column.Name.ToLower() != "name")
                        column.Visible = false;
                tdg.Splits[0].DisplayColumns[1].DataColumn.DropDown = _dropDown;
                tdg.Splits[0].DisplayColumns[1].Width = _dropDown.Width;
            }
            else if (einfaerbung.TypBedingung == ETypBedingung.Enum)
            {
                _dropDown.DataSource = GetLookupTable(einfaerbung);
                _dropDown.DisplayMember = "Name";
                // The grid stores the integer Wert while value translation displays the matching
                // Name; for example a stored 2 shows the Name of the lookup row whose Wert is 2.
                _dropDown.ValueMember = "Wert";
                _dropDown.DisplayColumns["Wert"].Visible = false;
                _dropDown.DisplayColumns["Name"].Width = 200;
                _dropDown.ColumnHeaders = false;

                tdg.Columns[1].DropDown = _dropDown;
                tdg.Columns[1].DropDown.ValueTranslate = true;
                tdg.Columns[1].ValueItems.Translate = true;
                tdg.Columns[1].Caption = Properties.Resources.FrmEinfaerbenDlgEnumWert;
                _dropDown.Width = _dropDown.DisplayColumns["Name"].Width;
                _dropDown.Height = 300;
                tdg.Splits[0].DisplayColumns[1].Width = _dropDown.Width;
            }

            // The last column is Anzahl; locking and greying it makes the count read-only in the
            // grid.
            tdg.Splits[0].DisplayColumns[tdg.Splits[0].DisplayColumns.Count-1].Locked = true;
            tdg.Splits[0].DisplayColumns[tdg.Splits[0].DisplayColumns.Count-1].Style.BackColor = Color.LightGray;
        }

        public void SetGridEinfaerbung(object gridObj, IEinfaerbung einfaerbung)
        {
            C1TrueDBGrid tdg = gridObj as C1TrueDBGrid;
            if (tdg == null)
                return;

            // Only a table created by InitGrid is filled; any other data source, or a colouring
            // without a condition list, leaves the grid rows as they are.
            DataTableEinfaerbung table = tdg.DataSource as DataTableEinfaerbung;

            if (einfaerbung?.EinfaerbeBedingungen != null && table != null)
            {
                // IsContructing is raised only while the rows are rebuilt and is cleared again
                // afterwards.
                table.IsContructing = true;
                table.Clear();
                einfaerbung.EinfaerbeBedingungen.ForEach(bed =>
                    {
                        DataRow row = table.NewRow();
                        this.SetRow(einfaerbung, bed, row);
                        table.Rows.Add(row);

                        // The condition keeps a reference to its row, and UpdateGridEinfaerbung
                        // checks these references to see whether the grid's rows still match the
                        // list.
                        bed.DataRow = row;
                    });
                table.IsContructing = false;
            }
            // In button mode the cursor is moved off the colour column onto the value column.
            if ((tdg.Col == 0) && tdg.Splits[0].DisplayColumns[0].ButtonText)
            {
                tdg.Col = 1;
            }
        }

        /// <summary>
        /// Addiert ein Item einem DataRow.
        /// </summary>
        /// <param name="einfaerbung">
        /// A <see cref="IEinfaerbung"/>
        /// </param>
        /// <param name="bedingung">
        /// A <see cref="IEinfaerbeBedingung"/>
        /// </param>
        /// <param name="row">
        /// A <see cref="DataRow"/>
        /// </param>
        public virtual void SetRow(IEinfaerbung einfaerbung, IEinfaerbeBedingung bedingung, DataRow row)
        {
            // Exceptions are logged and swallowed, so a row may be left partly filled.
            try
            {
                if (bedingung.EvdaniaColor != null)
                {
                    if (UseEditor)
                    {
                        // A colour without a value becomes Color.Empty, and an empty colour leaves
                        // column 0 untouched.
                        Color c = bedingung.EvdaniaColor.Color.HasValue ? bedingung.EvdaniaColor.Color.Value : Color.Empty;

                        // A colour that is not a known colour is replaced by a KnownColor when
                        // CtrlColorPicker.ToKnowColor returns one, and is otherwise kept as it is.
                        if (c != Color.Empty && !c.IsKnownColor)
                        {
                            KnownColor? kc = CtrlColorPicker.ToKnowColor(c);
                            if (kc.HasValue)
                            {
                                c = Color.FromKnownColor(kc.Value);
                            }
                        }
                        if (c != Color.Empty)
                        {
                            row[0] = c;
                        }
                    }
                    else
                    {
                        row[0] = bedingung.EvdaniaColor;
                    }
                }

                // Index of the Anzahl column from CreateTable: 3 for ranges, 2 otherwise.
                int colno = einfaerbung.TypBedingung == ETypBedingung.Wertebereich ? 3 : 2;
                switch (einfaerbung.TypBedingung)
                {
                    case ETypBedingung.Enum:
                        row[1] = bedingung.Enum;
                        // For types other than ranges, column 2 is Anzahl; it is cleared here and
                        // refilled below only when a count is present.
                        row[2] = DBNull.Value;
                        break;
                    case ETypBedingung.Wertebereich:
                        // Values are rounded to four decimals for display, so for example
                        // 12.345678 shows as 12.3457.
                        row[1] = Math.Round(bedingung.Von, 4);
                        // Double.MinValue marks a range without an upper bound and is shown as an
                        // empty cell; GetRow turns an empty cell back into Double.MinValue.
                        if (Math.Round(bedingung.Bis, 4) > Math.Round(Double.MinValue))
                        {
                            row[2] = Math.Round(bedingung.Bis, 4);
                        }
                        else
                        {
                            row[2] = DBNull.Value;
                        }
                        break;
                    case ETypBedingung.String:
                        row[1] = bedingung.String60 ?? string.Empty;
                        row[2] = DBNull.Value;
                        break;
                    case ETypBedingung.Boolean:
                        row[1] = bedingung.Bool;
                        row[2] = DBNull.Value;
                        break;
                    default:
                        Log.Message("Für Selection " + einfaerbung.TypBedingung.ToString() + " kann die Zeile nicht gefüllt werden.");
                        break;
                }
                // A count of -1, the default that SetStandardValues sets, means no count, and the
                // Anzahl cell is not written.
                if (bedingung.AnzahlObjekte > -1)
                {
                    row[colno] = bedingung.AnzahlObjekte;
                }
            }
            catch (Exception exc)
            {
                Log.Message(exc);
            }
        }

        /// <summary>
        /// Resets every typed field of the condition to a neutral default, so GetRow only has to
        /// fill the fields of the current type; the colour is not touched.
        /// </summary>
        protected void SetStandardValues(IEinfaerbung einfaerbung, IEinfaerbeBedingung bedingung)
        {
            bedingung.TypBedingung = einfaerbung.TypBedingung;
            bedingung.Enum = 0;
            bedingung.Von = -1;
            bedingung.Bis = -1;
            bedingung.String60 = null;
            bedingung.AnzahlObjekte = -1;
            bedingung.Bool = false;
        }

        /// <summary>
        /// Rebuilds the condition from its row. It links the row, resets the defaults, marks the
        /// colouring as changed on every call, then reads column 0 and the value columns for the
        /// type. The Anzahl column is not read, so AnzahlObjekte ends as -1.
        /// </summary>
        public virtual void GetRow(IEinfaerbung einfaerbung, IEinfaerbeBedingung bedingung, DataRow row)
        {
            if (bedingung == null)
                return;
            bedingung.DataRow = row;

            this.SetStandardValues(einfaerbung, bedingung);

            einfaerbung.HasChanged = true;
            try
            {
                // Column 0 holds Color in editor mode and EvdaniaColor otherwise; any other
                // content, such as DBNull in a new row, leaves the previous colour unchanged.
                if (row[0] is Color)
                {
                    bedingung.EvdaniaColor = new EvdaniaColor((Color)row[0]);
                }
                else if (row[0] is EvdaniaColor)
                {
                    bedingung.EvdaniaColor = (EvdaniaColor)row[0];
                }
                switch (einfaerbung.TypBedingung)
                {
                    case ETypBedingung.Enum:
                        bedingung.Enum = Convert.ToInt32(row[1]);
                        break;
                    case ETypBedingung.Wertebereich:
                        bedingung.Von = Convert.ToDouble(row[1]);
                        // An empty Bis cell becomes Double.MinValue, the marker for an open upper
                        // bound that SetRow shows as empty.
                        bedingung.Bis = row[2] == DBNull.Value ? Double.MinValue : Convert.ToDouble(row[2]);
                        break;
                    case ETypBedingung.String:
                        // The cast throws for a non-string value such as DBNull; the outer catch
                        // logs it and String60 stays null.
                        bedingung.String60 = (string)row[1];
                        break;
                    case ETypBedingung.Boolean:
                        bool? value = null;
                        // A separate try keeps a failed conversion local: it is logged and Bool
                        // keeps its default of false.
                        try
                        {
                            value = Convert.ToBoolean(row[1]);
                        }
                        catch(Exception exc)
                        {
                            Log.Message(exc);
                        }
                        if(value.HasValue)
                        {
                            bedingung.Bool = value.Value;
                        }
                        break;
                    default:
                        string message = "Für Selection " + einfaerbung.TypBedingung.ToString() + " kann die Einfärbebedingung nicht gefüllt werden.";
                        Log.Message(message);
                        break;
                }
            }
            catch (Exception exc)
            {
                Log.Message(exc);
            }
        }

        public void UpdateGridEinfaerbung(object gridObject, IEinfaerbung einfaerbung)
        {
            C1TrueDBGrid tdg = gridObject as C1TrueDBGrid;
            if (tdg == null)
                return;
            DataTable table = tdg.DataSource as DataTable;
            if (table == null)
                return;

            bool changedList = false;
            // The list counts as changed when its size differs from the row count, or when any
            // condition's row is no longer in the table. For example, 3 grid rows against 2
            // conditions rebuild the list with 3 new conditions. With a null colouring the lifted
            // comparison is false, so the else branch runs, and the null checks below stop any
            // further work.
            if (einfaerbung?.EinfaerbeBedingungen?.Count == table.Rows.Count)
            {
                foreach (IEinfaerbeBedingung bedingung in einfaerbung.EinfaerbeBedingungen)
                {
                    if(table.Rows.IndexOf((DataRow)bedingung.DataRow) == -1)
                    {
                        changedList = true;
                    }
                }
            }
            else
            {
                changedList = true;
            }

            if(changedList && einfaerbung != null)
            {
                // A rebuild discards all existing conditions and creates one new condition per
                // row, in row order.
                einfaerbung?.ClearBedingungen();
                foreach (DataRow row in table.Rows)
                {
                    IEinfaerbeBedingung bedingung =  einfaerbung.AddNewBedingung();
                    bedingung.DataRow = row;
                }
            }

            if (einfaerbung?.EinfaerbeBedingungen == null)
                return;

            // Every condition, whether rebuilt or not, is read back from its row.
            foreach (IEinfaerbeBedingung bedingung in einfaerbung?.EinfaerbeBedingungen)
            {
                GetRow(einfaerbung, bedingung, (DataRow)bedingung.DataRow);
            }

            if ((tdg.Col == 0) && tdg.Splits[0].DisplayColumns[0].ButtonText == true)
            {
                tdg.Col = 1;
            }
        }

        /// <summary>
        /// The default colour text is empty; derived classes may override it.
        /// </summary>
        public virtual string GetColorText(object grid, int row)
        {
            return "";
        }

        public virtual void ColorColumnEdit(object grid)
        {
            C1TrueDBGrid tdg = grid as C1TrueDBGrid;
            if (tdg == null)
                return;
            System.Windows.Forms.ColorDialog dlg = new System.Windows.Forms.ColorDialog();
            dlg.AllowFullOpen = true;
            dlg.FullOpen = false;
            dlg.AnyColor = true;
            object obicol = GetColorColumn(tdg, -1);
            // The dialog preselects the current colour only when the cell holds a EvdaniaColor
            // with a value.
            if ((obicol is EvdaniaColor) && (obicol as EvdaniaColor).Color.HasValue)
            {

                dlg.Color = (obicol as EvdaniaColor).Color.Value;
            }
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Always writes a EvdaniaColor into column 0.
                SetColorColumn(tdg, new EvdaniaColor(dlg.Color));
            }
        }

        public void SetColorColumn(C1TrueDBGrid tdg, EvdaniaColor color)
        {
            // Columns[0].Value addresses the grid's current row.
            tdg.Columns[0].Value = color;
        }

        public object GetColorColumn(C1TrueDBGrid tdg, int row)
        {
            // A row of -1 reads the current row; any other value reads that row's cell through
            // CellValue.
            if (row == -1)
            {
                return tdg.Columns[0].Value;
            }
            else
            {
                return tdg.Columns[0].CellValue(row);
            }
        }

        protected DataTable GetDisplayNames(IEinfaerbung einfaerbung)
        {
            return GetLookupTable(einfaerbung);
        }

        /// <summary>
        /// One dropdown instance per setter, shared by the string and enum configurations in
        /// InitGrid.
        /// </summary>
        protected C1TrueDBDropdown _dropDown = new C1TrueDBDropdown();
    }
}
