/*
 * Lets the user pick which area property to colour by, keeps an editable rule table of colours and
 * values for that choice, and turns the table into a map from model objects to colours. Init fills
 * the list of choices and selects the first one, which fires cbWasFlaechen_SelectedIndexChanged;
 * that handler rebuilds the table and grid through InitGrid and then raises ComboxChanged.
 * GetFlächeneinfärbenListe later reads the rows of m_table, hands each match to the hosting
 * FrmEinfaerben, and writes the number of coloured objects back into the last column. The list of
 * choices, the combo box items and m_table share one index order, so every lookup by SelectedIndex
 * depends on Init having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using Evdania.HE_Editor.Core;

namespace Evdania.HE_Editor.Core
{
    public partial class UCFlaechenEinfaerben : UserControl
    {

        /// <summary>
        /// Raised after every selection change, once InitGrid has built the new table, so
        /// subscribers already see the new columns.
        /// </summary>
        public event ComboBoxSelectionChanged ComboxChanged;
        public delegate void ComboBoxSelectionChanged(object sender, EventArgs e);

        public void RaiseComboBoxSelectionChanged()
        {
            ComboxChanged(this, new EventArgs());
        }
        /// <summary>
        /// InitGrid replaces m_table with a new instance on each selection change. Setting this
        /// property swaps the table read by GetFlächeneinfärbenListe but does not rebind
        /// gridBestand, whose DataSource is set only in InitGrid.
        /// </summary>
        public DataTable WerteTable
        {
            get
            {
                return m_table;
            }
            set
            {
                m_table = value;
            }
        }
        /// <summary>
        /// Position i here matches item i of cbWasFlaechen because Init adds the display names in
        /// this order; all SelectedIndex lookups rely on that.
        /// </summary>
        protected List<TypEinfaerben2> m_listEinfaerben = new List<TypEinfaerben2>();
        protected ExtranSystem m_extranSystem;
        private DataTable m_table;
        /// <summary>
        /// Set in Init and used for editing colours. AddEvdaniaColor resolves the form through
        /// ParentForm instead.
        /// </summary>
        protected FrmEinfaerben m_parentForm;


        public UCFlaechenEinfaerben()
        {
            InitializeComponent();

        }

        /// <summary>
        /// The checks run in order: a non-empty lookup class wins over the boolean and enum flags.
        /// With nothing selected the result is Intervall.
        /// </summary>
        public SpecifiedParameter SpecParam
        {
            get
            {
                if (TypEinfaerbenFlaechen != null)
                {
                    if (!String.IsNullOrEmpty(TypEinfaerbenFlaechen.FremdKlassenname))
                        return SpecifiedParameter.Auswahl;
                    if (TypEinfaerbenFlaechen.IsBoolean)
                        return SpecifiedParameter.Boolean;
                    if (TypEinfaerbenFlaechen.IsEnum)
                        return SpecifiedParameter.String30;
                }
                return SpecifiedParameter.Intervall;
            }
        }

        /// <summary>
        /// Meant to run once: a second call appends the six entries again. On the first call the
        /// selection moves from -1 to 0, which fires the selection handler and builds the grid.
        /// </summary>
        public void Init(ExtranSystem extranSystem, FrmEinfaerben parent)
        {
            m_extranSystem = extranSystem;
            m_parentForm = parent;

            m_listEinfaerben.Add(new TypEinfaerben2("FlaecheDO", "Groesse", "", "Flächengröße [ha]", false, false));
            m_listEinfaerben.Add(new TypEinfaerben2("FlaecheDO", "Regenschreiber", "RegenschreiberDO", "Regenschreiber"));
            m_listEinfaerben.Add(new TypEinfaerben2("FlaecheDO", "Parametersatz", "AbflussParameterDO", "Abflussparameter"));
            m_listEinfaerben.Add(new TypEinfaerben2("FlaecheDO", "Gruppe", "GruppeDO", "Gruppe"));
            m_listEinfaerben.Add(new TypEinfaerben2("FlaecheDO", "BerechnungSpeicherkonstante", "EBerechnungSpeicherkonstante", "Abflusskonzentration", true, false));
            // Marked boolean after construction. The selection handler finds this entry by
            // InternerName "Haltung", so it has to stay in the list.
            TypEinfaerben2 haltungszugehoerig = new TypEinfaerben2("FlaecheDO", "Haltung", "", "Fläche einer Haltung zugewiesen?", false, false);
            haltungszugehoerig.IsBoolean = true;
            m_listEinfaerben.Add(haltungszugehoerig);

            foreach (var item in m_listEinfaerben)
                cbWasFlaechen.Items.Add(item.DisplayName);
            cbWasFlaechen.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns null while nothing is selected.
        /// </summary>
        public TypEinfaerben2 TypEinfaerbenFlaechen
        {
            get
            {
                if (cbWasFlaechen.SelectedIndex >= 0)
                    return m_listEinfaerben[cbWasFlaechen.SelectedIndex];
                return null;
            }
        }

        /// <summary>
        /// Column 0 always holds the colour and the last column holds the count. For example, an
        /// interval choice gives four columns (colour, from, to, count), while lookup, enum and
        /// boolean choices give three.
        /// </summary>
        protected void InitGrid()
        {
            if (cbWasFlaechen.SelectedIndex < 0)
                return;


            TypEinfaerben2 typ = m_listEinfaerben[cbWasFlaechen.SelectedIndex];

            m_table = new DataTable();

            // AutoCAD mode stores EvdaniaColor objects chosen through a button. Otherwise it
            // stores System.Drawing.Color values edited with the ColorPicker.
            if (EditorManager.Manager.IsAcad)
                m_table.Columns.Add(Resources.Farbe, typeof(EvdaniaColor));
            else
                m_table.Columns.Add(Resources.Farbe, typeof(Color));

            // Checked in the order lookup, enum, boolean, interval. The value column may not be
            // null, so GetListeElementFarbe can cast it without a null test.
            if (typ.IsNetObjekt)
            {
                m_table.Columns.Add("Name", typeof(string));
                m_table.Columns[1].AllowDBNull = false;
            }
            else if (m_listEinfaerben[this.cbWasFlaechen.SelectedIndex].IsEnum)
            {
                BaseEntity.GetDisplayName<GruppeDO>((string)null);
                // The enum value is stored as a double; GetListeElementFarbe converts it back with
                // (int)(double), so a Wert of 2 becomes 2.
                m_table.Columns.Add("Wert", typeof(double));
                m_table.Columns[1].AllowDBNull = false;
            }
            else if (typ.IsBoolean)
            {
                m_table.Columns.Add("zugewiesen", typeof(bool));
                m_table.Columns[1].AllowDBNull = false;
            }
            else
            {

                // The "from" bound is exclusive and the "to" bound inclusive, as tested in
                // GetListeElementFarbe.
                m_table.Columns.Add(Resources.EinfaerbenVon, typeof(double));
                m_table.Columns[1].AllowDBNull = false;
                m_table.Columns.Add(Resources.EinfaerbenBis, typeof(double));
                m_table.Columns[2].AllowDBNull = false;
            }

            //Anzahl der gefärbten Flächen anhängen
            m_table.Columns.Add(Resources.Anzahl, typeof(int));

            // Binding creates the grid columns from the table, so the lines below that index
            // Columns and DisplayColumns have to come after it.
            gridBestand.DataSource = m_table;
            
            // The editor matches the colour column type: a picker for Color values, or a cell
            // button whose click goes to gridBestand_ButtonClick.
            if(!EditorManager.Manager.IsAcad)
                gridBestand.Columns[0].Editor = new ColorPicker();
            else
                gridBestand.Splits[0].DisplayColumns[0].ButtonText = true;

            gridBestand.AllowAddNew = true;
            gridBestand.AllowDelete = true;
            // Makes the grid raise FetchCellStyle for each colour cell, which
            // gridBestand_FetchCellStyle uses to tint it.
            gridBestand.Splits[0].DisplayColumns[0].FetchStyle = true;

            // Display and value member are both Name, so the cell stores the object's name string.
            // GetListeElementFarbeObjekt compares that string later.
            if (typ.IsNetObjekt)
            {
                DataTable t = GetLookupList(typ.FremdKlassenname);
                dropSelection.DataSource = t;
                dropSelection.DisplayMember = "Name";
                dropSelection.ValueMember = "Name";
                dropSelection.DisplayColumns[0].Width = 200;
                dropSelection.Height = 200;
                dropSelection.Width = 200;
                gridBestand.Splits[0].DisplayColumns[1].DataColumn.DropDown = dropSelection;
                gridBestand.Splits[0].DisplayColumns[1].Width = dropSelection.Width;
            }
            else if (typ.IsBoolean)
            {
                // New rows start as false.
                gridBestand.Columns[1].DefaultValue = "false";
            }
            else if (cbWasFlaechen.SelectedIndex >= 0 && m_listEinfaerben[cbWasFlaechen.SelectedIndex].IsEnum)
            {
                // The dropdown shows Name but stores Wert. ValueTranslate lets the cell show the
                // name while the column holds the number.
                DataTable e = GetEnumLookupTable(m_listEinfaerben[cbWasFlaechen.SelectedIndex]);
                dropSelection.DataSource = e;
                dropSelection.DisplayMember = "Name";
                dropSelection.ValueMember = "Wert";
                dropSelection.DisplayColumns["Wert"].Visible = false;
                dropSelection.DisplayColumns["Name"].Width = 200;
                gridBestand.Columns[1].DropDown = dropSelection;
                gridBestand.Columns[1].DropDown.ValueTranslate = true;
                gridBestand.Columns[1].ValueItems.Translate = true;

                dropSelection.Width = dropSelection.DisplayColumns["Name"].Width;

                dropSelection.Height = 300;
                gridBestand.Splits[0].DisplayColumns[1].Width = dropSelection.Width;
            }

            //letzte Spalte readonly
            gridBestand.Splits[0].DisplayColumns[gridBestand.Splits[0].DisplayColumns.Count - 1].Locked = true;
            // The count column is locked and greyed because only the colouring methods write to
            // it.
            gridBestand.Splits[0].DisplayColumns[gridBestand.Splits[0].DisplayColumns.Count - 1].Style.BackColor = Color.LightGray;

        }

        /// <summary>
        /// Builds a one-column table of object names from the binding list, one row per object, so
        /// repeated names appear repeatedly.
        /// </summary>
        protected DataTable GetLookupList(string strObject)
        {
            DataTable tableLookupGroup = new DataTable();
            DataColumn columnGroup = new DataColumn();
            columnGroup.DataType = System.Type.GetType("System.String");
            columnGroup.ColumnName = "Name";
            columnGroup.Caption = "Name";
            columnGroup.ReadOnly = true;
            tableLookupGroup.Columns.Add(columnGroup);

            BindingList<IBusinessEntity> bindinglist = m_extranSystem.GetBindingList(strObject, false);
            foreach (IBusinessEntity item in bindinglist)
            {
                DataRow dataRow = tableLookupGroup.NewRow();
                dataRow[0] = item.Name;
                tableLookupGroup.Rows.Add(dataRow);
            }

            return tableLookupGroup;
        }

        private DataTable GetEnumLookupTable(TypEinfaerben2 typEinf)
        {
            // Finds the enum definition by name in the catalogue. If none matches, the table stays
            // empty and so does the dropdown.
            TypEnum eum = EditorManager.GetInstance().Katalog.Enum.Find(beb => beb.Name.Equals(typEinf.Enum));

            DataTable tableLookupEnum = new DataTable();
            DataColumn columnEnum = new DataColumn();
            columnEnum.DataType = System.Type.GetType("System.String");
            columnEnum.ColumnName = "Name";
            columnEnum.Caption = typEinf.DisplayName;
            columnEnum.ReadOnly = true;
            tableLookupEnum.Columns.Add(columnEnum);

            columnEnum = new DataColumn();
            columnEnum.DataType = System.Type.GetType("System.Int32");
            columnEnum.ColumnName = "Wert";
            columnEnum.Caption = "Wert";
            columnEnum.ReadOnly = true;
            tableLookupEnum.Columns.Add(columnEnum);

            if (eum != null)
            {
                foreach (var item in eum.Wertepaar)
                {
                    DataRow dataRow = tableLookupEnum.NewRow();
                    dataRow[0] = item.DisplayName;
                    dataRow[1] = item.Wert;
                    tableLookupEnum.Rows.Add(dataRow);
                }
            }

            return tableLookupEnum;
        }

        /// <summary>
        /// Expects a selected entry. Lookup choices go to the name-matching path and all others to
        /// the numeric or boolean path.
        /// </summary>
        public Dictionary<ModellObjektDO, EvdaniaColor> GetFlächeneinfärbenListe()
        {
            TypEinfaerben2 typ = this.m_listEinfaerben[cbWasFlaechen.SelectedIndex];
            if (typ.IsNetObjekt)
                return GetListeElementFarbeObjekt();
            return GetListeElementFarbe();
        }

        /// <summary>
        /// Does nothing unless the control sits on a FrmEinfaerben; the form decides which colour
        /// the row yields.
        /// </summary>
        private void AddEvdaniaColor(Dictionary<ModellObjektDO, EvdaniaColor> dict, ModellObjektDO element, DataRow row)
        {
            FrmEinfaerben parent1 = this.ParentForm as FrmEinfaerben;
            if (parent1 != null)
                parent1.AddEvdaniaColor(dict, element, row);
        }

        /// <summary>
        /// An object already in dict is skipped, so earlier rows take priority and each row's count
        /// only includes objects it newly coloured. Rows without a colour are skipped and keep
        /// their old count.
        /// </summary>
        protected Dictionary<ModellObjektDO, EvdaniaColor> GetListeElementFarbeObjekt()
        {
            TypEinfaerben2 typ = this.m_listEinfaerben[cbWasFlaechen.SelectedIndex];
            Dictionary<ModellObjektDO, EvdaniaColor> dict = new Dictionary<ModellObjektDO, EvdaniaColor>();
            List<IBusinessEntity> list = m_extranSystem.GetList(typ.Klassenname, true);
            List<IBusinessEntity> eingefaerbteElemente = new List<IBusinessEntity>();

            // Group membership comes from group assignments rather than from a property of the
            // object. An element in two groups gets the colour of the first row whose group lists
            // it.
            if (typ.FremdKlassenname == "GruppeDO")
            {
                //gibts ein Element, dass mehr als einer Gruppe angehört?
                foreach (DataRow row in m_table.Rows)
                {
                    if (!(row[0] is EvdaniaColor || row[0] is Color))
                        continue;

                    int anzahlElements = 0;
                    // The value column disallows nulls, so committed rows hold a name here.
                    string gruppenName = (string)row[1];

                    BindingList<GruppenzuordnungDO> gruppenzuordnungenZurGruppe = m_extranSystem.GetBindingList<GruppenzuordnungDO>(gz => gz.Gruppe.Equals(gruppenName));

                    foreach (GruppenzuordnungDO item in gruppenzuordnungenZurGruppe)
                    {
                        if (item.ElementRef != null && item.ElementRef is ModellObjektDO)
                        {
                            ModellObjektDO les = item.ElementRef as ModellObjektDO;
                            if (!dict.ContainsKey(les))
                            {
                                AddEvdaniaColor(dict, les, row);
                                anzahlElements++;
                            }
                        }
                    }


                    //bemerkung in column anzahl
                    row[gridBestand.Splits[0].DisplayColumns.Count - 1] = anzahlElements;
                }
            }
            else
            {
                foreach (DataRow row in m_table.Rows)
                {
                    // Cast before the colour check, so it runs on every row, including rows that
                    // are then skipped.
                    string wertInTabelle = (string)row[1];
                    int anzahlElements = 0;
                    if (!(row[0] is EvdaniaColor || row[0] is Color))
                        continue;

                    foreach (var item in list)
                    {
                        if (!(item is ModellObjektDO))
                            continue;

                        ModellObjektDO les = item as ModellObjektDO;
                        // Only string property values can match. For example, a row "R1" colours
                        // every object whose property value is the string "R1".
                        object wertFerbeName = les.GetPropertyValue(typ.InternerName);
                        if (wertFerbeName != null && wertFerbeName.GetType() == typeof(String) && wertInTabelle.Equals((String)wertFerbeName))
                        {
                            if (!dict.ContainsKey(les))
                            {
                                AddEvdaniaColor(dict, les, row);
                                anzahlElements++;
                            }
                        }
                    }
                    //bemerkung in column anzahl
                    row[gridBestand.Splits[0].DisplayColumns.Count - 1] = anzahlElements;
                }
            }
            return dict;
        }

        /// <summary>
        /// Handles interval, enum and boolean choices: for each row it reads that row's criterion,
        /// then scans all objects of the class once.
        /// </summary>
        protected Dictionary<ModellObjektDO, EvdaniaColor> GetListeElementFarbe()
        {
            TypEinfaerben2 typ = this.m_listEinfaerben[cbWasFlaechen.SelectedIndex];
            Dictionary<ModellObjektDO, EvdaniaColor> dict = new Dictionary<ModellObjektDO, EvdaniaColor>();
            List<IBusinessEntity> list = m_extranSystem.GetList(typ.Klassenname, true);
            List<IBusinessEntity> eingefaerbteElemente = new List<IBusinessEntity>();

            int anzahl = 0;

            double von = 0.0, bis = 0.0;

            bool? bitWert = null;

            foreach (DataRow dr in m_table.Rows)
            {
                // Interval rows read from and to. Enum rows read the wanted value into anzahl and
                // ignore bis. Boolean rows read only bitWert.
                if (!typ.IsBoolean)
                    von = (double)(dr[1]);
                if (typ.IsBoolean)
                    bitWert = (bool)dr[1];
                else if (!typ.IsEnum)
                    bis = (double)(dr[2]);
                else
                {
                    // For example, a stored 3.0 becomes anzahl 3, which is compared with each
                    // object's value.
                    anzahl = (int)(double)(dr[1]);
                    bis = -1.0;
                }

                int anzahlElements = 0;
                bool farbeGemeldet = false;
                foreach (var item in list)
                {
                    if (!(item is ModellObjektDO))
                        continue;

                    ModellObjektDO les = item as ModellObjektDO;
                    // -1 stands for a missing or non-numeric value. With an interval from -2 to 0,
                    // such objects fall inside it, since -1 > -2 and -1 <= 0.
                    double wert = -1;
                    object o = les.GetPropertyValue(typ.InternerName);
                    if (o != null)
                    {
                        if (typ.IsEnum)
                        {
                            if (!(o.GetType() == typeof(bool)))
                                o = (int)o;
                            else
                                o = (bool)o;
                        }
                        double result;
                        // A bool turns into "True" or "False", which fails the parse and is mapped
                        // to 1 or 0 by the next branch.
                        if (Double.TryParse(o.ToString(), out result))
                        {
                            wert = result;
                        }
                        else if (o is bool)
                        {
                            if ((bool)o == true)
                                wert = 1;
                            else wert = 0;
                        }
                    }
                    if (typ.IsEnum)
                    {
                        // Enum rows match by exact equality of the numeric value.
                        if (wert == anzahl && !dict.ContainsKey(les))
                        {
                            // A row without a colour shows the message at most once per row,
                            // because farbeGemeldet is reset for each row.
                            if (!(dr[0] == System.DBNull.Value))
                            {
                                AddEvdaniaColor(dict, les, dr);
                                eingefaerbteElemente.Add(les);
                                anzahlElements++;
                            }
                            else if (!farbeGemeldet)
                            {
                                MessageBox.Show(Resources.PleaseSetColor);
                                farbeGemeldet = true;
                            }
                        }
                    }
                    else if (typ.IsBoolean)
                    {
                        // Only emptiness of the property is tested: a "false" row takes objects
                        // whose value is null or blank, and a "true" row takes all others.
                        if (bitWert != null)
                        {
                            if ((o == null || String.IsNullOrWhiteSpace(o.ToString())) && bitWert == false && !dict.ContainsKey(les))
                            {
                                AddEvdaniaColor(dict, les, dr);
                                eingefaerbteElemente.Add(les);
                                anzahlElements++;
                            }
                            if (o != null && o.ToString() != "" && bitWert == true && !dict.ContainsKey(les))
                            {
                                AddEvdaniaColor(dict, les, dr);
                                eingefaerbteElemente.Add(les);

                                anzahlElements++;
                            }
                        }
                    }
                    else
                    {
                        // Lower bound exclusive, upper bound inclusive: with rows 0–10 and 10–20,
                        // a value of exactly 10 is coloured by the first row.
                        if (wert > von && wert <= bis && !dict.ContainsKey(les))
                        {
                            if (!(dr[0] == System.DBNull.Value))
                            {
                                AddEvdaniaColor(dict, les, dr);
                                eingefaerbteElemente.Add(les);
                                anzahlElements++;
                            }
                            else if (!farbeGemeldet)
                            {
                                MessageBox.Show(Resources.PleaseSetColor);
                                farbeGemeldet = true;
                            }
                        }
                    }
                }
                // The count always goes into the last table column, which InitGrid locked in the
                // grid.
                dr[m_table.Columns.Count - 1] = anzahlElements;
            }
            return dict;
        }

        /// <summary>
        /// The grid is rebuilt before subscribers are told about the change. The Haltung lookup
        /// needs that entry in the list, otherwise Find returns null.
        /// </summary>
        private void cbWasFlaechen_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitGrid();
            RaiseComboBoxSelectionChanged();

            // In the boolean layout, column 2 is the count column.
            if ((string)cbWasFlaechen.SelectedItem == m_listEinfaerben.Find((TypEinfaerben2 elem) => { return elem.InternerName == "Haltung"; }).DisplayName)
                foreach (DataRow item in m_table.Rows)
                    item[2] = System.DBNull.Value;
        }

        /// <summary>
        /// Only the colour column reacts to the button. After the parent form edits the value, the
        /// cell is refreshed and the grid repainted so FetchCellStyle draws the new colour.
        /// </summary>
        private void gridBestand_ButtonClick(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (e.ColIndex == 0)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = sender as C1.Win.C1TrueDBGrid.C1TrueDBGrid;

                m_parentForm.ColorColumnEdit(gridBestand);
                grid.Columns[0].RefreshCell(grid.Row);
                grid.Invalidate();
            }
        }

        /// <summary>
        /// Entering edit mode on the colour column also opens the parent form's colour editing, and
        /// then refreshes the current cell.
        /// </summary>
        private void gridBestand_ColEdit(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (e.ColIndex == 0)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = sender as C1.Win.C1TrueDBGrid.C1TrueDBGrid;

                m_parentForm.ColorColumnEdit(gridBestand);
                grid.Columns[0].RefreshCell(grid.Row);
            }
        }

        /// <summary>
        /// Repaints the colour cell after its value is committed.
        /// </summary>
        private void gridBestand_AfterColUpdate(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
        {
            if (e.ColIndex == 0)
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = sender as C1.Win.C1TrueDBGrid.C1TrueDBGrid;
                grid.Columns[e.ColIndex].RefreshCell();
            }
        }

        /// <summary>
        /// Only column 0 is styled; the other columns keep their default look.
        /// </summary>
        private void gridBestand_FetchCellStyle(object sender, C1.Win.C1TrueDBGrid.FetchCellStyleEventArgs e)
        {
            if (e.Col == 0)	// Farbspalte
            {
                C1.Win.C1TrueDBGrid.C1TrueDBGrid grid = sender as C1.Win.C1TrueDBGrid.C1TrueDBGrid;
                object o = grid.Columns[e.Col].CellValue(e.Row);
                // Only EvdaniaColor values tint the cell. Plain Color values, used outside
                // AutoCAD, are shown by their editor instead.
                if (o != null && o.ToString().Length > 0)
                {
                    if (o is EvdaniaColor)
                    {
                        // When the colour has no value, the cell keeps its default background.
                        if (((EvdaniaColor)o).Color != null)
                            e.CellStyle.BackColor = ((EvdaniaColor)o).Color.Value;
                    }
                }
            }
        }
    }
}
