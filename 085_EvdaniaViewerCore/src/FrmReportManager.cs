/*
 * Lets the user pick one of the reports declared in the current view mode's configuration, choose
 * which of its sections to print, and set page, date, header and group options before opening a
 * report window. That window can optionally compare against a second loaded database of the same
 * program. The constructor fills the report list and selects its first entry, which fires
 * lstBerichte_SelectedIndexChanged to load the Bericht and its XML config into bericht and
 * docConfigFile; every later handler reads those two fields. FillBerichtsthemenliste caches table
 * row counts in DatenbankMan.Uebersicht, which btnShow_Click later sums to warn before long runs.
 * Load records the collapsed layout sizes that both expand buttons add fixed deltas to, and
 * FormClosing writes the custom curve selection back to the shared report settings.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using Evdania.Viewer.Core.Report;
using Evdania.Basestructures;
using Evdania.IO;
using Evdania.Viewer.Core.Properties;
using Evdania.HE_Viewer.Controls;
using Evdania.Gui.Controls;
using Evdania.Extran.Database;


namespace Evdania.Viewer.Core
{
	/// <summary>
	/// FrmReportManager ist das Fenster zur Definition des Report.
	/// </summary>
	public class FrmReportManager : FrmStandardFensterBasis
	{
		/// <summary>
		/// Derzeit höchstmögliche Anzahl der Datensätze, für welche ein Bericht ggf. in
		/// angemessener Zeit erstellt werden kann.
		/// </summary>
		private const int SchwellwertAnzDaten = 1000;

        /// <summary>
        /// Extra height in pixels added to gboxVergleich and to the form when the comparison area
        /// is expanded; gbOptionen is also shifted down by the same amount.
        /// </summary>
        private static int deltaHeightGBoxVerglBericht = 40;
        /// <summary>
        /// Extra height in pixels added to gbWeiterOpt, gbOptionen and the form when the further
        /// options are expanded.
        /// </summary>
        private static int deltaHeightWeitereOpts = 118;

		/// <summary>
		/// Currently selected report; it is replaced on every change of lstBerichte and read by
		/// nearly every handler, so it must be set before SetBerichtsEinstellungenToFrm or Load
		/// run.
		/// </summary>
		private Report.Bericht bericht;
		/// <summary>
		/// Expansion state of the further options area; GetAdditionalHeightGBoxWeitereOpts adds
		/// deltaHeightWeitereOpts only while this is true.
		/// </summary>
		private bool isWeitereOptOn;
        /// <summary>
        /// Expansion state of the comparison area; it also drives cbVergleich.Checked, so
        /// collapsing the area turns comparison off.
        /// </summary>
        private bool isVergleichsberOn; 
		/// <summary>
		/// XML config of the current report; it is set by the constructor loop and overwritten by
		/// ReportConfig.GetBericht on each selection, and later passed to
		/// HatSelektierbareGanglinien and ShowGanglinienForReport.
		/// </summary>
		private XmlDocument docConfigFile;
        /// <summary>
        /// Same object as DatenbankMan.Reporteinstellungen; the custom curve selection is copied
        /// from it into each loaded report and written back to it on closing, so the choice carries
        /// over between openings for this database.
        /// </summary>
        private readonly ReportEinstellung reportEinst;

        /// <summary>
        /// Maps the name shown in lstBerichte to its Bericht node in the view config; the list
        /// shows only strings, so this is how a selection finds its ConfigFile, Custom and Title
        /// attributes.
        /// </summary>
        private readonly Dictionary<string, XmlNode> dictBerichtDisplayname;

        /// <summary>
        /// Form height with both areas collapsed, captured in Load; GetCurrentHeightForm adds the
        /// active deltas to it.
        /// </summary>
        private int heightFrmCollapsed;
        /// <summary>
        /// Collapsed heights and the original gbOptionen Y position, all captured once in Load so
        /// that expanding and collapsing can restore exact values instead of accumulating offsets.
        /// </summary>
        private int heightGBoxVerglBerichtCollapsed;
        private int heightGBoxWeitereOptsCollapsed;
        /// <summary>
        /// Holds the original Y of gbOptionen, despite the name; btnVergleichsbericht_Click moves
        /// gbOptionen relative to it.
        /// </summary>
        private int locationYGBoxWeitereOpts;
        private int heightGBoxOptionenCollapsed;



		/// <summary>
		/// Owns the tool tip component so that Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox lstBerichte;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView lstThemen;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox gbOptionen;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnKeineAuswahl;
		private System.Windows.Forms.Button btnAuswahlInvertieren;
		private System.Windows.Forms.Button btnAllesAuswaehlen;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button btnFirmendaten;
		private System.Windows.Forms.CheckBox chkBerichtskopf;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.NumericUpDown txtSeite;
		private System.Windows.Forms.Label lbSeite;
		private System.Windows.Forms.CheckBox chkSeitenzahl;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.DateTimePicker txtDatum;
		private System.Windows.Forms.CheckBox chkDatum;
		private System.Windows.Forms.RadioButton rbSeite;
		private System.Windows.Forms.RadioButton rbSeiteMAnzahl;
		/// <summary>
		/// Single, header-less column sized to the list width in the constructor so that lstThemen
		/// in Details view can scroll vertically.
		/// </summary>
		private System.Windows.Forms.ColumnHeader colForVerticalScrollbar;
		private System.Windows.Forms.GroupBox gbWeiterOpt;
		private System.Windows.Forms.CheckBox chkGanglinienSkalierung;
		private System.Windows.Forms.CheckBox chkInhaltsverzeichnis;
		private System.Windows.Forms.CheckBox chkDeckblatt;
		private System.Windows.Forms.CheckBox chkLeereAbschnitte;
		private System.Windows.Forms.Button btnWeitereOptionen;
		private System.Windows.Forms.Button btnGLsDefinieren;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnShow;
		private System.Windows.Forms.GroupBox gboxVergleich;
		private System.Windows.Forms.Label lbDiffAnzeigeModus;
		private System.Windows.Forms.ComboBox cboxVerglArt;
		private System.Windows.Forms.ComboBox cbDatenbankliste;
		private System.Windows.Forms.Label lbVergleich;
		private System.Windows.Forms.CheckBox cbVergleich;
		private System.Windows.Forms.Button btnVergleichsbericht;
        private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label lblGruppen;
		private System.Windows.Forms.ComboBox cbGruppen;

        /// <summary>
        /// Database the assistant was opened for; it supplies the DB access, the row-count cache
        /// Uebersicht and the report settings.
        /// </summary>
        private DatenbankManager DatenbankMan { get; set; }
        /// <summary>
        /// View mode whose config lists the reports and whose visibility classes hide reports and
        /// sections.
        /// </summary>
        private ViewModus Mode { get; set; }

		/// <summary>
		/// Konstruktor
		/// </summary>
        /// <param name="manager">Datenbankmanager der Datenbank für die der Berichtsassistent geöffnet wurde</param>
        /// <param name="modus">Mode der Datenbank welche dem Datenbankmanager managerZugeordnet ist.</param>
		public FrmReportManager(DatenbankManager manager, ViewModus modus = null) 
		{
            // Mode falls back to the manager's current mode when no mode is passed, so
            // DatenbankMan must be set first.
            DatenbankMan = manager;
            Mode = modus ?? DatenbankMan.CurrentMode; 
			InitializeComponent();

            dictBerichtDisplayname = new Dictionary<string, XmlNode>();

			lstBerichte.Items.Clear();
            // Each Bericht node becomes one list entry unless its InvisibleKlasse is non-empty and
            // the mode reports that class as invisible.
            foreach (XmlNode node in Mode.Config.SelectNodes("/Viewdefinition/Bericht"))
            {
			    XmlNode attrInvKlasse = node.SelectSingleNode("@InvisibleKlasse");
                if (attrInvKlasse == null || string.IsNullOrEmpty(attrInvKlasse.Value) || !Mode.IsInVisible(attrInvKlasse.Value))
                {
                    // The name comes from DisplayName if present, otherwise from
                    // /Bericht/@Bezeichnung in the referenced config file; if neither yields a
                    // value the entry is listed under an empty name.
                    var name = "";
                    XmlNode nameAtt = node.SelectSingleNode("@DisplayName");
                    if (nameAtt != null)
                    {
                        name = nameAtt.Value;
                    }
                    else
                    {
                        var custom = false;
                        var customatt = node.SelectSingleNode("@Custom");
                        // Only the exact string "true" marks a custom config file; any other
                        // value, including "True", counts as false.
                        if (customatt != null && customatt.Value == "true")
                        {
                            custom = true;
                        }

                        docConfigFile = ConfigFile.OpenXML(node.SelectSingleNode("@ConfigFile").Value, false, custom);
                        if (docConfigFile != null)
                        {
                            XmlNode attrBezeichnung = docConfigFile.SelectSingleNode("/Bericht");
                            if (attrBezeichnung != null)
                            {
                                name = attrBezeichnung.SelectSingleNode("@Bezeichnung").Value;
                            }
                        }
                    }

                    // Dictionary.Add throws on a duplicate key, so two visible reports resolving
                    // to the same name make the constructor fail.
                    dictBerichtDisplayname.Add(name, node);

                    lstBerichte.Items.Add(name);
                }
			}

            // Assigned before the first selection because setting SelectedIndex below runs
            // lstBerichte_SelectedIndexChanged, which reads reportEinst.
            this.reportEinst = DatenbankMan.Reporteinstellungen;
            if (lstBerichte.Items.Count > 0) {
				// Fires lstBerichte_SelectedIndexChanged, which loads bericht and docConfigFile
				// and fills lstThemen; this must happen before SetBerichtsEinstellungenToFrm,
				// which dereferences bericht.
				lstBerichte.SelectedIndex = 0;
			} else
            {
                // With no visible report the form cannot work, so construction fails instead of
                // showing an empty dialog.
                throw new InvalidOperationException(Resources.KeineBerichte);
			}

			// Replaces the fixed date set by the designer with the current time as the default
			// report date.
			txtDatum.Value = DateTime.Now;

            // Runs a second time here after the selection handler already ran it; the radio button
            // assignment further down still overrides the page-count choice taken from the report.
            SetBerichtsEinstellungenToFrm();

			//colForVerticalScrollbar and lstThemen are used for, to show
			//a vertical scroll bar in lstThemen.
			colForVerticalScrollbar.Width = lstThemen.Width;

			// Both areas start collapsed, matching the sizes Load captures as the collapsed
			// baseline.
			isWeitereOptOn = false;
            isVergleichsberOn = false;


			// Forces the "page of count" style for the first report regardless of
			// bericht.MitSeitenanzahl.
			rbSeiteMAnzahl.Checked = true;

			///Einträge für Combobox cbGruppen
			var gruppen = DatenbankMan.DB.Gruppen.GetList();
			// Index 0 is always the "(all)" entry; btnShow_Click sets a group filter only for
			// SelectedIndex greater than 0.
			this.cbGruppen.Items.Add(string.Format("({0})", Properties.Resources.Alle));
			this.cbGruppen.SelectedIndex = 0;

			// Without groups the combo stays on the "(all)" entry and is disabled, so
			// btnShow_Click leaves GruppenFilter empty.
			if(gruppen.Count == 0)//Gruppen sind zum HE-Projekt (Datenbank) nicht vorhanden
			{
				this.lblGruppen.Enabled = false;
				this.cbGruppen.Enabled = false;
			}
			else
			{
				this.cbGruppen.Items.AddRange(gruppen.ToArray());
			}

			// Lifts the designer limit on the start page number; the value is later cast to int,
			// which this maximum keeps in range.
			txtSeite.Maximum = int.MaxValue;
		}

		/// <summary>
		/// nach dem Laden findet ggf. Anpassung von Dialogelementen statt
		/// </summary>
        private void FrmReportManager_Load(object sender, EventArgs e)
		{
            // Appends the database base name so that several open assistants can be told apart.
            this.Text = this.Text + " - " + DatenbankMan.Basename;

            // Predefined curves from the database also enable the curve definition button, even
            // when the config has no selectable curve section.
            var hatVordefinierteGanglinien = bericht.GetListVordefinierteGanglinien(this.DatenbankMan.DB).Count > 0;

            //btnGLsDefinieren aktiviert, wenn Dom-Dokument  
            //Methode bericht.HatSelektierbareGanglinien(uebergabedokument) als Argument hat.
            //Ist nur der Fall, falls: Abschnitt Ganglinie vorhanden UND auch nicht der Fall, falls
            //Abschnitt Ganglinie vorhanden ist, dieser lediglich aus einem Bild (<BILD><NAME>MDK</NAME></BILD>)
            //und keiner Variable (<Variable />) besteht. 
            this.btnGLsDefinieren.Enabled = bericht.HatSelektierbareGanglinien(this.docConfigFile, DatenbankMan) | hatVordefinierteGanglinien;

            // Captured here, after the designer layout is applied, as the collapsed baseline; the
            // expand handlers rely on these values being taken before any expansion.
            heightFrmCollapsed = Height;
            heightGBoxVerglBerichtCollapsed = gboxVergleich.Height;
            heightGBoxWeitereOptsCollapsed = gbWeiterOpt.Height;
            heightGBoxOptionenCollapsed = gbOptionen.Height;
            locationYGBoxWeitereOpts = gbOptionen.Location.Y;

			//Fuer den Viewer muss auch eine Regelung fuer den Berichtsvergleich existieren. Hier legen wir fest, dass nur Datenbanken
			//aus dem gleichen Programm bzw. zwischen HEViewer und HEFahrer verglichen werden kann.
			//Die Datenbangpfade müssen nicht gleich sein!
            //ABER: die Files müssen sich unterscheiden!
			Boolean hatSchonMindEineDB = false;
			// Comparison needs a second loaded database whose file name differs from this one and
			// whose mode has the same program name; the loop stops at the first such match.
			if(ViewerManager.Manager.DatenbankListe.Count > 1)
			{
				//Anzahl der Datenbanken muss mindestens 2 und die Datenbanken müssen sich unterscheiden sein
				Int32 res = 0;
				foreach(DatenbankManager manager in ViewerManager.Manager.DatenbankListe)
				{
					// Comparison uses string Equals, so the same file reached through a
					// differently written path counts as a different database.
					if(!manager.Dateiname.Equals(DatenbankMan.Dateiname))
					{
						if(manager.CurrentMode.Programmname.Equals(this.Mode.Programmname))
						{
							res++;
						}
					}
					if(res > 0)
					{
						break;
					}
				}

				if(res >= 1)
				{
					hatSchonMindEineDB = true;
				}
			}

			this.gboxVergleich.Enabled = hatSchonMindEineDB;

            if (hatSchonMindEineDB)
			{
				this.cboxVerglArt.Items.Clear();
                string[] namen = Enum.GetNames(typeof(EReportDiffAnzeigeModus));
                // Modes are added in reverse order of their enum names, so the preselected index 0
                // is the last declared value.
                for (int i= namen.Length - 1; i >= 0; i--)
				{
                    ReportDiffAnzeigeModus modus = new ReportDiffAnzeigeModus((EReportDiffAnzeigeModus)Enum.Parse(typeof(EReportDiffAnzeigeModus), namen[i]));
					this.cboxVerglArt.Items.Add(modus);
				}
				if(this.cboxVerglArt.Items.Count > 0)
				{
					this.cboxVerglArt.SelectedIndex = 0;
				}
			}
		}


		/// <summary>
		/// Schließen-Button
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e) 
		{
			// Closing raises FormClosing, which saves the custom curve settings.
			Close();
		}

		/// <summary>
		/// Datumswert im Bericht ein/ausblenden
		/// </summary>
		private void chkDatum_CheckedChanged(object sender, EventArgs e) 
		{
			// Only enables or disables the picker; whether the date is printed is read from
			// chkDatum in btnShow_Click.
			txtDatum.Enabled = chkDatum.Checked;
		}

		/// <summary>
		/// Seitenzahl im Bericht ein/ausblenden
		/// </summary>
		private void chkSeitenzahl_CheckedChanged(object sender, EventArgs e) 
		{
			// The start page field, its label and both numbering styles are usable only while page
			// numbering is on.
			txtSeite.Enabled = chkSeitenzahl.Checked;
			lbSeite.Enabled = chkSeitenzahl.Checked;
			rbSeite.Enabled = chkSeitenzahl.Checked;
			rbSeiteMAnzahl.Enabled = chkSeitenzahl.Checked;
		}


		/// <summary>
		/// Berichtserstellung anstossen
		/// </summary>
		private void btnShow_Click(object sender, EventArgs e)
		{
			// No action is taken without a loaded report.
			if (bericht != null) 
			{
				Cursor = Cursors.WaitCursor;
				int iAnzTotalRows = 0;
                List<string> listAbschnittsBezZuGrosserAnz = new List<string>();


				// Copies each row's check state into its section, found by display text, and sums
				// the cached row counts of checked sections whose relevant table is in Uebersicht.
				// Those entries were filled by GetAbschnittTabelleHatDaten while the list was
				// built.
				foreach (ListViewItem lvitem in lstThemen.Items)  
				{
					IAbschnitt abschnitt = bericht.GetAbschnitt(lvitem.Text); 
					if (abschnitt != null)
						abschnitt.Anzeigen = lvitem.Checked;
                    ///Ermitteln, aus wie vielen Datensätzen Ganglinie, Berechnung, Statistik, ... gebildet werden soll
                    ///Ausgabe dieser Informationen an Benutzer, falls Grenzwert überschritten. 
                    ///Abhängigkeiten berücksichtigen - wird z.B. für einzelne Ganglinie nicht die gesamte 
                    ///Abhängigkeitstabelle zur Anzeige gebracht, reicht für Abschnitt <Entleerungszeit> 
                    ///auch nicht die gesamte Abhängigkeitstabelle als Relevante Tabelle aus, um Daten 
                    ///interpretieren zu können. 
                    if (abschnitt.Anzeigen &&
                        abschnitt.RelevanteTabelle != null &&
                        DatenbankMan.Uebersicht.ContainsKey(abschnitt.RelevanteTabelle))
					{
                        int anzRowsAbschnitt = DatenbankMan.Uebersicht[abschnitt.RelevanteTabelle].Anzahl;
                        iAnzTotalRows += anzRowsAbschnitt;
                        // Sections above 500 rows are named in the warning; for example counts of
                        // 600 and 450 give a total of 1050, above the 1000 threshold, and only the
                        // first section is listed with the singular text.
                        if (anzRowsAbschnitt > 500)
                        {
                            listAbschnittsBezZuGrosserAnz.Add(abschnitt.Bezeichnung);
                        };
					};
				};

				if (iAnzTotalRows > SchwellwertAnzDaten)
				{
                    //Nachfrage abschaltbar
                    bool anzeigen = true;
                    FrmReportLangNachfrage dlg = new FrmReportLangNachfrage();

                    // The warning can be switched off; a settings entry whose Title equals the
                    // dialog caption with Anzeigen false suppresses it.
                    var einstellung = ViewerManager.Settings.AbschaltbarerDialog.Find(f => f.Title == dlg.Text);
                    if (einstellung != null && !einstellung.Anzeigen)
                    {
                        anzeigen = false;
                    }

                    if (anzeigen)
                    {
                        string zusatzInfo = string.Empty;
                        // Picks the singular or plural lead text and then appends one line per
                        // listed section; with no section above 500 the details stay empty.
                        if (listAbschnittsBezZuGrosserAnz.Count == 1)
                        {
                            zusatzInfo = Resources.Bericht_GenerierungLangerAbschnitt;
                        }
                        else if (listAbschnittsBezZuGrosserAnz.Count > 1)
                        {
                            zusatzInfo = Resources.Bericht_GenerierungLangeAbschnitte;
                        }
                        foreach (string abschnittsBez in listAbschnittsBezZuGrosserAnz)
                        {
                            zusatzInfo += string.Format("\r\n {0}", abschnittsBez);                           
                        }
                        dlg.SetDetailsText(zusatzInfo);  
                       
                        // Any answer other than Yes cancels; the cursor must be reset here because
                        // the normal reset at the end is skipped.
                        if (dlg.ShowDialog() != DialogResult.Yes)
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
				}

				// Copies the option controls into the report just before showing it, so the report
				// always reflects the dialog's current state.
				bericht.MitBerichtskopf = chkBerichtskopf.Checked;
				bericht.MitDatum = chkDatum.Checked;
				bericht.MitSeitenzahl = chkSeitenzahl.Checked;
				bericht.MitSeitenanzahl = rbSeiteMAnzahl.Checked;
				bericht.Inhaltsverzeichnis = chkInhaltsverzeichnis.Checked;
				bericht.Deckblatt = chkDeckblatt.Checked;
                bericht.GemeinsameSkalierung = chkGanglinienSkalierung.Checked;
				bericht.LeereAbschnitteDrucken = chkLeereAbschnitte.Checked;
				
				//Ggf. Gruppenfilter belegen
				this.bericht.GruppenFilter = string.Empty;
				// Index 0 is "(all)", so only a real group selection on an enabled combo becomes a
				// filter; the filter is the group's ToString text.
				if(this.cbGruppen.Enabled && this.cbGruppen.SelectedIndex > 0)
				{
					this.bericht.GruppenFilter = this.cbGruppen.SelectedItem.ToString();
				}
				else
				{
					this.bericht.GruppenFilter = string.Empty;
				}

				//Let's go ...
				FrmShowReport frmShow = null;
				// Comparison runs only when cbVergleich is checked and a database is actually
				// selected; otherwise the single-database window opens even if comparison was
				// requested.
				if(this.cbVergleich.Checked && this.cbDatenbankliste.SelectedItem is DatenbankManager)
				{
					var man = (DatenbankManager)this.cbDatenbankliste.SelectedItem;
					var diffModi = (ReportDiffAnzeigeModus)this.cboxVerglArt.SelectedItem;
                    // Falls back to showing everything when no comparison mode is selected.
                    if (diffModi == null)
                    {
                        diffModi = new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.Alles);
                    }
					frmShow = new FrmShowReport(DatenbankMan, this.Mode, man, diffModi, bericht, txtDatum.Value, (int)txtSeite.Value);
				}
                else
                {
                    frmShow = new FrmShowReport(DatenbankMan, this.Mode, bericht, txtDatum.Value, (int)txtSeite.Value);
				}
				// The report window is modeless, so the assistant stays open and can produce
				// further reports.
				frmShow.Show();
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Listbox-Ereignis: SelectedIndexChanged
		/// </summary>
		private void lstBerichte_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Clears the section list first so that a failed load leaves no rows from the previous
			// report.
			object anObject = this.lstBerichte.SelectedItem;
			
			lstThemen.Items.Clear();
            if (anObject != null)
            {
                XmlNode nodeElement = null;

                // The selected string is the key into dictBerichtDisplayname, so a list entry and
                // its dictionary key must stay identical.
                if (this.dictBerichtDisplayname.TryGetValue(anObject.ToString(), out nodeElement))
                {

                    var configFile = nodeElement.SelectSingleNode("@ConfigFile").Value;
                    
                    try
                    {
                        var custom = false;
                        var customatt = nodeElement.SelectSingleNode("@Custom");
                        if (customatt != null && customatt.Value == "true")
                        {
                            custom = true;
                        }

                        string message=null;
                        // Loads the report object and its XML config from the file; a returned
                        // message is shown even when loading succeeds.
                        bericht = ReportConfig.GetBericht(configFile, custom, out docConfigFile, out message);
                        if(!string.IsNullOrEmpty(message))
                        {
                            MessageBox.Show(message);
                        }
                        // Without a report the form cannot continue, so it closes.
                        if (bericht == null)
                        {
                            Close();
                            return;
                        }

                        // The Title attribute takes precedence; otherwise the report is renamed to
                        // its list name if they differ.
                        var titleatt = nodeElement.SelectSingleNode("@Title");                        
                        if (titleatt != null)
                        {
                            bericht.Bezeichnung = titleatt.Value;
                        }
                        else if (!anObject.ToString().Equals(bericht.Bezeichnung))
                        {
                            bericht.Bezeichnung = anObject.ToString();
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any error while loading is logged and shown, and the form closes.
                        Logger.Log.Message(ex);
                        MessageBox.Show(ex.Message);
                        Close();
                        return;
                    }
                }

                // Applies the saved custom curve choice before filling the list, because
                // GetAbschnittHatDaten reads these values to decide which curve sections have
                // data.
                bericht.MitEigenerGanglinienliste = reportEinst.mitEigenerGLDef;
                bericht.ListeEigeneGanglinien = reportEinst.listNachtrSelectedGLs;

                // Rebuilds the section rows and then re-syncs the option controls with the new
                // report.
                FillBerichtsthemenliste();

                SetBerichtsEinstellungenToFrm();
            }
		}

		/// <summary>
		/// Berichtsthemenliste befuellen
		/// </summary>
		private void FillBerichtsthemenliste()
		{
			lstThemen.Items.Clear();
			foreach (IAbschnitt abschnitt in bericht.AlleAbschnitte)
			{
                // The visibility class result is stored on the section; lstThemen_ItemChecked
                // reads it to block checking.
                abschnitt.BedingungShowAbschnittResult = GetAbschnittBedingungShowResult(abschnitt);

                BerichtAbschnitt abs = abschnitt as BerichtAbschnitt;
                if (abs != null)
                {
                    // Wenn Funktion Max,Min oder Summe gewählt wurde, dafür nicht vorgesehene Abschnitte ausblenden
                    string strFunction = DatenbankMan.DB.GetFunctionKuerzel();
                    if (strFunction == "-MIN" || strFunction == "-MAX" || strFunction == "-SUM")
                    {
                        if (abs.NotInMinMaxSum)
                        {
                            abs.Anzeigen = false;
                            continue;
                        }
                    }

                    // Sichtbarkeit des Abschnitts auswerten
                    if (abs.VisibleSpecified)
                    {
                        if (!abs.Visible)
                        {
                            abs.Anzeigen = false;
                            continue;
                        }
                    }

                    // interne Abschnitte auswerten
                    if (abs.InternalUse)
                    {
                        if (!HelperClassBase.HE7intern())
                        {
                            abs.Anzeigen = false;
                            continue;
                        }
                    }

                    // Abschnitt mit SQL auswerten
                    if (abs.SQLVisible != null && abs.SQLVisible.Length > 0)
                    {
                        if (!bool.Parse((string)DatenbankMan.DB.ReadSingleValue(abs.SQLVisible)))
                        {
                            abs.Anzeigen = false;
                            continue;
                        }
                    }
                    // Ist ein Abschnitt relevant, der sich auf eine Tabelle und ggf deren Abhängigkeiten bezieht?
                    abschnitt.HatDaten = GetAbschnittHatDaten(abs);

                }
                else if (abschnitt is BerichtSammelabschnitt)
                {
                    // Sammelabschnitt hat Daten, wenn mindestens ein Abschnitt Daten hat
                    abschnitt.HatDaten = GetAbschnittTabelleHatDaten(abschnitt);
                }
				else
				{
					// Alle anderen
					abschnitt.HatDaten = true;
				}

				// Eintrag hinzufügen
				System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(abschnitt.Bezeichnung);
				// Sections hidden by their visibility class get no row at all.
				if(abschnitt.BedingungShowAbschnittResult)
				{
					// Sections without data are shown grey and unchecked, with a tool tip naming
					// them.
					if (!abschnitt.HatDaten)
					{	
						//grey out the unselectable items
						item.ForeColor = System.Drawing.Color.Gray;
						item.Checked = false;
						item.ToolTipText = String.Format(Properties.Resources.ReportAbschnittKeineDaten, item.Text);
					}
					else
					{
						item.Checked = (abschnitt.Anzeigen && abschnitt.BedingungShowAbschnittResult);
					}
					item.Tag = abschnitt;

                    // A section without data is dropped from the list when it is marked HideEmpty;
                    // a section with data is always shown.
                    bool showItem = true;
                    if (!abschnitt.HatDaten) 
                    {
                        showItem = !abschnitt.HideEmpty;
                    }
                    
                    if(showItem)
					{
					    //add The item
						lstThemen.Items.Add(item);
					};
				};
			};

            // Custom curve selections can change data presence for curve sections, so those rows
            // are corrected after the generic pass.
            Set_BerichtsthemenNachtraeglDefinierteGanglinien_Checked();

		}

        /// <summary>
        /// Rechecks every curve section against the custom curve list: the section is printed only
        /// if it has data, its row is checked when custom curves belong to it, and its color and
        /// tool tip follow the data state. It does nothing unless the report uses its own curve
        /// list.
        /// </summary>
        private void Set_BerichtsthemenNachtraeglDefinierteGanglinien_Checked()
        {		
            if (!bericht.MitEigenerGanglinienliste)
            {
                return;
            }

            // Each element of AbschnittListe is cast to BerichtAbschnitt by the foreach.
            foreach (BerichtAbschnitt abschnitt in bericht.AbschnittListe)
            {
                if (abschnitt.Item is TypGanglinie)
                {
                    var showAbschnittResult = abschnitt.BedingungShowAbschnittResult = GetAbschnittBedingungShowResult(abschnitt);
                    if (showAbschnittResult)
                    {
                        abschnitt.HatDaten = GetAbschnittHatDaten(abschnitt);

                        // Anzeigen follows data presence so that a curve section without curves is
                        // not printed.
                        abschnitt.Anzeigen = abschnitt.HatDaten; //sonst wird der abschnitt auch gedruckt; und es kommt zu einem fehler
                        ListViewItem lvItem = null;
                        foreach (ListViewItem item in lstThemen.Items)
                        {
                            // Rows are found through the section stored in Tag; sections filtered
                            // out by FillBerichtsthemenliste have no row and are left alone.
                            if (item.Tag.Equals(abschnitt))
                            {
                                lvItem = item;
                            }
                        }
                        if (lvItem != null)
                        {
                            var hatNachtraeglicheGl = GetAbschnittHatNachtraeglichDefGLs(abschnitt);

                            // An unchecked row is checked only if it is shown, has data and has
                            // custom curves; a row the user already checked is not unchecked here.
                            if (!lvItem.Checked)
                            {
                                lvItem.Checked = (abschnitt.Anzeigen && abschnitt.BedingungShowAbschnittResult && hatNachtraeglicheGl);
                            }

                            if (!abschnitt.HatDaten)
                            {
                                //grey out the unselectable items
                                lvItem.ForeColor = System.Drawing.Color.Gray;
                                lvItem.Checked = false;
                                lvItem.ToolTipText = String.Format(Resources.ReportAbschnittKeineDaten, lvItem.Text);
                            }
                            else
                            {
                                // Resets a row that was greyed earlier, for instance before the
                                // user defined curves for it.
                                lvItem.ForeColor = System.Drawing.Color.Black;
                                lvItem.ToolTipText = string.Empty;
                            }

                        }
                    }
                }


            }
        }

		/// <summary>
		/// Alles auswählen
		/// </summary>
		private void btnAllesAuswaehlen_Click(object sender, EventArgs e)
		{
			// Checking rows also fires lstThemen_ItemChecked, which unchecks sections hidden by
			// their visibility class.
			foreach (ListViewItem lvitem in lstThemen.Items) 
			{
				lvitem.Checked=true;
			}  
		}

		/// <summary>
		/// AuswahlInvertieren
		/// </summary>
		private void btnAuswahlInvertieren_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem lvitem in lstThemen.Items) 
			{
				lvitem.Checked=!lvitem.Checked;
			}  
		}

		/// <summary>
		/// Keine Auswahl
		/// </summary>
		private void btnKeineAuswahl_Click(object sender, EventArgs e)
		{
			foreach (ListViewItem lvitem in lstThemen.Items) 
			{
				lvitem.Checked=false;
			}  
		}

		/// <summary>
		/// Firmendaten editieren im Berichtskopf
		/// </summary>
		private void btnFirmendaten_Click(object sender, EventArgs e)
		{
            // Edits company data for the report header in a modal dialog; the data is read from
            // the provider each time.
            FrmFirmendaten frm = new FrmFirmendaten(CompanyDataProvider.Read());
            frm.ShowDialog();
		}


		/// <summary>
		/// Hilfetext zum Report Assistent öffnen
		/// </summary>
		private void btnHelp_Click(object sender, EventArgs e)
		{
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.Berichtsassistent);
		}


		/// <summary>
		/// Copies the report's stored options into the checkboxes and radio buttons; bericht must
		/// not be null.
		/// </summary>
		private void SetBerichtsEinstellungenToFrm()
		{
            chkDatum.Checked = bericht.MitDatum;
            chkSeitenzahl.Checked = bericht.MitSeitenzahl;
            rbSeiteMAnzahl.Checked = bericht.MitSeitenanzahl;
            rbSeite.Checked = !bericht.MitSeitenanzahl;
            chkBerichtskopf.Checked = bericht.MitBerichtskopf;
            chkInhaltsverzeichnis.Checked = bericht.Inhaltsverzeichnis;
            chkDeckblatt.Checked = bericht.Deckblatt;
            chkGanglinienSkalierung.Checked = bericht.GemeinsameSkalierung;
            chkLeereAbschnitte.Checked = bericht.LeereAbschnitteDrucken;
        }

        /// <summary>
        /// GropuBox für die Weitere Optionen ein-/ausklappen
        /// </summary>
        private void btnWeitereOptionen_Click(object sender, EventArgs e)
        {
            // Toggles the state, swaps the button icon between collapse and expand, and shows or
            // hides the further option controls.
            isWeitereOptOn = !isWeitereOptOn;
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream s = null;

            if (isWeitereOptOn)
            {
                s = a.GetManifestResourceStream("Evdania.Viewer.Icons.Collapse_large.bmp");
            }
            else
            {
                s = a.GetManifestResourceStream("Evdania.Viewer.Icons.Expand_large.bmp");
            }

            // A missing embedded image leaves the old icon in place.
            if (s != null)
            {
                btnWeitereOptionen.Image = System.Drawing.Image.FromStream(s);
            }

            chkDeckblatt.Visible = isWeitereOptOn;
            chkInhaltsverzeichnis.Visible = isWeitereOptOn;
            chkGanglinienSkalierung.Visible = isWeitereOptOn;
            chkLeereAbschnitte.Visible = isWeitereOptOn;
            btnGLsDefinieren.Visible = isWeitereOptOn;

            if (isWeitereOptOn)
            {
                // Both the inner and the outer group box grow by the same delta so that the
                // enlarged inner box fits.
                gbWeiterOpt.Size = new System.Drawing.Size(gbWeiterOpt.Width, heightGBoxWeitereOptsCollapsed + deltaHeightWeitereOpts);
                gbOptionen.Size = new System.Drawing.Size(gbOptionen.Width, heightGBoxOptionenCollapsed + deltaHeightWeitereOpts);

                // The form height is recalculated from the baseline so that the comparison area's
                // state is also taken into account.
                Size = new System.Drawing.Size(Width, GetCurrentHeightForm());
            }
            else
            {
                gbWeiterOpt.Size = new System.Drawing.Size(gbWeiterOpt.Width, heightGBoxWeitereOptsCollapsed);
                gbOptionen.Size = new System.Drawing.Size(gbOptionen.Width, heightGBoxOptionenCollapsed);

                Size = new System.Drawing.Size(Width, GetCurrentHeightForm());

            }
        }

        /// <summary>
        /// Ganglinien für den Bericht definieren
        /// </summary>
        private void btnGLsDefinieren_Click(object sender, EventArgs e)
        {
            // Only an OK result from the curve dialog refreshes the curve rows.
            if (DatenbankMan.ShowGanglinienForReport(bericht, docConfigFile) == DialogResult.OK)
            {
             Set_BerichtsthemenNachtraeglDefinierteGanglinien_Checked();
            }
        }

        private void FrmReportManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the report's custom curve settings into the shared report settings so that the
            // next assistant for this database starts from them; a null list is stored as an empty
            // one.
            reportEinst.mitEigenerGLDef = bericht.MitEigenerGanglinienliste;

            if (bericht.ListeEigeneGanglinien != null)
            {
                reportEinst.listNachtrSelectedGLs = bericht.ListeEigeneGanglinien;
            }
            else
            {
                reportEinst.listNachtrSelectedGLs = new List<TypDiagrammausgabe>();
            }
        }


        private void cbVergleich_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the database list on every change; unchecking clears it, so btnShow_Click
            // then finds no selected database.
            this.lbVergleich.Enabled = this.cbVergleich.Checked;
            this.cbDatenbankliste.Enabled = this.cbVergleich.Checked;
			this.lbDiffAnzeigeModus.Enabled = this.cbVergleich.Checked;
			this.cboxVerglArt.Enabled = this.cbVergleich.Checked;
            this.cbDatenbankliste.Items.Clear();

            if (this.cbVergleich.Checked)
            {
                //In diese comboBox werden alle HE-DBens geladen, die auch z.B.  für den Knotenvergleich geladen wurden
                //(compare-in-new-Window)
                foreach (DatenbankManager manager in ViewerManager.Manager.DatenbankListe)
				{
					// Only databases with a different file name and the same program name are
					// offered, each file at most once.
					if(!manager.Dateiname.Equals(DatenbankMan.Dateiname))
					{
						if(manager.CurrentMode.Programmname.Equals(this.Mode.Programmname))
						{
							Boolean isAlreadyInCombo = false;
							foreach(DatenbankManager item in cbDatenbankliste.Items)
							{
								if(item.Dateiname.Equals(manager.Dateiname))
								{
									isAlreadyInCombo = true;
									break;
								}
							}
							if(!isAlreadyInCombo)
							{
								this.cbDatenbankliste.Items.Add(manager);
							}
						}
					}
				}
				if(this.cbDatenbankliste.Items.Count > 0)
				{
					this.cbDatenbankliste.SelectedIndex = 0;
					// Items are DatenbankManager objects, so the combo shows their Basename.
					this.cbDatenbankliste.DisplayMember = "Basename";
				}
			}
		}

		private void btnVergleichsbericht_Click(object sender, EventArgs e)
		{
			// Expansion also sets cbVergleich, whose handler fills or clears the database list.
			this.isVergleichsberOn = !this.isVergleichsberOn;
			this.cbVergleich.Checked = this.isVergleichsberOn;
            System.Reflection.Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            System.IO.Stream s = null;

			if (this.isVergleichsberOn)
            {
                s = a.GetManifestResourceStream("Evdania.Viewer.Icons.Collapse_large.bmp");
            }
            else
            {
                s = a.GetManifestResourceStream("Evdania.Viewer.Icons.Expand_large.bmp");
            }

            if (s != null)
            {
                this.btnVergleichsbericht.Image = System.Drawing.Image.FromStream(s);
			}
            this.cbVergleich.Visible = this.isVergleichsberOn;
			this.lbVergleich.Visible = this.isVergleichsberOn;
			this.lbDiffAnzeigeModus.Visible = this.isVergleichsberOn;
			this.cbDatenbankliste.Visible = this.isVergleichsberOn;
			this.cboxVerglArt.Visible = this.isVergleichsberOn;

			if (isVergleichsberOn)
			{
				// Expanding grows the comparison box by 40 and moves gbOptionen down by 40 from
				// its original Y; collapsing restores both.
				this.gboxVergleich.Size = new System.Drawing.Size(gboxVergleich.Width, this.heightGBoxVerglBerichtCollapsed + deltaHeightGBoxVerglBericht);

				this.gbOptionen.Location = new System.Drawing.Point(this.gbOptionen.Location.X,
																	this.locationYGBoxWeitereOpts + deltaHeightGBoxVerglBericht);
				// For example a baseline height of 500 gives 540 with only this area open and 658
				// with both areas open.
				this.Size = new System.Drawing.Size(Width, GetCurrentHeightForm());
			}
			else
			{
				this.gboxVergleich.Size = new System.Drawing.Size(gboxVergleich.Width, this.heightGBoxVerglBerichtCollapsed);
				this.gbOptionen.Location = new System.Drawing.Point(this.gbOptionen.Location.X,
																	this.locationYGBoxWeitereOpts);
				this.Size = new System.Drawing.Size(Width, GetCurrentHeightForm());
			}
		}

		private void cbDatenbankliste_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The tool tip shows the full file name of the selected database, or is cleared when
			// nothing is selected.
			if(this.cbDatenbankliste.SelectedItem != null)
			{
				if(this.cbDatenbankliste.SelectedItem is DatenbankManager)
				{
					DatenbankManager manager = (DatenbankManager)this.cbDatenbankliste.SelectedItem;
					this.toolTip1.SetToolTip(this.cbDatenbankliste, manager.Dateiname);
				}
				else
				{
					this.toolTip1.SetToolTip(this.cbDatenbankliste, "");
				}
			}
			else
			{
				this.toolTip1.SetToolTip(this.cbDatenbankliste, "");
			}
		}

		private void lstThemen_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			// Only checking is intercepted: a BerichtAbschnitt whose visibility class hides it is
			// unchecked again. Unchecking raises the event once more, but that pass does nothing.
			if (e.Item.Checked)
			{
				if (e.Item.Tag != null)
				{
					if (e.Item.Tag is BerichtAbschnitt)
					{
						if (!(e.Item.Tag as BerichtAbschnitt).BedingungShowAbschnittResult)
						{
							e.Item.Checked = false;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Retrieves the heights to be added for the form, which have changed in gboxVergleich.
		/// </summary>
		private int GetAdditionalHeightVerglBericht()
		{
			int additionalHeight = 0;

			// Adds 40 while the comparison area is expanded, otherwise 0.
			if (isVergleichsberOn) {
				additionalHeight = deltaHeightGBoxVerglBericht;
			}

			return additionalHeight;
		}
			
		/// <summary>
		/// Retrieves the heights to be added for the form, 
		/// by moving up gbOptionen with the content.
		/// </summary>
		private int GetAdditionalHeightGBoxWeitereOpts()
		{
			int additionalHeight = 0;

			// Adds 118 while the further options are expanded, otherwise 0.
			if (isWeitereOptOn)
            {
                additionalHeight = deltaHeightWeitereOpts;
			}

			return additionalHeight;
		}

		/// <summary>
		/// Returns the heights for the current status of form.
		/// </summary>
		private int GetCurrentHeightForm()
		{
			// Height is always derived from the collapsed baseline plus the active deltas, so
			// toggling in any order gives the same result.
			return heightFrmCollapsed + 
				   GetAdditionalHeightVerglBericht() + 
				   GetAdditionalHeightGBoxWeitereOpts();
		}


        /// <summary>
        /// Gibt TRUE zurück, wenn der Abschnitt angezeigt werden soll. Greift auch auf Vis.dat zu 
        /// <param name="abschnitt">Abschnitt</param>
        /// <returns>Wert, ob Abschnitt anzuzeigen ist</returns>
        /// </summary>
        private bool GetAbschnittBedingungShowResult(IAbschnitt abschnitt)
        {
            // A section is hidden only when it names a visibility class and the mode reports that
            // class as invisible; no class means shown.
            bool showAbschnittResult = true;
            
            if (! string.IsNullOrEmpty(abschnitt.InvisibleKlasse))
            {   
                if (Mode.IsInVisible(abschnitt.InvisibleKlasse))
                {
                    showAbschnittResult = false;
                }
            }

            return showAbschnittResult;
        }

        /// <summary>
        /// Gibt TRUE zurück, falls der AbschnittsInhalt auf eine Tabelle und ggf. DB-Abhängigkeiten
        /// verweist UND der Viewer für diese vom Programm "eine relevante Ergebnismenge von Datensätzen" 
        /// erwartet. 
        /// Wird für Filter in der Berichtserstellung gebraucht, der so eingestellt werden kann, dass bei 
        /// keinen Datensätzen die Abschnitte nicht ausgewählt werden können. 
        /// <param name="abschnitt">Abschnitt einer Berichtskonfiguration</param>
        /// <returns>true wenn Inhalt auf Tabelle und ggf. DB-Abhängigkeiten verweist, deren Ergebnismenge
        /// >0 ist, ansonsten false</returns>
        /// </summary>
        private bool GetAbschnittTabelleHatDaten(IAbschnitt abschnitt)
        {
            // A section without a relevant table counts as having data.
            bool hatTabelleDaten = true;

            if (abschnitt.RelevanteTabelle != null)
            {

                // Counts rows once per table and caches the count in Uebersicht; later calls and
                // btnShow_Click reuse that count.
                if (!DatenbankMan.Uebersicht.ContainsKey(abschnitt.RelevanteTabelle))
                {
                    DatenbankMan.Uebersicht.Add(abschnitt.RelevanteTabelle,
                                                new TableInfo
                                                {
                                                    Name = abschnitt.RelevanteTabelle,

                                                    Anzahl = DatenbankMan.DB.RowCountTable(abschnitt.RelevanteTabelle),

                                                    Dialog = null
                                                });
                }
                hatTabelleDaten = DatenbankMan.Uebersicht[abschnitt.RelevanteTabelle].Anzahl > 0;
            }
            return hatTabelleDaten;
        }



        /// <summary>
        /// Gibt true zurück, falls der Abschnitt einen "Abschnitt mit Ganglinien-Variablen" abbildet (aus Viewer.dat)
        /// und dieser Abschnitt gemäß der Ganglinien-Auswahl (Default- oder nachträglich definiert) mindestens eine 
        /// Ganglinie abzubilden hat, ansonsten false. Bei allen anderen Abschnitten wird der Tabelleninhalt geprüft.
        /// </summary>
        private bool GetAbschnittHatDaten(BerichtAbschnitt abschnitt)
        {
            bool hatDaten = false; //hatDaten wird auch zurückgegeben
            // Curve sections depend on the curve selection, not on a table: predefined variables
            // from the database, or the custom list when the report uses one.
            if (abschnitt.Item is TypGanglinie)
            {
                bool hatGl = false;
                if (!bericht.MitEigenerGanglinienliste)
                {
                    DataTable varTable = Report.Bericht.GetVordefinierteVariablen(abschnitt.Item as TypGanglinie, DatenbankMan.DB);
                    hatGl = varTable != null && varTable.Rows.Count > 0;
                }
                else 
                {
                    // With a custom list in use but no list yet, the section counts as having no
                    // data.
                    if(bericht.ListeEigeneGanglinien != null) //relevant beim Öffnen der ReportConfig-Definition-Form.
                    {
                        hatGl = GetAbschnittHatNachtraeglichDefGLs(abschnitt);
                    }
                }
                hatDaten = hatGl;
            }
            else
            {
                hatDaten =  GetAbschnittTabelleHatDaten(abschnitt);
            }
            return hatDaten;
        }

        private bool GetAbschnittHatNachtraeglichDefGLs(BerichtAbschnitt abschnitt)
        {
            bool hatNachtraeglicheGL = false;

            if (bericht.ListeEigeneGanglinien != null)
            {
                // The section matches the first custom curve whose Abschnittsname equals the
                // section name; the comparison is case-sensitive.
                foreach (TypDiagrammausgabe diag in bericht.ListeEigeneGanglinien)
                {
                    //Nachträgliche GLs sind optional entweder einer Sammlung von Abschnitten zugeordnet (<Abschnittsname>z.B. "G20013"), diese Sammlung
                    //kann optional einem Abschnitt z.B."Anlagenbezogene Fxy" zugeordnet sein. Oder gleich der Sammlung
                    //"AbschnittsNTypNachtraeglich" zugewiesen sein.                 
                    if (diag.Abschnittsname.Equals(abschnitt.Name))
                    {
                        hatNachtraeglicheGL = true;
                        break;
                    }
                }
            }

            return hatNachtraeglicheGL;         
        }



        private void cbDatenbankliste_DropDown(object sender, EventArgs e)
        {
            ComboBox dropdownbox = (ComboBox)sender;

            // Starts from the current drop-down width and only grows it, so the list never becomes
            // narrower than the box.
            int width = dropdownbox.DropDownWidth;
            Graphics g = dropdownbox.CreateGraphics();
            Font font = dropdownbox.Font;

            // padding
            int vertScrollBarWidth = 
                (dropdownbox.Items.Count > dropdownbox.MaxDropDownItems) 
                ? System.Windows.Forms.SystemInformation.VerticalScrollBarWidth 
                : 0;
           


            int newWidth;
            // Measures each database base name in the combo's font and keeps the widest value.
            foreach (DatenbankManager s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s.Basename, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }

            dropdownbox.DropDownWidth = width;
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the component container, which owns the tool tip.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Evdania.Viewer.Core.FrmReportManager));
            this.lstBerichte = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lstThemen = new System.Windows.Forms.ListView();
            this.colForVerticalScrollbar = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.gbOptionen = new System.Windows.Forms.GroupBox();
            this.gbWeiterOpt = new System.Windows.Forms.GroupBox();
            this.btnGLsDefinieren = new System.Windows.Forms.Button();
            this.btnWeitereOptionen = new System.Windows.Forms.Button();
            this.chkGanglinienSkalierung = new System.Windows.Forms.CheckBox();
            this.chkInhaltsverzeichnis = new System.Windows.Forms.CheckBox();
            this.chkDeckblatt = new System.Windows.Forms.CheckBox();
            this.chkLeereAbschnitte = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnFirmendaten = new System.Windows.Forms.Button();
            this.chkBerichtskopf = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbSeiteMAnzahl = new System.Windows.Forms.RadioButton();
            this.rbSeite = new System.Windows.Forms.RadioButton();
            this.txtSeite = new System.Windows.Forms.NumericUpDown();
            this.lbSeite = new System.Windows.Forms.Label();
            this.chkSeitenzahl = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDatum = new System.Windows.Forms.DateTimePicker();
            this.chkDatum = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKeineAuswahl = new System.Windows.Forms.Button();
            this.btnAuswahlInvertieren = new System.Windows.Forms.Button();
            this.btnAllesAuswaehlen = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.gboxVergleich = new System.Windows.Forms.GroupBox();
            this.btnVergleichsbericht = new System.Windows.Forms.Button();
            this.lbDiffAnzeigeModus = new System.Windows.Forms.Label();
            this.cboxVerglArt = new System.Windows.Forms.ComboBox();
            this.cbDatenbankliste = new System.Windows.Forms.ComboBox();
            this.lbVergleich = new System.Windows.Forms.Label();
            this.cbVergleich = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblGruppen = new System.Windows.Forms.Label();
            this.cbGruppen = new System.Windows.Forms.ComboBox();
            this.gbOptionen.SuspendLayout();
            this.gbWeiterOpt.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeite)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gboxVergleich.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstBerichte
            // 
            this.lstBerichte.FormattingEnabled = true;
            resources.ApplyResources(this.lstBerichte, "lstBerichte");
            this.lstBerichte.Name = "lstBerichte";
            this.lstBerichte.SelectedIndexChanged += new System.EventHandler(this.lstBerichte_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lstThemen
            // 
            this.lstThemen.CheckBoxes = true;
            this.lstThemen.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colForVerticalScrollbar});
            this.lstThemen.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstThemen.HideSelection = false;
            resources.ApplyResources(this.lstThemen, "lstThemen");
            this.lstThemen.Name = "lstThemen";
            this.lstThemen.ShowGroups = false;
            this.lstThemen.ShowItemToolTips = true;
            this.lstThemen.UseCompatibleStateImageBehavior = false;
            this.lstThemen.View = System.Windows.Forms.View.Details;
            this.lstThemen.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstThemen_ItemChecked);
            // 
            // colForVerticalScrollbar
            // 
            resources.ApplyResources(this.colForVerticalScrollbar, "colForVerticalScrollbar");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // gbOptionen
            // 
            this.gbOptionen.Controls.Add(this.gbWeiterOpt);
            this.gbOptionen.Controls.Add(this.groupBox4);
            this.gbOptionen.Controls.Add(this.groupBox3);
            this.gbOptionen.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.gbOptionen, "gbOptionen");
            this.gbOptionen.Name = "gbOptionen";
            this.gbOptionen.TabStop = false;
            // 
            // gbWeiterOpt
            // 
            this.gbWeiterOpt.Controls.Add(this.btnGLsDefinieren);
            this.gbWeiterOpt.Controls.Add(this.btnWeitereOptionen);
            this.gbWeiterOpt.Controls.Add(this.chkGanglinienSkalierung);
            this.gbWeiterOpt.Controls.Add(this.chkInhaltsverzeichnis);
            this.gbWeiterOpt.Controls.Add(this.chkDeckblatt);
            this.gbWeiterOpt.Controls.Add(this.chkLeereAbschnitte);
            this.gbWeiterOpt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.gbWeiterOpt, "gbWeiterOpt");
            this.gbWeiterOpt.Name = "gbWeiterOpt";
            this.gbWeiterOpt.TabStop = false;
            // 
            // btnGLsDefinieren
            // 
            resources.ApplyResources(this.btnGLsDefinieren, "btnGLsDefinieren");
            this.btnGLsDefinieren.Name = "btnGLsDefinieren";
            this.btnGLsDefinieren.UseVisualStyleBackColor = true;
            this.btnGLsDefinieren.Click += new System.EventHandler(this.btnGLsDefinieren_Click);
            // 
            // btnWeitereOptionen
            // 
            resources.ApplyResources(this.btnWeitereOptionen, "btnWeitereOptionen");
            this.btnWeitereOptionen.Name = "btnWeitereOptionen";
            this.btnWeitereOptionen.UseVisualStyleBackColor = true;
            this.btnWeitereOptionen.Click += new System.EventHandler(this.btnWeitereOptionen_Click);
            // 
            // chkGanglinienSkalierung
            // 
            resources.ApplyResources(this.chkGanglinienSkalierung, "chkGanglinienSkalierung");
            this.chkGanglinienSkalierung.Name = "chkGanglinienSkalierung";
            this.chkGanglinienSkalierung.UseVisualStyleBackColor = true;
            // 
            // chkInhaltsverzeichnis
            // 
            resources.ApplyResources(this.chkInhaltsverzeichnis, "chkInhaltsverzeichnis");
            this.chkInhaltsverzeichnis.Name = "chkInhaltsverzeichnis";
            this.chkInhaltsverzeichnis.UseVisualStyleBackColor = true;
            // 
            // chkDeckblatt
            // 
            resources.ApplyResources(this.chkDeckblatt, "chkDeckblatt");
            this.chkDeckblatt.Name = "chkDeckblatt";
            this.chkDeckblatt.UseVisualStyleBackColor = true;
            // 
            // chkLeereAbschnitte
            // 
            resources.ApplyResources(this.chkLeereAbschnitte, "chkLeereAbschnitte");
            this.chkLeereAbschnitte.Name = "chkLeereAbschnitte";
            this.chkLeereAbschnitte.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnFirmendaten);
            this.groupBox4.Controls.Add(this.chkBerichtskopf);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnFirmendaten
            // 
            resources.ApplyResources(this.btnFirmendaten, "btnFirmendaten");
            this.btnFirmendaten.Name = "btnFirmendaten";
            this.btnFirmendaten.UseVisualStyleBackColor = true;
            this.btnFirmendaten.Click += new System.EventHandler(this.btnFirmendaten_Click);
            // 
            // chkBerichtskopf
            // 
            resources.ApplyResources(this.chkBerichtskopf, "chkBerichtskopf");
            this.chkBerichtskopf.Checked = true;
            this.chkBerichtskopf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBerichtskopf.Name = "chkBerichtskopf";
            this.chkBerichtskopf.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbSeiteMAnzahl);
            this.groupBox3.Controls.Add(this.rbSeite);
            this.groupBox3.Controls.Add(this.txtSeite);
            this.groupBox3.Controls.Add(this.lbSeite);
            this.groupBox3.Controls.Add(this.chkSeitenzahl);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rbSeiteMAnzahl
            // 
            resources.ApplyResources(this.rbSeiteMAnzahl, "rbSeiteMAnzahl");
            this.rbSeiteMAnzahl.Checked = true;
            this.rbSeiteMAnzahl.Name = "rbSeiteMAnzahl";
            this.rbSeiteMAnzahl.TabStop = true;
            this.rbSeiteMAnzahl.UseVisualStyleBackColor = true;
            // 
            // rbSeite
            // 
            resources.ApplyResources(this.rbSeite, "rbSeite");
            this.rbSeite.Name = "rbSeite";
            this.rbSeite.UseVisualStyleBackColor = true;
            // 
            // txtSeite
            // 
            resources.ApplyResources(this.txtSeite, "txtSeite");
            this.txtSeite.Name = "txtSeite";
            this.txtSeite.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbSeite
            // 
            resources.ApplyResources(this.lbSeite, "lbSeite");
            this.lbSeite.Name = "lbSeite";
            // 
            // chkSeitenzahl
            // 
            resources.ApplyResources(this.chkSeitenzahl, "chkSeitenzahl");
            this.chkSeitenzahl.Checked = true;
            this.chkSeitenzahl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSeitenzahl.Name = "chkSeitenzahl";
            this.chkSeitenzahl.UseVisualStyleBackColor = true;
            this.chkSeitenzahl.CheckedChanged += new System.EventHandler(this.chkSeitenzahl_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDatum);
            this.groupBox2.Controls.Add(this.chkDatum);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtDatum
            // 
            resources.ApplyResources(this.txtDatum, "txtDatum");
            this.txtDatum.Name = "txtDatum";
            this.txtDatum.Value = new System.DateTime(2009, 3, 31, 0, 0, 0, 0);
            // 
            // chkDatum
            // 
            resources.ApplyResources(this.chkDatum, "chkDatum");
            this.chkDatum.Checked = true;
            this.chkDatum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDatum.Name = "chkDatum";
            this.chkDatum.UseVisualStyleBackColor = true;
            this.chkDatum.CheckedChanged += new System.EventHandler(this.chkDatum_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnKeineAuswahl);
            this.panel1.Controls.Add(this.btnAuswahlInvertieren);
            this.panel1.Controls.Add(this.btnAllesAuswaehlen);
            this.panel1.Name = "panel1";
            // 
            // btnKeineAuswahl
            // 
            resources.ApplyResources(this.btnKeineAuswahl, "btnKeineAuswahl");
            this.btnKeineAuswahl.Name = "btnKeineAuswahl";
            this.btnKeineAuswahl.UseVisualStyleBackColor = true;
            this.btnKeineAuswahl.Click += new System.EventHandler(this.btnKeineAuswahl_Click);
            // 
            // btnAuswahlInvertieren
            // 
            resources.ApplyResources(this.btnAuswahlInvertieren, "btnAuswahlInvertieren");
            this.btnAuswahlInvertieren.Name = "btnAuswahlInvertieren";
            this.btnAuswahlInvertieren.UseVisualStyleBackColor = true;
            this.btnAuswahlInvertieren.Click += new System.EventHandler(this.btnAuswahlInvertieren_Click);
            // 
            // btnAllesAuswaehlen
            // 
            resources.ApplyResources(this.btnAllesAuswaehlen, "btnAllesAuswaehlen");
            this.btnAllesAuswaehlen.Name = "btnAllesAuswaehlen";
            this.btnAllesAuswaehlen.UseVisualStyleBackColor = true;
            this.btnAllesAuswaehlen.Click += new System.EventHandler(this.btnAllesAuswaehlen_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // gboxVergleich
            // 
            this.gboxVergleich.Controls.Add(this.btnVergleichsbericht);
            this.gboxVergleich.Controls.Add(this.lbDiffAnzeigeModus);
            this.gboxVergleich.Controls.Add(this.cboxVerglArt);
            this.gboxVergleich.Controls.Add(this.cbDatenbankliste);
            this.gboxVergleich.Controls.Add(this.lbVergleich);
            this.gboxVergleich.Controls.Add(this.cbVergleich);
            resources.ApplyResources(this.gboxVergleich, "gboxVergleich");
            this.gboxVergleich.Name = "gboxVergleich";
            this.gboxVergleich.TabStop = false;
            // 
            // btnVergleichsbericht
            // 
            resources.ApplyResources(this.btnVergleichsbericht, "btnVergleichsbericht");
            this.btnVergleichsbericht.Name = "btnVergleichsbericht";
            this.btnVergleichsbericht.UseVisualStyleBackColor = true;
            this.btnVergleichsbericht.Click += new System.EventHandler(this.btnVergleichsbericht_Click);
            // 
            // lbDiffAnzeigeModus
            // 
            resources.ApplyResources(this.lbDiffAnzeigeModus, "lbDiffAnzeigeModus");
            this.lbDiffAnzeigeModus.Name = "lbDiffAnzeigeModus";
            // 
            // cboxVerglArt
            // 
            this.cboxVerglArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboxVerglArt, "cboxVerglArt");
            this.cboxVerglArt.FormattingEnabled = true;
            this.cboxVerglArt.Name = "cboxVerglArt";
            // 
            // cbDatenbankliste
            // 
            this.cbDatenbankliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbDatenbankliste, "cbDatenbankliste");
            this.cbDatenbankliste.FormattingEnabled = true;
            this.cbDatenbankliste.Name = "cbDatenbankliste";
            this.cbDatenbankliste.DropDown += new System.EventHandler(this.cbDatenbankliste_DropDown);
            this.cbDatenbankliste.SelectedIndexChanged += new System.EventHandler(this.cbDatenbankliste_SelectedIndexChanged);
            // 
            // lbVergleich
            // 
            resources.ApplyResources(this.lbVergleich, "lbVergleich");
            this.lbVergleich.Name = "lbVergleich";
            // 
            // cbVergleich
            // 
            resources.ApplyResources(this.cbVergleich, "cbVergleich");
            this.cbVergleich.Name = "cbVergleich";
            this.cbVergleich.UseVisualStyleBackColor = true;
            this.cbVergleich.CheckedChanged += new System.EventHandler(this.cbVergleich_CheckedChanged);
            // 
            // lblGruppen
            // 
            resources.ApplyResources(this.lblGruppen, "lblGruppen");
            this.lblGruppen.Name = "lblGruppen";
            // 
            // cbGruppen
            // 
            this.cbGruppen.FormattingEnabled = true;
            resources.ApplyResources(this.cbGruppen, "cbGruppen");
            this.cbGruppen.Name = "cbGruppen";
            // 
            // FrmReportManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbGruppen);
            this.Controls.Add(this.lblGruppen);
            this.Controls.Add(this.gboxVergleich);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbOptionen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstThemen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstBerichte);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmReportManager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmReportManager_FormClosing);
            this.Load += new System.EventHandler(this.FrmReportManager_Load);
            this.gbOptionen.ResumeLayout(false);
            this.gbWeiterOpt.ResumeLayout(false);
            this.gbWeiterOpt.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeite)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gboxVergleich.ResumeLayout(false);
            this.gboxVergleich.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion 

	}
}
