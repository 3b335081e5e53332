/*
 * Shared base for the load and save dialogs. It holds the net view, the settings object and the
 * product name, and on Load it fills the text fields and four list boxes from the settings entries
 * whose Produkt equals the current product. Subclasses override btnGo_Click, btnHelp_Click and
 * btnSelect_Click and call FrmProjEinstellungen_Load from their own Load handlers. The report
 * radio buttons write their choice back into the same settings object. isLaengsschnittValid lets
 * subclasses check a saved node and edge path against the net shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Northwoods.Go;
using Evdania.Gui.Controls;

namespace Evdania.Viewer
{
    public partial class FrmProjekteinstellungen : Form
    {
        /// <summary>
        /// Net document that saved sections are checked against; when it is null, every check
        /// fails.
        /// </summary>
        protected GoView netzansicht;
        protected Projekteinstellung projekteinstellung;
        /// <summary>
        /// Entries are matched against this name with Equals; subclasses set it before the dialog
        /// loads.
        /// </summary>
        protected string aktuellesProdukt;

        protected FrmProjekteinstellungen()
        {
            InitializeComponent();
        }

        public FrmProjekteinstellungen(GoView netzAnsicht)
        {
            InitializeComponent();
            this.netzansicht = netzAnsicht;
        }

        protected void FrmProjEinstellungen_Load(object sender, EventArgs e)
        {
            // Skips filling in the designer.
            if (DesignMode)
                return;
            // Lists are cleared first so a repeated Load does not duplicate entries; with no
            // settings object they stay empty.
            this.lboxGLsOffen.Items.Clear();
            this.lboxLaengschnitte.Items.Clear();
            this.lboxTabellen.Items.Clear();
            this.lboxGLsBericht.Items.Clear();
            if (projekteinstellung == null)
                return;
            this.tbDateiname.Text = projekteinstellung.Dateiname;
            this.tbProjBezeichnung.Text = projekteinstellung.Projektbezeichnung;
            this.tbKommentar.Text = projekteinstellung.Kommentar;
            this.cbIgnoreKoordinate0.Checked = projekteinstellung.IgnoreKoordinate0;
            if (projekteinstellung.ProduktbezogeneEinstellungen != null)
            {
                foreach (ProjekteinstellungProduktbezogeneEinstellungen pbe in projekteinstellung.ProduktbezogeneEinstellungen)
                {
                    if (pbe.Produkt.Equals(this.aktuellesProdukt))
                    {
                        if (pbe.GanglinienFenster != null && pbe.GanglinienFenster.Count > 0)
                        {
                            foreach (TypDiagramm diagramm in pbe.GanglinienFenster)
                            {
                                this.lboxGLsOffen.Items.Add(diagramm);
                            }
                        }
                        if (pbe.LaengsschnittFenster != null && pbe.LaengsschnittFenster.Count > 0)
                        {
                            List<TypLaengsschnitt> ungueltigeLaengsschnitte = new List<TypLaengsschnitt>();
                            foreach (TypLaengsschnitt laengsschnitt in pbe.LaengsschnittFenster)
                            {
                                // A section needs at least one edge and two nodes. Other sections
                                // are removed from the settings object itself, after the loop,
                                // because removing from a list inside its own foreach throws.
                                if (laengsschnitt.Kantenliste != null && laengsschnitt.Kantenliste.Count > 0 && laengsschnitt.Knotenliste != null && laengsschnitt.Knotenliste.Count > 1)
                                {
                                    this.lboxLaengschnitte.Items.Add(laengsschnitt);
                                }
                                else
                                    ungueltigeLaengsschnitte.Add(laengsschnitt);
                            }

                            foreach (TypLaengsschnitt ugv in ungueltigeLaengsschnitte)
                            {
                                pbe.LaengsschnittFenster.Remove(ugv);
                            }
                        }
                        if (pbe.TabellenFenster != null && pbe.TabellenFenster.Count > 0)
                        {
                            foreach (TypTabelle tabelle in pbe.TabellenFenster)
                            {
                                this.lboxTabellen.Items.Add(tabelle);
                            }
                        }
                        if (pbe.Berichtseinstellungen != null && pbe.Berichtseinstellungen.GanglinienBericht != null)
                        {
                            foreach (TypDiagramm diagr in pbe.Berichtseinstellungen.GanglinienBericht)
                            {
                                this.lboxGLsBericht.Items.Add(diagr);
                            }
                        }
                        // Setting Checked raises CheckedChanged, which writes the flag into the
                        // current product's entry and updates the report list's Enabled state.
                        if (pbe.Berichtseinstellungen != null)
                        {
                            this.rbtnVordefinierteGLs.Checked = !pbe.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;
                            this.rbtnNachtraeglDefinierteGLs.Checked = pbe.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;
                        }
                        // Runs even without report settings, in which case it returns at once.
                        this.setGLBerichtDetailsEnable();
                    }
                }
            }
            this.cbIgnoreKoordinate0.Checked = projekteinstellung.IgnoreKoordinate0;
        }

        protected virtual void btnGo_Click(object sender, EventArgs e)
        {
            
        }

        protected virtual void btnAbort_Click(object sender, EventArgs e)
        {
            // Cancel result, then the form closes.
            this.DialogResult = DialogResult.Cancel;      
            this.Close();
        }

        protected virtual void btnHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mirrors the radio button into the report settings of the current product's entry.
        /// </summary>
        protected void rbtnNachtraeglDefinierteGLs_CheckedChanged(object sender, EventArgs e)
        {
            // Uses the first entry matching the product, while Load walks all matches; with no
            // entry or no report settings nothing changes.
            ProjekteinstellungProduktbezogeneEinstellungen pbe = projekteinstellung.ProduktbezogeneEinstellungen.FirstOrDefault(p => p.Produkt != null && p.Produkt.Equals(this.aktuellesProdukt));
            if (pbe == null || pbe.Berichtseinstellungen == null) return;
            pbe.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs = rbtnNachtraeglDefinierteGLs.Checked;
            setGLBerichtDetailsEnable();
        }

        private void setGLBerichtDetailsEnable()
        {          
            ProjekteinstellungProduktbezogeneEinstellungen pbe = projekteinstellung.ProduktbezogeneEinstellungen.FirstOrDefault(p => p.Produkt != null && p.Produkt.Equals(this.aktuellesProdukt));
            if (pbe == null || pbe.Berichtseinstellungen == null) return;
            // The report list is enabled only while mitNachtraeglichDefiniertenGLs is true.
            this.lboxGLsBericht.Enabled = pbe.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;
        }

        protected virtual void btnSelect_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Prueft, ob die im Laengsschnitt verwendeten Knoten und Kanten im aktuellen Netz vorhanden sind
        /// </summary>
        /// <param name="knotenliste">die abgelaufenen Knoten</param>
        /// <param name="kantenliste">die durchlaufenen Kanten</param>
        /// <returns>gibt an, ob die Knoten- und die Kantenliste nicht leer sind und die Enden vorhanden sind. Die Kantenliste wird deselektiert.</returns>
        protected bool isLaengsschnittValid(List<string> knotenliste, List<string> kantenliste)
        {
            // Rejects at once when there is no net, fewer than two nodes, no edge, or when either
            // end node is missing from the document.
            if (netzansicht == null || netzansicht.Document == null)
                return false;
            if (knotenliste == null || knotenliste.Count < 2)
                return false;
            if (kantenliste == null || kantenliste.Count < 1)
                return false;
            DiagramNode start = DiagramNode.FindNode(knotenliste.First(), netzansicht.Document);
            DiagramNode end = DiagramNode.FindNode(knotenliste.Last(),netzansicht.Document);
            if (start == null || end == null)
                return false;
            
            // Runs for all listed edges before the pairwise check, so it happens even when the
            // path later proves invalid.
            DiagramLink.DeSelectList(kantenliste, netzansicht);

            bool bListsAreValid = true;
            // Edge i must join node i and node i+1. For nodes A, B, C and edges k1, k2, step 0
            // checks A to B via k1 and step 1 checks B to C via k2. The first failing step ends
            // the check.
            for (int i = 0; i < knotenliste.Count - 1; i++)
            {
                DiagramNode fromNode = DiagramNode.FindNode(knotenliste[i], netzansicht.Document);
                if (fromNode == null)
                {
                    bListsAreValid = false;
                    break;
                }
                bool nodesAreConnected = false;
                bool linkIsBetweenNodes = false;

                GoNodeLinkEnumerator enu = fromNode.Links;
                // Links count in either direction. The scan stops at the first link reaching the
                // next node, so only that link's name is compared with the edge name.
                foreach (IGoLink link in enu)
                {
                    try
                    {
                        if (link.FromNode == fromNode && (link.ToNode as DiagramNode).Name.Equals(knotenliste[i + 1]))
                        {
                            nodesAreConnected = true;
                        }
                        else if (link.ToNode == fromNode && (link.FromNode as DiagramNode).Name.Equals(knotenliste[i + 1]))
                        {
                            nodesAreConnected = true;
                        }
                        if (nodesAreConnected && link is DiagramLink && (link as DiagramLink).Name.Equals(kantenliste[i]))
                        {
                            linkIsBetweenNodes = true;
                        }
                        if (nodesAreConnected)
                            break;
                    }
                    catch (Exception ex)
                    {
                        // An exception while reading a link is shown in a message box, and the
                        // scan goes on with the next link.
                        MessageBox.Show(ex.Message);
                    }
                }
                if (!nodesAreConnected || !linkIsBetweenNodes)
                {
                    bListsAreValid = false;
                    break;
                }
            }
            return bListsAreValid;
        }
    }
}
