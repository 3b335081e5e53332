using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Data;
using CommunityToolkit.Mvvm.Input;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    [GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal class RegenschreiberViewModel : ObjectsViewModelBase<RegenschreiberDO>
    {
        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.RegenschreiberDefinieren;

        public string LabelEingetragenBeiFlaechen =>
            string.Format(Properties.Resources.EingetragenBeiFlaechen, EingetragenBeiFlaechen.View.Cast<object>().Count());

        public string LabelEingetragenBeiAussengebieten =>
            string.Format(Properties.Resources.EingetragenBeiAussengebieten, EingetragenBeiAussengebieten.View.Cast<object>().Count());

        public RelayCommand ZuordnungLoeschenCommand { get; private set;  }

        private void ZuordnungLoeschen()
        {
            var selectedFlaechenObj = SelectedFlaechen.OfType<FlaecheDO>().ToList();
            if (selectedFlaechenObj.Any())
            {
                using var token = GetUserInteractionToken(Properties.Resources.RegenschreiberZuordnungenVonEinzelflaechenLoeschen);
                foreach (var flaeche in selectedFlaechenObj)
                {
                    flaeche.RegenschreiberRef = null;
                }
            }
        }

        public CollectionViewSource EingetragenBeiFlaechen { get; } = new CollectionViewSource();

        public CollectionViewSource EingetragenBeiAussengebieten { get; } = new CollectionViewSource();

        public ObservableCollection<object> SelectedFlaechen { get; set; } = new ObservableCollection<object>();

        public RegenschreiberViewModel(EvdaniaSystem system, RegenschreiberDO evdaniaObjekt)
            : base(system, evdaniaObjekt)
        {
            ZuordnungLoeschenCommand = new RelayCommand(
                ZuordnungLoeschen,
                () => SelectedFlaechen != null && SelectedFlaechen.Any());

            SelectedFlaechen.CollectionChanged += SelectedFlaechen_CollectionChanged;
            if (_evdaniaObjekt != null)
            {
                EingetragenBeiFlaechen.Source = evdaniaObjekt.ListRefs;
                EingetragenBeiFlaechen.Filter += (_, args) => args.Accepted = args.Item is FlaecheDO;
                EingetragenBeiAussengebieten.Source = evdaniaObjekt.ListRefs;
                EingetragenBeiAussengebieten.Filter += (_, args) => args.Accepted = args.Item is AussengebietDO;
            }
        }

        protected override void OnCustomActionsChanged()
        {
            base.OnCustomActionsChanged();
            EvdaniaObjekt.InitStatistik();
        }

        private void SelectedFlaechen_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ZuordnungLoeschenCommand.NotifyCanExecuteChanged();
        }

        public override void Cleanup()
        {
            base.Cleanup();
            using var token = GetUserInteractionToken(Properties.Resources.FehlendeRegenschreiberZuordnungenAutomatischErstellen);
            HystemParametersatzDO.CheckRegenschreiberZuordnung(_system);
        }

        #region Auto-generated properties
        public long? GipsObjectExt_Handle
        {
            get => EvdaniaObjekt.GipsObjectExt_Handle;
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
            get => EvdaniaObjekt.GipsObjectExt_Redraw;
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
            get => EvdaniaObjekt.GipsObjectExt_ConfigurationId;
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
            get => EvdaniaObjekt.GipsObjectExt_ConfigurationObj;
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
            get => EvdaniaObjekt.GipsObjectExt_ColorIndex;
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
            get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo;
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
            get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo2;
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
            get => EvdaniaObjekt.GipsObjectExt_LastHandle;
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

        public short Nummer
        {
            get => EvdaniaObjekt.Nummer;
            set
            {
                if (EvdaniaObjekt.Nummer != value)
                {
                    NotifyPropertyChangeStarted(nameof(Nummer));
                    EvdaniaObjekt.Nummer = value;
                    OnPropertyChanged(nameof(Nummer));
                    NotifyPropertyChangeFinished(nameof(Nummer));
                }
            }
        }

        public double FlaecheGesamt
        {
            get => EvdaniaObjekt.FlaecheGesamt;
            set
            {
                if (EvdaniaObjekt.FlaecheGesamt != value)
                {
                    NotifyPropertyChangeStarted(nameof(FlaecheGesamt));
                    EvdaniaObjekt.FlaecheGesamt = value;
                    OnPropertyChanged(nameof(FlaecheGesamt));
                    NotifyPropertyChangeFinished(nameof(FlaecheGesamt));
                }
            }
        }

        public double FlaecheDurchlaessig
        {
            get => EvdaniaObjekt.FlaecheDurchlaessig;
            set
            {
                if (EvdaniaObjekt.FlaecheDurchlaessig != value)
                {
                    NotifyPropertyChangeStarted(nameof(FlaecheDurchlaessig));
                    EvdaniaObjekt.FlaecheDurchlaessig = value;
                    OnPropertyChanged(nameof(FlaecheDurchlaessig));
                    NotifyPropertyChangeFinished(nameof(FlaecheDurchlaessig));
                }
            }
        }

        public double FlaecheUndurchlaessig
        {
            get => EvdaniaObjekt.FlaecheUndurchlaessig;
            set
            {
                if (EvdaniaObjekt.FlaecheUndurchlaessig != value)
                {
                    NotifyPropertyChangeStarted(nameof(FlaecheUndurchlaessig));
                    EvdaniaObjekt.FlaecheUndurchlaessig = value;
                    OnPropertyChanged(nameof(FlaecheUndurchlaessig));
                    NotifyPropertyChangeFinished(nameof(FlaecheUndurchlaessig));
                }
            }
        }

        public double AbflussGesamt
        {
            get => EvdaniaObjekt.AbflussGesamt;
            set
            {
                if (EvdaniaObjekt.AbflussGesamt != value)
                {
                    NotifyPropertyChangeStarted(nameof(AbflussGesamt));
                    EvdaniaObjekt.AbflussGesamt = value;
                    OnPropertyChanged(nameof(AbflussGesamt));
                    NotifyPropertyChangeFinished(nameof(AbflussGesamt));
                }
            }
        }

        public double AbflussDurchlaessig
        {
            get => EvdaniaObjekt.AbflussDurchlaessig;
            set
            {
                if (EvdaniaObjekt.AbflussDurchlaessig != value)
                {
                    NotifyPropertyChangeStarted(nameof(AbflussDurchlaessig));
                    EvdaniaObjekt.AbflussDurchlaessig = value;
                    OnPropertyChanged(nameof(AbflussDurchlaessig));
                    NotifyPropertyChangeFinished(nameof(AbflussDurchlaessig));
                }
            }
        }

        public double AbflussUndurchlaessig
        {
            get => EvdaniaObjekt.AbflussUndurchlaessig;
            set
            {
                if (EvdaniaObjekt.AbflussUndurchlaessig != value)
                {
                    NotifyPropertyChangeStarted(nameof(AbflussUndurchlaessig));
                    EvdaniaObjekt.AbflussUndurchlaessig = value;
                    OnPropertyChanged(nameof(AbflussUndurchlaessig));
                    NotifyPropertyChangeFinished(nameof(AbflussUndurchlaessig));
                }
            }
        }

        public double Regensumme
        {
            get => EvdaniaObjekt.Regensumme;
            set
            {
                if (EvdaniaObjekt.Regensumme != value)
                {
                    NotifyPropertyChangeStarted(nameof(Regensumme));
                    EvdaniaObjekt.Regensumme = value;
                    OnPropertyChanged(nameof(Regensumme));
                    NotifyPropertyChangeFinished(nameof(Regensumme));
                }
            }
        }

        public DateTime RegenBeginn
        {
            get => EvdaniaObjekt.RegenBeginn;
            set
            {
                if (EvdaniaObjekt.RegenBeginn != value)
                {
                    NotifyPropertyChangeStarted(nameof(RegenBeginn));
                    EvdaniaObjekt.RegenBeginn = value;
                    OnPropertyChanged(nameof(RegenBeginn));
                    NotifyPropertyChangeFinished(nameof(RegenBeginn));
                }
            }
        }

        public DateTime RegenEnde
        {
            get => EvdaniaObjekt.RegenEnde;
            set
            {
                if (EvdaniaObjekt.RegenEnde != value)
                {
                    NotifyPropertyChangeStarted(nameof(RegenEnde));
                    EvdaniaObjekt.RegenEnde = value;
                    OnPropertyChanged(nameof(RegenEnde));
                    NotifyPropertyChangeFinished(nameof(RegenEnde));
                }
            }
        }

        public string Station
        {
            get => EvdaniaObjekt.Station;
            set
            {
                if (EvdaniaObjekt.Station != value)
                {
                    NotifyPropertyChangeStarted(nameof(Station));
                    EvdaniaObjekt.Station = value;
                    OnPropertyChanged(nameof(Station));
                    NotifyPropertyChangeFinished(nameof(Station));
                }
            }
        }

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

        public List<EvdaniaKeyValuePair<DateTime, double?>> Niederschlag
        {
            get => EvdaniaObjekt.Niederschlag;
            set
            {
                if (EvdaniaObjekt.Niederschlag != value)
                {
                    NotifyPropertyChangeStarted(nameof(Niederschlag));
                    EvdaniaObjekt.Niederschlag = value;
                    OnPropertyChanged(nameof(Niederschlag));
                    NotifyPropertyChangeFinished(nameof(Niederschlag));
                }
            }
        }

        public int AnzahlHaltungen
        {
            get => EvdaniaObjekt.AnzahlHaltungen;
            set
            {
                if (EvdaniaObjekt.AnzahlHaltungen != value)
                {
                    NotifyPropertyChangeStarted(nameof(AnzahlHaltungen));
                    EvdaniaObjekt.AnzahlHaltungen = value;
                    OnPropertyChanged(nameof(AnzahlHaltungen));
                    NotifyPropertyChangeFinished(nameof(AnzahlHaltungen));
                }
            }
        }

        public short InterneNummer
        {
            get => EvdaniaObjekt.InterneNummer;
            set
            {
                if (EvdaniaObjekt.InterneNummer != value)
                {
                    NotifyPropertyChangeStarted(nameof(InterneNummer));
                    EvdaniaObjekt.InterneNummer = value;
                    OnPropertyChanged(nameof(InterneNummer));
                    NotifyPropertyChangeFinished(nameof(InterneNummer));
                }
            }
        }

        public double? ZKoordinate
        {
            get => EvdaniaObjekt.ZKoordinate;
            set
            {
                if (EvdaniaObjekt.ZKoordinate != value)
                {
                    NotifyPropertyChangeStarted(nameof(ZKoordinate));
                    EvdaniaObjekt.ZKoordinate = value;
                    OnPropertyChanged(nameof(ZKoordinate));
                    NotifyPropertyChangeFinished(nameof(ZKoordinate));
                }
            }
        }

        public double AbflussAussengebiete
        {
            get => EvdaniaObjekt.AbflussAussengebiete;
            set
            {
                if (EvdaniaObjekt.AbflussAussengebiete != value)
                {
                    NotifyPropertyChangeStarted(nameof(AbflussAussengebiete));
                    EvdaniaObjekt.AbflussAussengebiete = value;
                    OnPropertyChanged(nameof(AbflussAussengebiete));
                    NotifyPropertyChangeFinished(nameof(AbflussAussengebiete));
                }
            }
        }

        public double FlaecheAussengebiete
        {
            get => EvdaniaObjekt.FlaecheAussengebiete;
            set
            {
                if (EvdaniaObjekt.FlaecheAussengebiete != value)
                {
                    NotifyPropertyChangeStarted(nameof(FlaecheAussengebiete));
                    EvdaniaObjekt.FlaecheAussengebiete = value;
                    OnPropertyChanged(nameof(FlaecheAussengebiete));
                    NotifyPropertyChangeFinished(nameof(FlaecheAussengebiete));
                }
            }
        }

        public NetTopologySuite.Geometries.Point Geometry
        {
            get => EvdaniaObjekt.Geometry;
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

        /// <summary>
        /// X-Koordinate
        /// </summary>
        public double? XKoordinate
        {
            get => EvdaniaObjekt.XKoordinate;
            set
            {
                if (EvdaniaObjekt.XKoordinate != value)
                {
                    NotifyPropertyChangeStarted(nameof(XKoordinate));
                    EvdaniaObjekt.XKoordinate = value;
                    OnPropertyChanged(nameof(XKoordinate));
                    NotifyPropertyChangeFinished(nameof(XKoordinate));
                }
            }
        }

        /// <summary>
        /// Y-Koordinate
        /// </summary>
        public double? YKoordinate
        {
            get => EvdaniaObjekt.YKoordinate;
            set
            {
                if (EvdaniaObjekt.YKoordinate != value)
                {
                    NotifyPropertyChangeStarted(nameof(YKoordinate));
                    EvdaniaObjekt.YKoordinate = value;
                    OnPropertyChanged(nameof(YKoordinate));
                    NotifyPropertyChangeFinished(nameof(YKoordinate));
                }
            }
        }

        public int AnzahlHaltungenTemp
        {
            get => EvdaniaObjekt.AnzahlHaltungenTemp;
            set
            {
                if (EvdaniaObjekt.AnzahlHaltungenTemp != value)
                {
                    NotifyPropertyChangeStarted(nameof(AnzahlHaltungenTemp));
                    EvdaniaObjekt.AnzahlHaltungenTemp = value;
                    OnPropertyChanged(nameof(AnzahlHaltungenTemp));
                    NotifyPropertyChangeFinished(nameof(AnzahlHaltungenTemp));
                }
            }
        }

        public double FlaecheGesamtTemp
        {
            get => EvdaniaObjekt.FlaecheGesamtTemp;
            set
            {
                if (EvdaniaObjekt.FlaecheGesamtTemp != value)
                {
                    NotifyPropertyChangeStarted(nameof(FlaecheGesamtTemp));
                    EvdaniaObjekt.FlaecheGesamtTemp = value;
                    OnPropertyChanged(nameof(FlaecheGesamtTemp));
                    NotifyPropertyChangeFinished(nameof(FlaecheGesamtTemp));
                }
            }
        }

        public double FlaecheUndurchlaessigTemp
        {
            get => EvdaniaObjekt.FlaecheUndurchlaessigTemp;
            set
            {
                if (EvdaniaObjekt.FlaecheUndurchlaessigTemp != value)
                {
                    NotifyPropertyChangeStarted(nameof(FlaecheUndurchlaessigTemp));
                    EvdaniaObjekt.FlaecheUndurchlaessigTemp = value;
                    OnPropertyChanged(nameof(FlaecheUndurchlaessigTemp));
                    NotifyPropertyChangeFinished(nameof(FlaecheUndurchlaessigTemp));
                }
            }
        }

        public double FlaecheDurchlaessigTemp
        {
            get => EvdaniaObjekt.FlaecheDurchlaessigTemp;
            set
            {
                if (EvdaniaObjekt.FlaecheDurchlaessigTemp != value)
                {
                    NotifyPropertyChangeStarted(nameof(FlaecheDurchlaessigTemp));
                    EvdaniaObjekt.FlaecheDurchlaessigTemp = value;
                    OnPropertyChanged(nameof(FlaecheDurchlaessigTemp));
                    NotifyPropertyChangeFinished(nameof(FlaecheDurchlaessigTemp));
                }
            }
        }

        public double FlaecheAussengebieteTemp
        {
            get => EvdaniaObjekt.FlaecheAussengebieteTemp;
            set
            {
                if (EvdaniaObjekt.FlaecheAussengebieteTemp != value)
                {
                    NotifyPropertyChangeStarted(nameof(FlaecheAussengebieteTemp));
                    EvdaniaObjekt.FlaecheAussengebieteTemp = value;
                    OnPropertyChanged(nameof(FlaecheAussengebieteTemp));
                    NotifyPropertyChangeFinished(nameof(FlaecheAussengebieteTemp));
                }
            }
        }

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

        public System.Drawing.Color? DisplayColor => EvdaniaObjekt.DisplayColor;

        /// <summary>
        /// EntryIndex in Colormap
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
        /// Sichtbarkeit Objekt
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
        /// Name des Layers fuer die Objektfarbe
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
        /// Letztes Aenderungsdatum
        /// </summary>
        public DateTime LastModified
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

        /// <summary reference="ExtranWeb" language="German">
        /// StateModelDB gibt den Databasestatus eines Business-Objektes zurueck.
        /// </summary>
        /// <summary reference="ExtranWeb">
        /// StateModelDB: Gets the database state of a business object.
        /// </summary>
        public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;

        public string Objektart => EvdaniaObjekt.Objektart;

        /// <summary>
        /// PendingChange fragt, ob das Objekt geaendert werden darf,
        /// beziehungsweise gibt ein Ereignis fuer andere Objekte aus,
        /// die nicht uebergeben wurden.
        ///
        /// Diese Objekte koennen dann mit AcceptChange() antworten,
        /// ob dieses Objekt geaendert werden darf (RecordState auf Was),
        /// oder ob das bereits durch ein anderes Objekt gemacht wird (RecordState auf blank).
        ///
        /// Ist der Endstatus RecordState nach der Event-Behandlung nicht initial, wird der Status-Aenderungsvorgang nicht durchgefuehrt.
        ///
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
        #endregion
    }
}
