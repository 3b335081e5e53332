using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using evdania.Gui.Wpf.Helpers.Langzeit;
using evdania.Gui.Wpf.Properties;
using evdania.Gui.Wpf.ViewModels.Assistenten;
using evdania.Gui.Wpf.Views.Langzeit;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Media;
using System.Text;
using System.Threading.Tasks;

namespace evdania.Gui.Wpf.ViewModels.Langzeit
{
    /// <summary>
    /// ViewModel für den Bemessungsassistenten für den Regenrückhalt.
    /// </summary>
    public partial class BemessungRegenrueckhaltViewModel
        : AssistentViewModel,
          IDataErrorInfo
    {
        private LangzeitParametersatzDO _selectedLzParametersatz;
        private BauwerkDO _selectedBauwerk;
        private double _zielJaehrlichkeit = 5.0;
        private double _minimumX = 1.0;
        private double? _berechnetesVolumenLog;
        private double? _berechnetesVolumenLin;

        [ObservableProperty]
        private double _jahreRegenreihe;

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BemessungRegenrueckhaltViewModel"/> Klasse.
        /// </summary>
        /// <param name="system">Das System.</param>
        /// <param name="netzansichtOwner">Das Netzansicht-Owner-Objekt.</param>
        public BemessungRegenrueckhaltViewModel(EvdaniaSystem system, Evdania.Gui.Forms.INetzansichtOwner netzansichtOwner)
            : base(system, netzansichtOwner)
        {
            AvailableLzParametersaetze = new ObservableCollection<LangzeitParametersatzDO>(_system.GetList<LangzeitParametersatzDO>().OrderBy(p => p.Name));
            Results.ItemPropertyChanged += Results_ItemPropertyChanged;
            Results.CollectionChanged += Results_CollectionChanged;
        }

        /// <summary>
        /// Ruft die berechnete Wiederkehrzeit und das Volumen auf.
        /// </summary>
        public FullyObservableCollection<VolumenWiederkehrzeitResult> Results { get; private set; } = new FullyObservableCollection<VolumenWiederkehrzeitResult>();

        /// <summary>
        /// Ruft die Trendline-Daten (Punkte) für die logarithmische Interpolation auf.
        /// </summary>
        public ObservableCollection<Tuple<double, double>> Trendline { get; private set; } = new ObservableCollection<Tuple<double, double>>();

        /// <summary>
        /// Ruft die Kurve der logarithmischen Gleichung auf.
        /// </summary>
        public ObservableCollection<Tuple<double, double>> Curve { get; set; } = new System.Collections.ObjectModel.ObservableCollection<Tuple<double, double>>();

        /// <summary>
        /// Ruft die ausgewählte Langzeitparametersatz ab oder setzt diese.
        /// </summary>
        public LangzeitParametersatzDO SelectedLzParametersatz
        {
            get => _selectedLzParametersatz;
            set
            {
                // Detach from the old set before assigning, so a replaced set no longer raises
                // change notifications here.
                if (_selectedLzParametersatz != null)
                {
                    _selectedLzParametersatz.PropertyChanged -= _selectedLzParametersatz_PropertyChanged;
                }

                // Results of a previous set no longer match the new one, so all computed values
                // are discarded.
                if (SetProperty(ref _selectedLzParametersatz, value))
                {
                    Results?.Clear();
                    Trendline?.Clear();
                    BerechnetesVolumenLog = null;
                    BerechnetesVolumenLin = null;

                    if (_selectedLzParametersatz != null)
                    {
                        _selectedLzParametersatz.PropertyChanged += _selectedLzParametersatz_PropertyChanged;
                    }

                    CalculateCommand?.NotifyCanExecuteChanged();
                }
            }
        }

        private void _selectedLzParametersatz_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raising the property makes IDataErrorInfo validation run again when the set's
            // years or event results change.
            OnPropertyChanged(nameof(SelectedLzParametersatz));
            CalculateCommand?.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Ruft das ausgewählte Bauwerk ab oder setzt diese.
        /// </summary>
        public BauwerkDO SelectedBauwerk
        {
            get => _selectedBauwerk;
            set
            {
                // A new structure invalidates results and changes SpeicherElement, on which the
                // apply commands depend.
                if (SetProperty(ref _selectedBauwerk, value))
                {
                    Results?.Clear();
                    Trendline?.Clear();
                    BerechnetesVolumenLog = null;
                    BerechnetesVolumenLin = null;
                    CalculateCommand?.NotifyCanExecuteChanged();
                    ApplyLinVolumeCommand?.NotifyCanExecuteChanged();
                    ApplyLogVolumeCommand?.NotifyCanExecuteChanged();
                    OnPropertyChanged(nameof(SpeicherElement));
                }
            }
        }

        /// <summary>
        /// Ruft die gewünschte Zieljährlichkeit Jahreswert ab oder setzt diese.
        /// </summary>
        public double ZielJaehrlichkeit
        {
            get => _zielJaehrlichkeit;
            set
            {
                if (SetProperty(ref _zielJaehrlichkeit, value))
                {
                    CalculateCommand?.NotifyCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Ruft den Für das Diagramm minimale X-Wert (Wiederkehrzeit) ab oder setzt diesen.
        /// </summary>
        public double MinimumX
        {
            get => _minimumX;
            set => SetProperty(ref _minimumX, value);
        }

        /// <summary>
        /// Ruft das berechnete Speichervolumen mittels logarithmischer Gleichung ab oder setzt diesen.
        /// </summary>
        public double? BerechnetesVolumenLog
        {
            get => _berechnetesVolumenLog;
            set
            {
                if (SetProperty(ref _berechnetesVolumenLog, value))
                {
                    ApplyLogVolumeCommand?.NotifyCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Ruft das berechnete Speichervolumen mittels linearer Interpolation ab oder setzt diesen.
        /// </summary>
        public double? BerechnetesVolumenLin
        {
            get => _berechnetesVolumenLin;
            set
            {
                if (SetProperty(ref _berechnetesVolumenLin, value))
                {
                    ApplyLinVolumeCommand?.NotifyCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Wählt ein Bauwerk in der Netzansicht aus.
        /// </summary>
        [RelayCommand]
        private async Task PickBauwerk()
        {
            EvdaniaObjektDO bauwerk = await _netzansichtOwner?.GetSelectedElement<BauwerkDO>();
            SelectedBauwerk = bauwerk as BauwerkDO;
        }

        /// <summary>
        /// Ruft alle verfügbaren <see cref="LangzeitParametersatzDO"/> ab.
        /// </summary>
        public ObservableCollection<LangzeitParametersatzDO> AvailableLzParametersaetze { get; }

        /// <summary>
        /// Ruft einen Wert ab der angibt, ob ein Ergebnis als Ausreißer markiert ist.
        /// </summary>
        public bool HatAusreisser
        {
            get => Results.Any(r => r.Ignorieren);
        }

        public string Error
        {
            get => string.Empty;
        }

        public string this[string propertyName]
        {
            get
            {
                string error = string.Empty;
                if (propertyName == nameof(ZielJaehrlichkeit))
                {
                    if (ZielJaehrlichkeit <= 0)
                    {
                        error = Resources.BemessungRegenrueckhalt_ValidationZielJaehrlichkeit;
                    }
                }
                else if (propertyName == nameof(SelectedBauwerk))
                {
                    if (SelectedBauwerk == null)
                    {
                        return error;
                    }

                    // Prüfung ob Überlaufkante vorhanden ist
                    if (!SelectedBauwerk.ListRefs.OfType<BauwerkKanteDO>().Any(bwk => bwk.Kategorie == EKategorieBauwerk.Beckenueberlauf))
                    {
                        return Resources.BemessungRegenrueckhalt_ValidationBauwerkKeinUeberlauf;
                    }

                    // Prüfung ob genau ein Speicherknoten im Bauwerk vorhanden ist
                    int count = 0;
                    IEnumerable<BauwerkKnotenDO> bauwerkKnotenRefs = SelectedBauwerk.ListRefs.OfType<BauwerkKnotenDO>();
                    count += bauwerkKnotenRefs.Count(k => k.Elementtyp == EElementtypKnoten.Speicherschacht);
                    count += bauwerkKnotenRefs.Count(k => k.Elementtyp == EElementtypKnoten.Abflussloser_Speicher);

                    if (count != 1)
                    {
                        return Resources.BemessungRegenrueckhalt_ValidationBauwerkSpeicherAnzahl;
                    }
                }
                else if (propertyName == nameof(SelectedLzParametersatz))
                {
                    if (SelectedLzParametersatz == null)
                    {
                        return error;
                    }

                    // Prüfung ob alle Ergebnisse vorhanden sind
                    if (SelectedLzParametersatz.GetSimpleEreignisListe().Count(e => e.Berechnen && !e.ErgebnisVorhanden) > 0)
                    {
                        error = Resources.BemessungRegenrueckhalt_ValidationLzParametersatzErgebnisse;
                    }

                    // Prüfung ob Jahre > 0
                    if (SelectedLzParametersatz.JahreRegenreihe == null || SelectedLzParametersatz.JahreRegenreihe.Value <= 0)
                    {
                        error = Resources.BemessungRegenrueckhalt_ValidationLzParametersatzJahre;
                    }
                }

                return error;
            }
        }

        /// <summary>
        /// Wird aufgerufen, wenn sich eine Eigenschaft eines Ergebnisses ändert.
        /// </summary>
        /// <param name="sender">Der Absender des Ereignisses.</param>
        /// <param name="e">Die <see cref="PropertyChangedEventArgs"/>-Instanz, die die Daten zum Ereignis enthält.</param>
        private void Results_ItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(nameof(HatAusreisser));
            // Any item change, such as toggling Ignorieren, refits the trend line and recomputes
            // both volumes; BuildTrendline clears the line again itself.
            Trendline.Clear();
            BuildTrendline();
        }

        private void Results_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnPropertyChanged(nameof(HatAusreisser));
        }

        /// <summary>
        /// Öffnet das Langzeit Parametersatz-Dialogfenster.
        /// </summary>
        [RelayCommand]
        private void OpenLzParametersatz()
        {
            SelectedLzParametersatz?.ShowDialog();
        }

        /// <summary>
        /// Berechnet für alle zu berechnenden Ereignisse das Volumen und die Wiederkehrzeit.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanCalculate))]
        private async Task Calculate()
        {
            ParentDialog.IsBusy = true;
            try
            {
                // Only the logarithmic value is reset here; the linear value stays until
                // BuildTrendline replaces it.
                BerechnetesVolumenLog = null;

                // Werte ermitteln
                LangzeitParametersatzDO selectedParametersatz = SelectedLzParametersatz;
                SpeicherbauwerkDO speicherElement = SpeicherElement;

                var (results, error) = await Task.Run<(List<VolumenWiederkehrzeitResult>, string)>(() =>
                {
                    List<LangzeitEreignisseDO> ereignisse = selectedParametersatz.GetSimpleEreignisListe().Where(e => e.Berechnen).ToList();

                    // 1. Prüfung: Mindestens ein Ereignis
                    if (ereignisse.Count == 0)
                    {
                        return (null, Resources.BemessungRegenrueckhalt_ErrorKeineEreignisse);
                    }

                    // 2. Prüfung: Speicher (Suche direkt im Bauwerk, nicht im Netz)
                    if (speicherElement == null)
                    {
                        return (null, Resources.BemessungRegenrueckhalt_ErrorKeinSpeicher);
                    }

                    // 3. Prüfung: Überlaufkanten (Suche direkt im Bauwerk, nicht im Netz)
                    List<KanteDO> ueberlaufKanten = GetUeberlaufKanten();
                    if (ueberlaufKanten.Count == 0)
                    {
                        return (null, Resources.BemessungRegenrueckhalt_ErrorKeineUeberlaufkanten);
                    }

                    List<VolumenWiederkehrzeitResult> results = new List<VolumenWiederkehrzeitResult>();

                    foreach (LangzeitEreignisseDO ereignis in ereignisse)
                    {
                        double maxSpeichervolumen = 0.0;

                        double maxUeberlaufvolumen = 0.0;
                        try
                        {
                            // Hier wird das Maximum (Extremum) über die Zeitreihe gesucht.
                            double? maxSpeicher = GetMaxSpeicherVolumen(ereignis, speicherElement);
                            double? maxUeberlauf = GetUeberlaufVolumen(ereignis, ueberlaufKanten);

                            if (maxSpeicher != null)
                            {
                                maxSpeichervolumen = maxSpeicher.Value;
                            }

                            if (maxUeberlauf != null)
                            {
                                maxUeberlaufvolumen = maxUeberlauf.Value;
                            }
                        }
                        catch (BemessungRegenrueckhaltHelperDataException)
                        {
                            // Events without readable results are dropped, so numberOfEvents below
                            // counts only evaluated events, not all events marked for calculation.
                            continue; // Wenn das Ereignis noch nicht berechnet wurde, überspringe es.
                        }
                        catch (Exception ex)
                        {
                            // Hier können detaillierte Fehler im Dialog angezeigt werden.
                            return (null, string.Format(Resources.BemessungRegenrueckhalt_ErrorEreignis, ereignis.Nr, ex.Message));
                        }

                        // Gesamtvolumen: Speicher + Überlauf
                        double volumen = maxSpeichervolumen + maxUeberlaufvolumen;

                        results.Add(new VolumenWiederkehrzeitResult
                        {
                            EreignisNr = ereignis.Nr,
                            Volumen = volumen
                        });
                    }

                    // Sorting must precede the return period loop, since the rank i is taken from
                    // the list position; equal volumes keep their event order and receive
                    // different return periods.
                    results = results.OrderByDescending(v => v.Volumen).ToList();

                    int numberOfEvents = results.Count;
                    // Uses the value resolved by the parameter set; validation and CanCalculate
                    // only admit sets whose JahreRegenreihe is greater than zero.
                    double years = selectedParametersatz.GetJahreRegenreihe();

                    for (int i = 1; i <= numberOfEvents; i++)
                    {
                        // Weibull-style plotting position: the i-th largest of n events gets
                        // return period (n+1)/i · (years/n). Example: 9 events over 10 years, rank
                        // 1 gives 10/1 · 10/9 ≈ 11.1 years, rank 9 gives 10/9 · 10/9 ≈ 1.23 years.
                        // Ranking only works because the list was sorted by descending volume just
                        // before.
                        results[i - 1].Wiederkehrzeit = ((double)numberOfEvents + 1) / i * (years / numberOfEvents);
                    }

                    return (results, null);
                });

                if (!string.IsNullOrEmpty(error))
                {
                    ShowError(error);
                    return;
                }

                if (results == null)
                {
                    return;
                }

                // Throws on an empty list when every event was skipped; the outer catch then
                // reports it as a calculation error and Results keeps its old content.
                double min = results.Min(r => r.Wiederkehrzeit);

                // The chart axis starts at 1 year unless the shortest return period lies below it,
                // so no point is cut off.
                if (min < 1)
                {
                    MinimumX = min;
                }
                else
                {
                    MinimumX = 1.0;
                }

                Results.Clear();
                foreach (VolumenWiederkehrzeitResult individuum in results)
                {
                    Results.Add(individuum);
                }

                BuildTrendline();
            }
            catch (Exception ex)
            {
                ShowError(string.Format(Resources.BemessungRegenrueckhalt_ErrorBerechnung, ex.Message));
            }
            finally
            {
                ParentDialog.IsBusy = false;
            }
        }

        /// <summary>
        /// Baut das Trendlinien-Diagramm auf, berechnet dabei Werte für eine logarithmische Gleichung.
        /// </summary>
        private void BuildTrendline()
        {
            Trendline.Clear();

            // Outliers marked with Ignorieren are excluded from both the fit and the
            // interpolation, but stay in Results and in the copied table.
            double[] x = Results.Where(r => !r.Ignorieren).Select(r => r.Wiederkehrzeit).ToArray();
            double[] y = Results.Where(r => !r.Ignorieren).Select(r => r.Volumen).ToArray();

            // A logarithmic fit needs at least two points; the linear value holds a single one.
            if (x.Length < 2)
            {
                BerechnetesVolumenLog = null;
                BerechnetesVolumenLin = InterpolateVolume();
                return;
            }

            (double a, double b) = LogTrendline.Fit(x, y);

            // The curve spans only the observed return periods in 300 points.
            List<(double x, double y)> curve = LogTrendline.BuildCurve(a, b, x.Min(), x.Max(), 300);

            // The logarithmic value is extrapolated by the fitted equation even when the target
            // lies outside the observed range, unlike the linear value.
            BerechnetesVolumenLog = LogTrendline.Calculate(a, b, ZielJaehrlichkeit);
            BerechnetesVolumenLin = InterpolateVolume();

            // Trendline einfügen
            foreach ((double kx, double ky) in curve)
            {
                Trendline.Add(new Tuple<double, double>(kx, ky));
            }
        }

        /// <summary>
        /// Wird überprüft, ob der <see cref="CalculateCommand"/> Befehl ausgeführt werden kann.
        /// </summary>
        /// <returns><c>true</c> wenn der Befehl ausgeführt werden kann; andernfalls <c>false</c>.</returns>
        private bool CanCalculate()
        {
            return SelectedLzParametersatz != null && SelectedLzParametersatz.JahreRegenreihe > 0 &&
                SelectedBauwerk != null && ZielJaehrlichkeit > 0;
        }

        /// <summary>
        /// Ruft das Speicherelement des Bauwerks ab.
        /// </summary>
        public SpeicherbauwerkDO SpeicherElement
        {
            get
            {
                if (SelectedBauwerk == null)
                {
                    return null;
                }

                // Suche direkt im Bauwerk (ListRefs)
                SpeicherbauwerkDO speicherElement = null;

                // Suche zuerst einen normalen Speicher (BauwerkKnotenDO enthält ElementtypKnoten)
                IEnumerable<BauwerkKnotenDO> bauwerkKnotenRefs = SelectedBauwerk.ListRefs.OfType<BauwerkKnotenDO>();
                speicherElement = bauwerkKnotenRefs.FirstOrDefault(k => k.Elementtyp == EElementtypKnoten.Speicherschacht)?.KnotenRef as SpeicherbauwerkDO;

                // Wenn kein normaler Speicher, dann einen abflusslosen
                if (speicherElement == null)
                {
                    speicherElement = bauwerkKnotenRefs.FirstOrDefault(k => k.Elementtyp == EElementtypKnoten.Abflussloser_Speicher)?.KnotenRef as SpeicherbauwerkDO;
                }

                return speicherElement;
            }
        }

        /// <summary>
        /// Ruft den Hilfethema für den Assistenten ab.
        /// </summary>
        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.BemessungRegenrueckhalteraum;

        /// <summary>
        /// Ruft den Titel des Assistenten ab.
        /// </summary>
        public override string Title => Resources.BemessungRegenrueckhalt_WindowTitle;

        /// <summary>
        /// Ruft alle Überlaufkanten des ausgewählten Bauwerks ab.
        /// </summary>
        /// <returns>
        /// Eine Liste aller Überlaufkanten.
        /// </returns>
        private List<KanteDO> GetUeberlaufKanten()
        {
            if (SelectedBauwerk == null)
            {
                return new List<KanteDO>();
            }

            // Sammle alle Kanten aus ListRefs des Bauwerks
            // (geordnete Liste)
            return SelectedBauwerk.ListRefs.OfType<BauwerkKanteDO>()
                .Where(bwk => bwk.Kategorie == EKategorieBauwerk.Beckenueberlauf)
                .Select(bwk => bwk.KanteRef)
                .Where(k => k != null)
                .ToList();
        }

        /// <summary>
        /// Berechnet (ermittelt) das Speichervolumen aus der Speicherkennlinie.
        /// </summary>
        private double? GetMaxSpeicherVolumen(LangzeitEreignisseDO ereignis, KnotenDO knoten)
        {
            return BemessungRegenrueckhaltHelper.GetMaxSpeicherVolumen(ereignis, knoten);
        }

        /// <summary>
        /// Berechnet (ermittelt) das Ueberlaufvolumen aus den Überlaufkanten.
        /// </summary>
        private double? GetUeberlaufVolumen(LangzeitEreignisseDO ereignis, List<KanteDO> ueberlaufKanten)
        {
            return BemessungRegenrueckhaltHelper.GetUeberlaufVolumen(ereignis, ueberlaufKanten);
        }

        /// <summary>
        /// Interpoliert das Volumen zwischen den beiden nächstgelegenen Punkten.
        /// </summary>
        private double? InterpolateVolume()
        {
            if (Results.Count == 0)
            {
                return null;
            }

            List<VolumenWiederkehrzeitResult> results = Results.Where(r => !r.Ignorieren).OrderBy(r => r.Wiederkehrzeit).ToList();

            // Finde die zwei nächstgelegenen Punkte zur Zieljährlichkeit
            VolumenWiederkehrzeitResult lower = results.LastOrDefault(r => r.Wiederkehrzeit < ZielJaehrlichkeit);
            VolumenWiederkehrzeitResult upper = results.FirstOrDefault(r => r.Wiederkehrzeit > ZielJaehrlichkeit);

            if (lower == null && upper == null)
            {
                return null;
            }

            // Outside the observed range the nearest point is held constant instead of
            // extrapolated.
            if (lower == null && upper != null)
            {
                return upper.Volumen;
            }

            if (lower != null && upper == null)
            {
                return lower.Volumen;
            }

            // Linear in return period between neighbours. Example: lower 2 years / 100 m³, upper
            // 10 years / 300 m³, target 5 gives 100 + 200 · 3/8 = 175 m³.
            double interpolated = lower.Volumen + (upper.Volumen - lower.Volumen) * ((ZielJaehrlichkeit - lower.Wiederkehrzeit) / (upper.Wiederkehrzeit - lower.Wiederkehrzeit));

            return interpolated;
        }

        /// <summary>
        /// Übernimmt das logarithmisch berechnete Volumen in die Volumentabelle des Speichers.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanApplyVolumeLog))]
        private void ApplyLogVolume()
        {
            ApplyVolume(BerechnetesVolumenLog);
        }

        /// <summary>
        /// Übernimmt das linear interpolierte Volumen in die Volumentabelle des Speichers.
        /// </summary>
        [RelayCommand(CanExecute = nameof(CanApplyVolumeLin))]
        private void ApplyLinVolume()
        {
            ApplyVolume(BerechnetesVolumenLin);
        }

        /// <summary>
        /// Erzeugt für das angegebene Volumen eine Volumentabelle und weist sie dem Speicher zu.
        /// </summary>
        private void ApplyVolume(double? volume)
        {
            if (!volume.HasValue)
            {
                return;
            }

            // 1) Speicherelement und Sohlhöhe holen
            if (SpeicherElement == null || SpeicherElement.Sohlhoehe0 == null)
            {
                return;
            }

            double speicherSohle = SpeicherElement.Sohlhoehe0.Value;

            // 2) Überlaufkanten holen
            List<KanteDO> ueberlaufKanten = GetUeberlaufKanten();

            // 3) Maximale zulässige Höhe ermitteln:
            //    Minimum der Kantensohlen - speicherSohle
            double maxRelHoehe = ueberlaufKanten
                .Min(k =>
                {
                    if (k is WehrDO wehr)
                    {
                        return wehr.Schwellenhoehe;
                    }

                    // Reference comparison: the upper end applies only when the edge starts at
                    // this storage node.
                    if (k.SchachtObenRef == SpeicherElement)
                    {
                        return k.GetRohrSohle(true);   // Kante "oben"
                    }

                    return k.GetRohrSohle(false);      // Kante "unten"
                }) - speicherSohle;

            // An overflow at or below the storage bottom leaves no usable height for a volume
            // table.
            if (maxRelHoehe <= 0)
            {
                ShowError(Resources.BemessungRegenrueckhalt_ErrorVolumenSohle);
                return;
            }

            // 4) Tabelle erzeugen (inkl. automatischer Begrenzung auf maxRelHoehe)
            SpeicherbauwerkDO speicher = SpeicherElement;

            FullyObservableCollection<EvdaniaKeyValuePair<double, double>> tabelle =
                speicher.CreateVolumenTabelle(volume.Value, maxRelHoehe);

            // 5) Tabelle zuweisen
            speicher.Tabelle = tabelle;
        }

        /// <summary>
        /// Kopiert die Tabelle in die Zwischenablage.
        /// </summary>
        [RelayCommand]
        private void CopyTable()
        {
            if (!Results.Any())
            {
                return;
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Resources.BemessungRegenrueckhalt_CopyTableHeader);
            Results.ForEach(r => sb.AppendLine($"{r.EreignisNr}\t{r.Wiederkehrzeit}\t{r.Volumen}"));
            System.Windows.Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Only positive volumes can be applied; zero or negative results from the fit keep the
        /// command disabled.
        /// </summary>
        bool CanApplyVolumeLog() => BerechnetesVolumenLog is not null and > 0 && this.SpeicherElement is not null;

        bool CanApplyVolumeLin() => BerechnetesVolumenLin is not null and > 0 && this.SpeicherElement is not null;

        /// <summary>
        ///  Zeigt eine Fehlermeldung an.
        /// </summary>
        private void ShowError(string message)
        {
            System.Windows.MessageBox.Show(message, Resources.Fehler, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
        }

        /// <inheritdoc/>
        public override bool CanOK()
        {
            // The dialog can always be closed with OK; results are written only through the apply
            // commands.
            return true;
        }

        /// <inheritdoc/>
        public override bool OK()
        {
            // Nothing is left to write on OK: the volumes are applied through their commands.
            return true;
        }

        /// <inheritdoc/>
        public override void Abbrechen()
        {
        }
    }
}
