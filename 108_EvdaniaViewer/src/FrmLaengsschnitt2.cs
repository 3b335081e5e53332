/*
 * Builds an ordered chain of diagram links between a start node and an end node picked from the
 * nodes of a GoView diagram. The user then shows that chain with UcShowLaengsschnitt. Picking
 * either node searches the paths between them and keeps the one with the fewest links as the
 * shared lists listeKanten and listeKnoten. Those links are listed and highlighted in the view.
 * The two side lists offer the other links at the start and end nodes, which the user can prepend
 * or append. The first or last link can be removed. doPfadNeuSuchen is cleared while these
 * handlers move the combo boxes themselves, so their manual edits are not overwritten by a new
 * search.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Evdania.Gui.Controls;
using Evdania.Viewer.Properties;

using Northwoods.Go;

namespace Evdania.Viewer
{
    public class FrmLaengsschnitt2 : FrmStandardFensterBasis
    {
        #region private Variablen

        /// <summary>
        /// Diagram view given to the constructor; its Document is searched for nodes and links by
        /// name, and its Selection feeds the pick buttons and shows the highlighted links.
        /// </summary>
        private GoView netzansicht;
        /// <summary>
        /// While true, any change in either node combo box discards the current chain and runs a
        /// fresh path search. The add and remove handlers set it false before changing combo
        /// selections themselves and set it back to true afterwards.
        /// </summary>
        private bool doPfadNeuSuchen;


        /// <summary>
        /// Link names of the current chain, ordered from the start node to the end node.
        /// lstKantenSelected mirrors this list and the diagram highlights it.
        /// </summary>
        private List<string> listeKanten = new List<string>();
        /// <summary>
        /// Node names along the current chain in the same order as listeKanten. The add and remove
        /// handlers edit it together with listeKanten.
        /// </summary>
        private List<string> listeKnoten = new List<string>();

        #endregion

        #region Designer Variablen

        private System.ComponentModel.IContainer components;
        private Label label1;
        private ComboBox cbStartknoten;
        private Button btnSelect1;
        private Label label2;
        private ComboBox cbEndknoten;
        private Button btnSelect2;
        private Button btnShow;
        private Button btnHelp;
        private Button btnAbort;
        private ToolTip toolTip1;
        private ListBox lstKantenSelected;
        private Label lblKantenSel;
        private ToolStripStatusLabel lblDateiname;
        private StatusStrip statusStrip1;
        private Label lblKantenO;
        private ListBox lstKantenOben;
        private Label lblKantenU;
        private ListBox lstKantenUnten;
        private Button btnSelectKanteO;
        private Button btnSelectKanteU;
        private Button btnEintragEntfernen;
        private Label lblMaximum;

        #endregion

        #region private Eigenschaften
        /// <summary>
        /// Resolves the selected start name to its node in the document on every read. It yields
        /// null when nothing is selected or no node has that name.
        /// </summary>
        private DiagramNode AktuellerStartknoten
        {
            get
            {
                DiagramNode knoten = null;

                if (cbStartknoten.SelectedItem != null)
                {
                    knoten = DiagramNode.FindNode(cbStartknoten.SelectedItem.ToString(), netzansicht.Document);
                }

                if (knoten != null)
                {
                    return knoten;
                }
                return null;
            }
        }

        /// <summary>
        /// Same lookup for the end combo box, with the same null cases.
        /// </summary>
        private DiagramNode AktuellerEndknoten
        {
            get
            {
                DiagramNode knoten = null;

                if (cbEndknoten.SelectedItem != null) 
                {
                    knoten = DiagramNode.FindNode(cbEndknoten.SelectedItem.ToString(), netzansicht.Document);
                }

                if (knoten != null)
                {
                    return knoten;
                }
                return null;
            }
        }
        #endregion

        #region Construction and Destruction      
        /// <summary>
        /// Anzeige der Längsschnitte
        /// </summary>
        /// <param name="ansicht">Anzeige des Netzes</param>
        public FrmLaengsschnitt2(GoView ansicht) : base()
        {
            // Creates the controls, which the combo-box filling below depends on.
            InitializeComponent();

            netzansicht = ansicht;

            // Dropdown-Listen füllen
            foreach (GoObject goObject in netzansicht.Document)
            {
                // Only DiagramNode objects are listed, and both combo boxes get the same names.
                // Both boxes are Sorted, so they show names alphabetically whatever the document
                // order.
                if (goObject is DiagramNode)
                {
                    DiagramNode knoten = goObject as DiagramNode;
                    cbStartknoten.Items.Add(knoten.Name);
                    cbEndknoten.Items.Add(knoten.Name);
                }
            }
            // Starts with an empty view selection; SelectInDiagram later reads whatever the user
            // selects in the view.
            netzansicht.Selection.Clear();

            lblDateiname.Text = Program.MainForm.aktuelleDatenbank.Basename;
            
            // Path search is enabled only from here on; adding items above does not change either
            // combo selection.
            doPfadNeuSuchen = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Both node combo boxes route SelectionChangeCommitted and SelectedIndexChanged to the
        /// same handler, so one user pick can run the path search twice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLaengsschnitt2));
            this.label1 = new Label();
            this.cbStartknoten = new ComboBox();
            this.btnSelect1 = new Button();
            this.label2 = new Label();
            this.cbEndknoten = new ComboBox();
            this.btnSelect2 = new Button();
            this.btnShow = new Button();
            this.btnHelp = new Button();
            this.btnAbort = new Button();
            this.toolTip1 = new ToolTip(this.components);
            this.btnSelectKanteO = new Button();
            this.btnSelectKanteU = new Button();
            this.btnEintragEntfernen = new Button();
            this.lstKantenSelected = new ListBox();
            this.lstKantenOben = new ListBox();
            this.lstKantenUnten = new ListBox();
            this.lblKantenSel = new Label();
            this.lblDateiname = new ToolStripStatusLabel();
            this.statusStrip1 = new StatusStrip();
            this.lblKantenO = new Label();
            this.lblKantenU = new Label();
            this.lblMaximum = new Label();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbStartknoten
            // 
            this.cbStartknoten.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cbStartknoten.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbStartknoten.FormattingEnabled = true;
            resources.ApplyResources(this.cbStartknoten, "cbStartknoten");
            this.cbStartknoten.Name = "cbStartknoten";
            this.cbStartknoten.Sorted = true;
            this.cbStartknoten.SelectionChangeCommitted += new EventHandler(this.knoten_SelectedIndexChanged);
            this.cbStartknoten.SelectedIndexChanged += new EventHandler(this.knoten_SelectedIndexChanged);
            this.cbStartknoten.DropDownClosed += new EventHandler(this.knoten_DropDownClosed);
            this.cbStartknoten.DropDown += new EventHandler(this.knoten_DropDown);
            // 
            // btnSelect1
            // 
            resources.ApplyResources(this.btnSelect1, "btnSelect1");
            this.btnSelect1.Name = "btnSelect1";
            this.toolTip1.SetToolTip(this.btnSelect1, resources.GetString("btnSelect1.ToolTip"));
            this.btnSelect1.UseVisualStyleBackColor = true;
            this.btnSelect1.Click += new EventHandler(this.btnSelect1_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbEndknoten
            // 
            this.cbEndknoten.AutoCompleteMode = AutoCompleteMode.Suggest;
            this.cbEndknoten.AutoCompleteSource = AutoCompleteSource.ListItems;
            this.cbEndknoten.FormattingEnabled = true;
            resources.ApplyResources(this.cbEndknoten, "cbEndknoten");
            this.cbEndknoten.Name = "cbEndknoten";
            this.cbEndknoten.Sorted = true;
            this.cbEndknoten.SelectionChangeCommitted += new EventHandler(this.knoten_SelectedIndexChanged);
            this.cbEndknoten.SelectedIndexChanged += new EventHandler(this.knoten_SelectedIndexChanged);
            this.cbEndknoten.DropDownClosed += new EventHandler(this.knoten_DropDownClosed);
            this.cbEndknoten.DropDown += new EventHandler(this.knoten_DropDown);
            // 
            // btnSelect2
            // 
            resources.ApplyResources(this.btnSelect2, "btnSelect2");
            this.btnSelect2.Name = "btnSelect2";
            this.toolTip1.SetToolTip(this.btnSelect2, resources.GetString("btnSelect2.ToolTip"));
            this.btnSelect2.UseVisualStyleBackColor = true;
            this.btnSelect2.Click += new EventHandler(this.btnSelect2_Click);
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new EventHandler(this.btnShow_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new EventHandler(this.btnAbort_Click);
            // 
            // btnSelectKanteO
            // 
            resources.ApplyResources(this.btnSelectKanteO, "btnSelectKanteO");
            this.btnSelectKanteO.Name = "btnSelectKanteO";
            this.toolTip1.SetToolTip(this.btnSelectKanteO, resources.GetString("btnSelectKanteO.ToolTip"));
            this.btnSelectKanteO.UseVisualStyleBackColor = true;
            this.btnSelectKanteO.Click += new EventHandler(this.btnSelectKanteO_Click);
            // 
            // btnSelectKanteU
            // 
            resources.ApplyResources(this.btnSelectKanteU, "btnSelectKanteU");
            this.btnSelectKanteU.Name = "btnSelectKanteU";
            this.toolTip1.SetToolTip(this.btnSelectKanteU, resources.GetString("btnSelectKanteU.ToolTip"));
            this.btnSelectKanteU.UseVisualStyleBackColor = true;
            this.btnSelectKanteU.Click += new EventHandler(this.btnSelectKanteU_Click);
            // 
            // btnEintragEntfernen
            // 
            resources.ApplyResources(this.btnEintragEntfernen, "btnEintragEntfernen");
            this.btnEintragEntfernen.Name = "btnEintragEntfernen";
            this.toolTip1.SetToolTip(this.btnEintragEntfernen, resources.GetString("btnEintragEntfernen.ToolTip"));
            this.btnEintragEntfernen.UseVisualStyleBackColor = true;
            this.btnEintragEntfernen.Click += new EventHandler(this.btnEintragEntfernen_Click);
            // 
            // lstKantenSelected
            // 
            this.lstKantenSelected.FormattingEnabled = true;
            resources.ApplyResources(this.lstKantenSelected, "lstKantenSelected");
            this.lstKantenSelected.Name = "lstKantenSelected";
            this.toolTip1.SetToolTip(this.lstKantenSelected, resources.GetString("lstKantenSelected.ToolTip"));
            this.lstKantenSelected.SelectedIndexChanged += new EventHandler(this.lstKantenSelected_SelectedIndexChanged);
            // 
            // lstKantenOben
            // 
            this.lstKantenOben.FormattingEnabled = true;
            resources.ApplyResources(this.lstKantenOben, "lstKantenOben");
            this.lstKantenOben.Name = "lstKantenOben";
            this.toolTip1.SetToolTip(this.lstKantenOben, resources.GetString("lstKantenOben.ToolTip"));
            this.lstKantenOben.DoubleClick += new EventHandler(this.lstKantenOben_DoubleClick);
            // 
            // lstKantenUnten
            // 
            this.lstKantenUnten.FormattingEnabled = true;
            resources.ApplyResources(this.lstKantenUnten, "lstKantenUnten");
            this.lstKantenUnten.Name = "lstKantenUnten";
            this.toolTip1.SetToolTip(this.lstKantenUnten, resources.GetString("lstKantenUnten.ToolTip"));
            this.lstKantenUnten.DoubleClick += new EventHandler(this.lstKantenUnten_DoubleClick);
            // 
            // lblKantenSel
            // 
            resources.ApplyResources(this.lblKantenSel, "lblKantenSel");
            this.lblKantenSel.Name = "lblKantenSel";
            // 
            // lblDateiname
            // 
            this.lblDateiname.Name = "lblDateiname";
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.lblDateiname});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblKantenO
            // 
            resources.ApplyResources(this.lblKantenO, "lblKantenO");
            this.lblKantenO.Name = "lblKantenO";
            // 
            // lblKantenU
            // 
            resources.ApplyResources(this.lblKantenU, "lblKantenU");
            this.lblKantenU.Name = "lblKantenU";
            // 
            // lblMaximum
            // 
            this.lblMaximum.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.lblMaximum, "lblMaximum");
            this.lblMaximum.Name = "lblMaximum";
            // 
            // FrmLaengsschnitt2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblMaximum);
            this.Controls.Add(this.btnEintragEntfernen);
            this.Controls.Add(this.btnSelectKanteU);
            this.Controls.Add(this.btnSelectKanteO);
            this.Controls.Add(this.lblKantenU);
            this.Controls.Add(this.lstKantenUnten);
            this.Controls.Add(this.lblKantenO);
            this.Controls.Add(this.lstKantenOben);
            this.Controls.Add(this.lblKantenSel);
            this.Controls.Add(this.lstKantenSelected);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnSelect2);
            this.Controls.Add(this.cbEndknoten);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSelect1);
            this.Controls.Add(this.cbStartknoten);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmLaengsschnitt2";
            this.Load += new EventHandler(this.FrmLaengsschnitt2_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmLaengsschnitt_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region private Methoden

        private void FrmLaengsschnitt2_Load(object sender, EventArgs e)
        {
            // Making the main form the owner keeps this dialog above it and ties it to the main
            // form's lifetime.
            Owner = Program.MainForm;
        }

        /// <summary>
        /// Closes the form when there is no open database, and warns when the chain is empty.
        /// Otherwise it hands the node and link lists to UcShowLaengsschnitt and places it on a tab
        /// page. An InvalidOperationException from that step also closes the form.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            if (Program.MainForm.aktuelleDatenbank.DB == null || !Program.MainForm.aktuelleDatenbank.DB.IsOpen)
            {
                Close();
                return;
            }

            if (listeKanten.Count == 0)
            {
                MessageBox.Show(Resources.KeineLaengsschnittauswahl, Text);
                return;
            }
            try
            {
                UcShowLaengsschnitt c = new UcShowLaengsschnitt(listeKnoten, listeKanten);
                c.PlaceOnTabPage();
            }
            catch (InvalidOperationException)
            {
                Close();
            }
        }

        /// <summary>
        /// Takes the first DiagramNode in the view selection and selects its name in the given
        /// combo box. If the name is missing, IndexOf gives -1, which clears the selection. The
        /// index change runs knoten_SelectedIndexChanged and so a new path search.
        /// </summary>
        private void SelectInDiagram(ComboBox cb)
        {
            foreach (GoObject selected in netzansicht.Selection)
            {
                if (selected is DiagramNode)
                {
                    DiagramNode knoten = selected as DiagramNode;
                    cb.SelectedIndex = cb.Items.IndexOf(knoten.Name);
                    break;
                }
            }
        }

        private void btnSelect2_Click(object sender, EventArgs e)
        {
            SelectInDiagram(cbEndknoten);
        }

        private void btnSelect1_Click(object sender, EventArgs e)
        {
            SelectInDiagram(cbStartknoten);
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help topic for this dialog from the application help file.
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow,
                          Resources.HelpFile,
                          HelpNavigator.TopicId,
                          EvdaniaHelpTopicId_HEViewer.LaengsschnitteDefinieren);
        }


        /// <summary>
        /// Rebuilds the chain when doPfadNeuSuchen is set. It then always refills both side lists
        /// and highlights listeKanten, so programmatic combo changes still refresh the display.
        /// </summary>
        private void knoten_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (doPfadNeuSuchen)
            {
                // Un-highlights the old chain while its names are still in listeKanten; after
                // Clear below they would be lost.
                DiagramLink.DeSelectList(listeKanten, netzansicht);

                listeKanten.Clear();
                listeKnoten.Clear();
                lstKantenSelected.Items.Clear();
                List<Netzpfad> paths = null;
                bool toVeryLong = false;
                lblMaximum.Visible = false;

                if (AktuellerStartknoten != null && AktuellerEndknoten != null)
                {
                    // Searches only when both ends resolve to nodes. It returns the found paths
                    // and a flag for a search that grew too long through the ref arguments.
                    DiagramNode.GetListPaths(AktuellerStartknoten, AktuellerEndknoten, false, null, null, null, ref paths, ref toVeryLong);
                }
                if (paths != null && paths.Count > 0)
                {
                    // Keeps the path with the fewest links. The strict comparison keeps the
                    // earliest of equal length: for paths with 4, 2 and 2 links the second wins.
                    // Only paths with fewer than 999 links can be chosen.
                    int nk = 999;
                    foreach (Netzpfad path in paths)
                    {
                        if (path.listeKanten.Count < nk)
                        {
                            nk = path.listeKanten.Count;
                            // The chosen path's own list objects become the form's lists, so later
                            // Insert, Add and Remove calls work on them.
                            listeKanten = path.listeKanten;
                            listeKnoten = path.listeKnoten;
                        }
                    }
                    lstKantenSelected.Items.AddRange(listeKanten.ToArray());
                }
                else
                {
                    // With no path, the red warning appears only when the search reported that it
                    // grew too long.
                    lblMaximum.Visible = toVeryLong;
                    listeKanten.Clear();
                    listeKnoten.Clear();
                }
            }

            // Kanten anhängen:
            FillUnselectedKantenStartknoten();

            // Both side lists depend on the current ends of listeKanten, so they are rebuilt after
            // every chain change.
            FillUnselectedKantenEndknoten();

            DiagramLink.SelectList(listeKanten, netzansicht);
        }

        /// <summary>
        /// Lists the start node's links other than the chain's first link. With an empty chain,
        /// null is passed as the link to leave out.
        /// </summary>
        private void FillUnselectedKantenStartknoten()
        {
            List<string> kanten = null;
            DiagramLink aktuellerKnoten = null;
            lstKantenOben.Items.Clear();
            if (listeKanten.Count >  0)
            {
                aktuellerKnoten= DiagramLink.FindLink(listeKanten[0], netzansicht.Document);
            }
            kanten = DiagramNode.GetAlleAnderenKanten(AktuellerStartknoten, aktuellerKnoten);
            if (kanten != null && kanten.Count > 0)
            {
                lstKantenOben.Items.AddRange(kanten.ToArray());
            }
        }
        /// <summary>
        /// Mirrors the start-side fill for the end node, using the chain's last link.
        /// </summary>
        private void FillUnselectedKantenEndknoten()
        {
            List<string> kanten = null;
            DiagramLink aktuellerKnoten = null;
            lstKantenUnten.Items.Clear();
            if (listeKanten.Count > 0)
            {
                aktuellerKnoten = DiagramLink.FindLink(listeKanten[listeKanten.Count - 1], netzansicht.Document);
            }
            kanten = DiagramNode.GetAlleAnderenKanten(AktuellerEndknoten, aktuellerKnoten);
            if (kanten != null && kanten.Count > 0)
            {
                lstKantenUnten.Items.AddRange(kanten.ToArray());
            }
        }
        
        private void FrmLaengsschnitt_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the chain's highlighting so it does not stay in the view after the dialog
            // closes.
            DiagramLink.DeSelectList(listeKanten, netzansicht);
        }
        /// <summary>
        /// Prepends the chosen start-side link. For a link A→B with the current start A, endknoten
        /// becomes A (the current start) and startknoten becomes B (the new far node). With the
        /// current start B, the swap below gives the same roles.
        /// </summary>
        private void btnSelectKanteO_Click(object sender, EventArgs e)
        {
            if (lstKantenOben.SelectedItem == null)
            {
                return;
            }
            DiagramLink aktuellerKnoten = DiagramLink.FindLink(lstKantenOben.SelectedItem.ToString(), netzansicht.Document);
            if (aktuellerKnoten != null)
            {
                // The end combo box is moved only when there is no end node or the chain is still
                // empty.
                bool setEndknoten = AktuellerEndknoten == null || lstKantenSelected.Items.Count == 0;
                bool kanteAnhängen = (lstKantenSelected.Items.Count > 0);
                DiagramNode endknoten = (aktuellerKnoten.FromNode as DiagramNode);
                DiagramNode startknoten = (aktuellerKnoten.ToNode as DiagramNode);
                if (aktuellerKnoten.FromNode != AktuellerStartknoten)
                {
                    endknoten = (aktuellerKnoten.ToNode as DiagramNode);
                    startknoten = (aktuellerKnoten.FromNode as DiagramNode);
                }
                if (listeKanten != null)
                {
                    listeKanten.Insert(0, aktuellerKnoten.Name);
                }
                if (listeKnoten != null)
                {
                    // With a non-empty chain [A,C], adding link B→A inserts B in front, giving
                    // [B,A,C], and start becomes B. With an empty chain and start A, link A→B
                    // gives [A,B], and only the end combo box moves to B.
                    if (kanteAnhängen)
                    {
                        listeKnoten.Insert(0, startknoten.Name);
                        if (setEndknoten)
                        {
                            listeKnoten.Add(endknoten.Name);
                        }
                    }
                    else
                    {
                        listeKnoten.Insert(0, endknoten.Name);
                        if (setEndknoten)
                        {
                            listeKnoten.Add(startknoten.Name);
                        }
                    }
                }
                lstKantenSelected.Items.Clear();
                lstKantenSelected.Items.AddRange(listeKanten.ToArray());
                lstKantenSelected.SelectedIndex = lstKantenSelected.Items.IndexOf(aktuellerKnoten.Name);
                // Combo changes below only refresh side lists and highlighting; no search replaces
                // the chain just edited.
                doPfadNeuSuchen = false;
                if (kanteAnhängen) 
                {
                    cbStartknoten.SelectedIndex = cbStartknoten.Items.IndexOf(listeKnoten[0]);
                }
                if (setEndknoten)
                {
                    cbEndknoten.SelectedIndex = cbEndknoten.Items.IndexOf(listeKnoten[listeKnoten.Count - 1]);
                }
                doPfadNeuSuchen = true;
                if (lstKantenOben.Items.Count > 0)
                {
                    // Preselects the first remaining side-list entry so repeated clicks keep
                    // extending the chain.
                    lstKantenOben.SelectedIndex = 0;
                }
            }
        }

        private void lstKantenOben_DoubleClick(object sender, EventArgs e)
        {
            btnSelectKanteO_Click(sender, e);
        }

        /// <summary>
        /// Appends the chosen end-side link. After the swap test, endknoten is the link's node away
        /// from the current end and startknoten the current end. With an empty chain and end E,
        /// link E–F gives nodes [F,E], and the start combo box moves to F.
        /// </summary>
        private void btnSelectKanteU_Click(object sender, EventArgs e)
        {
            if (lstKantenUnten.SelectedItem == null)
            {
                return;
            }

            DiagramLink aktuellerKnoten = DiagramLink.FindLink(lstKantenUnten.SelectedItem.ToString(), netzansicht.Document);
            if (aktuellerKnoten != null)
            {
                bool setStartknoten = AktuellerStartknoten == null || lstKantenSelected.Items.Count == 0;
                bool kanteAnhängen = (lstKantenSelected.Items.Count > 0);
                DiagramNode endknoten = (aktuellerKnoten.FromNode as DiagramNode);
                DiagramNode startknoten = (aktuellerKnoten.ToNode as DiagramNode);
                if (aktuellerKnoten.ToNode != AktuellerEndknoten)
                {
                    endknoten = (aktuellerKnoten.ToNode as DiagramNode);
                    startknoten = (aktuellerKnoten.FromNode as DiagramNode);
                }
                if (listeKanten != null)
                {
                    listeKanten.Add(aktuellerKnoten.Name);
                }
                if (listeKnoten != null)
                {
                    if (kanteAnhängen)
                    {
                        listeKnoten.Add(endknoten.Name);
                        if (setStartknoten)
                        {
                            listeKnoten.Insert(0, startknoten.Name);
                        }
                    }
                    else
                    {
                        listeKnoten.Add(startknoten.Name);
                        if (setStartknoten)
                        {
                            listeKnoten.Insert(0, endknoten.Name);
                        }
                    }
                }
                lstKantenSelected.Items.Clear();
                lstKantenSelected.Items.AddRange(listeKanten.ToArray());
                lstKantenSelected.SelectedIndex = lstKantenSelected.Items.IndexOf(aktuellerKnoten.Name);
                doPfadNeuSuchen = false;
                // Always re-selects the last node as end, even when it did not change, with the
                // search suppressed.
                cbEndknoten.SelectedIndex = cbEndknoten.Items.IndexOf(listeKnoten[listeKnoten.Count - 1]);
                if (setStartknoten)
                {
                    cbStartknoten.SelectedIndex = cbStartknoten.Items.IndexOf(listeKnoten[0]);
                }
                doPfadNeuSuchen = true;
                if (lstKantenUnten.Items.Count > 0)
                {
                    lstKantenUnten.SelectedIndex = 0;
                }
            }
        }

        private void lstKantenUnten_DoubleClick(object sender, EventArgs e)
        {
            btnSelectKanteU_Click(sender, e);
        }

        /// <summary>
        /// Removes the selected link when it is the chain's first or last entry. The start or end
        /// combo box moves to the link's other node, and the old end node is dropped from
        /// listeKnoten. For chain [A,B,C] with first link A–B selected, start becomes B and nodes
        /// become [B,C].
        /// </summary>
        private void btnEintragEntfernen_Click(object sender, EventArgs e)
        {
            if (lstKantenSelected.SelectedItem == null)
            {
                return;
            }
            doPfadNeuSuchen = false;
            DiagramLink aktuellerKnoten = DiagramLink.FindLink(lstKantenSelected.SelectedItem.ToString(), netzansicht.Document);
            DiagramNode fromNode = null;
            DiagramNode toNode = null;
            bool codeErsterEintrag = true;

            if (aktuellerKnoten != null)
            {
                // With a single entry, index 0 is both first and last; this branch wins, so the
                // start moves.
                if (lstKantenSelected.SelectedIndex == 0)
                {
                    if (aktuellerKnoten.FromNode == AktuellerStartknoten)
                    {
                        toNode = aktuellerKnoten.ToNode as DiagramNode;
                        fromNode = aktuellerKnoten.FromNode as DiagramNode;
                    }
                    else if (aktuellerKnoten.ToNode == AktuellerStartknoten)
                    {
                        toNode = aktuellerKnoten.FromNode as DiagramNode;
                        fromNode = aktuellerKnoten.ToNode as DiagramNode;
                    }
                    if (toNode != null)
                    {
                        // The combo box moves before the lists shrink; with doPfadNeuSuchen false
                        // this only refreshes side lists against the old chain, which are rebuilt
                        // again below.
                        cbStartknoten.SelectedIndex = cbStartknoten.Items.IndexOf(toNode.Name);
                    }
                }
                else if (lstKantenSelected.SelectedIndex == lstKantenSelected.Items.Count - 1)
                {
                    codeErsterEintrag = false;
                    if (aktuellerKnoten.ToNode == AktuellerEndknoten)
                    {
                        toNode = aktuellerKnoten.FromNode as DiagramNode;
                        fromNode = aktuellerKnoten.ToNode as DiagramNode;
                    }
                    else if (aktuellerKnoten.FromNode == AktuellerEndknoten)
                    {
                        toNode = aktuellerKnoten.ToNode as DiagramNode;
                        fromNode = aktuellerKnoten.FromNode as DiagramNode;
                    }
                    if (toNode != null)
                    {
                        cbEndknoten.SelectedIndex = cbEndknoten.Items.IndexOf(toNode.Name);
                    }
                }
                // When the link touches neither end node, fromNode stays null and the lists are
                // left unchanged.
                if (aktuellerKnoten != null && fromNode != null)
                {
                    listeKanten.Remove(aktuellerKnoten.Name);
                    listeKnoten.Remove(fromNode.Name);
                }

                lstKantenSelected.Items.Clear();
                lstKantenSelected.Items.AddRange(listeKanten.ToArray());
                if (lstKantenSelected.Items.Count > 0)
                {
                    if (codeErsterEintrag)
                    {
                        lstKantenSelected.SelectedIndex = 0;
                    }
                    else
                    {
                        lstKantenSelected.SelectedIndex = lstKantenSelected.Items.Count - 1;
                    }
                }
                FillUnselectedKantenStartknoten();
                FillUnselectedKantenEndknoten();
                if (codeErsterEintrag)
                {
                    if (lstKantenOben.Items.Count > 0)
                    {
                        // The removed link now appears in the side list of the end it was removed
                        // from, so it is reselected there for quick re-adding.
                        lstKantenOben.SelectedIndex = lstKantenOben.Items.IndexOf(aktuellerKnoten.Name);
                    }
                }
                else
                {
                    if (lstKantenUnten.Items.Count > 0)
                    {
                        lstKantenUnten.SelectedIndex = lstKantenUnten.Items.IndexOf(aktuellerKnoten.Name);
                    }
                }
                DiagramLink.DeSelect(aktuellerKnoten.Name, netzansicht);
            }

            doPfadNeuSuchen = true;
        }

        /// <summary>
        /// Removal is offered only for the first or last entry. When the list is empty,
        /// SelectedIndex -1 equals Count - 1, so the button is enabled, but a click returns early
        /// because nothing is selected.
        /// </summary>
        private void lstKantenSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstKantenSelected.SelectedIndex == 0 ||
                lstKantenSelected.SelectedIndex == lstKantenSelected.Items.Count - 1)
            {
                btnEintragEntfernen.Enabled = true;
            }
            else
            {
                btnEintragEntfernen.Enabled = false;
            }
        }

        private void knoten_DropDown(object sender, EventArgs e)
        {
            // Autocomplete is switched off while the drop-down list is open and set back to
            // Suggest when it closes.
            if (sender is ComboBox)
            {
                (sender as ComboBox).AutoCompleteMode = AutoCompleteMode.None;
            }
        }

        private void knoten_DropDownClosed(object sender, EventArgs e)
        {
            if (sender is ComboBox)
            {
                (sender as ComboBox).AutoCompleteMode = AutoCompleteMode.Suggest;
            }
        }
        #endregion
    }
}
