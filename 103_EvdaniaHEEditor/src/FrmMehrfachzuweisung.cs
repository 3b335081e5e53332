/*
 * Lets the user set one column across the records of an embedded table grid, either to a typed
 * value, to another column's value ("@"), or by an arithmetic operator. Selecting a table node in
 * the left tree builds the grid with EvdaniaUcTabelle.CreateDialog and, on the first visit, adds
 * child nodes for its assignable columns. Selecting a column node shows the input control matching
 * that property's type and fills the operator box. btnExecute_Click then passes the value to the
 * grid's IEvdaniaUcTabelleMehrfachzuweisung methods. The toolbar narrows the grid by network
 * selection, group or grid selection, and SetTabellenfussInfos refreshes the status bar counts
 * after each change. The fields currentTable, currentProperty, defaultEntity and
 * currentInputControl carry the current selection between these handlers.
 */
namespace Evdania.HE_Editor
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    
    
    public partial class FrmMehrfachzuweisung : Form
    {
        /// <summary>
        /// Column names of dtEnums: colName1 holds the integer enum value and colName2 the text
        /// shown in cbWert. GetEingabewert reads the chosen value back through colName1.
        /// </summary>
        private const string colName1 = "Wert";
        private const string colName2 = "DisplayName";

        /// <summary>
        /// The grid built by InitTabellenControl, or null when CreateDialog returns none. Most
        /// handlers cast it to IEvdaniaUcTabelleMehrfachzuweisung to filter, count and assign.
        /// </summary>
        private UserControl ucGrid;
        /// <summary>
        /// Backing table for cbWert when the chosen column is an enum. The constructor defines its
        /// columns, and InitControlsWertZuweisen clears and refills its rows for each enum column.
        /// </summary>
        private System.Data.DataTable dtEnums;
        /// <summary>
        /// Set only by the two-argument constructor, so it stays null when the form is built with
        /// the parameterless one. It is used for the tree, the grid and the group lookups.
        /// </summary>
        private Evdania.Business.Framework.EvdaniaSystem ExtranSystem;
        /// <summary>
        /// Name of the table whose grid is shown. treeView1_AfterSelect compares it before and
        /// after a selection, so the group filter controls are rebuilt only when the table changes.
        /// </summary>
        private string currentTable = "";
        /// <summary>
        /// DataField of the selected column. ResetControlsWertZuweisen empties it, and
        /// btnExecute_Click does nothing while it is empty.
        /// </summary>
        private string currentProperty = "";
        /// <summary>
        /// A fresh entity of the current table from BaseEntity.CreateEntity. It is used to read
        /// property types by reflection and the per-column GUI flags (multiple assign, visibility),
        /// and for the class name in filters.
        /// </summary>
        private Evdania.Business.Framework.BaseEntity defaultEntity = null;
        /// <summary>
        /// The input control that holds the value for "=" or the column name for "@".
        /// GetEingabewert compares against it to choose how to read and convert the value.
        /// </summary>
        private Control currentInputControl;
        /// <summary>
        /// Table definition of the last chosen table node, kept so that btnResetAnsicht_Click can
        /// rebuild the same grid.
        /// </summary>
        private Evdania.Gui.Controls.KatalogdefinitionTabelle katalogdefTabelle = null;

        /// <summary>
        /// Source of the network selection used by btnFilterNetz2Tabelle. When it is null, that
        /// button is disabled at Load and in SetFunctionsEnable.
        /// </summary>
        protected Evdania.Gui.Forms.IFilterTabelle filterTabelleNetz;


        /// <summary>
        /// Creates dtEnums with an Int32 value column and a string display column before any
        /// handler can add rows to it.
        /// </summary>
        public FrmMehrfachzuweisung()
        {
            InitializeComponent();
            dtEnums = new System.Data.DataTable();
            var newColumn = new System.Data.DataColumn();
            newColumn.DataType = System.Type.GetType("System.Int32");
            newColumn.ColumnName = colName1;
            dtEnums.Columns.Add(newColumn);

            newColumn = new System.Data.DataColumn();
            newColumn.DataType = System.Type.GetType("System.String");
            newColumn.ColumnName = colName2;
            dtEnums.Columns.Add(newColumn);
        }

        /// <summary>
        /// Chains to the parameterless constructor, so InitializeComponent and dtEnums exist before
        /// the system and filter are stored.
        /// </summary>
        public FrmMehrfachzuweisung(Evdania.Business.Framework.EvdaniaSystem extranSystem, Evdania.Gui.Forms.IFilterTabelle filter)
            : this()
        {
            ExtranSystem = extranSystem;
            filterTabelleNetz = filter;
        }

        private void FrmMehrfachzuweisung_Load(object sender, EventArgs e)
        {
            // Starts with an empty type name and no table definition, then offers the operator
            // list for an unknown type. ResetControlsWertZuweisen runs after
            // InitComboboxMathOperations, so it disables the operator box that the init call had
            // just enabled.
            InitTabellenControl("",null);
            InitComboboxMathOperations(null);
            // The network filter button is usable only when a filter source was passed in.
            // SetFunctionsEnable later also requires that the filter source has a selection.
            btnFilterNetz2Tabelle.Enabled = !(filterTabelleNetz == null);
            ResetControlsWertZuweisen();
            HelperClassDialog.InitTreeViewTabellen(ExtranSystem, this.treeView1, true);
        }

        /// <summary>
        /// Enthält die anwendbaren Operatoren pro Datentyp
        /// </summary>
        private void InitComboboxMathOperations(Type propDataType)
        {
            // The handler is detached while the items are rebuilt, so that clearing and restoring
            // the index do not run cbMathOperation_SelectedIndexChanged and reset the input
            // controls. It is reattached at the end of this method.
            this.cbMathOperation.SelectedIndexChanged -= cbMathOperation_SelectedIndexChanged;
            this.cbMathOperation.Enabled = true;
            // The old index is restored below only if the new list is long enough. For example,
            // index 3 ("*") survives a switch between numeric columns, but not a switch to the
            // two-item list of a string column, where the selection stays at -1.
            int in_sel_idx = this.cbMathOperation.SelectedIndex;
            this.cbMathOperation.Items.Clear();
            // Null (no column yet), double, and any type whose name contains "Nullable" get the
            // full list. In each list, "@" means the value is taken from another column of the
            // same record set.
            if (propDataType == null || propDataType == typeof(double) ||  // unstrukturiert
                                        propDataType.ToString().Contains("Nullable"))  
                                        // Nullable<double> / Nullable<Int32> / Nullable<DateTime>
            {
                this.cbMathOperation.Items.AddRange(new object[] {
            "=",
            "+",
            "-",
            "*",
            "/",
            "@"});
            }
            else if (propDataType == typeof(String) || propDataType == typeof(Boolean) || propDataType == typeof(DateTime) || propDataType.IsEnum)
            {
                this.cbMathOperation.Items.AddRange(new object[] {
                    "=",
                    "@"});
            }
            else
            {
                // Every other type, for example a non-nullable Int32 property, leaves the list
                // empty and the box disabled. btnExecute_Click then treats the missing operator as
                // "=".
                this.cbMathOperation.Enabled = false;
            }
            if (in_sel_idx > -1 && in_sel_idx < this.cbMathOperation.Items.Count)
                this.cbMathOperation.SelectedIndex = in_sel_idx;
            this.cbMathOperation.SelectedIndexChanged += cbMathOperation_SelectedIndexChanged;
        }


        /// <summary>
        /// Klick Formular schließen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSchliessen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Klick auf den Hilfebutton--> Hilfeseite wird geöffnet
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHilfe_Click(object sender, System.EventArgs e)
        {
            // Opens the form's help file at the topic id registered for this dialog.
            Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.Mehrfachzuweisung);
        }


        /// <summary>
        /// Oben rechts der Tabelleninhalt, wenn eine Objektklasse (Tabelle) im linken TreeView ausgewählt wird.
        /// </summary>
        /// <param name="datentypName"></param>
        /// <param name="tabelle"></param>
        private void InitTabellenControl(string datentypName, Evdania.Gui.Controls.KatalogdefinitionTabelle tabelle)
        {
            // Grid entfernen
            if (this.Controls.Contains(this.ucGrid)){
                // The previous grid is removed before a new one is created, so repeated table
                // selections do not stack grids on the form.
                Controls.Remove(ucGrid);
            }

            // Grid aufbauen
            this.ucGrid = Evdania.Gui.Forms.EvdaniaUcTabelle.CreateDialog(datentypName, ExtranSystem, tabelle, SetTabellenfussInfos);
            // Only a grid implementing IEvdaniaUcTabelleMehrfachzuweisung is configured and added
            // to the form. The handlers below cast ucGrid to that interface.
            if (this.ucGrid != null && this.ucGrid is Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung)
            {
                Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung uc = this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung;

                // controls_MouseMove is handed to the grid's content initialisation, the same
                // handler that the tree, placeholder and toolbar use to refresh button states.
                uc.InitGridInhalt(controls_MouseMove);
                // Anzeigeeigenschaften
                this.ucGrid.Location = this.platzhalterTabelle.Location;
                this.ucGrid.Name = "ucGrid";
                this.ucGrid.TabIndex = 6;
                // The width is the form width minus 269 pixels and the height is the tree's
                // height. For example, a 1000-pixel-wide form gives a 731-pixel-wide grid. The
                // four-side anchor then makes it follow later resizing.
                Size gridSize = new Size(this.Size.Width - 269, treeView1.Height);
                this.ucGrid.Size = gridSize;
                this.ucGrid.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                                    | AnchorStyles.Left)
                                    | AnchorStyles.Right));
                Controls.Add(this.ucGrid);
            }
            // The bordered placeholder stays visible only while no grid exists.
            this.platzhalterTabelle.Visible = (ucGrid == null);
            SetTabellenfussInfos();
        }

        /// <summary>
        /// Wird der linke Treeview gewechselt, dann wird der Grid angepasst und die Auswahlfilter rücksetzen.
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The table name before this selection, compared at the end to decide whether
            // InitFilterControls must run.
            string currentTableName = this.currentTable;
            // Für alle Änderungen: Controls zum Feld löschen, Buttons resetten
            ResetControlsWertZuweisen();

            System.Windows.Forms.TreeNode nodeSel = this.treeView1.SelectedNode;
            // Wert zuweisen in Oberknoten geklickt
            if (nodeSel == null || nodeSel.Level < 1 || nodeSel.Tag == null || nodeSel.Tag.ToString().Length <= 0)
            {
                this.lbTabelle.Text = Evdania.HE_Editor.Properties.Resources.Mehrfachzuw_aktTabelle;
                return;
            }
            // Tabelle
            if (nodeSel.Tag is Evdania.Gui.Controls.KatalogdefinitionTabelle)
            {
                // hoch gescrollt (in Tabelle) zu "neuer" Tabelle (also oberste angezeigte ist neue Tabelle)
                this.defaultEntity = null;
                // For a table node, defaultEntity is cleared first, so InitCurrentTabellentyp
                // decides whether a new entity is created.
                InitCurrentTabellentyp(nodeSel);
            }
            //Spalte
            else if (nodeSel.Tag is C1.Win.TrueDBGrid.C1DisplayColumn)
            {
                // If a column of a different table is chosen, that table's grid is loaded first,
                // so the column selected below belongs to the grid shown.
                if (nodeSel.Parent.Tag is Evdania.Gui.Controls.KatalogdefinitionTabelle)
                {
                    Evdania.Gui.Controls.KatalogdefinitionTabelle parTab = nodeSel.Parent.Tag as Evdania.Gui.Controls.KatalogdefinitionTabelle;
                    if (parTab != null && !parTab.Name.Equals(this.currentTable))
                    {
                        //hoch gescrollt (in Tabelle) zu "neuer" Tabelle (also oberste angezeigte ist neue Tabelle)
                        InitCurrentTabellentyp(nodeSel.Parent);
                    }
                }
                // Assignment is prepared only when the grid has at least one record. With zero
                // records, the column node leaves the reset, disabled controls in place.
                if (this.ucGrid != null && (ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).AnzahlDatensaetze > 0)
                {
                    (ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).SetColumnAsSelected(nodeSel.Tag as C1.Win.TrueDBGrid.C1DisplayColumn);
                    // The label is built from the format resource, with the column text as {0} and
                    // the table text as {1}.
                    this.lbWertZuweisen.Text = string.Format(Evdania.HE_Editor.Properties.Resources.Mehrfachzuw_WertZuweisen, nodeSel.Text, nodeSel.Parent.Text);

                    // tbWert is hidden so that only the control chosen by InitControlsWertZuweisen
                    // shows at the shared location.
                    this.tbWert.Visible = false;// std-Generic-Wert
                    // um welchen Datentyp handelt es sich?:
                    Evdania.Gui.Controls.KatalogdefinitionTabelle tab = nodeSel.Parent.Tag as Evdania.Gui.Controls.KatalogdefinitionTabelle;
                    this.defaultEntity = null;
                    if (tab != null)
                    {
                        // A new entity of the parent table supplies the property type. If
                        // CreateEntity returns null, currentProperty stays empty and no input
                        // control is set up.
                        this.defaultEntity = Evdania.Business.Framework.BaseEntity.CreateEntity(tab.Name);
                        if (this.defaultEntity != null)
                        {
                            this.currentProperty = (nodeSel.Tag as C1.Win.TrueDBGrid.C1DisplayColumn).DataColumn.DataField;
                            InitControlsWertZuweisen();
                        }
                    }
                    if (Evdania.Gui.Forms.HelperClass.CheckIsPropertyNullable(this.defaultEntity, currentProperty))
                    {
                        this.btnExecute.Enabled = true;	// the property is nullable, we want to set the property to null
                    }
                    // Setting index 0 from the reset value -1 fires
                    // cbMathOperation_SelectedIndexChanged. For "=", that handler rebuilds the
                    // type's input control and enables Execute.
                    if (cbMathOperation.Items.Count > 0)
                    {
                        cbMathOperation.SelectedIndex = 0;	// DEFAULT: =
                    }
                }
            }

            // For a table node, InitCurrentTabellentyp has just set defaultEntity, which
            // InitFilterControls tests to decide whether the group controls are shown.
            if (!currentTableName.Equals(this.currentTable)) // die Anzeige für Filter nur bei neuer Tabelle anpassen
            {
                InitFilterControls();
            }
        }

        private void InitControlsWertZuweisen()
        {
            // Shows the input control for the type of currentProperty on defaultEntity, records it
            // in currentInputControl, and rebuilds the operator list for that type. Without an
            // entity, nothing changes.
            if(this.defaultEntity == null){
                return;
            }
            // The type is read by reflection from the entity property named by the column's
            // DataField.
            var structure = this.defaultEntity.GetType().GetProperty(currentProperty);
            Type propDataType = structure.PropertyType;
            if (propDataType.IsEnum)
            {
                this.dtEnums.Rows.Clear();
                this.cbWert.Visible = true;
                currentInputControl = cbWert;
                Evdania.Gui.Controls.TypEnum enumTyp = null;
                // The catalogue entry is matched by comparing its Name with the .NET enum type
                // name. If none matches, cbWert is bound to an empty table.
                foreach (Evdania.Gui.Controls.TypEnum _enum in EditorManager.Manager.Katalog.Enum)
                {
                    if (_enum.Name == propDataType.Name)
                    {
                        enumTyp = _enum;
                        break;
                    }
                }
                if (enumTyp != null)
                {
                    foreach (Evdania.Gui.Controls.TypEnumWertepaar pair in enumTyp.Wertepaar)
                    {
                        var enumItemValue = Enum.ToObject(propDataType, pair.Wert);
                        var currentRow = this.dtEnums.NewRow();
                        // The raw integer is stored, and GetEingabewert turns it back into the
                        // enum type with Enum.ToObject.
                        currentRow[colName1] = pair.Wert;
                        currentRow[colName2] = pair.DisplayName;

                        this.dtEnums.Rows.Add(currentRow);
                    }
                }

                // After binding, cbWert shows colName2, and its SelectedItem is a DataRowView of
                // dtEnums.
                cbWert.DataSource = dtEnums;
                cbWert.DisplayMember = colName2;
            }
            else if (propDataType == typeof(String))
            {
                // Only strings get an enabled text box, because ResetControlsWertZuweisen disables
                // tbWert.
                this.tbWert.Enabled = true;
                this.tbWert.Visible = true;
                currentInputControl = tbWert;
            }
            else if (propDataType == typeof(DateTime))
            {
                this.c1dateTimeWert.Visible = true;
                currentInputControl = c1dateTimeWert;
            }
            else if (propDataType == typeof(Boolean))
            {
                this.checkbWert.Visible = true;
                currentInputControl = checkbWert;
            }
            else
            {
                // numerisch
                if (c1NumericEdit1.DataType != propDataType)
                {
                    c1NumericEdit1.DataType = propDataType;
                }
                this.c1NumericEdit1.Visible = true;
                currentInputControl = c1NumericEdit1;
            }
            // This runs last because the operator list depends on the property type just read.
            InitComboboxMathOperations(propDataType);
        }


        /// <summary>
        /// Tabelle gewählt.
        /// Die spezielle Tabellenansicht ist dabei aufgebaut worden.
        /// Jetzt den TreeView-Knoten mit den Spalten klappen und Listitems anhängen.
        /// </summary>
        /// <param name="nodeSel"></param>
        private void InitCurrentTabellentyp(System.Windows.Forms.TreeNode nodeSel)
        {
            try
            {
                // Loads the grid for a table node and, on the first visit only, adds one child
                // node per grid column. A column is added only if it may be multiply assigned and
                // is not marked invisible in the catalogue.
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                //Typknoten gewählt, gehe nach unten zum Kinderknoten
                this.katalogdefTabelle = nodeSel.Tag as Evdania.Gui.Controls.KatalogdefinitionTabelle;
                if (this.katalogdefTabelle != null)
                {
                    this.currentTable = katalogdefTabelle.Name;
                    InitTabellenControl(this.currentTable, this.katalogdefTabelle);
                }
                // If the node already has children, the entity is created here, because the branch
                // below that would create it is skipped.
                if (this.ucGrid != null && nodeSel.Nodes.Count > 0 && !this.currentTable.Equals(String.Empty))
                {
                    this.defaultEntity = Evdania.Business.Framework.BaseEntity.CreateEntity(this.currentTable);// null falls UC 
                }
                // Children are built only once. Selecting the same table node again finds them
                // present and only reloads the grid.
                if (this.ucGrid != null && nodeSel.Nodes.Count == 0) // nicht 2 Mal klappen
                {
                    Dictionary<C1.Win.TrueDBGrid.C1DisplayColumn, string> dictClickables = (this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).ListeDisplayColumns;
                    if (dictClickables != null && dictClickables.Count > 0)
                    {
                        if (!this.currentTable.Equals(String.Empty))
                        {
                            this.defaultEntity = Evdania.Business.Framework.BaseEntity.CreateEntity(this.currentTable);// null falls UC 
                        }
                        // The catalogue definition of the table is looked up by name to read each
                        // column's Visible flag.
                        Evdania.Gui.Controls.KatalogdefinitionTabelle tabDef = EditorManager.Manager.Katalog.Tabelle.Find(delegate(Evdania.Gui.Controls.KatalogdefinitionTabelle tab)
                        {
                            return tab.Name.Equals(this.currentTable);
                        });
                        foreach (KeyValuePair<C1.Win.TrueDBGrid.C1DisplayColumn, string> kv in dictClickables)
                        {
                            // Without an entity, no column is filtered out. Otherwise a column is
                            // skipped when the entity forbids multiple assignment for it or the
                            // catalogue marks it invisible.
                            if (this.defaultEntity != null)
                            {
                                // Mehrfachzuweisungs- und Visibility-Flag berücksichtigen
                                if (!this.defaultEntity.GetGUIMultipleAssign(kv.Key.DataColumn.DataField))
                                {
                                    continue;
                                }
                                if (tabDef != null)
                                {
                                    Evdania.Gui.Controls.TypSpalte spalte = tabDef.Spalte.Find(delegate(Evdania.Gui.Controls.TypSpalte sp)
                                    {
                                        return sp.Name.Equals(kv.Key.DataColumn.DataField);
                                    });
                                    if (spalte != null && !spalte.Visible)
                                    {
                                        continue;
                                    }
                                }
                            }

                            // A header text may carry a second line starting with "\n[". Only the
                            // part before it names the tree node, so "Name\n[m]" becomes "Name".
                            string clickText = kv.Value;
                            // Das erste "gültige" Zeichen einer Headerzelle ist eine Leerzeile, diese ist nicht multiple assignable.
                            if (clickText.Contains("\n["))
                            {
                                clickText = clickText.Substring(0, clickText.IndexOf("\n["));
                            }
                            System.Windows.Forms.TreeNode ynode = new System.Windows.Forms.TreeNode(clickText);
                            // The grid column is stored as the tag. treeView1_AfterSelect
                            // recognises column nodes by this type.
                            ynode.Tag = kv.Key;
                            nodeSel.Nodes.Add(ynode);
                        }
                    }
                }
                nodeSel.Expand();
            }
            catch (Exception ex)
            {
                // A failure while building is shown as a message. The finally block still sets the
                // label and restores the cursor.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                // Without a grid or without records, the label names the current table. Otherwise
                // it uses the filter text for that table.
                if (this.ucGrid == null || (this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).AnzahlDatensaetze == 0)
                {
                    this.lbTabelle.Text = Evdania.HE_Editor.Properties.Resources.Mehrfachzuw_aktTabelle + ": " + nodeSel.Text;
                }
                else
                {
                    this.lbTabelle.Text = string.Format(Evdania.HE_Editor.Properties.Resources.Mehrfachzuw_Filtern, nodeSel.Text);
                }
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }


        /// <summary>
        /// Die Gruppenfunktionen aktivieren
        /// </summary>
        private void InitFilterControls()
        {
            bool bCanBePartOfGroup = false;
            // The group controls appear only when defaultEntity is an EvdaniaObjektDO that reports
            // CanBePartOfGroup. With no system or no entity, they are hidden.
            if (this.ExtranSystem != null && this.defaultEntity != null &&
                this.defaultEntity is Evdania.Extran.Data.DataObjects.EvdaniaObjektDO)
            {
                bCanBePartOfGroup =
                    (this.defaultEntity as Evdania.Extran.Data.DataObjects.EvdaniaObjektDO).CanBePartOfGroup();
            }
            if (bCanBePartOfGroup)
            {
                SetFilterControlsVisible(true);
                // The group box is filled only when it is shown, and filling it selects its first
                // entry.
                FillGruppenControl();
            }
            else
            {
                SetFilterControlsVisible(false);
            }
        }

        private void SetFilterControlsVisible(bool isVisible)
        {
            // The network filter button is hidden together with the group controls.
            this.btnFilterNetz2Tabelle.Visible = isVisible;
            this.cboxGruppe.Visible = isVisible;
            this.lblGruppen.Visible = isVisible;
        }
        /// <summary>
        /// Standardinput-Controls wieder visible machen, Werte löschen, 
        /// die anderen Controls für Extrawerte ausblenden
        /// </summary>
        private void ResetControlsWertZuweisen()
        {
            // Runs at the start of every tree selection. Afterwards Execute is disabled and
            // currentProperty is empty, so btnExecute_Click returns at once until a column is
            // chosen again.
            this.lbWertZuweisen.Text = "";
            this.cbMathOperation.Enabled = false;
            // If the index changes here, the attached handler runs but returns at once for -1.
            this.cbMathOperation.SelectedIndex = -1;
            this.tbWert.Enabled = false;
            // default-controls aktivieren
            this.tbWert.Visible = true;
            this.cbWert.Visible = false;
            this.checkbWert.Visible = false;
            this.c1dateTimeWert.Visible = false;
            this.c1NumericEdit1.Visible = false;
            // Insb. input-Controls resetten
            this.tbWert.Text = string.Empty;
            this.cbWert.DataSource = null;
            this.cbWert.SelectedIndex = -1;
            // The checkbox was hidden above, so clearing Checked does not let
            // checkbWert_CheckedChanged enable Execute.
            this.checkbWert.Checked = false;
            this.checkbWert.Text = (checkbWert.Checked ? Evdania.HE_Editor.Properties.Resources.Ja : Evdania.HE_Editor.Properties.Resources.Nein);
            this.c1dateTimeWert.Value = null;
            this.c1NumericEdit1.Value = null;

            // Locations etc.: einige Controls übereinander, d. h. überdecken sich, weil nicht alle visible sind.
            this.tbWert.Location = this.cbWert.Location;
            this.checkbWert.Location = new System.Drawing.Point(this.cbWert.Location.X, this.cbWert.Location.Y + 4);
            this.c1dateTimeWert.Location = this.cbWert.Location;
            this.c1NumericEdit1.Location = this.cbWert.Location;

            // The numeric editor takes cbWert's anchor, so it moves with the stacked controls when
            // the form is resized.
            this.c1NumericEdit1.Anchor = this.cbWert.Anchor;
            this.btnExecute.Enabled = false;
            currentInputControl = null;
            currentProperty = String.Empty;
        }

        /// <summary>
        /// Eingabe Extra-Werte
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbWert_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting any entry enables Execute. For "@" the entry is a column header text, and
            // for enums it is a value row.
            if (this.cbWert.Visible && this.cbWert.SelectedIndex > -1)
            {
                this.btnExecute.Enabled = true;
            }
        }

        /// <summary>
        /// Eingabe Extra-Werte
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbWert_TextChanged(object sender, EventArgs e)
        {
            // Any non-empty text enables Execute. Deleting the text afterwards leaves the button
            // as it is.
            if (this.tbWert.Visible && this.tbWert.Text.Length > 0)
            {
                this.btnExecute.Enabled = true;
            }
        }

        /// <summary>
        /// Eingabe Extra-Werte
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkbWert_CheckedChanged(object sender, EventArgs e)
        {
            // The text shows the yes or no resource for the current state. Both states are valid
            // values, so any toggle of the visible box enables Execute.
            this.checkbWert.Text = (checkbWert.Checked ? Evdania.HE_Editor.Properties.Resources.Ja : Evdania.HE_Editor.Properties.Resources.Nein);
            if (this.checkbWert.Visible)
            {
                this.btnExecute.Enabled = true;
            }

        }

        /// <summary>
        /// Eingabe Extra-Werte
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1dateTimeWert_TextChanged(object sender, EventArgs e)
        {
            // A date only enables Execute while its control is the visible one and holds a value.
            if (this.c1dateTimeWert.Visible && this.c1dateTimeWert.Value != null)
            {
                this.btnExecute.Enabled = true;
            }
        }

        /// <summary>
        /// Eingabe Extra-Werte
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void c1NumericEdit1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Reading Value is wrapped in a try block, and any exception is shown as a message
                // instead of propagating from the event.
                if (this.c1NumericEdit1.Visible && this.c1NumericEdit1.Value != null)
                {
                    this.btnExecute.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Zuweisung ausführen: der eingegebene Wert (oder der Wert einer anderen Spalte bei "@", oder die Rechenoperation
        /// mit dem Wert) wird der gewählten Spalte aller angezeigten Datensätze zugewiesen.
        /// Written from the form's controls (the designer wires it; the handler was missing).
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            var uc = this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung;
            // The click does nothing without a grid that has the interface, without an entity, or
            // without a chosen column.
            if (uc == null || this.defaultEntity == null || string.IsNullOrEmpty(this.currentProperty))
            {
                return;
            }
            // No selected operator counts as "=". For example, a plain Int32 column leaves the
            // operator box empty and disabled, and its value is still assigned.
            string operation = (this.cbMathOperation.SelectedItem as string) ?? "=";
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (operation == "@")
                {
                    // cbWert lists the header texts of the other columns (cbMathOperation_SelectedIndexChanged).
                    string quelle = null;
                    // For "@", the selected cbWert text is matched against the grid's header texts
                    // to find that column's DataField. If nothing matches, nothing is assigned.
                    foreach (var kv in uc.ListeDisplayColumns)
                    {
                        if (kv.Value == this.cbWert.SelectedItem as string)
                        {
                            quelle = kv.Key.DataColumn.DataField;
                            break;
                        }
                    }
                    if (quelle != null)
                    {
                        uc.SetMehrfachzuweisungWertAusAndererProperty(this.currentProperty, quelle);
                    }
                }
                else if (operation == "=")
                {
                    // GetEingabewert converts the input to the property type, and may return null
                    // when nothing is entered.
                    uc.SetMehrfachzuweisung(this.currentProperty, GetEingabewert());
                }
                else if (this.c1NumericEdit1.Value != null)
                {
                    // For any other operator, operation[0] passes its single character, for
                    // example "*" becomes '*', with the number as double. If the numeric field is
                    // empty, nothing is assigned.
                    uc.SetMehrfachzuweisungMitMathOperation(this.currentProperty, Convert.ToDouble(this.c1NumericEdit1.Value), operation[0]);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
            // The footer counts are refreshed after success and after a shown error alike.
            SetTabellenfussInfos();
        }

        /// <summary>
        /// Der Wert des sichtbaren Eingabe-Controls im Typ der Spalte; null, wenn nichts eingegeben ist.
        /// </summary>
        private object GetEingabewert()
        {
            // Chooses how to read the input by currentInputControl, which InitControlsWertZuweisen
            // set for the column's type.
            Type propDataType = this.defaultEntity.GetType().GetProperty(this.currentProperty).PropertyType;
            if (this.currentInputControl == this.cbWert)
            {
                var zeile = this.cbWert.SelectedItem as System.Data.DataRowView;
                // For enums, the stored integer of the selected row becomes an enum value. For
                // example, a row with Wert 2 yields the member with value 2, and no selection
                // yields null.
                return zeile == null ? null : Enum.ToObject(propDataType, (int)zeile[colName1]);
            }
            if (this.currentInputControl == this.checkbWert)
            {
                return this.checkbWert.Checked;
            }
            if (this.currentInputControl == this.c1dateTimeWert)
            {
                return this.c1dateTimeWert.Value;
            }
            if (this.currentInputControl == this.c1NumericEdit1)
            {
                if (this.c1NumericEdit1.Value == null)
                {
                    return null;
                }
                // For a Nullable<T> property, the editor value is converted to T. For example, an
                // int? column converts to Int32, and an empty editor yields null.
                Type zielTyp = Nullable.GetUnderlyingType(propDataType) ?? propDataType;
                return Convert.ChangeType(this.c1NumericEdit1.Value, zielTyp);
            }
            // Falls back to the text box, which is the control for strings and the default after a
            // reset.
            return this.tbWert.Text;
        }

        /// <summary>
        /// Anwendbarer Operator ausgewählt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbMathOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns for -1, the index set by ResetControlsWertZuweisen and kept when the
            // operator list is rebuilt without a prior choice.
            if (cbMathOperation.SelectedIndex == -1)
            {
                return;
            }
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // All value controls are hidden and cleared first, and Execute is disabled. The branch
            // below then shows only the control the chosen operator needs.
            this.lbWertZuweisen.Text = "";
            this.tbWert.Enabled = false;
            this.cbWert.Enabled = true;
            this.tbWert.Visible = false;
            this.cbWert.Visible = false;
            this.checkbWert.Visible = false;
            this.c1dateTimeWert.Visible = false;
            this.c1NumericEdit1.Visible = false;
            this.tbWert.Text = string.Empty;
            this.cbWert.DataSource = null;
            this.cbWert.SelectedIndex = -1;
            this.checkbWert.Checked = false;
            this.checkbWert.Text = (checkbWert.Checked ? Evdania.HE_Editor.Properties.Resources.Ja : Evdania.HE_Editor.Properties.Resources.Nein);
            this.c1dateTimeWert.Value = null;
            this.c1NumericEdit1.Value = null;
            this.btnExecute.Enabled = false;
            bool isEnableExec = true;
            // For "@", cbWert is filled through Items after its DataSource was set to null,
            // because a bound ComboBox does not allow changes to Items.
            if (((string)cbMathOperation.SelectedItem).Equals("@")) // "@" hat eine besondere Bedeutung
            {											// "@" bedeutet, dass es sich um einen Attributwert eines 
                                                        // anderen Sachdatenfeldes handelt.

                this.cbWert.Visible = true;				// eine Referenz auf ein Feld wird gesucht
                currentInputControl = cbWert;
                var dict = (this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).ListeDisplayColumns;
                if (dict != null && dict.Count > 0)
                {
                    var structure = this.defaultEntity.GetType().GetProperty(this.currentProperty);
                    Type originalDataType = structure.PropertyType; // Datatype des currentselected ref-Feldes
                    foreach (KeyValuePair<C1.Win.TrueDBGrid.C1DisplayColumn, string> kv in dict)
                    {
                        if (this.defaultEntity == null)
                        {
                            isEnableExec = false;
                        }
                        else if (this.defaultEntity.GetGUIVisibility(kv.Key.DataColumn.DataField) 
                                && !kv.Key.DataColumn.DataField.Equals(this.currentProperty))
                        {
                            // Type rule: the same type is always allowed, and any type is allowed
                            // into a String target. Apart from that, T and Nullable<T> match in
                            // either direction for Double, Int32 and Boolean. For example, a
                            // double? target accepts a Double column, but an Int32 target rejects
                            // a Double column.
                            if (!originalDataType.Equals(kv.Key.DataColumn.DataType)) // ausschließlich assignable Datentypen 
                            {
                                bool isDifferentButAssignable = false;
                                if (originalDataType != typeof(String))// jeder Datentyp ist an String zuweisbar
                                {
                                    Type _kvDataType = kv.Key.DataColumn.DataType;
                                    // die nullable-Variante sowie numerisch-normal sind auch zuweisbar
                                    if (originalDataType.FullName.Contains("Nullable"))
                                    {
                                        if (originalDataType.FullName.Contains("Double") && _kvDataType == typeof(Double))
                                        {
                                            isDifferentButAssignable = true;
                                        }
                                        else if (originalDataType.FullName.Contains("Int32") && _kvDataType == typeof(Int32))
                                        {
                                            isDifferentButAssignable = true;
                                        }
                                        else if (originalDataType.FullName.Contains("Boolean") && _kvDataType == typeof(Boolean))
                                        {
                                            isDifferentButAssignable = true;
                                        }
                                    }
                                    else if (_kvDataType.FullName.Contains("Nullable"))
                                    {
                                        if (_kvDataType.FullName.Contains("Double") && originalDataType == typeof(Double))
                                        {
                                            isDifferentButAssignable = true;
                                        }
                                        else if (_kvDataType.FullName.Contains("Int32") && originalDataType == typeof(Int32))
                                        {
                                            isDifferentButAssignable = true;
                                        }
                                        else if (_kvDataType.FullName.Contains("Boolean") && originalDataType == typeof(Boolean))
                                        {
                                            isDifferentButAssignable = true;
                                        }
                                    }
                                }
                                else
                                {
                                    isDifferentButAssignable = true;
                                }
                                if (!isDifferentButAssignable)
                                {
                                    continue;
                                }
                            }
                            this.cbWert.Items.Add(kv.Value);
                        }
                    }
                    // If no column fits, the box is disabled and Execute stays off.
                    if (this.cbWert.Items.Count == 0)
                    {							// keine passenden Spalten für "@"-Operationen -> Control dazu aus
                        this.cbWert.Enabled = false;
                        isEnableExec = false;
                    }
                }
                else
                {
                    // A grid without display columns offers nothing to copy from.
                    isEnableExec = false;
                }
            }
            else
            {
                // Any other operator shows the type-specific control. Execute is enabled at once,
                // and btnExecute_Click ignores an arithmetic operator while the number is empty.
                InitControlsWertZuweisen();		// Datentypspezifische Controls
            }
            this.btnExecute.Enabled = isEnableExec;
            Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Beim Click "Objekte aktualisieren" 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuFilterNetz2Tabelle_Click(object sender, EventArgs e)
        {
            if (this.filterTabelleNetz != null && this.ucGrid != null)
            {
                // Index 0 is "(Alle)" whenever the box has items, since FillGruppenControl adds it
                // before the groups. If the index changes, cboxGruppe_SelectedIndexChanged runs
                // and clears the grid filter first.
                if (this.cboxGruppe.Items.Count > 0)
                {
                    this.cboxGruppe.SelectedIndex = 0; // mit anderen gleichzeitig nicht möglich, also (Alle) auswählen
                }
                try
                {
                    (this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).SetFilter(this.filterTabelleNetz.SelectionAsFilter(defaultEntity.GetClassName()));
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            SetTabellenfussInfos();
        }

        /// <summary>
        /// Gruppe wurde ausgewählt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboxGruppe_SelectedIndexChanged(object sender, EventArgs e)
        {
            (this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).SetFilter("");	// zuerst das Grid komplett rücksetzen
            // The selected entry is looked up as a group by name. When no group matches, only the
            // filter cleared above remains.
            Evdania.Extran.Data.DataObjects.GruppeDO gruppe = this.ExtranSystem.GetByName<Evdania.Extran.Data.DataObjects.GruppeDO>(this.cboxGruppe.SelectedItem.ToString());
            if (gruppe != null)
            {
                try
                {
                    string className = this.defaultEntity.GetClassName();
                    string filter = string.Empty;
                    List<string> namenListe = gruppe.GetNamensListe(this.defaultEntity.GetClassName());
                    // An empty member list is replaced by one placeholder name before the filter
                    // expression is built, so a group without members of this class still produces
                    // a name filter.
                    if (namenListe.Count == 0)
                    {
                        namenListe.Add("__keinElementInDieserGruppe__");
                    }
                    filter = Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(namenListe);
                    (this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).SetFilter(filter);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
            SetTabellenfussInfos();
        }
        /// <summary>
        /// Alle Filter wurde ausgeschalten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilterAus_Click(object sender, EventArgs e)
        {
            // The group box returns to "(Alle)" first. The grid filter is then cleared, with focus
            // moved to the group box if shown, otherwise to the help button.
            if ((this.cboxGruppe.Items.Count > 0))
            {
                this.cboxGruppe.SelectedIndex = 0; // (Alle)
            }
            if (this.ucGrid != null)
            {
                if (this.cboxGruppe.Visible)
                {
                    this.cboxGruppe.Focus();
                }
                else
                {
                    this.btnHilfe.Focus();
                }
                (this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).SetFilter("");
            }
            SetTabellenfussInfos();
        }

        /// <summary>
        /// Details in der Fußzeile bearbeiten
        /// </summary>
        protected virtual void SetTabellenfussInfos()
        {
            // Without a grid, both footer labels are hidden. Otherwise the total uses the singular
            // resource for exactly 1 and the plural one for other counts, including 0.
            if (this.ucGrid == null)
            {
                this.lblAnzahl.Visible = false;
                this.lblGefiltert.Visible = false;
                return;
            }
            this.lblAnzahl.Visible = true;
            this.lblGefiltert.Visible = true;
            int anzahl = (this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).AnzahlDatensaetze;
            int anzahlGef =	(this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).AnzahlDatensaetzeGefiltert;
            if (anzahl == 1)
            {
                this.lblAnzahl.Text = string.Format(Evdania.HE_Editor.Properties.Resources.AnzahlEiner, anzahl);
            }
            else
            {
                this.lblAnzahl.Text = string.Format(Evdania.HE_Editor.Properties.Resources.Anzahl2, anzahl);
            }
            // The filtered count is shown only when it differs from the total. For example, 120
            // records with 15 remaining show the plural total plus "-  ", the formatted 15 and the
            // Gefiltert text.
            if (anzahl == anzahlGef)
            {
                this.lblGefiltert.Text = "";
            }
            else if (anzahlGef == 1)
            {
                // The format "{1} {0}" puts the formatted count before the Gefiltert word.
                this.lblGefiltert.Text = "-  " + string.Format("{1} {0}", Evdania.HE_Editor.Properties.Resources.Gefiltert, string.Format(Evdania.HE_Editor.Properties.Resources.AnzahlEiner, anzahlGef));
            }
            else
            {
                this.lblGefiltert.Text = "-  " + string.Format("{1} {0}", Evdania.HE_Editor.Properties.Resources.Gefiltert, string.Format(Evdania.HE_Editor.Properties.Resources.Anzahl2, anzahlGef));
            }
        }

        /// <summary>
        /// Es werden die Objekte im Tabellenfenster selektiert, die auch schon selektiert im Grid sind, alle anderen werden ausgefiltert
        /// Am Ende bleiben also nur die bearbeitungsfähigen Objekte im Grid erhalten
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAufAuswahlSelektieren_Click(object sender, EventArgs e)
        {
            (this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).ExecuteFilterAufGridAuswahl();
            // Filtering to the grid selection changes the filtered count, so the footer is
            // refreshed.
            SetTabellenfussInfos();
        }

        /// <summary>
        /// Funktionen aktualisieren: Über welche Button darf man das nächte Mal klicken
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controls_MouseMove(object sender, MouseEventArgs e)
        {
            // Button states are recomputed on mouse movement over the tree, the placeholder, the
            // toolbar and whatever the grid attaches this handler to.
            SetFunctionsEnable();
        }
        /// <summary>
        /// Funktionen aktualisieren: Welches Control muss aktiviert, inaktiviert werden
        /// </summary>
        private void SetFunctionsEnable()
        {
            // Filter-off and reset need only a grid. The network filter also needs a filter source
            // that has a selection.
            bool assignableGridExists = (ucGrid != null);
            this.btnFilterAus.Enabled = assignableGridExists;
            this.btnFilterNetz2Tabelle.Enabled = 
                (assignableGridExists && this.filterTabelleNetz != null && this.filterTabelleNetz.ExistsSelection);
            // Filtering to the selection requires at least one selected grid row.
            bool anzSelRows = assignableGridExists && (this.ucGrid as Evdania.Gui.Forms.IEvdaniaUcTabelleMehrfachzuweisung).GetCountSelectedRows() > 0;
            this.btnAufAuswahlSelektieren.Enabled = anzSelRows;
            this.btnResetAnsicht.Enabled = assignableGridExists;
        }

        /// <summary>
        /// Alle Filter löschen, Anzeige wieder initialisieren
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnResetAnsicht_Click(object sender, EventArgs e)
        {
            // The group list is refilled only while shown, which selects index 0 again. The grid
            // for the same table is then rebuilt from scratch, dropping its filters.
            if (this.cboxGruppe.Visible)
            {
                FillGruppenControl();
            }
            InitTabellenControl(this.currentTable, this.katalogdefTabelle);
        }
        /// <summary>
        /// Die Combobox des Gruppenfilters auffüllen
        /// </summary>
        private void FillGruppenControl()
        {
            // With groups, item 0 is "(Alle)", followed by each group name, and index 0 is
            // selected, which fires cboxGruppe_SelectedIndexChanged. With no groups, the box stays
            // empty and both box and label are disabled.
            cboxGruppe.Items.Clear();
            BindingList<Evdania.Extran.Data.DataObjects.GruppeDO> gruppenListe = ExtranSystem.GetBindingList<Evdania.Extran.Data.DataObjects.GruppeDO>();
            if (gruppenListe.Count > 0)
            {
                cboxGruppe.Items.Add("(" + Evdania.HE_Editor.Properties.Resources.Alle + ")");
            }
            foreach (Evdania.Extran.Data.DataObjects.GruppeDO gruppe in gruppenListe)
            {
                cboxGruppe.Items.Add(gruppe.Name);
            }
            if (cboxGruppe.Items.Count > 0)
            {
                this.cboxGruppe.SelectedIndex = 0;
            }
            if (gruppenListe.Count == 0)
            {
                cboxGruppe.Enabled = false;
                lblGruppen.Enabled = false;
            }
        }


        #region Vom Designer erstellter Code
    
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">true, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created components such as imageList1. They are
            // disposed only when disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit einem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMehrfachzuweisung));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSchliessen = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.lbTabelle = new System.Windows.Forms.Label();
            this.platzhalterTabelle = new System.Windows.Forms.Panel();
            this.lbWertZuweisen = new System.Windows.Forms.Label();
            this.cbMathOperation = new System.Windows.Forms.ComboBox();
            this.cbWert = new System.Windows.Forms.ComboBox();
            this.tbWert = new System.Windows.Forms.TextBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.checkbWert = new System.Windows.Forms.CheckBox();
            this.c1dateTimeWert = new C1.Win.Calendar.C1DateEdit();
            this.btnExecute = new System.Windows.Forms.Button();
            this.c1NumericEdit1 = new C1.Win.Input.C1NumericEdit();
            this.toolStripWeitereFilterOpt = new System.Windows.Forms.ToolStrip();
            this.btnFilterAus = new System.Windows.Forms.ToolStripButton();
            this.btnFilterNetz2Tabelle = new System.Windows.Forms.ToolStripButton();
            this.btnAufAuswahlSelektieren = new System.Windows.Forms.ToolStripButton();
            this.lblGruppen = new System.Windows.Forms.ToolStripLabel();
            this.cboxGruppe = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnResetAnsicht = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblAnzahl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblGefiltert = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.c1dateTimeWert)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1NumericEdit1)).BeginInit();
            this.toolStripWeitereFilterOpt.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnSchliessen);
            this.panel1.Controls.Add(this.btnHilfe);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnSchliessen
            // 
            resources.ApplyResources(this.btnSchliessen, "btnSchliessen");
            this.btnSchliessen.Name = "btnSchliessen";
            this.btnSchliessen.UseVisualStyleBackColor = true;
            this.btnSchliessen.Click += new System.EventHandler(this.btnSchliessen_Click);
            // 
            // btnHilfe
            // 
            resources.ApplyResources(this.btnHilfe, "btnHilfe");
            this.btnHilfe.Name = "btnHilfe";
            this.btnHilfe.UseVisualStyleBackColor = true;
            this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.HideSelection = false;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowNodeToolTips = true;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.controls_MouseMove);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbTabelle
            // 
            resources.ApplyResources(this.lbTabelle, "lbTabelle");
            this.lbTabelle.Name = "lbTabelle";
            // 
            // platzhalterTabelle
            // 
            resources.ApplyResources(this.platzhalterTabelle, "platzhalterTabelle");
            this.platzhalterTabelle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.platzhalterTabelle.Name = "platzhalterTabelle";
            this.platzhalterTabelle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.controls_MouseMove);
            // 
            // lbWertZuweisen
            // 
            resources.ApplyResources(this.lbWertZuweisen, "lbWertZuweisen");
            this.lbWertZuweisen.Name = "lbWertZuweisen";
            // 
            // cbMathOperation
            // 
            resources.ApplyResources(this.cbMathOperation, "cbMathOperation");
            this.cbMathOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMathOperation.FormattingEnabled = true;
            this.cbMathOperation.Name = "cbMathOperation";
            this.cbMathOperation.SelectedIndexChanged += new System.EventHandler(this.cbMathOperation_SelectedIndexChanged);
            // 
            // cbWert
            // 
            resources.ApplyResources(this.cbWert, "cbWert");
            this.cbWert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWert.FormattingEnabled = true;
            this.cbWert.Name = "cbWert";
            this.cbWert.SelectedIndexChanged += new System.EventHandler(this.cbWert_SelectedIndexChanged);
            // 
            // tbWert
            // 
            resources.ApplyResources(this.tbWert, "tbWert");
            this.tbWert.Name = "tbWert";
            this.tbWert.TextChanged += new System.EventHandler(this.tbWert_TextChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "blank.bmp");
            this.imageList1.Images.SetKeyName(1, "Table.bmp");
            // 
            // checkbWert
            // 
            resources.ApplyResources(this.checkbWert, "checkbWert");
            this.checkbWert.Name = "checkbWert";
            this.checkbWert.UseVisualStyleBackColor = true;
            this.checkbWert.CheckedChanged += new System.EventHandler(this.checkbWert_CheckedChanged);
            // 
            // c1dateTimeWert
            // 
            resources.ApplyResources(this.c1dateTimeWert, "c1dateTimeWert");
            this.c1dateTimeWert.Calendar.ClearText = "&Löschen";
            this.c1dateTimeWert.Calendar.DayNameLength = 1;
            this.c1dateTimeWert.Calendar.TodayText = "&Heute";
            this.c1dateTimeWert.Name = "c1dateTimeWert";
            this.c1dateTimeWert.Tag = null;
            this.c1dateTimeWert.TextChanged += new System.EventHandler(this.c1dateTimeWert_TextChanged);
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // c1NumericEdit1
            // 
            resources.ApplyResources(this.c1NumericEdit1, "c1NumericEdit1");
            this.c1NumericEdit1.Name = "c1NumericEdit1";
            this.c1NumericEdit1.Tag = null;
            this.c1NumericEdit1.TextChanged += new System.EventHandler(this.c1NumericEdit1_TextChanged);
            // 
            // toolStripWeitereFilterOpt
            // 
            resources.ApplyResources(this.toolStripWeitereFilterOpt, "toolStripWeitereFilterOpt");
            this.toolStripWeitereFilterOpt.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripWeitereFilterOpt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFilterAus,
            this.btnFilterNetz2Tabelle,
            this.btnAufAuswahlSelektieren,
            this.lblGruppen,
            this.cboxGruppe,
            this.toolStripSeparator1,
            this.btnResetAnsicht});
            this.toolStripWeitereFilterOpt.Name = "toolStripWeitereFilterOpt";
            this.toolStripWeitereFilterOpt.MouseMove += new System.Windows.Forms.MouseEventHandler(this.controls_MouseMove);
            // 
            // btnFilterAus
            // 
            this.btnFilterAus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFilterAus, "btnFilterAus");
            this.btnFilterAus.Name = "btnFilterAus";
            this.btnFilterAus.Click += new System.EventHandler(this.btnFilterAus_Click);
            // 
            // btnFilterNetz2Tabelle
            // 
            this.btnFilterNetz2Tabelle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFilterNetz2Tabelle, "btnFilterNetz2Tabelle");
            this.btnFilterNetz2Tabelle.Name = "btnFilterNetz2Tabelle";
            this.btnFilterNetz2Tabelle.Click += new System.EventHandler(this.mnuFilterNetz2Tabelle_Click);
            // 
            // btnAufAuswahlSelektieren
            // 
            this.btnAufAuswahlSelektieren.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnAufAuswahlSelektieren, "btnAufAuswahlSelektieren");
            this.btnAufAuswahlSelektieren.Name = "btnAufAuswahlSelektieren";
            this.btnAufAuswahlSelektieren.Click += new System.EventHandler(this.btnAufAuswahlSelektieren_Click);
            // 
            // lblGruppen
            // 
            this.lblGruppen.Name = "lblGruppen";
            resources.ApplyResources(this.lblGruppen, "lblGruppen");
            // 
            // cboxGruppe
            // 
            this.cboxGruppe.Name = "cboxGruppe";
            resources.ApplyResources(this.cboxGruppe, "cboxGruppe");
            this.cboxGruppe.SelectedIndexChanged += new System.EventHandler(this.cboxGruppe_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // btnResetAnsicht
            // 
            this.btnResetAnsicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnResetAnsicht, "btnResetAnsicht");
            this.btnResetAnsicht.Name = "btnResetAnsicht";
            this.btnResetAnsicht.Click += new System.EventHandler(this.btnResetAnsicht_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAnzahl,
            this.lblGefiltert});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblAnzahl
            // 
            this.lblAnzahl.Name = "lblAnzahl";
            resources.ApplyResources(this.lblAnzahl, "lblAnzahl");
            // 
            // lblGefiltert
            // 
            this.lblGefiltert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGefiltert.Name = "lblGefiltert";
            resources.ApplyResources(this.lblGefiltert, "lblGefiltert");
            // 
            // FrmMehrfachzuweisung
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStripWeitereFilterOpt);
            this.Controls.Add(this.c1NumericEdit1);
            this.Controls.Add(this.btnExecute);
            this.Controls.Add(this.c1dateTimeWert);
            this.Controls.Add(this.checkbWert);
            this.Controls.Add(this.tbWert);
            this.Controls.Add(this.cbWert);
            this.Controls.Add(this.cbMathOperation);
            this.Controls.Add(this.lbWertZuweisen);
            this.Controls.Add(this.platzhalterTabelle);
            this.Controls.Add(this.lbTabelle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.panel1);
            this.Name = "FrmMehrfachzuweisung";
            this.Load += new System.EventHandler(this.FrmMehrfachzuweisung_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.c1dateTimeWert)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1NumericEdit1)).EndInit();
            this.toolStripWeitereFilterOpt.ResumeLayout(false);
            this.toolStripWeitereFilterOpt.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnSchliessen;
        private System.Windows.Forms.Button btnHilfe;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbTabelle;
        private System.Windows.Forms.Panel platzhalterTabelle;
        private System.Windows.Forms.Label lbWertZuweisen;
        private System.Windows.Forms.ComboBox cbMathOperation;
        /// <summary>
        /// cbWert, tbWert, checkbWert, c1dateTimeWert and c1NumericEdit1 are stacked at one
        /// location by ResetControlsWertZuweisen, and only one of them is visible at a time.
        /// </summary>
        private System.Windows.Forms.ComboBox cbWert;
        private System.Windows.Forms.TextBox tbWert;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.CheckBox checkbWert;
        private C1.Win.Calendar.C1DateEdit c1dateTimeWert;
        private System.Windows.Forms.Button btnExecute;
        private C1.Win.Input.C1NumericEdit c1NumericEdit1;
        private System.Windows.Forms.ToolStrip toolStripWeitereFilterOpt;
        private System.Windows.Forms.ToolStripButton btnFilterNetz2Tabelle;
        private System.Windows.Forms.ToolStripLabel lblGruppen;
        private System.Windows.Forms.ToolStripComboBox cboxGruppe;
        private System.Windows.Forms.ToolStripButton btnFilterAus;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// lblAnzahl is protected, so a derived form that overrides SetTabellenfussInfos can set
        /// it.
        /// </summary>
        protected System.Windows.Forms.ToolStripStatusLabel lblAnzahl;
        private System.Windows.Forms.ToolStripStatusLabel lblGefiltert;
        private System.Windows.Forms.ToolStripButton btnAufAuswahlSelektieren;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnResetAnsicht;
        #endregion
    }
}
