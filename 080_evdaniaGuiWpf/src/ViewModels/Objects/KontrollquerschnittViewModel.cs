/*
 * Wraps a KontrollquerschnittDO for WPF binding and exposes its geometry, color, visibility, layer
 * and record-state values as properties that read straight from the wrapped object. Each setter
 * first compares the new value with the current one and does nothing when they are equal.
 * Otherwise it raises a change-started notification, writes the value, raises a property-changed
 * event and then a change-finished notification. The class holds no state of its own, so every
 * read and write goes through the EvdaniaObjekt held by the base class.
 */
namespace evdania.Gui.Wpf.ViewModels.Objects
{
    [global::System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal class KontrollquerschnittViewModel
        : ObjectsViewModelBase<global::Evdania.Extran.Data.DataObjects.KontrollquerschnittDO>
    {
        /// <summary>
        /// Hands both arguments to the base class, which keeps the wrapped object that every
        /// property below reads and writes.
        /// </summary>
        public KontrollquerschnittViewModel(global::Evdania.Business.Framework.EvdaniaSystem system, global::Evdania.Extran.Data.DataObjects.KontrollquerschnittDO evdaniaObjekt) : base(system, evdaniaObjekt)
        {
        }

        /// <summary>
        /// Gives the help topic that the base class offers when help is requested for this object
        /// type.
        /// </summary>
        public override string HelpId => global::Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.KontrollquerschnittDefinieren;

        public global::NetTopologySuite.Geometries.LineString Geometry
        {
            get
            {
                return EvdaniaObjekt.Geometry;
            }
            set
            {
                // Skipping equal values stops a re-bind of the same geometry from producing a
                // change notification that nothing caused.
                if (EvdaniaObjekt.Geometry != value)
                {
                    // The started and finished calls bracket the write and the property-changed
                    // event, so listeners see a complete change cycle; keep this order if more
                    // steps are added.
                    NotifyPropertyChangeStarted(nameof(Geometry));
                    EvdaniaObjekt.Geometry = value;
                    OnPropertyChanged(nameof(Geometry));
                    NotifyPropertyChangeFinished(nameof(Geometry));
                }
            }
        }

        public global::System.Int32? Color
        {
            get
            {
                return ((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).Color;
            }
            set
            {
                // Both sides are nullable ints, so null compared with null counts as equal and
                // raises nothing, while null against 5 counts as a change.
                if (((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).Color != value)
                {
                    NotifyPropertyChangeStarted(nameof(Color));
                    ((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).Color = value;
                    OnPropertyChanged(nameof(Color));
                    NotifyPropertyChangeFinished(nameof(Color));
                }
            }
        }

        /// <summary>
        /// Has no setter, so this class never raises a change notification for DisplayColor, not
        /// even when Color or ColorIndex is set.
        /// </summary>
        public global::System.Drawing.Color? DisplayColor
        {
            get
            {
                return ((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).DisplayColor;
            }
        }

        public global::System.Int16? ColorIndex
        {
            get
            {
                return ((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).ColorIndex;
            }
            set
            {
                if (((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).ColorIndex != value)
                {
                    NotifyPropertyChangeStarted(nameof(ColorIndex));
                    ((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).ColorIndex = value;
                    OnPropertyChanged(nameof(ColorIndex));
                    NotifyPropertyChangeFinished(nameof(ColorIndex));
                }
            }
        }

        public global::System.Boolean Visible
        {
            get
            {
                return ((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).Visible;
            }
            set
            {
                if (((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).Visible != value)
                {
                    NotifyPropertyChangeStarted(nameof(Visible));
                    ((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).Visible = value;
                    OnPropertyChanged(nameof(Visible));
                    NotifyPropertyChangeFinished(nameof(Visible));
                }
            }
        }

        public global::System.String? ColorLayerName
        {
            get
            {
                return ((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).ColorLayerName;
            }
            set
            {
                // String inequality compares content, so assigning a different string instance
                // with the same text raises no notification.
                if (((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).ColorLayerName != value)
                {
                    NotifyPropertyChangeStarted(nameof(ColorLayerName));
                    ((global::Evdania.Extran.Data.DataObjects.ModellObjektDO)EvdaniaObjekt).ColorLayerName = value;
                    OnPropertyChanged(nameof(ColorLayerName));
                    NotifyPropertyChangeFinished(nameof(ColorLayerName));
                }
            }
        }

        public global::System.DateTime LastModified
        {
            get
            {
                return ((global::Evdania.Extran.Data.DataObjects.EvdaniaObjektDO)EvdaniaObjekt).LastModified;
            }
            set
            {
                // DateTime inequality compares ticks only, so a value that differs only in its
                // Kind counts as equal and is not written.
                if (((global::Evdania.Extran.Data.DataObjects.EvdaniaObjektDO)EvdaniaObjekt).LastModified != value)
                {
                    NotifyPropertyChangeStarted(nameof(LastModified));
                    ((global::Evdania.Extran.Data.DataObjects.EvdaniaObjektDO)EvdaniaObjekt).LastModified = value;
                    OnPropertyChanged(nameof(LastModified));
                    NotifyPropertyChangeFinished(nameof(LastModified));
                }
            }
        }

        /// <summary>
        /// Read-only view of the record state kept by the wrapped entity; this class never changes
        /// it.
        /// </summary>
        public global::Evdania.Business.Framework.BaseEntity.ERecordState StateModelDB
        {
            get
            {
                return ((global::Evdania.Business.Framework.BaseEntity)EvdaniaObjekt).StateModelDB;
            }
        }

        public global::System.String Objektart
        {
            get
            {
                return ((global::Evdania.Business.Framework.BaseEntity)EvdaniaObjekt).Objektart;
            }
        }

        public global::Evdania.Business.Framework.AcceptPendingChangeHandler PendingChange
        {
            get
            {
                return ((global::Evdania.Business.Framework.BaseEntity)EvdaniaObjekt).PendingChange;
            }
            set
            {
                // Delegate inequality compares the target and method lists, so a new delegate
                // built from the same method on the same target counts as equal and raises
                // nothing.
                if (((global::Evdania.Business.Framework.BaseEntity)EvdaniaObjekt).PendingChange != value)
                {
                    NotifyPropertyChangeStarted(nameof(PendingChange));
                    ((global::Evdania.Business.Framework.BaseEntity)EvdaniaObjekt).PendingChange = value;
                    OnPropertyChanged(nameof(PendingChange));
                    NotifyPropertyChangeFinished(nameof(PendingChange));
                }
            }
        }
    }
}
