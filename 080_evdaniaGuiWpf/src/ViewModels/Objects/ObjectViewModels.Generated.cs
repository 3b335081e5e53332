/*
 * Presents one gate element of the network, a SchieberDO edge, to the WPF UI as a bindable view
 * model built on KantenViewModelBase. Nearly every property passes straight through to the wrapped
 * object EvdaniaObjekt. The getter reads the field, and the setter acts only when the value
 * differs: it brackets the write with NotifyPropertyChangeStarted and NotifyPropertyChangeFinished
 * and raises PropertyChanged in between. The class keeps no state of its own, so the wrapped
 * object is the single source of truth and a change made to it elsewhere shows on the next read.
 * One derived flag, SchieberBreiteEnabled, depends on ProfiltypSchieber and is refreshed through
 * the OnEntityPropertyChanged override. Nullable annotations are enabled, so string? and the other
 * ? reference types mark members that may hold null.
 */
#nullable enable
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using NetTopologySuite.Geometries;
using CommunityToolkit.Mvvm.Input;
using System;
using System.ComponentModel;
using System.Drawing;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// The attribute marks the class as tool-produced, which lets analyzers and code-metrics tools
    /// treat it as generated code; the two strings name the producing tool and its version.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal class SchieberViewModel : KantenViewModelBase<SchieberDO>
    {
        /// <summary>
        /// Keeps nothing itself; both the EvdaniaSystem and the edge object go to the base, and
        /// every member below reaches the edge through the base's EvdaniaObjekt.
        /// </summary>
        public SchieberViewModel(EvdaniaSystem system, SchieberDO kante)
            : base(system, kante)
        {
        }

        /// <summary>
        /// Supplies the help topic key for this element type; the value is a constant, so it is the
        /// same for every instance whatever the gate's data.
        /// </summary>
        public override string HelpId => Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.SchieberDefinieren;

        /// <summary>
        /// Receives change notifications identified by e.PropertyName; the base implementation is
        /// called first so whatever the base does for any property still happens, and only
        /// afterwards are names that affect derived properties of this class mapped to extra
        /// notifications.
        /// </summary>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            // Only ProfiltypSchieber is matched; any other name, including null or empty, falls
            // through with no work beyond the base call.
            switch (e.PropertyName)
            {
                case "ProfiltypSchieber":
                    // SchieberBreiteEnabled has no setter and no notification of its own, so
                    // without this line a control bound to it would keep its old enabled state
                    // after the profile type changes, e.g. switching away from Rechteck would
                    // leave it enabled.
                    OnPropertyChanged(nameof(SchieberBreiteEnabled));
                    break;
            }
        }

        /// <summary>
        /// True only for EProfiltypGS.Rechteck; every other profile value yields false. It is
        /// recomputed on each read, but in this class the only notification for it is raised in
        /// OnEntityPropertyChanged, so bindings refresh only through that path.
        /// </summary>
        public bool SchieberBreiteEnabled => EvdaniaObjekt.ProfiltypSchieber == EProfiltypGS.Rechteck;

        /// <summary>
        /// Accepts any string, including null or the current value, by assigning through the
        /// SchachtOben property so the usual change bracketing runs, and reports success
        /// unconditionally, so the return value never signals a rejected name. Only the name is
        /// written; SchachtObenRef is left as it is.
        /// </summary>
        protected override bool SetSchachtOben(string schachtOben)
        {
            SchachtOben = schachtOben;
            return true;
        }

        /// <summary>
        /// Mirrors SetSchachtOben for the lower node: writes through the SchachtUnten property and
        /// returns true whatever the input, leaving SchachtUntenRef untouched in this class.
        /// </summary>
        protected override bool SetSchachtUnten(string schachtUnten)
        {
            SchachtUnten = schachtUnten;
            return true;
        }

        /// <summary>
        /// Typical pass-through; the properties below follow the same pattern. The setter compares
        /// first, so assigning the current value raises nothing and skips the started/finished
        /// pair. On a real change the order is: started notification, write to the edge object,
        /// PropertyChanged, finished notification. Listeners on the finished call therefore see the
        /// new value already stored.
        /// </summary>
        public double Auslassbeiwert
        {
            get => EvdaniaObjekt.Auslassbeiwert;
            set
            {
                // double uses plain != here, so 0.0 and -0.0 count as equal and skip the update,
                // while NaN always counts as changed because NaN compares unequal to itself.
                if (EvdaniaObjekt.Auslassbeiwert != value)
                {
                    NotifyPropertyChangeStarted(nameof(Auslassbeiwert));
                    EvdaniaObjekt.Auslassbeiwert = value;
                    OnPropertyChanged(nameof(Auslassbeiwert));
                    NotifyPropertyChangeFinished(nameof(Auslassbeiwert));
                }
            }
        }

        /// <summary>
        /// The lifted comparison on double? treats null and null as equal and null versus any
        /// number as a change, e.g. clearing 12.5 to null runs the full notification sequence once.
        /// </summary>
        public double? Oeffnungszeit
        {
            get => EvdaniaObjekt.Oeffnungszeit;
            set
            {
                if (EvdaniaObjekt.Oeffnungszeit != value)
                {
                    NotifyPropertyChangeStarted(nameof(Oeffnungszeit));
                    EvdaniaObjekt.Oeffnungszeit = value;
                    OnPropertyChanged(nameof(Oeffnungszeit));
                    NotifyPropertyChangeFinished(nameof(Oeffnungszeit));
                }
            }
        }

        /// <summary>
        /// Enum values compare by their underlying number, so two enum names that share one number
        /// are treated as the same value and switching between them raises nothing.
        /// </summary>
        public ESchieber Typ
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

        public double HoeheUnterkante
        {
            get => EvdaniaObjekt.HoeheUnterkante;
            set
            {
                if (EvdaniaObjekt.HoeheUnterkante != value)
                {
                    NotifyPropertyChangeStarted(nameof(HoeheUnterkante));
                    EvdaniaObjekt.HoeheUnterkante = value;
                    OnPropertyChanged(nameof(HoeheUnterkante));
                    NotifyPropertyChangeFinished(nameof(HoeheUnterkante));
                }
            }
        }

        /// <summary>
        /// Changing this value also changes SchieberBreiteEnabled, but this setter raises only its
        /// own name; the dependent flag is refreshed only if a ProfiltypSchieber change is reported
        /// to OnEntityPropertyChanged.
        /// </summary>
        public EProfiltypGS ProfiltypSchieber
        {
            get => EvdaniaObjekt.ProfiltypSchieber;
            set
            {
                if (EvdaniaObjekt.ProfiltypSchieber != value)
                {
                    NotifyPropertyChangeStarted(nameof(ProfiltypSchieber));
                    EvdaniaObjekt.ProfiltypSchieber = value;
                    OnPropertyChanged(nameof(ProfiltypSchieber));
                    NotifyPropertyChangeFinished(nameof(ProfiltypSchieber));
                }
            }
        }

        public bool Verluste
        {
            get => EvdaniaObjekt.Verluste;
            set
            {
                if (EvdaniaObjekt.Verluste != value)
                {
                    NotifyPropertyChangeStarted(nameof(Verluste));
                    EvdaniaObjekt.Verluste = value;
                    OnPropertyChanged(nameof(Verluste));
                    NotifyPropertyChangeFinished(nameof(Verluste));
                }
            }
        }

        public double MaximaleHubhoehe
        {
            get => EvdaniaObjekt.MaximaleHubhoehe;
            set
            {
                if (EvdaniaObjekt.MaximaleHubhoehe != value)
                {
                    NotifyPropertyChangeStarted(nameof(MaximaleHubhoehe));
                    EvdaniaObjekt.MaximaleHubhoehe = value;
                    OnPropertyChanged(nameof(MaximaleHubhoehe));
                    NotifyPropertyChangeFinished(nameof(MaximaleHubhoehe));
                }
            }
        }

        public double Nulllage
        {
            get => EvdaniaObjekt.Nulllage;
            set
            {
                if (EvdaniaObjekt.Nulllage != value)
                {
                    NotifyPropertyChangeStarted(nameof(Nulllage));
                    EvdaniaObjekt.Nulllage = value;
                    OnPropertyChanged(nameof(Nulllage));
                    NotifyPropertyChangeFinished(nameof(Nulllage));
                }
            }
        }

        public bool Rueckschlagklappe
        {
            get => EvdaniaObjekt.Rueckschlagklappe;
            set
            {
                if (EvdaniaObjekt.Rueckschlagklappe != value)
                {
                    NotifyPropertyChangeStarted(nameof(Rueckschlagklappe));
                    EvdaniaObjekt.Rueckschlagklappe = value;
                    OnPropertyChanged(nameof(Rueckschlagklappe));
                    NotifyPropertyChangeFinished(nameof(Rueckschlagklappe));
                }
            }
        }

        /// <summary>
        /// Stellung and Anfangsstellung are separate members of the edge object; writing one here
        /// leaves the other unchanged and notifies only its own name.
        /// </summary>
        public double Stellung
        {
            get => EvdaniaObjekt.Stellung;
            set
            {
                if (EvdaniaObjekt.Stellung != value)
                {
                    NotifyPropertyChangeStarted(nameof(Stellung));
                    EvdaniaObjekt.Stellung = value;
                    OnPropertyChanged(nameof(Stellung));
                    NotifyPropertyChangeFinished(nameof(Stellung));
                }
            }
        }

        public double Verfahrgeschwindigkeit
        {
            get => EvdaniaObjekt.Verfahrgeschwindigkeit;
            set
            {
                if (EvdaniaObjekt.Verfahrgeschwindigkeit != value)
                {
                    NotifyPropertyChangeStarted(nameof(Verfahrgeschwindigkeit));
                    EvdaniaObjekt.Verfahrgeschwindigkeit = value;
                    OnPropertyChanged(nameof(Verfahrgeschwindigkeit));
                    NotifyPropertyChangeFinished(nameof(Verfahrgeschwindigkeit));
                }
            }
        }

        public double Anfangsstellung
        {
            get => EvdaniaObjekt.Anfangsstellung;
            set
            {
                if (EvdaniaObjekt.Anfangsstellung != value)
                {
                    NotifyPropertyChangeStarted(nameof(Anfangsstellung));
                    EvdaniaObjekt.Anfangsstellung = value;
                    OnPropertyChanged(nameof(Anfangsstellung));
                    NotifyPropertyChangeFinished(nameof(Anfangsstellung));
                }
            }
        }

        /// <summary>
        /// Read-only, like the other expression-bodied members; this class raises no change
        /// notification for it, so a binding sees a new value only when a notification with this
        /// name comes from elsewhere.
        /// </summary>
        public double? AktOeffnungsweite => EvdaniaObjekt.AktOeffnungsweite;

        /// <summary>
        /// Same read-only pass-through as AktOeffnungsweite; a null value passes straight through
        /// to the UI.
        /// </summary>
        public double? MaxOeffnungsweite => EvdaniaObjekt.MaxOeffnungsweite;

        /// <summary>
        /// Geometrie1MM and Geometrie1 are separate members of the edge object; this setter writes
        /// only Geometrie1MM and notifies only its own name, so any link between the two lives
        /// outside this class.
        /// </summary>
        public double Geometrie1MM
        {
            get => EvdaniaObjekt.Geometrie1MM;
            set
            {
                if (EvdaniaObjekt.Geometrie1MM != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie1MM));
                    EvdaniaObjekt.Geometrie1MM = value;
                    OnPropertyChanged(nameof(Geometrie1MM));
                    NotifyPropertyChangeFinished(nameof(Geometrie1MM));
                }
            }
        }

        public double? Geometrie2MM
        {
            get => EvdaniaObjekt.Geometrie2MM;
            set
            {
                if (EvdaniaObjekt.Geometrie2MM != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie2MM));
                    EvdaniaObjekt.Geometrie2MM = value;
                    OnPropertyChanged(nameof(Geometrie2MM));
                    NotifyPropertyChangeFinished(nameof(Geometrie2MM));
                }
            }
        }

        public EProfiltyp Profiltyp
        {
            get => EvdaniaObjekt.Profiltyp;
            set
            {
                if (EvdaniaObjekt.Profiltyp != value)
                {
                    NotifyPropertyChangeStarted(nameof(Profiltyp));
                    EvdaniaObjekt.Profiltyp = value;
                    OnPropertyChanged(nameof(Profiltyp));
                    NotifyPropertyChangeFinished(nameof(Profiltyp));
                }
            }
        }

        /// <summary>
        /// string != compares contents, not references, so assigning an equal string instance
        /// raises nothing; null and the empty string are different values, so changing one to the
        /// other counts as a change.
        /// </summary>
        public string? Sonderprofilbezeichnung
        {
            get => EvdaniaObjekt.Sonderprofilbezeichnung;
            set
            {
                if (EvdaniaObjekt.Sonderprofilbezeichnung != value)
                {
                    NotifyPropertyChangeStarted(nameof(Sonderprofilbezeichnung));
                    EvdaniaObjekt.Sonderprofilbezeichnung = value;
                    OnPropertyChanged(nameof(Sonderprofilbezeichnung));
                    NotifyPropertyChangeFinished(nameof(Sonderprofilbezeichnung));
                }
            }
        }

        /// <summary>
        /// Stored independently of Sonderprofilbezeichnung; setting one here does not update the
        /// other. On a class type, != compares references unless SonderprofilDO defines its own
        /// operator.
        /// </summary>
        public SonderprofilDO SonderprofilbezeichnungRef
        {
            get => EvdaniaObjekt.SonderprofilbezeichnungRef;
            set
            {
                if (EvdaniaObjekt.SonderprofilbezeichnungRef != value)
                {
                    NotifyPropertyChangeStarted(nameof(SonderprofilbezeichnungRef));
                    EvdaniaObjekt.SonderprofilbezeichnungRef = value;
                    OnPropertyChanged(nameof(SonderprofilbezeichnungRef));
                    NotifyPropertyChangeFinished(nameof(SonderprofilbezeichnungRef));
                }
            }
        }

        /// <summary>
        /// The other of the two independent values described at Geometrie1MM; writing it leaves
        /// Geometrie1MM unchanged.
        /// </summary>
        public double Geometrie1
        {
            get => EvdaniaObjekt.Geometrie1;
            set
            {
                if (EvdaniaObjekt.Geometrie1 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie1));
                    EvdaniaObjekt.Geometrie1 = value;
                    OnPropertyChanged(nameof(Geometrie1));
                    NotifyPropertyChangeFinished(nameof(Geometrie1));
                }
            }
        }

        public double? Geometrie2
        {
            get => EvdaniaObjekt.Geometrie2;
            set
            {
                if (EvdaniaObjekt.Geometrie2 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie2));
                    EvdaniaObjekt.Geometrie2 = value;
                    OnPropertyChanged(nameof(Geometrie2));
                    NotifyPropertyChangeFinished(nameof(Geometrie2));
                }
            }
        }

        public double? Geometrie3
        {
            get => EvdaniaObjekt.Geometrie3;
            set
            {
                if (EvdaniaObjekt.Geometrie3 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie3));
                    EvdaniaObjekt.Geometrie3 = value;
                    OnPropertyChanged(nameof(Geometrie3));
                    NotifyPropertyChangeFinished(nameof(Geometrie3));
                }
            }
        }

        public double? Geometrie4
        {
            get => EvdaniaObjekt.Geometrie4;
            set
            {
                if (EvdaniaObjekt.Geometrie4 != value)
                {
                    NotifyPropertyChangeStarted(nameof(Geometrie4));
                    EvdaniaObjekt.Geometrie4 = value;
                    OnPropertyChanged(nameof(Geometrie4));
                    NotifyPropertyChangeFinished(nameof(Geometrie4));
                }
            }
        }

        public double SohlhoeheUnten
        {
            get => EvdaniaObjekt.SohlhoeheUnten;
            set
            {
                if (EvdaniaObjekt.SohlhoeheUnten != value)
                {
                    NotifyPropertyChangeStarted(nameof(SohlhoeheUnten));
                    EvdaniaObjekt.SohlhoeheUnten = value;
                    OnPropertyChanged(nameof(SohlhoeheUnten));
                    NotifyPropertyChangeFinished(nameof(SohlhoeheUnten));
                }
            }
        }

        public double SohlhoeheOben
        {
            get => EvdaniaObjekt.SohlhoeheOben;
            set
            {
                if (EvdaniaObjekt.SohlhoeheOben != value)
                {
                    NotifyPropertyChangeStarted(nameof(SohlhoeheOben));
                    EvdaniaObjekt.SohlhoeheOben = value;
                    OnPropertyChanged(nameof(SohlhoeheOben));
                    NotifyPropertyChangeFinished(nameof(SohlhoeheOben));
                }
            }
        }

        /// <summary>
        /// The nullable and non-nullable height properties are distinct members, each with its own
        /// notification name, so a view bound to SohlhoeheOben gets no refresh when
        /// SohlhoeheObenNullable is set here.
        /// </summary>
        public double? SohlhoeheObenNullable
        {
            get => EvdaniaObjekt.SohlhoeheObenNullable;
            set
            {
                if (EvdaniaObjekt.SohlhoeheObenNullable != value)
                {
                    NotifyPropertyChangeStarted(nameof(SohlhoeheObenNullable));
                    EvdaniaObjekt.SohlhoeheObenNullable = value;
                    OnPropertyChanged(nameof(SohlhoeheObenNullable));
                    NotifyPropertyChangeFinished(nameof(SohlhoeheObenNullable));
                }
            }
        }

        public double? SohlhoeheUntenNullable
        {
            get => EvdaniaObjekt.SohlhoeheUntenNullable;
            set
            {
                if (EvdaniaObjekt.SohlhoeheUntenNullable != value)
                {
                    NotifyPropertyChangeStarted(nameof(SohlhoeheUntenNullable));
                    EvdaniaObjekt.SohlhoeheUntenNullable = value;
                    OnPropertyChanged(nameof(SohlhoeheUntenNullable));
                    NotifyPropertyChangeFinished(nameof(SohlhoeheUntenNullable));
                }
            }
        }

        /// <summary>
        /// long? and int? compare with lifted equality, so null and 0 are different values and
        /// switching between them notifies.
        /// </summary>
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

        /// <summary>
        /// Read-only text; see AktOeffnungsweite for how changes to it can reach the UI.
        /// </summary>
        public string? GipsObjectExt_Configuration => EvdaniaObjekt.GipsObjectExt_Configuration;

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

        /// <summary>
        /// Set independently of GipsObjectExt_ConfigurationId; this class does not keep the id and
        /// the object in step.
        /// </summary>
        public GipsObjectConfigurationDO? GipsObjectExt_ConfigurationObj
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

        public string? GipsObjectExt_ZusatzInfo2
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

        /// <summary>
        /// Written both by bindings and by SetSchachtOben; either path goes through this setter, so
        /// the started and finished notifications fire the same way for both.
        /// </summary>
        public string? SchachtOben
        {
            get => EvdaniaObjekt.SchachtOben;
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

        /// <summary>
        /// Holds the node object separately from the SchachtOben name; SetSchachtOben changes only
        /// the name, never this reference.
        /// </summary>
        public KnotenDO SchachtObenRef
        {
            get => EvdaniaObjekt.SchachtObenRef;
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

        public string? SchachtUnten
        {
            get => EvdaniaObjekt.SchachtUnten;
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
            get => EvdaniaObjekt.SchachtUntenRef;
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

        /// <summary>
        /// Anfangsdurchfluss is nullable while the other initial-state values below are plain
        /// doubles, so only this one can be cleared to null from the UI.
        /// </summary>
        public double? Anfangsdurchfluss
        {
            get => EvdaniaObjekt.Anfangsdurchfluss;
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
            get => EvdaniaObjekt.DurchflussTrocken;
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
            get => EvdaniaObjekt.Anfangswasserstand;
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
            get => EvdaniaObjekt.Anfangszustand;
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
            get => EvdaniaObjekt.Anfangsvolumen;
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

        /// <summary>
        /// Ereignisbilanzierung, EreignisIndividuell and the three Ereignis numbers are independent
        /// pass-throughs; unlike SchieberBreiteEnabled, no flag here is derived from them.
        /// </summary>
        public bool Ereignisbilanzierung
        {
            get => EvdaniaObjekt.Ereignisbilanzierung;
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
            get => EvdaniaObjekt.EreignisGrenzwertEnde;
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
            get => EvdaniaObjekt.EreignisGrenzwertAnfang;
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
            get => EvdaniaObjekt.EreignisTrenndauer;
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

        public string? Material
        {
            get => EvdaniaObjekt.Material;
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
            get => EvdaniaObjekt.EreignisIndividuell;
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

        public string? Zusatztext1
        {
            get => EvdaniaObjekt.Zusatztext1;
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

        public string? Zusatztext2
        {
            get => EvdaniaObjekt.Zusatztext2;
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

        /// <summary>
        /// Replaces the whole line object; changing coordinates inside the existing LineString does
        /// not pass through this setter and so raises none of its notifications.
        /// </summary>
        public LineString? Geometry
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

        public bool HasMessdaten => EvdaniaObjekt.HasMessdaten;

        public bool IstKnoten => EvdaniaObjekt.IstKnoten;

        public EPlanungsstatus Planungsstatus
        {
            get => EvdaniaObjekt.Planungsstatus;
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

        /// <summary>
        /// This property named Color is an int?, while DisplayColor below uses the
        /// System.Drawing.Color type; in a type position C# looks up only types, so the Color in
        /// Color? resolves to the struct, not to this property.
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
        /// Read-only and taken from the edge object; Color, ColorIndex and ColorLayerName raise
        /// only their own names here, so a binding to DisplayColor is not refreshed by those
        /// setters.
        /// </summary>
        public Color? DisplayColor => EvdaniaObjekt.DisplayColor;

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
        /// The setter only stores the flag and notifies; any visible effect depends on listeners to
        /// its PropertyChanged or to the started and finished calls.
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

        public string? ColorLayerName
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
        /// DateTime equality compares ticks only and ignores Kind, so assigning the same tick count
        /// with a different Kind raises nothing and leaves the stored Kind as it was.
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
        /// Reports the record state held by the edge object; with no setter and no notification
        /// here, it is read fresh on each access.
        /// </summary>
        public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;

        /// <summary>
        /// Plain string pass-through; this class never raises a notification for it.
        /// </summary>
        public string Objektart => EvdaniaObjekt.Objektart;

        /// <summary>
        /// Delegate != compares invocation lists, so a new delegate wrapping the same method on the
        /// same target counts as unchanged and raises nothing; assigning null when a handler is set
        /// is a change and notifies.
        /// </summary>
        public AcceptPendingChangeHandler? PendingChange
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
