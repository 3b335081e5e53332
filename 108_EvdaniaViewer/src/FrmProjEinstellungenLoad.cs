/*
 * Restores a saved project layout into the running viewer. The dialog shows the stored settings
 * read-only. On confirmation it reopens the graph windows built from SQL results, the
 * Laengsschnitt windows and the table windows, and it fills the report selection for the current
 * product. The constructor stores the database, the XML graph type definitions and the report
 * settings that btnGo_Click later reads, and the base class fills the list boxes on Load.
 * btnGo_Click walks each product entry whose Produkt matches, collects every window that cannot be
 * restored into one list, and shows that list in a single message at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Northwoods.Go;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using System.Xml;
using Evdania.IO;
using System.IO;
using Evdania.Viewer.Report;
using System.Data;

namespace Evdania.Viewer
{
    public partial class FrmProjEinstellungenLoad : FrmProjekteinstellungen
    {
        /// <summary>
        /// Source of the SQL queries and of the tables opened in btnGo_Click; its
        /// CurrentMode.Programmname selects which product entry applies.
        /// </summary>
        Datenbank db;
        /// <summary>
        /// Nodes matched by their DisplayName attribute, each holding an SQL query and optionally
        /// an SQL2 query; when null, no graph window can be restored.
        /// </summary>
        XmlNodeList ganglinienDef;
        /// <summary>
        /// Shared report settings object that btnGo_Click updates in place from the loaded report
        /// entry.
        /// </summary>
        ReportEinstellung reportEinst;

        /// <summary>
        /// Leaves the database, definitions and settings unset; only the other constructor gives
        /// btnGo_Click the state it reads.
        /// </summary>
        public FrmProjEinstellungenLoad()
        {
            InitializeComponent();
        }

        public FrmProjEinstellungenLoad(Evdania.Gui.Controls.Projekteinstellung projEinstellung, GoView netzAnsicht, global::Evdania.Viewer.Datenbank datenbank, XmlNodeList xmlGanglinienDefinition, ReportEinstellung reportEinstellungen)
            :base(netzAnsicht)
        {
            InitializeComponent();
            this.projekteinstellung = projEinstellung;
            this.db = datenbank;
            // The product name comes from the database, so only entries saved for the currently
            // loaded product are shown and applied.
            this.aktuellesProdukt = datenbank.CurrentMode.Programmname;
            this.ganglinienDef = xmlGanglinienDefinition;
            this.reportEinst = reportEinstellungen;
            // Loading only shows the stored values, so the text fields, the file picker button and
            // the option controls are locked, and the file name box gets the width of the project
            // name box.
            this.tbDateiname.ReadOnly = true;
            this.tbProjBezeichnung.ReadOnly = true;
            this.tbKommentar.ReadOnly = true;
            this.btnSelect.Visible = false;
            this.tbDateiname.Width = this.tbProjBezeichnung.Width;
            this.cbIgnoreKoordinate0.Enabled = false;
            this.rbtnNachtraeglDefinierteGLs.Enabled = false;
            this.rbtnVordefinierteGLs.Enabled = false;
        }

        /// <summary>
        /// Doubles each single quote so a value can go inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null stays null.
        /// </summary>
        private static string sqlWert(string wert)
        {
            return wert == null ? null : wert.Replace("'", "''");
        }

        protected override void btnGo_Click(object sender, EventArgs e)
        {

            // Wait cursor on the main form; it is reset both in the catch and after it.
            Program.MainForm.Cursor = Cursors.WaitCursor;
            List<string> errorList = new List<string>();
            try
            {
                // Flips the main form's zero-coordinate option only when the saved flag differs
                // from the database's current state.
                if (projekteinstellung.IgnoreKoordinate0 != db.Koordinaten0Ignoriert)
                {
                    Program.MainForm.Toggle0KoordsIgnoreChecked(projekteinstellung.IgnoreKoordinate0);
                }
                foreach (ProjekteinstellungProduktbezogeneEinstellungen pbe in projekteinstellung.ProduktbezogeneEinstellungen)
                {
                    // Every product entry with the current product name is applied, not just the
                    // first one.
                    if (pbe.Produkt.Equals(this.aktuellesProdukt))
                    {                      

                        // Graph windows need the type definitions; without them one error entry is
                        // added for this product entry, and the other window kinds still load.
                        if (this.ganglinienDef != null)
                        {
                            foreach (TypDiagramm diagramm in pbe.GanglinienFenster)
                            {
                                XmlNode eleGltypNodeTag = null;
                                // Linear search for the first definition whose DisplayName equals
                                // the diagram's type; a diagram with no match is skipped without
                                // an error entry.
                                foreach (XmlNode eleGltypNode in ganglinienDef)
                                {
                                    if (eleGltypNode.Attributes["DisplayName"].Value.Equals(diagramm.Ganglinientyp))
                                    {
                                        eleGltypNodeTag = eleGltypNode;
                                        break;
                                    }
                                }
                                if (eleGltypNodeTag != null)
                                {
                                    string sql = eleGltypNodeTag.SelectSingleNode("SQL").InnerText;
                                    string name = diagramm.Name;
                                    string nodeType = null;

                                    // A name with a hyphen fills two placeholders. For "K1 - P2",
                                    // @1 becomes "K1" and @2 becomes "P2", the graph name is "K1"
                                    // and nodeType is "P2". Split cuts at every hyphen, but only
                                    // the first two parts are used, and nodeType is set only if
                                    // the query contains @2.
                                    if (diagramm.Name.Contains('-'))
                                    {  //haben wir hier eine Ganglinien Spezialgefuege ( mehrere Elemente in einer Ganglinie)

                                        string[] nameArrayDiagramm = diagramm.Name.Split(new char[] { '-' });
                                        if(nameArrayDiagramm != null && nameArrayDiagramm.Length >= 2)
                                        {
                                            name = nameArrayDiagramm[0].TrimEnd();
                                            sql = sql.Replace("@1", sqlWert(nameArrayDiagramm[0].Trim()));
                                            if(sql.Contains("@2"))
                                            {
                                                sql = sql.Replace("@2", sqlWert(nameArrayDiagramm[1].TrimStart()));
                                                nodeType = nameArrayDiagramm[1].TrimStart();
                                            }
                                        }
                                    }
                                    else if (sql.Contains("@1"))
                                    {
                                        sql = sql.Replace("@1", sqlWert(name));
                                    }

                                    // The first query's table is always first in tabellen, and
                                    // whether it has rows decides if the window opens.
                                    DataTable gl = new DataTable();
                                    gl.Load(db.DB.ReadSelect(sql));
                                    List<DataTable> tabellen = new List<DataTable>();
                                    tabellen.Add(gl);
                                    // Optional second query, filled in the same way; its table is
                                    // added only when it returns rows.
                                    XmlNode queryNode = eleGltypNodeTag.SelectSingleNode("SQL2");

                                    if (queryNode != null)
                                    {
                                        string sql2 = queryNode.InnerText;

                                        if (diagramm.Name.Contains('-'))
                                        {  //haben wir hier eine Ganglinien Spezialgefuege ( mehrere Elemente in einer Ganglinie)

                                            string[] nameArrayGlow = diagramm.Name.Split(new char[] { '-' });
                                            if (nameArrayGlow != null && nameArrayGlow.Length >= 2)
                                            {
                                                sql2 = sql2.Replace("@1", sqlWert(nameArrayGlow[0].Trim()));
                                                if (sql2.Contains("@2"))
                                                {
                                                    sql2 = sql2.Replace("@2", sqlWert(nameArrayGlow[1].TrimStart()));
                                                }
                                            }
                                        }
                                        else if (sql2.Contains("@1"))
                                        {
                                            sql2 = sql2.Replace("@1", sqlWert(name));
                                        }

                                        DataTable gl2 = new DataTable();
                                        gl2.Load(db.DB.ReadSelect(sql2));

                                        if (gl2 != null && gl2.Rows.Count > 0)
                                        {
                                            tabellen.Add(gl2);
                                        }                                        
                                    }


                                    // An empty result from the first query means the graph cannot
                                    // be shown, so the diagram is reported instead.
                                    if (gl.Rows.Count > 0)
                                    {
                                        int typNummer = -1;
                                        // The element type number is looked up from the graph name
                                        // in the net document and handed to the graph control
                                        // together with the tables, the optional nodeType and the
                                        // matched definition node.
                                        HelperClass.TryGetElementtypNummer(name, netzansicht.Document, out typNummer);
                                        UcShowGraph glshow = new UcShowGraph(db, tabellen, name, nodeType, this.db.Basename, Program.MainForm.IsGLmitKonstanten, eleGltypNodeTag, typNummer);
                                        glshow.PlaceOnTabPage();
                                    }
                                    else
                                        errorList.Add(Properties.Resources.Ganglinie + ": " + diagramm.ToString());
                                }
                            }
                        }
                        else
                        {
                            errorList.Add(Properties.Resources.ProjDateiFehlerGanglinie);
                        }
                        foreach (TypLaengsschnitt laengsschnitt in pbe.LaengsschnittFenster)
                        {
                            // Each section is first checked against the current net, and an
                            // invalid one is reported by name. An exception adds a generic entry
                            // and breaks out of the loop, so the remaining sections of this entry
                            // are not tried.
                            try
                            {
                                if (isLaengsschnittValid(laengsschnitt.Knotenliste, laengsschnitt.Kantenliste))
                                {
                                    LaengsschnittLauncher laengsl = new LaengsschnittLauncher(laengsschnitt);
                                    // Takes the file and product name from the main form's current
                                    // database rather than from db.
                                    UcShowLaengsschnitt llschnitt = new UcShowLaengsschnitt(Program.MainForm, laengsl, new FileInfo(Program.MainForm.aktuelleDatenbank.Dateiname),
                                        Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname);
                                    llschnitt.PlaceOnTabPage();
                                }
                                else
                                    errorList.Add(laengsschnitt.Name);
                            }
                            catch (Exception)
                            {
                                errorList.Add(Properties.Resources.ProjDateiFehlerLaengsschnitt);
                                break;
                            }
                        }

                        // One selection helper on the net view is shared by all table windows of
                        // this entry.
                        SelectionTabelleNetz selction = new SelectionTabelleNetz(netzansicht);
                        foreach (TypTabelle tabelle in pbe.TabellenFenster)
                        {
                            try
                            {
                                // A null control from ShowTable is skipped without an error entry;
                                // any exception adds the table to the errors, and the loop goes
                                // on.
                                UcShowTable uctable = this.db.ShowTable(tabelle.Name, tabelle.Tabellentitel, tabelle.Art, selction);
                                if (uctable != null)
                                {
                                    uctable.PlaceOnTabPage();
                                }
                            }
                            catch
                            {
                                errorList.Add(Properties.Resources.Tabelle + ": " + tabelle.ToString());
                            }
                        }
                        if (pbe.Berichtseinstellungen != null)
                        {
                            // The report flag is copied into the shared report settings before the
                            // report diagrams are merged.
                            this.reportEinst.mitEigenerGLDef = pbe.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;
                            foreach (TypDiagramm diagr in pbe.Berichtseinstellungen.GanglinienBericht)
                            {
                                // A report diagram is kept only if its name is a node or link in
                                // the current net document, and only if its Name plus
                                // Abschnittsname pair is new in listNachtrSelectedGLs, so loading
                                // twice adds no duplicates.
                                if (DiagramNode.FindNode(diagr.Name, netzansicht.Document) != null || DiagramLink.FindLink(diagr.Name, netzansicht.Document) != null)
                                {
                                    TypDiagrammausgabe current = new TypDiagrammausgabe();
                                    current.Ganglinientyp = diagr.Ganglinientyp;
                                    current.Name = diagr.Name;
                                    current.Abschnittsname = diagr.Abschnittsname;
                                    bool vorhanden = false;
                                    foreach (TypDiagrammausgabe diagrausgabe in reportEinst.listNachtrSelectedGLs)
                                    {
                                        if (diagrausgabe.Name.Equals(current.Name) && diagrausgabe.Abschnittsname.Equals(current.Abschnittsname))
                                        {
                                            vorhanden = true;
                                            break;
                                        }
                                    }
                                    if (!vorhanden)
                                        reportEinst.listNachtrSelectedGLs.Add(current);
                                }
                                else
                                    errorList.Add(Properties.Resources.GanglinieBericht + ": " + diagr.ToString()); 
                            }
                        }
                    }
                }
                if (errorList.Count > 0)
                {
                    // Starts with a newline and puts another before each entry, so the list sits
                    // below a blank line: for entries A and B the suffix is newline, newline, A,
                    // newline, B.
                    string errorString = "\n";
                    foreach (string el in errorList)
                    {
                        errorString += "\n" + el;
                    }
                    MessageBox.Show(Properties.Resources.ProjDateiLoadInfo + errorString, Properties.Resources.Info, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere stops the remaining work, and the collected error list is
                // not shown; only the exception message appears.
                Logger.Log.Message(ex);
                Program.MainForm.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }
            Program.MainForm.Cursor = Cursors.Default;
            // The dialog reports OK even after an exception was shown.
            this.DialogResult = DialogResult.OK;
        }

        protected override void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile,
                HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.ProjEinstellLaden);
        }

        /// <summary>
        /// Sets the action button's caption, then runs the shared routine that fills the fields and
        /// lists.
        /// </summary>
        private void FrmProjEinstellungenLoad_Load(object sender, EventArgs e)
        {
            this.btnGo.Text = Properties.Resources.EinstellungenLaden;
            FrmProjEinstellungen_Load(sender, e);
        }
    }
}
