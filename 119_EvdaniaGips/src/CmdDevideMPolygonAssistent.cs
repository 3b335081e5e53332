/*
 * Runs a modal assistant that checks the project's area geometries for multipolygon splitting and
 * then splits them. There is one checkbox for each of ten categories: four area types, three
 * catchment kinds, two parcel types and lump-sum areas. ShowDialog creates the window and lets
 * SetViewModell ask MultiPolygonUsage, category by category, whether a split is needed; that
 * answer both enables and preselects the checkbox. ShowDialog then wires the help and execute
 * commands and blocks. When the execute command fires, Execute reads the checkboxes, turns the
 * static MultiPolygonUsage.Split flag on, splits each checked category in a fixed order, turns the
 * flag off again, reports and closes the window.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.UI.ViewModels;
using Evdania.Gips.UI.Views;
using Evdania.Gui.Controls;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips
{
    /// <summary>
    /// Keeps the project, the window and its view model between ShowDialog and Execute, so one
    /// instance serves one dialog run. Execute relies on the dataModell and wnd fields, which only
    /// ShowDialog sets.
    /// </summary>
    internal class CmdDevideMPolygonAssistent
    {
        // ------------------------------------------------------------------------
        // Fields

        private GipsProject projekt;                                   // internes Projekt-Attribut (siehe Konstruktor)
        private MultiPolygonUsage multiPolygonUsage;            // Flaechen-Klasse
        AssistentDevideMPolygonViewModel dataModell;                   // Datamodel zu der WPF-View
        /// <summary>
        /// Created in ShowDialog and closed at the end of Execute; it stays null until ShowDialog
        /// has run.
        /// </summary>
        WndAssistentDevideMPolygon wnd;

        // ------------------------------------------------------------------------
        // Methods

        internal CmdDevideMPolygonAssistent(GipsProject projekt)
        {
            // Kept so that SetViewModell and Execute can read the project data through
            // projekt.Daten when the dialog runs.
            this.projekt = projekt;
            multiPolygonUsage = new MultiPolygonUsage(projekt.Netz);
        }

        //------------------------------------------------------------------------ 
        /// <summary>
        /// Displays the Assistant as WPF Dialog (Modal).
        /// </summary>
        public void ShowDialog()
        {
            // A new window is created on every call, so each run starts with checkbox states
            // freshly computed by SetViewModell.
            wnd = new WndAssistentDevideMPolygon();

            // The view model is kept in a field because Execute later reads the checkbox flags
            // from it, not from the window.
            dataModell = wnd.ViewModel;

            // The view model must be filled before wnd.ShowDialog, because that call blocks until
            // the window is closed.
            SetViewModell(dataModell);

            // Both commands report that they can always run, so neither button is ever disabled by
            // its command; whether anything is split depends only on the checkboxes.
            wnd.ViewModel.HelpCommand = new RelayCommand(
                (canExecute) => { return true; },
                (Execute) => ShowHelp());
            wnd.ViewModel.ExecuteCommand = new RelayCommand(
                (canExecute) => { return true; },
                (execute) => Execute());

            // Blocks until the window closes, which Execute does itself after splitting. If the
            // user closes the window without executing, this class splits nothing.
            wnd.ShowDialog();
        }

        //------------------------------------------------------------------------ 
        public void ShowHelp()
        {
            // Wired to the view model's HelpCommand in ShowDialog and opens the help topic of this
            // assistant.
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsDevideMPolygonAssistent);
        }

        //------------------------------------------------------------------------ 
        private void SetViewModell(AssistentDevideMPolygonViewModel datamodell)
        {

            // The area list is read once and filtered four times by Flaechentyp below, with one
            // filter per checkbox.
            List<FlaecheDO> listeDOFl = projekt.Daten.GetList<FlaecheDO>();

            // The chained assignment gives Enabled and Checked the same value. A category whose
            // geometries need no split shows a greyed, unchecked box, and one that needs a split
            // shows an enabled, preselected box. Example: if no building area needs a split, the
            // building checkbox is off and disabled, and Execute skips that category.
            datamodell.GebaeudeflaechenEnabled =
                datamodell.GebaeudeflaechenChecked =
                MultiPolygonUsage.FlaechenGeometrienSplitNecessary<FlaecheDO>(
                    projekt.Daten,
                    // Alle Flaechen des Typ 'Gebaeude'
                    listeDOFl.Where(ent => ent.Flaechentyp == EFlaechentyp.Gebaeudeflaeche),
                    true
                );

            datamodell.StrassenflaechenEnabled =
                datamodell.StrassenflaechenChecked =
                MultiPolygonUsage.FlaechenGeometrienSplitNecessary<FlaecheDO>(
                    projekt.Daten,
                    // Alle Flaechen des Typ 'Strasse'
                    listeDOFl.Where(ent => ent.Flaechentyp == EFlaechentyp.Strassenflaeche),
                    true
                );

            datamodell.GruenflaechenEnabled =
                datamodell.GruenflaechenChecked =
                MultiPolygonUsage.FlaechenGeometrienSplitNecessary<FlaecheDO>(
                    projekt.Daten,
                    // Alle Flaechen des Typ 'Gruenflaeche'
                    listeDOFl.Where(ent => ent.Flaechentyp == EFlaechentyp.Gruenflaeche),
                    true
                );

            datamodell.GewaesserflaechenEnabled =
                datamodell.GewaesserflaechenChecked =
                MultiPolygonUsage.FlaechenGeometrienSplitNecessary<FlaecheDO>(
                    projekt.Daten,
                    // Alle Flaechen des Typ 'Gewaesser'
                    listeDOFl.Where(ent => ent.Flaechentyp == EFlaechentyp.Gewaesserflaeche),
                    true
                );

            // Catchment records feed three checkboxes through the flags IsEinzugsflaeche,
            // IsHaltungsflaeche and IsTwEinzugsflaeche. Each filter is applied on its own, so a
            // record with several flags set is included in every matching category.
            List<GipsEinzugsflaecheDO> listeEf = projekt.Daten.GetList<GipsEinzugsflaecheDO>();

            datamodell.EinzugsflaechenEnabled =
                datamodell.EinzugsflaechenChecked =
                MultiPolygonUsage.FlaechenGeometrienSplitNecessary<GipsEinzugsflaecheDO>(
                    projekt.Daten,
                    listeEf.Where(ent => ent.IsEinzugsflaeche),                   // nur Einzugsflaechen
                    true
                );

            datamodell.HaltungsflaechenEnabled =
                datamodell.HaltungsflaechenChecked =
                MultiPolygonUsage.FlaechenGeometrienSplitNecessary<GipsEinzugsflaecheDO>(
                    projekt.Daten,
                    listeEf.Where(ent => ent.IsHaltungsflaeche),                   // nur Haltungsflaechen
                    true
                );

            datamodell.TwEinzugsflaechenEnabled =
                datamodell.TwEinzugsflaechenChecked =
                MultiPolygonUsage.FlaechenGeometrienSplitNecessary<GipsEinzugsflaecheDO>(
                    projekt.Daten,
                    listeEf.Where(ent => ent.IsTwEinzugsflaeche),                   // nur Trockenwetter-Einzugsflaechen
                    true
                );

            // Parcels are divided by type into degree-of-sealing and single-area parcels, and each type
            // gets its own checkbox.
            List<FlurstueckDO> listeFL = projekt.Daten.GetList<FlurstueckDO>();

            datamodell.BefestungsgradFlurstueckEnabled =
                datamodell.BefestungsgradFlurstueckChecked =
                MultiPolygonUsage.FlaechenGeometrienSplitNecessary<FlurstueckDO>(
                    projekt.Daten,
                    listeFL.Where(ent => ent.Typ == EFlurstueckTyp.Befestigungsgrad),                   // nur Flurstuecke vom Typ Befestigungsgrad
                    true
                );

            datamodell.EinzelflaechenFlurstueckEnabled =
                datamodell.EinzelflaechenFlurstueckChecked =
                MultiPolygonUsage.FlaechenGeometrienSplitNecessary<FlurstueckDO>(
                    projekt.Daten,
                    // alle Flurstuecke des Typ 'Einzelflaeche'
                    listeFL.Where(ent => ent.Typ == EFlurstueckTyp.Einzelflaechen),                   // nur Flurstuecke vom Typ einzelgeometrisch
                    true
                );

            // Unlike the other nine categories, no list is built for lump-sum areas and null is
            // passed in place of a filtered set; Execute does the same for this category.
            datamodell.PauschalflaechenFlurstueckEnabled =
                datamodell.PauschalflaechenFlurstueckChecked =
                MultiPolygonUsage.FlaechenGeometrienSplitNecessary<PauschalflaecheDO>(projekt.Daten, null, true);               // nur Pauschalflaechen

        }

        //------------------------------------------------------------------------ 
        public void Execute()
        {
            // Computed before any split runs, so the completion message depends on what the user
            // chose and not on what the splits changed. With all ten boxes unchecked, for example
            // because every box was disabled, executed is false, no split runs and no message
            // appears, but the window still closes.
            bool executed = dataModell.GebaeudeflaechenChecked ||
                dataModell.StrassenflaechenChecked ||
                dataModell.GruenflaechenChecked ||
                dataModell.GewaesserflaechenChecked ||
                dataModell.EinzugsflaechenChecked ||
                dataModell.HaltungsflaechenChecked ||
                dataModell.TwEinzugsflaechenChecked ||
                dataModell.BefestungsgradFlurstueckChecked ||
                dataModell.EinzelflaechenFlurstueckChecked ||
                dataModell.PauschalflaechenFlurstueckChecked;

            try
            {
                // Split is a static flag on MultiPolygonUsage and is turned on only while the
                // split calls run. The finally block turns it off again even if a split throws.
                MultiPolygonUsage.Split = true;

                // The lists are fetched again here rather than reused from SetViewModell, so each
                // category is filtered from the data as it stands when the user executes.
                List<FlaecheDO> listeDOFl = projekt.Daten.GetList<FlaecheDO>();

                // Categories are processed in a fixed order: the four area types, then the
                // catchment kinds, then the parcel types, then lump-sum areas. Each block runs
                // only if its checkbox is checked.
                if (dataModell.GebaeudeflaechenChecked)
                {
                    MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlaecheDO>(
                        projekt.Daten,
                        // Alle Flaechen des Typ 'Gebaeude'
                        listeDOFl.Where(ent => ent.Flaechentyp == EFlaechentyp.Gebaeudeflaeche)
                    );
                }
                if (dataModell.StrassenflaechenChecked)
                {
                    MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlaecheDO>(
                        projekt.Daten,
                        // Alle Flaechen des Typ 'Strasse'
                        listeDOFl.Where(ent => ent.Flaechentyp == EFlaechentyp.Strassenflaeche)
                    );
                }
                if (dataModell.GruenflaechenChecked)
                {
                    MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlaecheDO>(
                        projekt.Daten,
                        // Alle Flaechen des Typ 'Gruenflaeche'
                        listeDOFl.Where(ent => ent.Flaechentyp == EFlaechentyp.Gruenflaeche)
                    );
                }
                if (dataModell.GewaesserflaechenChecked)
                {
                    MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlaecheDO>(
                        projekt.Daten,
                        // Alle Flaechen des Typ 'Gewaesser'
                        listeDOFl.Where(ent => ent.Flaechentyp == EFlaechentyp.Gewaesserflaeche)
                    );
                }

                // This list is requested only after the area splits above have run.
                List<GipsEinzugsflaecheDO> listeEf = projekt.Daten.GetList<GipsEinzugsflaecheDO>();

                if (dataModell.EinzugsflaechenChecked)
                {
                    MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<GipsEinzugsflaecheDO>(
                        projekt.Daten,
                        listeEf.Where(ent => ent.IsEinzugsflaeche)                   // nur Einzugsflaechen
                    );
                }
                if (dataModell.HaltungsflaechenChecked)
                {
                    MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<GipsEinzugsflaecheDO>(
                        projekt.Daten,
                        listeEf.Where(ent => ent.IsHaltungsflaeche)                   // nur Haltungsflaechen
                    );
                }

                if (dataModell.TwEinzugsflaechenChecked)
                {
                    MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<GipsEinzugsflaecheDO>(
                        projekt.Daten,
                        listeEf.Where(ent => ent.IsTwEinzugsflaeche)                   // nur Trockenwetter-Einzugsflaechen
                    );
                }

                // Requested only after the catchment splits have run, in the same way as the
                // catchment list.
                List<FlurstueckDO> listeFL = projekt.Daten.GetList<FlurstueckDO>();

                if (dataModell.BefestungsgradFlurstueckChecked)
                {
                    MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlurstueckDO>(
                        projekt.Daten,
                        listeFL.Where(ent => ent.Typ == EFlurstueckTyp.Befestigungsgrad)                   // nur Flurstuecke vom Typ Befestigungsgrad
                    );
                }
                if (dataModell.EinzelflaechenFlurstueckChecked)
                {
                    MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlurstueckDO>(
                        projekt.Daten,
                        // alle Flurstuecke des Typ 'Einzelflaeche'
                        listeFL.Where(ent => ent.Typ == EFlurstueckTyp.Einzelflaechen)                   // nur Flurstuecke vom Typ einzelgeometrisch
                    );
                }
                if (dataModell.PauschalflaechenFlurstueckChecked)
                {
                    // As in SetViewModell, null is passed instead of a filtered list for lump-sum
                    // areas.
                    MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<PauschalflaecheDO>(
                        projekt.Daten,
                        null
                    );
                }
            }
            finally
            {
                // Das Zerteilen von Multipolygonen fuer Flaechen-Geometrien ist nicht mehr noetig
                // det er aktuelle MOdus zum autom. Zerteilen wird wieder in seinen Ursprungszustand versetzt.
                MultiPolygonUsage.Split = false;
            }

            // The message is shown only when at least one box was checked, and only after the
            // finally block has reset Split.
            if (executed)
            {
                System.Windows.MessageBox.Show(
                    Properties.Resources.MPolygonTeilungBeendet,    // "Die Bereinigung der Multipolygone wurden beendet."
                    "GIPS"
                    );
            }
            // Closing the window ends the blocking wnd.ShowDialog call in ShowDialog, whether or
            // not any split ran. If a split throws, this line is not reached and the exception
            // leaves Execute with the window still open.
            wnd.Close();
        }
    }
}
