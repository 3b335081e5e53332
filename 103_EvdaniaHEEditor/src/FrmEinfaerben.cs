/*
 * A single non-modal dialog that colours network elements in the current view. Show creates or
 * reuses the one static instance; Load reads the edge and node colouring types from the
 * catalogue's network view and picks a radio button; FillWas fills the combo box for that choice;
 * and InitGrid rebuilds the grid's table. Each grid row pairs a colour with either a group name or
 * a value range for the type picked in the combo box. OK turns the rows into an element-to-colour
 * dictionary, writes match counts into the last column and passes the dictionary to the view.
 * Reset asks the view to clear colours, and closing clears the static instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using C1.Win.TrueDBGrid;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
    public partial class FrmEinfaerben : Form
    {
        #region Felder
        /// <summary>
        /// Colouring types for edges and nodes, taken from the catalogue's network view in Load.
        /// </summary>
        private List<TypEinfaerben> listeKante;
        private List<TypEinfaerben> listeKnoten;
        /// <summary>
        /// Points at listeKante or listeKnoten, chosen in FillWas; the combo box index is used as
        /// an index into this list.
        /// </summary>
        private List<TypEinfaerben> liste;
        /// <summary>
        /// Data source of the grid, replaced in every InitGrid call; it stays null until the first
        /// grid build, and two event handlers use that as a guard.
        /// </summary>
        private DataTable table;
        /// <summary>
        /// Group name passed to Show, used once by InitGrid to pre-fill a row and then set to null
        /// there.
        /// </summary>
        private string gruppenName;
        /// <summary>
        /// Group of the last load; Show compares it by reference to decide whether to reload.
        /// </summary>
        private GruppeDO gruppe;
        /// <summary>
        /// Null when the system's view does not implement INetzansichtEinfaerben, and then OK and
        /// Reset only close the dialog.
        /// </summary>
        private INetzansichtEinfaerben netzansicht;
        private static FrmEinfaerben dialog;
        private EvdaniaSystem extranSystem;
        /// <summary>
        /// False when Show received a group, so Load keeps the group radio button instead of
        /// choosing edge or node.
        /// </summary>
        private bool doInitRadiobuttons = true;
        #endregion

        #region Öffentliche Methoden
        /// <summary>
        /// First call builds the dialog and loads; a later call with the same group only shows and
        /// activates it; a different group, or null after a group, triggers a reload.
        /// </summary>
        public static void Show(GruppeDO gruppe, EvdaniaSystem extranSystem)
        {
            bool ladeInformation;
            if (dialog == null)
            {
                dialog = new FrmEinfaerben(extranSystem);
                ladeInformation = true;

                // Registered in the main window's window list; FormClosing removes it again.
                EditorManager.MainWindow.AddFensterToFensterliste(dialog);
            }
            else
            {
                ladeInformation = (dialog.gruppe != gruppe); 
            }

            if(gruppe != null)
            {
                dialog.gruppenName = gruppe.Name;
                // gruppenName is assigned first because checking this button on a dialog whose
                // grid exists runs rb_CheckedChanged, and through it InitGrid, which reads and
                // clears gruppenName.
                dialog.rbGruppe.Checked = true;
                dialog.doInitRadiobuttons = false;
            }
            else
            {
                dialog.gruppenName = string.Empty;
                dialog.rbGruppe.Checked = false;
                dialog.doInitRadiobuttons = true;
            }
            if (ladeInformation)
            {
                // The group is stored before Load so that later Show calls compare against it.
                dialog.gruppe = gruppe;
                dialog.Load();
            }
            dialog.Show();
            // Activate brings an instance that was already open to the front.
            dialog.Activate();
        }
        #endregion

        #region Private Methoden
        /// <summary>
        /// Private, so instances come only from Show.
        /// </summary>
        private FrmEinfaerben(EvdaniaSystem evdaniaSystem)
        {
            InitializeComponent();

            extranSystem = evdaniaSystem;
            // The as cast leaves netzansicht null if the view lacks the colouring interface.
            netzansicht = extranSystem.GetView() as INetzansichtEinfaerben;

            // All three buttons share one handler, which ignores the button being unchecked.
            rbKante.CheckedChanged += new EventHandler(rb_CheckedChanged);
            rbKnoten.CheckedChanged += new EventHandler(rb_CheckedChanged);
            rbGruppe.CheckedChanged += new EventHandler(rb_CheckedChanged);
        }

        private void Load()
        {
            // Without a network view nothing is filled and table stays null, so the radio and
            // combo handlers do nothing.
            if (EditorManager.Manager.Katalog.Netzansicht == null) { return; }

            listeKante = EditorManager.Manager.Katalog.Netzansicht.Kanten;
            listeKnoten = EditorManager.Manager.Katalog.Netzansicht.Knoten;

            if (doInitRadiobuttons)
            {
                // Edge types take precedence: the edge button is checked when edge types exist,
                // and the node button only when edges were not checked.
                if (listeKante.Count > 0)
                {
                    rbKante.Enabled = true;
                    rbKante.Checked = true;
                }
                else
                {
                    rbKante.Checked = false;
                }

                rbKnoten.Checked = false;
                if (listeKnoten.Count > 0)
                {
                    rbKnoten.Enabled = true;
                    if (!rbKante.Checked)
                    {
                        rbKnoten.Checked = true;
                    }
                }
                else
                {
                    rbKnoten.Enabled = false;
                }

                
                // The group option is offered only when at least one group exists.
                rbGruppe.Enabled = extranSystem.GetBindingList<GruppeDO>().Count > 0;
            }

            // The grid is rebuilt on every load, including when the radio buttons were left as
            // Show set them.
            FillWas();
        }

        /// <summary>
        /// Group mode gives three columns (colour, group name, count); range mode gives four
        /// (colour, from, to, count), so the count is at index 2 or 3.
        /// </summary>
        private void InitGrid()
        {
            table = new DataTable();
            table.Columns.Add(Resources.Farbe, typeof(Color));

            if (rbGruppe.Checked)
            {
                string gruppeText = BaseEntity.GetDisplayName<GruppeDO>(null);
                table.Columns.Add(gruppeText, typeof(string));
                // A group row needs a name, while the range bounds may start empty;
                // cbWas_SelectedIndexChanged sets the nullability of columns 1 and 2 again.
                table.Columns[1].AllowDBNull= false;
            }
            else
            {
                table.Columns.Add(Resources.EinfaerbenVon, typeof(double));
                table.Columns[1].AllowDBNull = true;

                table.Columns.Add(Resources.EinfaerbenBis, typeof(double));
                table.Columns[2].AllowDBNull = true;
            }

            table.Columns.Add(Resources.Anzahl, typeof(int));

            grid.DataSource = table;
            // The colour column is edited with a ColorPicker and stores a Color.
            grid.Columns[0].Editor = new ColorPicker();

            grid.AllowAddNew = true;
            grid.AllowDelete = true;
            // FetchStyle makes the grid raise FetchCellStyle for the colour column, where
            // grid_FetchCellStyle paints the cell background.
            grid.Splits[0].DisplayColumns[0].FetchStyle = true;

            
            if (rbGruppe.Checked)
            {
                // Display and value member are both "Name", so the cell stores the group name
                // string that GetListeGruppenElementFarbe queries with.
                DataTable lookup = GetLookupList();
                dropDownGruppe.DataSource = lookup;
                dropDownGruppe.DisplayMember = "Name";
                dropDownGruppe.ValueMember = "Name";
                grid.Splits[0].DisplayColumns[1].DataColumn.DropDown = dropDownGruppe;
                grid.Splits[0].DisplayColumns[1].Width = dropDownGruppe.Width;
            }

            // The last column holds the counts written by OK, so it is locked and greyed out.
            grid.Splits[0].DisplayColumns[grid.Splits[0].DisplayColumns.Count - 1].Locked = true;
            grid.Splits[0].DisplayColumns[grid.Splits[0].DisplayColumns.Count - 1].Style.BackColor = Color.LightGray;

            // A group passed to Show becomes one pre-filled row with no colour yet, and edge and
            // node are disabled meanwhile; clearing gruppenName keeps later rebuilds from adding
            // it again.
            if (rbGruppe.Checked && gruppenName != null && gruppenName.Length >0)
            {
                rbKante.Enabled= false;
                rbKnoten.Enabled= false;

                DataRow row = table.NewRow();
                row[1] = gruppenName;
                table.Rows.Add(row);
                gruppenName = null;
            }
            else
            {
                rbKante.Enabled = true;
                rbKnoten.Enabled = true;
            }
        }

        #region Events
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// In group mode the combo box is disabled and left empty; otherwise it lists the display
        /// names of the chosen type list in list order.
        /// </summary>
        private void FillWas()
        {
            cbWas.Items.Clear();
            if (rbGruppe.Checked)
            {
                cbWas.Enabled = false;
            }
            else
            {
                cbWas.Enabled = true;
                if (rbKnoten.Checked)
                {
                    liste = listeKnoten;
                }
                else if (rbKante.Checked)
                {
                    liste = listeKante;
                }

                foreach (TypEinfaerben item in liste)
                {
                    cbWas.Items.Add(item.DisplayName);
                }
            }

            // Setting index 0 raises cbWas_SelectedIndexChanged, which works on the old table
            // before InitGrid below replaces it.
            if (cbWas.Items.Count > 0)
            {
                cbWas.SelectedIndex = 0;
            }

            // Called last so the new table matches the radio choice and combo state.
            InitGrid();
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes made while Show or Load run before the first grid exists.
            if (table == null) return;
            // Switching buttons fires for both the unchecked and the newly checked button; only
            // the checked one rebuilds.
            if (!(sender  as RadioButton).Checked) return;
                
            FillWas();
        }

        /// <summary>
        /// Builds the element-to-colour map for the current mode and passes it to the view with the
        /// matching mode value.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (extranSystem != null && netzansicht != null)
            {
                Cursor = Cursors.WaitCursor;
                Dictionary<ElementDO, Color> elemente = null;
                if (rbGruppe.Checked)
                {
                    elemente = GetListeGruppenElementFarbe();
                }
                else
                {
                    elemente = GetListeElementFarbe();
                }

                if (rbGruppe.Checked)
                {
                    netzansicht.Einfaerben(elemente, EFrmEinfaerbenTyp.Gruppe);
                }
                else if (rbKante.Checked)
                {
                    netzansicht.Einfaerben(elemente, EFrmEinfaerbenTyp.Kante);
                }
                else if (rbKnoten.Checked)
                {
                    netzansicht.Einfaerben(elemente, EFrmEinfaerbenTyp.Knoten);
                }
                Cursor = Cursors.Default;
            }
            else
            {
                Close(); 
            }
        }

        /// <summary>
        /// Rows whose colour cell holds no Color are skipped. For each remaining row, all group
        /// assignments whose group equals the row's name are read, and their ElementDO targets get
        /// the row's colour; an element in several listed groups keeps the colour of the first row.
        /// </summary>
        private Dictionary<ElementDO, Color> GetListeGruppenElementFarbe()
        {
            Dictionary<ElementDO, Color> elementList = new Dictionary<ElementDO, Color>();
            foreach (DataRow row in table.Rows)
            {
                if (row[0] is  Color)
                {
                    // Local variable with the same name as the field; the field is not touched
                    // here.
                    string gruppenName = ((string)row[1]);

                    BindingList<GruppenzuordnungDO> list = extranSystem.GetBindingList<GruppenzuordnungDO>(gz => gz.Gruppe.Equals(gruppenName));
                    foreach (GruppenzuordnungDO item in list)
                    {
                        if (item.ElementRef != null && item.ElementRef is ElementDO)
                        {
                            ElementDO element = (item.ElementRef as ElementDO);
                            if (!elementList.ContainsKey(element))
                            {
                                elementList.Add(element, (Color)row[0]);
                            }
                        }
                    }

                    // Stores the number of assignments found, which includes assignments skipped
                    // because their target is not an ElementDO or was already coloured; in group
                    // layout the index is column 2.
                    row[grid.Splits[0].DisplayColumns.Count - 1] = list.Count;
                }
            }

            return elementList;
        }

        /// <summary>
        /// The colouring type is the list entry at the combo box index, and its class name selects
        /// which entities are read.
        /// </summary>
        private Dictionary<ElementDO, Color> GetListeElementFarbe()
        {
            TypEinfaerben typEinfaerben = liste[cbWas.SelectedIndex];
            Dictionary<ElementDO, Color> elementList = new Dictionary<ElementDO, Color>();
            List<IBusinessEntity> elements = extranSystem.GetList(typEinfaerben.Klassenname, true);
            List<IBusinessEntity> extendedList = new List<IBusinessEntity>();

            // For the Kanalart property the ranges are not used: every pipe and shaft with the
            // channel kind named in the combo box gets the first row's colour.
            if (((TypEinfaerbenProperty)typEinfaerben.Item).PropertyName == "Kanalart")
            {
                if (table.Rows.Count > 0)
                {
                    int anzahl = 0;
                    EKanalart kanalart = GetKanalart();
                    DataRow row = table.Rows[0];
                    foreach (IBusinessEntity element in elements)
                    {
                        if (element is RohrDO)
                        {
                            RohrDO rohr = (element as RohrDO);
                            if (rohr.Kanalart == kanalart)
                            {
                                if (!elementList.ContainsKey(rohr))
                                {
                                    elementList.Add(rohr, (Color)row[0]);
                                    anzahl++;
                                }
                            }
                        }
                        if (element is SchachtDO)
                        {
                            SchachtDO schacht = (element as SchachtDO);
                            if (schacht.Kanalart == kanalart)
                            {
                                if (!elementList.ContainsKey(schacht))
                                {
                                    elementList.Add(schacht, (Color)row[0]);
                                    anzahl++;
                                }
                            }
                        }
                    }
                    // Column 3 is the count column of the range layout.
                    row[3] = anzahl;
                }
            }
            else
            {
                // Each row is a half-open range (from, to]; for example from 0 to 10 takes a value
                // of 10 but not 0.
                foreach (DataRow row in table.Rows)
                {
                    double wertZwischenVon = (double)row[1];
                    double wertZwischenBis = (double)row[2];
                    int anzahl = 0;

                    foreach (IBusinessEntity element in elements)
                    {
                        if (element is ElementDO)
                        {
                            ElementDO item = (element as ElementDO);
                            // An element whose value cannot be derived keeps -1, so it is matched
                            // only by a row whose lower bound is below -1.
                            double value = -1;
                            if (typEinfaerben.Item is TypEinfaerbenProperty)
                            {
                                Object o = item.GetPropertyValue((typEinfaerben.Item as TypEinfaerbenProperty).PropertyName);
                                if (o != null)
                                {
                                    double d;
                                    // Numbers are read through their text form; booleans, which do
                                    // not parse as double, count as 1 for true and 0 for false.
                                    if(double.TryParse(o.ToString(), out d))
                                    {
                                        value = d;
                                    }
                                    else if (o is bool)
                                    {
                                        if ((bool)o)
                                        {
                                            value = 1;
                                        }
                                        else
                                        {
                                            value = 0;
                                        }
                                    }
                                }
                            }
                            else if (typEinfaerben.Item is TypBerechnenAusProperties)
                            {
                                // Value computed from two properties joined by the type's
                                // operator, for example 5 and 2 with "-" giving 3.
                                Object o1 = item.GetPropertyValue((typEinfaerben.Item as TypBerechnenAusProperties).PropertyName1);
                                Object o2 = item.GetPropertyValue((typEinfaerben.Item as TypBerechnenAusProperties).PropertyName2);
                                if (o1 != null && o2 != null)
                                {
                                    double val1 = 0;
                                    double val2 = 0;
                                    if (double.TryParse(o1.ToString(), out val1) && double.TryParse(o2.ToString(), out val2))
                                    {
                                        string mathZeichen = (typEinfaerben.Item as TypBerechnenAusProperties).MathZeichen;

                                        double result;
                                        
                                        if (TryBerechneValues(mathZeichen, val1, val2, out result))
                                        {
                                            value = result;
                                        }
                                    }
                                }
                            }
                            else if (typEinfaerben.Item is TypBerechnenAusProperty)
                            {
                                // Value computed from one property and the type's constant, for
                                // example 4 with "*" and 2.5 giving 10.
                                Object o = item.GetPropertyValue((typEinfaerben.Item as TypBerechnenAusProperty).PropertyName);
                                if (o != null)
                                {
                                    double val;
                                    if (double.TryParse(o.ToString(), out val))
                                    {
                                        string mathZeichen = (typEinfaerben.Item as TypBerechnenAusProperty).MathZeichen;

                                        double result;
                                        if (TryBerechneValues(mathZeichen, val, (typEinfaerben.Item as TypBerechnenAusProperty).Value, out result))
                                        {
                                            value = result;
                                        }
                                    }
                                }
                            }

                            // The ContainsKey check makes earlier rows win where ranges overlap,
                            // so later rows count only elements not already taken.
                            if ((value > wertZwischenVon) && (value <= wertZwischenBis) && !elementList.ContainsKey(item))
                            {
                                elementList.Add(item, (Color)row[0]);
                                extendedList.Add(item);
                                anzahl++;
                            }
                        }
                    }

                    row[3] = anzahl;
                }
            }

            return elementList;
        }

        /// <summary>
        /// Collects the display names of values 0, 1 and 2 from the catalogue's EKanalart enum and
        /// compares them with the combo box's selected text.
        /// </summary>
        private EKanalart GetKanalart()
        {
            string mischString = String.Empty;
            string schmutzString = String.Empty;
            string regenString = String.Empty;

            TypEnum typEnum = EditorManager.Manager.Katalog.Enum.Find(beb => beb.Name.Equals("EKanalart"));
            foreach (TypEnumWertepaar wertepaar in typEnum.Wertepaar)
            {
                if (wertepaar.Wert == 0)
                {
                    mischString = wertepaar.DisplayName;
                }
                if (wertepaar.Wert == 1)
                {
                    schmutzString = wertepaar.DisplayName;
                }
                if (wertepaar.Wert == 2)
                {
                    regenString = wertepaar.DisplayName;
                }
            }

            string selected = cbWas.SelectedItem.ToString();

            // Falls back to Mischwasser when the selected text equals none of the three names.
            EKanalart kanalart = EKanalart.Mischwasser;

            if (selected == mischString)
            {
                kanalart = EKanalart.Mischwasser;
            }
            else if (selected == schmutzString)
            {
                kanalart = EKanalart.Schmutzwasser;
            }
            else if (selected == regenString)
            {
                kanalart = EKanalart.Regenwasser;
            }
            return kanalart;
        }

        /// <summary>
        /// Accepts only the single-character operators +, -, * and /; anything else returns false
        /// with resultValue 0, and the caller then keeps -1.
        /// </summary>
        private bool TryBerechneValues(string mathZeichen, double val1, double val2, out double resultValue)
        {
            bool success = true;
            resultValue = 0;
            if (mathZeichen.Length == 1)
            {
                if (mathZeichen.Equals("-"))
                {
                    resultValue = val1 - val2;
                }
                else if (mathZeichen.Equals("+"))
                {
                    resultValue = val1 + val2;
                }
                else if (mathZeichen.Equals("*"))
                {
                    resultValue = val1 * val2;
                }
                else if (mathZeichen.Equals("/"))
                {
                    // Double division does not throw on zero: 3/0 gives positive infinity and 0/0
                    // gives NaN, and NaN fails both range comparisons.
                    resultValue = val1 / val2;
                }
                else
                {
                    success = false; 
                }
            }
            else
            {
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Clears all colouring in the view; without a view the dialog only closes.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            if (netzansicht == null)
            {
                Close();
                return;
            }

            Cursor = Cursors.WaitCursor;
            netzansicht.ResetColor();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// An empty colour cell holds DBNull, whose text is empty, so only a set Color is cast and
        /// applied as background.
        /// </summary>
        private void grid_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
        {
            if (e.Col == 0)
            {
                Object o = grid.Columns[e.Col].CellValue(e.Row);
                if (o != null)
                {
                    if (o.ToString().Length > 0)
                    {
                        e.CellStyle.BackColor = (Color)o;
                    }
                }
            }
        }

        private void grid_AfterColUpdate(object sender, ColEventArgs e)
        {
            if (e.ColIndex == 0)
            {
                // Refreshes the colour cell right after editing so the new background shows at
                // once.
                grid.Columns[e.ColIndex].RefreshCell();
            }
        }

        private void grid_Error(object sender, ErrorEventArgs e)
        {
            // When the grid reports an error while the Close button is the active control, no
            // message box is shown and Continue is set, so leaving the grid toward Close is not
            // stopped by a message.
            if (ActiveControl != btnClose)
            {
                MessageBox.Show(e.Exception.Message);

                e.Handled = true;
            }
            else
            {

                e.Handled = true;
                e.Continue = true;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId.Einfaerben);
        }
        #endregion

        /// <summary>
        /// Builds a one-column read-only table of the names of all groups, used as the drop-down
        /// source; the local table does not replace the field.
        /// </summary>
        private DataTable GetLookupList()
        {
            DataTable table = new DataTable();

            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.ColumnName = "Name";
            column.Caption = BaseEntity.GetDisplayName<GruppeDO>("Name");
            column.ReadOnly = true;

            table.Columns.Add(column);

            // The class name comes from a created GruppeDO entity and is used to fetch the group
            // list by name.
            string className = BaseEntity.CreateEntity<GruppeDO>().GetClassName();
            BindingList<IBusinessEntity> list = extranSystem.GetBindingList(className, false);
            foreach (IBusinessEntity item in list)
            { 
                DataRow newRow = table.NewRow();
                
                newRow[0] = item.Name;
                table.Rows.Add(newRow);
            }

            return table;
        }

        /// <summary>
        /// Clearing the static field makes the next Show build a new dialog.
        /// </summary>
        private void FrmEinfaerben_FormClosing(object sender, FormClosingEventArgs e)
        {
            EditorManager.MainWindow.RemoveFensterFromFensterliste(dialog);
            dialog = null;
        }

        /// <summary>
        /// A new combo choice clears the rows; columns 1 and 2 may be empty only for Kanalart,
        /// whose colouring ignores ranges.
        /// </summary>
        private void cbWas_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (table != null)
            {
                table.Clear();

                TypEinfaerben typEinfaerben = liste[cbWas.SelectedIndex];
                bool isType = (((TypEinfaerbenProperty)typEinfaerben.Item).PropertyName == "Kanalart");
                table.Columns[1].AllowDBNull = isType;
                table.Columns[2].AllowDBNull = isType; 
            }
        }
        #endregion
    }
}
