/*
 * Lets the user pick a heavy-rain event from an online library and turns it into model entities.
 * Import records the target system, the model centre and the radar data directory, then opens the
 * library window modelessly and returns. All further work runs in Wnd_Closed once that window
 * closes. After the user confirms, the raster archive is downloaded, hash-checked and unpacked.
 * Then a rain raster, a Hystem parameter set that references it and an Extran parameter set that
 * references that are created in this order, each step reading the property the previous one set.
 * The result is reported through ImportFinished or ImportAborted, but the early returns in Import
 * and the catalogue-load failure raise neither.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms.Integration;
using C1.Zip;
using Evdania.Business.Framework;
using Evdania.Ereignisbibliothek.GUI;
using Evdania.Ereignisbibliothek.GUI.Helper;
using Evdania.Ereignisbibliothek.GUI.ViewModels;
using Evdania.Ereignisbibliothek.GUI.Views;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;
using Evdania.IO.Logger;
using NetTopologySuite.Geometries;
using Evdania.StarkregenEreignisBibliothek;

namespace Evdania.HE_Editor.Core
{
    public class Ereignisbibliothek
    {
        /// <summary>
        /// Raised after all three entities have been created, before the closing message box is
        /// shown.
        /// </summary>
        public event EventHandler ImportFinished;
        public event EventHandler ImportAborted;

        /// <summary>
        /// Set by DownloadRegenraster to the extraction folder and read by CreateRegenraster, so
        /// the download must run first.
        /// </summary>
        private String RegenrasterFilePath { get; set; }
        private RegenrasterDO Regenraster { get; set; }
        private HystemParametersatzDO HysPar { get; set; }
        private ExtranParametersatzDO ExtPar { get; set; }
        /// <summary>
        /// The event chosen in the library window; its name, description, download URL and centroid
        /// coordinates feed each later step.
        /// </summary>
        private Regenereignis Ereignis { get; set; }
        private ExtranSystem _extranSystem;
        private Coordinate _modelCenter;
        private string _radarDatenBaseDirectory;
        /// <summary>
        /// True only when the caller passed a directory; then the raster path is stored absolute,
        /// otherwise as "./" plus the folder name.
        /// </summary>
        private bool _useAbsolutePath;

        public void Import(ExtranSystem system, Coordinate modelCenter, string radarDatenBaseDirectory = null)
        {
            // A null system or missing consent ends the call without raising either event.
            if (system == null) return;

            //DSGVO konformität prüfen
            if (!DSGVOUserConsent.EvdaniaServiceHasUserConsent())
                return;

            _extranSystem = system;
            _modelCenter = modelCenter;
            // Evaluated before the fallback on the next line, so a passed directory, not the
            // database directory, decides absolute storage.
            _useAbsolutePath = radarDatenBaseDirectory != null;
            _radarDatenBaseDirectory = radarDatenBaseDirectory ?? _extranSystem.ModelDatabase.DatabaseDirectory;

            try
            {
                Window wnd = new EreignisbibliothekView();
                // Lets the WPF window receive keyboard input while it runs inside a Windows Forms
                // message loop.
                ElementHost.EnableModelessKeyboardInterop(wnd);
                // Show returns at once, so the import continues only in the Closed handler.
                wnd.Closed += Wnd_Closed;
                wnd.Show();
            }
            catch (EreignisbibliothekViewModel.CouldNotLoadKatalogException)
            {
                // This path shows a message but raises no event, unlike the general failure below.
                MessageBox.Show(Resources.FehlerDownloadKatalog);
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                InvokeImportAborted();
            }
        }

        private class DownloadErrorException : Exception
        {
            public DownloadErrorException(string msg) : base(msg)
            {
            }
        }

        private void Wnd_Closed(object sender, EventArgs e)
        {
            var window = sender as Window;
            if (window == null)
            {
                InvokeImportAborted();
                return;
            }

            var viewModel = window.DataContext as EreignisbibliothekViewModel;
            if (viewModel == null)
            {
                InvokeImportAborted();
                return;
            }

            if (!viewModel.DoImport)
            {
                InvokeImportAborted();
                return;
            }

            Ereignis = viewModel.AusgewaehltesEreignis;

            if (Ereignis == null)
            {
                InvokeImportAborted();
                return;
            }

            // Any answer other than Yes aborts before anything is downloaded or created.
            if (MessageBox.Show(Resources.MessageboxImportNachfrage, Resources.MessageboxImportNachfrageCaption, MessageBoxButton.YesNo) != MessageBoxResult.Yes)
            { 
                InvokeImportAborted();
                return;
            }

            var wndProgress = new WndProgress();
            var viewModelProgress = (ProgressViewModel)wndProgress.DataContext;
            bool showErrorMessage = false;

            try
            {
                wndProgress.Show();
                viewModelProgress.Step(Resources.EreignisbibliothekDatenHerunterladen);
                DownloadRegenraster();

                viewModelProgress.Step(Resources.EreignisbibliothekRegenrasterErstellen);
                CreateRegenraster();

                // Has no progress step of its own; it only sets offsets on the raster created just
                // before.
                TranslateRegenrasterToProjectLocation();

                viewModelProgress.Step(Resources.EreignisbibliothekRegenrasterErstellen);
                CreateHysPar();
                CreateExtPar();

                wndProgress.Close();

                InvokeImportFinished();
            }
            catch (Exception ex)
            {
                showErrorMessage = true;
                Log.Message(ex.Message);
                InvokeImportAborted();
            }

            if (showErrorMessage)
            {
                MessageBox.Show(Resources.MessageboxImportFehler);
            }
            else
            {
                // ExtPar.Name is the free name found in CreateExtPar, which may differ from the
                // parameter set's requested name.
                MessageBox.Show(string.Format(Resources.StarkregenBibliothekImportAbgeschlossen, ExtPar.Name));
            }
        }

        private void InvokeImportAborted()
        {
            ImportAborted?.Invoke(this, new EventArgs());
        }

        private void InvokeImportFinished()
        {
            ImportFinished?.Invoke(this, new EventArgs());
        }

        private void CreateExtPar()
        {
            ExtPar = _extranSystem.CreateEntity<ExtranParametersatzDO>();
            // Naming starts from the Hystem set's name, so CreateHysPar must run before this
            // method.
            ExtPar.FindUnusedName(HysPar.Name);
            ExtPar.HystemParametersatzRef = HysPar;
            ExtPar.GueteSimulation = true;
            // The simulation period is the raster's start and end, and the report period copies
            // the simulation period.
            ExtPar.SimulationAnfang = Regenraster.Beginn;
            ExtPar.SimulationEnde = Regenraster.Ende;
            ExtPar.BerichtAnfang = ExtPar.SimulationAnfang;
            ExtPar.BerichtEnde = ExtPar.SimulationEnde;
            ExtPar.Validate();
        }

        private void CreateHysPar()
        {
            HysPar = _extranSystem.CreateEntity<HystemParametersatzDO>();
            // The raster's name is the starting point for a free name, so CreateRegenraster must
            // run first.
            HysPar.FindUnusedName(Regenraster.Name);
            HysPar.HerkunftRegenreihe = HystemParametersatzDO.EHerkunftRegenreihe.Regenraster;
            HysPar.GueteSimulation = true;
            HysPar.RegenrasterRef = Regenraster;
            HysPar.SimulationAnfang = Regenraster.Beginn;
            HysPar.SimulationEnde = Regenraster.Ende;
            HysPar.Validate();
        }

        private void TranslateRegenrasterToProjectLocation()
        {
            // The offset moves the event centroid onto the model centre, for example centre X
            // 500000 minus centroid 480000 gives a shift of 20000; a NaN result leaves the
            // raster's existing offset untouched.
            var verschiebungX = _modelCenter.X - Ereignis.EreignisschwerpunktRechtswert;
            if (!double.IsNaN(verschiebungX))
            {
                Regenraster.X_Verschiebung = verschiebungX;
            }

            var verschiebungY = _modelCenter.Y - Ereignis.EreignisschwerpunktHochwert;
            if (!double.IsNaN(verschiebungY))
            {
                Regenraster.Y_Verschiebung = verschiebungY;
            }
        }

        private void CreateRegenraster()
        {
            Regenraster = _extranSystem.CreateEntity<RegenrasterDO>();
            Regenraster.FindUnusedName(Ereignis.InternerName);
            // For example, a folder "Radardaten Juni" becomes "./Radardaten Juni" in relative
            // mode.
            Regenraster.Verzeichnispfad = _useAbsolutePath ? RegenrasterFilePath : ("./" + Path.GetFileName(RegenrasterFilePath));
            Regenraster.GetRepositoryInfo();
            Regenraster.Validate();
        }

        private void DownloadRegenraster()
        {
            // The URL is checked before any request; the exception thrown here is caught in
            // Wnd_Closed, which reports the abort.
            if (!DownloadHelper.IsValidHTTPURL(Ereignis.RasterdatenURL.Value))
                throw new DownloadErrorException("Starkregenereignisbibliothek: Download wegen fehlerhafter URL nicht möglich " + Ereignis.RasterdatenURL.Value);
            try
            {
                using (var ms = new MemoryStream())
                {
                    DownloadHelper.GetResponse(Ereignis.RasterdatenURL.Value, ms);
                    // The downloaded bytes are compared with the catalogue hash before the archive
                    // is opened.
                    if (!DownloadHelper.IsDownloadValid(ms, Ereignis.RasterdatenURL.Hash))
                        throw new DownloadErrorException("hash invalid");

                    var zip = new C1ZipFile();
                    zip.Open(ms);

                    RegenrasterFilePath = Path.Combine(_radarDatenBaseDirectory, GetRasterdatenDirectory());
                    zip.Entries.ExtractFolder(RegenrasterFilePath);
                }
            }
            catch (Exception ex)
            {
                // Every inner failure, including the hash failure, is rewrapped and keeps only its
                // message.
                throw new DownloadErrorException(ex.Message);
            }
        }

        private string GetRasterdatenDirectory()
        {
            // Prefixing the event description gives one folder per event under the base directory.
            var rasterdatenBaseName = "Radardaten " + Ereignis.Bezeichnung;
            return ReplaceInvalidPathChars(rasterdatenBaseName);
        }

        private string ReplaceInvalidPathChars(string path)
        {
            // Both sets are merged so that path separators such as '/' and '\' also become spaces,
            // keeping the result a single folder name, e.g. "A/B" gives "Radardaten A B".
            var invalidChars = Path.GetInvalidPathChars().ToList();
            invalidChars.AddRange(Path.GetInvalidFileNameChars());
            foreach (var invalidChar in invalidChars)
            {
                path = path.Replace(invalidChar, ' ');
            }
            return path;
        }

        public string ShortenIfTooLong(string str)
        {
            // Strings of up to 30 characters are returned unchanged; a 45-character string yields
            // its first 30 characters.
            if (str.Length <= 30)
                return str;
            return str.Substring(0, 30);
        }

    }
}
