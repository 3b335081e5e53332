/*
 * Wraps one RisikoklasseDO for its object dialog and keeps no fields of its own. The constructor
 * hands the system and object to ObjectsViewModelBase, and Init adjusts the shared dialog
 * properties. Each editable property passes reads and writes straight to EvdaniaObjekt. Every
 * setter follows one order: compare, NotifyPropertyChangeStarted, assign, OnPropertyChanged,
 * NotifyPropertyChangeFinished. So the base class is told of the start before the value changes
 * and of the finish only after the change notice has gone out.
 */
using evdania.Gui.Wpf.ViewModels.Objects;

using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// View model for editing a RisikoklasseDO in an object dialog; every property reads from and
    /// writes straight through to the wrapped EvdaniaObjekt.
    /// </summary>
    internal class RisikoklasseViewModel : ObjectsViewModelBase<RisikoklasseDO>
    {
        public RisikoklasseViewModel(Evdania.Business.Framework.EvdaniaSystem system, RisikoklasseDO obj) : base(system, obj)
        {
        }

        public override string HelpId => EvdaniaHelpTopicId_HystemExtran.RisikoklasseDefinieren;

        /// <summary>
        /// Calls base.Init before setting the width, so 480 replaces any value the base assigns to
        /// TextBoxNameWidth rather than being overwritten by it.
        /// </summary>
        public override void Init(IObjectDialogViewModelProperties properties)
        {
            base.Init(properties);
            properties.TextBoxNameWidth = 480;
        }

        /// <summary>
        /// Setting a value equal to the current one returns without any notification. Strings
        /// compare by value, so an equal but distinct string counts as unchanged, and null to null
        /// is no change either.
        /// </summary>
        public string Auswirkung
        {
            get => EvdaniaObjekt.Auswirkung;
            set
            {
                if (EvdaniaObjekt.Auswirkung != value)
                {
                    NotifyPropertyChangeStarted(nameof(Auswirkung));
                    EvdaniaObjekt.Auswirkung = value;
                    OnPropertyChanged(nameof(Auswirkung));
                    NotifyPropertyChangeFinished(nameof(Auswirkung));
                }
            }
        }

        public string Ort
        {
            get => EvdaniaObjekt.Ort;
            set
            {
                if (EvdaniaObjekt.Ort != value)
                {
                    NotifyPropertyChangeStarted(nameof(Ort));
                    EvdaniaObjekt.Ort = value;
                    OnPropertyChanged(nameof(Ort));
                    NotifyPropertyChangeFinished(nameof(Ort));
                }
            }
        }

        /// <summary>
        /// Nullable comparison: null against a number counts as a change, while null against null
        /// does not, so clearing an already empty field raises nothing.
        /// </summary>
        public double? UeberstauHaeufigkeit
        {
            get => EvdaniaObjekt.UeberstauHaeufigkeit;
            set
            {
                if (EvdaniaObjekt.UeberstauHaeufigkeit != value)
                {
                    NotifyPropertyChangeStarted(nameof(UeberstauHaeufigkeit));
                    EvdaniaObjekt.UeberstauHaeufigkeit = value;
                    OnPropertyChanged(nameof(UeberstauHaeufigkeit));
                    NotifyPropertyChangeFinished(nameof(UeberstauHaeufigkeit));
                }
            }
        }

        public double? UeberflutHaeufigkeit
        {
            get => EvdaniaObjekt.UeberflutHaeufigkeit;
            set
            {
                if (EvdaniaObjekt.UeberflutHaeufigkeit != value)
                {
                    NotifyPropertyChangeStarted(nameof(UeberflutHaeufigkeit));
                    EvdaniaObjekt.UeberflutHaeufigkeit = value;
                    OnPropertyChanged(nameof(UeberflutHaeufigkeit));
                    NotifyPropertyChangeFinished(nameof(UeberflutHaeufigkeit));
                }
            }
        }

        /// <summary>
        /// Enum values are compared directly, so any switch to another member runs the full
        /// four-step notification.
        /// </summary>
        public ERisikoklasse RisikoklasseTyp
        {
            get => EvdaniaObjekt.RisikoklasseTyp;
            set
            {
                if (EvdaniaObjekt.RisikoklasseTyp != value)
                {
                    NotifyPropertyChangeStarted(nameof(RisikoklasseTyp));
                    EvdaniaObjekt.RisikoklasseTyp = value;
                    OnPropertyChanged(nameof(RisikoklasseTyp));
                    NotifyPropertyChangeFinished(nameof(RisikoklasseTyp));
                }
            }
        }

        /// <summary>
        /// DateTime != compares ticks only and ignores Kind. Two values with equal ticks but
        /// different Kind therefore count as equal, and the setter does nothing.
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

        /// <summary>
        /// StateModelDB and Objektart have no setter, so this class never raises a change notice
        /// for them. A binding only shows a new value when it reads the property again.
        /// </summary>
        public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;

        public string Objektart => EvdaniaObjekt.Objektart;

        /// <summary>
        /// PendingChange is stored on the wrapped object like the data fields and goes through the
        /// same compare-and-notify sequence, so assigning an equal value does nothing.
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
