namespace evdania.Gui.Wpf.ViewModels.Objects
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Media;
    using CommunityToolkit.Mvvm.ComponentModel;
    using CommunityToolkit.Mvvm.Input;
    using evdania.Gui.Wpf.Controls.Chart;
    using evdania.Gui.Wpf.Helpers;
    using Evdania.Basestructures;
    using Evdania.Business.Framework;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Extran.Simulation;
    using Evdania.Gui.Controls;
    using Syncfusion.UI.Xaml.Charts;
    using Syncfusion.Windows.Controls.Input;

    /// <summary>
    /// Gui viewmodel for Evdania.Extran.Data.DataObjects.MessdatenDO
    /// </summary>
    [GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal partial class MessdatenViewModel : ObjectsViewModelBase<MessdatenDO>
    {
        private MessdatenBindingList _liste;

        internal SfChart Chart { get; set; }

        internal Syncfusion.UI.Xaml.Grid.SfDataGrid Grid { get; set; }

        /// <inheritdoc />
        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.MessdatenDefinieren;

        [ObservableProperty]
        private int _numberDecimalDigits = 2;

        [ObservableProperty]
        private SolidColorBrush _interiorColor = new SolidColorBrush { Color = Colors.Black };

        [ObservableProperty]
        private string _headerName;

        [ObservableProperty]
        private bool _anzeigeFiltern;

        [ObservableProperty]
        private System.DateTime _filterVon;

        [ObservableProperty]
        private System.DateTime _filterBis;

        [ObservableProperty]
        private bool _schrittweiteStunde = true;

        [ObservableProperty]
        private bool _schrittweiteTag;

        [ObservableProperty]
        private bool _schrittweiteWoche;

        [ObservableProperty]
        private bool _schrittweiteMonat;

        [ObservableProperty]
        private bool _schrittweiteJahr;

        [ObservableProperty]
        private bool _isEnabledMessDatenSteuernElement;

        [ObservableProperty]
        private bool _visibleOnlineAnpassung;

        [ObservableProperty]
        private bool _isEnabledOnlineAnpassung;

        [ObservableProperty]
        private double _sliderMaximum;

        [ObservableProperty]
        private double _sliderMinimum;

        [ObservableProperty]
        private ObservableCollection<Items> _customLabelCollection = new ObservableCollection<Items>();

        /// <summary>
        /// Initializes a new instance of the <see cref="MessdatenViewModel" /> class.
        /// </summary>
        /// <param name="system">EvdaniaSystem</param>
        /// <param name="evdaniaObjekt">Evdania.Extran.Data.DataObjects.MessdatenDO</param>
        public MessdatenViewModel(EvdaniaSystem system, MessdatenDO evdaniaObjekt)
            : base(system, evdaniaObjekt)
        {
            InitOnlineAnpassung();
        }

        /// <inheritdoc />
        protected override void OnCustomActionsChanged()
        {
            base.OnCustomActionsChanged();

            if (null == EvdaniaObjekt.Datenreihe)
            {
                EvdaniaObjekt.Datenreihe = new List<EvdaniaKeyValuePair<System.DateTime, double?>>();
            }
        }

        /// <inheritdoc />
        public override void Init(IObjectDialogViewModelProperties properties)
        {
            base.Init(properties);
            properties.TextBoxNameWidth = 600;

            using (GetUserInteractionToken(evdania.Gui.Wpf.Properties.Resources.AutomatischeAenderungen))
            {
                Hoeheneinheit = ((ExtranSystem)_system).HoehenbezugssystemDisplay;
                InitTyp();
                Liste = new MessdatenBindingList(EvdaniaObjekt);
                var minDate = FilterVon = Liste.GetMinDate();
                Min = minDate;
                var maxDate = FilterBis = Liste.GetMaxDate();
                Max = maxDate;

                minDate = FilterBis;

                SliderEnd = SliderMaximum = minDate.ToOADate();

                minDate = FilterVon;

                SliderStart = SliderMinimum = minDate.ToOADate();

                OnPropertyChanged(nameof(HasDaten));
                SetOnlineAnpassung();
                UpdateClipboardStatus();
            }
        }

        private System.DateTime Max { get; set; }

        private System.DateTime Min { get; set; }

        /// <inheritdoc />
        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (e.PropertyName == nameof(EvdaniaObjekt.Typ))
            {
                InitTyp();
                OnPropertyChanged(nameof(CanPickElement));
                ResetOnlineAnpassungIfNotAllowed();
            }

            if (e.PropertyName == nameof(EvdaniaObjekt.Datenreihe))
            {
                RunInDispatcherIfRequired(() =>
                {
                    if (Liste != null)
                    {
                        Liste.UpdateDatenreihe();
                        var minDate = FilterVon = Liste.GetMinDate();
                        Min = minDate;
                        var maxDate = FilterBis = Liste.GetMaxDate();
                        Max = maxDate;
                        minDate = FilterBis;

                        SliderEnd = SliderMaximum = minDate.ToOADate();

                        minDate = FilterVon;

                        SliderStart = SliderMinimum = minDate.ToOADate();

                        OnPropertyChanged(nameof(HasDaten));
                    }
                });
            }
        }

        /// <inheritdoc />
        protected override void StartAssignment(string propertyName)
        {
            base.StartAssignment(propertyName);
            if (propertyName == "Element")
            {
                switch (EvdaniaObjekt.Typ)
                {
                    case EZeitreihe.Wasserstand:
                        CustomActions.StartAssignment<KnotenDO>(entity => EvdaniaObjekt.ElementRef = entity);
                        break;
                    case EZeitreihe.Durchfluss:
                        CustomActions.StartAssignment<KanteDO>(entity => EvdaniaObjekt.ElementRef = entity);
                        break;
                    case EZeitreihe.Zufluss:
                        break;
                    case EZeitreihe.Regenvorhersage:
                        break;
                    case EZeitreihe.Niederschlag:
                        break;
                    case EZeitreihe.Temperatur:
                        break;
                    case EZeitreihe.MesswerteSchieber:
                        CustomActions.StartAssignment<SchieberDO>(entity => EvdaniaObjekt.ElementRef = entity);
                        break;
                    case EZeitreihe.MesswerteWehr:
                        CustomActions.StartAssignment<WehrDO>(entity => EvdaniaObjekt.ElementRef = entity);
                        break;
                    default:
                        throw new System.ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether can pick Element
        /// </summary>
        public bool CanPickElement => EvdaniaObjekt.Typ == EZeitreihe.Wasserstand ||
                                      EvdaniaObjekt.Typ == EZeitreihe.Durchfluss ||
                                      EvdaniaObjekt.Typ == EZeitreihe.MesswerteWehr ||
                                      EvdaniaObjekt.Typ == EZeitreihe.MesswerteSchieber;

        /// <summary>
        /// Gets or sets the Liste
        /// </summary>
        public MessdatenBindingList Liste
        {
            get => _liste;

            set
            {
                if (_liste != null)
                {
                    _liste.ItemChanged -= ListeOnItemChanged;
                }

                if (_liste != value)
                {
                    _liste = value;

                    _liste.ItemChanged += ListeOnItemChanged;

                    OnPropertyChanged(nameof(Liste));
                    OnPropertyChanged(nameof(IsEnabledUmwandlung));
                }
            }
        }

        private void ListeOnItemChanged(object sender, System.EventArgs e)
        {
            using (GetUserInteractionToken(evdania.Gui.Wpf.Properties.Resources.Messdaten + " " + evdania.Gui.Wpf.Properties.Resources.Zeitreihe))
            {
                EvdaniaObjekt.NotifyPropertyChanged(nameof(EvdaniaObjekt.Datenreihe));
            }
        }

        /// <inheritdoc />
        public override void Cleanup()
        {
            base.Cleanup();

            if (Liste != null)
            {
                Liste.ItemChanged -= ListeOnItemChanged;
            }
        }

        /// <summary>
        /// Gets a value indicating whether is enabled Umwandlung
        /// </summary>
        public bool IsEnabledUmwandlung => HasDaten && EvdaniaObjekt.Typ != EZeitreihe.Niederschlag;

        /// <summary>
        /// Gets a value indicating whether HasDaten
        /// </summary>
        public bool HasDaten => Liste?.Count > 0;

        private string Hoeheneinheit { get; set; }

        /// <summary>
        /// Gets the VonColor
        /// </summary>
        public SolidColorBrush VonColor => new SolidColorBrush(Colors.DarkRed);

        /// <summary>
        /// Gets the BisColor
        /// </summary>
        public SolidColorBrush BisColor => new SolidColorBrush(Colors.DarkGreen);

        /// <summary>
        /// Init Typ
        /// </summary>
        private void InitTyp()
        {
            System.Windows.Media.Color brush = Colors.Black;
            switch (EvdaniaObjekt.Typ)
            {
                case EZeitreihe.Zufluss:
                    HeaderName = evdania.Gui.Wpf.Properties.ResourceRegen.ZuflussWert;
                    NumberDecimalDigits = 2;
                    brush = Colors.Green;
                    IsEnabledMessDatenSteuernElement = false;
                    break;
                case EZeitreihe.Durchfluss:
                    HeaderName = evdania.Gui.Wpf.Properties.ResourceRegen.DurchflussWert;
                    NumberDecimalDigits = 4;
                    brush = Colors.LightGreen;
                    IsEnabledMessDatenSteuernElement = true;
                    break;
                case EZeitreihe.Wasserstand:
                    HeaderName = evdania.Gui.Wpf.Properties.ResourceRegen.WasserstandWert;
                    NumberDecimalDigits = 2;
                    brush = Colors.Blue;
                    IsEnabledMessDatenSteuernElement = false;
                    break;
                case EZeitreihe.Niederschlag:
                    HeaderName = evdania.Gui.Wpf.Properties.ResourceRegen.RegenreiheWert;
                    NumberDecimalDigits = 2;
                    brush = Colors.Red;
                    IsEnabledMessDatenSteuernElement = false;
                    break;
                case EZeitreihe.Regenvorhersage:
                    HeaderName = evdania.Gui.Wpf.Properties.ResourceRegen.RegenvorhersageWert;
                    NumberDecimalDigits = 2;
                    brush = Colors.Red;
                    IsEnabledMessDatenSteuernElement = false;
                    break;
                case EZeitreihe.Temperatur:
                    HeaderName = evdania.Gui.Wpf.Properties.ResourceRegen.TemperaturWert;
                    NumberDecimalDigits = 1;
                    brush = Colors.DarkTurquoise;
                    IsEnabledMessDatenSteuernElement = false;
                    break;
                case EZeitreihe.MesswerteWehr:
                    HeaderName = string.Format(evdania.Gui.Wpf.Properties.ResourceRegen.SteuerungHoeheAbsolutEinheit, Hoeheneinheit);
                    NumberDecimalDigits = 1;
                    brush = Colors.DarkMagenta;
                    IsEnabledMessDatenSteuernElement = true;
                    break;
                case EZeitreihe.MesswerteSchieber:
                    HeaderName = string.Format(evdania.Gui.Wpf.Properties.ResourceRegen.SteuerungHoeheRelativEinheit, Hoeheneinheit);
                    NumberDecimalDigits = 1;
                    brush = Colors.DarkOliveGreen;
                    IsEnabledMessDatenSteuernElement = true;
                    break;
            }

            InteriorColor = new SolidColorBrush(brush);

            SetOnlineAnpassung();
        }

        /// <summary>
        /// Initialisiert OnlineAnpassung
        /// </summary>
        public void InitOnlineAnpassung()
        {
            if (HelperClassBase.He8Beltario())
            {
                VisibleOnlineAnpassung = true;
            }

            SetOnlineAnpassung();
        }

        /// <summary>
        /// Setzt das Feld IsEnabledOnlineAnpassung.
        /// </summary>
        public void SetOnlineAnpassung()
        {
            if (!VisibleOnlineAnpassung)
            {
                return;
            }

            IsEnabledOnlineAnpassung = EvdaniaObjekt.Typ == EZeitreihe.Wasserstand || EvdaniaObjekt.Typ == EZeitreihe.Durchfluss;
        }

        private void ResetOnlineAnpassungIfNotAllowed()
        {
            SetOnlineAnpassung();
            if (VisibleOnlineAnpassung && !IsEnabledOnlineAnpassung && EvdaniaObjekt.OnlineAnpassung)
            {
                EvdaniaObjekt.OnlineAnpassung = false;
            }
        }

        private double _sliderStart;

        public double SliderStart
        {
            get => _sliderStart;

            set
            {
                if (_sliderStart != value)
                {
                    _sliderStart = value;
                    OnPropertyChanged();
                    FilterVon = System.DateTime.FromOADate(SliderStart);
                    SetFilter();
                }
            }
        }

        private double _sliderEnd;

        public double SliderEnd
        {
            get => _sliderEnd;

            set
            {
                if (_sliderEnd != value)
                {
                    _sliderEnd = value;
                    OnPropertyChanged();
                    FilterBis = System.DateTime.FromOADate(SliderEnd);
                    SetFilter();
                }
            }
        }

        [RelayCommand]
        private void Setzen()
        {
            var filterBis = FilterBis;
            SliderStart = FilterVon.ToOADate();
            SliderEnd = filterBis.ToOADate();

            SetFilter();
        }

        /// <summary>
        /// Sets the Filter
        /// </summary>
        public void SetFilter()
        {
            if (SliderStart == 0 || SliderEnd == 0)
            {
                return;
            }

            FilterVon = System.DateTime.FromOADate(SliderStart);
            FilterBis = System.DateTime.FromOADate(SliderEnd);
            var filterBis = FilterBis + TimeSpan.FromSeconds(1);

            Liste?.SetFilter(FilterVon, filterBis);
        }

        [RelayCommand]
        private void IncreaseTime()
        {
            var bis = System.DateTime.FromOADate(SliderEnd) + GetOffseTimeSpan();
            var von = System.DateTime.FromOADate(SliderStart) + GetOffseTimeSpan();

            if (bis > Max)
            {
                return;
            }

            SliderStart = von.ToOADate();
            SliderEnd = bis.ToOADate();
        }

        [RelayCommand]
        private void DecreaseTime()
        {
            var bis = System.DateTime.FromOADate(SliderEnd) - GetOffseTimeSpan();
            var von = System.DateTime.FromOADate(SliderStart) - GetOffseTimeSpan();

            if (von < Min)
            {
                return;
            }

            SliderStart = von.ToOADate();

            SliderEnd = bis.ToOADate();
        }

        private TimeSpan GetOffseTimeSpan()
        {
            var timeSpan = new TimeSpan(0, 0, 0);
            if (SchrittweiteStunde)
            {
                return new TimeSpan(1, 0, 0);
            }

            if (SchrittweiteTag)
            {
                return new TimeSpan(1, 0, 0, 0);
            }

            if (SchrittweiteWoche)
            {
                return new TimeSpan(7, 0, 0, 0);
            }

            if (SchrittweiteMonat)
            {
                return new TimeSpan(30, 0, 0, 0);
            }

            if (SchrittweiteJahr)
            {
                return new TimeSpan(365, 0, 0, 0);
            }

            return timeSpan;
        }

        [RelayCommand]
        private void Sortieren()
        {
            using (GetUserInteractionToken(evdania.Gui.Wpf.Properties.Resources.Messdaten + " " + evdania.Gui.Wpf.Properties.Resources.Sortieren))
            {
                DoSort();
                EvdaniaObjekt?.NotifyPropertyChanged(nameof(EvdaniaObjekt.Datenreihe));
            }
        }

        private void DoSort()
        {
            EvdaniaObjekt?.Datenreihe.Sort((a, b) => a.Key.CompareTo(b.Key));
            EvdaniaObjekt?.AktualisiereGrenzen();

            Max = EvdaniaObjekt.Regenende;
            Min = EvdaniaObjekt.Regenbeginn;
            SliderMaximum = EvdaniaObjekt.Regenende.ToOADate();
            SliderMinimum = EvdaniaObjekt.Regenbeginn.ToOADate();

            Liste?.UpdateDatenreihe();
        }

        [RelayCommand]
        private void Einfuegen()
        {
            using (GetUserInteractionToken(evdania.Gui.Wpf.Properties.Resources.Messdaten + " " + evdania.Gui.Wpf.Properties.Resources.Einfuegen))
            {
                Liste.InsertNew();
                EvdaniaObjekt.NotifyPropertyChanged(nameof(EvdaniaObjekt.Datenreihe));
            }
        }

        [RelayCommand]
        private void Anfuegen()
        {
            using (GetUserInteractionToken(evdania.Gui.Wpf.Properties.Resources.Messdaten + " " + evdania.Gui.Wpf.Properties.Resources.Anfuegen))
            {
                Liste.AppendNew();
                DoSort();

                EvdaniaObjekt.NotifyPropertyChanged(nameof(EvdaniaObjekt.Datenreihe));

                Grid.ScrollInView(new Syncfusion.UI.Xaml.ScrollAxis.RowColumnIndex(Grid.View.Records.Count, 1));
            }
        }

        [RelayCommand]
        private void Loeschen()
        {
            if (Grid.SelectedItems.Count <= 0)
            {
                return;
            }

            using (GetUserInteractionToken(evdania.Gui.Wpf.Properties.Resources.Messdaten + " " + evdania.Gui.Wpf.Properties.Resources.Loeschen))
            {
                var selectedItems = new HashSet<EvdaniaKeyValuePair<System.DateTime, double?>>(Grid.SelectedItems.Cast<EvdaniaKeyValuePair<System.DateTime, double?>>());

                Liste.RemoveValues(selectedItems);
                EvdaniaObjekt.NotifyPropertyChanged(nameof(EvdaniaObjekt.Datenreihe));
            }
        }

        [RelayCommand]
        private void Umwandlung()
        {
            using (GetUserInteractionToken(evdania.Gui.Wpf.Properties.Resources.Messdaten + " " + evdania.Gui.Wpf.Properties.Resources.Umwandlung))
            {
                EditorManager.MessdatenUmwandlung(EvdaniaObjekt);
                DoSort();
                EvdaniaObjekt.NotifyPropertyChanged(nameof(EvdaniaObjekt.Datenreihe));
            }
        }

        /// <summary>
        /// Kopiert die Grafik
        /// </summary>
        [RelayCommand]
        public void GrafikKopieren()
        {
            Util.ChartHelper.GrafikKopieren(Chart);
        }

        [RelayCommand]
        private void Kopieren()
        {
            Liste.SaveToClipboard(evdania.Gui.Wpf.Properties.ResourceRegen.Zeitpunkt, HeaderName);
            UpdateClipboardStatus();
        }

        [RelayCommand(CanExecute = nameof(CanAusZwischenablage))]
        private void AusZwischenablage()
        {
            using (GetUserInteractionToken(evdania.Gui.Wpf.Properties.Resources.Messdaten + " " + evdania.Gui.Wpf.Properties.Resources.EinfuegenAusZwischenablage))
            {
                var isRain = EvdaniaObjekt.Typ == EZeitreihe.Wasserstand || EvdaniaObjekt.Typ == EZeitreihe.Durchfluss;

                Liste.InsertFromClipboard(isRain);
                DoSort();
                EvdaniaObjekt.NotifyPropertyChanged(nameof(EvdaniaObjekt.Datenreihe));
            }
        }

        private bool CanAusZwischenablage()
        {
            return System.Windows.Clipboard.ContainsText();
        }

        public void UpdateClipboardStatus()
        {
            AusZwischenablageCommand.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// Gets or sets the Element
        /// </summary>
        public string Element
        {
            get => EvdaniaObjekt.Element;

            set
            {
                if (EvdaniaObjekt.Element != value)
                {
                    NotifyPropertyChangeStarted(nameof(Element));
                    EvdaniaObjekt.Element = value;
                    OnPropertyChanged(nameof(Element));
                    NotifyPropertyChangeFinished(nameof(Element));
                }
            }
        }

        /// <summary>
        /// Gets or sets the ElementRef
        /// </summary>
        public ElementDO ElementRef
        {
            get => EvdaniaObjekt.ElementRef;

            set
            {
                if (!ReferenceEquals(EvdaniaObjekt.ElementRef, value))
                {
                    NotifyPropertyChangeStarted(nameof(ElementRef));
                    EvdaniaObjekt.ElementRef = value;
                    OnPropertyChanged(nameof(ElementRef));
                    NotifyPropertyChangeFinished(nameof(ElementRef));
                }
            }
        }

        /// <summary>
        /// Gets or sets the OffsetZeit
        /// </summary>
        public long OffsetZeit
        {
            get => EvdaniaObjekt.OffsetZeit;

            set
            {
                if (EvdaniaObjekt.OffsetZeit != value)
                {
                    NotifyPropertyChangeStarted(nameof(OffsetZeit));
                    EvdaniaObjekt.OffsetZeit = value;
                    OnPropertyChanged(nameof(OffsetZeit));
                    NotifyPropertyChangeFinished(nameof(OffsetZeit));
                }
            }
        }

        /// <summary>
        /// Gets or sets the OffsetMessdaten
        /// </summary>
        public double OffsetMessdaten
        {
            get => EvdaniaObjekt.OffsetMessdaten;

            set
            {
                if (EvdaniaObjekt.OffsetMessdaten != value)
                {
                    NotifyPropertyChangeStarted(nameof(OffsetMessdaten));
                    EvdaniaObjekt.OffsetMessdaten = value;
                    OnPropertyChanged(nameof(OffsetMessdaten));
                    NotifyPropertyChangeFinished(nameof(OffsetMessdaten));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether OnlineAnpassung
        /// </summary>
        public bool OnlineAnpassung
        {
            get => EvdaniaObjekt.OnlineAnpassung;

            set
            {
                if (EvdaniaObjekt.OnlineAnpassung != value)
                {
                    NotifyPropertyChangeStarted(nameof(OnlineAnpassung));
                    EvdaniaObjekt.OnlineAnpassung = value;
                    OnPropertyChanged(nameof(OnlineAnpassung));
                    NotifyPropertyChangeFinished(nameof(OnlineAnpassung));
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether MessdatenSteuernElement
        /// </summary>
        public bool MessdatenSteuernElement
        {
            get => EvdaniaObjekt.MessdatenSteuernElement;

            set
            {
                if (EvdaniaObjekt.MessdatenSteuernElement != value)
                {
                    NotifyPropertyChangeStarted(nameof(MessdatenSteuernElement));
                    EvdaniaObjekt.MessdatenSteuernElement = value;
                    OnPropertyChanged(nameof(MessdatenSteuernElement));
                    NotifyPropertyChangeFinished(nameof(MessdatenSteuernElement));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Daten
        /// </summary>
        public byte[] Daten
        {
            get => EvdaniaObjekt.Daten;

            set
            {
                if (EvdaniaObjekt.Daten != value)
                {
                    NotifyPropertyChangeStarted(nameof(Daten));
                    EvdaniaObjekt.Daten = value;
                    OnPropertyChanged(nameof(Daten));
                    NotifyPropertyChangeFinished(nameof(Daten));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Datenreihe
        /// </summary>
        public List<EvdaniaKeyValuePair<System.DateTime, double?>> Datenreihe
        {
            get => EvdaniaObjekt.Datenreihe;

            set
            {
                if (EvdaniaObjekt.Datenreihe != value)
                {
                    NotifyPropertyChangeStarted(nameof(Datenreihe));
                    EvdaniaObjekt.Datenreihe = value;
                    OnPropertyChanged(nameof(Datenreihe));
                    NotifyPropertyChangeFinished(nameof(Datenreihe));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Regenbeginn
        /// </summary>
        public System.DateTime Regenbeginn
        {
            get => EvdaniaObjekt.Regenbeginn;

            set
            {
                if (EvdaniaObjekt.Regenbeginn != value)
                {
                    NotifyPropertyChangeStarted(nameof(Regenbeginn));
                    EvdaniaObjekt.Regenbeginn = value;
                    OnPropertyChanged(nameof(Regenbeginn));
                    NotifyPropertyChangeFinished(nameof(Regenbeginn));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Regenende
        /// </summary>
        public System.DateTime Regenende
        {
            get => EvdaniaObjekt.Regenende;

            set
            {
                if (EvdaniaObjekt.Regenende != value)
                {
                    NotifyPropertyChangeStarted(nameof(Regenende));
                    EvdaniaObjekt.Regenende = value;
                    OnPropertyChanged(nameof(Regenende));
                    NotifyPropertyChangeFinished(nameof(Regenende));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Intervallbreite
        /// </summary>
        public int Intervallbreite
        {
            get => EvdaniaObjekt.Intervallbreite;

            set
            {
                if (EvdaniaObjekt.Intervallbreite != value)
                {
                    NotifyPropertyChangeStarted(nameof(Intervallbreite));
                    EvdaniaObjekt.Intervallbreite = value;
                    OnPropertyChanged(nameof(Intervallbreite));
                    NotifyPropertyChangeFinished(nameof(Intervallbreite));
                }
            }
        }

        /// <summary>
        /// Gets or sets the Typ
        /// </summary>
        public EZeitreihe Typ
        {
            get => EvdaniaObjekt.Typ;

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
        /// Gets or sets the Color
        /// </summary>
        public int? Color
        {
            get => EvdaniaObjekt.Color;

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

        /// <summary>
        /// Gets the DisplayColor
        /// </summary>
        public System.Drawing.Color? DisplayColor => EvdaniaObjekt.DisplayColor;

        /// <summary>
        /// Gets or sets the ColorIndex
        /// </summary>
        public short? ColorIndex
        {
            get => EvdaniaObjekt.ColorIndex;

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

        /// <summary>
        /// Gets or sets a value indicating whether Visible
        /// </summary>
        public bool Visible
        {
            get => EvdaniaObjekt.Visible;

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

        /// <summary>
        /// Gets or sets the ColorLayerName
        /// </summary>
        public string ColorLayerName
        {
            get => EvdaniaObjekt.ColorLayerName;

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

        /// <summary>
        /// Gets or sets the LastModified
        /// </summary>
        public System.DateTime LastModified
        {
            get => EvdaniaObjekt.LastModified;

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

        /// <summary>
        /// Gets the StateModelDB
        /// </summary>
        public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;

        /// <summary>
        /// Gets the Objektart
        /// </summary>
        public string Objektart => EvdaniaObjekt.Objektart;

        /// <summary>
        /// Gets or sets the PendingChange
        /// </summary>
        public AcceptPendingChangeHandler PendingChange
        {
            get => EvdaniaObjekt.PendingChange;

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
    }
}
