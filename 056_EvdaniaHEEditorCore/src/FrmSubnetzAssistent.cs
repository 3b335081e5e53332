/*
 * Splits the network held by the system object into disconnected subnets with SubNetzValidator and
 * lists each subnet with its edge count and whether it has an outlet or an infiltration element.
 * The user checks rows and then colors, resets, selects, zooms to or deletes them. Every one of
 * these actions reads the checked rows' Tag, which holds that subnet's edge list. Coloring and
 * selecting go through the view interface passed to the Netzansicht setter, and zooming goes
 * through the owner passed to NetzansichtOwner. Deleting ends by rerunning the analysis, and the
 * comparer class at the end orders rows when a column header is clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using Evdania.Basestructures;
using SortOrder = System.Windows.Forms.SortOrder;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Assistent zum Prüfen des Netzes auf Subnetze.
    /// Die markierten Subnetze können eingefärbt, selektiert, angezoomt oder gelöscht werden.
    /// </summary>
    public class FrmSubnetzAssistent : Gui.Controls.FrmBasis
    {
        #region members

        /// <summary>
        /// Created on the first analysis and reused afterwards; each analysis calls SplitInSubnetze
        /// again on the same instance.
        /// </summary>
        private SubNetzValidator m_subnetzvalidator = null;
        private EvdaniaSystem extranSystem;
        /// <summary>
        /// Assigned only through the Netzansicht setter; receives the colors, resets and selections
        /// of the checked subnets.
        /// </summary>
        private Evdania.Gui.Forms.INetzansichtEinfaerben netzansicht;
        /// <summary>Interface zur Verwaltung der Netzansicht</summary>
        private Gui.Forms.INetzansichtOwner m_NetzansichtOwner;

        /// <summary>
        /// The picker actually read when coloring: either the designer's ctrlColorPicker1 or, in
        /// AutoCAD mode, the picker supplied by the view owner.
        /// </summary>
        private CtrlColorPicker colorPicker;

        private IContainer components;
        private Button cmdAnalysieren;
        private ListView lvSubnetze;
        private ColumnHeader colHatAuslass;
        private ColumnHeader colSubnetz;
        private Button btnSchliessen;
        private Button btnHilfe;
        private GroupBox groupBox1;
        private Label lblFarbe;
        private Button cmdSelect;
        private CtrlColorPicker ctrlColorPicker1;
        private Button cmdEinfaerben;
        private Button cmdDelete;
        private Button cmdUndoEinfaerben;
        private Button btnGeheZu;
        private ToolTip toolTip1;
        private ColumnHeader colHatVersickerungslement;
        
        #endregion

        #region contructor

        public FrmSubnetzAssistent(EvdaniaSystem evdaniaSystem)
        {
            // Must run first, because InstanceColorPicker and ConigureListeView work on controls
            // created here.
            InitializeComponent();

            extranSystem = evdaniaSystem;

            InstanceColorPicker();
            // Option: ist ein anderer Farbpicker
            colorPicker.Initialize(Color.Red);

            // Stays disabled until lvSubnetze_ItemChecked sees at least one checked row.
            groupBox1.Enabled = false;

            ConigureListeView();
        }

        #endregion

        #region control private methods

        /// <summary>
        /// In AutoCAD mode the owner's picker replaces the designer picker in groupBox1 and takes
        /// its bounds, location and tab index, so it sits in the same place; the designer picker is
        /// then hidden and disabled.
        /// </summary>
        private void InstanceColorPicker()
        {
            if (EditorManager.Manager.IsAcad)
            {
                // acad --> ctrlcolorpicker von acadController holen
                this.colorPicker = EditorManager.Manager.NetzansichtOwner.GetColorPicker();
                groupBox1.Controls.Remove(this.ctrlColorPicker1);
                groupBox1.Controls.Add(colorPicker);
                colorPicker.Bounds = this.ctrlColorPicker1.Bounds;
                colorPicker.Location = this.ctrlColorPicker1.Location;
                colorPicker.TabIndex = this.ctrlColorPicker1.TabIndex;
                this.ctrlColorPicker1.Visible = false;
                this.ctrlColorPicker1.Enabled = false;
            }
            else
            {
                this.colorPicker = this.ctrlColorPicker1;
            }
        }

        /// <summary>Listview konfigurieren</summary>
        private void ConigureListeView()
        {
            // Clear removes the designer's columns as well as the items, so the four columns added
            // below are the only ones, and Details replaces the designer's List view so subitems
            // are shown.
            lvSubnetze.Clear();
            lvSubnetze.FullRowSelect = true;
            lvSubnetze.View = View.Details;
            lvSubnetze.LabelEdit = false;
            lvSubnetze.AllowColumnReorder = true;
            lvSubnetze.CheckBoxes = true;
            lvSubnetze.FullRowSelect = true;
            lvSubnetze.GridLines = true;
            lvSubnetze.Sorting = System.Windows.Forms.SortOrder.Ascending;

            // Column indexes 0 to 3 match the label and the three subitems written in StartAnalyse
            // and the cases in the sorter's Compare; the first column carries the row label and
            // its check box.
            lvSubnetze.Columns.Add("", 90, HorizontalAlignment.Left);
            lvSubnetze.Columns.Add(Properties.Resources.SubnetzAssistKante, 70,
                HorizontalAlignment.Left);
            lvSubnetze.Columns.Add(Properties.Resources.SubnetzAssistHatAuslass, 100,
                HorizontalAlignment.Left);
            lvSubnetze.Columns.Add(Properties.Resources.SubnetzAssistHatVersickerungslement, 150,
                HorizontalAlignment.Left);
        }

        #endregion

        #region control events

        private void cmdAnalysieren_Click(object sender, EventArgs e)
        {
            StartAnalyse();
        }

        /// <summary>
        /// Public and also called after deleting. Rebuilds the whole list from a fresh split, so
        /// earlier check marks are lost. Errors are shown in a message box, and the cursor is
        /// restored in finally.
        /// </summary>
        public void StartAnalyse()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (m_subnetzvalidator==null)
                    m_subnetzvalidator=new SubNetzValidator(extranSystem);
    
                // Recomputes from the current system state, so after a deletion the list shows
                // only what remains of the network.
                m_subnetzvalidator.SplitInSubnetze();
    
                lvSubnetze.Items.Clear();

                for (int i = 0; i < m_subnetzvalidator.AnzahlSubnetze; i++)
                {
                    SubNetzHaltungList subnet = m_subnetzvalidator[i];
                    // The label is formatted with the zero-based index, so the first subnet is
                    // shown with 0.
                    ListViewItem lvi = new ListViewItem(String.Format(Properties.Resources.SubnetzAssistSubnetz,i));
                    // Every later action reads the edges from this Tag rather than from the
                    // validator.
                    lvi.Tag = subnet;
                    // Written as plain integer text because the sorter parses it back with
                    // Int32.Parse.
                    lvi.SubItems.Add(subnet.Count.ToString());
                    lvi.SubItems.Add(subnet.MitAuslass ? Properties.Resources.Ja : Properties.Resources.Nein);
                    lvi.SubItems.Add(subnet.MitVersickerungselement ? Properties.Resources.Ja : Properties.Resources.Nein);
                    lvSubnetze.Items.Add(lvi);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnSchliessen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.SubnetzePruefenAssistent);
        }

        private void cmdEinfaerben_Click(object sender, EventArgs e)
        {
            SetColorToSelected(colorPicker.Color);
        }

        /// <summary>Rücksetzen der Elemente der markierten Sbunetze</summary>
        private void cmdUndoEinfaerben_Click(object sender, EventArgs e)
        {
            if (EditorManager.Manager.IsAcad)
            {
                // A null color makes SetColorToSelected reset the colors instead of applying one.
                SetColorToSelected(null);
            }
            else
            {
                SetColorToSelected(null);
            }
        }

        /// <summary>Einfärben der Elemente der markierten Sbunetze</summary>
        private void SetColorToSelected(Color? color)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Dictionary<ModellObjektDO, EvdaniaColor> liste = new Dictionary<ModellObjektDO, EvdaniaColor>();
                foreach (ListViewItem lvi in lvSubnetze.Items)
                {
                    if (lvi.Checked)
                    {
                        foreach (KanteDO haltung in (SubNetzHaltungList)lvi.Tag)
                        {
                            // Dictionary.Add throws on a duplicate key, so an edge that is already
                            // present is skipped.
                            if (!liste.ContainsKey(haltung))
                                liste.Add(haltung, color == null ? null : new EvdaniaColor((Color)color));
                        }
                    }
                }
                if (liste.Count > 0)
                {
                    if (color == null )
                        netzansicht.ResetColor(liste.Keys.ToList<ModellObjektDO>());
                    else
                        netzansicht.Einfaerben(liste);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike coloring, the edge list here is passed on without removing duplicates.
        /// </summary>
        private void cmdSelect_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                List<ModellObjektDO> liste =new List<ModellObjektDO >();
                
                foreach (ListViewItem lvi in lvSubnetze.Items)
                {
                    if (lvi.Checked)
                    {
                        foreach (KanteDO haltung in (SubNetzHaltungList)lvi.Tag)
                        {
                                liste.Add(haltung);
                        }
                    }
                }
                if (liste.Count > 0)
                    netzansicht.SelectElements(liste, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void lvSubnetze_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Counts all checked rows, not only the one that changed. For example, unchecking the
            // last checked row gives 0 and disables the action group.
            int anzahl = lvSubnetze.Items.Cast<ListViewItem>().Where(n => n.Checked).Count();
            groupBox1.Enabled = anzahl > 0;
        }

        /// <summary>
        /// After a Yes answer, collects every edge of the checked subnets, its upper and lower
        /// nodes together with their outer-area refs, and the inflow, area, treatment, catchment
        /// and parcel objects referenced by the edge. Everything is deleted in one DeleteRange
        /// call, and then the list is rebuilt.
        /// </summary>
        private void cmdDelete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.SubnetzeLoeschen, Text,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            Cursor = Cursors.WaitCursor;

            List<BusinessEntity> listEl = new List<BusinessEntity>();

            // Hilfsfkt. für einen Knoten wird überprüft was AuftragenFo lösche sollte
            void AddKnotenListrefs(KnotenDO knoten)
            {
                // Only AussengebietDO entries of a node's refs are added; all other refs are
                // ignored.
                foreach (BusinessEntity be in knoten.ListRefs)
                {
                    if (be is AussengebietDO )
                    {
                        listEl.Add(be);
                    }
                }
            }

            foreach (ListViewItem lvi in lvSubnetze.Items)
            {
                if (lvi.Checked)
                {
                    foreach (KanteDO haltung in (SubNetzHaltungList)lvi.Tag)
                    {
                        listEl.Add(haltung);
                        // The Contains check adds a shared node, and scans its refs, only once.
                        // For edges A–B and B–C, node B is added by the first edge and skipped for
                        // the second.
                        if (haltung.SchachtObenRef!=null && !listEl.Contains(haltung.SchachtObenRef))
                        {
                            listEl.Add(haltung.SchachtObenRef);
                            AddKnotenListrefs(haltung.SchachtObenRef); // ehemalige Einleiter
                        }
                        if (haltung.SchachtUntenRef != null && !listEl.Contains(haltung.SchachtUntenRef))
                        {
                            listEl.Add(haltung.SchachtUntenRef);
                            AddKnotenListrefs(haltung.SchachtUntenRef); // ehemalige Einleiter
                        }
                        foreach (BusinessEntity be in haltung.ListRefs)
                        {
                            if (be is EinzeleinleiterDO || be is FlaecheDO || be is RegenwasserbehandlungDO
                                || be is GipsEinzugsflaecheDO || be is FlurstueckDO)
                            {
                                listEl.Add(be);
                            }
                        }
                    }
                }
            }
            if (listEl.Count > 0)
            {
                // A single call with the whole collected list rather than one call per object.
                extranSystem.DeleteRange(listEl);
            }

            // neue Analyse nach dem Lösche
            StartAnalyse();

            Cursor = Cursors.Default;
        }

        /// <summary>Liste sortieren</summary>
        private void lvSubnetze_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Turning the built-in sorting off keeps the ListView from reordering the items by
            // label when they are added back below.
            lvSubnetze.Sorting = SortOrder.None;

            // Copy all the the items from the ListView to the array.
            ListViewItem[] items = new ListViewItem[lvSubnetze.Items.Count];
            lvSubnetze.Items.CopyTo(items, 0);
            // Cache the sort order in the Tag property of the column
            // header.
            SortOrder sortingOrder = SortOrder.Ascending;

            // The last order used for each column is kept in that column header's Tag. The first
            // click finds no Tag, starts from Ascending and flips it, so it sorts Descending; the
            // next click sorts Ascending.
            if (lvSubnetze.Columns[e.Column].Tag is SortOrder)
                sortingOrder=(SortOrder)(lvSubnetze.Columns[e.Column].Tag);

            if (sortingOrder == SortOrder.Ascending)
                sortingOrder = SortOrder.Descending;
            else
                sortingOrder = SortOrder.Ascending;

            lvSubnetze.Columns[e.Column].Tag = sortingOrder;

            Array.Sort(items, new FrmSubnetzAssistent_ListViewSorter(e.Column, sortingOrder));
            // Clear the ListView and add the sorted items.
            lvSubnetze.Items.Clear();
            // The handler is detached while rows are added back, so re-adding checked items does
            // not run it for each one; it is attached again right after.
            lvSubnetze.ItemChecked -= new ItemCheckedEventHandler(lvSubnetze_ItemChecked);
            lvSubnetze.Items.AddRange(items);
            lvSubnetze.ItemChecked += new ItemCheckedEventHandler(lvSubnetze_ItemChecked);

            // For the check-box column with no row checked, the comparer returns 0 for every pair,
            // so the built-in label sort is switched back on in the chosen order.
            if (e.Column == 0)
            {
                int anzahl = lvSubnetze.Items.Cast<ListViewItem>().Where(n => n.Checked).Count();
                if (anzahl == 0)
                    lvSubnetze.Sorting = sortingOrder;
            }
        }

        private void FrmSubnetzAssistent_Activated(object sender, EventArgs e)
        {
            if (netzansicht!=null)
                netzansicht.CurrentForm=this;

        }

        private void FrmSubnetzAssistent_Load(object sender, EventArgs e)
        {
            if (netzansicht != null)
                netzansicht.CurrentForm = this;
        }

        /// <summary>
        /// Registers this form with the view as soon as it is assigned; Load repeats the
        /// registration in case the view was set earlier.
        /// </summary>
        public INetzansichtEinfaerben Netzansicht
        {
            set
            {
                netzansicht = value;
                if (netzansicht != null)
                {
                    netzansicht.CurrentForm = this;
                }
            }
        }

        /// <summary>
        /// Does nothing without an owner. Collects the names of the edges of all checked rows and
        /// lets the owner zoom to them.
        /// </summary>
        private void btnGeheZu_Click(object sender, EventArgs e)
        {
            if (m_NetzansichtOwner==null)
                return;

            List<string> liste = new List<string>();
            foreach (ListViewItem lvi in lvSubnetze.Items)
            {
                if (lvi.Checked)
                    foreach (KanteDO haltung in (SubNetzHaltungList)lvi.Tag)
                        liste.Add(haltung.Name);
            }
            m_NetzansichtOwner.ZoomToKanten(liste);
        }

        /// <summary>Owner der Netzansicht setzen</summary>
        /// <param name="value">Netzansicht Owner</param>
        public INetzansichtOwner NetzansichtOwner
        {
            // The zoom button is shown only while an owner is set.
            set
            {
                m_NetzansichtOwner = value;
                btnGeheZu.Visible = m_NetzansichtOwner != null;
            }
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The columns and List view set here are replaced later by ConigureListeView in the
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSubnetzAssistent));
            this.cmdAnalysieren = new System.Windows.Forms.Button();
            this.lvSubnetze = new System.Windows.Forms.ListView();
            this.colSubnetz = new System.Windows.Forms.ColumnHeader();
            this.colHatAuslass = new System.Windows.Forms.ColumnHeader();
            this.colHatVersickerungslement = new System.Windows.Forms.ColumnHeader();
            this.btnSchliessen = new System.Windows.Forms.Button();
            this.btnHilfe = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnGeheZu = new System.Windows.Forms.Button();
            this.cmdUndoEinfaerben = new System.Windows.Forms.Button();
            this.lblFarbe = new System.Windows.Forms.Label();
            this.cmdSelect = new System.Windows.Forms.Button();
            this.ctrlColorPicker1 = new Evdania.Gui.Controls.CtrlColorPicker();
            this.cmdEinfaerben = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdAnalysieren
            // 
            resources.ApplyResources(this.cmdAnalysieren, "cmdAnalysieren");
            this.cmdAnalysieren.Name = "cmdAnalysieren";
            this.cmdAnalysieren.UseVisualStyleBackColor = true;
            this.cmdAnalysieren.Click += new System.EventHandler(this.cmdAnalysieren_Click);
            // 
            // lvSubnetze
            // 
            this.lvSubnetze.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSubnetz,
            this.colHatAuslass,
            this.colHatVersickerungslement});
            this.lvSubnetze.HideSelection = false;
            resources.ApplyResources(this.lvSubnetze, "lvSubnetze");
            this.lvSubnetze.Name = "lvSubnetze";
            this.lvSubnetze.UseCompatibleStateImageBehavior = false;
            this.lvSubnetze.View = System.Windows.Forms.View.List;
            this.lvSubnetze.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvSubnetze_ColumnClick);
            this.lvSubnetze.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvSubnetze_ItemChecked);
            // 
            // colSubnetz
            // 
            resources.ApplyResources(this.colSubnetz, "colSubnetz");
            // 
            // colHatAuslass
            // 
            resources.ApplyResources(this.colHatAuslass, "colHatAuslass");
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnGeheZu);
            this.groupBox1.Controls.Add(this.cmdUndoEinfaerben);
            this.groupBox1.Controls.Add(this.lblFarbe);
            this.groupBox1.Controls.Add(this.cmdSelect);
            this.groupBox1.Controls.Add(this.ctrlColorPicker1);
            this.groupBox1.Controls.Add(this.cmdEinfaerben);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnGeheZu
            // 
            resources.ApplyResources(this.btnGeheZu, "btnGeheZu");
            this.btnGeheZu.Name = "btnGeheZu";
            this.toolTip1.SetToolTip(this.btnGeheZu, resources.GetString("btnGeheZu.ToolTip"));
            this.btnGeheZu.UseVisualStyleBackColor = true;
            this.btnGeheZu.Click += new System.EventHandler(this.btnGeheZu_Click);
            // 
            // cmdUndoEinfaerben
            // 
            resources.ApplyResources(this.cmdUndoEinfaerben, "cmdUndoEinfaerben");
            this.cmdUndoEinfaerben.Name = "cmdUndoEinfaerben";
            this.cmdUndoEinfaerben.UseVisualStyleBackColor = true;
            this.cmdUndoEinfaerben.Click += new System.EventHandler(this.cmdUndoEinfaerben_Click);
            // 
            // lblFarbe
            // 
            resources.ApplyResources(this.lblFarbe, "lblFarbe");
            this.lblFarbe.Name = "lblFarbe";
            // 
            // cmdSelect
            // 
            resources.ApplyResources(this.cmdSelect, "cmdSelect");
            this.cmdSelect.Name = "cmdSelect";
            this.cmdSelect.UseVisualStyleBackColor = true;
            this.cmdSelect.Click += new System.EventHandler(this.cmdSelect_Click);
            // 
            // ctrlColorPicker1
            // 
            this.ctrlColorPicker1.ByLayer = false;
            this.ctrlColorPicker1.Color = System.Drawing.Color.Black;
            this.ctrlColorPicker1.ColorIndex = -1;
            resources.ApplyResources(this.ctrlColorPicker1, "ctrlColorPicker1");
            this.ctrlColorPicker1.Name = "ctrlColorPicker1";
            // 
            // cmdEinfaerben
            // 
            resources.ApplyResources(this.cmdEinfaerben, "cmdEinfaerben");
            this.cmdEinfaerben.Name = "cmdEinfaerben";
            this.cmdEinfaerben.UseVisualStyleBackColor = true;
            this.cmdEinfaerben.Click += new System.EventHandler(this.cmdEinfaerben_Click);
            // 
            // cmdDelete
            // 
            resources.ApplyResources(this.cmdDelete, "cmdDelete");
            this.cmdDelete.Name = "cmdDelete";
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // FrmSubnetzAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.cmdDelete);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSchliessen);
            this.Controls.Add(this.btnHilfe);
            this.Controls.Add(this.lvSubnetze);
            this.Controls.Add(this.cmdAnalysieren);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmSubnetzAssistent";
            this.Load += new System.EventHandler(this.FrmSubnetzAssistent_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }  // class

    #region helpclass

    /// <summary>Comparer-Klasse für Sortierung</summary>
    class FrmSubnetzAssistent_ListViewSorter : System.Collections.IComparer
    {
        /// <summary>
        /// The sort direction applied to the comparison result at the end of Compare.
        /// </summary>
        private SortOrder order;
        private int column;

        public FrmSubnetzAssistent_ListViewSorter(int iColumn, SortOrder theOrder)
        {
            order = theOrder;
            column = iColumn;
        }

        /// <summary>
        /// Computes an ascending result for the column and negates it for Descending; any column
        /// other than 0 to 3 compares as equal.
        /// </summary>
        public int Compare(object x, object y)
        {
            int returnVal = 0;

            ListViewItem itemX = x as ListViewItem;
            ListViewItem itemY = y as ListViewItem;

            switch (column)
            {
                case 0:
                    // Checked rows come before unchecked ones in ascending order; for example,
                    // Descending puts unchecked rows first.
                    if (itemX.Checked == itemY.Checked)
                        returnVal = 0;
                    else if (itemX.Checked)
                        returnVal = -1;
                    else
                        returnVal = 1;
                    break;
                case 1:
                    // A numeric comparison, so a count of 9 comes before 10, which a text
                    // comparison would not do.
                    int countX = Int32.Parse(itemX.SubItems[1].Text);
                    int countY=Int32.Parse(itemY.SubItems[1].Text);
                    if (countX > countY) 
                        returnVal= 1;
                    else if (countX<countY)
                        returnVal = -1;
                    else
                        returnVal = 0;
                    break;

                case 2:
                    // The string comparison is negated, so Ascending puts the yes/no texts in
                    // reverse text order.
                    returnVal = -String.Compare(itemX.SubItems[2].Text, itemY.SubItems[2].Text);
                    break;

                case 3:
                    returnVal = -String.Compare(itemX.SubItems[3].Text, itemY.SubItems[3].Text);
                    break;
            }

            if (order == SortOrder.Ascending)
                return returnVal;
            else
                return -returnVal;
        }
    }

    #endregion

} // namespace
