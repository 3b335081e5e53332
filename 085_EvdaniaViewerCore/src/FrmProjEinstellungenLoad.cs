using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Report;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// loads the projectsettings
    /// </summary>
    public partial class FrmProjEinstellungenLoad : FrmProjekteinstellungen
    {

        // <summary>
        /// enables the db specific loading
        /// </summary>
        private DatenbankManager db;

        /// <summary>
        ///  the definitions of the graph types
        /// </summary>
        private XmlNodeList ganglinienDef;

        // <summary>
        /// saves the report settings
        /// </summary>
        private ReportEinstellung reportEinst;

        /// <summary>
        /// Leaves db, ganglinienDef, reportEinst and projekteinstellung unset, so btnGo_Click is
        /// only usable on an instance built with the other constructor.
        /// </summary>
        public FrmProjEinstellungenLoad()
        {
            InitializeComponent();
        }

        /// <summary>
        /// constructor
        /// </summary>
        public FrmProjEinstellungenLoad(Projekteinstellung projEinstellung, XmlNodeList xmlGanglinienDefinition, ReportEinstellung reportEinstellungen)
        {
            InitializeComponent();

            // projekteinstellung must be set before the Load event, which validates it and closes
            // the dialog when it does not apply.
            this.projekteinstellung = projEinstellung;

            // setting the db-manager to enable the specific settings
            db               = ViewerManager.Manager.AktuelleDatenbank;
            // Only product entries whose Produkt equals this program name are applied in
            // btnGo_Click; all other entries in the file are skipped without a warning.
            aktuellesProdukt = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname;

            // May be null; then each matching product entry adds one warning instead of opening
            // its graph windows.
            ganglinienDef = xmlGanglinienDefinition;
            reportEinst   = reportEinstellungen;

            // set the textboxes readonly
            tbDateiname.ReadOnly      = true;
            tbProjBezeichnung.ReadOnly = true;
            tbKommentar.ReadOnly       = true;
            // hide the button to select a save-file
            btnSelect.Visible = false;
            // increase the with of the textbox so it overlaps the hidden button
            tbDateiname.Width = tbProjBezeichnung.Width;
            // set ignore 0-koordinates checkbox readonly
            cbIgnoreKoordinate0.Enabled = false;
            //Hide radio buttons so the user can`t select anything 
            rbtnNachtraeglDefinierteGLs.Enabled = false;
            rbtnVordefinierteGLs.Enabled        = false;
        }

        /// <summary>
        /// opens the charts,tables and cross sections specified in the selected file
        /// </summary>      
        protected override void btnGo_Click(object sender, EventArgs e)
        {
            // validate if project-settingsfile is valid/can be applied
            if(!ValidateProjekteinstellung())
            {
                // Returns without setting DialogResult, so the dialog stays open.
                return;
            }

            // we need the waitcursor
            ViewerManager.Manager.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // Collects the warnings from every product entry so they can be shown together in one
            // message box.
            var warnungen = new List<string>();

            try
            {
                // Korrektur des Ignorieren von 0-Knoten
                if (projekteinstellung.IgnoreKoordinate0 != ViewerManager.Manager.ViewManager.Ignoriere0Koordinaten)
                {
                    // Changed only when the stored value differs from the current one, and before
                    // any window below is opened.
                    ViewerManager.Manager.Toggle0KoordsIgnoreChecked(projekteinstellung.IgnoreKoordinate0);
                }

                foreach (ProjekteinstellungProduktbezogeneEinstellungen einstellungenProd in projekteinstellung.ProduktbezogeneEinstellungen)
                {
                    // Programme must be equal
                    if (einstellungenProd.Produkt.Equals(aktuellesProdukt))
                    {
                        // some settings depend on an opened view
                        SelectionTabelleNetz sel;

                        // we can only get the graph-settings if the definition of the graph-types is available
                        // this is the only reason we can get null as parameter ganglinienDef at this point
                        if (ganglinienDef != null)
                        {
                            #region handle graph-settings

                            // A diagram type without a definition whose DisplayName matches is
                            // skipped with no warning.
                            foreach (TypDiagramm typ in einstellungenProd.GanglinienFenster)
                            {
                                // search for the matching graph-definition
                                XmlNode gangDef = null;
                                foreach (XmlNode def in ganglinienDef)
                                {
                                    // The first matching definition wins. A definition without a
                                    // DisplayName attribute throws here, which ends the whole load
                                    // in the outer catch.
                                    if (def.Attributes["DisplayName"].Value.Equals(typ.Ganglinientyp))
                                    {
                                        gangDef = def;
                                        break;
                                    }
                                }
                                if (gangDef != null)
                                {
                                    var sql = gangDef.SelectSingleNode("SQL").InnerText;
                                    var name = typ.Name;
                                    var zusatz = typ.Zusatzfeld;

                                    // Single quotes are doubled so the name stays one SQL string
                                    // literal, e.g. S'1 becomes S''1. A null name removes "@1"
                                    // from the statement.
                                    if (sql.Contains("@1"))
                                    {
                                        sql = sql.Replace("@1", name?.Replace("'", "''"));
                                    }
                                    // If zusatz is null, "@2" stays in the statement unchanged.
                                    if (sql.Contains("@2") && zusatz != null)
                                    {
                                        sql = sql.Replace("@2", zusatz.Replace("'", "''"));
                                    }

                                    // fill the datatable
                                    DataTable dt = db.DB.GetDataTableWithDateTime(sql);
                                    List<DataTable> dataTable = new List<DataTable>();
                                    dataTable.Add(dt);

                                    // get the second sql-Statement
                                    XmlNode sqlSecond = gangDef.SelectSingleNode("SQL2");
                                    // SQL2 is optional. Its rows become a second table for the
                                    // same graph only when it returns any.
                                    if (sqlSecond != null)
                                    {
                                        string sqlString = sqlSecond.InnerText;
                                        if (sqlString.Contains("@1"))
                                        {
                                            sqlString = sqlString.Replace("@1", name?.Replace("'", "''"));
                                        }
                                        if (sqlString.Contains("@2") && zusatz != null)
                                        {
                                            sqlString = sqlString.Replace("@2", zusatz.Replace("'", "''"));
                                        }

                                        // Load the additional important rows in the result datatable, because second sql is not included in a second tab
                                        DataTable importantRows = new DataTable();
                                        importantRows.Load(db.DB.ReadSelect(sqlString));
                                        if (importantRows != null && importantRows.Rows.Count > 0)
                                        {
                                            dataTable.Add(importantRows);
                                        }
                                    }

                                    // A graph opens only when the first query returned rows. Rows
                                    // from SQL2 alone are not enough.
                                    if (dt.Rows.Count > 0)
                                    {
                                        // we will show all graphs even if only one will cause an exception
                                        try
                                        {
                                            // Only InvalidOperationException is handled per graph.
                                            // Any other exception reaches the outer catch and
                                            // stops all remaining loading.
                                            int elemInDef;
                                            HelperClass.TryGetElementtypNummer(name, aktuellesProdukt, gangDef, out elemInDef);
                                            // open the chart
                                            UcShowGraph graph = new UcShowGraph(dataTable, name, zusatz, db.Basename, ViewerManager.Manager.IsGLmitKonstanten, gangDef, elemInDef, ViewerManager.Manager.AktuelleDatenbank);
                                            graph.PlaceUserControl();
                                        }
                                        catch (InvalidOperationException ex)
                                        {
                                            // something went wrong with gettng the data or showing the chart
                                            // write an exception in the log and create a warning
                                            Logger.Log.Message(ex.ToString());
                                            warnungen.Add(name + ": " + ex.Message);
                                        }

                                    }// If datatable
                                    else
                                    {
                                        // there is no entry in the database for the defined chart
                                        warnungen.Add(Resources.Ganglinie + ": " + typ.ToString());
                                    }
                                }// if xmlnode

                            }// foreach diagram

                            #endregion
                        }
                        else
                        {
                            // Warning because graph-definiton file is missing so no settings can be set
                            warnungen.Add(Resources.ProjDateiFehlerGanglinie);
                        }

                        #region handle cross sections

                        // Sections are opened in file order, each after the graphs of the same
                        // product entry.
                        foreach (TypLaengsschnitt ls in einstellungenProd.LaengsschnittFenster)
                        {
                            try
                            {
                                // cross sections contains nodes and edges so the values must be checked seperatly
                                // so we can ignore separatly even if we got a warning
                                if (IsLaengsschnittValid(ls.Knotenliste, ls.Kantenliste))
                                {
                                    // the cross section must be constructed before showing the cross section
                                    LaengsschnittLauncher launcher = new LaengsschnittLauncher(ls);
                                    // Shows the section from ls. The launcher built on the line
                                    // above is not passed on.
                                    ViewerManager.Manager.LaengsschnittHelper.ShowLaengsschnitt(-1, ls);
                                }
                                else
                                {
                                    // Check if the cross section contains elements not available in this document (waring)
                                    warnungen.Add(ls.Name);
                                }
                            }
                            catch (Exception ex)
                            {
                                // something went wrong with gettng the data and showing or constructing the cross section
                                // write an exception in the log and create a warning
                                Logger.Log.Message(ex.ToString());
                                warnungen.Add(Resources.ProjDateiFehlerLaengsschnitt);
                                // After the first failing section, the remaining sections of this
                                // product entry are skipped, and only one general warning is added
                                // for them.
                                break;
                            }
                        }

                        #endregion

                        #region handle tables


                        // selection of the current nodes/edges/surfaces for tables etc
                        sel = new SelectionTabelleNetz(null, ViewerManager.Manager.ViewManager);

                        // All tables share the one selection created above. A table for which
                        // ShowTable returns null is skipped without a warning.
                        foreach (TypTabellenFenster tab in einstellungenProd.TabellenFenster)
                        {
                            try
                            {
                                // show the tables one after another
                                UcShowTable table = db.ShowTable(tab.Name, tab.Tabellentitel, tab.Art, sel);
                                if (table != null)
                                {
                                    table.PlaceUserControl();
                                }
                            }
                            catch (Exception ex)
                            {
                                // something went wrong with gettng the data or showing the table
                                // write an exception in the log and create a warning
                                Logger.Log.Message(ex.ToString());
                                warnungen.Add(Resources.Tabelle + ": " + tab.ToString());
                            }
                        }

                        #endregion

                        #region handle report

                        // Report graph choices are restored only when the file stores report
                        // settings for this product.
                        if (einstellungenProd.Berichtseinstellungen != null)
                        {
                            // add the report-informations to the ReportEinstellung
                            AddBerichtEinstellungenDotSpatial(einstellungenProd, warnungen);
                        }

                        #endregion
                    }
                }

                // show warnings in a messagebox if error occured while loading
                if (warnungen.Count > 0)
                {
                    // The warning text starts with a blank line and puts each warning on its own
                    // line. For warnings "A" and "B" this appends "\n\nA\nB" to ProjDateiLoadInfo.
                    string moreWarnings = "\n";
                    foreach (string warning in warnungen)
                    {
                        moreWarnings += "\n" + warning;
                    }
                    System.Windows.Forms.MessageBox.Show(Resources.ProjDateiLoadInfo + moreWarnings, Resources.Info,
                           System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }

            }
            catch (Exception ex)
            {
                // something general went wrong while loading the file
                // write an exception in the log and show a messagebox
                Logger.Log.Message(ex);
                // normalize the cursor
                ViewerManager.Manager.Cursor = System.Windows.Forms.Cursors.Default;
                // Warnings collected before the exception are not shown. Execution continues after
                // the catch, so the dialog still closes with OK.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            // normalize the cursor
            ViewerManager.Manager.Cursor = System.Windows.Forms.Cursors.Default;

            // indicates that click on go was successful and the form can be closed
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// saves the attributes for the report extension(DotSpatial)
        /// </summary>
        /// <param name="prodBezEinst">ProjekteinstellungProduktbezogeneEinstellungen</param>
        /// <param name="meldungen">warnings</param>
        private void AddBerichtEinstellungenDotSpatial(ProjekteinstellungProduktbezogeneEinstellungen prodBezEinst, List<string> meldungen)
        {
            // Overwrites the report flag with the file's value each time a matching product entry
            // is processed.
            this.reportEinst.mitEigenerGLDef = prodBezEinst.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;


            // Node and edge names of the network view are read once. A report graph is kept only
            // if its Name is one of them.
            HashSet<string> knoten = ViewerManager.Manager.ViewManager.GetNetzansichtNodes();
            HashSet<string> kanten = ViewerManager.Manager.ViewManager.GetNetzansichtEdges();
            foreach (TypDiagramm diagramm in prodBezEinst.Berichtseinstellungen.GanglinienBericht)
            {
                // to add the graph the object must exist in the document
                if (knoten.Contains(diagramm.Name) || kanten.Contains(diagramm.Name))
                {
                    AddReportEinstellung(diagramm);
                }
                else
                {
                    // warning if something (cross section etc.) can not be shown
                    meldungen.Add(Resources.GanglinieBericht + ": " + diagramm.ToString());
                }
            }
        }

        /// <summary>
        /// adds a graph type to the lists of graphs which will be added to the report
        /// </summary>
        /// <param name="type">TypDiagramm</param>
        private void AddReportEinstellung(TypDiagramm type)
        {
            // Copies only type, name and section name into the report entry.
            TypDiagrammausgabe typ = new TypDiagrammausgabe();
            typ.Ganglinientyp = type.Ganglinientyp;
            typ.Name = type.Name;
            typ.Abschnittsname = type.Abschnittsname;

            // check if item is already in the list
            bool alreadyInList = false;
            // Duplicates are matched on Name and Abschnittsname only, so a second graph type for
            // the same object and section is dropped.
            foreach (TypDiagrammausgabe _typ in this.reportEinst.listNachtrSelectedGLs)
            {
                if (_typ.Name.Equals(typ.Name) && _typ.Abschnittsname.Equals(typ.Abschnittsname))
                {
                    alreadyInList = true;
                    break;
                }
            }

            if (!alreadyInList)
            {
                // Appends to the existing report list, which is never cleared here, so earlier
                // selections remain.
                this.reportEinst.listNachtrSelectedGLs.Add(typ);
            }
        }

        protected override void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.ProjEinstellLaden);
        }

        private void FrmProjEinstellungenLoad_Load(object sender, EventArgs e)
        {
            // 
            // check if the selected file(project-settings) can be applied. If not show the path of the 
            // selected file and the information that he can`t be applied.
            // no file can`t be used because he is checked while selecting in ViewMain
            //   
            if (ValidateProjekteinstellung())
            {
                // The file is checked here before the form shows, and again in btnGo_Click before
                // anything is applied.
                this.btnGo.Text = Resources.EinstellungenLaden;
                this.FrmProjEinstellungen_Load(sender, e); // set the project-settings			
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(projekteinstellung.Dateiname + "\n\n" +
                Resources.ProjEinstDateiHierNichtAnwendbar, Resources.Info,
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                // Closes without DialogResult OK, so nothing from the file is applied.
                this.Close();
            }
        }

        /// <summary>
        /// Validation of selected Projektdatei
        /// </summary>
        private bool ValidateProjekteinstellung()
        {
            // A file with no product entries is treated like a missing file.
            if (projekteinstellung == null || projekteinstellung.ProduktbezogeneEinstellungen.Count() == 0)
            {
                return false;
            }

            // Also invalid when the file holds settings, but
            // GetProjEinstellungFuerAktuellesProdukt returns null for them.
            if (GetProjEinstellungFuerAktuellesProdukt() == null)
            {
                return false;
            }

            return true;
        }
    }
}
