using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using CommunityToolkit.Mvvm.Input;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.IO;
using evdania.Gui.Wpf.Properties;
using evdania.Gui.Wpf.Util;
using System.Windows;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// Class representing the ViewModel of the Pumpe object
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal class PumpeViewModel : KantenViewModelBase<PumpeDO>
    {
        private KnotenDO? _steuerschacht;
        private readonly ClipboardNotification _clipboardNotification;
        private bool _isUpdatingTabelle;
        private const char Delim = '\t';

        /// <summary>
        /// Liste der Tabellenzeilen für die Stufenpumpe (Spalte 1 und 2)
        /// </summary>
        public FullyObservableCollection<PumpeTabelleRowViewModel>? StufenRows => IsSpalte3Hidden ? null : TabelleRows;

        /// <summary>
        /// Liste der Tabellenzeilen für die Kennlinienpumpe (Spalte 1 und 3)
        /// </summary>
        public FullyObservableCollection<PumpeTabelleRowViewModel>? KennlinieRows => IsSpalte3Hidden ? TabelleRows : null;

        /// <summary>
        /// Liste der Tabellenzeilen für die Pumpe
        /// </summary>
        public FullyObservableCollection<PumpeTabelleRowViewModel> TabelleRows { get; } = [];

        /// <summary>
        /// Initializes a new instance of the <see cref="PumpeViewModel"/> class.
        /// </summary>
        /// <param name="system">The EVDANIA system</param>
        /// <param name="kante">The kante</param>
        public PumpeViewModel(EvdaniaSystem system, PumpeDO kante)
            : base(system, kante)
        {
            _steuerschacht = EvdaniaObjekt.SteuerschachtRef;
            if (_steuerschacht != null)
            {
                _steuerschacht.PropertyChanged += SteuerschachtOnPropertyChanged;
            }

            UpdateTabelleView();
            TabelleRows.ItemPropertyChanged += TabelleRowPropertyChanged;

            _clipboardNotification = new ClipboardNotification();
            _clipboardNotification.ClipboardUpdate += ClipboardNotificationOnClipboardUpdate;
        }

        protected override void StartAssignment(string propertyName)
        {
            base.StartAssignment(propertyName);
            if (propertyName == nameof(Steuerschacht))
            {
                CustomActions.StartAssignment<KnotenDO>(entity => EvdaniaObjekt.SteuerschachtRef = entity);
            }
        }

        protected override void OnEntityErrorsChanged(DataErrorsChangedEventArgs e)
        {
            base.OnEntityErrorsChanged(e);
            if (e.PropertyName == nameof(PumpeDO.Tabelle) || e.PropertyName == nameof(PumpeDO.TabelleRunter))
            {
                OnPropertyChanged(nameof(HasTableErrors));
                OnPropertyChanged(nameof(HasTableWarnings));
                OnPropertyChanged(nameof(TableErrorMessages));
            }
        }

        private void ClipboardNotificationOnClipboardUpdate(object? sender, EventArgs e)
        {
            OnPropertyChanged(nameof(PasteFromClipboardEnabled));
        }
        
        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.PumpenDefinieren;

        public Visibility VisibilityStufenTab => EvdaniaObjekt.Typ == EPumpentyp.Ideal ? Visibility.Hidden : Visibility.Visible;

        public bool IsSpalte3Hidden => EvdaniaObjekt.Typ is EPumpentyp.OnLineWasserstandKontinuierlich or EPumpentyp.OnLineWasserstandsdifferenz;

        public double? DeckelhoeheSteuerschacht => EvdaniaObjekt.SteuerschachtRef?.ObereHoehe0;

        public double? SohlhoeheSteuerschacht => EvdaniaObjekt.SteuerschachtRef?.Sohlhoehe0;

        /// <summary>
        /// Gets a value indicating whether the Anfangsstatus is enabled
        /// </summary>
        public bool IsAnfangsstatusEnabled => EvdaniaObjekt.Typ != EPumpentyp.Ideal;

        /// <summary>
        /// Gets a value indicating whether the Steuerschacht is enabled
        /// </summary>
        public bool IsSteuerschachtEnabled => EvdaniaObjekt.Typ != EPumpentyp.Ideal && EvdaniaObjekt.Typ != EPumpentyp.OffLine;

        /// <summary>
        /// Gets the header of the 2nd column
        /// </summary>
        public string HeaderSpalte2 => GetHeaderSpalte2();

        /// <summary>
        /// Gets the header of the 3rd column
        /// </summary>
        public string HeaderSpalte3 => GetHeaderSpalte3();

        /// <summary>
        /// Gets the xAchsenbeschriftung
        /// </summary>
        public string BeschriftungXAchse => GetBeschriftungXAchse();

        private string GetHeaderSpalte2()
        {
            switch (EvdaniaObjekt.Typ)
            {
                case EPumpentyp.OffLine:
                    return Resources.SchaltpunktSteigendCmb;
                case EPumpentyp.OnLineWasserstand:
                    return Resources.SchaltpunktSteigend + $" [{_system.Hoehenbezugssystem}]";
                case EPumpentyp.OnLineWasserstandKontinuierlich:
                    return Resources.Wasserstand + $" [{_system.Hoehenbezugssystem}]";
                case EPumpentyp.OnLineWasserstandsdifferenz:
                    return Resources.WasserstandsDifferenzMeter;
                default:
                    return Resources.Wasserstand;
            }
        }

        private string GetHeaderSpalte3()
        {
            switch (EvdaniaObjekt.Typ)
            {
                case EPumpentyp.OffLine:
                    return Resources.SchaltpunktFallendCmb;
                case EPumpentyp.OnLineWasserstand:
                    return Resources.SchaltpunktFallend + $" [{_system.Hoehenbezugssystem}]";
                default:
                    return Resources.Wasserstand;
            }
        }
        
        private string GetBeschriftungXAchse()
        {
            switch (EvdaniaObjekt.Typ)
            {
                case EPumpentyp.OffLine:
                    return Resources.VolumenCbm;
                case EPumpentyp.OnLineWasserstand:
                case EPumpentyp.OnLineWasserstandKontinuierlich:
                    return Resources.Wasserstand + $" [{_system.Hoehenbezugssystem}]";
                case EPumpentyp.OnLineWasserstandsdifferenz:
                    return Resources.WasserstandsDifferenzMeter;
                default:
                    return Resources.Wasserstand;
            }
        }

        protected override void OnEntityPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
            if (e.PropertyName == nameof(PumpeDO.Typ))
            {
                OnPropertyChanged(nameof(VisibilityStufenTab));
                OnPropertyChanged(nameof(StufenRows));
                OnPropertyChanged(nameof(KennlinieRows));
                OnPropertyChanged(nameof(IsAnfangsstatusEnabled));
                OnPropertyChanged(nameof(IsSteuerschachtEnabled));
                OnPropertyChanged(nameof(HeaderSpalte2));
                OnPropertyChanged(nameof(HeaderSpalte3));
                OnPropertyChanged(nameof(IsSpalte3Hidden));
                OnPropertyChanged(nameof(BeschriftungXAchse));
                UpdateTabelleView();
            }

            if (e.PropertyName == nameof(PumpeDO.SteuerschachtRef))
            {
                OnPropertyChanged(nameof(DeckelhoeheSteuerschacht));
                OnPropertyChanged(nameof(SohlhoeheSteuerschacht));
                if (_steuerschacht != null)
                {
                    _steuerschacht.PropertyChanged -= SteuerschachtOnPropertyChanged;
                }
                _steuerschacht = EvdaniaObjekt.SteuerschachtRef;
                if (_steuerschacht != null)
                {
                    _steuerschacht.PropertyChanged += SteuerschachtOnPropertyChanged;
                }
            }

            if (e.PropertyName == nameof(PumpeDO.SteuerschachtRef) || e.PropertyName == nameof(KanteDO.SchachtObenRef))
            {
                OnPropertyChanged(nameof(SteuerschachtInfoVisibility));
                OnPropertyChanged(nameof(ObereHoeheLabelText));
                OnPropertyChanged(nameof(SohlhoeheLabelText));
                OnPropertyChanged(nameof(ObereHoeheUnitText));
                OnPropertyChanged(nameof(SohlhoeheUnitText));
                OnPropertyChanged(nameof(ObereHoeheValueText));
                OnPropertyChanged(nameof(SohlhoeheValueText));
            }

            if (e.PropertyName == nameof(PumpeDO.Tabelle) || e.PropertyName == nameof(PumpeDO.TabelleRunter))
            {
                if (!_isUpdatingTabelle)
                {
                    UpdateTabelleView();
                }
            }
        }

        private void SteuerschachtOnPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(KnotenDO.Sohlhoehe))
            {
                OnPropertyChanged(nameof(SohlhoeheSteuerschacht));
            }
            else if (e.PropertyName == nameof(KnotenDO.Gelaendehoehe) || e.PropertyName == nameof(SchachtDO.Deckelhoehe))
            {
                OnPropertyChanged(nameof(DeckelhoeheSteuerschacht));
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            if (_steuerschacht != null)
            {
                _steuerschacht.PropertyChanged -= SteuerschachtOnPropertyChanged;
            }
        }
        
        private bool HasTable => EvdaniaObjekt.Typ != EPumpentyp.Ideal;

        private void UpdateTabelleView()
        {
            if (!HasTable)
            {
                return;
            }
            TabelleRows.CollectionChanged -= TabelleRows_CollectionChanged;
            TabelleRows.Clear();

            var lookup = new Dictionary<double, PumpeTabelleRowViewModel>();

            if (_evdaniaObjekt.Tabelle != null)
            {
                foreach (var kvp in _evdaniaObjekt.Tabelle)
                {
                    if (!lookup.ContainsKey(kvp.Value))
                    {
                        var tabelleRowViewModel = new PumpeTabelleRowViewModel
                        {
                            SchaltpunktSteigend = kvp.Key,
                            SchaltpunktFallend = kvp.Key,
                            Leistung = kvp.Value
                        };
                        lookup[kvp.Value] = tabelleRowViewModel;
                    }
                }
            }

            if (_evdaniaObjekt.TabelleRunter != null)
            {
                foreach (var kvp in _evdaniaObjekt.TabelleRunter)
                {
                    if (lookup.ContainsKey(kvp.Value))
                    {
                        lookup[kvp.Value].SchaltpunktFallend = kvp.Key;
                    }
                }
            }
            
            foreach (var row in lookup.Values.OrderBy(r => r.Leistung))
            {
                TabelleRows.Add(row);
            }

            TabelleRows.CollectionChanged += TabelleRows_CollectionChanged;
            OnPropertyChanged(nameof(CopyToClipboardEnabled));
        }

        private void TabelleRows_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateTabelleFromRows();
            OnPropertyChanged(nameof(CopyToClipboardEnabled));
        }

        private void UpdateTabelleFromRows()
        {
            if (!HasTable)
            {
                return;
            }
            var tabelleTop = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            var tabelleBottom = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();

            foreach (var row in TabelleRows.OrderBy(r => r.Leistung))
            {
                tabelleTop.Add(new EvdaniaKeyValuePair<double, double>(row.SchaltpunktSteigend, row.Leistung));
                tabelleBottom.Add(new EvdaniaKeyValuePair<double, double>(row.SchaltpunktFallend, row.Leistung));
            }

            _isUpdatingTabelle = true;
            var name = $"{EvdaniaObjekt.GetDisplayName()} {EvdaniaObjekt.Name} {EvdaniaObjekt.GetDisplayName(nameof(PumpeDO.Tabelle))}";
            using (GetUserInteractionToken(name))
            {
                _evdaniaObjekt.Tabelle = tabelleTop;
                _evdaniaObjekt.TabelleRunter = tabelleBottom;
            }
            _isUpdatingTabelle = false;
        }

        private void TabelleRowPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            UpdateTabelleFromRows();
        }

        public bool CopyToClipboardEnabled => TabelleRows.Count > 0;

        public bool PasteFromClipboardEnabled 
        { 
            get 
            {
                try
                {
                    return !string.IsNullOrWhiteSpace(Clipboard.GetText());
                }
                catch
                {
                    return false;
                }
            }
        }

        public RelayCommand CopyToClipboardCommand => new(CopyToClipboard);

        private void CopyToClipboard()
        {
            var separator = $"{Delim}";
            try
            {
                if (TabelleRows.Count == 0)
                {
                    return;
                }

                var sb = new StringBuilder();

                foreach (var row in TabelleRows)
                {
                    var values = new List<string>
                    {
                        row.Leistung.ToString(CultureInfo.CurrentCulture),
                        row.SchaltpunktSteigend.ToString(CultureInfo.CurrentCulture)
                    };

                    if (!IsSpalte3Hidden)
                    {
                        values.Add(row.SchaltpunktFallend.ToString(CultureInfo.CurrentCulture));
                    }
                    sb.AppendLine(string.Join(separator, values));
                }
                Clipboard.SetText(sb.ToString());
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }

        public RelayCommand PasteFromClipboardCommand => new(ReadFromClipboard);

        private void ReadFromClipboard()
        {
            var clipboardData = ClipboardHelper.PrepareClipboardText();

            if (clipboardData.Length == 0)
            {
                return;
            }
            try
            {
                var list = new List<ClipboardData>();
                foreach (var data in clipboardData)
                {
                    if (data.Length == 0)
                    {
                        break; // last line is empty
                    }
                    var rows = data.Split(Delim);
                    var columnCount = GetNumberOfColumns(EvdaniaObjekt.Typ);
                    if (rows.Length != columnCount)
                    {
                        return;
                    }
                    var item = new ClipboardData();
                    if (rows.Length >= 2)
                    {
                        item.Value0 = double.Parse(rows[0]);
                        item.Value1 = double.Parse(rows[1]);
                    }

                    if (rows.Length > 2)
                    {
                        item.Value2 = double.Parse(rows[2]);
                    }
                    list.Add(item);
                }

                SetzeTabellenWerte(list);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(Properties.Resources.FehlerBeimSetzenAusZwischenablage);
                Evdania.IO.Logger.Log.Message(Properties.Resources.FehlerBeimSetzenAusZwischenablage + " " + ex.Message);
            }
        }

        private int GetNumberOfColumns(EPumpentyp typ)
        {
            if (typ == EPumpentyp.OnLineWasserstand || typ == EPumpentyp.OffLine)
            {
                return 3;
            }
            else
            {
                return 2;
            }
        }

        private void SetzeTabellenWerte(List<ClipboardData> list)
        {
            TabelleRows.CollectionChanged -= TabelleRows_CollectionChanged;
            TabelleRows.Clear();

            foreach (var data in list)
            {
                var row = new PumpeTabelleRowViewModel
                {
                    Leistung = data.Value0,
                    SchaltpunktSteigend = data.Value1,
                    SchaltpunktFallend = data.Value2 ?? data.Value1
                };
                TabelleRows.Add(row);
            }

            TabelleRows.CollectionChanged += TabelleRows_CollectionChanged;
            UpdateTabelleFromRows();
            OnPropertyChanged(nameof(CopyToClipboardEnabled));
        }

        /// <summary>
        /// Gibt an, ob die Pumpenstufen-Tabelle oder die Abschaltungs-Tabelle Fehler haben.
        /// </summary>
        public bool HasTableErrors => _evdaniaObjekt.ErrorList
                .Any(e => e.Value.Typ == ValidationType.Error && (e.Value.Property == nameof(PumpeDO.Tabelle) || e.Value.Property == nameof(PumpeDO.TabelleRunter)));

        /// <summary>
        /// Gibt an, ob die Pumpenstufen-Tabelle und die Abschaltungs-Tabelle Warnungen haben.
        /// </summary>
        public bool HasTableWarnings
        {
            get
            {
                if (HasTableErrors)
                    return false;
                return _evdaniaObjekt.ErrorList
                .Any(e => e.Value.Typ == ValidationType.Warning && (e.Value.Property == nameof(PumpeDO.Tabelle) || e.Value.Property == nameof(PumpeDO.TabelleRunter)));
            }
        }
        
        /// <summary>
        /// Gibt die aktuellen Fehlermeldungen für die Pumpenstufen-Tabelle und die Abschaltungs-Tabelle zurück.
        /// </summary>
        public string TableErrorMessages
        {
            get
            {
                var errors = _evdaniaObjekt.ErrorList
                    .Where(e => e.Value.Typ == ValidationType.Error && (e.Value.Property == nameof(PumpeDO.Tabelle) || e.Value.Property == nameof(PumpeDO.TabelleRunter)))
                    .Select(e => e.Value.Message)
                    .ToList();
                var warnings = _evdaniaObjekt.ErrorList
                    .Where(e => e.Value.Typ == ValidationType.Warning && (e.Value.Property == nameof(PumpeDO.Tabelle) || e.Value.Property == nameof(PumpeDO.TabelleRunter)))
                    .Select(e => e.Value.Message)
                    .ToList();
                errors.AddRange(warnings);
                return string.Join(Environment.NewLine, errors);
            }
        }
        
        /// <summary>
        /// Gibt den Steuerschacht zurück, ohne Steuerschacht den oberen Schacht
        /// </summary>
        private KnotenDO? SteuerschachtOderObererSchacht => EvdaniaObjekt.SteuerschachtRef ??
                                                               EvdaniaObjekt.SchachtObenRef;

        /// <summary>
        /// Gibt die Sichtbarkeit der Steuerschacht-Info zurück
        /// </summary>
        public Visibility SteuerschachtInfoVisibility => SteuerschachtOderObererSchacht == null
            ? Visibility.Hidden
            : Visibility.Visible;

        /// <summary>
        /// Gibt den ObereHoehe-Label-Text des Steuerschachts zurück
        /// </summary>
        public string ObereHoeheLabelText => SteuerschachtOderObererSchacht?.GetDisplayName(nameof(KnotenDO.ObereHoehe))
                                             ?? string.Empty;

        /// <summary>
        /// Gibt den Sohlhoehe-Label-Text des Steuerschachts zurück
        /// </summary>
        public string SohlhoeheLabelText => SteuerschachtOderObererSchacht?.GetDisplayName(nameof(KnotenDO.Sohlhoehe))
                                            ?? string.Empty;

        /// <summary>
        /// Gibt den ObereHoehe-Einheitstext des Steuerschachts zurück
        /// </summary>
        public string ObereHoeheUnitText => SteuerschachtOderObererSchacht?.GetUnit(nameof(KnotenDO.ObereHoehe))
                                            ?? string.Empty;

        /// <summary>
        /// Gibt den Sohlhoehe-Einheitstext des Steuerschachts zurück
        /// </summary>
        public string SohlhoeheUnitText => SteuerschachtOderObererSchacht?.GetUnit(nameof(KnotenDO.Sohlhoehe))
                                           ?? string.Empty;

        /// <summary>
        /// Gibt den ObereHoehe des Steuerschachts zurück
        /// </summary>
        public string ObereHoeheValueText
        {
            get
            {
                var schacht = SteuerschachtOderObererSchacht;
                if (schacht != null)
                {
                    var format = schacht.GetDoubleFormatString(nameof(KnotenDO.ObereHoehe));
                    return $"{schacht.ObereHoehe.ToString(format)}";
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Gibt den Sohlhoehe des Steuerschachts zurück
        /// </summary>
        public string SohlhoeheValueText
        {
            get
            {
                var schacht = SteuerschachtOderObererSchacht;
                if (schacht != null)
                {
                    var format = schacht.GetDoubleFormatString(nameof(KnotenDO.Sohlhoehe));
                    return $"{schacht.Sohlhoehe.ToString(format)}";
                }
                return string.Empty;
            }
        }

        protected override bool SetSchachtOben(string schachtOben)
        {
            SchachtOben = schachtOben;
            return true;
        }

        protected override bool SetSchachtUnten(string schachtUnten)
        {
            SchachtUnten = schachtUnten;
            return true;
        }

        /// <summary>
        /// Type of the pump
        /// </summary>
        public EPumpentyp Typ
        {
            get { return EvdaniaObjekt.Typ; }
            set
            {
                if (EvdaniaObjekt.Typ != value)
                {
                    NotifyPropertyChangeStarted(nameof(Typ));
                    EvdaniaObjekt.Typ = value;
                    OnPropertyChanged(nameof(Typ));
                    NotifyPropertyChangeFinished(nameof(Typ));
                }
            }
        }

        /// <summary>
        /// Name of the control shaft
        /// </summary>
        public string Steuerschacht
        {
            get { return EvdaniaObjekt.Steuerschacht; }
            set
            {
                if (EvdaniaObjekt.Steuerschacht != value)
                {
                    NotifyPropertyChangeStarted(nameof(Steuerschacht));
                    EvdaniaObjekt.Steuerschacht = value;
                    OnPropertyChanged(nameof(Steuerschacht));
                    NotifyPropertyChangeFinished(nameof(Steuerschacht));
                }
            }
        }

        /// <summary>
        /// Reference to the control shaft
        /// </summary>
        public KnotenDO SteuerschachtRef
        {
            get { return EvdaniaObjekt.SteuerschachtRef; }
            set
            {
                if (EvdaniaObjekt.SteuerschachtRef != value)
                {
                    NotifyPropertyChangeStarted(nameof(SteuerschachtRef));
                    EvdaniaObjekt.SteuerschachtRef = value;
                    OnPropertyChanged(nameof(SteuerschachtRef));
                    NotifyPropertyChangeFinished(nameof(SteuerschachtRef));
                }
            }
        }

        /// <summary>
        /// Einschalthöhe der Pumpe
        /// </summary>
        public double? Einschalthoehe
        {
            get { return EvdaniaObjekt.Einschalthoehe; }
            set
            {
                if (EvdaniaObjekt.Einschalthoehe != value)
                {
                    NotifyPropertyChangeStarted(nameof(Einschalthoehe));
                    EvdaniaObjekt.Einschalthoehe = value;
                    OnPropertyChanged(nameof(Einschalthoehe));
                    NotifyPropertyChangeFinished(nameof(Einschalthoehe));
                }
            }
        }

        /// <summary>
        /// Ausschalthöhe der Pumpe
        /// </summary>
        public double? Ausschalthoehe
        {
            get { return EvdaniaObjekt.Ausschalthoehe; }
            set
            {
                if (EvdaniaObjekt.Ausschalthoehe != value)
                {
                    NotifyPropertyChangeStarted(nameof(Ausschalthoehe));
                    EvdaniaObjekt.Ausschalthoehe = value;
                    OnPropertyChanged(nameof(Ausschalthoehe));
                    NotifyPropertyChangeFinished(nameof(Ausschalthoehe));
                }
            }
        }

        /// <summary>
        /// The initial state of the pump
        /// </summary>
        public bool Anfangsstatus
        {
            get { return EvdaniaObjekt.Anfangsstatus; }
            set
            {
                if (EvdaniaObjekt.Anfangsstatus != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangsstatus));
                    EvdaniaObjekt.Anfangsstatus = value;
                    OnPropertyChanged(nameof(Anfangsstatus));
                    NotifyPropertyChangeFinished(nameof(Anfangsstatus));
                }
            }
        }

        /// <summary>
        /// Tabelle of the pump
        /// </summary>
        public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle
        {
            get { return EvdaniaObjekt.Tabelle; }
            set
            {
                if (EvdaniaObjekt.Tabelle != value)
                {
                    NotifyPropertyChangeStarted(nameof(Tabelle));
                    EvdaniaObjekt.Tabelle = value;
                    OnPropertyChanged(nameof(Tabelle));
                    NotifyPropertyChangeFinished(nameof(Tabelle));
                }
            }
        }

        public string NameTabelle
        {
            get { return EvdaniaObjekt.NameTabelle; }
            set
            {
                if (EvdaniaObjekt.NameTabelle != value)
                {
                    NotifyPropertyChangeStarted(nameof(NameTabelle));
                    EvdaniaObjekt.NameTabelle = value;
                    OnPropertyChanged(nameof(NameTabelle));
                    NotifyPropertyChangeFinished(nameof(NameTabelle));
                }
            }
        }

        /// <summary>
        /// TabelleRunter of the pump
        /// </summary>
        public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> TabelleRunter
        {
            get { return EvdaniaObjekt.TabelleRunter; }
            set
            {
                if (EvdaniaObjekt.TabelleRunter != value)
                {
                    NotifyPropertyChangeStarted(nameof(TabelleRunter));
                    EvdaniaObjekt.TabelleRunter = value;
                    OnPropertyChanged(nameof(TabelleRunter));
                    NotifyPropertyChangeFinished(nameof(TabelleRunter));
                }
            }
        }

        public int TabelleRunterId 
        { 
            get { return EvdaniaObjekt.TabelleRunterId; }
            set 
            { 
                if (EvdaniaObjekt.TabelleRunterId != value) 
                { 
                    NotifyPropertyChangeStarted(nameof(TabelleRunterId));
                    EvdaniaObjekt.TabelleRunterId = value;
                    OnPropertyChanged(nameof(TabelleRunterId));
                    NotifyPropertyChangeFinished(nameof(TabelleRunterId));
                }
            }
        }

        /// <summary>
        /// Anfangsstufe der Pumpe
        /// </summary>
        public int Anfangsstufe
        {
            get { return EvdaniaObjekt.Anfangsstufe; }
            set
            {
                if (EvdaniaObjekt.Anfangsstufe != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangsstufe));
                    EvdaniaObjekt.Anfangsstufe = value;
                    OnPropertyChanged(nameof(Anfangsstufe));
                    NotifyPropertyChangeFinished(nameof(Anfangsstufe));
                }
            }
        }

        public long? GipsObjectExt_Handle
        {
            get { return EvdaniaObjekt.GipsObjectExt_Handle; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_Handle != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_Handle));
                    EvdaniaObjekt.GipsObjectExt_Handle = value;
                    OnPropertyChanged(nameof(GipsObjectExt_Handle));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_Handle));
                }
            }
        }

        public string GipsObjectExt_Configuration => EvdaniaObjekt.GipsObjectExt_Configuration;

        public bool GipsObjectExt_Redraw
        {
            get { return EvdaniaObjekt.GipsObjectExt_Redraw; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_Redraw != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_Redraw));
                    EvdaniaObjekt.GipsObjectExt_Redraw = value;
                    OnPropertyChanged(nameof(GipsObjectExt_Redraw));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_Redraw));
                }
            }
        }

        public int? GipsObjectExt_ConfigurationId
        {
            get { return EvdaniaObjekt.GipsObjectExt_ConfigurationId; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_ConfigurationId != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationId));
                    EvdaniaObjekt.GipsObjectExt_ConfigurationId = value;
                    OnPropertyChanged(nameof(GipsObjectExt_ConfigurationId));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationId));
                }
            }
        }

        public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
        {
            get { return EvdaniaObjekt.GipsObjectExt_ConfigurationObj; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_ConfigurationObj != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationObj));
                    EvdaniaObjekt.GipsObjectExt_ConfigurationObj = value;
                    OnPropertyChanged(nameof(GipsObjectExt_ConfigurationObj));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationObj));
                }
            }
        }

        public short? GipsObjectExt_ColorIndex
        {
            get { return EvdaniaObjekt.GipsObjectExt_ColorIndex; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_ColorIndex != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ColorIndex));
                    EvdaniaObjekt.GipsObjectExt_ColorIndex = value;
                    OnPropertyChanged(nameof(GipsObjectExt_ColorIndex));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ColorIndex));
                }
            }
        }

        public bool GipsObjectExt_ZusatzInfo
        {
            get { return EvdaniaObjekt.GipsObjectExt_ZusatzInfo; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo));
                    EvdaniaObjekt.GipsObjectExt_ZusatzInfo = value;
                    OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo));
                }
            }
        }

        public string GipsObjectExt_ZusatzInfo2
        {
            get { return EvdaniaObjekt.GipsObjectExt_ZusatzInfo2; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo2));
                    EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 = value;
                    OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo2));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo2));
                }
            }
        }

        public long? GipsObjectExt_LastHandle
        {
            get { return EvdaniaObjekt.GipsObjectExt_LastHandle; }
            set
            {
                if (EvdaniaObjekt.GipsObjectExt_LastHandle != value)
                {
                    NotifyPropertyChangeStarted(nameof(GipsObjectExt_LastHandle));
                    EvdaniaObjekt.GipsObjectExt_LastHandle = value;
                    OnPropertyChanged(nameof(GipsObjectExt_LastHandle));
                    NotifyPropertyChangeFinished(nameof(GipsObjectExt_LastHandle));
                }
            }
        }

        public string SchachtOben
        {
            get { return EvdaniaObjekt.SchachtOben; }
            set
            {
                if (EvdaniaObjekt.SchachtOben != value)
                {
                    NotifyPropertyChangeStarted(nameof(SchachtOben));
                    EvdaniaObjekt.SchachtOben = value;
                    OnPropertyChanged(nameof(SchachtOben));
                    NotifyPropertyChangeFinished(nameof(SchachtOben));
                }
            }
        }

        public KnotenDO SchachtObenRef
        {
            get { return EvdaniaObjekt.SchachtObenRef; }
            set
            {
                if (EvdaniaObjekt.SchachtObenRef != value)
                {
                    NotifyPropertyChangeStarted(nameof(SchachtObenRef));
                    EvdaniaObjekt.SchachtObenRef = value;
                    OnPropertyChanged(nameof(SchachtObenRef));
                    NotifyPropertyChangeFinished(nameof(SchachtObenRef));
                }
            }
        }

        public string SchachtUnten
        {
            get { return EvdaniaObjekt.SchachtUnten; }
            set
            {
                if (EvdaniaObjekt.SchachtUnten != value)
                {
                    NotifyPropertyChangeStarted(nameof(SchachtUnten));
                    EvdaniaObjekt.SchachtUnten = value;
                    OnPropertyChanged(nameof(SchachtUnten));
                    NotifyPropertyChangeFinished(nameof(SchachtUnten));
                }
            }
        }

        public KnotenDO SchachtUntenRef
        {
            get { return EvdaniaObjekt.SchachtUntenRef; }
            set
            {
                if (EvdaniaObjekt.SchachtUntenRef != value)
                {
                    NotifyPropertyChangeStarted(nameof(SchachtUntenRef));
                    EvdaniaObjekt.SchachtUntenRef = value;
                    OnPropertyChanged(nameof(SchachtUntenRef));
                    NotifyPropertyChangeFinished(nameof(SchachtUntenRef));
                }
            }
        }

        public double? Anfangsdurchfluss
        {
            get { return EvdaniaObjekt.Anfangsdurchfluss; }
            set
            {
                if (EvdaniaObjekt.Anfangsdurchfluss != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangsdurchfluss));
                    EvdaniaObjekt.Anfangsdurchfluss = value;
                    OnPropertyChanged(nameof(Anfangsdurchfluss));
                    NotifyPropertyChangeFinished(nameof(Anfangsdurchfluss));
                }
            }
        }

        public double DurchflussTrocken
        {
            get { return EvdaniaObjekt.DurchflussTrocken; }
            set
            {
                if (EvdaniaObjekt.DurchflussTrocken != value)
                {
                    NotifyPropertyChangeStarted(nameof(DurchflussTrocken));
                    EvdaniaObjekt.DurchflussTrocken = value;
                    OnPropertyChanged(nameof(DurchflussTrocken));
                    NotifyPropertyChangeFinished(nameof(DurchflussTrocken));
                }
            }
        }

        public double Anfangswasserstand
        {
            get { return EvdaniaObjekt.Anfangswasserstand; }
            set
            {
                if (EvdaniaObjekt.Anfangswasserstand != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangswasserstand));
                    EvdaniaObjekt.Anfangswasserstand = value;
                    OnPropertyChanged(nameof(Anfangswasserstand));
                    NotifyPropertyChangeFinished(nameof(Anfangswasserstand));
                }
            }
        }

        public double Anfangszustand
        {
            get { return EvdaniaObjekt.Anfangszustand; }
            set
            {
                if (EvdaniaObjekt.Anfangszustand != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangszustand));
                    EvdaniaObjekt.Anfangszustand = value;
                    OnPropertyChanged(nameof(Anfangszustand));
                    NotifyPropertyChangeFinished(nameof(Anfangszustand));
                }
            }
        }

        public double Anfangsvolumen
        {
            get { return EvdaniaObjekt.Anfangsvolumen; }
            set
            {
                if (EvdaniaObjekt.Anfangsvolumen != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangsvolumen));
                    EvdaniaObjekt.Anfangsvolumen = value;
                    OnPropertyChanged(nameof(Anfangsvolumen));
                    NotifyPropertyChangeFinished(nameof(Anfangsvolumen));
                }
            }
        }

        public bool Ereignisbilanzierung
        {
            get { return EvdaniaObjekt.Ereignisbilanzierung; }
            set
            {
                if (EvdaniaObjekt.Ereignisbilanzierung != value)
                {
                    NotifyPropertyChangeStarted(nameof(Ereignisbilanzierung));
                    EvdaniaObjekt.Ereignisbilanzierung = value;
                    OnPropertyChanged(nameof(Ereignisbilanzierung));
                    NotifyPropertyChangeFinished(nameof(Ereignisbilanzierung));
                }
            }
        }

        public double EreignisGrenzwertEnde
        {
            get { return EvdaniaObjekt.EreignisGrenzwertEnde; }
            set
            {
                if (EvdaniaObjekt.EreignisGrenzwertEnde != value)
                {
                    NotifyPropertyChangeStarted(nameof(EreignisGrenzwertEnde));
                    EvdaniaObjekt.EreignisGrenzwertEnde = value;
                    OnPropertyChanged(nameof(EreignisGrenzwertEnde));
                    NotifyPropertyChangeFinished(nameof(EreignisGrenzwertEnde));
                }
            }
        }

        public double EreignisGrenzwertAnfang
        {
            get { return EvdaniaObjekt.EreignisGrenzwertAnfang; }
            set
            {
                if (EvdaniaObjekt.EreignisGrenzwertAnfang != value)
                {
                    NotifyPropertyChangeStarted(nameof(EreignisGrenzwertAnfang));
                    EvdaniaObjekt.EreignisGrenzwertAnfang = value;
                    OnPropertyChanged(nameof(EreignisGrenzwertAnfang));
                    NotifyPropertyChangeFinished(nameof(EreignisGrenzwertAnfang));
                }
            }
        }

        public double EreignisTrenndauer
        {
            get { return EvdaniaObjekt.EreignisTrenndauer; }
            set
            {
                if (EvdaniaObjekt.EreignisTrenndauer != value)
                {
                    NotifyPropertyChangeStarted(nameof(EreignisTrenndauer));
                    EvdaniaObjekt.EreignisTrenndauer = value;
                    OnPropertyChanged(nameof(EreignisTrenndauer));
                    NotifyPropertyChangeFinished(nameof(EreignisTrenndauer));
                }
            }
        }

        public string Material
        {
            get { return EvdaniaObjekt.Material; }
            set
            {
                if (EvdaniaObjekt.Material != value)
                {
                    NotifyPropertyChangeStarted(nameof(Material));
                    EvdaniaObjekt.Material = value;
                    OnPropertyChanged(nameof(Material));
                    NotifyPropertyChangeFinished(nameof(Material));
                }
            }
        }

        public bool EreignisIndividuell
        {
            get { return EvdaniaObjekt.EreignisIndividuell; }
            set
            {
                if (EvdaniaObjekt.EreignisIndividuell != value)
                {
                    NotifyPropertyChangeStarted(nameof(EreignisIndividuell));
                    EvdaniaObjekt.EreignisIndividuell = value;
                    OnPropertyChanged(nameof(EreignisIndividuell));
                    NotifyPropertyChangeFinished(nameof(EreignisIndividuell));
                }
            }
        }

        public string Zusatztext1
        {
            get { return EvdaniaObjekt.Zusatztext1; }
            set
            {
                if (EvdaniaObjekt.Zusatztext1 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Zusatztext1));
                    EvdaniaObjekt.Zusatztext1 = value;
                    OnPropertyChanged(nameof(Zusatztext1));
                    NotifyPropertyChangeFinished(nameof(Zusatztext1));
                }
            }
        }

        public string Zusatztext2
        {
            get { return EvdaniaObjekt.Zusatztext2; }
            set
            {
                if (EvdaniaObjekt.Zusatztext2 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Zusatztext2));
                    EvdaniaObjekt.Zusatztext2 = value;
                    OnPropertyChanged(nameof(Zusatztext2));
                    NotifyPropertyChangeFinished(nameof(Zusatztext2));
                }
            }
        }

        public NetTopologySuite.Geometries.LineString Geometry
        {
            get { return EvdaniaObjekt.Geometry; }
            set
            {
                if (EvdaniaObjekt.Geometry != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometry));
                    EvdaniaObjekt.Geometry = value;
                    OnPropertyChanged(nameof(Geometry));
                    NotifyPropertyChangeFinished(nameof(Geometry));
                }
            }
        }

        public bool HasMessdaten => EvdaniaObjekt.HasMessdaten;

        public bool IstKnoten => EvdaniaObjekt.IstKnoten;

        public EPlanungsstatus Planungsstatus
        {
            get { return EvdaniaObjekt.Planungsstatus; }
            set
            {
                if (EvdaniaObjekt.Planungsstatus != value)
                {
                    NotifyPropertyChangeStarted(nameof(Planungsstatus));
                    EvdaniaObjekt.Planungsstatus = value;
                    OnPropertyChanged(nameof(Planungsstatus));
                    NotifyPropertyChangeFinished(nameof(Planungsstatus));
                }
            }
        }

        public int? Color
        {
            get { return EvdaniaObjekt.Color; }
            set
            {
                if (EvdaniaObjekt.Color != value)
                {
                    NotifyPropertyChangeStarted(nameof(Color));
                    EvdaniaObjekt.Color = value;
                    OnPropertyChanged(nameof(Color));
                    NotifyPropertyChangeFinished(nameof(Color));
                }
            }
        }

        public System.Drawing.Color? DisplayColor => EvdaniaObjekt.DisplayColor;

        public short? ColorIndex
        {
            get { return EvdaniaObjekt.ColorIndex; }
            set
            {
                if (EvdaniaObjekt.ColorIndex != value)
                {
                    NotifyPropertyChangeStarted(nameof(ColorIndex));
                    EvdaniaObjekt.ColorIndex = value;
                    OnPropertyChanged(nameof(ColorIndex));
                    NotifyPropertyChangeFinished(nameof(ColorIndex));
                }
            }
        }

        public bool Visible
        {
            get { return EvdaniaObjekt.Visible; }
            set
            {
                if (EvdaniaObjekt.Visible != value)
                {
                    NotifyPropertyChangeStarted(nameof(Visible));
                    EvdaniaObjekt.Visible = value;
                    OnPropertyChanged(nameof(Visible));
                    NotifyPropertyChangeFinished(nameof(Visible));
                }
            }
        }

        public string ColorLayerName
        {
            get { return EvdaniaObjekt.ColorLayerName; }
            set
            {
                if (EvdaniaObjekt.ColorLayerName != value)
                {
                    NotifyPropertyChangeStarted(nameof(ColorLayerName));
                    EvdaniaObjekt.ColorLayerName = value;
                    OnPropertyChanged(nameof(ColorLayerName));
                    NotifyPropertyChangeFinished(nameof(ColorLayerName));
                }
            }
        }

        public DateTime LastModified
        {
            get { return EvdaniaObjekt.LastModified; }
            set
            {
                if (EvdaniaObjekt.LastModified != value)
                {
                    NotifyPropertyChangeStarted(nameof(LastModified));
                    EvdaniaObjekt.LastModified = value;
                    OnPropertyChanged(nameof(LastModified));
                    NotifyPropertyChangeFinished(nameof(LastModified));
                }
            }
        }

        public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;

        public string Objektart => EvdaniaObjekt.Objektart;

        public AcceptPendingChangeHandler PendingChange
        {
            get { return EvdaniaObjekt.PendingChange; }
            set
            {
                if (EvdaniaObjekt.PendingChange != value)
                {
                    NotifyPropertyChangeStarted(nameof(PendingChange));
                    EvdaniaObjekt.PendingChange = value;
                    OnPropertyChanged(nameof(PendingChange));
                    NotifyPropertyChangeFinished(nameof(PendingChange));
                }
            }
        }

        private class ClipboardData
        {
            public double Value0 { get; set; }

            public double Value1 { get; set; }

            public double? Value2 { get; set; }
        }
    }
}
