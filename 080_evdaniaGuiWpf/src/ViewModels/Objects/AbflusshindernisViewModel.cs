using System;
using System.Drawing;
using System.CodeDom.Compiler;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    [GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal class AbflusshindernisViewModel : ObjectsViewModelBase<Abflusshindernis2DDO>
    {
        public AbflusshindernisViewModel(EvdaniaSystem system, Abflusshindernis2DDO evdaniaObjekt)
            : base(system, evdaniaObjekt)
        {
        }

        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.AbflusshindernisDefinieren;
        public NetTopologySuite.Geometries.MultiPolygon Geometry
        {
            get => EvdaniaObjekt.Geometry;
            set
            {
                if (EvdaniaObjekt.Geometry != value)
                {
                    NotifyPropertyChangeStarted("Geometry");

                    EvdaniaObjekt.Geometry = value;
                    OnPropertyChanged();

                    NotifyPropertyChangeFinished("Geometry");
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
                    NotifyPropertyChangeStarted("Color");

                    EvdaniaObjekt.Color = value;
                    OnPropertyChanged();

                    NotifyPropertyChangeFinished("Color");
                }
            }
        }
        public System.Drawing.Color? DisplayColor
        {
            get => EvdaniaObjekt.DisplayColor;
        }
        public short? ColorIndex
        {
            get => EvdaniaObjekt.ColorIndex;
            set
            {
                if (EvdaniaObjekt.ColorIndex != value)
                {
                    NotifyPropertyChangeStarted("ColorIndex");

                    EvdaniaObjekt.ColorIndex = value;
                    OnPropertyChanged();

                    NotifyPropertyChangeFinished("ColorIndex");
                }
            }
        }
        public bool Visible
        {
            get => EvdaniaObjekt.Visible;
            set
            {
                if (EvdaniaObjekt.Visible != value)
                {
                    NotifyPropertyChangeStarted("Visible");

                    EvdaniaObjekt.Visible = value;
                    OnPropertyChanged();

                    NotifyPropertyChangeFinished("Visible");
                }
            }
        }
        public string ColorLayerName
        {
            get => EvdaniaObjekt.ColorLayerName;
            set
            {
                if (EvdaniaObjekt.ColorLayerName != value)
                {
                    NotifyPropertyChangeStarted("ColorLayerName");

                    EvdaniaObjekt.ColorLayerName = value;
                    OnPropertyChanged();

                    NotifyPropertyChangeFinished("ColorLayerName");
                }
            }
        }
        public DateTime LastModified
        {
            get => EvdaniaObjekt.LastModified;
            set
            {
                if (EvdaniaObjekt.LastModified != value)
                {
                    NotifyPropertyChangeStarted("LastModified");

                    EvdaniaObjekt.LastModified = value;
                    OnPropertyChanged();

                    NotifyPropertyChangeFinished("LastModified");
                }
            }
        }
        public BaseEntity.ERecordState StateModelDB
        {
            get => EvdaniaObjekt.StateModelDB;
        }
        public string Objektart
        {
            get => EvdaniaObjekt.Objektart;
        }
        public AcceptPendingChangeHandler PendingChange
        {
            get => EvdaniaObjekt.PendingChange;
            set
            {
                if (EvdaniaObjekt.PendingChange != value)
                {
                    NotifyPropertyChangeStarted("PendingChange");

                    EvdaniaObjekt.PendingChange = value;
                    OnPropertyChanged();

                    NotifyPropertyChangeFinished("PendingChange");
                }
            }
        }
    }
}
