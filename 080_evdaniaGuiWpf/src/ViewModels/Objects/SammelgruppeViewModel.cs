/*
 * Adapts a MetagruppeDO for its dialog by reusing BaseMetaGruppeViewModel. It overrides only the
 * help topic, the header text of the group list, and whether the name and file name fields are
 * shown. The colour, visibility and layer properties pass reads and writes to EvdaniaObjekt. Each
 * setter raises NotifyPropertyChangeStarted, OnPropertyChanged and NotifyPropertyChangeFinished in
 * that order, and only when the new value differs from the stored one.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using evdania.Gui.Wpf.ViewModels.Objects;
using evdania.Gui.Wpf.Properties;
using Evdania.Business.Framework;
using System.Windows;




namespace evdania.Gui.Wpf.ViewModels.Objects
{
    internal class SammelgruppeViewModel : BaseMetaGruppeViewModel<MetagruppeDO>
    {
        public SammelgruppeViewModel(Evdania.Business.Framework.EvdaniaSystem system, MetagruppeDO obj) : base(system, obj)
        {
        }

        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.MetaGruppeDefinieren;

        /// <summary>
        /// The header text comes from the resource file, so it follows the resource language rather
        /// than being fixed in code.
        /// </summary>
        public override string GruppenHeaderText => Resources.GruppenDerSammelgruppe;

        /// <summary>
        /// Hidden, unlike Collapsed, keeps the file name field's layout space, so the form does not
        /// shift when the field is not shown.
        /// </summary>
        public override Visibility DateinameVisibility => Visibility.Hidden;
        public override Visibility NameVisibility => Visibility.Visible;

        /// <summary>
        /// Color and ColorIndex are separate nullable values on the wrapped object. Setting one
        /// does not touch the other here, and neither setter raises a notice for DisplayColor.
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
        /// This is a System.Drawing colour, not a WPF Media colour. It is read-only, so a binding
        /// picks up a new value only when it reads the property again.
        /// </summary>
        public System.Drawing.Color? DisplayColor => EvdaniaObjekt.DisplayColor;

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
        /// This is the flag stored on the data object, independent of the WPF Visibility overrides
        /// above, which only control dialog fields.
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
        /// Strings compare by value, so an equal name held in a different string instance raises no
        /// notification.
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
        /// DateTime equality ignores Kind, so a value with the same ticks but a different Kind
        /// leaves the stored value and its notifications untouched.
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

        public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;

        public string Objektart => EvdaniaObjekt.Objektart;

        /// <summary>
        /// Same compare-and-notify order as the data fields, so assigning an equal handler value
        /// raises nothing.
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
