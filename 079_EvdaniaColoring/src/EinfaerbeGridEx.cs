/*
 * Drives a colouring editor made of a criterion combo box, an optional combo box of predefined
 * colourings and a C1TrueDBGrid that shows the conditions of the selected criterion. GridSetter
 * moves data between the grid and an IEinfaerbung: InitGrid and SetGridEinfaerbung load the grid,
 * UpdateGridEinfaerbung writes grid edits back. _KriteriumLastIndex remembers which criterion the
 * grid currently shows, so its edits are written back before another criterion is loaded. Init
 * with the controls and GridSetter must be set before SetKriterien, SetVordefinierte or any
 * selection change. Choosing a predefined colouring copies its conditions into the criterion with
 * the same InternerName.
 */
using System;
using System.Data;
using Evdania.Basestructures;
using Evdania.Extran.Database.Coloring;
using Evdania.IO.Logger;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;

namespace Evdania.Coloring
{
    /// <summary>
    /// Einfaerbungs-Steuerung für C1
    /// </summary>
    public class EinfaerbeGridEx : IEinfaerbungUI
    {
        #region Var 
        private ComboBox _comboVordefinierte;       // Combobox vordefinierte Einfaerbungen
        private ComboBox _comboKriterium;           // Combobox Einfaerbekriterium
        private C1TrueDBGrid _grid;                 // Grid (ausgetauscht werden darf nur das Grid)
        /// <summary>
        /// -1 means no criterion is recorded as loaded in the grid, so the next selection change
        /// writes nothing back.
        /// </summary>
        private int _KriteriumLastIndex = -1;       // damit keine unnötigen Update-Prozesse gestartet werden
        /// <summary>
        /// Placeholder entry for the predefined combo box. Selecting it copies nothing. It is
        /// created once and reused across SetVordefinierte calls.
        /// </summary>
        private Einfaerbung2 dummy;
        #endregion

        public IGridSetter GridSetter { get; set; }

        #region Init
        /// <summary>
        /// The predefined combo box may be null. The criterion combo box and the grid are used
        /// directly. Each call subscribes the handlers again.
        /// </summary>
        public void Init(ComboBox vordefinierte, ComboBox einfaerbeKriterium, C1TrueDBGrid grid)
        {
            _comboVordefinierte = vordefinierte;
            _comboKriterium = einfaerbeKriterium;
            _comboKriterium.SelectedIndexChanged += _comboKriterium_SelectedIndexChanged;
            if (_comboVordefinierte != null)
                _comboVordefinierte.SelectedIndexChanged += _comboVordefinierte_SelectedIndexChanged;
            _grid = grid;
            _grid.ButtonClick += _grid_ButtonClick;
            _grid.FetchCellTips += _grid_FetchCellTips;
            _grid.FetchCellStyle += _grid_FetchCellStyle;
            _grid.AfterDelete += _grid_AfterDelete;
        }

        void _grid_AfterDelete(object sender, EventArgs e)
        {
            UpdateDisplay();
        }

        void _grid_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
        {
            // Column 0 holds the colour. It may be an EvdaniaColor or a System.Drawing.Color. An
            // EvdaniaColor with only an index colour leaves the cell style unchanged.
            if (e.Col == 0)
            {
                object value = ((C1TrueDBGrid)sender).Columns[e.Col].CellValue(e.Row);
                {
                    if (value != null && value.ToString().Length > 0)
                    {
                        var col = value as EvdaniaColor;
                        if (col != null)
                        {
                            if (col.Color.HasValue)
                            {
                                e.CellStyle.BackColor = col.Color.Value;
                                e.CellStyle.Alpha = col.Color.Value.A;
                            }
                        }
                        else if (value is System.Drawing.Color)
                        {
                            System.Drawing.Color col2 = (System.Drawing.Color)value;
                            e.CellStyle.BackColor = col2;
                            e.CellStyle.Alpha = col2.A;
                        }
                    }
                }
            }
        }

