using System;
using System.Windows;
using System.CodeDom.Compiler;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace evdania.Gui.Wpf.ViewModels.Objects;

[GeneratedCodeAttribute("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class StoffgroesseViewModel : ObjectsViewModelBase<StoffgroesseDO>
{
    public StoffgroesseViewModel(EvdaniaSystem system, StoffgroesseDO evdaniaObjekt)
    : base (system,evdaniaObjekt)
    {
    }

    public override string HelpId => EvdaniaHelpTopicId_HystemExtran.StoffgroessenDefinieren;

        /// <summary>
        /// Eigenschaft ViewModel Gesamtabflussmasse
        /// </summary>
        public double Gesamtabflussmasse
        {
            get => EvdaniaObjekt.Gesamtabflussmasse;
            set
            {
                if (EvdaniaObjekt.Gesamtabflussmasse != value)
                {
                    NotifyPropertyChangeStarted("Gesamtabflussmasse");
                    EvdaniaObjekt.Gesamtabflussmasse = value;
                    OnPropertyChanged("Gesamtabflussmasse");
                    NotifyPropertyChangeFinished("Gesamtabflussmasse");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Index
        /// </summary>
        public int Index
        {
            get => EvdaniaObjekt.Index;
            set
            {
                if (EvdaniaObjekt.Index != value)
                {
                    NotifyPropertyChangeStarted("Index");
                    EvdaniaObjekt.Index = value;
                    OnPropertyChanged("Index");
                    NotifyPropertyChangeFinished("Index");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Regenwasserkonzentration
        /// </summary>
        public double Regenwasserkonzentration
        {
            get => EvdaniaObjekt.Regenwasserkonzentration;
            set
            {
                if (EvdaniaObjekt.Regenwasserkonzentration != value)
                {
                    NotifyPropertyChangeStarted("Regenwasserkonzentration");
                    EvdaniaObjekt.Regenwasserkonzentration = value;
                    OnPropertyChanged("Regenwasserkonzentration");
                    NotifyPropertyChangeFinished("Regenwasserkonzentration");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Trockenwetterkonzentration
        /// </summary>
        public double Trockenwetterkonzentration
        {
            get => EvdaniaObjekt.Trockenwetterkonzentration;
            set
            {
                if (EvdaniaObjekt.Trockenwetterkonzentration != value)
                {
                    NotifyPropertyChangeStarted("Trockenwetterkonzentration");
                    EvdaniaObjekt.Trockenwetterkonzentration = value;
                    OnPropertyChanged("Trockenwetterkonzentration");
                    NotifyPropertyChangeFinished("Trockenwetterkonzentration");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel FrachtrateZeitschritt
        /// </summary>
        public double FrachtrateZeitschritt
        {
            get => EvdaniaObjekt.FrachtrateZeitschritt;
            set
            {
                if (EvdaniaObjekt.FrachtrateZeitschritt != value)
                {
                    NotifyPropertyChangeStarted("FrachtrateZeitschritt");
                    EvdaniaObjekt.FrachtrateZeitschritt = value;
                    OnPropertyChanged("FrachtrateZeitschritt");
                    NotifyPropertyChangeFinished("FrachtrateZeitschritt");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Grundwasserkonzentration
        /// </summary>
        public double Grundwasserkonzentration
        {
            get => EvdaniaObjekt.Grundwasserkonzentration;
            set
            {
                if (EvdaniaObjekt.Grundwasserkonzentration != value)
                {
                    NotifyPropertyChangeStarted("Grundwasserkonzentration");
                    EvdaniaObjekt.Grundwasserkonzentration = value;
                    OnPropertyChanged("Grundwasserkonzentration");
                    NotifyPropertyChangeFinished("Grundwasserkonzentration");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Abklingfaktor
        /// </summary>
        public double Abklingfaktor
        {
            get => EvdaniaObjekt.Abklingfaktor;
            set
            {
                if (EvdaniaObjekt.Abklingfaktor != value)
                {
                    NotifyPropertyChangeStarted("Abklingfaktor");
                    EvdaniaObjekt.Abklingfaktor = value;
                    OnPropertyChanged("Abklingfaktor");
                    NotifyPropertyChangeFinished("Abklingfaktor");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Oberflaechenabflussmasse
        /// </summary>
        public double Oberflaechenabflussmasse
        {
            get => EvdaniaObjekt.Oberflaechenabflussmasse;
            set
            {
                if (EvdaniaObjekt.Oberflaechenabflussmasse != value)
                {
                    NotifyPropertyChangeStarted("Oberflaechenabflussmasse");
                    EvdaniaObjekt.Oberflaechenabflussmasse = value;
                    OnPropertyChanged("Oberflaechenabflussmasse");
                    NotifyPropertyChangeFinished("Oberflaechenabflussmasse");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Anfangsmasse
        /// </summary>
        public double Anfangsmasse
        {
            get => EvdaniaObjekt.Anfangsmasse;
            set
            {
                if (EvdaniaObjekt.Anfangsmasse != value)
                {
                    NotifyPropertyChangeStarted("Anfangsmasse");
                    EvdaniaObjekt.Anfangsmasse = value;
                    OnPropertyChanged("Anfangsmasse");
                    NotifyPropertyChangeFinished("Anfangsmasse");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Trockenwetterzuflussmasse
        /// </summary>
        public double Trockenwetterzuflussmasse
        {
            get => EvdaniaObjekt.Trockenwetterzuflussmasse;
            set
            {
                if (EvdaniaObjekt.Trockenwetterzuflussmasse != value)
                {
                    NotifyPropertyChangeStarted("Trockenwetterzuflussmasse");
                    EvdaniaObjekt.Trockenwetterzuflussmasse = value;
                    OnPropertyChanged("Trockenwetterzuflussmasse");
                    NotifyPropertyChangeFinished("Trockenwetterzuflussmasse");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Massenfehler
        /// </summary>
        public double Massenfehler
        {
            get => EvdaniaObjekt.Massenfehler;
            set
            {
                if (EvdaniaObjekt.Massenfehler != value)
                {
                    NotifyPropertyChangeStarted("Massenfehler");
                    EvdaniaObjekt.Massenfehler = value;
                    OnPropertyChanged("Massenfehler");
                    NotifyPropertyChangeFinished("Massenfehler");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Restmasse
        /// </summary>
        public double Restmasse
        {
            get => EvdaniaObjekt.Restmasse;
            set
            {
                if (EvdaniaObjekt.Restmasse != value)
                {
                    NotifyPropertyChangeStarted("Restmasse");
                    EvdaniaObjekt.Restmasse = value;
                    OnPropertyChanged("Restmasse");
                    NotifyPropertyChangeFinished("Restmasse");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel SchmutzfrachtpotenzialStart
        /// </summary>
        public double SchmutzfrachtpotenzialStart
        {
            get => EvdaniaObjekt.SchmutzfrachtpotenzialStart;
            set
            {
                if (EvdaniaObjekt.SchmutzfrachtpotenzialStart != value)
                {
                    NotifyPropertyChangeStarted("SchmutzfrachtpotenzialStart");
                    EvdaniaObjekt.SchmutzfrachtpotenzialStart = value;
                    OnPropertyChanged("SchmutzfrachtpotenzialStart");
                    NotifyPropertyChangeFinished("SchmutzfrachtpotenzialStart");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel SchmutzfrachtpotenzialMax
        /// </summary>
        public double SchmutzfrachtpotenzialMax
        {
            get => EvdaniaObjekt.SchmutzfrachtpotenzialMax;
            set
            {
                if (EvdaniaObjekt.SchmutzfrachtpotenzialMax != value)
                {
                    NotifyPropertyChangeStarted("SchmutzfrachtpotenzialMax");
                    EvdaniaObjekt.SchmutzfrachtpotenzialMax = value;
                    OnPropertyChanged("SchmutzfrachtpotenzialMax");
                    NotifyPropertyChangeFinished("SchmutzfrachtpotenzialMax");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Akkumulationsrate
        /// </summary>
        public double Akkumulationsrate
        {
            get => EvdaniaObjekt.Akkumulationsrate;
            set
            {
                if (EvdaniaObjekt.Akkumulationsrate != value)
                {
                    NotifyPropertyChangeStarted("Akkumulationsrate");
                    EvdaniaObjekt.Akkumulationsrate = value;
                    OnPropertyChanged("Akkumulationsrate");
                    NotifyPropertyChangeFinished("Akkumulationsrate");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Abtragsrate
        /// </summary>
        public double Abtragsrate
        {
            get => EvdaniaObjekt.Abtragsrate;
            set
            {
                if (EvdaniaObjekt.Abtragsrate != value)
                {
                    NotifyPropertyChangeStarted("Abtragsrate");
                    EvdaniaObjekt.Abtragsrate = value;
                    OnPropertyChanged("Abtragsrate");
                    NotifyPropertyChangeFinished("Abtragsrate");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Ueberstaumasse
        /// </summary>
        public double Ueberstaumasse
        {
            get => EvdaniaObjekt.Ueberstaumasse;
            set
            {
                if (EvdaniaObjekt.Ueberstaumasse != value)
                {
                    NotifyPropertyChangeStarted("Ueberstaumasse");
                    EvdaniaObjekt.Ueberstaumasse = value;
                    OnPropertyChanged("Ueberstaumasse");
                    NotifyPropertyChangeFinished("Ueberstaumasse");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Absetzwirkung
        /// </summary>
        public EAbsetzwirkung Absetzwirkung
        {
            get => EvdaniaObjekt.Absetzwirkung;
            set
            {
                if (EvdaniaObjekt.Absetzwirkung != value)
                {
                    NotifyPropertyChangeStarted("Absetzwirkung");
                    EvdaniaObjekt.Absetzwirkung = value;
                    OnPropertyChanged("Absetzwirkung");
                    NotifyPropertyChangeFinished("Absetzwirkung");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel IstMischungsverhaeltnisStoffgroesse
        /// </summary>
        public bool IstMischungsverhaeltnisStoffgroesse
        {
            get => EvdaniaObjekt.IstMischungsverhaeltnisStoffgroesse;
            set
            {
                if (EvdaniaObjekt.IstMischungsverhaeltnisStoffgroesse != value)
                {
                    NotifyPropertyChangeStarted("IstMischungsverhaeltnisStoffgroesse");
                    EvdaniaObjekt.IstMischungsverhaeltnisStoffgroesse = value;
                    OnPropertyChanged("IstMischungsverhaeltnisStoffgroesse");
                    NotifyPropertyChangeFinished("IstMischungsverhaeltnisStoffgroesse");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel FrachtZurueckgehalten
        /// </summary>
        public double FrachtZurueckgehalten
        {
            get => EvdaniaObjekt.FrachtZurueckgehalten;
            set
            {
                if (EvdaniaObjekt.FrachtZurueckgehalten != value)
                {
                    NotifyPropertyChangeStarted("FrachtZurueckgehalten");
                    EvdaniaObjekt.FrachtZurueckgehalten = value;
                    OnPropertyChanged("FrachtZurueckgehalten");
                    NotifyPropertyChangeFinished("FrachtZurueckgehalten");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Color
        /// </summary>
        public System.Int32? Color
        {
            get => EvdaniaObjekt.Color;
            set
            {
                if (EvdaniaObjekt.Color != value)
                {
                    NotifyPropertyChangeStarted("Color");
                    EvdaniaObjekt.Color = value;
                    OnPropertyChanged("Color");
                    NotifyPropertyChangeFinished("Color");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel DisplayColor
        /// </summary>
        public System.Drawing.Color? DisplayColor
        {
            get => EvdaniaObjekt.DisplayColor;
        }

        /// <summary>
        /// Eigenschaft ViewModel ColorIndex
        /// </summary>
        public System.Int16? ColorIndex
        {
            get => EvdaniaObjekt.ColorIndex;
            set
            {
                if (EvdaniaObjekt.ColorIndex != value)
                {
                    NotifyPropertyChangeStarted("ColorIndex");
                    EvdaniaObjekt.ColorIndex = value;
                    OnPropertyChanged("ColorIndex");
                    NotifyPropertyChangeFinished("ColorIndex");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel Visible
        /// </summary>
        public System.Boolean Visible
        {
            get => EvdaniaObjekt.Visible;
            set
            {
                if (EvdaniaObjekt.Visible != value)
                {
                    NotifyPropertyChangeStarted("Visible");
                    EvdaniaObjekt.Visible = value;
                    OnPropertyChanged("Visible");
                    NotifyPropertyChangeFinished("Visible");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel ColorLayerName
        /// </summary>
        public System.String ColorLayerName
        {
            get => EvdaniaObjekt.ColorLayerName;
            set
            {
                if (EvdaniaObjekt.ColorLayerName != value)
                {
                    NotifyPropertyChangeStarted("ColorLayerName");
                    EvdaniaObjekt.ColorLayerName = value;
                    OnPropertyChanged("ColorLayerName");
                    NotifyPropertyChangeFinished("ColorLayerName");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel LastModified
        /// </summary>
        public System.DateTime LastModified
        {
            get => EvdaniaObjekt.LastModified;
            set
            {
                if (EvdaniaObjekt.LastModified != value)
                {
                    NotifyPropertyChangeStarted("LastModified");
                    EvdaniaObjekt.LastModified = value;
                    OnPropertyChanged("LastModified");
                    NotifyPropertyChangeFinished("LastModified");
                }
            }
        }

        /// <summary>
        /// Eigenschaft ViewModel StateModelDB
        /// </summary>
        public BaseEntity.ERecordState StateModelDB
        {
            get => EvdaniaObjekt.StateModelDB;
        }

        /// <summary>
        /// Eigenschaft ViewModel Objektart
        /// </summary>
        public String Objektart
        {
            get => EvdaniaObjekt.Objektart;
        }

        /// <summary>
        /// Eigenschaft ViewModel PendingChange
        /// </summary>
        public AcceptPendingChangeHandler PendingChange
        {
            get => EvdaniaObjekt.PendingChange;
            set
            {
                if (EvdaniaObjekt.PendingChange != value)
                {
                    NotifyPropertyChangeStarted("PendingChange");
                    EvdaniaObjekt.PendingChange = value;
                    OnPropertyChanged("PendingChange");
                    NotifyPropertyChangeFinished("PendingChange");
                }
            }
        }
}
