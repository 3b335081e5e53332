/*
 * Manages the elevation model (DEM) of a project. The project keeps only the model's file name in
 * a project variable, and the file itself lives in a subdirectory of the model database. Import
 * copies a point file there, records its name and loads it. HoehenmodellAusKnotenErzeugen instead
 * writes a file built from node heights and loads that. Loading reads the header, guesses the
 * decimal mark, fills the in-memory model, triangulates it and draws its outline. Elevations,
 * surfaces and node heights are served only while the model is loaded, and failures clear the
 * association and the drawing layers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using Evdania.Business.Framework.ObjectModel;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.UI.ViewModels;
using Evdania.Gips.UI.Views;
using Evdania.IO.Logger;
using Evdania.ProgramManagement;
using MessageBox = System.Windows.MessageBox;

namespace Evdania.Gips
{
    /// <summary>
    ///     Manabt das Hoehenmodell eines Projektes.
    ///     Wenn der Manager auf ein Projekt zeigt wird die Variable GIPSDEMLOCATION ausgelesen. In dieser Variable wird der Dateiname
    ///     des Höhenmodells abgelegt, welches zu diesem Projekt zugeordnet ist.
    ///     Weiterhin hat der Manager eine Instanz des Höhernmodells.
    ///     Im Projektordner wird anschliessend ein Unterverzeichnis angelegt, welches das Hoehenmodell.csv abgelegt wird.
    ///     Initial wird das Hoehenmodell bei der Zuordnung nicht geladen! Dies muss erfolgen wenn benötigt.
    /// </summary>
    public class HoehenmodellManager
    {
        /// <summary>
        /// Project variable that stores the model's file name relative to HoehenmodellBasePath, for
        /// example "gelaende.csv", not a full path.
        /// </summary>
        private const string DEM_VARIABLE_NAME = "GIPSDEMLOCATION";
        private const string SUBDIRECTORY = "Hoehenmodell-Daten";
        /// <summary>
        /// Owning project; it supplies the variable store (Daten), the database directory used for
        /// the subdirectory, and the network used for picking and node updates.
        /// </summary>
        private readonly GipsProject _projekt;

        /// <summary>
        /// Header letters for the coordinate columns. They are lowercase because ParseHeader
        /// lowercases the header line before comparing.
        /// </summary>
        private const char XCOLNAME = 'x';
        private const char YCOLNAME = 'y';
        private const char ZCOLNAME = 'z';


        /// <summary>
        ///     Instanz des Hoehenmodells. Sofern es bereits geladen wurde.
        /// </summary>
        public Hoehenmodell Hoehenmodell { get; private set; }

        /// <summary>
        ///     Pfad des Unterverzeichnisses für die Höhenmodell-Daten im Projekt.
        /// </summary>
        public string HoehenmodellBasePath => Path.Combine(_projekt.Daten.ModelDatabase.DatabaseDirectory, SUBDIRECTORY);

        /// <summary>
        ///     Dateiname des zugeordneten Hoehenmodells. Plus Pfad des Projektes.
        /// </summary>
        public string StoredFilename
        {
            get
            {
                // An unset or empty variable yields string.Empty, which CheckDEM treats as "no
                // file". If the stored value is already an absolute path, as
                // HoehenmodellAusKnotenErzeugen stores it, Path.Combine returns that path
                // unchanged.
                var dirname = _projekt.Daten.GetVariable(DEM_VARIABLE_NAME);
                if (string.IsNullOrEmpty(dirname)) return string.Empty;
                return Path.Combine(HoehenmodellBasePath, dirname);
            }
            set
            {
                // An empty value removes the variable instead of storing "". KillDEM and
                // LoescheHoehenmodell rely on this to end the association.
                if (string.IsNullOrEmpty(value))
                {
                    _projekt.Daten.DeleteVariable(DEM_VARIABLE_NAME);
                    return;
                }

                _projekt.Daten.SetVariable(DEM_VARIABLE_NAME, value);
            }
        }


        /// <summary>
        /// Digit characters used by DetectDezimaltrennzeichen to tell number digits apart from a
        /// candidate decimal mark.
        /// </summary>
        private readonly List<char> ZeroToNine =
            new List<char> { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };


        /// <summary>
        ///     Instanziiert den Höhenmodell Manager. Der Manager hat eine Referenz eines Gips-Projektes.
        /// </summary>
        /// <param name="projekt"></param>
        public HoehenmodellManager(GipsProject projekt)
        {
            _projekt = projekt;
        }

        /// <summary>
        ///     Prüft ob dem Projekt ein Höhenmodell zugeordnet wurde. Prüft nicht auf die Verfügbarkeit des Höhenmodells!
        /// </summary>
        /// <returns></returns>
        public bool IsDEMAssociated()
        {
            // Association means only that the variable exists; whether the file is present is
            // checked separately by CheckDEM.
            if (_projekt.Daten == null) return false;
            if (_projekt.Daten.GetVariable(DEM_VARIABLE_NAME) == null) return false;
            return true;
        }

        /// <summary>
        ///     Prüft ob das Höhenmodell bereits geladen wurde.
        /// </summary>
        /// <returns></returns>
        public bool IsDEMLoaded()
        {
            return Hoehenmodell != null;
        }

        /// <summary>
        /// Validates the stored association against the disk. If the name is empty or the file is
        /// missing, it logs, optionally shows a message, and calls KillDEM, so a false result also
        /// means the association, the in-memory model and the drawing layers are gone.
        /// </summary>
        private bool CheckDEM(bool quiet)
        {
            var filename = StoredFilename;
            if (string.IsNullOrWhiteSpace(filename))
            {
                var msg = Properties.Resources.HoehenModellManager_NameHoehmodellDateiNichtInDb + " " +
                          Properties.Resources.HoehenModellManager_HoehenmodellzuordnungWirdGeloescht;
                Log.Message(msg);
                if (!quiet) MessageBox.Show(msg);
                KillDEM();
                return false;
            }

            if (!File.Exists(filename))
            {
                var msg = Properties.Resources.HoehenModellManager_DateiNichtGefunden + " " +
                          Properties.Resources.HoehenModellManager_HoehenmodellzuordnungWirdGeloescht;
                Log.Message(msg);
                if (!quiet) MessageBox.Show(msg);
                KillDEM();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears the variable first, then the in-memory model, then the drawing layers. Afterwards
        /// IsDEMAssociated and IsDEMLoaded both report false.
        /// </summary>
        private void KillDEM()
        {
            StoredFilename = "";
            Hoehenmodell = null;
            RemoveGraphicalRepresentations();
        }


        /// <summary>
        ///     Zuordnung eines Hoehenmodells anlegen.
        /// </summary>
        public void Import()
        {
            // A stale association whose file has vanished is cleared quietly by CheckDEM(true), so
            // the import is not blocked by it. Only a valid existing association stops the import.
            if (IsDEMAssociated() && CheckDEM(true))
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_HoehenmodellBereitsZugeordnet);
                return;
            }

            //Lade eine Datei
            var openFileDialog = new System.Windows.Forms.OpenFileDialog
            {
                Filter = Properties.Resources.HoehenModellManager_Hoehenpunkte + " (*.csv; *.txt; *.xyz)|*.csv;*.txt;*.xyz"
            };
            // Cancelling the dialog leaves the project untouched, because no directory or variable
            // has been created yet.
            if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            //Verzeichnisstruktur anlegen
            if (!Directory.Exists(HoehenmodellBasePath)) Directory.CreateDirectory(HoehenmodellBasePath);

            //Datei kopieren und Information im Projekt ablegen
            var destination = Path.Combine(HoehenmodellBasePath, openFileDialog.SafeFileName);

            //Bereits vorhandene Datei überschreiben
            if (File.Exists(destination)) File.Delete(destination);

            // destination is already an absolute path under HoehenmodellBasePath, so the outer
            // Path.Combine returns it unchanged. Any older file with the same name was deleted
            // just before, so the copy does not fail on an existing target.
            File.Copy(openFileDialog.FileName, Path.Combine(HoehenmodellBasePath, destination));

            // Only the bare file name is stored; StoredFilename's getter rebuilds the full path
            // from HoehenmodellBasePath.
            StoredFilename = openFileDialog.SafeFileName;

            // Load performs its checks again and then parses. A parse failure there removes the
            // copied file's directory and the association again.
            Load();
        }

        /// <summary>
        ///     Die zugeordnete DEM-Datei wird geparst. Interne Datenstrukturen werden erstellt und initial belegt.
        /// </summary>
        private void ParseAndTriangulateDEM()
        {
            //Header parsen
            char trenner;
            int xColIdx, yColIdx, zColIdx;
            if (!ParseHeader(StoredFilename, out trenner, out xColIdx, out yColIdx, out zColIdx))
                throw new FormatException(Properties.Resources.HoehenModellManager_ErrorParsingHeaderOfFile);

            //Alle Zeilen einlesen und Anzahl der benötigen Punkte ablegen
            var totalRows = File.ReadAllLines(StoredFilename).Length;
            // Fewer than two lines means a header with no data row. Blank lines count here,
            // although the read loop skips them.
            if (totalRows < 2)
                throw new FormatException(Properties.Resources.HoehenModellManager_FehlendeDatenImHoehenmodell);


            //Dezimaltrennzeichen bestimmen
            char dezimaltrenner;
            // Runs after ParseHeader because it needs the value separator and the column indexes
            // to isolate the number fields.
            if (!DetectDezimaltrennzeichen(StoredFilename, trenner, out dezimaltrenner, xColIdx, yColIdx, zColIdx))
                throw new FormatException(Properties.Resources.HoehenModellManager_ErrorDetectDecimalSeperator);

            //Format der Zahlen anlegen
            var numberFormatInfo = new NumberFormatInfo { NumberDecimalSeparator = dezimaltrenner.ToString() };


            //Hoehenmodell mit benötigter Anzahlt an Punkten anlegen
            var loadedPoints = 0;
            // The model is sized for one point per line after the header, for example 1001 lines
            // give room for 1000 points. Blank lines make this larger than the number actually
            // added.
            Hoehenmodell = new Hoehenmodell(totalRows - 1);


            using (TextReader textReader = File.OpenText(StoredFilename))
            {
                try
                {
                    // The header has already been evaluated by ParseHeader and is skipped here, so
                    // data rows start with the second line.
                    textReader.ReadLine(); //Den Header Parsen wir manuell

                    string line;
                    while ((line = textReader.ReadLine()) != null)
                    {
                        // loadedPoints counts only non-blank rows, so the row number in the error
                        // message skips blank lines and does not include the header.
                        if (string.IsNullOrWhiteSpace(line)) continue;
                        loadedPoints++;

                        //Einsortieren
                        var cols = line.Split(new[] { trenner.ToString() }, StringSplitOptions.RemoveEmptyEntries);
                        // RemoveEmptyEntries merges repeated separators, so "1;;2;3" yields three
                        // fields and the column indexes refer to the non-empty fields.
                        if (cols.Count() < 3)
                            throw new FormatException(Properties.Resources.HoehenModellManager_MissingColumnsOrWrongSeperator);

                        double x, y, z;
                        // Uses NumberStyles.Float with the detected decimal mark, so values such
                        // as "-12,5" (with ',') or "1.2e3" (with '.') are accepted. The first
                        // field that fails aborts the whole load.
                        if (!double.TryParse(cols[xColIdx], NumberStyles.Float, numberFormatInfo, out x) ||
                            !double.TryParse(cols[yColIdx], NumberStyles.Float, numberFormatInfo, out y) ||
                            !double.TryParse(cols[zColIdx], NumberStyles.Float, numberFormatInfo, out z))
                            throw new FormatException(string.Format(
                                Properties.Resources.HoehenModellManager_WrongSeperator + " " +
                                Properties.Resources.Zeile + " " + loadedPoints));

                        // Points are added in file order; duplicates are not filtered here.
                        Hoehenmodell.AddPoint(x, y, z);
                    }
                }
                catch (Exception)
                {
                    // Closes the reader before rethrowing. The using block would also dispose it,
                    // and the exception reaches LoadInternal.
                    textReader.Close();
                    throw;
                }
            }

            var totalPoints = Hoehenmodell.GetPointCount();
            // In demo mode, LizenzManager decides whether the point count exceeds the allowed
            // size. The check runs after all points are read and before the costly triangulation.
            if (LizenzManager.Instance.IsDemo && LizenzManager.Instance.IsDemoLimitExceededHoehenmodell(totalPoints))
                throw new EvdaniaLimitExceededException(totalPoints, 1500);
            try
            {
                // Any triangulation error is replaced by a FormatException with a user-readable
                // text, so LoadInternal shows that text instead of the internal message.
                Hoehenmodell.Triangulate();
            }
            catch (Exception)
            {
                throw new FormatException(Properties.Resources.HoehenModellManager_FehlerBeimTriangulieren);
            }
            // The outline is drawn automatically after every successful load; the surface is drawn
            // only on demand through Render.
            Hoehenmodell.RenderUmgrenzung();
            MessageBox.Show(Properties.Resources.HoehenModellManager_HoehenmodellGeladen);
        }

        /// <summary>
        ///     Das Hoehenmodell zum Projekt laden. Hierbei wird das Hoehenmodell.csv geparsed.
        /// </summary>
        public void Load()
        {
            // Order matters: the loaded check comes first, so an already loaded model is not
            // reparsed, and CheckDEM runs last because it may tear down a broken association.
            if (IsDEMLoaded())
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_HoehenmodellBereitsGeladen);
                return;
            }

            if (!IsDEMAssociated())
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_KeinHoehenmodellImProjekt);
                return;
            }

            // CheckDEM(false) shows its own message and clears the association when the file is
            // missing.
            if (!CheckDEM(false)) return;


            LoadInternal();
        }


        /// <summary>
        /// Shared by Load and HoehenmodellAusKnotenErzeugen. Any exception from parsing or
        /// triangulation deletes the model directory and association quietly, and only the
        /// exception text is shown.
        /// </summary>
        private void LoadInternal()
        {
            try
            {
                ParseAndTriangulateDEM();
            }
            catch (Exception e)
            {
                LoescheHoehenmodell(true);
                MessageBox.Show(e.Message);
            }
        }


        /// <summary>
        ///     Das Hoehenmodell aus dem Speicher entfernen.
        /// </summary>
        public void Unload(bool quiet = false)
        {
            // With quiet set, the missing-association and not-loaded cases return silently, which
            // lets LoescheHoehenmodell call this without extra dialogs.
            if (!IsDEMAssociated())
            {
                if (!quiet) MessageBox.Show(Properties.Resources.HoehenModellManager_KeinHoehenmodellImProjekt);
                return;
            }

            if (!IsDEMLoaded())
            {
                if (!quiet) MessageBox.Show(Properties.Resources.HoehenModellManager_KeinHoehenmodellGeladen);
                return;
            }

            // If the file disappeared, CheckDEM has already run KillDEM, which nulled the model
            // and cleared the association, so only the layer removal is repeated here.
            if (!CheckDEM(false))
            {
                RemoveGraphicalRepresentations();
                return;
            }

            // Unloading keeps the association and the file, so a later Load can read the model
            // again.
            Hoehenmodell = null;
            RemoveGraphicalRepresentations();

            if (!quiet) MessageBox.Show(Properties.Resources.HoehenModellManager_HoehenmodellEntladen);
        }

        /// <summary>
        ///     Das Hoehenmodell aus dem Speicher Entladen und DateiLoeschen.
        /// </summary>
        public void LoescheHoehenmodell(bool quiet = false)
        {
            // An unloaded but associated model is deleted too; Unload runs only when something is
            // in memory.
            if (!IsDEMAssociated())
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_KeinHoehenmodellDasGeloeschtWerdenKann);
                return;
            }

            if (IsDEMLoaded()) Unload(quiet);

            try
            {
                // Removes the whole subdirectory recursively, including any other files in it.
                // Failures such as a locked file are swallowed, but the association is still
                // cleared below.
                Directory.Delete(HoehenmodellBasePath, true);
            }
            catch (Exception)
            {
                // ignored - dann halt nicht
            }

            // Clearing the variable after the directory delete means a failed delete still leaves
            // the project without an association.
            StoredFilename = "";
            if (!quiet) MessageBox.Show(Properties.Resources.HoehenModellManager_HoehenmodellGeloescht);
        }


        /// <summary>
        ///     Das Hoehenmodell rendern.
        /// </summary>
        public void Render()
        {
            // Render, RenderPng, RenderUmgrenzung, ZPick and HoehenmodellAssistent all require a
            // loaded model, not just an association.
            if (!IsDEMLoaded())
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_KeinHoehenmodellGeladen + " " + Properties.Resources.HoehenModellManager_OberflaecheKannNichtGerendertWerden);
                return;
            }

            var dlg = new FrmHoehenmodellRender(Hoehenmodell);
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // The colour table and the exaggeration factor chosen in the dialog are passed
            // straight to the model; a cancelled dialog draws nothing.
            var lut = dlg.lut;
            var ueberhoehungsfaktor = dlg.UeberhoehungsFaktor;

            Hoehenmodell.RenderOberflaeche(lut, ueberhoehungsfaktor);
        }

        /// <summary>
        ///     Rendert das Hoehenmodell als Bitmap.
        /// </summary>
        public void RenderPng()
        {
            if (!IsDEMLoaded())
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_KeinHoehenmodellGeladen + " " + Properties.Resources.HoehenModellManager_OberflaecheKannNichtGerendertWerden);
                return;
            }

            var dlg = new FrmHoehenmodellRender(Hoehenmodell);
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            var lut = dlg.lut;
            var ueberhoehungsfaktor = dlg.UeberhoehungsFaktor;


            // The bitmap goes into the database directory, named after the database's base name
            // without extension, for example "netz" for "netz.db".
            Hoehenmodell.RenderOberflaecheBitmap(_projekt.Daten.ModelDatabase.DatabaseDirectory,  Path.ChangeExtension(_projekt.Daten.ModelDatabase.Basename, null), 500, lut, ueberhoehungsfaktor);
        }

        /// <summary>
        ///     Die Umgrenzung des Höhenmodells rendern.
        /// </summary>
        public void RenderUmgrenzung()
        {
            if (!IsDEMLoaded())
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_KeinHoehenmodellGeladen + " " + Properties.Resources.HoehenModellManager_UmgrenzungKannNichtGerendertWerden);
                return;
            }

            Hoehenmodell.RenderUmgrenzung();
        }


        /// <summary>
        ///     Die Koordinatenwerte (x,y) eines Anwenderseitig ausgewählten Punktes als Argument an das Hoehenmodell das die
        ///     zugehörige Höhe liefert.
        /// </summary>
        public void ZPick()
        {
            if (!IsDEMLoaded())
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_KeinHoehenmodellGeladen + " " + Properties.Resources.HoehenModellManager_ZPickKannNichtVerwendetWerden);
                return;
            }

            var selection = new Selection(_projekt.Netz);

            // Both values start at 0 and are passed by reference. A null after the call is treated
            // as an invalid or cancelled pick.
            double? x = 0, y = 0;
            selection.GetKoordinateByUser(ref x, ref y, "");
            // Both coordinates must be present before the model is queried.
            if (!x.HasValue || !y.HasValue)
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_AusgewaehltePositionUngueltig);
                return;
            }

            // A null height means the model has no elevation at this position, for example a point
            // outside the triangulated area.
            var hoehe = Hoehenmodell.GetHoehe(x.Value, y.Value);
            if (!hoehe.HasValue)
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_KeineHoeheninformationFuerAusgewaehltePosition);
                return;
            }


            // Coordinates and height are formatted with two decimals, followed by the project's
            // height reference system, for example "(3500.12,5600.45) : 123.40".
            MessageBox.Show(string.Format(Properties.Resources.HoehenModellManager_GelaendeHoeheAnDerPosition + " ({0:f2},{1:f2}) : \n{2:f2} {3}.", x.Value, y.Value, hoehe, _projekt.Daten.Hoehenbezugssystem));
        }


        /// <summary>
        ///     Aus den Knoten des Projektes ein Hoehenmodell erzeugen.
        /// </summary>
        public void HoehenmodellAusKnotenErzeugen()
        {
            // Generation is refused for any existing association, even when its file is missing,
            // unlike Import.
            if (IsDEMAssociated())
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_HoehenmodellBereitsZugeordnet);
                return;
            }

            var vm = new HoehenmodellAusKnotenViewModel(_projekt.Daten);
            new WndHoehenmodellAusKnoten(vm).ShowDialog();

            if (vm.DialogResult != System.Windows.Forms.DialogResult.OK)
                //User hat den Dialog Abgebrochen
                return;

            // The model is sized for all filtered nodes, although nodes skipped below leave part
            // of that room unused.
            var filteredKnotenList = vm.GefilterteKnoten.ToList();
            Hoehenmodell = new Hoehenmodell(filteredKnotenList.Count);
            foreach (var knoten in filteredKnotenList)
            {
                // Nodes lacking either coordinate or a stored ground height are skipped instead of
                // counted as errors.
                if (!knoten.XKoordinate.HasValue || !knoten.YKoordinate.HasValue || !knoten.Gelaendehoehe0.HasValue) continue;

                var gelaendehoehe = knoten.Gelaendehoehe0.Value;
                // With IgnoreZero set, only a height of exactly 0 is dropped; values such as 0.01
                // are kept.
                if (vm.IgnoreZero && gelaendehoehe == 0) continue;

                // Heights are clamped into the range from MinHoehe to MaxHoehe. With MinHoehe 100
                // and MaxHoehe 500, a node at 612 becomes 500 and one at 80 becomes 100, so
                // outliers are flattened, not removed.
                if (gelaendehoehe > vm.MaxHoehe) gelaendehoehe = vm.MaxHoehe;
                if (gelaendehoehe < vm.MinHoehe) gelaendehoehe = vm.MinHoehe;

                Hoehenmodell.AddPoint(knoten.XKoordinate.Value, knoten.YKoordinate.Value, gelaendehoehe);
            }


            // The directory is created before the point-count check, so it can remain empty when
            // generation stops for lack of points.
            if (!Directory.Exists(HoehenmodellBasePath))
                Directory.CreateDirectory(HoehenmodellBasePath);

            // With fewer than three usable points, no triangle can be built. The method returns
            // without storing a file and clears this unsaved, untriangulated instance again.
            if (Hoehenmodell.GetPointCount() < 3)
            {
                Hoehenmodell = null;
                return;
            }

            // A full path is stored in the variable, and the getter passes it through unchanged.
            // The name carries the current timestamp, so each generated model gets a separate
            // file.
            StoredFilename = Path.Combine(HoehenmodellBasePath, "__dem_generated_" + DateTime.Now.ToString("yyyy-dd-M-HH-mm-ss") + ".csv");
            Hoehenmodell.SaveToFile(StoredFilename);


            // The in-memory instance built above is replaced: LoadInternal reparses the saved file
            // through the same header and number parsing as an imported file, and a parse failure
            // there deletes the generated file and association again.
            LoadInternal();
        }


        /// <summary>
        ///     Knotenassistent starten.
        /// </summary>
        public void HoehenmodellAssistent()
        {
            // Node heights are read from the loaded model, so a model that is associated but not
            // loaded is rejected here.
            if (!IsDEMLoaded())
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_KeinHoehenmodellGeladen + " " + Properties.Resources.HoehenModellManager_KnotenassistentKannNichtVerwendetWerden);
                return;
            }

            var vm = new KnotenassistentViewModel(_projekt.Daten);
            new WndKnotenassistent(vm).ShowDialog();

            if (vm.DialogResult != System.Windows.Forms.DialogResult.OK)
                //User hat den Dialog Abgebrochen
                return;


            var knoten = new List<KnotenDO>();
            // A selected group takes precedence; in that case the type checkboxes are ignored and
            // only the group's nodes are processed.
            if (vm.Gruppenzugehoerigkeit != null)
            {
                var sel = vm.Gruppenzugehoerigkeit;
                knoten.AddRange(sel.GetElementListe().OfType<KnotenDO>().Select(element => element));
            }
            else
            {
                // Each checked category appends its own nodes. Manholes are split by sewer type,
                // so combined, foul and storm water manholes can each be included separately.
                if (vm.DoMW) knoten.AddRange(_projekt.Daten.GetList<SchachtDO>().Where(s => s.Kanalart == EKanalart.Mischwasser).ToList());
                if (vm.DoSW) knoten.AddRange(_projekt.Daten.GetList<SchachtDO>().Where(s => s.Kanalart == EKanalart.Schmutzwasser).ToList());
                if (vm.DoRW) knoten.AddRange(_projekt.Daten.GetList<SchachtDO>().Where(s => s.Kanalart == EKanalart.Regenwasser).ToList());
                if (vm.DoAuslassschaechte) knoten.AddRange(_projekt.Daten.GetList<AuslassDO>());
                if (vm.DoSpeicherschaechte) knoten.AddRange(_projekt.Daten.GetList<SpeicherschachtDO>());
                if (vm.DoVersickerungselemente) knoten.AddRange(_projekt.Daten.GetList<VersickerungselementDO>());
            }

            // Which heights are written, and whether only empty ones are filled, comes from the
            // dialog's four flags; SetHoehenForKnoten reports the counts itself.
            var modifiedObjects = SetHoehenForKnoten(knoten, vm.DoGelaende, vm.DoDeckel, vm.DoGelaendeNurLeere, vm.DoDeckelNurLeere);
            // A new group is created only when requested and at least one node actually changed,
            // so an unchanged run leaves no empty group behind.
            if (vm.GruppeErzeugen && modifiedObjects != null && modifiedObjects.Any())
            {
                //Gruppe anlegen
                var group = _projekt.Daten.CreateEntity<GruppeDO>();
                group.Name = vm.NameNeueGruppe;

                foreach (var ko in modifiedObjects) group.AddEntity(ko);

                // Accept is called after all members are added, so the group is committed with its
                // complete membership.
                group.Accept();
            }
        }


        /// <summary>
        ///     Entfernt die Zeichnungsobjekte des Höhenmodells.
        ///     Das Höhenmodell bleibt weiterhin zugeordnet, auch die Instanz im Arbeitsspeicher wird nicht gelöscht.
        /// </summary>
        public static void RemoveGraphicalRepresentations()
        {
            // Each layer is deleted only if it exists in the drawing, so the method can be called
            // repeatedly and also when nothing was rendered. Being static, it works without a
            // manager instance.
            if (LayerManager.DoesLayerExistInDrawing(Hoehenmodell.DEM_OBERFLAECHE_LAYER)) LayerManager.DeleteLayerWithAllEntities(Hoehenmodell.DEM_OBERFLAECHE_LAYER);
            if (LayerManager.DoesLayerExistInDrawing(Hoehenmodell.DEM_UMGRENZUNG_LAYER)) LayerManager.DeleteLayerWithAllEntities(Hoehenmodell.DEM_UMGRENZUNG_LAYER);
        }


        #region helpers

        /// <summary>
        /// Scans data rows after the header in the x, y, z columns and returns the first character
        /// that is not a digit, a minus sign or the value separator. In the shown code it returns
        /// true on every path.
        /// </summary>
        private bool DetectDezimaltrennzeichen(string filename, char werteTrenner, out char dezimaltrenner, int xCol, int yCol,
            int zCol)
        {
            // Placeholder value; every return path overwrites it.
            dezimaltrenner = ' ';

            using (TextReader textReader = File.OpenText(filename))
            {
                // Unlike the main parse, rows are split without dropping empty fields, so
                // cols[xCol] refers to raw separator positions.
                textReader.ReadLine(); //Den Header Parsen wir manuell

                string line;
                while ((line = textReader.ReadLine()) != null)
                {
                    //Einsortieren
                    var cols = line.Split(werteTrenner);
                    // The first character that is not a digit, not the separator and not a minus
                    // sign is taken as the decimal mark. For "12.5;3;4" that is '.'. An exponent
                    // 'e' would be picked up the same way. When every checked column in every row
                    // is purely digits, '.' is assumed, since whole numbers parse with any mark.
                    foreach (var ch in cols[xCol])
                        if (ch != werteTrenner && ch != '-' && !ZeroToNine.Contains(ch))
                        {
                            dezimaltrenner = ch;
                            return true; //Das sollte der Dezimaltrenner sein
                        }

                    foreach (var ch in cols[yCol])
                        if (ch != werteTrenner && ch != '-' && !ZeroToNine.Contains(ch))
                        {
                            dezimaltrenner = ch;
                            return true; //Das sollte der Dezimaltrenner sein
                        }

                    foreach (var ch in cols[zCol])
                        if (ch != werteTrenner && ch != '-' && !ZeroToNine.Contains(ch))
                        {
                            dezimaltrenner = ch;
                            return true; //Das sollte der Dezimaltrenner sein
                        }
                }

                // With only integer values, for example "12;34;5", no candidate is found and '.'
                // is used; integers parse the same way with either mark.
                dezimaltrenner = '.';
                return true;
            }
        }

        /// <summary>
        ///     Parst den Header der Datei. Dabei werden das Wertetrennzeichen der jeweiligen Datei sowie die Spalten
        ///     der x-, y- und z-Werte festgelegt.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="trenner"></param>
        /// <param name="xColIdx"></param>
        /// <param name="yColIdx"></param>
        /// <param name="zColIdx"></param>
        /// <returns></returns>
        private bool ParseHeader(string filename, out char trenner, out int xColIdx, out int yColIdx, out int zColIdx)
        {
            // Nullable locals record which of x, y, z and the separator were found. Any that stay
            // null make the header invalid.
            int? xCol = null, yCol = null, zCol = null;
            char? dezimaltrenner = null;
            trenner = ' ';
            zColIdx = yColIdx = xColIdx = 0;

            using (TextReader textReader = File.OpenText(filename))
            {
                try
                {
                    var line = textReader.ReadLine();
                    if (line == null)
                    {
                        trenner = ' ';
                        zColIdx = yColIdx = xColIdx = 0;
                        return false;
                    }

                    // Lowercasing makes "X;Y;Z" match the lowercase column constants, so the
                    // uppercase range in the test below is never reached afterwards.
                    line = line.ToLower();
                    var idx = 0;
                    foreach (var singleChar in line)
                        if (singleChar >= 'A' && singleChar <= 'Z' || singleChar >= 'a' && singleChar <= 'z')
                        {
                            // idx counts letters, not fields, so each letter advances the column
                            // index. For "x;y;z" this gives x=0, y=1, z=2; for "z;x;y" it gives
                            // z=0, x=1, y=2.
                            switch (singleChar)
                            {
                                case XCOLNAME:
                                    xCol = idx;
                                    break;
                                case YCOLNAME:
                                    yCol = idx;
                                    break;
                                case ZCOLNAME:
                                    zCol = idx;
                                    break;
                            }

                            // Letters other than x, y and z also advance idx, so a header is read
                            // correctly only when each column name is a single letter.
                            idx++;
                        }

                        else if (dezimaltrenner == null)
                        {
                            // The first non-letter character becomes the value separator. Despite
                            // the variable name, this is the field separator, not the decimal
                            // mark.
                            dezimaltrenner = singleChar;
                        }
                        else if (dezimaltrenner != singleChar)
                        {
                            // Every non-letter must equal the first one, so "x; y; z" throws
                            // because the spaces differ from ';'.
                            throw new FormatException("Header - verschiedene Trennzeichen");
                        }

                    // Wert muss belegt werden
                    if (dezimaltrenner == null || xCol == null || yCol == null || zCol == null) return false;

                    // Reached only when all four values were found; an empty first line returns
                    // false earlier.
                    trenner = (char)dezimaltrenner;
                    xColIdx = (int)xCol;
                    yColIdx = (int)yCol;
                    zColIdx = (int)zCol;
                    return true;
                }
                catch (Exception)
                {
                    textReader.Close();
                    throw;
                }
            }
        }

        /// <summary>
        ///     Setzt die Gelaendehoehe sowie Deckelhoehe der Knoten.
        /// </summary>
        /// <returns>Geaenderte Knoten oder null</returns>
        public List<KnotenDO> SetHoehenForKnoten(List<KnotenDO> knotenliste, bool doGelaende, bool doDeckel, bool doGelaendeNurLeere, bool doDeckelNurLeere)
        {
            // With neither height type selected, the method shows a notice and returns an empty
            // list, not null, so callers can use Any safely.
            if (!doDeckel && !doGelaende)
            {
                MessageBox.Show(Properties.Resources.HoehenModellManager_NichtsZuTun);
                return new List<KnotenDO>();
            }

            var cntGelaende = 0;
            var cntDeckel = 0;

            var fehleranzahl = 0;
            var modifiedObjects = new List<KnotenDO>();

            // Each node is handled in its own try block, so one failing node is counted and logged
            // without stopping the others.
            foreach (var knoten in knotenliste)
            {
                try
                {
                    // A node without coordinates throws on .Value, and a position outside the
                    // model throws explicitly; both end up in the catch and count as errors.
                    var hoehe = Hoehenmodell.GetHoehe(knoten.XKoordinate.Value, knoten.YKoordinate.Value);
                    if (!hoehe.HasValue) throw new Exception();


                    var isModified = false;
                    if (doGelaende)
                    {
                        // Overwrite mode writes only when the new height differs by more than
                        // 0.001. For example 101.2004 against 101.2 differs by 0.0004 and is left
                        // unchanged and uncounted.
                        if (doGelaendeNurLeere == false && Math.Abs(knoten.Gelaendehoehe - hoehe.Value) > 0.001)
                        {
                            cntGelaende++;
                            knoten.Gelaendehoehe = hoehe.Value;
                            isModified = true;
                        }

                        // Fill-empty mode writes only when the stored ground height is unset,
                        // whatever its displayed value.
                        if (doGelaendeNurLeere && !knoten.Gelaendehoehe0.HasValue)
                        {
                            cntGelaende++;
                            knoten.Gelaendehoehe = hoehe.Value;
                            isModified = true;
                        }
                    }

                    // Only manholes have a cover height, so other node types receive at most the
                    // ground height.
                    if (doDeckel && knoten is SchachtDO)
                    {
                        var schacht = (SchachtDO)knoten;

                        if (doDeckelNurLeere == false && Math.Abs(schacht.Deckelhoehe - hoehe.Value) > 0.001)
                        {
                            cntDeckel++;
                            schacht.Deckelhoehe = hoehe.Value;
                            isModified = true;
                        }

                        if (doDeckelNurLeere && !schacht.Deckelhoehe0.HasValue)
                        {
                            cntDeckel++;
                            schacht.Deckelhoehe = hoehe.Value;
                            isModified = true;
                        }
                    }

                    if (isModified) modifiedObjects.Add(knoten);
                }
                catch (Exception)
                {
                    fehleranzahl++;
                    Log.Message($"Höhen aus Höhenmodell konnten für den Knoten {knoten.Name} nicht abgefragt werden. Fehlende Koordinaten oder fehlende Höheninformationen?");
                }
            }

            // The whole input list is passed for the update, not only the modified nodes.
            _projekt.Netz.UpdateEntities(knotenliste, true);

            var messageDeckel = string.Format(Properties.Resources.HoehenModellManager_XDeckelhoehenGesetzt, cntDeckel);
            var messageGelaende = string.Format(Properties.Resources.HoehenModellManager_XGelaendehoehenGesetzt, cntGelaende);
            var messageBoth = string.Format(Properties.Resources.HoehenModellManager_XDeckelhoehenXGelaendehoehenGesetzt, cntDeckel, cntGelaende);


            var message = "";
            // The message matches the requested height types: with both requested, both counts are
            // shown, for example "3 cover heights, 5 ground heights".
            if (doGelaende & doDeckel)
                message = messageBoth;
            else if (doDeckel)
                message = messageDeckel;
            else if (doGelaende) message = messageGelaende;
            // Per-node failures are only summarised here; the individual node names are in the
            // log.
            if (fehleranzahl != 0) message = message + " " + Properties.Resources.HoehenModellManager_SetHoehenForKnoten_HinweisProblembericht;
            MessageBox.Show(message);
            return modifiedObjects;
        }

        /// <summary>
        ///     String Repräsentation des Höhenladers.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Checks association first, so an unassociated project reports that even when nothing
            // is loaded; a loaded model is appended as text.
            if (!IsDEMAssociated()) return Properties.Resources.HoehenModellManager_KeinHoehenmodellImProjekt;
            if (!IsDEMLoaded()) return Properties.Resources.HoehenModellManager_KeinHoehenmodellGeladen;
            return Properties.Resources.HoehenModellManager_HoehenmodellGeladen + " " + Hoehenmodell;
        }

        #endregion
    }
}
