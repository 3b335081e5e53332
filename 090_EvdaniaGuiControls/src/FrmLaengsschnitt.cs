/*
 * Lets the user build a path through the network shown by netzansicht, as an ordered list of node
 * names (listeKnoten) and edge names (listeKanten), and manage the saved paths held in a
 * Projekteinstellung file. Changing the start or end combo runs PfadSuche through
 * knoten_SelectedIndexChanged, unless doPfadNeuSuchen has been set to false around a programmatic
 * change. The edge buttons grow or shrink the path at either end. Every change deselects the old
 * edges in the network view and selects the new ones. Saved paths are listed in
 * cbSavedLaengsschnitte, and picking one copies it into the working lists through LoadLsData.
 * Saving writes the settings file and records its path through netzansicht.
 */
using Evdania.Basestructures;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    public partial class FrmLaengsschnitt : FrmBasis
    {
        #region Attribute

        /// <summary>
        /// Edge names of the working path, from start to end. PfadSuche treats the two lists as
        /// parallel: edge i joins node i and node i+1, so n edges come with n+1 nodes.
        /// </summary>
        private List<string> listeKanten = new List<string>();
        private List<string> listeKnoten = new List<string>();
        /// <summary>
        /// Backing list for cbSavedLaengsschnitte. It holds references to the TypLaengsschnitt
        /// objects inside projektEinstellung, so renaming an entry changes the loaded settings
        /// directly.
        /// </summary>
        private List<TypLaengsschnitt> listSavedLaengsschnitte = new List<TypLaengsschnitt>();

        private IEvdaniaLaengsschnittNetzansicht netzansicht;
        private Projekteinstellung projektEinstellung = null;
        private string relPathProjEinstDatei;
        private string directoryCurrentDB;
        /// <summary>
        /// The end node shown before btnSelect2 changed the end combo. PfadSuche reads it to extend
        /// or trim the path at that end, and then clears it.
        /// </summary>
        private string vorherigerEndknoten = string.Empty;
        /// <summary>
        /// Same role as vorherigerEndknoten, for the start combo; btnSelect1 sets it.
        /// </summary>
        private string vorherigerStartknoten = string.Empty;
        private TypLaengsschnitt currentSavedLs = null;
        /// <summary>
        /// Called with the database directory and a file path from the form, and returns the
        /// absolute path used for saving and for the path hint label.
        /// </summary>
        private GetAbsolutFilePath getAbsolutFilePathMethod;
        /// <summary>
        /// While false, changing a node combo does not recompute the path. Handlers set it false
        /// before they set the combos themselves, so that the path they built is not replaced by a
        /// shortest-path search.
        /// </summary>
        private bool doPfadNeuSuchen;
        /// <summary>
        /// Checked by btnSaveAndClose_Click; when false the form closes without saving.
        /// </summary>
        private bool speichernErlaubt = true;
        /// <summary>
        /// While true, LoadLsData returns at once. This stops the selection events fired by filling
        /// the combo during Load from loading a path too early.
        /// </summary>
        private bool loadingLS = false;
        /// <summary>
        /// Raised by OnSpeicherOrtChangedEvent after the stored settings-file path has been
        /// removed.
        /// </summary>
        public EventHandler SpeicherOrtChangedEvent;
        /// <summary>
        /// Filter entries alternate between description and pattern. The first has a blank
        /// description and the Laengsschnitt extension, the second shows all files.
        /// </summary>
        private static string DateiFilter = " |*" + HelperClassLaengsschnitt.FileExtension + "|" + Properties.Resources.AlleDateien + " |*.*"; // Datei-Filter fuer Dateiauswahl
        /// <summary>
        /// Looks up the selected start name each time it is read. It is null when nothing is
        /// selected or when netzansicht returns no node for that name.
        /// </summary>
        private IEvdaniaNetzansichtLSNode AktuellerStartNode
        {
            get
            {
                IEvdaniaNetzansichtLSNode node = null;
                if (cbStartknoten.SelectedItem != null)
                {
                    node = this.netzansicht.GetNetzansichtNode((string)cbStartknoten.SelectedItem);
                }
                if (null != node)
                    return node;

                return null;
            }
        }
        /// <summary>
        /// Counterpart of AktuellerStartNode for the end combo.
        /// </summary>
        private IEvdaniaNetzansichtLSNode AktuellerEndNode
        {
            get
            {
                IEvdaniaNetzansichtLSNode node = null;
                if (cbEndknoten.SelectedItem != null)
                {
                    node = this.netzansicht.GetNetzansichtNode((string)cbEndknoten.SelectedItem);
                }
                if (null != node)
                    return node;

                return null;
            }
        }

        /// <summary>
        /// Database name seen at the last activation. It stays null until the first Activated
        /// event, which only records the name.
        /// </summary>
        private string m_lastDatabase;

        #endregion Attribute

        #region Konstruktor

        /// <summary>
        /// Konstruktor der Klasse
        /// </summary>
        /// <param name="netzansichtObjekt">Aufzurufendes Netzansichtsfenster</param>
        /// <param name="projektEinst">Projekteinstellung, welche bearbeitet werden soll</param>
        /// <param name="databaseDirectory">Pfad zur aktuellen Datenbank</param>
        /// <param name="getAbsolutePathMethod">Delegate auf die Methode zur Bestimmung des kompletten Pfades zur Projekteinstellungsdatei</param>
        /// <param name="relPathLaengsschnittdatei">Relativer Pfad zur Laengsschnittdatei</param>
        public FrmLaengsschnitt(IEvdaniaLaengsschnittNetzansicht netzansichtObjekt, Projekteinstellung projektEinst, string databaseDirectory, GetAbsolutFilePath getAbsolutePathMethod, string relPathLaengsschnittdatei)
        {
            // Must run first, because it creates the combos and lists filled below.
            InitializeComponent();

            this.netzansicht = netzansichtObjekt;

            // Both combos get the same node names, so a name's IndexOf works in either. Sorted is
            // set in the designer, so the items appear alphabetically whatever order
            // NetzansichtNodes has.
            this.cbStartknoten.BeginUpdate();
            this.cbEndknoten.BeginUpdate();
            foreach (string knoten in netzansichtObjekt.NetzansichtNodes)
            {
                this.cbStartknoten.Items.Add(knoten);
                this.cbEndknoten.Items.Add(knoten);
            }
            this.cbStartknoten.EndUpdate();
            this.cbEndknoten.EndUpdate();

            // The constructor only stores these values. Loading saved paths waits for
            // FrmLaengsschnitt_Load.
            this.projektEinstellung = projektEinst;
            this.relPathProjEinstDatei = relPathLaengsschnittdatei;
            this.directoryCurrentDB = databaseDirectory;
            this.getAbsolutFilePathMethod = getAbsolutePathMethod;
            this.lblDateiname.Text = this.netzansicht.DatenbankName;

            // Path search is on by default, so user changes to the combos trigger PfadSuche.
            this.doPfadNeuSuchen = true;

            // Only the open dialog gets its filter here; ShowSaveFileDialog sets the filter on the
            // save dialog.
            this.openFileDialog1.Filter = DateiFilter;
        }

        #endregion Konstruktor

        #region EventHandler

        private void FrmLaengsschnitt_Load(object sender, EventArgs e)
        {
            // The main form of the network view becomes the owner, so this form stays in front of
            // it.
            this.Owner = netzansicht.Hauptformular;
            // Binding the saved list fires cbSavedLaengsschnitte_SelectedIndexChanged, which sets
            // currentSavedLs. The flag stops that event from loading the path, so the explicit
            // LoadLsData call below loads it once.
            loadingLS = true;
            FillListboxLaengsschnitte(null);
            loadingLS = false;

            // Loads the entry chosen by FillListboxLaengsschnitte (index 0 if any exists). It does
            // nothing when there are no saved paths.
            LoadLsData();

            if (!String.IsNullOrEmpty(this.relPathProjEinstDatei))
            {
                this.txtDateiname.Text = relPathProjEinstDatei;
            }
            else
            {
                this.txtDateiname.Text = "";
            }

            // Updates the remove button, the absolute-path hint and the warning icons to match the
            // file name just shown.
            UpdateInfoAbsoluterPfad();
        }

        /// <summary>
        /// Rebuilds the saved-path list from every product entry in projektEinstellung. selectIdx
        /// picks the entry to select; null or an index past the end selects entry 0.
        /// </summary>
        private void FillListboxLaengsschnitte(int? selectIdx)
        {
            // DataSource is cleared before the same list instance is bound again, so the combo
            // really rebinds and shows the new contents.
            this.listSavedLaengsschnitte.Clear();
            this.cbSavedLaengsschnitte.DataSource = null;
            if (this.projektEinstellung != null)
            {
                foreach (ProjekteinstellungProduktbezogeneEinstellungen p in this.projektEinstellung.ProduktbezogeneEinstellungen)
                {
                    foreach (TypLaengsschnitt tl in p.LaengsschnittFenster)
                    {
                        // Only entries with at least one edge and at least two nodes are listed.
                        // LoadLsData and ShowValidationResult call First() and Last() on the node
                        // list and depend on this filter.
                        if (tl.Kantenliste != null && tl.Kantenliste.Count>0 &&
                            tl.Knotenliste != null && tl.Knotenliste.Count>1)
                        {
                            this.listSavedLaengsschnitte.Add(tl);
                        }
                    }
                }
            }
            this.cbSavedLaengsschnitte.DataSource = this.listSavedLaengsschnitte;

            // With no saved paths, the combo and the rename, delete and show buttons are disabled.
            bool hasLaengsschnitte = this.cbSavedLaengsschnitte.Items.Count > 0;
            this.cbSavedLaengsschnitte.Enabled = hasLaengsschnitte;
            this.btnRename.Enabled = hasLaengsschnitte;
            this.btnDeleteLS.Enabled = hasLaengsschnitte;
            this.btnShowSavedLs.Enabled = hasLaengsschnitte;

            if(hasLaengsschnitte)
            {
                if(selectIdx.HasValue && selectIdx < this.cbSavedLaengsschnitte.Items.Count)
                {
                    this.cbSavedLaengsschnitte.SelectedIndex = selectIdx.Value;
                }
                else
                {
                    this.cbSavedLaengsschnitte.SelectedIndex = 0;
                }
            }

        }

        /// <summary>
        /// currentSavedLs may be null; ShowLaengsschnitt then falls back to the working path.
        /// </summary>
        private void btnShowSavedLs_Click(object sender, EventArgs e)
        {
            this.ShowLaengsschnitt(currentSavedLs);
        }

        /// <summary>
        /// The temporary object shares the working lists rather than copies of them.
        /// </summary>
        private void btnShowLsDef_Click(object sender, EventArgs e)
        {
            TypLaengsschnitt tmpLaengsschnitt = new TypLaengsschnitt();
            tmpLaengsschnitt.Kantenliste = listeKanten;
            tmpLaengsschnitt.Knotenliste = listeKnoten;

            ShowLaengsschnitt(tmpLaengsschnitt);
        }

        /// <summary>
        /// Sends a path to the network view for display. It returns without a message when the
        /// database is not available.
        /// </summary>
        private void ShowLaengsschnitt(TypLaengsschnitt laengsschnitt)
        {
            if (!this.netzansicht.CheckIsDbAvailable())
                return;

            if (laengsschnitt == null)
            {
                laengsschnitt = new TypLaengsschnitt();
                laengsschnitt.Kantenliste = listeKanten;
                laengsschnitt.Knotenliste = listeKnoten;
            }

            // An empty edge list only shows a message.
            if (laengsschnitt.Kantenliste.Count == 0)
            {
                MessageBox.Show(Properties.Resources.KeineLaengsschnittauswahl, this.Text);
            }
            else
            {
                try
                {
                    // An InvalidOperationException from the view is caught and ignored, so the
                    // form stays open.
                    this.netzansicht.ShowLaengsschnitt(0, laengsschnitt);
                }
                catch (System.InvalidOperationException) { }
            }

        }

        /// <summary>
        /// Asks the view for an end node. If that node equals the current start, it asks again
        /// through GetSelectedStartNodeForLaengsschnitt, passing the start's name.
        /// </summary>
        private void btnSelect2_Click(object sender, EventArgs e)
        {
            string knoten = netzansicht.GetSelectedEndNodeForLaengsschnitt(string.Empty);

            if (knoten.Equals(cbStartknoten.SelectedItem))
            {
                knoten = netzansicht.GetSelectedStartNodeForLaengsschnitt((cbStartknoten.SelectedItem).ToString());
            }
            // Must be set before SelectedIndex. Changing the index fires
            // knoten_SelectedIndexChanged at once, and PfadSuche reads this field during that
            // call.
            vorherigerEndknoten = cbEndknoten.Text;
            // If the name is not among the items, IndexOf gives -1 and the end selection is
            // cleared.
            cbEndknoten.SelectedIndex = cbEndknoten.Items.IndexOf(knoten);
        }

        /// <summary>
        /// Mirror of btnSelect2_Click for the start combo: it asks again for an end-type node when
        /// the answer equals the current end, and it records the previous start before changing the
        /// selection.
        /// </summary>
        private void btnSelect1_Click(object sender, EventArgs e)
        {
            string knoten = netzansicht.GetSelectedStartNodeForLaengsschnitt(string.Empty);

            if (knoten.Equals(cbEndknoten.SelectedItem))
            {
                knoten = netzansicht.GetSelectedEndNodeForLaengsschnitt((cbEndknoten.SelectedItem).ToString());
            }
            vorherigerStartknoten = cbStartknoten.Text;
            cbStartknoten.SelectedIndex = cbStartknoten.Items.IndexOf(knoten);
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.LaengsschnitteDefinieren);
        }

        /// <summary>
        /// Computes the working path after a node combo changed. In extend mode (box checked and a
        /// previous start or end recorded by btnSelect1 or btnSelect2) it trims the path or adds a
        /// connecting piece at the end that moved. Otherwise it takes the shortest path from start
        /// to end. The edges of the old path are deselected first, because the lists may be
        /// replaced.
        /// </summary>
        private void PfadSuche(object sender)
        {
            //alte Kanten Deselektieren
            netzansicht.DeSelectLinksInNetzansicht(listeKanten);
            this.lstKantenSelected.Items.Clear();

            // Plain combo picks leave both previous fields empty, so they always take the full
            // recompute branch below.
            if (this.chkAuswahlErgaenzen.Checked
                && (!String.IsNullOrEmpty(vorherigerStartknoten) || !String.IsNullOrEmpty(vorherigerEndknoten)))
            {
                lblMaximum.Visible = false;
                string knotenEingabe;
                // If both previous fields are set, the start end wins.
                bool start = !string.IsNullOrEmpty(vorherigerStartknoten);
                //erst prüfen, ob Knotenvorher = Knotenjetzt in der Liste schon enthalten ist,
                //dann muss man entsprechend abschneiden
                //else prüfung, ob es einen Weg gibt, wenn es einen gibt, dann hintenranhängen
                //andernfalls (gibt es keinen Weg) Info Text geben
                // die kürzeste Stelle suchen
                if (start)
                {
                    knotenEingabe = this.cbStartknoten.Text;
                }
                else
                {
                    knotenEingabe = this.cbEndknoten.Text;
                }

                // The new node lies on the current path. The path is cut at that node: for a new
                // start everything before it goes, for a new end everything after it goes.
                if (listeKnoten.Contains(knotenEingabe))
                {
                    //entweder neuer Start, neuer Endknoten oder neues Start+Endstück
                    lstKantenSelected.Items.Clear();
                    List<string> listzwischen = new List<string>();
                    List<string> listzwischenKanten = new List<string>();
                    // This enumerator walks the edges in step with the node loop, so that node i
                    // is matched with edge i.
                    IEnumerator<string> itKanten = listeKanten.GetEnumerator();
                    //Ist der Endknoten enthalten?
                    if (start)
                    {
                        // Example: nodes [A,B,C,D], edges [e1,e2,e3], new start C. A and B are
                        // skipped, C is kept with e3, and D has no edge left. The result is [C,D]
                        // with [e3].
                        bool found = false;
                        foreach (string k in listeKnoten)
                        {
                            //gehts bis zum Ende?
                            if (!found && k == knotenEingabe)
                            {
                                found = true;
                            }
                            itKanten.MoveNext();
                            if (found)
                            {
                                listzwischen.Add(k);
                                // After the last edge the enumerator's Current is null, so the
                                // last node is kept without an edge.
                                if (itKanten.Current != null)
                                {
                                    listzwischenKanten.Add(itKanten.Current);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Example: nodes [A,B,C,D], new end B. A is kept with e1, then B is kept
                        // and the loop stops. The result is [A,B] with [e1].
                        foreach (string k in listeKnoten)
                        {
                            itKanten.MoveNext();
                            listzwischen.Add(k);
                            if (k == knotenEingabe)
                            {
                                break;
                            }
                            if(itKanten.Current != null)
                            {
                                listzwischenKanten.Add(itKanten.Current);
                            }
                        }
                    }
                    listeKnoten = listzwischen;
                    listeKanten = listzwischenKanten;
                    //Anzeige Neue selektieren
                    this.lstKantenSelected.Items.AddRange(listeKanten.ToArray());

                    //im else fall, muss suche stattfinden
                }
                else
                {
                    // The new node is not on the path. A connecting path is searched, from the new
                    // start to the old start, or from the old end to the new end.
                    List<Netzpfad> listNetzpfade = null;
                    bool run = false;
                    if (start)
                    {
                        IEvdaniaNetzansichtLSNode startNode = AktuellerStartNode;
                        IEvdaniaNetzansichtLSNode endNode = netzansicht.GetNetzansichtNode(vorherigerStartknoten);
                        if (startNode != null && endNode != null)
                        {
                            HelperClassLaengsschnitt.GetListPaths(startNode, endNode, false, null, null, null, ref listNetzpfade, ref run);
                        }
                    }
                    else
                    {
                        IEvdaniaNetzansichtLSNode startNode = netzansicht.GetNetzansichtNode(vorherigerEndknoten);
                        IEvdaniaNetzansichtLSNode endNode = AktuellerEndNode;
                        if (startNode != null && endNode != null)
                        {
                            HelperClassLaengsschnitt.GetListPaths(startNode, endNode, false, null, null, null, ref listNetzpfade, ref run);
                        }
                    }

                    if (null != listNetzpfade && listNetzpfade.Count > 0)
                    {
                        List<string> nodeliste = new List<string>();
                        List<string> linkliste = new List<string>();
                        // Start value for the minimum. Paths with 999 or more edges are never
                        // chosen, and among paths of equal length the first one wins.
                        int anzahlKanten = 999;
                        foreach (Netzpfad np in listNetzpfade)
                        {
                            if (np.listeKanten.Count < anzahlKanten)
                            {
                                anzahlKanten = np.listeKanten.Count;
                                linkliste = np.listeKanten;
                                nodeliste = np.listeKnoten;
                            }
                        }
                        // A path of one node connects nothing. The markers are reset and the
                        // method stops, and the edge list box stays cleared.
                        if (nodeliste.Count <= 1)
                        {
                            vorherigerStartknoten = string.Empty;
                            vorherigerEndknoten = string.Empty;
                            return;
                        }

                        //Restlogik, das richtige reinhängen!
                        if (start)
                        {
                            // The last node of the piece is the old start, which is already in
                            // listeKnoten. If the node before it is also on the path, the piece
                            // would double back. The start combo is then set back to the old
                            // start, and this re-enters PfadSuche through the selection event.
                            nodeliste.RemoveAt(nodeliste.Count - 1);
                            if (listeKnoten.Contains(nodeliste.Last()))
                            {
                                this.lstKantenSelected.Items.AddRange(listeKanten.ToArray());
                                this.cbStartknoten.SelectedItem = vorherigerStartknoten;
                                vorherigerStartknoten = string.Empty;
                                return;
                            }
                            // Example: path [C,D] with [e3], new start A, piece [A,B,C] with
                            // [e1,e2]. C is dropped and [A,B] and [e1,e2] are put in front, giving
                            // [A,B,C,D] with [e1,e2,e3].
                            listeKnoten.InsertRange(0, nodeliste);
                            listeKanten.InsertRange(0, linkliste);
                        }
                        else
                        {
                            // The first node of the piece is the old end. It is dropped before the
                            // rest is appended to the path.
                            nodeliste.RemoveAt(0);
                            if (listeKnoten.Contains(nodeliste.First()))
                            {
                                this.lstKantenSelected.Items.AddRange(listeKanten.ToArray());
                                this.cbEndknoten.SelectedItem = vorherigerEndknoten;
                                vorherigerEndknoten = string.Empty;
                                return;
                            }
                            listeKnoten.AddRange(nodeliste);
                            listeKanten.AddRange(linkliste);
                        }

                        //Neue Anzeigen!
                        this.lstKantenSelected.Items.AddRange(listeKanten.ToArray());
                    }
                    else
                    {
                        // No connecting path was found. The combo is set back to the previous node
                        // and the working lists stay as they were.
                        if (start)
                        {
                            cbStartknoten.SelectedItem = vorherigerStartknoten;
                        }
                        else
                        {
                            cbEndknoten.SelectedItem = vorherigerEndknoten;
                        }

                        // lblMaximum shows whatever GetListPaths reported in run.
                        lblMaximum.Visible = run;
                    }
                }
            }
            else
            {
                List<Netzpfad> listNetzpfade = null;
                bool run = false;
                lblMaximum.Visible = false;

                // Both ends must resolve to nodes; otherwise listNetzpfade stays null and the
                // lists are cleared below.
                if ((null != AktuellerStartNode) && (null != AktuellerEndNode))
                {
                    HelperClassLaengsschnitt.GetListPaths(AktuellerStartNode, AktuellerEndNode, false, null, null, null, ref listNetzpfade, ref run);
                }

                if (null != listNetzpfade && listNetzpfade.Count > 0)
                {

                    int anzahlKanten = 999;
                    foreach (Netzpfad np in listNetzpfade)
                    {
                        if (np.listeKanten.Count < anzahlKanten)
                        {
                            anzahlKanten = np.listeKanten.Count;
                            // The working lists become the list objects of the chosen Netzpfad
                            // itself, not copies.
                            listeKanten = np.listeKanten;
                            listeKnoten = np.listeKnoten;
                        }
                    }
                    this.lstKantenSelected.Items.AddRange(listeKanten.ToArray());
                }
                else
                {
                    lblMaximum.Visible = run;
                    // Clearing both lists turns off the show, save, group and reverse buttons
                    // through UpdateInfoKnoten.
                    listeKanten.Clear();
                    listeKnoten.Clear();
                }

            }
            // The markers are cleared so the next combo change is not taken as an extension.
            vorherigerStartknoten = string.Empty;
            vorherigerEndknoten = string.Empty;
        }

        /// <summary>
        /// Hooked to both SelectedIndexChanged and SelectionChangeCommitted of both node combos, so
        /// one user pick can run it twice. When doPfadNeuSuchen is false only the refresh steps
        /// below run.
        /// </summary>
        private void knoten_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (doPfadNeuSuchen)
            {
                PfadSuche(sender);
            }

            // The candidate lists depend on the first and last edge of the path that may just have
            // changed, so they are refilled after the search.
            this.FillUnselectedKantenStartknoten();
            this.FillUnselectedKantenEndknoten();

            string knotenStart = (AktuellerStartNode != null) ? AktuellerStartNode.Name : "";
            string knotenEnde = (AktuellerEndNode != null) ? AktuellerEndNode.Name : "";

            this.UpdateInfoKnoten(knotenStart, knotenEnde);

            //neue Kanten selektieren
            netzansicht.SelectLinksInNetzansicht(listeKanten);
        }

        /// <summary>
        /// Shows a red hint for each non-empty end name that is not in the combo items, for example
        /// a saved path naming a node the network lacks. It also enables the path buttons only when
        /// the path has at least one edge.
        /// </summary>
        private void UpdateInfoKnoten(string knotenStart, string knotenEnde)
        {
            if (string.IsNullOrEmpty(knotenStart))
            {
                this.lbInfoStartNotFound.Visible = false;
            }
            else
            {
                if (!this.cbStartknoten.Items.Contains(knotenStart))
                {
                    this.lbInfoStartNotFound.Visible = true;
                    this.lbInfoStartNotFound.Text = String.Format(Properties.Resources.LS_StartknotenNotFound, knotenStart);
                }
                else
                {
                    this.lbInfoStartNotFound.Visible = false;
                }
            }

            if (String.IsNullOrEmpty(knotenEnde))
            {
                this.lbInfoEndeNotFound.Visible = false;
            }
            else
            {
                if (!this.cbEndknoten.Items.Contains(knotenEnde))
                {
                    this.lbInfoEndeNotFound.Visible = true;
                    this.lbInfoEndeNotFound.Text = String.Format(Properties.Resources.LS_EndeknotenNotFound, knotenEnde);
                }
                else
                {
                    this.lbInfoEndeNotFound.Visible = false;
                }
            }

            bool validLength = listeKanten.Count > 0;
            this.btnShowLsDef.Enabled = validLength;
            this.btnSaveLs.Enabled = validLength;
            this.btnGruppe.Enabled = validLength;
            this.btnDrehen.Enabled = validLength;
        }

        /// <summary>
        /// Fills the upper list with the edges at the current start node that could extend the
        /// path. GetAllOtherLinksOfNode is given the first path edge, or null when the path is
        /// empty.
        /// </summary>
        private void FillUnselectedKantenStartknoten()
        {
            List<string> kantenListe = null;
            IEvdaniaNetzansichtLSLink link = null;
            this.lstKantenOben.Items.Clear();

            if (null == AktuellerStartNode)
            {
                return;
            }

            if (listeKanten.Count > 0)
            {
                link = netzansicht.GetNetzansichtLink(listeKanten[0]);
            }
            kantenListe = netzansicht.GetAllOtherLinksOfNode(AktuellerStartNode, link);

            if (kantenListe != null && kantenListe.Count > 0)
            {
                // Keeps only links the view named, and only those whose two end nodes are both in
                // the node combos. Items follow the order of ListIthwLinks.
                object[] elements = (from l in AktuellerStartNode.ListIthwLinks
                                     where kantenListe.Contains(l.Name)
                                      && cbStartknoten.Items.Contains(l.FromEvdaniaNode.Name)
                                      && cbStartknoten.Items.Contains(l.ToEvdaniaNode.Name)
                                     select l.Name).Cast<object>().ToArray();
                this.lstKantenOben.Items.AddRange(elements);
            }

        }

        /// <summary>
        /// Same as the start variant, for the end node and the last path edge. It checks the names
        /// against cbStartknoten, which holds the same items as cbEndknoten.
        /// </summary>
        private void FillUnselectedKantenEndknoten()
        {
            List<string> kantenListe = null;
            IEvdaniaNetzansichtLSLink link = null;
            this.lstKantenUnten.Items.Clear();

            if (null == AktuellerEndNode)
            {
                return;
            }

            if (listeKanten.Count > 0)
            {
                link = netzansicht.GetNetzansichtLink(listeKanten[listeKanten.Count - 1]);
            }
            kantenListe = netzansicht.GetAllOtherLinksOfNode(AktuellerEndNode, link);

            if (kantenListe != null && kantenListe.Count > 0)
            {
                object[] elements = (from l in AktuellerEndNode.ListIthwLinks
                                     where kantenListe.Contains(l.Name)
                                      && cbStartknoten.Items.Contains(l.FromEvdaniaNode.Name)
                                      && cbStartknoten.Items.Contains(l.ToEvdaniaNode.Name)
                                     select l.Name).Cast<object>().ToArray();
                this.lstKantenUnten.Items.AddRange(elements);
            }
        }

        /// <summary>
        /// Runs on every close, including Cancel, so no path stays highlighted in the network view.
        /// </summary>
        private void FrmLaengsschnitt_FormClosing(object sender, FormClosingEventArgs e)
        {
            //da die Auswahlt effektiv beim Schließen verloren gehen, werden alle Linnks deselektiert, die noch selektiert sind.
            netzansicht.DeSelectAllLinksInNetzansicht();
        }

        /// <summary>
        /// Puts the edge chosen in the upper list in front of the path. The btnSelectKanteU check
        /// works as a guard because EnableLsFunctions switches both edge buttons together.
        /// </summary>
        private void btnSelectKanteO_Click(object sender, EventArgs e)
        {
            if (this.lstKantenOben.SelectedItem == null)
                return;
            if (!this.btnSelectKanteU.Enabled)
                return;

            IEvdaniaNetzansichtLSLink link = netzansicht.GetNetzansichtLink(this.lstKantenOben.SelectedItem.ToString());

            if (link != null)
            {
                // True when there is no end node yet or the path is empty. In that case the far
                // end of the path must be set as well.
                bool knoten_leer = ((AktuellerEndNode == null) || (lstKantenSelected.Items.Count == 0));
                bool listeNichtLeer = (lstKantenSelected.Items.Count > 0);

                IEvdaniaNetzansichtLSNode startNode = link.FromEvdaniaNode;
                IEvdaniaNetzansichtLSNode endNode = link.ToEvdaniaNode;
                // startNode is made the endpoint that equals the current start, and endNode the
                // other one.
                if (!link.FromEvdaniaNode.IsNodeEqual(AktuellerStartNode))
                {
                    startNode = link.ToEvdaniaNode;
                    endNode = link.FromEvdaniaNode;
                }

                if (this.listeKanten != null)
                {
                    // An edge already on the path is refused with a message, and nothing changes.
                    if (!this.listeKanten.Contains(link.Name))
                    {
                        this.listeKanten.Insert(0, link.Name);
                    }
                    else
                    {
                        MessageBox.Show(this, Properties.Resources.TransportElementSchonVorhanden);
                        return;
                    }
                }

                if (this.listeKnoten != null)
                {
                    // Example: path [A,B,C], edge X–A. X is put in front, giving [X,A,B,C], and
                    // the start combo becomes X.
                    if (listeNichtLeer)
                    {
                        this.listeKnoten.Insert(0, endNode.Name);
                        if (knoten_leer)
                        {
                            this.listeKnoten.Add(startNode.Name);
                        }
                    }
                    else
                    {
                        // Example: empty path, start A, edge A–B. The list becomes [A,B], so A
                        // stays the start and B becomes the end.
                        this.listeKnoten.Clear();
                        this.listeKnoten.Insert(0, startNode.Name);
                        if (knoten_leer)
                        {
                            this.listeKnoten.Add(endNode.Name);
                        }
                    }
                }

                this.lstKantenSelected.Items.Clear();
                this.lstKantenSelected.Items.AddRange(this.listeKanten.ToArray());
                this.lstKantenSelected.SelectedIndex = this.lstKantenSelected.Items.IndexOf(link.Name);
                // The combos are set with the search off, so the path just built is kept. The
                // selection events still refresh the candidate lists and the highlighting.
                this.doPfadNeuSuchen = false;
                if (listeNichtLeer)
                {
                    this.cbStartknoten.SelectedIndex = this.cbStartknoten.Items.IndexOf(listeKnoten[0]);
                }
                if (knoten_leer)
                {
                    this.cbEndknoten.SelectedIndex = this.cbEndknoten.Items.IndexOf(listeKnoten[listeKnoten.Count - 1]);
                }
                this.doPfadNeuSuchen = true;

                // Preselecting the first candidate lets repeated clicks or double-clicks keep
                // extending the path.
                if(this.lstKantenOben.Items.Count > 0)
                {
                    this.lstKantenOben.SelectedIndex = 0;
                }
            }
        }

        private void lstKantenOben_DoubleClick(object sender, EventArgs e)
        {
            this.btnSelectKanteO_Click(sender, e);
        }

        /// <summary>
        /// Appends the edge chosen in the lower list to the end of the path. It mirrors
        /// btnSelectKanteO_Click.
        /// </summary>
        private void btnSelectKanteU_Click(object sender, EventArgs e)
        {
            if (this.lstKantenUnten.SelectedItem == null)
                return;
            if (!this.btnSelectKanteU.Enabled)
                return;

            IEvdaniaNetzansichtLSLink link = netzansicht.GetNetzansichtLink(this.lstKantenUnten.SelectedItem.ToString());

            if (link != null)
            {
                bool knoten_leer = ((AktuellerStartNode == null) || (lstKantenSelected.Items.Count == 0));
                bool listeNichtLeer = (lstKantenSelected.Items.Count > 0);

                IEvdaniaNetzansichtLSNode startNode = link.FromEvdaniaNode;
                IEvdaniaNetzansichtLSNode endNode = link.ToEvdaniaNode;
                // endNode is made the endpoint that equals the current end, and startNode the far
                // one, which becomes the new end.
                if (!link.ToEvdaniaNode.IsNodeEqual(AktuellerEndNode))
                {
                    startNode = link.ToEvdaniaNode;
                    endNode = link.FromEvdaniaNode;
                }

                if (this.listeKanten != null)
                {
                    if (!this.listeKanten.Contains(link.Name))
                    {
                        this.listeKanten.Add(link.Name);
                    }
                    else
                    {
                        MessageBox.Show(this, Properties.Resources.TransportElementSchonVorhanden);
                        return;
                    }
                }

                if (this.listeKnoten != null)
                {
                    if (listeNichtLeer)
                    {
                        // Example: path [A,B], edge B–Y. Y is appended, giving [A,B,Y], and the
                        // end combo becomes Y.
                        this.listeKnoten.Add(startNode.Name);
                        if (knoten_leer)
                        {
                            this.listeKnoten.Insert(0, endNode.Name);
                        }
                    }
                    else
                    {
                        // Example: empty path, end D, edge C–D. The list becomes [C,D], so D stays
                        // the end and C becomes the start.
                        this.listeKnoten.Clear();
                        this.listeKnoten.Add(endNode.Name);
                        if (knoten_leer)
                        {
                            this.listeKnoten.Insert(0, startNode.Name);
                        }
                    }
                }


                this.lstKantenSelected.Items.Clear();
                this.lstKantenSelected.Items.AddRange(this.listeKanten.ToArray());
                this.lstKantenSelected.SelectedIndex = this.lstKantenSelected.Items.IndexOf(link.Name);
                this.doPfadNeuSuchen = false;
                this.cbEndknoten.SelectedIndex = this.cbEndknoten.Items.IndexOf(listeKnoten[listeKnoten.Count - 1]);
                if (knoten_leer)
                {
                    this.cbStartknoten.SelectedIndex = this.cbStartknoten.Items.IndexOf(listeKnoten[0]);
                }
                this.doPfadNeuSuchen = true;

                if(this.lstKantenUnten.Items.Count > 0)
                {
                    this.lstKantenUnten.SelectedIndex = 0;
                }
            }
        }

        private void lstKantenUnten_DoubleClick(object sender, EventArgs e)
        {
            this.btnSelectKanteU_Click(sender, e);
        }

        /// <summary>
        /// Removes the selected edge when it is the first or the last one, so the path stays
        /// connected. The node at that end goes too, and the neighbouring node becomes the new
        /// start or end.
        /// </summary>
        private void btnEintragEntfernen_Click(object sender, EventArgs e)
        {

            if (this.lstKantenSelected.SelectedItem == null)
                return;

            // Stays false through the combo change below, so removing an edge does not start a new
            // path search.
            this.doPfadNeuSuchen = false;
            IEvdaniaNetzansichtLSLink link = netzansicht.GetNetzansichtLink(this.lstKantenSelected.SelectedItem.ToString());
            IEvdaniaNetzansichtLSNode node = null;
            IEvdaniaNetzansichtLSNode nodenext = null;
            bool firstKante = true;
            if (link != null)
            {
                if (this.lstKantenSelected.SelectedIndex == 0)
                {
                    // The end node of the removed edge is the one equal to the current start; the
                    // other endpoint becomes the start.
                    if (link.FromEvdaniaNode.IsNodeEqual(AktuellerStartNode))
                    {
                        nodenext = link.ToEvdaniaNode;
                        node = link.FromEvdaniaNode;
                    }
                    else if (link.ToEvdaniaNode.IsNodeEqual(AktuellerStartNode))
                    {
                        nodenext = link.FromEvdaniaNode;
                        node = link.ToEvdaniaNode;
                    }
                    if (nodenext != null)
                        this.cbStartknoten.SelectedIndex = this.cbStartknoten.Items.IndexOf(nodenext.Name);
                }
                else if (this.lstKantenSelected.SelectedIndex == lstKantenSelected.Items.Count - 1)
                {
                    firstKante = false;
                    if (link.ToEvdaniaNode.IsNodeEqual(AktuellerEndNode))
                    {
                        nodenext = link.FromEvdaniaNode;
                        node = link.ToEvdaniaNode;
                    }
                    else if (link.FromEvdaniaNode.IsNodeEqual(AktuellerEndNode))
                    {
                        nodenext = link.ToEvdaniaNode;
                        node = link.FromEvdaniaNode;
                    }
                    if (nodenext != null)
                        this.cbEndknoten.SelectedIndex = this.cbEndknoten.Items.IndexOf(nodenext.Name);
                }
                // An edge in the middle, or one that matches neither end node, leaves node null,
                // and nothing is removed.
                if (link != null && node != null)
                {
                    listeKanten.Remove(link.Name);
                    listeKnoten.Remove(node.Name);
                }
                this.lstKantenSelected.Items.Clear();
                this.lstKantenSelected.Items.AddRange(this.listeKanten.ToArray());
                // Reselecting the new first or last edge keeps the remove button enabled, so the
                // user can keep removing from the same end.
                if (this.lstKantenSelected.Items.Count > 0)
                {
                    if (firstKante)
                    {
                        this.lstKantenSelected.SelectedIndex = 0;
                    }
                    else
                    {
                        this.lstKantenSelected.SelectedIndex = this.lstKantenSelected.Items.Count - 1;
                    }
                }
                this.FillUnselectedKantenStartknoten();
                this.FillUnselectedKantenEndknoten();

                // Selecting the removed edge in its candidate list lets the user add it back with
                // one click.
                if (firstKante)
                {
                    if (this.lstKantenOben.Items.Count > 0)
                    {
                        this.lstKantenOben.SelectedIndex = this.lstKantenOben.Items.IndexOf(link.Name);
                    }
                }
                else
                {
                    if (this.lstKantenUnten.Items.Count > 0)
                    {
                        this.lstKantenUnten.SelectedIndex = this.lstKantenUnten.Items.IndexOf(link.Name);
                    }
                }
                List<string> kanten = new List<string>();
                kanten.Add(link.Name);
                netzansicht.DeSelectLinksInNetzansicht(kanten);
            }
            this.doPfadNeuSuchen = true;
            // The hints and buttons are refreshed from the ends of the shortened node list.
            this.UpdateInfoKnoten(listeKnoten[0], listeKnoten[listeKnoten.Count - 1]);
        }

        /// <summary>
        /// Only the first and last edge can be removed.
        /// </summary>
        private void lstKantenSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((this.lstKantenSelected.SelectedIndex == 0) || (this.lstKantenSelected.SelectedIndex == lstKantenSelected.Items.Count - 1))
            {
                this.btnEintragEntfernen.Enabled = true;
            }
            else
            {
                this.btnEintragEntfernen.Enabled = false;
            }
        }

        /// <summary>
        /// Deaktiviert den AutoComplete Modus
        /// </summary>
        private void knoten_DropDown(object sender, EventArgs e)
        {
            if (sender is ComboBox)
                (sender as ComboBox).AutoCompleteMode = AutoCompleteMode.None;
        }

        /// <summary>
        /// Aktivien den AutoComplete Modus
        /// </summary>
        private void knoten_DropDownClosed(object sender, EventArgs e)
        {
            if (sender is ComboBox)
                (sender as ComboBox).AutoCompleteMode = AutoCompleteMode.Suggest;
        }

        #region Longitudinal Cut

        /// <summary>
        /// Also fires while FillListboxLaengsschnitte rebinds the combo. LoadLsData then does
        /// nothing while loadingLS is set.
        /// </summary>
        private void cbSavedLaengsschnitte_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.cbSavedLaengsschnitte.SelectedItem != null)
            {
                this.currentSavedLs = this.cbSavedLaengsschnitte.SelectedItem as TypLaengsschnitt;
            }
            else
            {
                currentSavedLs = null;
            }
            this.LoadLsData();
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            StartLaengsschnittRename();
        }

        private void btnRenameFinish_Click(object sender, EventArgs e)
        {
            FinishLaengsschnittRename();
        }

        /// <summary>
        /// Enter ends an edit of the name.
        /// </summary>
        private void cbSavedLaengsschnitte_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                FinishLaengsschnittRename();
            }
        }

        /// <summary>
        /// Leaving the combo ends the edit only while it is in the editable Simple style that
        /// StartLaengsschnittRename set.
        /// </summary>
        private void cbSavedLaengsschnitte_Validated(object sender, EventArgs e)
        {
            if (this.cbSavedLaengsschnitte.DropDownStyle == ComboBoxStyle.DropDownList)
                return;
            FinishLaengsschnittRename();
        }

        /// <summary>
        /// Startet die Aenderung des Namens des selektierten Laengsschnitts (ComboBox cbSavedLaengsschnitt)
        /// </summary>
        private void StartLaengsschnittRename()
        {
            // The finish button replaces the rename button until FinishLaengsschnittRename swaps
            // them back.
            this.btnRename.Visible = false;
            this.btnRenameFinish.Visible = true;
            // Simple style turns the combo's text into an editable box holding the current name.
            this.cbSavedLaengsschnitte.DropDownStyle = ComboBoxStyle.Simple;

            this.cbSavedLaengsschnitte.Focus();
        }

        /// <summary>
        /// Beendet die Aenderung des Namens des selektierten Laengsschnitts (ComboBox cbSavedLaengsschnitt)
        /// </summary>
        private void FinishLaengsschnittRename()
        {
            // The new name goes into the selected TypLaengsschnitt, which is the same object held
            // in projektEinstellung. It reaches the file only when the settings are saved.
            if (!this.cbSavedLaengsschnitte.Text.Equals(currentSavedLs.Name))
            {
                this.currentSavedLs.Name = this.cbSavedLaengsschnitte.Text;
            }

            // Back to a non-editable list. The item is selected again so that currentSavedLs stays
            // shown.
            this.cbSavedLaengsschnitte.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSavedLaengsschnitte.SelectedItem = currentSavedLs;

            this.btnRename.Visible = true;
            this.btnRenameFinish.Visible = false;
        }

        /// <summary>
        /// Ladet die Daten des Aktieven gewaehlten Laengsschnitts (cbSavedLaengsschnitt)
        /// </summary>
        private void LoadLsData()
        {
            // The saved lists are copied, so later edits to the working path do not change the
            // saved entry. Names missing from the combos give index -1, and that selection is
            // cleared.
            if (currentSavedLs == null || this.loadingLS)
                return;
            //alte Kanten Deselektieren
            this.netzansicht.DeSelectLinksInNetzansicht(this.listeKanten);

            doPfadNeuSuchen = false;
            listeKnoten = new List<string>(currentSavedLs.Knotenliste);
            listeKanten = new List<string>(currentSavedLs.Kantenliste);

            string knotenStart = listeKnoten.First();
            this.cbStartknoten.SelectedIndex = this.cbStartknoten.Items.IndexOf(knotenStart);
            string knotenEnde = listeKnoten.Last();
            this.cbEndknoten.SelectedIndex = this.cbEndknoten.Items.IndexOf(knotenEnde);
            this.lstKantenSelected.Items.Clear();
            this.lstKantenSelected.Items.AddRange(listeKanten.ToArray());

            string validateResult = HelperClassLaengsschnitt.ValidateLaengsschnittDef(currentSavedLs, netzansicht);

            this.ShowValidationResult(validateResult);

            // The search is turned back on only after both combos are set, so the loaded path is
            // not recomputed.
            doPfadNeuSuchen = true;
            netzansicht.SelectLinksInNetzansicht(listeKanten);
        }

        /// <summary>
        /// Kehrt die Richtung des aktuellen Laengsschnitts komplett um
        /// </summary>
        private void Reverse()
        {
            // Reverses both lists in place. Example: [A,B,C] with [e1,e2] becomes [C,B,A] with
            // [e2,e1], and the combos swap their ends.
            if (this.listeKnoten.Count == 0)
            {
                return;
            }

            //alte Kanten Deselektieren
            this.netzansicht.DeSelectLinksInNetzansicht(this.listeKanten);

            doPfadNeuSuchen = false;
            listeKnoten.Reverse();
            listeKanten.Reverse();
            string knotenStart = listeKnoten.First();
            this.cbStartknoten.SelectedIndex = this.cbStartknoten.Items.IndexOf(knotenStart);
            string knotenEnde = listeKnoten.Last();
            this.cbEndknoten.SelectedIndex = this.cbEndknoten.Items.IndexOf(knotenEnde);
            this.lstKantenSelected.Items.Clear();
            this.lstKantenSelected.Items.AddRange(listeKanten.ToArray());

            // The validation and the end-node hints use currentSavedLs, not the reversed working
            // lists.
            string validateResult = HelperClassLaengsschnitt.ValidateLaengsschnittDef(currentSavedLs, netzansicht);

            this.ShowValidationResult(validateResult);

            doPfadNeuSuchen = true;
            netzansicht.SelectLinksInNetzansicht(listeKanten);
        }

        /// <summary>
        /// A null or empty result means the path is valid. Any other text is shown in red, and the
        /// show buttons are disabled.
        /// </summary>
        private void ShowValidationResult(string validateResult)
        {
            bool noErrors = string.IsNullOrEmpty(validateResult);
            if (!noErrors)
            {
                this.lbInfoPfadInvalid.Visible = true;
                this.lbInfoPfadInvalid.Text = validateResult;
            }
            else
            {
                this.lbInfoPfadInvalid.Visible = false;
                this.lbInfoPfadInvalid.Text = "";
            }

            string knotenStart = "";
            string knotenEnde = "";
            if (this.currentSavedLs != null)
            {
                // Relies on the saved node list having at least two entries, which
                // FillListboxLaengsschnitte ensures.
                knotenStart = this.currentSavedLs.Knotenliste.First();
                knotenEnde = this.currentSavedLs.Knotenliste.Last();

            }
            this.UpdateInfoKnoten(knotenStart, knotenEnde);

            this.btnShowSavedLs.Enabled = (this.currentSavedLs != null) && noErrors;
            this.btnShowLsDef.Enabled = noErrors;
        }
        #endregion Kante

        #region Project Setting

        private void btnSelect_Click(object sender, EventArgs e)
        {
            this.ExecuteOpenLaengsschnittDatei();
        }

        /// <summary>
        /// Lets the user pick a settings file, loads it, records its path through the view and
        /// lists its saved paths. The database directory is the start folder only while no file
        /// name is set.
        /// </summary>
        private void ExecuteOpenLaengsschnittDatei()
        {
            if (string.IsNullOrEmpty(this.txtDateiname.Text))
            {
                this.openFileDialog1.InitialDirectory = this.directoryCurrentDB;
            }
            this.openFileDialog1.FileName = "";

            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The chosen file's full name becomes the start location for the next time the
                // dialog opens.
                this.openFileDialog1.InitialDirectory = this.openFileDialog1.FileName;

                if (Projekteinstellung.ValidateDateiname(this.openFileDialog1.FileName, HelperClassLaengsschnitt.FileExtension))
                {
                    // The text box and the stored path get the chosen name before loading, so they
                    // keep it even if loading fails.
                    this.txtDateiname.Text = this.openFileDialog1.FileName;
                    this.relPathProjEinstDatei = this.openFileDialog1.FileName;
                    Exception exc = null;
                    Projekteinstellung.LoadFromFile(this.openFileDialog1.FileName, out this.projektEinstellung, out exc);
                    if (exc != null)
                    {
                        Evdania.IO.Logger.Log.Message(exc);
                        MessageBox.Show(String.Format(Properties.Resources.FehlerLaengsschnittdatei, exc.Message), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        if (!(String.IsNullOrEmpty(this.txtDateiname.Text)))
                        {
                            netzansicht.SaveProjEinstPathInDB(this.txtDateiname.Text, this.projektEinstellung);
                        }
                        // Rebinding selects the first saved entry, and LoadLsData replaces the
                        // working lists with it.
                        FillListboxLaengsschnitte(null);
                        UpdateInfoAbsoluterPfad();
                    }
                }
            }
        }

        private void OnSpeicherOrtChangedEvent()
        {
            if (this.SpeicherOrtChangedEvent != null)
            {
                this.SpeicherOrtChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Returns the settings-file path as shown in the text box; it may be empty.
        /// </summary>
        public string SpeicherOrt
        {
            get
            {
                return this.txtDateiname.Text;
            }
        }

        /// <summary>
        /// Removes the link to the settings file. The stored path is deleted through the view, the
        /// loaded settings are dropped and the saved-path list is emptied. Listeners of
        /// SpeicherOrtChangedEvent are told at the end.
        /// </summary>
        private void btnRelPfadinfoEnfernen_Click(object sender, EventArgs e)
        {
            netzansicht.DeleteProjEinstPathInDB(this.relPathProjEinstDatei);
            this.projektEinstellung = null;
            this.relPathProjEinstDatei = "";
            this.txtDateiname.Text = "";
            this.FillListboxLaengsschnitte(null);

            string validateResult = HelperClassLaengsschnitt.ValidateLaengsschnittDef(currentSavedLs, netzansicht);
            this.ShowValidationResult(validateResult);
            this.UpdateInfoAbsoluterPfad();

            this.OnSpeicherOrtChangedEvent();
        }

        private void btnSaveLs_Click(object sender, EventArgs e)
        {
            ExecuteMerkeLaengsschnitt();
        }

        /// <summary>
        /// Stores the working path in the settings file. It needs at least two nodes and one edge.
        /// </summary>
        private void ExecuteMerkeLaengsschnitt()
        {
            if (this.listeKnoten == null || this.listeKnoten.Count < 2
              || this.listeKanten == null || this.listeKanten.Count < 1)
            {
                return;
            }

            if (this.projektEinstellung == null)
            {
                // With no settings loaded, Yes opens an existing file, No picks a new one, and
                // Cancel saves nothing.
                DialogResult ret = MessageBox.Show(Properties.Resources.LS_FrageLsSpeichern
                                                    + "\n\n" + Properties.Resources.LS_InfoNeueLsDatei,
                                                    Properties.Resources.DateiFestlegen, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (ret == DialogResult.Yes)
                {
                    // The working path is copied before the file is opened. Opening loads the
                    // file's first saved entry into the working lists, so the copy is put back
                    // afterwards.
                    TypLaengsschnitt laengsschnitt = new TypLaengsschnitt();
                    foreach (string kante in listeKanten)
                    {
                        laengsschnitt.Kantenliste.Add(kante);
                    }

                    foreach (string knoten in listeKnoten)
                    {
                        laengsschnitt.Knotenliste.Add(knoten);
                    }

                    this.ExecuteOpenLaengsschnittDatei();

                    netzansicht.DeSelectLinksInNetzansicht(listeKanten);
                    listeKanten = laengsschnitt.Kantenliste;
                    listeKnoten = laengsschnitt.Knotenliste;
                    netzansicht.SelectLinksInNetzansicht(listeKanten);

                }
                else if (ret == DialogResult.No)
                {
                    // projektEinstellung is created only when a file name was chosen. If the
                    // dialog is cancelled it stays null and the save below is skipped.
                    this.ShowSaveFileDialog();
                    this.UpdateInfoAbsoluterPfad();


                    if (!string.IsNullOrEmpty(this.relPathProjEinstDatei))
                    {
                        this.projektEinstellung = new Projekteinstellung();
                        this.projektEinstellung.ProduktbezogeneEinstellungen.Add(new ProjekteinstellungProduktbezogeneEinstellungen());
                    }
                }
            }

            if (this.projektEinstellung != null)
            {
                DialogResult r = DialogResult.None;

                // A non-empty name means the same path is already saved under that name, and the
                // user is asked whether to save it again. r stays None when there is no match.
                string name = this.projektEinstellung.ProduktbezogeneEinstellungen[0].TryGetLsNameFromLsPfad(this.listeKanten, this.listeKnoten);
                if (!string.IsNullOrEmpty(name))
                {
                    r = MessageBox.Show(string.Format(Properties.Resources.LS_DefAlreadyDefined + "\n(" + Properties.Resources.Name + ": \"{0}\").\n\n" + Properties.Resources.LS_FrageLsNochmalSpeichern, name),
                                        Properties.Resources.Frage, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }

                if (r == DialogResult.Yes || r == DialogResult.None)
                {
                    TypLaengsschnitt tmpLaengsschnitt = new TypLaengsschnitt();
                    // The default name joins the start and end node names, for example "A - D".
                    tmpLaengsschnitt.Name = this.listeKnoten.First() + " - " + this.listeKnoten.Last();
                    foreach (string s in this.listeKnoten)
                    {
                        tmpLaengsschnitt.Knotenliste.Add(s);
                    }
                    foreach (string s in this.listeKanten)
                    {
                        tmpLaengsschnitt.Kantenliste.Add(s);
                    }

                    ProjekteinstellungProduktbezogeneEinstellungen tmpPb = this.projektEinstellung.ProduktbezogeneEinstellungen[0];
                    tmpPb.LaengsschnittFenster.Add(tmpLaengsschnitt);
                    // The new entry is the last of the first product entry, so that index is
                    // passed on to be selected.
                    this.FillListboxLaengsschnitte(tmpPb.LaengsschnittFenster.Count - 1);

                    // The file is written at once, to the absolute path resolved from the database
                    // directory and the text box.
                    string pfadAbsolut = getAbsolutFilePathMethod.Invoke(this.directoryCurrentDB, this.txtDateiname.Text);
                    Projekteinstellung.SaveProjekteinstellungsdatei(this.projektEinstellung, HelperClassLaengsschnitt.FileExtension, pfadAbsolut, this.saveFileDialog1);

                }

            }
        }

        /// <summary>
        /// In each product entry, removes the first saved path whose name equals the selected one.
        /// Matching is by name, and only the loaded settings change until they are saved.
        /// </summary>
        private void btnDeleteLS_Click(object sender, EventArgs e)
        {
            TypLaengsschnitt toDelete = null;
            foreach (ProjekteinstellungProduktbezogeneEinstellungen pb in this.projektEinstellung.ProduktbezogeneEinstellungen)
            {
                foreach (TypLaengsschnitt tl in pb.LaengsschnittFenster)
                {
                    if (tl.Name.Equals(currentSavedLs.Name))
                    {
                        toDelete = tl;
                        break;
                    }
                }

                if (toDelete != null)
                {
                    pb.LaengsschnittFenster.Remove(toDelete);
                }
            }

            this.FillListboxLaengsschnitte(null);
        }

        /// <summary>
        /// Before saving and closing, offers to store the working path if it has at least two nodes
        /// and one edge and is not yet saved.
        /// </summary>
        private void btnSaveAndClose_Click(object sender, EventArgs e)
        {
            if (this.speichernErlaubt)
            {
                if (listeKnoten != null && listeKnoten.Count>=2
                    && listeKanten != null && listeKanten.Count>=1)
                {
                    if (this.projektEinstellung == null ||
                        String.IsNullOrEmpty(this.projektEinstellung.ProduktbezogeneEinstellungen[0].TryGetLsNameFromLsPfad(this.listeKanten, this.listeKnoten)))
                    {
                        if (MessageBox.Show(String.Format(Properties.Resources.LS_aktuellenLsPfadSpeichern, this.listeKnoten[0], this.listeKnoten[listeKnoten.Count-1]),
                            Properties.Resources.Frage, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                            == DialogResult.Yes)
                        {
                            this.ExecuteMerkeLaengsschnitt();
                        }
                    }

                }

                if (this.projektEinstellung != null)
                {
                    string pfadAbsolut = getAbsolutFilePathMethod.Invoke(this.directoryCurrentDB, this.txtDateiname.Text);
                    // The text box takes the path returned by the save. If recording that path
                    // through the view fails, the method returns and the form stays open.
                    this.txtDateiname.Text = Projekteinstellung.SaveProjekteinstellungsdatei(this.projektEinstellung, HelperClassLaengsschnitt.FileExtension, pfadAbsolut, this.saveFileDialog1);
                    if (!String.IsNullOrEmpty(this.txtDateiname.Text))
                    {
                        if (!netzansicht.SaveProjEinstPathInDB(this.txtDateiname.Text, this.projektEinstellung))
                        {
                            return;
                        }
                    }
                }
            }
            this.Close();
        }

        /// <summary>
        /// Without a file name, the dialog opens in the database directory with a name made from
        /// lblDateiname: its last five characters are replaced by the Laengsschnitt extension.
        /// Replace is given those characters in lower case, so an upper-case ending is not
        /// replaced.
        /// </summary>
        private void ShowSaveFileDialog()
        {
            if (!string.IsNullOrEmpty(this.txtDateiname.Text))
            {
                this.saveFileDialog1.FileName = this.txtDateiname.Text;
            }
            else
            {
                this.saveFileDialog1.InitialDirectory = this.directoryCurrentDB;
                string extLayout = this.lblDateiname.Text.Substring(this.lblDateiname.Text.Length - 5, 5);
                this.saveFileDialog1.FileName = this.lblDateiname.Text.Replace(extLayout.ToLower(), HelperClassLaengsschnitt.FileExtension);
            }

            this.saveFileDialog1.Filter = DateiFilter;

            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.txtDateiname.Text = this.saveFileDialog1.FileName;
                this.relPathProjEinstDatei = this.saveFileDialog1.FileName;
            }


        }

        /// <summary>
        /// Enables the remove button when a file name is set. The absolute path is shown only when
        /// it differs from the text box.
        /// </summary>
        private void UpdateInfoAbsoluterPfad()
        {
            this.btnRelPfadinfoEnfernen.Enabled = !String.IsNullOrEmpty(this.txtDateiname.Text);
            if (getAbsolutFilePathMethod != null)
            {
                string info = getAbsolutFilePathMethod.Invoke(this.directoryCurrentDB, relPathProjEinstDatei);
                if (!this.txtDateiname.Text.Equals(info))
                    this.lbDateipfadInhalt.Text = info;
                else
                    this.lbDateipfadInhalt.Text = "";
            }

            // Both labels get the same message from the view; an empty string clears the warning
            // icon.
            string error = this.netzansicht.GetIsRelDateipfadLaengsschnittdateiValid();
            this.warningProvider.SetError(this.lbValidateInfo, error);
            this.warningProvider.SetError(this.lbDateipfadInhalt, error);
        }

        #endregion Project Setting

        /// <summary>
        /// Asks for a group name and comment for the working path and passes them to the view. The
        /// same checks as ShowLaengsschnitt come first.
        /// </summary>
        private void btnGruppe_Click(object sender, EventArgs e)
        {
            if (!this.netzansicht.CheckIsDbAvailable())
                return;

            TypLaengsschnitt tmpLaengsschnitt = new TypLaengsschnitt();
            tmpLaengsschnitt.Kantenliste = listeKanten;
            tmpLaengsschnitt.Knotenliste = listeKnoten;

            if (tmpLaengsschnitt.Kantenliste.Count == 0)
            {
                MessageBox.Show(Properties.Resources.KeineLaengsschnittauswahl, this.Text);
            }
            else
            {
                try
                {
                    FrmGruppeBezeichnung frm = new FrmGruppeBezeichnung();
                    // The comment is prefilled with the path's first and last node names.
                    frm.Kommentar = String.Format(Properties.Resources.KommentarGruppe, tmpLaengsschnitt.Knotenliste.First(), tmpLaengsschnitt.Knotenliste.Last());
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        this.netzansicht.GroupLaengsschnitt(frm.Gruppe, frm.Kommentar, tmpLaengsschnitt);
                    }
                }
                catch (System.InvalidOperationException) { }
            }

        }

        #endregion Longitudinal Cut

        /// <summary>
        /// Detects a switch of the view to another database while this form was inactive. The
        /// working path is checked against the new database. If it fits, it is highlighted again;
        /// if not, the path functions are disabled and the settings-file link is dropped.
        /// </summary>
        private void FrmLaengsschnitt_Activated(object sender, EventArgs e)
        {
            if (netzansicht.DatenbankName != m_lastDatabase)
            {
                if (string.IsNullOrEmpty(m_lastDatabase))
                {
                    m_lastDatabase = netzansicht.DatenbankName;
                    return;
                }

                m_lastDatabase = netzansicht.DatenbankName;

                // to prevent displaying the selection from current database
                netzansicht.DeSelectAllLinksInNetzansicht();

                TypLaengsschnitt laengsschnitt = new TypLaengsschnitt
                {
                    Kantenliste = listeKanten,
                    Knotenliste = listeKnoten
                };

                var message = HelperClassLaengsschnitt.ValidateLaengsschnittDef(laengsschnitt, this.netzansicht);
                var validDb = string.IsNullOrEmpty(message);
                if (validDb)
                {
                    lblDateiname.Text = netzansicht.DatenbankName;
                    netzansicht.SelectLinksInNetzansicht(laengsschnitt.Kantenliste);
                    this.EnableLsFunctions(true);
                    // Passes the empty message, which hides a validation hint left from before.
                    if (lbInfoPfadInvalid.Visible)
                    {
                        this.ShowValidationResult(message);
                    }
                }
                else
                {
                    MessageBox.Show(Properties.Resources.LaengsschnittDatenPassenNichtZurAktDb,
                        Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.EnableLsFunctions(false);

                    netzansicht.DeleteProjEinstPathInDB(relPathProjEinstDatei);
                    this.projektEinstellung = null;
                    this.relPathProjEinstDatei = "";
                    this.txtDateiname.Text = "";
                    this.FillListboxLaengsschnitte(null);
                    this.UpdateInfoAbsoluterPfad();
                }
            }
        }

        /// <summary>
        /// Switches the selection, removal and show buttons together. UpdateInfoKnoten and
        /// ShowValidationResult also set some of these buttons, so their later calls can change
        /// them again.
        /// </summary>
        private void EnableLsFunctions(bool enable)
        {
            btnSelect1.Enabled = enable;
            btnSelect2.Enabled = enable;
            btnSelectKanteO.Enabled = enable;
            btnSelectKanteU.Enabled = enable;
            btnEintragEntfernen.Enabled = enable;
            btnShowLsDef.Enabled = enable;
            btnShowSavedLs.Enabled = enable;
        }

        private void btnDrehen_Click(object sender, EventArgs e)
        {
            Reverse();
        }

        /// <summary>
        /// Shows the item under the mouse as the tooltip of the list, so long edge names can be
        /// read.
        /// </summary>
        private void ListBoxShowTooltip_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                var item = sender as ListBox;
                if (item == null)
                    return;

                var tooltipText = string.Empty;
                // IndexFromPoint returns -1 over empty space, which leaves the tooltip empty.
                int index = item.IndexFromPoint(e.Location);
                if (index >= 0 && index < item.Items.Count)
                {
                    tooltipText = item.Items[index].ToString();
                }

                // The tooltip is set only when its text changes, not on every mouse move.
                if (this.toolTip1.GetToolTip(item) != tooltipText)
                {
                    this.toolTip1.SetToolTip(item, tooltipText);
                }
            }
            catch {}
        }

    }//end of public class FrmLaengsschnitt
}