        void _grid_FetchCellTips(object sender, FetchCellTipsEventArgs e)
        {
            // Only the colour column gets a tip, taken from GridSetter. Other columns get an empty
            // tip.
            if (e.ColIndex == 0)
            {
                C1TrueDBGrid myGrid = sender as C1TrueDBGrid;
                e.CellTip = GridSetter.GetColorText(myGrid, e.Row);
            }
            else
                e.CellTip = "";
        }

        void _grid_ButtonClick(object sender, ColEventArgs e)
        {
            C1TrueDBGrid myGrid = sender as C1TrueDBGrid;
            if (e.ColIndex == 0 && myGrid != null)
            {
                // The button text is switched off while GridSetter edits the colour, and the cell
                // is redrawn afterwards. The cursor then moves to column 2 if column 1 has a
                // drop-down, otherwise to column 1.
                e.Column.ButtonText = false;
                GridSetter.ColorColumnEdit(myGrid);
                // Refresh Cell
                myGrid.Columns[0].RefreshCell(myGrid.Row);
                myGrid.Invalidate();

                e.Column.ButtonText = true;
                _grid.Col = (_grid.Columns[1].DropDown == null) ? 1 : 2;
            }
        }

        public bool CheckFarbSpalten()
        {
            // Returns false if the grid is not bound to a DataTable. Otherwise it stops at the
            // first row whose colour is DBNull, or an EvdaniaColor with neither colour part, shows
            // a message and returns false. Values of any other type pass.
            var table = _grid.DataSource as DataTable;
            if (table == null)
                return false;

            foreach (DataRow row in table.Rows)
            {
                if (row[0] == DBNull.Value)
                {
                    MessageBox.Show(Properties.Resources.PleaseSetColor);
                    return false;
                }

                var farbe = row[0] as EvdaniaColor;
                if (farbe != null && (farbe.Color == null && farbe.ColorIndex == null))
                {
                    MessageBox.Show(Properties.Resources.PleaseSetColor);
                    return false;
                }
            }
            return true;
        }

        protected virtual void _comboVordefinierte_SelectedIndexChanged(object sender, EventArgs e)
        {
            IEinfaerbung vordefEinfaerbung = _comboVordefinierte.SelectedItem as IEinfaerbung;
            if (vordefEinfaerbung == null)
                return;

            // The placeholder is an IEinfaerbung too, so it is filtered out here after the type
            // check.
            if (_comboVordefinierte.SelectedItem == dummy)
                return;
                
            foreach (IEinfaerbung einf in _comboKriterium.Items)
            {
                if (einf.InternerName == vordefEinfaerbung.InternerName)
                {
                    // The criterion handler is detached so that setting SelectedItem below does
                    // not reset the predefined combo box back to the placeholder.
                    _comboKriterium.SelectedIndexChanged -= _comboKriterium_SelectedIndexChanged;
                    if (_KriteriumLastIndex != -1)
                    {
                        // Writes back the grid edits of the criterion shown so far, then sets -1.
                        // Without the -1, SelectedIndexChangedRaw below would write the grid,
                        // which by then already shows the copied conditions, into the previous
                        // criterion.
                        var vorherige = _comboKriterium.Items[_KriteriumLastIndex] as IEinfaerbung;
                        if (vorherige != null)
                            GridSetter.UpdateGridEinfaerbung(_grid, vorherige);
                        _KriteriumLastIndex = -1;
                    }
                    // The matching criterion's conditions are replaced, not merged, with copies of
                    // the predefined ones.
                    einf.ClearBedingungen();
                    vordefEinfaerbung.EinfaerbeBedingungen.ForEach(delegate(IEinfaerbeBedingung vordefBed)
                    {
                        IEinfaerbeBedingung newChildBedingung = einf.AddNewBedingung();
                        EinfaerbeBedingung2Row.Copy(vordefBed, newChildBedingung);
                    });

                    _comboKriterium.SelectedItem = einf;
                    UpdateDisplay();
                    SelectedIndexChangedRaw();
                    _comboKriterium.SelectedIndexChanged += _comboKriterium_SelectedIndexChanged;
                    // Only the first criterion with the same InternerName is updated.
                    break;
                }
            }
        }

