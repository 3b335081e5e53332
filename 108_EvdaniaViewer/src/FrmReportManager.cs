/*
 * Shows a dialog that lists the reports defined in the current database mode's configuration, lets
 * the user choose one and tick its sections, and opens a preview window for it, optionally
 * compared against another loaded database. The constructor fills the report list from the Bericht
 * nodes under the Viewdefinition root and selects the first entry. That selection runs
 * lstBerichte_SelectedIndexChanged, which merges the report's config file with its includes,
 * deserializes it into the shared bericht field and fills the section list. The Load handler
 * records the collapsed heights of the form and its group boxes, and the two expand buttons add
 * fixed pixel deltas to those stored values. btnShow_Click copies the option controls into
 * bericht, may ask before a large report is generated, and builds FrmShowReport. On closing, the
 * user's own curve list is written back into the ReportEinstellung object passed to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Viewer.Properties;
using Evdania.Viewer.Report;

namespace Evdania.Viewer
{
    public partial class FrmReportManager : FrmStandardFensterBasis
    {
        #region Variablen
        // Absolutzahl, ab der bei Berichtsgenerierung Nachfragedialog erscheint
        private static int SchwellwertAnzDaten = 1000;

        // Abstand in Pixel, um den die Größe der Dialogelemente einzelner Bereiche geändert wird
        private static int deltaHeightGBoxVerglBericht = 40;
        /// <summary>
        /// Added to both gbWeiterOpt and its parent gbOptionen when the further options are
        /// expanded, so with both areas open the form is the collapsed height plus 40 plus 118
        /// pixels.
        /// </summary>
        private static int deltaHeightWeitereOpts = 118;

        #region Variablen zur Umsetzung einer dynamischen Berichts-Werteanzeige
        /// <summary>
        /// The database the dialog was opened for; it supplies the mode configuration, the
        /// row-count overview Uebersicht and the DB handle used for counting and curve lookups.
        /// </summary>
        private Datenbank datenbank = null;
        // Klasse, Objekt, Eigenschaften der Berichtsgenerierung
        private Bericht bericht = null;
        #endregion

        #region Variablen zu GUI-Darstellung
        // GUI-Element für weitere Optionen, standardmäßig minimiert
        private bool isWeitereOptOn = false;
        // GUI-Element für Vergleichsbericht, standardmäßig minimiert
        private bool isVergleichsberOn = false;

        // Höhen und Position der eingeklappten Dialogbereiche
        private int heightFrmCollapsed = 0;
        /// <summary>
        /// These heights are read once in FrmReportManager_Load, before anything is expanded; the
        /// toggle handlers always size from these base values plus a fixed delta, so toggling
        /// repeatedly does not make the boxes grow step by step.
        /// </summary>
        private int heightGBoxVerglBerichtCollapsed = 0;
        private int heightGBoxWeitereOptsCollapsed = 0;
        /// <summary>
        /// Holds the original Y of gbOptionen, not of gbWeiterOpt; btnVergleichsbericht_Click moves
        /// gbOptionen down from this value and back to it.
        /// </summary>
        private int locationYGBoxWeitereOpts = 0;
        private int heightGBoxOptionenCollapsed = 0;
        #endregion

        #region Variablen zu den Berichtsbausteinen/Konfigurationsdateien und XML-Elementen (interne Verwendungen)

        /// <summary>
        /// The constructor assigns this while looking up titles, and every report selection
        /// overwrites it with the selected report's config after its includes are merged; the Load
        /// handler and the curve dialog then use that merged document.
        /// </summary>
        private XmlDocument docConfigFile = null;
        #endregion

        #region Variable zur Verwendung von Remanenzen
		// Klasse zu Einstellungen (nachträglich eingestellte GLen, etc.)
        ReportEinstellung reportEinst = null;
        #endregion

        /// <summary>
        /// Maps each listed report name to its view-definition node so the selection handler can
        /// get from the list text back to the ConfigFile attribute; two reports with the same name
        /// make Dictionary.Add throw in the constructor.
        /// </summary>
        private Dictionary<string, XmlNode> dictBerichtDisplayname = null;
        #endregion
        #region Konstruktoren
        #region Konstruktor

        /// <summary>
        /// Builds the report list, loads the first report through the selection handler and copies
        /// its default options into the controls; it throws InvalidOperationException when no
        /// report is visible or when the first one leaves bericht null.
        /// </summary>
        public FrmReportManager(Datenbank aktuelleDatenbank, ReportEinstellung reportEinstellungen)
        {
            InitializeComponent();
            datenbank = aktuelleDatenbank;

            dictBerichtDisplayname = new Dictionary<string, XmlNode>();

            //Auflistung der Konfigurationsdateien für die Berichtsgruppen
            lstBerichte.Items.Clear();
            // Only Bericht elements that are direct children of the Viewdefinition root are
            // listed, in document order.
            XmlNodeList reportNodeList = datenbank.CurrentMode.Config.SelectNodes("/Viewdefinition/Bericht");

            XmlNode invisibleNode = null;
            string reportDisplayName = string.Empty;
            string reportConfigFile = string.Empty;
            XmlNode reportDisplayNameNode = null;
            XmlNode reportTitleNodes = null;
            foreach (XmlNode reportNode in reportNodeList)
            {
                // Prüfung auf invisible
                invisibleNode = reportNode.SelectSingleNode("@InvisibleKlasse");
                // A report is listed when it has no InvisibleKlasse attribute, when the attribute
                // is empty, or when the current mode of the main window's database does not report
                // that class as invisible.
                if (invisibleNode == null || string.IsNullOrEmpty(invisibleNode.Value) ||
                    !FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.IsInVisible(invisibleNode.Value))
                {
                    // Each listed report must carry a ConfigFile attribute, because .Value is read
                    // without a null check.
                    reportConfigFile = reportNode.SelectSingleNode("@ConfigFile").Value;

                    // Reset on every node so a name found for an earlier report is never reused
                    // for this one.
                    reportDisplayName = string.Empty;
                    reportDisplayNameNode = reportNode.SelectSingleNode("@DisplayName");
                    if (reportDisplayNameNode != null)
                    {
                        // Angabe für DisplayName
                        reportDisplayName = reportDisplayNameNode.Value;
                    }
                    else
                    {
                        // Kein DisplayName angegeben -> DisplayName-Angabe aus Bericht-Konfigurationsdatei
                        docConfigFile = Datenbank.OpenXML(reportNode.SelectSingleNode("@ConfigFile").Value, false);
                        // When the file cannot be opened or has no Bericht root, the name stays
                        // empty and the report is still listed under that empty text.
                        if (docConfigFile != null)
                        {
                            reportTitleNodes = docConfigFile.SelectSingleNode("/Bericht");
                            if (reportTitleNodes != null)
                            {
                                // The Bezeichnung attribute of the config's Bericht root becomes
                                // the list text.
                                reportDisplayName = reportTitleNodes.SelectSingleNode("@Bezeichnung").Value;
                            }
                        }
                    }

                    // The same string serves as dictionary key and list text, so the selected list
                    // text finds this node again.
                    dictBerichtDisplayname.Add(reportDisplayName, reportNode);
                    lstBerichte.Items.Add(reportDisplayName);
                }
            }
            // Assigned before the first selection below, because the selection handler copies the
            // user's curve settings from reportEinst.
            reportEinst = reportEinstellungen;

            if (lstBerichte.Items.Count > 0)
            {
                // Selecting the first entry runs lstBerichte_SelectedIndexChanged, which loads
                // bericht and fills lstThemen; the null check that follows relies on that.
                lstBerichte.SelectedIndex = 0;
                if (bericht == null)
                {
                    // The first report could not be loaded, so the form cannot be built.
                    throw new InvalidOperationException(Resources.KeineBerichte);
                }
            }	
            else
            {
                throw new InvalidOperationException(Resources.KeineBerichte);
            }

            //Datum und Seitennummerierung
            txtDatum.Value = DateTime.Now;
            // Copies the first report's default options into the check boxes; bericht is known to
            // be non-null at this point.
            SetBerichtsEinstellungenToFrm();

            // für horizontale Scrollbar
            colForVerticalScrollbar.Width = lstThemen.Width;

            // initiale Einstellung
            isWeitereOptOn = false;
            isVergleichsberOn = false;

            // Turns "page with count" on regardless of the report's MitSeitenanzahl value that
            // SetBerichtsEinstellungenToFrm has just applied.
            rbSeiteMAnzahl.Checked = true;
        }
        #endregion
        #endregion

        #region Ereignisroutinen

        /// <summary>
        /// Fenstertitel (Berichtsverwaltung + Basisname richtig schreiben
        /// </summary>
        private void FrmReportManager_Load(object sender, EventArgs e)
        {
            // The window title gets the database's Basename appended to the text set by the
            // designer resources.
            this.Text = this.Text + " - " + datenbank.Basename;

            // Prüfmethode, ob der button btnGlsDefinieren enabled sein soll -> bzw. selektierbares GL vorhanden
            // -> d.h. der Bericht trigger-Variablenwerte darstellt
            bool hatVordefinierteGanglinien = bericht.GetListVordefinierteGanglinien(datenbank.DB).Count > 0;
            // The curve-definition button is enabled when the merged config has selectable curves
            // or the report has at least one predefined curve in the database.
            btnGLsDefinieren.Enabled = bericht.HatSelektierbareGanglinien(docConfigFile, datenbank) ||
                                       hatVordefinierteGanglinien;

            // initiale Höhen der "eingeklappten" Dialogbereiche
            heightFrmCollapsed = this.Height;
            // Read here, after the form is laid out, as the collapsed baseline;
            // GetCurrentHeightForm and both expand handlers depend on these values being set
            // before either button is used.
            heightGBoxVerglBerichtCollapsed = gboxVergleich.Height;
            heightGBoxWeitereOptsCollapsed = gbWeiterOpt.Height;
            heightGBoxOptionenCollapsed = gbOptionen.Height;
            // initiale location GB WeiteRe Optionen
            locationYGBoxWeitereOpts = gbOptionen.Location.Y;

            // 1. Vergleichsberichte dürfen nur in Abhängigkeit des Basistyps und der Betriebsart angeboten werden
            // 2. Mindestvorraussetzung: min. zwei distinkte Basisfiles in der Liste "datenbankliste" vorhanden
            bool isVergleichsberichtAllowed = false;
            // A comparison needs another loaded database with a different file name but the same
            // Programmname; with only one database loaded the group stays disabled.
            if (Program.MainForm.datenbankListe.Count > 1)
            {
                int count = 0;
                foreach (Datenbank db in Program.MainForm.datenbankListe)
                {
                    if (!db.Dateiname.Equals(Program.MainForm.aktuelleDatenbank.Dateiname)
                        && db.CurrentMode.Programmname.Equals(Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname))
                    {
                        ++count;
                    }
                    // One matching database is enough, so the loop stops at the first match; for
                    // example, with the current A.db and B.db of the same program the count is 1
                    // and comparison is allowed, while a list holding only A.db twice gives 0.
                    if (count > 0)
                    {
                        break;
                    }
                }
                if (count < 1)
                {
                    isVergleichsberichtAllowed = false;
                }
                else
                {
                    isVergleichsberichtAllowed = true;
                }
            }
            // When comparison is not allowed the whole group, including its expand button
            // btnVergleichsbericht, is disabled.
            gboxVergleich.Enabled = isVergleichsberichtAllowed;

            if (isVergleichsberichtAllowed)
            {
                cboxVerglArt.Items.Clear();
                string[] aenumerationsberichtsarten = Enum.GetNames(typeof(EReportDiffAnzeigeModus));

                // Names are walked from last to first, so index 0 holds the enum member declared
                // last.
                for (int i = aenumerationsberichtsarten.Length - 1; i >= 0; --i)
                {
                    EReportDiffAnzeigeModus diffAnzeigeModus =
                        (EReportDiffAnzeigeModus)Enum.Parse(typeof(EReportDiffAnzeigeModus), aenumerationsberichtsarten[i]);
                    // Each enum value is wrapped in ReportDiffAnzeigeModus, the type that
                    // btnShow_Click casts the combo box selection to.
                    ReportDiffAnzeigeModus diffAnzeigeModusItem = new ReportDiffAnzeigeModus(diffAnzeigeModus);

                    cboxVerglArt.Items.Add(diffAnzeigeModusItem);
                }
                // Initiale Auswahl auf "Alles" setzen
                if (cboxVerglArt.Items.Count > 0)
                {
                    cboxVerglArt.SelectedIndex = 0;
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which stores the user's curve settings in reportEinst.
            Close();
        }

        private void chkDatum_CheckedChanged(object sender, EventArgs e)
        {
            txtDatum.Enabled = chkDatum.Checked;
        }

        private void chkSeitenzahl_CheckedChanged(object sender, EventArgs e)
        {
            // The page-number detail controls are only usable while page numbering itself is
            // switched on.
            txtSeite.Enabled = chkSeitenzahl.Checked;
            lbSeite.Enabled = chkSeitenzahl.Checked;
            rbSeite.Enabled = chkSeitenzahl.Checked;
            rbSeiteMAnzahl.Enabled = chkSeitenzahl.Checked;
        }


        #region Berichtsgenerierung, Print-Preview

        /// <summary>
        /// Berichtsgenerierung gemäß den gewählten Einstellungen
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            // Without a loaded report the button does nothing.
            if (bericht != null)
            {
                this.Cursor = Cursors.WaitCursor;

                int summeRelevAnzahl = 0;
                List<string> relevGroesseTabellenAnzNamen = new List<string>();
                // Each list item is matched to its section by display text through GetAbschnitt,
                // and the item's tick is written into the section's Anzeigen flag.
                foreach (ListViewItem item in lstThemen.Items)
                {
                    // Abschnitt finden, dessen Anzeigen-Flag einzustellen ist
                    BerichtAbschnitt abschnitt = bericht.GetAbschnitt(item.Text);

                    if (abschnitt != null)
                    {
                        abschnitt.Anzeigen = item.Checked;
                    }
                    else
                    {
                        abschnitt.Anzeigen = false;
                    }

                    // relevante Tabellen, deren Anzahl berichtsabschnitt-checked sind
                    if (abschnitt.Anzeigen && abschnitt.RelevanteTabelle != null && datenbank.Uebersicht.ContainsKey(abschnitt.RelevanteTabelle))
                    {
                        // Row counts come from the cached database overview, not from a fresh
                        // count; GetAbschnittHatDaten adds missing tables to that overview when
                        // the list is filled.
                        int relevAnzahl = datenbank.Uebersicht[abschnitt.RelevanteTabelle].Anzahl;
                        summeRelevAnzahl += relevAnzahl;
                        // A single table counts as large when it exceeds half the threshold; with
                        // 1000, sections of 600 and 400 rows sum to 1000, which is not above the
                        // threshold, so no question is asked, whereas 600 and 500 rows give 1100
                        // and the prompt names only the 600-row section.
                        if (relevAnzahl > SchwellwertAnzDaten / 2)
                        {
                            relevGroesseTabellenAnzNamen.Add(abschnitt.Bezeichnung);
                        }
                    }
                }
                // check Anzahl Datensätze
                if (summeRelevAnzahl > SchwellwertAnzDaten)
                {
                    bool askForLongTime = true;

                    // user settings for disabled form -> hide info-form
                    FrmReportLangNachfrage dlg = new FrmReportLangNachfrage();

                    EinstellungenAbschaltbarerDialog settingsDialog = null;
                    // The prompt can be switched off per dialog; its setting is found by comparing
                    // the stored title with the dialog's window text, and a match with Anzeigen
                    // false skips the question.
                    settingsDialog = Program.Settings.AbschaltbarerDialog.Find(delegate(EinstellungenAbschaltbarerDialog f) { return f.Title == dlg.Text; });
                    if (settingsDialog != null && !settingsDialog.Anzeigen)
                    {
                        // nicht anzeigen
                        askForLongTime = false;
                    }

                    if (askForLongTime)
                    {
                        // build info message for time-consuming report generating
                        string message = string.Empty;

                        // info message: optional part, depended on "betroffene Abschnitte"
                        if (relevGroesseTabellenAnzNamen.Count == 1)
                        {
                            // One large section picks the singular text, several pick the plural;
                            // when the sum is large but no single table is, the details text stays
                            // empty.
                            message = Resources.Bericht_GenerierungLangerAbschnitt;
                        }
                        else if (relevGroesseTabellenAnzNamen.Count > 1)
                        {
                            message = Resources.Bericht_GenerierungLangeAbschnitte;
                        }
                        // Each large section is appended on its own line below the introductory
                        // text.
                        foreach (string abschnittText in relevGroesseTabellenAnzNamen)
                        {
                            message += string.Format("\r\n {0}", abschnittText);
                        }

                        dlg.SetDetailsText(message);

                        // cancel report generating
                        if (dlg.ShowDialog() != DialogResult.Yes)
                        {
                            this.Cursor = Cursors.Default;
                            // Declining returns before any option is copied to bericht, though the
                            // Anzeigen flags set in the loop above remain changed.
                            return;
                        }
                    }
                }

                // übernimm alle gewählten Einst. aus dem Frm. an das Bericht-Objekt          
                bericht.MitBerichtskopf = chkBerichtskopf.Checked;
                bericht.MitDatum = chkDatum.Checked;
                bericht.MitSeitenzahl = chkSeitenzahl.Checked;
                bericht.MitSeitenanzahl = rbSeiteMAnzahl.Checked;
                bericht.Inhaltsverzeichnis = chkInhaltsverzeichnis.Checked;
                bericht.Deckblatt = chkDeckblatt.Checked;
                bericht.GemeinsameSkalierung = chkGanglinienSkalierung.Checked;
                // All option controls are copied into bericht only now, so the controls are the
                // single source for these settings at generation time.
                bericht.LeereAbschnitteDrucken = chkLeereAbschnitte.Checked;

                FrmShowReport dlgReportPreview = null;

                // Fall "Bericht ohne Vergleichsberichtbezug erzeugen" bzw. ein gültiges Datenbankitem aus der Combobox zur Verfügung gestellt wird,
                // ist eine Berichtsdarstellung mit Vergleich respektive einer gewählten Datenbank für den Abschnittsvergleich verfügbar
                if (cbVergleich.Checked
                    && cbDatenbankliste.SelectedItem is Datenbank)
                {
                    // gewählte second trigger: Datenbankitem
                    Datenbank vergleichsDatenbankItem = (Datenbank)cbDatenbankliste.SelectedItem;
                    // SelectedItem is null when nothing is selected in the mode combo box; the
                    // fallback below then uses Alles.
                    ReportDiffAnzeigeModus reportDiffAnzeigeModus = (ReportDiffAnzeigeModus)cboxVerglArt.SelectedItem;

                    // standardmäßig falls initial nicht von Combobox geladen
                    if (reportDiffAnzeigeModus == null)
                    {
                        reportDiffAnzeigeModus = new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.Alles);
                    }

                    // The comparison preview receives both databases and the display mode, while
                    // the plain preview receives only the current mode and DB handle.
                    dlgReportPreview = new FrmShowReport(this.datenbank, vergleichsDatenbankItem, reportDiffAnzeigeModus,
                                                         this.bericht, this.txtDatum.Value, (int)this.txtSeite.Value);
                }
                else
                {
                    // Berichtsdarstellung ohne Vergleich
                    dlgReportPreview = new FrmShowReport(datenbank.CurrentMode, datenbank.DB, bericht, txtDatum.Value, (int)txtSeite.Value);
                }

                // The preview is shown modeless, so the manager stays open and can produce further
                // previews with other settings.
                dlgReportPreview.Show();
                this.Cursor = Cursors.Default;
            }
        }
        #endregion

        #region Berichtsthemen / auswahl gruppen

        /// <summary>
        /// Nach Wahl des Berichtgruppentyps wird die Berichtsthemenliste gefüllt
        /// </summary>
        private void lstBerichte_SelectedIndexChanged(object sender, EventArgs e)
        {
            // gewählter Berichtstypenname
            object oReportGruppenAuswahl = lstBerichte.SelectedItem;

            // Berichtsthemenliste löschen
            lstThemen.Items.Clear();

            // A null selection only empties the section list.
            if (oReportGruppenAuswahl != null)
            {
                // gewählter Config-file-/folder-Name
                XmlNode configItem = null;
                // When the list text has no dictionary entry, the previously loaded bericht is
                // kept and refilled below.
                if (dictBerichtDisplayname.TryGetValue(oReportGruppenAuswahl.ToString(), out configItem))
                {
                    string configFileString = configItem.SelectSingleNode("@ConfigFile").Value;

                    try
                    {
                        // ausgewählte Konfigurationsdatei öffnen
                        docConfigFile = Datenbank.OpenXML(configFileString, false);
                        // When OpenXML returns null the config is treated as missing: a message
                        // names the file and report, and the dialog closes.
                        if (docConfigFile != null)
                        {
                            // The contents of each Include file are appended under the Bericht
                            // root before deserialization, so included sections become part of
                            // bericht.
                            XmlNode nodBericht = docConfigFile.SelectSingleNode("/Bericht");

                            // include-Dateien laden
                            foreach (XmlNode nodInclude in docConfigFile.SelectNodes("/Bericht/Include"))
                            {
                                XmlDocument docInclude = Datenbank.OpenXML(nodInclude.InnerText, true);

                                foreach (XmlNode nodTagIncludeXML in docInclude.DocumentElement.ChildNodes)
                                {
                                    // ImportNode with deep copy creates the node in
                                    // docConfigFile's own document; AppendChild throws for a node
                                    // that belongs to a different document.
                                    XmlNode nodNeu = docConfigFile.ImportNode(nodTagIncludeXML, true);
                                    nodBericht.AppendChild(nodNeu);
                                }
                            }

                            // übriges Xml-Doc-Dokument verwenden und Bericht-Klasse (mit Abschnitten als eine Serialisierung) instanzieren
                            using (StringReader stringReader = new StringReader(docConfigFile.OuterXml))
                            using (XmlTextReader xmlReader = new XmlTextReader(stringReader))
                            {
                                // With no resolver, the reader does not fetch external DTDs or
                                // entities while the serializer reads the merged document.
                                xmlReader.XmlResolver = null;
                                XmlSerializer xSerializer = new XmlSerializer(typeof(Bericht));
                                // Replaces the shared bericht field, discarding the previous
                                // report's section flags and options.
                                bericht = (Bericht)xSerializer.Deserialize(xmlReader);

                                // A Title attribute on the view-definition node wins over the
                                // config's Bezeichnung; without one, the list text is used
                                // whenever it differs, for example when a DisplayName attribute
                                // was given.
                                XmlNode dispNameNode = configItem.SelectSingleNode("@Title");
                                if (dispNameNode != null)
                                {
                                    bericht.Bezeichnung = dispNameNode.Value;
                                }
                                else if (!oReportGruppenAuswahl.ToString().Equals(bericht.Bezeichnung))
                                {
                                    bericht.Bezeichnung = oReportGruppenAuswahl.ToString();
                                }
                            }

                        }
                        else
                        {
                            MessageBox.Show(string.Format(Resources.BerichtConfigFehlt, configFileString,
                                                          oReportGruppenAuswahl.ToString()));
                            Close();
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        //Diverse Exceptions, keine gemeinsame Basisklasse!
                        Logger.Log.Message(ex);
                        // Any exception while loading, merging or deserializing is logged, shown
                        // to the user and closes the dialog.
                        MessageBox.Show(ex.Message);

                        Close();
                        return;
                    }
                }

                // The user's own curve setting and list from reportEinst are attached to every
                // loaded report, so they carry over when the user switches reports.
                bericht.MitEigenerGanglinienliste = reportEinst.mitEigenerGLDef;
                bericht.ListeEigeneGanglinien = reportEinst.listNachtrSelectedGLs;

                // Berichtsthemenliste füllen
                FillBerichtsthemenliste();

                // Alle Einstellungen des Berichts im Frm setzen
                SetBerichtsEinstellungenToFrm();
            }
        }

        /// <summary>
        /// Rebuilds the section list from bericht.Abschnitt, computing each section's visibility
        /// and data flags and storing them on the section, where lstThemen_ItemChecked and
        /// btnShow_Click read them later.
        /// </summary>
        private void FillBerichtsthemenliste()
        {
            // Berichtsthemenliste löschen
            lstThemen.Items.Clear();

            foreach (BerichtAbschnitt abschnitt in bericht.Abschnitt)
            {
                // Für die BerichtAbschnitt wird der Anzeigeflag ermittelt
                abschnitt.BedingungShowAbschnittResult = GetAbschnittBedingungShowResult(abschnitt);
				// Besides returning the flag, this call may add missing tables to
				// datenbank.Uebersicht.
				abschnitt.HatDaten = GetAbschnittHatDaten(abschnitt);

                // Checked-Einstellung für Abschnitt in Liste
                bool hatListischeDef = true;
                // With the user's own curve list active, a curve section is only pre-ticked when
                // that list has an entry for it.
                if (this.bericht.MitEigenerGanglinienliste)
                {
                    if (abschnitt.Item is TypGanglinie)
                    {
                        hatListischeDef = this.GetAbschnittHatNachtraeglichDefGLs(abschnitt);
                    }
                }

                // The item text is the section's Bezeichnung, which btnShow_Click uses to find the
                // section again.
                ListViewItem item = new ListViewItem(abschnitt.Bezeichnung);

				// Bericht-Abschnitt (Themen-Liste) nur darstellen falls die Invisiblebedingung(en) nicht zutreffen
                if (abschnitt.BedingungShowAbschnittResult)
                {
					// Sections without data are still listed and can be ticked; they are only
					// grayed and given a tooltip.
					if (!abschnitt.HatDaten)
                    {
                        // grau darstellen, falls keine Daten verfügbar sind
                        item.ForeColor = Color.Gray;
                        item.ToolTipText = string.Format(Resources.ReportAbschnittKeineDaten, item.Text);
                    }

                    // CHECKED = Eigenschaft Abschnitt.Anzeigen && fulfill invisible-conditions && hatListischeDef
                    item.Checked = abschnitt.Anzeigen && abschnitt.BedingungShowAbschnittResult && hatListischeDef;
                    // Tag setzen, um leichter an das Objekt BericthAbschankltt zu kommen
                    item.Tag = abschnitt;
                    // Sections hidden by their InvisibleKlasse never get an item, so btnShow_Click
                    // never updates their Anzeigen flag.
                    lstThemen.Items.Add(item);
                }
            }
        }

        private void btnAllesAuswaehlen_Click(object sender, EventArgs e)
        {
            // Alle Abschnitte werden zum Druck ausgewählt
            foreach (ListViewItem item in lstThemen.Items)
            {
                // Setting Checked raises ItemChecked for every item, so lstThemen_ItemChecked
                // still vetoes ticks on sections that may not be shown.
                item.Checked = true;
            }
        }

        private void btnAuswahlInvertieren_Click(object sender, EventArgs e)
        {
            // Die Berichtsauswahl wird invertiert
            foreach (ListViewItem item in lstThemen.Items)
            {
                // Inverting also passes through lstThemen_ItemChecked, so a section that may not
                // be shown cannot end up ticked.
                item.Checked = !item.Checked;
            }
        }

        private void btnKeineAuswahl_Click(object sender, EventArgs e)
        {
            // Keiner der Abschnitte wird zum Druck ausgewählt
            foreach (ListViewItem item in lstThemen.Items)
            {
                item.Checked = false;
            }
        }
        #endregion

        #region Berichtoptionen und -einstellungen

        private void btnFirmendaten_Click(object sender, EventArgs e)
        {
            //Firmendaten für den Berichtskopf
            FrmFirmendaten frmFirmendaten = new FrmFirmendaten(Program.Settings);
            // Opened modally with the program settings, where the company data for the report
            // header is edited.
            frmFirmendaten.ShowDialog();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help topic for the report assistant from the help file named in the
            // resources.
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.Berichtsassistent);
        }

        /// <summary>
        /// Setting chkDatum and chkSeitenzahl here also runs their CheckedChanged handlers whenever
        /// the value changes, enabling or disabling the dependent controls to match.
        /// </summary>
        private void SetBerichtsEinstellungenToFrm()
        {
            chkDatum.Checked = bericht.MitDatum;
            chkSeitenzahl.Checked = bericht.MitSeitenzahl;
            rbSeiteMAnzahl.Checked = bericht.MitSeitenanzahl;
            // Both radio buttons are set explicitly so that exactly one of them ends up selected.
            rbSeite.Checked = !bericht.MitSeitenanzahl;
            chkBerichtskopf.Checked = bericht.MitBerichtskopf;
            chkInhaltsverzeichnis.Checked = bericht.Inhaltsverzeichnis;
            chkDeckblatt.Checked = bericht.Deckblatt;
            chkGanglinienSkalierung.Checked = bericht.GemeinsameSkalierung;
            chkLeereAbschnitte.Checked = bericht.LeereAbschnitteDrucken;
        }
        #endregion

        #region Weitere Optionen

        private void btnWeitereOptionen_Click(object sender, EventArgs e)
        {
            // Each click flips the state; the icon comes from an embedded resource, and when the
            // stream is null the old image is kept.
            isWeitereOptOn = !isWeitereOptOn;

            Assembly assemblyExec = Assembly.GetExecutingAssembly();
            Stream streamIcon = null;
            if (isWeitereOptOn)
            {
                streamIcon = assemblyExec.GetManifestResourceStream("Evdania.Viewer.Icons.Collapse_large.bmp");
            }
            else
            {
                streamIcon = assemblyExec.GetManifestResourceStream("Evdania.Viewer.Icons.Expand_large.bmp");
            }
            if (streamIcon != null)
            {
                this.btnWeitereOptionen.Image = Image.FromStream(streamIcon);
            }

            // Only the check boxes and the curve button are hidden; the expand button itself stays
            // visible so the area can be reopened.
            chkDeckblatt.Visible = isWeitereOptOn;
            chkInhaltsverzeichnis.Visible = isWeitereOptOn;
            chkGanglinienSkalierung.Visible = isWeitereOptOn;
            chkLeereAbschnitte.Visible = isWeitereOptOn;

            btnGLsDefinieren.Visible = isWeitereOptOn;

            if (isWeitereOptOn)
            {
                // Both gbWeiterOpt and gbOptionen grow by the same delta; a box whose collapsed
                // height was 50 becomes 168, and the form height is recomputed from both flags, so
                // an expanded comparison area keeps its extra space.
                gbWeiterOpt.Size = new Size(gbWeiterOpt.Width, heightGBoxWeitereOptsCollapsed + deltaHeightWeitereOpts);

                // Anpassung der Dialog-Block-Elementen für radioButtons: Vertikale Verschiebung
                gbOptionen.Size = new Size(gbOptionen.Width, heightGBoxOptionenCollapsed + deltaHeightWeitereOpts);

                // Groesse Dialogfenster
                this.Size = new Size(this.Width, GetCurrentHeightForm());
            }
            else
            {
                gbWeiterOpt.Size = new Size(gbWeiterOpt.Width, heightGBoxWeitereOptsCollapsed);

                gbOptionen.Size = new Size(gbOptionen.Width, heightGBoxOptionenCollapsed);
                this.Size = new Size(this.Width, GetCurrentHeightForm());
            }
        }

        private void btnGLsDefinieren_Click(object sender, EventArgs e)
        {
            // The curve dialog may change bericht's own curve list; only OK refills the section
            // list, so the gray marking and ticks reflect the new curves.
            DialogResult dialogResult = datenbank.ShowGanglinienForReport(bericht, docConfigFile);

            if (dialogResult == DialogResult.OK)
            {
                // Berichtsthemenliste neu füllen, falls Änderungen im Dialog
                FillBerichtsthemenliste();
            }
        }
        #endregion
        #region speicherung von remanenten gl-ausgabewerten über jeden neuaufruf und jede berichtsklasse

        private void FrmReportManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Writes the current report's curve settings into the object passed to the
            // constructor, so the next manager opened with it starts with them.
            reportEinst.mitEigenerGLDef = this.bericht.MitEigenerGanglinienliste;

            if (this.bericht.ListeEigeneGanglinien != null)
            {
                reportEinst.listNachtrSelectedGLs = this.bericht.ListeEigeneGanglinien;
            }
            else
            {
                // A null list is stored as a new empty list instead.
                reportEinst.listNachtrSelectedGLs = new List<TypDiagrammausgabe>();
            }
        }
        #endregion
        #region Vergleichsbericht (Äquivalenz zwischen jeweils einem Basisfile-Datenbank), gibt neben Bericht-Differenzdarstellung auch Drucklegungselemente

        // Ereignisroutine für Aktivierung des check boxes Vergleich
        private void cbVergleich_CheckedChanged(object sender, EventArgs e)
        {
            lbVergleich.Enabled = cbVergleich.Checked;
            cbDatenbankliste.Enabled = cbVergleich.Checked;
            lbDiffAnzeigeModus.Enabled = cbVergleich.Checked;
            cboxVerglArt.Enabled = cbVergleich.Checked;

            // The database combo box is cleared on every toggle and rebuilt only when ticked;
            // unticked it stays empty, so btnShow_Click falls back to the plain report.
            cbDatenbankliste.Items.Clear();

            if (cbVergleich.Checked)
            {
                // einfüllen (in Combobox) von mainform/datenbankliste abzüglich gewählter Datenbank
                // Kriterium: Programmname muss identisch sein
                bool isAdded = false;
                foreach (Datenbank db in Program.MainForm.datenbankListe)
                {
                    // Same criterion as in the Load handler: a different file name but the same
                    // Programmname as the current database.
                    if (!db.Dateiname.Equals(Program.MainForm.aktuelleDatenbank.Dateiname)
                        && db.CurrentMode.Programmname.Equals(Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname))
                    {
                        isAdded = false;
                        // Databases whose file name is already listed are skipped, so each one
                        // appears once.
                        foreach (Datenbank item in cbDatenbankliste.Items)
                        {
                            if (item.Dateiname.Equals(db.Dateiname))
                            {
                                isAdded = true;
                                break;
                            }
                        }
                        if (!isAdded)
                        {
                            cbDatenbankliste.Items.Add(db);
                        }
                    }
                }

                if (cbDatenbankliste.Items.Count > 0)
                {
                    // Selecting index 0 raises SelectedIndexChanged, which sets the tooltip to
                    // that database's file name; DisplayMember makes the entries show their
                    // Basename.
                    cbDatenbankliste.SelectedIndex = 0;
                    cbDatenbankliste.DisplayMember = "Basename";
                }
            }
        }

        // Ereignisroutine für Aktivierung des buttons btnVergleichsbericht
        private void btnVergleichsbericht_Click(object sender, EventArgs e)
        {
            isVergleichsberOn = !isVergleichsberOn;

            // Expanding also ticks cbVergleich and collapsing unticks it, so a collapsed group
            // never produces a comparison report, and the checkbox handler fills the database
            // list.
            cbVergleich.Checked = this.isVergleichsberOn;
            Assembly assemblyExec = Assembly.GetExecutingAssembly();
            Stream streamIcon = null;
            if (isVergleichsberOn)
            {
                streamIcon = assemblyExec.GetManifestResourceStream("Evdania.Viewer.Icons.Collapse_large.bmp");
            }
            else
            {
                streamIcon = assemblyExec.GetManifestResourceStream("Evdania.Viewer.Icons.Expand_large.bmp");
            }
            if (streamIcon != null)
            {
                this.btnVergleichsbericht.Image = Image.FromStream(streamIcon);
            }

            cbVergleich.Visible = isVergleichsberOn;
            lbVergleich.Visible = isVergleichsberOn;
            lbDiffAnzeigeModus.Visible = isVergleichsberOn;
            cbDatenbankliste.Visible = isVergleichsberOn;
            cboxVerglArt.Visible = isVergleichsberOn;

            if (isVergleichsberOn)
            {
                gboxVergleich.Size = new Size(gboxVergleich.Width, heightGBoxVerglBerichtCollapsed + deltaHeightGBoxVerglBericht);
                // gbOptionen is moved down from its stored original Y rather than resized, and the
                // form height is recomputed from both flags.
                gbOptionen.Location = new Point(gbOptionen.Location.X, locationYGBoxWeitereOpts + deltaHeightGBoxVerglBericht);
                this.Size = new Size(this.Width, GetCurrentHeightForm());
            }
            else
            {
                gboxVergleich.Size = new Size(gboxVergleich.Width, heightGBoxVerglBerichtCollapsed);
                gbOptionen.Location = new Point(gbOptionen.Location.X, locationYGBoxWeitereOpts);
                this.Size = new Size(this.Width, GetCurrentHeightForm());
            }
        }

        // Ereignisroutine für Änderungen in der Auswahl, d.h. gewählte Datenbankinformation
        private void cbDatenbankliste_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The tooltip shows the selected database's full file name; an empty string clears it.
            if (cbDatenbankliste.SelectedItem != null && cbDatenbankliste.SelectedItem is Datenbank)
            {
                this.toolTip1.SetToolTip(cbDatenbankliste, ((Datenbank)cbDatenbankliste.SelectedItem).Dateiname);
            }
            else
            {
                this.toolTip1.SetToolTip(cbDatenbankliste, "");
            }
        }
        #endregion

        #region Bearbeitungsroutinen der Itemauswahl

		private void lstThemen_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Only ticking is checked; unticking is always allowed.
			if (e.Item.Checked && e.Item.Tag != null && e.Item.Tag is BerichtAbschnitt)
			{
				BerichtAbschnitt abschnitt = e.Item.Tag as BerichtAbschnitt;

				// Setting Checked to false raises ItemChecked again, but the outer condition then
				// fails on Checked, so the handler does not recurse further.
				if (!abschnitt.BedingungShowAbschnittResult)
				{
					// Itemauswahl zurücknehmen, da der Abschnitt nicht angezeigt werden darf
					e.Item.Checked = false;
				}
			}
		}
        #endregion

        #endregion

        #region Hilfsroutinen

        /// <summary>
        /// Returns the 40-pixel delta while the comparison area is expanded, otherwise 0.
        /// </summary>
        private int GetAdditionalHeightVerglBericht()
        {
            int heightToAdd = 0;
            if (isVergleichsberOn)
            {
                heightToAdd = deltaHeightGBoxVerglBericht;
            }

            return heightToAdd;
        }

        private int GetAdditionalHeightGBoxWeitereOpts()
        {
            int heightToAdd = 0;
            if (isWeitereOptOn)
            {
                heightToAdd = deltaHeightWeitereOpts;
            }

            return heightToAdd;
        }


        /// <summary>
        /// Adds the active deltas to the height read in the Load handler; with a collapsed height
        /// of 500 and both areas open this gives 500 + 40 + 118 = 658.
        /// </summary>
        private int GetCurrentHeightForm()
        {
            return heightFrmCollapsed + GetAdditionalHeightVerglBericht() + GetAdditionalHeightGBoxWeitereOpts();
        }
        #region InvisibleKlassenbedingung - berichtsabschnitte-liste

		/// <summary>
		/// Anzeigen invisible für einzelne Bedingungswerte im Berichtskontext
		/// </summary>
		private bool GetAbschnittBedingungShowResult(BerichtAbschnitt abschnitt)
		{
			// A section is shown unless it names an InvisibleKlasse that the current mode reports
			// as invisible; an empty or null class always shows it.
			bool showAbschnitt = true;

			// bedingter Abschnitt wird nicht angezeigt
            if (!string.IsNullOrEmpty(abschnitt.InvisibleKlasse) && FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.IsInVisible(abschnitt.InvisibleKlasse))
			{
				showAbschnitt = false;
			}

			return showAbschnitt;
		}

		/// <summary>
		/// Abschnitt ist immer anzeigbar, wenn Daten definiertenGlausgabewerte und wenn Daten vorhanden sind.
		/// </summary>
		private bool GetAbschnittHatDaten(BerichtAbschnitt abschnitt)
		{
			// Decides the gray marking: curve sections depend on their curve variables,
			// table-bound sections on the table's row count, and any other section always counts
			// as having data.
			bool hatDaten = false;

			if (abschnitt.Item is TypGanglinie)
			{
				bool hatConstrainedListe = false;

				// Berichtsvariablen, die Ganglinie zugeordnet sind, checken
				if (!this.bericht.MitEigenerGanglinienliste)
				{
					// Abfrage auf vorenthaltene Berichtsvariablenliste
					TypGanglinie ganglinie = abschnitt.Item as TypGanglinie;
					// Without the user's own list, the section has data when the database returns
					// a table of predefined variables for this curve with at least one row.
					System.Data.DataTable glVarTable = Bericht.GetVordefinierteVariablen(ganglinie, datenbank.DB);

					hatConstrainedListe = (glVarTable != null && glVarTable.Rows.Count > 0);
				}
				else if (this.bericht.ListeEigeneGanglinien != null)
				{
					// With the user's own list, the section has data when the list holds an entry
					// for this section.
					hatConstrainedListe = GetAbschnittHatNachtraeglichDefGLs(abschnitt);
				}

				hatDaten = hatConstrainedListe;
			}
			else if (abschnitt.RelevanteTabelle != null)
			{
				// es gibt eine relevante TAbelle
				// Wenn die Tabelle nicht im Nachhinein erstellt wurde (nach Datenbankauswahl) muss aus Konsistenzgründen die Datenbankübersicht vorgehalten werden
				if (!datenbank.Uebersicht.ContainsKey(abschnitt.RelevanteTabelle))
				{
					// A table missing from the overview is counted once and cached there, so later
					// calls and the size check in btnShow_Click use the stored Anzahl.
					Datenbank.TableInfo newTabelleninformation = new Datenbank.TableInfo();
					newTabelleninformation.Name = abschnitt.RelevanteTabelle;
					newTabelleninformation.Anzahl = datenbank.DB.RowCountTable(abschnitt.RelevanteTabelle);
					newTabelleninformation.Dialog = null;

					datenbank.Uebersicht.Add(abschnitt.RelevanteTabelle, newTabelleninformation);
				}

				// check Zeilenelemente in Tabelle mit Übersicht-liste gegencheck
				int anzahlRelevanzTabelle = datenbank.Uebersicht[abschnitt.RelevanteTabelle].Anzahl;

				// A table with zero rows marks the section as having no data, which grays it in
				// the list.
				hatDaten = anzahlRelevanzTabelle > 0;
			}
			else
			{
				hatDaten = true;
			}

			return hatDaten;
		}

		/// <summary>
		/// Matches the section's Name, not its Bezeichnung, against each entry's Abschnittsname
		/// with an exact case-sensitive comparison, and stops at the first match; a null list gives
		/// false.
		/// </summary>
		private bool GetAbschnittHatNachtraeglichDefGLs(BerichtAbschnitt abschnitt)
		{
			bool hatNachtraeglichDefGLs = false;

			if (bericht.ListeEigeneGanglinien != null)
			{
				foreach (TypDiagrammausgabe item in this.bericht.ListeEigeneGanglinien)
				{
					if (item.Abschnittsname.Equals(abschnitt.Name))
					{
						hatNachtraeglichDefGLs = true;
						break;
					}
				}
			}

			return hatNachtraeglichDefGLs;
		}


        #endregion
        #endregion
    }
}
