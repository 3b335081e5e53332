using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using System.CodeDom.Compiler;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    [GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal class Modellgrenze2DViewModel : ObjectsViewModelBase<Modellgrenze2DDO>
    {
        public Modellgrenze2DViewModel(EvdaniaSystem system, Modellgrenze2DDO evdaniaObjekt)
            : base(system, evdaniaObjekt)
        {
        }
        public override string HelpId => Evdania.Gui.Controls.EvdaniaHelpTopicId_FogPro.Modellgrenze2DDefinieren;


        // EvdaniaObjekt.Segmentklasse
        public System.String? Segmentklasse
        {
            get
            {
                return this.EvdaniaObjekt.Segmentklasse;
            }
            set
            {
                if (this.EvdaniaObjekt.Segmentklasse != value)
                {
                    this.NotifyPropertyChangeStarted("Segmentklasse");
                    this.EvdaniaObjekt.Segmentklasse = value;
                    this.OnPropertyChanged("Segmentklasse");
                    this.NotifyPropertyChangeFinished("Segmentklasse");
                }
            }
        }

        // EvdaniaObjekt.SegmentklasseRef
        public Evdania.Extran.Data.DataObjects.SegmentklasseDO? SegmentklasseRef
        {
            get
            {
                return this.EvdaniaObjekt.SegmentklasseRef;
            }
            set
            {
                if (!object.ReferenceEquals(this.EvdaniaObjekt.SegmentklasseRef, value))
                {
                    this.NotifyPropertyChangeStarted("SegmentklasseRef");
                    this.EvdaniaObjekt.SegmentklasseRef = value;
                    this.OnPropertyChanged("SegmentklasseRef");
                    this.NotifyPropertyChangeFinished("SegmentklasseRef");
                }
            }
        }

        // EvdaniaObjekt.Geometry
        public NetTopologySuite.Geometries.MultiPolygon Geometry
        {
            get
            {
                return this.EvdaniaObjekt.Geometry;
            }
            set
            {
                if (this.EvdaniaObjekt.Geometry != value)
                {
                    this.NotifyPropertyChangeStarted("Geometry");
                    this.EvdaniaObjekt.Geometry = value;
                    this.OnPropertyChanged("Geometry");
                    this.NotifyPropertyChangeFinished("Geometry");
                }
            }
        }

        // EvdaniaObjekt.Color
        public System.Int32? Color
        {
            get
            {
                return this.EvdaniaObjekt.Color;
            }
            set
            {
                if (this.EvdaniaObjekt.Color != value)
                {
                    this.NotifyPropertyChangeStarted("Color");
                    this.EvdaniaObjekt.Color = value;
                    this.OnPropertyChanged("Color");
                    this.NotifyPropertyChangeFinished("Color");
                }
            }
        }

        // EvdaniaObjekt.DisplayColor
        public System.Nullable<System.Drawing.Color> DisplayColor
        {
            get
            {
                return this.EvdaniaObjekt.DisplayColor;
            }
        }

        // EvdaniaObjekt.ColorIndex
        public System.Int16? ColorIndex
        {
            get
            {
                return this.EvdaniaObjekt.ColorIndex;
            }
            set
            {
                if (this.EvdaniaObjekt.ColorIndex != value)
                {
                    this.NotifyPropertyChangeStarted("ColorIndex");
                    this.EvdaniaObjekt.ColorIndex = value;
                    this.OnPropertyChanged("ColorIndex");
                    this.NotifyPropertyChangeFinished("ColorIndex");
                }
            }
        }

        // EvdaniaObjekt.Visible
        public System.Boolean Visible
        {
            get
            {
                return this.EvdaniaObjekt.Visible;
            }
            set
            {
                if (this.EvdaniaObjekt.Visible != value)
                {
                    this.NotifyPropertyChangeStarted("Visible");
                    this.EvdaniaObjekt.Visible = value;
                    this.OnPropertyChanged("Visible");
                    this.NotifyPropertyChangeFinished("Visible");
                }
            }
        }

        // EvdaniaObjekt.ColorLayerName
        public System.String ColorLayerName
        {
            get
            {
                return this.EvdaniaObjekt.ColorLayerName;
            }
            set
            {
                if (this.EvdaniaObjekt.ColorLayerName != value)
                {
                    this.NotifyPropertyChangeStarted("ColorLayerName");
                    this.EvdaniaObjekt.ColorLayerName = value;
                    this.OnPropertyChanged("ColorLayerName");
                    this.NotifyPropertyChangeFinished("ColorLayerName");
                }
            }
        }

        // EvdaniaObjekt.LastModified
        public System.DateTime LastModified
        {
            get
            {
                return this.EvdaniaObjekt.LastModified;
            }
            set
            {
                if (this.EvdaniaObjekt.LastModified != value)
                {
                    this.NotifyPropertyChangeStarted("LastModified");
                    this.EvdaniaObjekt.LastModified = value;
                    this.OnPropertyChanged("LastModified");
                    this.NotifyPropertyChangeFinished("LastModified");
                }
            }
        }

        // EvdaniaObjekt.StateModelDB
        public Evdania.Business.Framework.BaseEntity.ERecordState StateModelDB
        {
            get
            {
                return this.EvdaniaObjekt.StateModelDB;
            }
        }

        // EvdaniaObjekt.Objektart
        public System.String? Objektart
        {
            get
            {
                return this.EvdaniaObjekt.Objektart;
            }
        }

        // EvdaniaObjekt.PendingChange
        public Evdania.Business.Framework.AcceptPendingChangeHandler PendingChange
        {
            get
            {
                return this.EvdaniaObjekt.PendingChange;
            }
            set
            {
                if (this.EvdaniaObjekt.PendingChange != value)
                {
                    this.NotifyPropertyChangeStarted("PendingChange");
                    this.EvdaniaObjekt.PendingChange = value;
                    this.OnPropertyChanged("PendingChange");
                    this.NotifyPropertyChangeFinished("PendingChange");
                }
            }
        }
    }
}