        private void SelectedIndexChangedRaw()
        {
            // The order matters. The grid still shows the previous criterion, so it is written
            // back first, and only then does UpdateDisplay load the new selection. With the index
            // at -1, nothing is written back.
            if (_KriteriumLastIndex != -1)
            {
                var einfaerbung = _comboKriterium.Items[_KriteriumLastIndex] as IEinfaerbung;
                if (einfaerbung != null)
                    GridSetter.UpdateGridEinfaerbung(_grid, einfaerbung);
                // Einfaerbe-Grid wird geupdatet
                UpdateDisplay();
            }
            _KriteriumLastIndex = _comboKriterium.SelectedIndex;
        }

        protected virtual void _comboKriterium_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setzt Vordef-Listeneintrag auf Initialwert wenn der Benutzer manuell was geaendert hat
            bool nutzerInterventionReset = _comboKriterium.SelectedIndex != _KriteriumLastIndex;

            SelectedIndexChangedRaw();
            // Setzt Vordef-Listeneintrag auf Initialwert wenn der Benutzer manuell was geaendert hat
            // Wenn Vordef-Eintrag geblockt wäre, dann wäre der Einfärbewert unbeabsichtigt immer wieder gesetzt
            if (nutzerInterventionReset && _comboVordefinierte != null)
            {
                _comboVordefinierte.SelectedIndexChanged -= _comboVordefinierte_SelectedIndexChanged;
                // Selecting the placeholder with the handler detached runs no copy. The predefined
                // entry then no longer shows a choice the user has since changed away from.
                _comboVordefinierte.SelectedItem = dummy;
                _comboVordefinierte.SelectedIndexChanged += _comboVordefinierte_SelectedIndexChanged;
            }
        }
        #endregion
        #region Hauptmethoden

        /// <summary>
        /// Initialisiert die Form
        /// </summary>
        public void Init()
        {
        }

        /// <summary>
        /// Einfaerbungskritierien setzen (noch keine Updates auf dem Grid!!!!!)
        /// </summary>
        /// <param name="kriterien"></param>
        public virtual void SetKriterien(IEinfaerbungen kriterien)
        {

            // Combobox zurücksetzen
            _KriteriumLastIndex = -1;

            // löschen
            var table = _grid.DataSource as DataTableEinfaerbung;
            if (table != null)
            {
                // Suppresses the table's row-event syncing, so clearing the grid rows does not
                // remove conditions from the colouring they belong to.
                table.IsContructing = true;
                table.Clear();
            }

            _comboKriterium.Items.Clear();
            _comboKriterium.DisplayMember = "DisplayName";
            kriterien.ListEinfaerbungen.ForEach(delegate(IEinfaerbung einf)
            {
                _comboKriterium.Items.Add(einf);
            });

            // With an empty list the combo box stays empty, the grid is not reloaded and the index
            // stays at -1.
            if (_comboKriterium.Items.Count > 0)
            {
                GridSetter.InitGrid(_grid, (IEinfaerbung)_comboKriterium.Items[0]);
                GridSetter.SetGridEinfaerbung(_grid, (IEinfaerbung)_comboKriterium.Items[0]);
                // After Items.Clear the index is -1, so this fires the criterion handler. With
                // _KriteriumLastIndex at -1 nothing is written back, the index is recorded as 0
                // and the predefined combo box is reset to the placeholder.
                _comboKriterium.SelectedIndex = 0;
                _KriteriumLastIndex = 0;
            }
        }

