/*
 * WinForms user control that lists the rain events of a long-term parameter set in a TrueDBGrid
 * and fits the visible columns and feature buttons to the set's Art. InitEreignisse binds the
 * set's event list through a BindingSource. Selection changes, the context menu, single runs and
 * the diagram and return-period windows are passed to a HelperRegenEreignisGrid made in the
 * constructor. While the control is visible, a FileSystemWatcher on the model database directory
 * drives a one-second timer that batches *.idbr changes into DoAktualisierung. For imported sets,
 * the clipboard can replace the events, and the current row can spawn new Hystem, Extran and
 * Bemessung sets.
 */
using C1.Win.TrueDBGrid;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Extran = Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Evdania.Gui.Forms.EvdaniaGrid;
using static Evdania.Extran.Data.DataObjects.HystemParametersatzDO;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Most handlers read CurrentEntity from the base container and cast it to
    /// LangzeitParametersatzDO. When no entity is current, the grid is left unbound and the refresh
    /// handlers return early.
    /// </summary>
    public class UCLzParamEreignisseAnzeigen : EvdaniaControlContainer, IUcRegenEreignisAnzeigen
    {
        #region Members

        /// <summary>
        /// Grid helper built in the constructor with this control. The selection changes, footer
        /// counts, context menu, single runs and rain-diagram and return-period windows below are
        /// passed to it.
        /// </summary>
        private HelperRegenEreignisGrid helperClass;
        /// <summary>
        /// Set by every watcher event and cleared by the next timer tick. While it keeps being set
        /// within one timer interval, the refresh is put off.
        /// </summary>
        private bool fileWatcherWait = false;

        #endregion


        #region Properties

        /// <summary>
        /// Read-only accessors expose the table menu, the grid, three context-menu items and the
        /// footer labels to code outside this control; the underlying fields stay private.
        /// </summary>
        public MenuStrip MenuTabelle
        {
            get { return mnuTabelle; }
        }

        /// <summary>
        /// Result list of the time area that is entryed
        /// </summary>
        public EvdaniaGrid GridEreignisse
        {
            get
            {
                return gridEreignisse;
            }
        }

        public ToolStripMenuItem GetMenuItemEreignisIDBFanzeigen()
        {
            return mnuEreignisIDBFanzeigen;
        }

        public ToolStripMenuItem GetMenuItemEreignisIDBFloeschen()
        {
            return mnuEreignisIDBFloeschen;
        }

        public ToolStripMenuItem GetMenuItemEinzellauf()
        {
            return mnuEinzellauf;
        }

        public ToolStripStatusLabel LabelAnzahl
        {
            get
            {
                return lblAnzahl;
            }
        }

        public ToolStripStatusLabel LabelGefiltert
        {
            get
            {
                return lblGefiltert;
            }
        }

        /// <summary>
        /// Fills the two statistics labels: one over all events and one over only those with
        /// Berechnen set. Both labels are cleared when the current entity is not a
        /// LangzeitParametersatzDO, or when the grid is not bound through a BindingSource to an
        /// EvdaniaBindingList&lt;LangzeitEreignisseDO&gt;. The int cast truncates Leerlaufzeit to
        /// whole minutes before it is passed on.
        /// </summary>
        public void SetEreignisstatistikInfos()
        {
            var lzPar = CurrentEntity as LangzeitParametersatzDO;
            if (lzPar == null || !(GridEreignisse.DataSource is BindingSource bindingSource))
            {
                lblStatistikAlle.Text = string.Empty;
                lblStatistikBerechnen.Text = string.Empty;
                return;
            }

            var gridEreignisse = bindingSource.DataSource as EvdaniaBindingList<LangzeitEreignisseDO>;
            if (gridEreignisse == null)
            {
                lblStatistikAlle.Text = string.Empty;
                lblStatistikBerechnen.Text = string.Empty;
                return;
            }

            // The statistics read OriginalList, the same collection AnzahlEreignisseOrigin counts,
            // not the bound list that AnzahlEreignisse and Ereignisliste read.
            var alleEreignisse = gridEreignisse.OriginalList.Cast<RegenEreignisDO>().ToList();
            var ereignisseZumBerechnen = alleEreignisse.Where(ereignis => ereignis.Berechnen).ToList();
            lblStatistikAlle.Text = FormatiereEreignisstatistik(GetResourceString("EreignisstatistikAlle"), alleEreignisse, (int)lzPar.Leerlaufzeit);
            lblStatistikBerechnen.Text = FormatiereEreignisstatistik(GetResourceString("EreignisstatistikBerechnen"), ereignisseZumBerechnen, (int)lzPar.Leerlaufzeit);
        }

        /// <summary>
        /// Count of the bound list's OriginalList; 0 while the grid has no BindingSource.
        /// </summary>
        public int AnzahlEreignisseOrigin
        {
            get
            {
                int anzahl = 0;
                var bindingSource = gridEreignisse.DataSource as BindingSource;
                if (bindingSource != null)
                {
                    anzahl = (bindingSource.DataSource as EvdaniaBindingList<LangzeitEreignisseDO>).OriginalList.Count;
                }
                return anzahl;
            }
        }

        /// <summary>
        /// Count of the bound list itself, as opposed to its OriginalList; 0 while the grid has no
        /// BindingSource.
        /// </summary>
        public int AnzahlEreignisse
        {
            get
            {
                int anzahl = 0;
                var bindingSource = gridEreignisse.DataSource as BindingSource;
                if (bindingSource != null)
                {
                    anzahl = (bindingSource.DataSource as EvdaniaBindingList<LangzeitEreignisseDO>).Count;
                }
                return anzahl;
            }
        }

        /// <summary>
        /// Builds a new list from the bound list's current items on each call, so changes to the
        /// returned list do not reach the grid. It is empty when the grid is unbound or bound to
        /// another list type.
        /// </summary>
        public List<RegenEreignisDO> Ereignisliste
        {
            get
            {
                var liste = new List<RegenEreignisDO>();
                var bindingSource = gridEreignisse.DataSource as BindingSource;
                if (bindingSource != null)
                {
                    var bl = bindingSource.DataSource as EvdaniaBindingList<LangzeitEreignisseDO>;
                    if (bl != null)
                    {
                        liste.AddRange(bl.Cast<RegenEreignisDO>());
                    }
                }
                return liste;
            }
        }

        /// <summary>
        /// Returns one label line. With no events it is the KeineEreignisse resource filled with
        /// the caption only. Otherwise it is the Format resource with the caption at {0}, then
        /// total, total with idle time, longest, shortest and median as h:mm text at {1} to {5}.
        /// </summary>
        private static string FormatiereEreignisstatistik(string bezeichnung, IEnumerable<RegenEreignisDO> ereignisse, int leerlaufzeitMinuten)
        {
            var statistik = BerechneEreignisDauerStatistik(ereignisse, leerlaufzeitMinuten);
            if (statistik == null)
            {
                return string.Format(GetResourceString("EreignisstatistikKeineEreignisse"), bezeichnung);
            }

            return string.Format(
                GetResourceString("EreignisstatistikFormat"),
                bezeichnung,
                FormatiereDauer(statistik.Gesamtdauer),
                FormatiereDauer(statistik.GesamtdauerMitLeerlaufzeit),
                FormatiereDauer(statistik.LaengsteDauer),
                FormatiereDauer(statistik.KuerzesteDauer),
                FormatiereDauer(statistik.MedianDauer));
        }

        /// <summary>
        /// Sorts the durations ascending, so the first and last items give the shortest and longest
        /// and the middle gives the median; an empty sequence returns null. Example with 1h, 2h,
        /// 4h, 7h and an idle time of 30 minutes: total 14h, total with idle time 14h + 4 × 30 min
        /// = 16h, median the mean of items 1 and 2, (2h + 4h) / 2 = 3h. With three durations 1h,
        /// 2h, 4h the median index is 3 / 2 = 1, giving 2h.
        /// </summary>
        private static EreignisDauerStatistik BerechneEreignisDauerStatistik(IEnumerable<RegenEreignisDO> ereignisse, int leerlaufzeitMinuten)
        {
            var dauern = ereignisse.Select(ereignis => ereignis.Dauer).OrderBy(dauer => dauer).ToList();
            if (dauern.Count == 0)
            {
                return null;
            }

            var gesamtdauer = new TimeSpan(dauern.Sum(dauer => dauer.Ticks));
            // The idle time is added once per event, so n events add n × Leerlaufzeit minutes to
            // the plain total.
            var gesamtdauerMitLeerlaufzeit = gesamtdauer.Add(TimeSpan.FromMinutes((double)leerlaufzeitMinuten * dauern.Count));
            var medianIndex = dauern.Count / 2;
            // An even count averages the two middle items through a double and truncates back to
            // ticks; an odd count takes the middle item directly.
            var medianDauer = dauern.Count % 2 == 0
                ? TimeSpan.FromTicks((long)((dauern[medianIndex - 1].Ticks + dauern[medianIndex].Ticks) / 2d))
                : dauern[medianIndex];

            return new EreignisDauerStatistik(
                gesamtdauer,
                gesamtdauerMitLeerlaufzeit,
                dauern[dauern.Count - 1],
                dauern[0],
                medianDauer);
        }

        /// <summary>
        /// Whole hours, not days, lead the text. For example, 1 day 2 h 5 min gives TotalHours
        /// 26.08, truncated to 26, and Minutes 5, so "26:05". Minutes are padded to two digits;
        /// hours are not.
        /// </summary>
        private static string FormatiereDauer(TimeSpan dauer)
        {
            var stunden = (long)dauer.TotalHours;
            return string.Format("{0}:{1:00}", stunden, dauer.Minutes);
        }

        /// <summary>
        /// Looks a string up by name in the project resources for the current UI culture. A missing
        /// name yields an empty string instead of null, so the string.Format calls above get an
        /// empty format rather than throwing.
        /// </summary>
        private static string GetResourceString(string name)
        {
            return global::Evdania.HE_Editor.Core.Properties.Resources.ResourceManager.GetString(name) ?? string.Empty;
        }

        /// <summary>
        /// Immutable holder for the five durations that BerechneEreignisDauerStatistik computes.
        /// </summary>
        private sealed class EreignisDauerStatistik
        {
            public EreignisDauerStatistik(TimeSpan gesamtdauer, TimeSpan gesamtdauerMitLeerlaufzeit, TimeSpan laengsteDauer, TimeSpan kuerzesteDauer, TimeSpan medianDauer)
            {
                Gesamtdauer = gesamtdauer;
                GesamtdauerMitLeerlaufzeit = gesamtdauerMitLeerlaufzeit;
                LaengsteDauer = laengsteDauer;
                KuerzesteDauer = kuerzesteDauer;
                MedianDauer = medianDauer;
            }

            public TimeSpan Gesamtdauer { get; }

            public TimeSpan GesamtdauerMitLeerlaufzeit { get; }

            public TimeSpan LaengsteDauer { get; }

            public TimeSpan KuerzesteDauer { get; }

            public TimeSpan MedianDauer { get; }
        }


        #endregion


        #region Constructor

        /// <summary>
        /// InitializeComponent must run first because the grid, watcher and timer are created
        /// there. The grid then gets a LangzeitEreignisseDO as DefaultEntity, and the helper lays
        /// out the controls before any data is bound. The watcher reports only *.idbr files; its
        /// path is set later, when the control becomes visible.
        /// </summary>
        public UCLzParamEreignisseAnzeigen()
        {
            InitializeComponent();

            gridEreignisse.DefaultEntity = BaseEntity.CreateEntity<LangzeitEreignisseDO>();
            helperClass = new HelperRegenEreignisGrid(this);
            helperClass.InitControlsLayout();

            fileSystemWatcher1.Filter = "*.idbr";
        }


        #endregion


        #region Functions

        /// <summary>
        /// close all wiederkehrzeitdiagramm-forms
        /// </summary>
        internal void Closing()
        {
            // Closes the rain-diagram windows first, then the return-period windows, both through
            // the helper.
            helperClass.CloseAlleRegendiagrammFenster();
            helperClass.CloseAlleWkzFenster();
        }

        /// <summary>
        /// Rebinds the grid to the current entity's event list and resets the layout. All optional
        /// buttons are hidden first and shown again only for a matching Art. Importiert shows the
        /// clipboard import, the return-period functions, the rain diagrams and both
        /// parameter-generation menu items; HESerie shows only the rain diagrams. Without a
        /// LangzeitParametersatzDO the grid is unbound, and the footer info and DoAktualisierung
        /// still run once layout is resumed.
        /// </summary>
        public void InitEreignisse()
        {
            gridEreignisse.SuspendLayout();

            // Gives the grid this control's reset routine, which unbinds the grid and calls back
            // into this method.
            gridEreignisse.ResetGridLayout = ResetGridLayout;

            btnZwischenablage.Visible = false;
            SetWiederkehrzeitprofilFunktionenVisisble(false);
            SetRegendiagrammFunktionenVisible(false);

            if (CurrentEntity is LangzeitParametersatzDO currentEntity)
            {
                btnZwischenablage.Visible = currentEntity.Art == ELangzeitArt.Importiert;

                Text = currentEntity.Name;
                BindingSource bindingSourceGridEreignisse = new BindingSource();

                EvdaniaBindingList<LangzeitEreignisseDO> blGridEreignisse = currentEntity.GetEreignisListe();
                // Each change of the list pushes its sort state into the entity and refreshes the
                // footer through bl_ListChanged.
                blGridEreignisse.ListChanged += bl_ListChanged;
                bindingSourceGridEreignisse.DataSource = blGridEreignisse;

                gridEreignisse.DataSource = bindingSourceGridEreignisse;

                // Column visibility works on the bound columns, so it runs after DataSource is
                // set.
                InitTabellenLayout();


                bool isAuslegungStarkregen = ((currentEntity.Art == ELangzeitArt.Importiert) ? true : false);
                bool isHystem = ((currentEntity.Art == ELangzeitArt.HESerie) ? true : false);

                SetWiederkehrzeitprofilFunktionenVisisble(isAuslegungStarkregen);
                SetRegendiagrammFunktionenVisible((isAuslegungStarkregen || isHystem));

                mnuBemessungParameterErzeugen.Visible = isAuslegungStarkregen;
                mnuHystemParameterErzeugen.Visible = isAuslegungStarkregen;
            }
            else
            {
                gridEreignisse.DataSource = null;
            }

            gridEreignisse.ResumeLayout();

            // The footer and the result state are refreshed in both branches, so an unbound grid
            // also gets its counts and button state reset.
            helperClass.SetTabellenfussInfos();
            DoAktualisierung();
        }

        /// <summary>
        /// Sets each column's visibility from its data field and the set's Art; fields not listed
        /// keep their layout. The Regensumme and Wiederkehrzeit duration columns are always hidden.
        /// Haeufigkeit shows only for Haeufigkeit sets, the return-period summary columns only for
        /// imported sets, and EinzelRegel only for HEEinzelereignis sets. Beginn, Ende and Dauer
        /// show for every Art except Haeufigkeit.
        /// </summary>
        private void InitTabellenLayout()
        {
            var lzpar = CurrentEntity as LangzeitParametersatzDO;
            if (lzpar == null)
            {
                return;
            }
            var isHaeufigkeit = lzpar.Art == ELangzeitArt.Haeufigkeit;
            var isImport = lzpar.Art == ELangzeitArt.Importiert;
            var isEinzelregen = lzpar.Art == ELangzeitArt.HEEinzelereignis;
            var columns = gridEreignisse.Splits[0].DisplayColumns;
            // Layout setzen
            foreach (C1DisplayColumn col in columns)
            {
                switch (col.DataColumn.DataField)
                {
                    case "Haeufigkeit":
                        col.Visible = isHaeufigkeit;
                        break;
                    case "IsProfilVollstaendig":
                    case "MaxWiederkehrzeit":
                    case "IsTMaxGroesser100":
                    case "DauerstufeMaxWiederkehrzeit":
                    case "Regenreihe":
                        col.Visible = isImport;
                        break;
                    case "Regensumme5":
                    case "Regensumme10":
                    case "Regensumme15":
                    case "Regensumme20":
                    case "Regensumme30":
                    case "Regensumme45":
                    case "Regensumme60":
                    case "Regensumme90":
                    case "Regensumme120":
                    case "Regensumme180":
                    case "Regensumme240":
                    case "Regensumme360":
                    case "Regensumme480":
                    case "Regensumme720":
                    case "Regensumme1440":
                        col.Visible = false;
                        break;
                    case "Wiederkehrzeit120":
                    case "Wiederkehrzeit180":
                    case "Wiederkehrzeit240":
                    case "Wiederkehrzeit360":
                    case "Wiederkehrzeit480":
                    case "Wiederkehrzeit720":
                    case "Wiederkehrzeit5":
                    case "Wiederkehrzeit10":
                    case "Wiederkehrzeit15":
                    case "Wiederkehrzeit20":
                    case "Wiederkehrzeit30":
                    case "Wiederkehrzeit45":
                    case "Wiederkehrzeit60":
                    case "Wiederkehrzeit90":
                    case "Wiederkehrzeit1440":
                        col.Visible = false;
                        break;
                    case "Beginn":
                    case "Ende":
                        col.DataColumn.NumberFormat = "dd.MM.yyyy HH:mm";
                        col.Visible = !isHaeufigkeit;
                        break;

                    case "Dauer":
                        // With the "FormatText Event" number format, the grid raises FormatText
                        // for this column, where gridEreignisse_FormatText rewrites the duration
                        // as hours:minutes.
                        col.DataColumn.NumberFormat = "FormatText Event";
                        col.FetchStyle = true;
                        col.Visible = !isHaeufigkeit;
                        break;

                    case "Regenspende":
                    case "Regensumme":
                        col.Visible = !isHaeufigkeit && !isEinzelregen;
                        break;
                    case "EinzelRegel":
                        col.Visible = isEinzelregen;
                        break;
                } // switch
            }
        }

        /// <summary>
        /// Shows or hides the open and close buttons and the context-menu item for return-period
        /// profiles together.
        /// </summary>
        private void SetWiederkehrzeitprofilFunktionenVisisble(bool visible)
        {
            btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen.Visible = visible;
            btnSchliesseWiederkehrzeitprofile.Visible = visible;
            mnuWiederkehrzeitprofilAnzeigen.Visible = visible;
        }

        /// <summary>
        /// Shows or hides the open and close buttons and the context-menu item for rain diagrams
        /// together.
        /// </summary>
        private void SetRegendiagrammFunktionenVisible(bool visible)
        {
            btnÖffneRegendiagramme.Visible = visible;
            btnSchließeRegendiagramme.Visible = visible;
            mnuRegendiagramm.Visible = visible;
        }

        /// <summary>
        /// Copies the list's Sortierung into the entity so the chosen order is kept on the
        /// parameter set, then recalculates the footer counts.
        /// </summary>
        private void bl_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (CurrentEntity != null)
            {
                var currentEntity = CurrentEntity as LangzeitParametersatzDO;
                var bl = sender as EvdaniaBindingList<LangzeitEreignisseDO>;
                currentEntity.Sortierung = bl.Sortierung;
            }
            helperClass.SetTabellenfussInfos();
        }

        /// <summary>
        /// Each selection button passes one ETypBerechnungaenderung to the helper together with the
        /// current entity: AlleAn here, Invertiere, AlleAus, and FilterAn for btnGefiltertWaehlen.
        /// </summary>
        private void btnAlleMarkieren_Click(object sender, EventArgs e)
        {
            helperClass.ChangeAuswahlBerechnung(ETypBerechnungaenderung.AlleAn, CurrentEntity);
        }

        private void btnAuswahlInvert_Click(object sender, EventArgs e)
        {
            helperClass.ChangeAuswahlBerechnung(ETypBerechnungaenderung.Invertiere, CurrentEntity);
        }

        private void btnAuswahlAufheben_Click(object sender, EventArgs e)
        {
            helperClass.ChangeAuswahlBerechnung(ETypBerechnungaenderung.AlleAus, CurrentEntity);
        }

        private void btnAktualisieren_Click(object sender, EventArgs e)
        {
            DoAktualisierung();
        }

        private void btnGefiltertWaehlen_Click(object sender, EventArgs e)
        {
            helperClass.ChangeAuswahlBerechnung(ETypBerechnungaenderung.FilterAn, CurrentEntity);
        }

        /// <summary>
        /// Refreshes the result state of the current set. btnDelAllEinzelErg is enabled only when
        /// no simulation is running and at least one event result exists; with no entity both flags
        /// stay false and the button is disabled. The helper then forces the grid to redraw so it
        /// shows the updated state.
        /// </summary>
        private void DoAktualisierung()
        {
            var isSimulationRunning = false;
            var anzahlErgVorhanden = false;
            if (CurrentEntity != null)
            {
                var lzpar = CurrentEntity as LangzeitParametersatzDO;
                // AktualisiereErgebnisVorhanden runs before the count is read, so
                // GetAnzahlErgebnisseAlleVorhanden sees the refreshed state.
                lzpar.AktualisiereErgebnisVorhanden();

                // The set is read through its SerienParametersatzDO view to get
                // IsSimulationRunning.
                isSimulationRunning = ((SerienParametersatzDO)lzpar).IsSimulationRunning;
                anzahlErgVorhanden = (lzpar.GetAnzahlErgebnisseAlleVorhanden() > 0);
            }
            btnDelAllEinzelErg.Enabled = !isSimulationRunning & anzahlErgVorhanden;
            helperClass.ForceGridUpdate();
        }

        /// <summary>
        /// The copy handlers are shared by toolbar buttons and table-menu items. They put all rows,
        /// the rows as shown, or the selected cells on the clipboard, passing the control's Text,
        /// which InitEreignisse sets to the set name.
        /// </summary>
        private void btnCopyAll_Click(object sender, EventArgs e)
        {
            GridEreignisse.CopyIntoClipboard(MyCopyTableKind.All, this.Text, null);
        }

        private void btnCopyAsSeen_Click(object sender, EventArgs e)
        {
            GridEreignisse.CopyIntoClipboard(MyCopyTableKind.AsSeen, this.Text, null);
        }

        private void btnCopySelectedCells_Click(object sender, EventArgs e)
        {
            GridEreignisse.CopyIntoClipboard(MyCopyTableKind.SelectedCells, this.Text, null);
        }

        private void btnResetAnsicht_Click(object sender, EventArgs e)
        {
            ResetGridLayout();
        }

        /// <summary>
        /// Turns filtering off in three places (the grid flag, the BindingSource filter string and
        /// the grid's own filter state), then recounts the footer.
        /// </summary>
        private void btnFilterAus_Click(object sender, EventArgs e)
        {
            gridEreignisse.FilterActive = false;
            (this.gridEreignisse.DataSource as BindingSource).Filter = "";
            GridEreignisse.ClearFilter();
            helperClass.SetTabellenfussInfos();
        }

        private void gridEreignisse_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The current entity is passed as SerienParametersatzDO; a null entity or one of
            // another type arrives as null.
            helperClass.ShowGridContextMenu(CurrentEntity as SerienParametersatzDO, e);
        }

        /// <summary>
        /// A single run or a deleted result file changes the result state, so these handlers
        /// refresh afterwards; only showing a result file does not.
        /// </summary>
        private void mnuEinzellauf_Click(object sender, EventArgs e)
        {
            helperClass.MenuitemEinzellauf_ClickEvent();
            DoAktualisierung();
        }

        private void mnuEreignisIDBFanzeigen_Click(object sender, EventArgs e)
        {
            helperClass.MenuitemEreignisIDBFanzeigen_ClickEvent();
        }

        private void mnuEreignisIDBFloeschen_Click(object sender, EventArgs e)
        {
            helperClass.MenuitemEreignisIDBFloeschen_ClickEvent();
            DoAktualisierung();
        }

        private void mnuWiederkehrzeitprofilAnzeigen_Click(object sender, EventArgs e)
        {
            // Opening profiles enables the close button; the close handler disables it again.
            helperClass.WiederkehrzeitProfilAnzeigen_Clickevent(this);
            btnSchliesseWiederkehrzeitprofile.Enabled = true;
        }

        /// <summary>
        /// Deletes the result database of each event that reports a result, after a Yes/No
        /// question. The question's text is singular for one event and carries the count otherwise.
        /// An IOException on one event is shown and the loop goes on with the next.
        /// DoAktualisierung runs in every case, even when nothing was found or the user answered
        /// No.
        /// </summary>
        private void btnDelAllEinzelErg_Click(object sender, EventArgs e)
        {
            if (CurrentEntity == null)
            {
                return;
            }
            // Only LangzeitEreignisseDO entries of ListRefs whose IstErgebnisVorhanden is true are
            // taken; other reference types are ignored.
            var liste = new List<IBusinessEntity>((CurrentEntity as LangzeitParametersatzDO).ListRefs.Where(l => l is LangzeitEreignisseDO && ((LangzeitEreignisseDO)l).IstErgebnisVorhanden()));

            if (liste != null && liste.Count > 0)
            {
                bool doDelete = false;
                if (liste.Count == 1)
                {
                    doDelete = (MessageBox.Show(global::Evdania.HE_Editor.Core.Properties.Resources.ErgebnisAlleLoeschenSing, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                }
                else
                {
                    doDelete = (MessageBox.Show(string.Format(global::Evdania.HE_Editor.Core.Properties.Resources.ErgebnisAlleLoeschenPl, liste.Count.ToString()), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                }
                if (doDelete)
                {
                    foreach (LangzeitEreignisseDO item in liste)
                    {
                        try
                        {
                            item.LoescheErgebnisdatenbank();

                        }
                        catch (IOException ioex)
                        {
                            System.Windows.Forms.MessageBox.Show(ioex.Message);
                        }
                    }
                }
            }
            DoAktualisierung();
        }

        /// <summary>
        /// Clears the filter and unbinds the grid before InitEreignisse builds a fresh
        /// BindingSource and layout. This is also the routine the grid calls back as
        /// ResetGridLayout.
        /// </summary>
        private void ResetGridLayout()
        {
            (this.gridEreignisse.DataSource as BindingSource).Filter = null;
            this.gridEreignisse.DataSource = null;
            InitEreignisse();
        }

        /// <summary>
        /// Created and Deleted events for *.idbr files come here and renames go to the handler
        /// below; both only start the delayed refresh.
        /// </summary>
        private void fileSystemWatcher1_OnChanged(object sender, FileSystemEventArgs e)
        {
            StartDelayedRefresh_FileChanged();
        }

        private void fileSystemWatcher1_Renamed(object sender, RenamedEventArgs e)
        {
            StartDelayedRefresh_FileChanged();
        }

        /// <summary>
        /// Each file event marks fileWatcherWait and starts the 1000 ms timer if it is idle. With
        /// no current entity the event is ignored.
        /// </summary>
        private void StartDelayedRefresh_FileChanged()
        {
            if (CurrentEntity == null)
            {
                return;
            }

            if (!timer1.Enabled)
            {
                timer1.Enabled = true;
            }
            fileWatcherWait = true;
        }

        /// <summary>
        /// A tick that finds fileWatcherWait set only clears it and keeps the timer running, so the
        /// refresh comes on the first tick after a full interval without file events. Example:
        /// events at 0.0 s and 0.4 s with the timer started at 0.0 s. The tick at 1.0 s clears the
        /// flag; the tick at 2.0 s stops the timer and calls DoAktualisierung.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (fileWatcherWait)
            {
                fileWatcherWait = false;
                return;
            }
            timer1.Enabled = false;

            if (CurrentEntity == null)
            {
                return;
            }
            DoAktualisierung();
        }

        /// <summary>
        /// Re-evaluates the clipboard button, then switches the watcher on or off to match Visible,
        /// acting only when the two differ. On becoming visible, the watch path is set to the
        /// current entity's model database directory before events are enabled. An immediate
        /// refresh then picks up changes made while the watcher was off.
        /// </summary>
        private void UCLzParamEreignisseAnzeigen_VisibleChanged(object sender, EventArgs e)
        {
            if (CurrentEntity == null)
            {
                return;
            }
            UpdateFunctionEinfuegenZwischenablage();
            if (fileSystemWatcher1.EnableRaisingEvents != this.Visible)
            {
                if (this.Visible)
                {
                    fileSystemWatcher1.Path = CurrentEntity.EvdaniaSystem.ModelDatabase.DatabaseDirectory;
                    DoAktualisierung();
                }
                fileSystemWatcher1.EnableRaisingEvents = this.Visible;
            }
        }

        /// <summary>
        /// Rewrites the duration text as total hours and minutes. "1.02:05:00" parses to 26 h 5 min
        /// and prints "26:05"; "03:07:00" prints "03:07" because the hour format pads to at least
        /// two digits. Empty values are left as they are.
        /// </summary>
        private void gridEreignisse_FormatText(object sender, FormatTextEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Value))
            {
                TimeSpan ts = TimeSpan.Parse(e.Value);
                e.Value = string.Format("{0:###00}:{1:00}", (int)ts.TotalHours, ts.Minutes);
            }
        }

        /// <summary>
        /// Closes all return-period windows and disables the button until profiles are opened
        /// again.
        /// </summary>
        public void btnSchliesseWiederkehrzeitprofile_Click(object sender, EventArgs e)
        {
            helperClass.CloseAlleWkzFenster();
            btnSchliesseWiederkehrzeitprofile.Enabled = false;
        }

        private void btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen_Click(object sender, EventArgs e)
        {
            helperClass.zeigeWiederkehrzeitprofilFuerAusgewaehlteEreignisse(this);
            btnSchliesseWiederkehrzeitprofile.Enabled = true;
        }

        /// <summary>
        /// Einfügen von importierten Ereignissen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZwischenablage_Click(object sender, EventArgs e)
        {
            // Replaces all events of the current set with start/end pairs read from the clipboard.
            // Any parse message, or a failed ValidateEreigniszeitenListe, stops the import with an
            // error box before anything is deleted. In the second case the date returned through
            // invalidDate is put into the message.
            if (CurrentEntity == null)
            {
                return;
            }
            LangzeitParametersatzDO lzpar = CurrentEntity as LangzeitParametersatzDO;

            string errorMessage = "";
            var datesDaten = HoleStartEndDatenAusZwischenablage(ref errorMessage);
            if (!string.IsNullOrEmpty(errorMessage))
            {
                System.Windows.Forms.MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.FehlerhafteEingabe + "\n\n" + errorMessage, Evdania.HE_Editor.Core.Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            var invalidDate = DateTime.MinValue;
            if (!LangzeitParametersatzDO.ValidateEreigniszeitenListe(datesDaten, ref invalidDate))
            {
                errorMessage += string.Format(Properties.Resources.LzClipboard_DateInvalid1 + "\n" + Properties.Resources.LzClipboard_DateInvalid2, invalidDate);
                System.Windows.Forms.MessageBox.Show(Properties.Resources.FehlerhafteEingabe + "\n\n" + errorMessage, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // bestehende Ereignisse löschen
            lzpar.DeleteEreignisse();

            // Regenereignisse einfügen
            int cntNr = 1;
            // Sorting by start time makes the numbers 1, 2, 3 and so on follow chronological
            // order, whatever order the clipboard lines had.
            datesDaten.Sort((e1, e2) => e1.Key.CompareTo(e2.Key));
            foreach (var ereignis in datesDaten)
            {
                List<LangzeitDauerstufe> dauerstufenList = new List<LangzeitDauerstufe>();
                DateTime start = ereignis.Key;
                DateTime ende = ereignis.Value - lzpar.RegenIntervallbreite; // der Endzeitpunkt bei importierten Ereignisse ist 1mal Regenintervallbreite im Voraus !
                // Example with RegenIntervallbreite 5 min: a pasted end of 12:00 is stored as
                // 11:55. Each event gets its running number, an empty Dauerstufe list and 0.
                lzpar.NeuesEreignis(cntNr++, start, ende, 0, dauerstufenList, lzpar.RegenIntervallbreite);
            }

            System.Windows.Forms.MessageBox.Show(Properties.Resources.EinfuegenZwischenablageErfolgreich, Properties.Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // InitEreignisse rebinds the grid so the new events appear.
            InitEreignisse();
        }

        /// <summary>
        /// Reads tab-separated clipboard lines into start/end pairs and appends one message line
        /// per problem, with its 1-based line number. Empty lines and lines with an empty field are
        /// skipped, and values DateTime.TryParse cannot read are reported. A line without exactly
        /// two columns ends the reading and leaves later lines unread. An empty clipboard gives an
        /// empty list and no message.
        /// </summary>
        private List<EvdaniaKeyValuePair<DateTime, DateTime>> HoleStartEndDatenAusZwischenablage(ref string message)
        {
            List<EvdaniaKeyValuePair<DateTime, DateTime>> datesDaten = new List<EvdaniaKeyValuePair<DateTime, DateTime>>();

            string[] clipboardLines = Gui.Forms.HelperClass.PrepareClipboardText();
            if (clipboardLines.Length > 0)
            {
                int cnt = 0;
                foreach (string line in clipboardLines)
                {
                    cnt++;
                    if (line.Length <= 0)
                    {
                        message += string.Format(Properties.Resources.LzClipboard_leereZeile, cnt) + "\n";
                        continue;
                    }
                    string[] werte = line.Split('\t');
                    
                    // Exactly two tab-separated fields are required: start, then end.
                    if (werte.Length != 2)
                    {
                        message += string.Format(Properties.Resources.LzClipboard_AnzahlSpaltenFalsch) + " :\n" + line + "\n";
                        break;
                    }

                    var startVal = werte[0] as object;
                    var endVal = werte[1] as object;
                    if (string.IsNullOrEmpty(startVal.ToString()) || string.IsNullOrEmpty(endVal.ToString()))
                    {
                        message += string.Format(Properties.Resources.LzClipboard_leereFelder, cnt) + "\n";
                        continue;
                    }
                    // Both values are parsed with the current culture's date formats, and a pair
                    // is added only when both succeed.
                    if (DateTime.TryParse(startVal.ToString(), out DateTime vonVal) && DateTime.TryParse(endVal.ToString(), out DateTime bisVal))
                    {
                        datesDaten.Add(new EvdaniaKeyValuePair<DateTime, DateTime>(vonVal, bisVal));
                    }
                    else
                    {
                        message += string.Format(Properties.Resources.LzClipboard_WerteNichtKonvertierbar, cnt) + "\n";
                    }
                }
            }
            return datesDaten;
        }

        private void UCLzParamEreignisseAnzeigen_MouseEnter(object sender, EventArgs e)
        {
            UpdateFunctionEinfuegenZwischenablage();
        }

        /// <summary>
        /// The import button is enabled whenever the clipboard yields at least one line; the
        /// content itself is checked only on click. This runs on mouse enter and on visibility
        /// change.
        /// </summary>
        private void UpdateFunctionEinfuegenZwischenablage()
        {
            string[] clipboardLines = Gui.Forms.HelperClass.PrepareClipboardText();
            btnZwischenablage.Enabled = (clipboardLines.Length > 0);
        }

        /// <summary>
        /// Closes all rain-diagram windows and disables the button until diagrams are opened again.
        /// </summary>
        public void btnSchließeRegendiagramme_Click(object sender, EventArgs e)
        {
            helperClass.CloseAlleRegendiagrammFenster();
            btnSchließeRegendiagramme.Enabled = false;
        }

        /// <summary>
        /// Returns true, if the app. is running in the proccess of opening the
        /// diagram-forms.
        /// </summary>
        public bool DuringOpenDiagrams
        {
            get { return _duringOpenDiagrams; }
        }
        /// <summary>
        /// True only while btnÖffneRegendiagramme_Click opens the diagram windows; read through
        /// DuringOpenDiagrams.
        /// </summary>
        private bool _duringOpenDiagrams = false;

        private void btnÖffneRegendiagramme_Click(object sender, EventArgs e)
        {
            _duringOpenDiagrams = true;
            helperClass.zeigeRegendiagrammFuerAusgewaehlteEreignisse(this);
            btnSchließeRegendiagramme.Enabled = true;
            _duringOpenDiagrams = false;
        }

        private void mnuRegendiagramm_Click(object sender, EventArgs e)
        {
            helperClass.Regendiagramm_Clickevent(this);
            btnSchließeRegendiagramme.Enabled = true;
        }

        /// <summary>
        /// Erzeuge Bemessung für Einzelregen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuBemessungParameterErzeugen_Click(object sender, EventArgs e)
        {
            // Works on the grid's current row and only for imported sets that reference both a
            // Hystem and an Extran set. The sets are built in the order Hystem, Extran, Bemessung,
            // because each later set references the one before. A null from any step, after an
            // error or a No answer, ends the chain. All three share the name set name-event Nr,
            // for example "Serie-7", with result files ending -HYS, -EXT and -BEM .idbr.
            var bindingSource = GridEreignisse.DataSource as BindingSource;
            if (bindingSource != null)
            {
                var ereignis = bindingSource.Current as LangzeitEreignisseDO;
                if (ereignis != null)
                {
                    var lzpar = CurrentEntity as LangzeitParametersatzDO;
                    if (lzpar == null || lzpar.Art != ELangzeitArt.Importiert || lzpar.HystemRef == null || lzpar.ExtranRef == null)
                    {
                        return;
                    }

                    HystemParametersatzDO hyspar = ErzeugeHystemParameter(ereignis, lzpar);
                    if (hyspar == null)
                    {
                        return;
                    }

                    ExtranParametersatzDO extpar = ErzeugeExtranParameter(ereignis, lzpar, hyspar);
                    if (extpar == null)
                    {
                        return;
                    }

                    BemessungParametersatzDO berpar = ErzeugeBemessungParameter(ereignis, lzpar, extpar);
                    if (berpar != null)
                    {
                        MessageBox.Show(string.Format(global::Evdania.HE_Editor.Core.Properties.Resources.BemessungErzeugt, berpar.Name));
                    }
                }
            }
        }

        /// <summary>
        /// Copies the set's HystemRef under the new name and narrows its simulation window to the
        /// event's Beginn and Ende. An existing set of that name is refused outright when its name
        /// is the one held in lzpar.Hystem. Any other existing set is deleted only after the user
        /// answers Yes; otherwise null is returned. The two comments record the event number and
        /// its Regenspende, Regensumme and MaxWiederkehrzeit.
        /// </summary>
        private HystemParametersatzDO ErzeugeHystemParameter(LangzeitEreignisseDO ereignis, LangzeitParametersatzDO lzpar)
        {
            var newHystemName = $"{lzpar.Name}-{ereignis.Nr}";
            var hyspar = lzpar.EvdaniaSystem.GetByName<HystemParametersatzDO>(newHystemName);
            if (hyspar != null && newHystemName == lzpar.Hystem)
            {
                MessageBox.Show(string.Format(global::Evdania.HE_Editor.Core.Properties.Resources.NeuerParamSatzGleicherNameWieNeuer, newHystemName), Evdania.HE_Editor.Core.Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }
            if (hyspar != null)
            {
                if (MessageBox.Show(string.Format(global::Evdania.HE_Editor.Core.Properties.Resources.HystemVorhanden, newHystemName), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return null;
                }
                // The old set is removed before the copy is made, so the new set takes over its
                // name.
                lzpar.EvdaniaSystem.Delete(hyspar);
            }
            hyspar = lzpar.HystemRef.Copy<HystemParametersatzDO>();
            hyspar.Name = newHystemName;
            hyspar.SimulationAnfang = ereignis.Beginn;
            hyspar.SimulationEnde = ereignis.Ende;
            hyspar.Kommentar1 = string.Format(Evdania.HE_Editor.Core.Properties.Resources.ErzeugeKommentar1, ereignis.Nr);
            hyspar.Kommentar2 = string.Format(Evdania.HE_Editor.Core.Properties.Resources.ErzeugeKommentar2, ereignis.Regenspende, ereignis.Regensumme, ereignis.MaxWiederkehrzeit);
            hyspar.ErgebnisAusgabedatei = $"{newHystemName}-HYS.idbr";
            return hyspar;
        }

        /// <summary>
        /// Erzeuge Extran-Parameter aus Hystem-Parameter
        /// </summary>
        /// <param name="ereignis"></param>
        /// <param name="lzpar"></param>
        /// <param name="hyspar"></param>
        /// <returns></returns>
        private ExtranParametersatzDO ErzeugeExtranParameter(LangzeitEreignisseDO ereignis, LangzeitParametersatzDO lzpar, HystemParametersatzDO hyspar)
        {
            // Follows the same replace-or-cancel rule as the Hystem step. The copy of ExtranRef
            // runs from the event's Beginn to Ende plus Trockenzeit, so an end of 14:00 with a
            // Trockenzeit of 6 h gives 20:00. Its report covers the same window, and it is linked
            // to the new Hystem set as a combined run.
            var newExtranName = $"{lzpar.Name}-{ereignis.Nr}";
            var extpar = lzpar.EvdaniaSystem.GetByName<ExtranParametersatzDO>(newExtranName);
            if (extpar != null)
            {
                if (MessageBox.Show(string.Format(global::Evdania.HE_Editor.Core.Properties.Resources.ExtranVorhanden, newExtranName), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return null;
                }
                lzpar.EvdaniaSystem.Delete(extpar);
            }
            extpar = ((SerienParametersatzDO)lzpar).ExtranRef.Copy<ExtranParametersatzDO>();
            extpar.Name = newExtranName;
            extpar.SimulationAnfang = ereignis.Beginn;
            extpar.SimulationEnde = ereignis.Ende + lzpar.Trockenzeit;
            extpar.Kommentar1 = string.Format(Evdania.HE_Editor.Core.Properties.Resources.ErzeugeKommentar1, ereignis.Nr);
            extpar.Kommentar2 = string.Format(Evdania.HE_Editor.Core.Properties.Resources.ErzeugeKommentar2, ereignis.Regenspende, ereignis.Regensumme, ereignis.MaxWiederkehrzeit);
            extpar.ErgebnisAusgabedatei = $"{newExtranName}-EXT.idbr";
            extpar.HystemParametersatzRef = hyspar;
            extpar.KombinierterRechenlauf = true;
            extpar.BerichtAnfang = extpar.SimulationAnfang;
            extpar.BerichtEnde = extpar.SimulationEnde;
            return extpar;
        }

        /// <summary>
        /// Erzeuge Bemessungs-Parameter
        /// </summary>
        /// <param name="ereignis"></param>
        /// <param name="lzpar"></param>
        /// <param name="extpar"></param>
        /// <returns></returns>
        private BemessungParametersatzDO ErzeugeBemessungParameter(LangzeitEreignisseDO ereignis, LangzeitParametersatzDO lzpar, ExtranParametersatzDO extpar)
        {
            // Follows the same replace-or-cancel rule as above, then fills in the set returned by
            // GetByName with true. It points at the new Extran set, uses a fixed Auslastung of 85
            // and takes Anwendername from that Extran set.
            var newBemessName = $"{lzpar.Name}-{ereignis.Nr}";
            var berpar = lzpar.EvdaniaSystem.GetByName<BemessungParametersatzDO>(newBemessName);  
            if (berpar != null)
            {
                if (MessageBox.Show(string.Format(global::Evdania.HE_Editor.Core.Properties.Resources.BemessungVorhanden, newBemessName), string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return null;
                }
                lzpar.EvdaniaSystem.Delete(berpar);
            }
            berpar = lzpar.EvdaniaSystem.GetByName<BemessungParametersatzDO>(newBemessName, true);
            berpar.ExtranParametersatzRef = extpar;
            berpar.ErgebnisAusgabedatei = $"{newBemessName}-BEM.idbr";
            berpar.Auslastung = 85;
            berpar.Kommentar1 = string.Format(Evdania.HE_Editor.Core.Properties.Resources.ErzeugeKommentar1, ereignis.Nr);
            berpar.Kommentar2 = string.Format(Evdania.HE_Editor.Core.Properties.Resources.ErzeugeKommentar2, ereignis.Regenspende, ereignis.Regensumme, ereignis.MaxWiederkehrzeit);
            berpar.Anwendername = extpar.Anwendername;
            return berpar;
        }

        /// <summary>
        /// Erzeuge Hystem aus Langzeit-Szenario 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mnuHystemParameterErzeugen_Click(object sender, EventArgs e)
        {
            // Builds only the Hystem set for the current row. It needs an imported set with a
            // HystemRef, but unlike the Bemessung path it does not need an ExtranRef.
            var bindingSource = GridEreignisse.DataSource as BindingSource;
            if (bindingSource != null)
            {
                var ereignis = bindingSource.Current as LangzeitEreignisseDO;
                if (ereignis != null)
                {
                    var lzpar = CurrentEntity as LangzeitParametersatzDO;
                    if (lzpar == null || lzpar.Art != ELangzeitArt.Importiert || lzpar.HystemRef == null)
                    {
                        return;
                    }

                    HystemParametersatzDO hyspar = ErzeugeHystemParameter(ereignis, lzpar);
                    if (hyspar == null)
                    {
                        return;
                    }

                    //Beaufschlagung ist nicht relevant für den Hystem, da hier über den künstlichen Schreiber aufgezeichnet werden kann

                    if (lzpar.ArtUeberregnung == ELangzeitArtUeberregung.Regenzaehleranzahl)
                    {
                        // wenn die Anzahl Regenschreiber/Zähler größer 1 ist, die Regenreihe der lz-Szenarien verwenden, ansonsten Regenreihe der Zuordnung sichern
                        var regenschreiberZuordnung = hyspar.ListRefs.OfType<RegenschreiberZuordnungDO>();
                        // With Regenzaehleranzahl, each rain-gauge assignment in the copy is
                        // pointed at the long-term set's rain series, and the series source is
                        // switched to HEFile.
                        foreach (var zuordnung in regenschreiberZuordnung)
                        {
                            zuordnung.RegenreiheRef = lzpar.RegenreiheRef;
                        }
                        hyspar.HerkunftRegenreihe = EHerkunftRegenreihe.HEFile;
                    }

                    hyspar.SimulationAnfang = ereignis.Beginn;
                    hyspar.SimulationEnde = ereignis.Ende;

                    if (hyspar != null)
                    {
                        MessageBox.Show(string.Format(global::Evdania.HE_Editor.Core.Properties.Resources.HystemErzeugt, hyspar.Name));
                    }
                }
            }
        }

        #endregion


        #region Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The components container holds the context menu and the timer, which are created with
        /// it, so disposing it releases both.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The watcher handles Created, Deleted and Renamed,
        /// marshals events onto the control's thread through SynchronizingObject and starts
        /// disabled; the timer ticks every 1000 ms. The two statistics labels are docked at the top
        /// of their panel, 15 pixels each.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCLzParamEreignisseAnzeigen));
            this.btnAlleWaehlen = new System.Windows.Forms.Button();
            this.btnAuswahlAufheben = new System.Windows.Forms.Button();
            this.btnAktualisieren = new System.Windows.Forms.Button();
            this.gridEreignisse = new Evdania.Gui.Forms.EvdaniaGrid();
            this.cmEreignisAnzeigen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuEinzellauf = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEreignisIDBFanzeigen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEreignisIDBFloeschen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWiederkehrzeitprofilAnzeigen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRegendiagramm = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHystemParameterErzeugen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBemessungParameterErzeugen = new System.Windows.Forms.ToolStripMenuItem();
            this.btnAuswahlInvert = new System.Windows.Forms.Button();
            this.mnuTabelle = new System.Windows.Forms.MenuStrip();
            this.aktionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopyAsSeen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectedCells = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuResetAnsicht = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterEntfernen = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblAnzahl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblGefiltert = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlEreignisstatistik = new System.Windows.Forms.Panel();
            this.lblStatistikAlle = new System.Windows.Forms.Label();
            this.lblStatistikBerechnen = new System.Windows.Forms.Label();
            this.btnCopyAll = new System.Windows.Forms.ToolStripButton();
            this.btnCopyAsSeen = new System.Windows.Forms.ToolStripButton();
            this.btnCopySelectedCells = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.btnResetAnsicht = new System.Windows.Forms.ToolStripButton();
            this.btnFilterAus = new System.Windows.Forms.ToolStripButton();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnZwischenablage = new System.Windows.Forms.ToolStripButton();
            this.btnDelAllEinzelErg = new System.Windows.Forms.Button();
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnGefiltertWaehlen = new System.Windows.Forms.Button();
            this.btnSchliesseWiederkehrzeitprofile = new System.Windows.Forms.Button();
            this.btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen = new System.Windows.Forms.Button();
            this.btnÖffneRegendiagramme = new System.Windows.Forms.Button();
            this.btnSchließeRegendiagramme = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridEreignisse)).BeginInit();
            this.cmEreignisAnzeigen.SuspendLayout();
            this.mnuTabelle.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlEreignisstatistik.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnAlleWaehlen
            // 
            resources.ApplyResources(this.btnAlleWaehlen, "btnAlleWaehlen");
            this.btnAlleWaehlen.Name = "btnAlleWaehlen";
            this.btnAlleWaehlen.UseVisualStyleBackColor = true;
            this.btnAlleWaehlen.Click += new System.EventHandler(this.btnAlleMarkieren_Click);
            // 
            // btnAuswahlAufheben
            // 
            resources.ApplyResources(this.btnAuswahlAufheben, "btnAuswahlAufheben");
            this.btnAuswahlAufheben.Name = "btnAuswahlAufheben";
            this.btnAuswahlAufheben.UseVisualStyleBackColor = true;
            this.btnAuswahlAufheben.Click += new System.EventHandler(this.btnAuswahlAufheben_Click);
            // 
            // btnAktualisieren
            // 
            resources.ApplyResources(this.btnAktualisieren, "btnAktualisieren");
            this.btnAktualisieren.Name = "btnAktualisieren";
            this.btnAktualisieren.UseVisualStyleBackColor = true;
            this.btnAktualisieren.Click += new System.EventHandler(this.btnAktualisieren_Click);
            // 
            // gridEreignisse
            // 
            resources.ApplyResources(this.gridEreignisse, "gridEreignisse");
            this.gridEreignisse.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
            this.gridEreignisse.ContextMenuStrip = this.cmEreignisAnzeigen;
            this.gridEreignisse.DefaultEntity = null;
            this.gridEreignisse.Images.Add(((System.Drawing.Image)(resources.GetObject("gridEreignisse.Images"))));
            this.gridEreignisse.Name = "gridEreignisse";
            this.gridEreignisse.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.gridEreignisse.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.gridEreignisse.PreviewInfo.ZoomFactor = 75D;
            this.gridEreignisse.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.gridEreignisse.PrintInfo.MeasurementPrinterName = null;
            this.gridEreignisse.ShowObjectType = false;
            this.gridEreignisse.ShowState = false;
            this.gridEreignisse.UseCompatibleTextRendering = false;
            this.gridEreignisse.FormatText += new C1.Win.TrueDBGrid.FormatTextEventHandler(this.gridEreignisse_FormatText);
            this.gridEreignisse.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridEreignisse_MouseUp);
            this.gridEreignisse.PropBag = resources.GetString("gridEreignisse.PropBag");
            // 
            // cmEreignisAnzeigen
            // 
            this.cmEreignisAnzeigen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEinzellauf,
            this.mnuEreignisIDBFanzeigen,
            this.mnuEreignisIDBFloeschen,
            this.mnuWiederkehrzeitprofilAnzeigen,
            this.mnuRegendiagramm,
            this.mnuHystemParameterErzeugen,
            this.mnuBemessungParameterErzeugen});
            this.cmEreignisAnzeigen.Name = "cmEreignisAnzeigen";
            resources.ApplyResources(this.cmEreignisAnzeigen, "cmEreignisAnzeigen");
            // 
            // mnuEinzellauf
            // 
            this.mnuEinzellauf.Name = "mnuEinzellauf";
            resources.ApplyResources(this.mnuEinzellauf, "mnuEinzellauf");
            this.mnuEinzellauf.Click += new System.EventHandler(this.mnuEinzellauf_Click);
            // 
            // mnuEreignisIDBFanzeigen
            // 
            this.mnuEreignisIDBFanzeigen.Name = "mnuEreignisIDBFanzeigen";
            resources.ApplyResources(this.mnuEreignisIDBFanzeigen, "mnuEreignisIDBFanzeigen");
            this.mnuEreignisIDBFanzeigen.Click += new System.EventHandler(this.mnuEreignisIDBFanzeigen_Click);
            // 
            // mnuEreignisIDBFloeschen
            // 
            this.mnuEreignisIDBFloeschen.Name = "mnuEreignisIDBFloeschen";
            resources.ApplyResources(this.mnuEreignisIDBFloeschen, "mnuEreignisIDBFloeschen");
            this.mnuEreignisIDBFloeschen.Click += new System.EventHandler(this.mnuEreignisIDBFloeschen_Click);
            // 
            // mnuWiederkehrzeitprofilAnzeigen
            // 
            this.mnuWiederkehrzeitprofilAnzeigen.Name = "mnuWiederkehrzeitprofilAnzeigen";
            resources.ApplyResources(this.mnuWiederkehrzeitprofilAnzeigen, "mnuWiederkehrzeitprofilAnzeigen");
            this.mnuWiederkehrzeitprofilAnzeigen.Click += new System.EventHandler(this.mnuWiederkehrzeitprofilAnzeigen_Click);
            // 
            // mnuRegendiagramm
            // 
            this.mnuRegendiagramm.Name = "mnuRegendiagramm";
            resources.ApplyResources(this.mnuRegendiagramm, "mnuRegendiagramm");
            this.mnuRegendiagramm.Click += new System.EventHandler(this.mnuRegendiagramm_Click);
            // 
            // mnuHystemParameterErzeugen
            // 
            this.mnuHystemParameterErzeugen.Name = "mnuHystemParameterErzeugen";
            resources.ApplyResources(this.mnuHystemParameterErzeugen, "mnuHystemParameterErzeugen");
            this.mnuHystemParameterErzeugen.Click += new System.EventHandler(this.mnuHystemParameterErzeugen_Click);
            // 
            // mnuBemessungParameterErzeugen
            // 
            this.mnuBemessungParameterErzeugen.Name = "mnuBemessungParameterErzeugen";
            resources.ApplyResources(this.mnuBemessungParameterErzeugen, "mnuBemessungParameterErzeugen");
            this.mnuBemessungParameterErzeugen.Click += new System.EventHandler(this.mnuBemessungParameterErzeugen_Click);
            // 
            // btnAuswahlInvert
            // 
            resources.ApplyResources(this.btnAuswahlInvert, "btnAuswahlInvert");
            this.btnAuswahlInvert.Name = "btnAuswahlInvert";
            this.btnAuswahlInvert.UseVisualStyleBackColor = true;
            this.btnAuswahlInvert.Click += new System.EventHandler(this.btnAuswahlInvert_Click);
            // 
            // mnuTabelle
            // 
            this.mnuTabelle.BackColor = System.Drawing.SystemColors.Control;
            this.mnuTabelle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aktionToolStripMenuItem});
            resources.ApplyResources(this.mnuTabelle, "mnuTabelle");
            this.mnuTabelle.Name = "mnuTabelle";
            // 
            // aktionToolStripMenuItem
            // 
            this.aktionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.mnuCopyAll,
            this.mnuCopyAsSeen,
            this.mnuCopySelectedCells,
            this.toolStripSeparator6,
            this.mnuResetAnsicht,
            this.mnuFilterEntfernen});
            this.aktionToolStripMenuItem.Name = "aktionToolStripMenuItem";
            resources.ApplyResources(this.aktionToolStripMenuItem, "aktionToolStripMenuItem");
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuCopyAll
            // 
            this.mnuCopyAll.Name = "mnuCopyAll";
            resources.ApplyResources(this.mnuCopyAll, "mnuCopyAll");
            this.mnuCopyAll.Click += new System.EventHandler(this.btnCopyAll_Click);
            // 
            // mnuCopyAsSeen
            // 
            this.mnuCopyAsSeen.Name = "mnuCopyAsSeen";
            resources.ApplyResources(this.mnuCopyAsSeen, "mnuCopyAsSeen");
            this.mnuCopyAsSeen.Click += new System.EventHandler(this.btnCopyAsSeen_Click);
            // 
            // mnuCopySelectedCells
            // 
            this.mnuCopySelectedCells.Name = "mnuCopySelectedCells";
            resources.ApplyResources(this.mnuCopySelectedCells, "mnuCopySelectedCells");
            this.mnuCopySelectedCells.Click += new System.EventHandler(this.btnCopySelectedCells_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // mnuResetAnsicht
            // 
            this.mnuResetAnsicht.Name = "mnuResetAnsicht";
            resources.ApplyResources(this.mnuResetAnsicht, "mnuResetAnsicht");
            this.mnuResetAnsicht.Click += new System.EventHandler(this.btnResetAnsicht_Click);
            // 
            // mnuFilterEntfernen
            // 
            this.mnuFilterEntfernen.Name = "mnuFilterEntfernen";
            resources.ApplyResources(this.mnuFilterEntfernen, "mnuFilterEntfernen");
            this.mnuFilterEntfernen.Click += new System.EventHandler(this.btnFilterAus_Click);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAnzahl,
            this.lblGefiltert});
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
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
            // pnlEreignisstatistik
            // 
            this.pnlEreignisstatistik.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlEreignisstatistik.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlEreignisstatistik.Controls.Add(this.lblStatistikBerechnen);
            this.pnlEreignisstatistik.Controls.Add(this.lblStatistikAlle);
            this.pnlEreignisstatistik.Location = new System.Drawing.Point(3, 192);
            this.pnlEreignisstatistik.Name = "pnlEreignisstatistik";
            this.pnlEreignisstatistik.Size = new System.Drawing.Size(781, 34);
            this.pnlEreignisstatistik.TabIndex = 14;
            // 
            // lblStatistikAlle
            // 
            this.lblStatistikAlle.AutoEllipsis = true;
            this.lblStatistikAlle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStatistikAlle.Height = 15;
            this.lblStatistikAlle.Name = "lblStatistikAlle";
            this.lblStatistikAlle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblStatistikBerechnen
            // 
            this.lblStatistikBerechnen.AutoEllipsis = true;
            this.lblStatistikBerechnen.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblStatistikBerechnen.Height = 15;
            this.lblStatistikBerechnen.Name = "lblStatistikBerechnen";
            this.lblStatistikBerechnen.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCopyAll
            // 
            this.btnCopyAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopyAll, "btnCopyAll");
            this.btnCopyAll.Name = "btnCopyAll";
            this.btnCopyAll.Click += new System.EventHandler(this.btnCopyAll_Click);
            // 
            // btnCopyAsSeen
            // 
            this.btnCopyAsSeen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopyAsSeen, "btnCopyAsSeen");
            this.btnCopyAsSeen.Name = "btnCopyAsSeen";
            this.btnCopyAsSeen.Click += new System.EventHandler(this.btnCopyAsSeen_Click);
            // 
            // btnCopySelectedCells
            // 
            this.btnCopySelectedCells.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopySelectedCells, "btnCopySelectedCells");
            this.btnCopySelectedCells.Name = "btnCopySelectedCells";
            this.btnCopySelectedCells.Click += new System.EventHandler(this.btnCopySelectedCells_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // btnResetAnsicht
            // 
            this.btnResetAnsicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnResetAnsicht, "btnResetAnsicht");
            this.btnResetAnsicht.Name = "btnResetAnsicht";
            this.btnResetAnsicht.Click += new System.EventHandler(this.btnResetAnsicht_Click);
            // 
            // btnFilterAus
            // 
            this.btnFilterAus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFilterAus, "btnFilterAus");
            this.btnFilterAus.Name = "btnFilterAus";
            this.btnFilterAus.Click += new System.EventHandler(this.btnFilterAus_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCopyAll,
            this.btnCopyAsSeen,
            this.btnCopySelectedCells,
            this.toolStripSeparator5,
            this.btnResetAnsicht,
            this.btnFilterAus,
            this.btnZwischenablage});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            // 
            // btnZwischenablage
            // 
            this.btnZwischenablage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnZwischenablage, "btnZwischenablage");
            this.btnZwischenablage.Name = "btnZwischenablage";
            this.btnZwischenablage.Click += new System.EventHandler(this.btnZwischenablage_Click);
            // 
            // btnDelAllEinzelErg
            // 
            resources.ApplyResources(this.btnDelAllEinzelErg, "btnDelAllEinzelErg");
            this.btnDelAllEinzelErg.Name = "btnDelAllEinzelErg";
            this.btnDelAllEinzelErg.UseVisualStyleBackColor = true;
            this.btnDelAllEinzelErg.Click += new System.EventHandler(this.btnDelAllEinzelErg_Click);
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = false;
            this.fileSystemWatcher1.NotifyFilter = ((System.IO.NotifyFilters)(((System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.LastWrite) 
            | System.IO.NotifyFilters.LastAccess)));
            this.fileSystemWatcher1.SynchronizingObject = this;
            this.fileSystemWatcher1.Created += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
            this.fileSystemWatcher1.Deleted += new System.IO.FileSystemEventHandler(this.fileSystemWatcher1_OnChanged);
            this.fileSystemWatcher1.Renamed += new System.IO.RenamedEventHandler(this.fileSystemWatcher1_Renamed);
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnGefiltertWaehlen
            // 
            resources.ApplyResources(this.btnGefiltertWaehlen, "btnGefiltertWaehlen");
            this.btnGefiltertWaehlen.Name = "btnGefiltertWaehlen";
            this.btnGefiltertWaehlen.UseVisualStyleBackColor = true;
            this.btnGefiltertWaehlen.Click += new System.EventHandler(this.btnGefiltertWaehlen_Click);
            // 
            // btnSchliesseWiederkehrzeitprofile
            // 
            resources.ApplyResources(this.btnSchliesseWiederkehrzeitprofile, "btnSchliesseWiederkehrzeitprofile");
            this.btnSchliesseWiederkehrzeitprofile.Name = "btnSchliesseWiederkehrzeitprofile";
            this.btnSchliesseWiederkehrzeitprofile.UseVisualStyleBackColor = true;
            this.btnSchliesseWiederkehrzeitprofile.Click += new System.EventHandler(this.btnSchliesseWiederkehrzeitprofile_Click);
            // 
            // btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen
            // 
            resources.ApplyResources(this.btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen, "btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen");
            this.btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen.Name = "btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen";
            this.btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen.UseVisualStyleBackColor = true;
            this.btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen.Click += new System.EventHandler(this.btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen_Click);
            // 
            // btnÖffneRegendiagramme
            // 
            resources.ApplyResources(this.btnÖffneRegendiagramme, "btnÖffneRegendiagramme");
            this.btnÖffneRegendiagramme.Name = "btnÖffneRegendiagramme";
            this.btnÖffneRegendiagramme.UseVisualStyleBackColor = true;
            this.btnÖffneRegendiagramme.Click += new System.EventHandler(this.btnÖffneRegendiagramme_Click);
            // 
            // btnSchließeRegendiagramme
            // 
            resources.ApplyResources(this.btnSchließeRegendiagramme, "btnSchließeRegendiagramme");
            this.btnSchließeRegendiagramme.Name = "btnSchließeRegendiagramme";
            this.btnSchließeRegendiagramme.UseVisualStyleBackColor = true;
            this.btnSchließeRegendiagramme.Click += new System.EventHandler(this.btnSchließeRegendiagramme_Click);
            // 
            // UCLzParamEreignisseAnzeigen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnSchließeRegendiagramme);
            this.Controls.Add(this.btnÖffneRegendiagramme);
            this.Controls.Add(this.btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen);
            this.Controls.Add(this.btnSchliesseWiederkehrzeitprofile);
            this.Controls.Add(this.btnGefiltertWaehlen);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.mnuTabelle);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.pnlEreignisstatistik);
            this.Controls.Add(this.gridEreignisse);
            this.Controls.Add(this.btnDelAllEinzelErg);
            this.Controls.Add(this.btnAlleWaehlen);
            this.Controls.Add(this.btnAuswahlAufheben);
            this.Controls.Add(this.btnAktualisieren);
            this.Controls.Add(this.btnAuswahlInvert);
            this.Name = "UCLzParamEreignisseAnzeigen";
            this.VisibleChanged += new System.EventHandler(this.UCLzParamEreignisseAnzeigen_VisibleChanged);
            this.MouseEnter += new System.EventHandler(this.UCLzParamEreignisseAnzeigen_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.gridEreignisse)).EndInit();
            this.cmEreignisAnzeigen.ResumeLayout(false);
            this.mnuTabelle.ResumeLayout(false);
            this.mnuTabelle.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlEreignisstatistik.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnAlleWaehlen;
        private System.Windows.Forms.Button btnAuswahlAufheben;
        private System.Windows.Forms.Button btnAktualisieren;
        private Evdania.Gui.Forms.EvdaniaGrid gridEreignisse;
        private System.Windows.Forms.Button btnAuswahlInvert;
        private System.Windows.Forms.MenuStrip mnuTabelle;
        private System.Windows.Forms.ToolStripMenuItem aktionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAll;
        private System.Windows.Forms.ToolStripMenuItem mnuCopyAsSeen;
        private System.Windows.Forms.ToolStripMenuItem mnuCopySelectedCells;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuResetAnsicht;
        private System.Windows.Forms.ToolStripMenuItem mnuFilterEntfernen;
        private System.Windows.Forms.ContextMenuStrip cmEreignisAnzeigen;
        private System.Windows.Forms.ToolStripMenuItem mnuEinzellauf;
        private System.Windows.Forms.ToolStripMenuItem mnuEreignisIDBFanzeigen;
        private System.Windows.Forms.ToolStripMenuItem mnuEreignisIDBFloeschen;
        private System.Windows.Forms.StatusStrip statusStrip1;
        /// <summary>
        /// Protected, unlike the other controls, so derived controls can reach the count label
        /// directly.
        /// </summary>
        protected System.Windows.Forms.ToolStripStatusLabel lblAnzahl;
        private System.Windows.Forms.ToolStripStatusLabel lblGefiltert;
        private System.Windows.Forms.Panel pnlEreignisstatistik;
        private System.Windows.Forms.Label lblStatistikAlle;
        private System.Windows.Forms.Label lblStatistikBerechnen;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnCopyAll;
        private System.Windows.Forms.ToolStripButton btnCopyAsSeen;
        private System.Windows.Forms.ToolStripButton btnCopySelectedCells;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton btnResetAnsicht;
        private System.Windows.Forms.ToolStripButton btnFilterAus;
        private System.Windows.Forms.Button btnDelAllEinzelErg;
        /// <summary>
        /// Watches the model database directory for *.idbr files while the control is visible.
        /// </summary>
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        /// <summary>
        /// Batching timer for the watcher; started on demand and stopped by timer1_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btnGefiltertWaehlen;
        private System.Windows.Forms.ToolStripMenuItem mnuWiederkehrzeitprofilAnzeigen;
        private System.Windows.Forms.Button btnSchliesseWiederkehrzeitprofile;
        private System.Windows.Forms.Button btnOeffneWiederkehrzeitprofileBeiMarkiertenZeilen;
        private System.Windows.Forms.ToolStripButton btnZwischenablage;
        private System.Windows.Forms.Button btnSchließeRegendiagramme;
        private System.Windows.Forms.Button btnÖffneRegendiagramme;
        private System.Windows.Forms.ToolStripMenuItem mnuRegendiagramm;
        private System.Windows.Forms.ToolStripMenuItem mnuHystemParameterErzeugen;
        private System.Windows.Forms.ToolStripMenuItem mnuBemessungParameterErzeugen;

        #endregion

    }
}
