using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;
using System.Windows.Controls;
using EvdaniaSystem = Evdania.Business.Framework.EvdaniaSystem;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    [System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal class DetailgebietViewModel : ObjectsViewModelBase<DetailgebietDO>
    {
        public DetailgebietViewModel(EvdaniaSystem system, DetailgebietDO evdaniaObjekt)
            : base(system, evdaniaObjekt)
        {
        }

        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.DetailgebietDefinieren;

        public double GewuenschteZellgroesse
        {
            get => this.EvdaniaObjekt.GewuenschteZellgroesse;
            set
            {
                if (this.EvdaniaObjekt.GewuenschteZellgroesse != value)
                {
                    this.NotifyPropertyChangeStarted("GewuenschteZellgroesse");

                    // Change data object property.
                    this.EvdaniaObjekt.GewuenschteZellgroesse = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("GewuenschteZellgroesse");

                    this.NotifyPropertyChangeFinished("GewuenschteZellgroesse");
                }
            }
        }

        public double Generalisierungslaenge
        {
            get => this.EvdaniaObjekt.Generalisierungslaenge;
            set
            {
                if (this.EvdaniaObjekt.Generalisierungslaenge != value)
                {
                    this.NotifyPropertyChangeStarted("Generalisierungslaenge");

                    // Change data object property.
                    this.EvdaniaObjekt.Generalisierungslaenge = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("Generalisierungslaenge");

                    this.NotifyPropertyChangeFinished("Generalisierungslaenge");
                }
            }
        }

        public double AbstandStuetzpunkte
        {
            get => this.EvdaniaObjekt.AbstandStuetzpunkte;
            set
            {
                if (this.EvdaniaObjekt.AbstandStuetzpunkte != value)
                {
                    this.NotifyPropertyChangeStarted("AbstandStuetzpunkte");

                    // Change data object property.
                    this.EvdaniaObjekt.AbstandStuetzpunkte = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("AbstandStuetzpunkte");

                    this.NotifyPropertyChangeFinished("AbstandStuetzpunkte");
                }
            }
        }

        public MultiPolygon Geometry
        {
            get => this.EvdaniaObjekt.Geometry;
            set
            {
                if (this.EvdaniaObjekt.Geometry != value)
                {
                    this.NotifyPropertyChangeStarted("Geometry");

                    // Change data object property.
                    this.EvdaniaObjekt.Geometry = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("Geometry");

                    this.NotifyPropertyChangeFinished("Geometry");
                }
            }
        }

        public int? Color
        {
            get => this.EvdaniaObjekt.Color;
            set
            {
                if (this.EvdaniaObjekt.Color != value)
                {
                    this.NotifyPropertyChangeStarted("Color");

                    // Change data object property.
                    this.EvdaniaObjekt.Color = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("Color");

                    this.NotifyPropertyChangeFinished("Color");
                }
            }
        }

        public System.Drawing.Color? DisplayColor
        {
            get => this.EvdaniaObjekt.DisplayColor;
        }

        public short? ColorIndex
        {
            get => this.EvdaniaObjekt.ColorIndex;
            set
            {
                if (this.EvdaniaObjekt.ColorIndex != value)
                {
                    this.NotifyPropertyChangeStarted("ColorIndex");

                    // Change data object property.
                    this.EvdaniaObjekt.ColorIndex = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("ColorIndex");

                    this.NotifyPropertyChangeFinished("ColorIndex");
                }
            }
        }

        public bool Visible
        {
            get => this.EvdaniaObjekt.Visible;
            set
            {
                if (this.EvdaniaObjekt.Visible != value)
                {
                    this.NotifyPropertyChangeStarted("Visible");

                    // Change data object property.
                    this.EvdaniaObjekt.Visible = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("Visible");

                    this.NotifyPropertyChangeFinished("Visible");
                }
            }
        }

        public string? ColorLayerName
        {
            get => this.EvdaniaObjekt.ColorLayerName;
            set
            {
                if (this.EvdaniaObjekt.ColorLayerName != value)
                {
                    this.NotifyPropertyChangeStarted("ColorLayerName");

                    // Change data object property.
                    this.EvdaniaObjekt.ColorLayerName = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("ColorLayerName");

                    this.NotifyPropertyChangeFinished("ColorLayerName");
                }
            }
        }

        public DateTime LastModified
        {
            get => this.EvdaniaObjekt.LastModified;
            set
            {
                if (this.EvdaniaObjekt.LastModified != value)
                {
                    this.NotifyPropertyChangeStarted("LastModified");

                    // Change data object property.
                    this.EvdaniaObjekt.LastModified = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("LastModified");

                    this.NotifyPropertyChangeFinished("LastModified");
                }
            }
        }

        public Evdania.Business.Framework.BaseEntity.ERecordState StateModelDB
        {
            get => this.EvdaniaObjekt.StateModelDB;
        }

        public string Objektart
        {
            get => this.EvdaniaObjekt.Objektart;
        }

        public Evdania.Business.Framework.AcceptPendingChangeHandler PendingChange
        {
            get => this.EvdaniaObjekt.PendingChange;
            set
            {
                if (this.EvdaniaObjekt.PendingChange != value)
                {
                    this.NotifyPropertyChangeStarted("PendingChange");

                    // Change data object property.
                    this.EvdaniaObjekt.PendingChange = value;

                    // Notify View of the value change.
                    this.OnPropertyChanged("PendingChange");

                    this.NotifyPropertyChangeFinished("PendingChange");
                }
            }
        }
    }
}