        /// <summary>
        /// Setzt die vordefinierten Einfaerbungen
        /// </summary>
        public virtual void SetVordefinierte(IEinfaerbungen vordefinierte)
        {
            if (_comboVordefinierte == null)
                return;

            // The combo box stays hidden when there are no predefined colourings.
            _comboVordefinierte.Visible = false;
            if (vordefinierte == null || vordefinierte.ListEinfaerbungen == null ||
                vordefinierte.ListEinfaerbungen.Count == 0)
                return;

            _comboVordefinierte.Visible = true;

            _comboVordefinierte.Items.Clear();
            _comboVordefinierte.DisplayMember = "DisplayName";
            if (dummy == null)
            {
                dummy = new Einfaerbung2();
                dummy.InternerName = "vordefiniert0";
                dummy.DisplayName = "--- " + Properties.Resources.BitteSelektieren + " ---";
            }
            // The placeholder is appended to the caller's own list, so it appears last in the list
            // and the combo box. Passing the same list again adds it once more.
            vordefinierte.ListEinfaerbungen.Add(dummy);
            vordefinierte.ListEinfaerbungen.ForEach(delegate(IEinfaerbung einf)
            {
                _comboVordefinierte.Items.Add(einf);
            });

            _comboVordefinierte.SelectedIndexChanged -= _comboVordefinierte_SelectedIndexChanged;
            _comboVordefinierte.SelectedItem = dummy;
            _comboVordefinierte.SelectedIndexChanged += _comboVordefinierte_SelectedIndexChanged;

        }

        /// <summary>
        /// Update der Langnamen
        /// </summary>
        public virtual void UpdateDisplay()
        {
            // The selected item is passed as is, so with no selection GridSetter receives null.
            GridSetter.InitGrid(_grid, (IEinfaerbung)_comboKriterium.SelectedItem);
            GridSetter.SetGridEinfaerbung(_grid, (IEinfaerbung)_comboKriterium.SelectedItem);
        }

        /// <summary>
        /// aktive Einfärbung
        /// </summary>
        public IEinfaerbung ActiveEinfaerbung
        {
            get { return (IEinfaerbung)_comboKriterium.SelectedItem; }
            // Setting this raises the criterion combo box's SelectedIndexChanged, which writes
            // back the grid edits of the previous criterion.
            set { _comboKriterium.SelectedItem = value; }
        }
        #endregion

        #region Einfaerbung absetzen

        /// <summary>
        /// DataRow löschen: kann in der UI aufgerufen werden
        /// </summary>
        public void DeleteCurrentGridRow()
        {
            try
            {
                // Deletes only while a new row is pending in the grid. Otherwise it does nothing.
                // Errors are logged, not thrown.
                if (_grid.AddNewMode == AddNewModeEnum.AddNewPending)
                    _grid.Delete();
            }
            catch (Exception exc)
            {
                Log.Message("EinfaerbeGridEx.DeleteCurrentGridRow Exception");
                Log.Message(exc);
            }
        }
        /// <summary>
        /// Tabelle holen: kann in der UI aufgerufen werden
        /// </summary>
        public DataTable GetTable()
        {
            // Ends cell editing and commits the grid. If committing fails, the current row is
            // deleted and the commit retried. If that also fails, the first error is shown and
            // logged and null is returned.
            _grid.EditActive = false;
            try
            {
                _grid.UpdateData();
            }
            catch (Exception exc)
            {
                try
                {
                    _grid.Delete();
                    _grid.UpdateData();
                }
                catch (Exception)
                {
                    MessageBox.Show(exc.Message);
                    Log.Message(exc);
                    return null;
                }
            }
            // Returns null when the grid is not bound to a DataTable.
            return _grid.DataSource as DataTable;
        }

        /// <summary>
        /// Übernahme Grid-Updates: kann in der UI aufgerufen werden
        /// wird für die Einfärbung mit dem Index idx aktualisiert
        /// </summary>
        public void UpdateEinfaerbung(int idx)
        {
            // idx indexes the criterion combo box's items directly. An index outside the list
            // throws.
            GridSetter.UpdateGridEinfaerbung(_grid, (IEinfaerbung)_comboKriterium.Items[idx]);
        }
        /// <summary>
        /// Übernahme Grid-Updates: kann in der UI aufgerufen werden
        /// wird für gerade selektierte Einfärbung aktualisiert
        /// </summary>
        public void UpdateEinfaerbung()
        {
            GridSetter.UpdateGridEinfaerbung(_grid, ActiveEinfaerbung);
        }

        #endregion
    }
}
