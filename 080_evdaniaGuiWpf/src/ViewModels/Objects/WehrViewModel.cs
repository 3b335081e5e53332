/*
 * Presents a weir edge data object to the WPF user interface as bindable properties, with no state
 * of its own. Every value is read from and written to the object the base class holds as
 * EvdaniaObjekt. Each setter first compares the new value with the current one and does nothing if
 * they are equal. Otherwise it runs the same four steps in a fixed order: announce the change as
 * started, write to the object, raise the property-changed event, then announce the change as
 * finished. The base class's endpoint hooks are routed through the notifying SchachtOben and
 * SchachtUnten properties. Read-only members pass values through without raising any event.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;

namespace evdania.Gui.Wpf.ViewModels.Objects;

/// <summary>
/// Represents a view model for a Wehr (weir) object.
/// </summary>
internal class WehrViewModel : KantenViewModelBase<WehrDO>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="WehrViewModel"/> class.
    /// </summary>
    /// <param name="system">The system instance.</param>
    /// <param name="kante">The <see cref="WehrDO"/> representing the weir data object.</param>
    public WehrViewModel(EvdaniaSystem system, global::Evdania.Extran.Data.DataObjects.WehrDO kante)
        : base(system, kante)
    { }

    /// <inheritdoc/>
    public override string HelpId
    {
        get
        {
            // Returns a fixed help topic constant on every call, so the value does not depend on
            // the weir's type or on any other property of the object.
            return EvdaniaHelpTopicId_HystemExtran.WehreDefinieren;
        }
    }

    /// <inheritdoc/>
    protected override bool SetSchachtOben(string schachtOben)
    {
        // Goes through the view model's own SchachtOben property rather than writing to the object
        // directly, so the unchanged-value check and the full notification sequence apply here
        // too.
        SchachtOben = schachtOben;
        // Returns true unconditionally, so the base class always treats assigning the upper node
        // as accepted. The name is stored as given, even null or empty, and SchachtObenRef is not
        // touched here.
        return true;
    }

    /// <inheritdoc/>
    protected override bool SetSchachtUnten(string schachtUnten)
    {
        // Like the upper-node hook, this goes through the notifying SchachtUnten setter, so
        // assigning the name it already holds raises no events.
        SchachtUnten = schachtUnten;
        // Always reports success to the base class. Only the lower node's name changes, while
        // SchachtUntenRef keeps its current object.
        return true;
    }

    #region Properties von WehrDO
    /// <summary>
    /// The enum comparison checks underlying values, so assigning the same weir type again raises
    /// no events and leaves the object untouched.
    /// </summary>
    public EWehr Typ
    {
        get { return EvdaniaObjekt.Typ; }
        set
        {
            // This guard is what keeps a two-way binding from firing events when it pushes back
            // the value it has just read. The same pattern protects every setter in the class.
            if (EvdaniaObjekt.Typ != value)
            {
                // At this point the object still holds the old value. Whatever listens to the
                // started call sees the state before the change.
                NotifyPropertyChangeStarted("Typ");
                // The write happens strictly between the started and finished calls, so the pair
                // brackets exactly one assignment on the data object.
                EvdaniaObjekt.Typ = value;
                // The name passed here is a literal and must match the property name exactly, or
                // bindings will not refresh. Renaming the property without changing these strings
                // breaks updates silently.
                OnPropertyChanged("Typ");
                // Runs after the property-changed event, so anything reacting to the finished call
                // can assume bound views have already been told about the new value.
                NotifyPropertyChangeFinished("Typ");
            }
        }
    }

    /// <summary>
    /// Exact double comparison applies here: 1.5 replaced by 1.5 is a no-op. However, NaN never
    /// equals itself, so each assignment of NaN raises the full event sequence again.
    /// </summary>
    public double Schwellenhoehe
    {
        get { return EvdaniaObjekt.Schwellenhoehe; }
        set
        {
            if (EvdaniaObjekt.Schwellenhoehe != value)
            {
                NotifyPropertyChangeStarted("Schwellenhoehe");
                EvdaniaObjekt.Schwellenhoehe = value;
                OnPropertyChanged("Schwellenhoehe");
                NotifyPropertyChangeFinished("Schwellenhoehe");
            }
        }
    }

    public double Ueberfallbeiwert
    {
        get { return EvdaniaObjekt.Ueberfallbeiwert; }
        set
        {
            if (EvdaniaObjekt.Ueberfallbeiwert != value)
            {
                NotifyPropertyChangeStarted("Ueberfallbeiwert");
                EvdaniaObjekt.Ueberfallbeiwert = value;
                OnPropertyChanged("Ueberfallbeiwert");
                NotifyPropertyChangeFinished("Ueberfallbeiwert");
            }
        }
    }

    /// <summary>
    /// Only a real flip between true and false reaches the data object. Repeating the current state
    /// from a checkbox binding does nothing.
    /// </summary>
    public bool Rueckschlagklappe
    {
        get { return EvdaniaObjekt.Rueckschlagklappe; }
        set
        {
            if (EvdaniaObjekt.Rueckschlagklappe != value)
            {
                NotifyPropertyChangeStarted("Rueckschlagklappe");
                EvdaniaObjekt.Rueckschlagklappe = value;
                OnPropertyChanged("Rueckschlagklappe");
                NotifyPropertyChangeFinished("Rueckschlagklappe");
            }
        }
    }

    /// <summary>
    /// The lifted nullable comparison treats null to null as unchanged. It treats null to 0.0, or
    /// 0.0 to null, as a change, so clearing a field raises events like any edit.
    /// </summary>
    public double? EndCon
    {
        get { return EvdaniaObjekt.EndCon; }
        set
        {
            // For a double? the inequality is true when exactly one side is null or when both
            // values differ. For example, 2.0 to null passes this check, but null to null does
            // not.
            if (EvdaniaObjekt.EndCon != value)
            {
                NotifyPropertyChangeStarted("EndCon");
                EvdaniaObjekt.EndCon = value;
                OnPropertyChanged("EndCon");
                NotifyPropertyChangeFinished("EndCon");
            }
        }
    }

    /// <summary>
    /// Nullable like EndCon, so an empty input mapped to null is stored as null rather than as
    /// zero. Going from null to a number raises the full sequence of events.
    /// </summary>
    public double? SeitenUeberfallbeiwert
    {
        get { return EvdaniaObjekt.SeitenUeberfallbeiwert; }
        set
        {
            if (EvdaniaObjekt.SeitenUeberfallbeiwert != value)
            {
                NotifyPropertyChangeStarted("SeitenUeberfallbeiwert");
                EvdaniaObjekt.SeitenUeberfallbeiwert = value;
                OnPropertyChanged("SeitenUeberfallbeiwert");
                NotifyPropertyChangeFinished("SeitenUeberfallbeiwert");
            }
        }
    }

    /// <summary>
    /// Held as double?, so an unset initial position (null) stays distinct from a position of 0.0.
    /// Switching between the two counts as a change.
    /// </summary>
    public double? Anfangsstellung
    {
        get { return EvdaniaObjekt.Anfangsstellung; }
        set
        {
            if (EvdaniaObjekt.Anfangsstellung != value)
            {
                NotifyPropertyChangeStarted("Anfangsstellung");
                EvdaniaObjekt.Anfangsstellung = value;
                OnPropertyChanged("Anfangsstellung");
                NotifyPropertyChangeFinished("Anfangsstellung");
            }
        }
    }

    /// <summary>
    /// Nullable, so a missing value is kept as null. The setter applies no range check, and
    /// negative or zero speeds pass straight through to the data object.
    /// </summary>
    public double? Verfahrgeschwindigkeit
    {
        get { return EvdaniaObjekt.Verfahrgeschwindigkeit; }
        set
        {
            if (EvdaniaObjekt.Verfahrgeschwindigkeit != value)
            {
                NotifyPropertyChangeStarted("Verfahrgeschwindigkeit");
                EvdaniaObjekt.Verfahrgeschwindigkeit = value;
                OnPropertyChanged("Verfahrgeschwindigkeit");
                NotifyPropertyChangeFinished("Verfahrgeschwindigkeit");
            }
        }
    }

    /// <summary>
    /// A plain flag with no link to Anfangsstellung or Verfahrgeschwindigkeit in this class.
    /// Toggling it raises events only for its own name.
    /// </summary>
    public bool Verfahrbar
    {
        get { return EvdaniaObjekt.Verfahrbar; }
        set
        {
            if (EvdaniaObjekt.Verfahrbar != value)
            {
                NotifyPropertyChangeStarted("Verfahrbar");
                EvdaniaObjekt.Verfahrbar = value;
                OnPropertyChanged("Verfahrbar");
                NotifyPropertyChangeFinished("Verfahrbar");
            }
        }
    }

    /// <summary>
    /// Exact double comparison: 2.0 to 2.0 is skipped. A value that differs only in its last bits,
    /// such as one produced by arithmetic, counts as a change.
    /// </summary>
    public double Schwellenlaenge
    {
        get { return EvdaniaObjekt.Schwellenlaenge; }
        set
        {
            if (EvdaniaObjekt.Schwellenlaenge != value)
            {
                NotifyPropertyChangeStarted("Schwellenlaenge");
                EvdaniaObjekt.Schwellenlaenge = value;
                OnPropertyChanged("Schwellenlaenge");
                NotifyPropertyChangeFinished("Schwellenlaenge");
            }
        }
    }
    #endregion Properties von WehrDO

    #region Properties von KanteProfilDO
    /// <summary>
    /// The setter announces only this name. Any dependent geometry values the data object might
    /// adjust are not announced by this view model.
    /// </summary>
    public EProfiltyp Profiltyp
    {
        get
        {
            return EvdaniaObjekt.Profiltyp;
        }
        set
        {
            if (EvdaniaObjekt.Profiltyp != value)
            {
                NotifyPropertyChangeStarted("Profiltyp");
                EvdaniaObjekt.Profiltyp = value;
                OnPropertyChanged("Profiltyp");
                NotifyPropertyChangeFinished("Profiltyp");
            }
        }
    }

    /// <summary>
    /// The string comparison is ordinal and case-sensitive, so changing only the case raises
    /// events. Null and the empty string count as different values.
    /// </summary>
    public string Sonderprofilbezeichnung
    {
        get
        {
            return EvdaniaObjekt.Sonderprofilbezeichnung;
        }
        set
        {
            if (EvdaniaObjekt.Sonderprofilbezeichnung != value)
            {
                NotifyPropertyChangeStarted("Sonderprofilbezeichnung");
                EvdaniaObjekt.Sonderprofilbezeichnung = value;
                OnPropertyChanged("Sonderprofilbezeichnung");
                NotifyPropertyChangeFinished("Sonderprofilbezeichnung");
            }
        }
    }

    /// <summary>
    /// Holds a separate object from the Sonderprofilbezeichnung string. Setting one here does not
    /// raise change events for the other.
    /// </summary>
    public SonderprofilDO SonderprofilbezeichnungRef
    {
        get
        {
            return EvdaniaObjekt.SonderprofilbezeichnungRef;
        }
        set
        {
            // Assigning the instance already held is a no-op. Editing fields on that referenced
            // object never passes through this setter.
            if (EvdaniaObjekt.SonderprofilbezeichnungRef != value)
            {
                NotifyPropertyChangeStarted("SonderprofilbezeichnungRef");
                EvdaniaObjekt.SonderprofilbezeichnungRef = value;
                OnPropertyChanged("SonderprofilbezeichnungRef");
                NotifyPropertyChangeFinished("SonderprofilbezeichnungRef");
            }
        }
    }

    /// <summary>
    /// Not nullable, unlike Geometrie2 to Geometrie4, so this value always has a number and cannot
    /// be cleared to null through this property.
    /// </summary>
    public double Geometrie1
    {
        get
        {
            return EvdaniaObjekt.Geometrie1;
        }
        set
        {
            if (EvdaniaObjekt.Geometrie1 != value)
            {
                NotifyPropertyChangeStarted("Geometrie1");
                EvdaniaObjekt.Geometrie1 = value;
                OnPropertyChanged("Geometrie1");
                NotifyPropertyChangeFinished("Geometrie1");
            }
        }
    }

    /// <summary>
    /// Nullable like Geometrie3 and Geometrie4, so a null here stays distinct from 0.0 and
    /// switching between them raises the full sequence of events.
    /// </summary>
    public double? Geometrie2
    {
        get
        {
            return EvdaniaObjekt.Geometrie2;
        }
        set
        {
            if (EvdaniaObjekt.Geometrie2 != value)
            {
                NotifyPropertyChangeStarted("Geometrie2");
                EvdaniaObjekt.Geometrie2 = value;
                OnPropertyChanged("Geometrie2");
                NotifyPropertyChangeFinished("Geometrie2");
            }
        }
    }

    public double? Geometrie3
    {
        get
        {
            return EvdaniaObjekt.Geometrie3;
        }
        set
        {
            if (EvdaniaObjekt.Geometrie3 != value)
            {
                NotifyPropertyChangeStarted("Geometrie3");
                EvdaniaObjekt.Geometrie3 = value;
                OnPropertyChanged("Geometrie3");
                NotifyPropertyChangeFinished("Geometrie3");
            }
        }
    }

    public double? Geometrie4
    {
        get
        {
            return EvdaniaObjekt.Geometrie4;
        }
        set
        {
            if (EvdaniaObjekt.Geometrie4 != value)
            {
                NotifyPropertyChangeStarted("Geometrie4");
                EvdaniaObjekt.Geometrie4 = value;
                OnPropertyChanged("Geometrie4");
                NotifyPropertyChangeFinished("Geometrie4");
            }
        }
    }

    #endregion

    #region Properties von KanteSohleDO

    /// <summary>
    /// A plain double, while SohlhoeheUntenNullable is a separate nullable property. Each setter
    /// announces only its own name.
    /// </summary>
    public double SohlhoeheUnten
    {
        get
        {
            return EvdaniaObjekt.SohlhoeheUnten;
        }
        set
        {
            if (EvdaniaObjekt.SohlhoeheUnten != value)
            {
                NotifyPropertyChangeStarted("SohlhoeheUnten");
                EvdaniaObjekt.SohlhoeheUnten = value;
                OnPropertyChanged("SohlhoeheUnten");
                NotifyPropertyChangeFinished("SohlhoeheUnten");
            }
        }
    }

    public double SohlhoeheOben
    {
        get
        {
            return EvdaniaObjekt.SohlhoeheOben;
        }
        set
        {
            if (EvdaniaObjekt.SohlhoeheOben != value)
            {
                NotifyPropertyChangeStarted("SohlhoeheOben");
                EvdaniaObjekt.SohlhoeheOben = value;
                OnPropertyChanged("SohlhoeheOben");
                NotifyPropertyChangeFinished("SohlhoeheOben");
            }
        }
    }

    /// <summary>
    /// If the data object ties this value to SohlhoeheOben, bindings on SohlhoeheOben get no notice
    /// from this setter, because only this one name is announced.
    /// </summary>
    public double? SohlhoeheObenNullable
    {
        get
        {
            return EvdaniaObjekt.SohlhoeheObenNullable;
        }
        set
        {
            if (EvdaniaObjekt.SohlhoeheObenNullable != value)
            {
                NotifyPropertyChangeStarted("SohlhoeheObenNullable");
                EvdaniaObjekt.SohlhoeheObenNullable = value;
                OnPropertyChanged("SohlhoeheObenNullable");
                NotifyPropertyChangeFinished("SohlhoeheObenNullable");
            }
        }
    }

    public double? SohlhoeheUntenNullable
    {
        get
        {
            return EvdaniaObjekt.SohlhoeheUntenNullable;
        }
        set
        {
            if (EvdaniaObjekt.SohlhoeheUntenNullable != value)
            {
                NotifyPropertyChangeStarted("SohlhoeheUntenNullable");
                EvdaniaObjekt.SohlhoeheUntenNullable = value;
                OnPropertyChanged("SohlhoeheUntenNullable");
                NotifyPropertyChangeFinished("SohlhoeheUntenNullable");
            }
        }
    }

    #endregion

    #region Properties von KanteDO

    /// <summary>
    /// Nullable long, so null stays distinct from a handle of 0. Assigning a different number
    /// raises events even though nothing else in this class reacts to it.
    /// </summary>
    public long? GipsObjectExt_Handle
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_Handle;
        }
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_Handle != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_Handle");
                EvdaniaObjekt.GipsObjectExt_Handle = value;
                OnPropertyChanged("GipsObjectExt_Handle");
                NotifyPropertyChangeFinished("GipsObjectExt_Handle");
            }
        }
    }

    /// <summary>
    /// Read-only, so bindings cannot write it. If the value changes inside the data object, for
    /// example after GipsObjectExt_ConfigurationId is set, nothing here announces it.
    /// </summary>
    public string GipsObjectExt_Configuration
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_Configuration;
        }
    }

    /// <summary>
    /// Setting true while the flag is already true raises nothing. Only a transition reaches the
    /// object and the event chain.
    /// </summary>
    public bool GipsObjectExt_Redraw
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_Redraw;
        }
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_Redraw != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_Redraw");
                EvdaniaObjekt.GipsObjectExt_Redraw = value;
                OnPropertyChanged("GipsObjectExt_Redraw");
                NotifyPropertyChangeFinished("GipsObjectExt_Redraw");
            }
        }
    }

    /// <summary>
    /// Sits beside GipsObjectExt_ConfigurationObj and GipsObjectExt_Configuration. Changing the id
    /// here notifies only this name, not the related object or string.
    /// </summary>
    public int? GipsObjectExt_ConfigurationId
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_ConfigurationId;
        }
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ConfigurationId != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_ConfigurationId");
                EvdaniaObjekt.GipsObjectExt_ConfigurationId = value;
                OnPropertyChanged("GipsObjectExt_ConfigurationId");
                NotifyPropertyChangeFinished("GipsObjectExt_ConfigurationId");
            }
        }
    }

    /// <summary>
    /// Assigning the same configuration instance again is skipped. Changes made inside that
    /// instance do not flow through this property.
    /// </summary>
    public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_ConfigurationObj;
        }
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ConfigurationObj != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_ConfigurationObj");
                EvdaniaObjekt.GipsObjectExt_ConfigurationObj = value;
                OnPropertyChanged("GipsObjectExt_ConfigurationObj");
                NotifyPropertyChangeFinished("GipsObjectExt_ConfigurationObj");
            }
        }
    }

    /// <summary>
    /// Distinct from the ColorIndex property further down. Each setter writes and announces only
    /// its own member of the data object.
    /// </summary>
    public short? GipsObjectExt_ColorIndex
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_ColorIndex;
        }
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ColorIndex != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_ColorIndex");
                EvdaniaObjekt.GipsObjectExt_ColorIndex = value;
                OnPropertyChanged("GipsObjectExt_ColorIndex");
                NotifyPropertyChangeFinished("GipsObjectExt_ColorIndex");
            }
        }
    }

    /// <summary>
    /// A plain flag, whereas GipsObjectExt_ZusatzInfo2 is a string. Editing either one raises
    /// events only for its own name.
    /// </summary>
    public bool GipsObjectExt_ZusatzInfo
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_ZusatzInfo;
        }
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_ZusatzInfo");
                EvdaniaObjekt.GipsObjectExt_ZusatzInfo = value;
                OnPropertyChanged("GipsObjectExt_ZusatzInfo");
                NotifyPropertyChangeFinished("GipsObjectExt_ZusatzInfo");
            }
        }
    }

    public string GipsObjectExt_ZusatzInfo2
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_ZusatzInfo2;
        }
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_ZusatzInfo2");
                EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 = value;
                OnPropertyChanged("GipsObjectExt_ZusatzInfo2");
                NotifyPropertyChangeFinished("GipsObjectExt_ZusatzInfo2");
            }
        }
    }

    /// <summary>
    /// Nullable handle with the same null-aware comparison as GipsObjectExt_Handle. Null to null is
    /// skipped, while null to any number raises the events.
    /// </summary>
    public long? GipsObjectExt_LastHandle
    {
        get
        {
            return EvdaniaObjekt.GipsObjectExt_LastHandle;
        }
        set
        {
            if (EvdaniaObjekt.GipsObjectExt_LastHandle != value)
            {
                NotifyPropertyChangeStarted("GipsObjectExt_LastHandle");
                EvdaniaObjekt.GipsObjectExt_LastHandle = value;
                OnPropertyChanged("GipsObjectExt_LastHandle");
                NotifyPropertyChangeFinished("GipsObjectExt_LastHandle");
            }
        }
    }

    /// <summary>
    /// The base class's SetSchachtOben hook writes through this property, so every path that
    /// renames the upper node goes through the same comparison and notification steps.
    /// </summary>
    public string SchachtOben
    {
        get
        {
            return EvdaniaObjekt.SchachtOben;
        }
        set
        {
            if (EvdaniaObjekt.SchachtOben != value)
            {
                NotifyPropertyChangeStarted("SchachtOben");
                EvdaniaObjekt.SchachtOben = value;
                OnPropertyChanged("SchachtOben");
                NotifyPropertyChangeFinished("SchachtOben");
            }
        }
    }

    /// <summary>
    /// Kept apart from SchachtOben. Assigning a node object here does not change or announce the
    /// name string, and assigning a name does not change this reference.
    /// </summary>
    public KnotenDO SchachtObenRef
    {
        get
        {
            return EvdaniaObjekt.SchachtObenRef;
        }
        set
        {
            if (EvdaniaObjekt.SchachtObenRef != value)
            {
                NotifyPropertyChangeStarted("SchachtObenRef");
                EvdaniaObjekt.SchachtObenRef = value;
                OnPropertyChanged("SchachtObenRef");
                NotifyPropertyChangeFinished("SchachtObenRef");
            }
        }
    }

    /// <summary>
    /// Shared by two paths: direct binding and the base class's SetSchachtUnten hook. The ordinal
    /// string comparison decides whether either path raises events.
    /// </summary>
    public string SchachtUnten
    {
        get
        {
            return EvdaniaObjekt.SchachtUnten;
        }
        set
        {
            if (EvdaniaObjekt.SchachtUnten != value)
            {
                NotifyPropertyChangeStarted("SchachtUnten");
                EvdaniaObjekt.SchachtUnten = value;
                OnPropertyChanged("SchachtUnten");
                NotifyPropertyChangeFinished("SchachtUnten");
            }
        }
    }

    /// <summary>
    /// Assigning the node instance already held is skipped. The name in SchachtUnten is left as it
    /// is and no event is raised for it.
    /// </summary>
    public KnotenDO SchachtUntenRef
    {
        get
        {
            return EvdaniaObjekt.SchachtUntenRef;
        }
        set
        {
            if (EvdaniaObjekt.SchachtUntenRef != value)
            {
                NotifyPropertyChangeStarted("SchachtUntenRef");
                EvdaniaObjekt.SchachtUntenRef = value;
                OnPropertyChanged("SchachtUntenRef");
                NotifyPropertyChangeFinished("SchachtUntenRef");
            }
        }
    }

    /// <summary>
    /// Nullable like the other optional values, so an unset initial flow (null) is kept apart from
    /// an initial flow of 0.0.
    /// </summary>
    public double? Anfangsdurchfluss
    {
        get
        {
            return EvdaniaObjekt.Anfangsdurchfluss;
        }
        set
        {
            if (EvdaniaObjekt.Anfangsdurchfluss != value)
            {
                NotifyPropertyChangeStarted("Anfangsdurchfluss");
                EvdaniaObjekt.Anfangsdurchfluss = value;
                OnPropertyChanged("Anfangsdurchfluss");
                NotifyPropertyChangeFinished("Anfangsdurchfluss");
            }
        }
    }

    /// <summary>
    /// Exact double comparison applies, so 0.0 to 0.0 is skipped. Any numeric change, including a
    /// sign change, reaches the object and raises events.
    /// </summary>
    public double DurchflussTrocken
    {
        get
        {
            return EvdaniaObjekt.DurchflussTrocken;
        }
        set
        {
            if (EvdaniaObjekt.DurchflussTrocken != value)
            {
                NotifyPropertyChangeStarted("DurchflussTrocken");
                EvdaniaObjekt.DurchflussTrocken = value;
                OnPropertyChanged("DurchflussTrocken");
                NotifyPropertyChangeFinished("DurchflussTrocken");
            }
        }
    }

    public double Anfangswasserstand
    {
        get
        {
            return EvdaniaObjekt.Anfangswasserstand;
        }
        set
        {
            if (EvdaniaObjekt.Anfangswasserstand != value)
            {
                NotifyPropertyChangeStarted("Anfangswasserstand");
                EvdaniaObjekt.Anfangswasserstand = value;
                OnPropertyChanged("Anfangswasserstand");
                NotifyPropertyChangeFinished("Anfangswasserstand");
            }
        }
    }

    public double Anfangszustand
    {
        get
        {
            return EvdaniaObjekt.Anfangszustand;
        }
        set
        {
            if (EvdaniaObjekt.Anfangszustand != value)
            {
                NotifyPropertyChangeStarted("Anfangszustand");
                EvdaniaObjekt.Anfangszustand = value;
                OnPropertyChanged("Anfangszustand");
                NotifyPropertyChangeFinished("Anfangszustand");
            }
        }
    }

    public double Anfangsvolumen
    {
        get
        {
            return EvdaniaObjekt.Anfangsvolumen;
        }
        set
        {
            if (EvdaniaObjekt.Anfangsvolumen != value)
            {
                NotifyPropertyChangeStarted("Anfangsvolumen");
                EvdaniaObjekt.Anfangsvolumen = value;
                OnPropertyChanged("Anfangsvolumen");
                NotifyPropertyChangeFinished("Anfangsvolumen");
            }
        }
    }

    /// <summary>
    /// Toggling this flag does not announce EreignisGrenzwertAnfang, EreignisGrenzwertEnde or
    /// EreignisTrenndauer, even if the UI enables them based on it.
    /// </summary>
    public bool Ereignisbilanzierung
    {
        get
        {
            return EvdaniaObjekt.Ereignisbilanzierung;
        }
        set
        {
            if (EvdaniaObjekt.Ereignisbilanzierung != value)
            {
                NotifyPropertyChangeStarted("Ereignisbilanzierung");
                EvdaniaObjekt.Ereignisbilanzierung = value;
                OnPropertyChanged("Ereignisbilanzierung");
                NotifyPropertyChangeFinished("Ereignisbilanzierung");
            }
        }
    }

    /// <summary>
    /// No check against EreignisGrenzwertAnfang is made here. An end threshold below the start
    /// threshold is stored as given.
    /// </summary>
    public double EreignisGrenzwertEnde
    {
        get
        {
            return EvdaniaObjekt.EreignisGrenzwertEnde;
        }
        set
        {
            if (EvdaniaObjekt.EreignisGrenzwertEnde != value)
            {
                NotifyPropertyChangeStarted("EreignisGrenzwertEnde");
                EvdaniaObjekt.EreignisGrenzwertEnde = value;
                OnPropertyChanged("EreignisGrenzwertEnde");
                NotifyPropertyChangeFinished("EreignisGrenzwertEnde");
            }
        }
    }

    public double EreignisGrenzwertAnfang
    {
        get
        {
            return EvdaniaObjekt.EreignisGrenzwertAnfang;
        }
        set
        {
            if (EvdaniaObjekt.EreignisGrenzwertAnfang != value)
            {
                NotifyPropertyChangeStarted("EreignisGrenzwertAnfang");
                EvdaniaObjekt.EreignisGrenzwertAnfang = value;
                OnPropertyChanged("EreignisGrenzwertAnfang");
                NotifyPropertyChangeFinished("EreignisGrenzwertAnfang");
            }
        }
    }

    /// <summary>
    /// Stored as a plain double, with no check for zero or negative values in this setter.
    /// </summary>
    public double EreignisTrenndauer
    {
        get
        {
            return EvdaniaObjekt.EreignisTrenndauer;
        }
        set
        {
            if (EvdaniaObjekt.EreignisTrenndauer != value)
            {
                NotifyPropertyChangeStarted("EreignisTrenndauer");
                EvdaniaObjekt.EreignisTrenndauer = value;
                OnPropertyChanged("EreignisTrenndauer");
                NotifyPropertyChangeFinished("EreignisTrenndauer");
            }
        }
    }

    /// <summary>
    /// The comparison is ordinal and case-sensitive. Replacing "pvc" with "PVC" counts as a change
    /// and raises the full sequence of events.
    /// </summary>
    public string Material
    {
        get
        {
            return EvdaniaObjekt.Material;
        }
        set
        {
            if (EvdaniaObjekt.Material != value)
            {
                NotifyPropertyChangeStarted("Material");
                EvdaniaObjekt.Material = value;
                OnPropertyChanged("Material");
                NotifyPropertyChangeFinished("Material");
            }
        }
    }

    public bool EreignisIndividuell
    {
        get
        {
            return EvdaniaObjekt.EreignisIndividuell;
        }
        set
        {
            if (EvdaniaObjekt.EreignisIndividuell != value)
            {
                NotifyPropertyChangeStarted("EreignisIndividuell");
                EvdaniaObjekt.EreignisIndividuell = value;
                OnPropertyChanged("EreignisIndividuell");
                NotifyPropertyChangeFinished("EreignisIndividuell");
            }
        }
    }

    public string Zusatztext1
    {
        get
        {
            return EvdaniaObjekt.Zusatztext1;
        }
        set
        {
            if (EvdaniaObjekt.Zusatztext1 != value)
            {
                NotifyPropertyChangeStarted("Zusatztext1");
                EvdaniaObjekt.Zusatztext1 = value;
                OnPropertyChanged("Zusatztext1");
                NotifyPropertyChangeFinished("Zusatztext1");
            }
        }
    }

    public string Zusatztext2
    {
        get
        {
            return EvdaniaObjekt.Zusatztext2;
        }
        set
        {
            if (EvdaniaObjekt.Zusatztext2 != value)
            {
                NotifyPropertyChangeStarted("Zusatztext2");
                EvdaniaObjekt.Zusatztext2 = value;
                OnPropertyChanged("Zusatztext2");
                NotifyPropertyChangeFinished("Zusatztext2");
            }
        }
    }

    /// <summary>
    /// Assigning the instance already held compares equal to itself and raises nothing. Changing
    /// coordinates inside that same LineString in place therefore never notifies bindings through
    /// this property.
    /// </summary>
    public NetTopologySuite.Geometries.LineString Geometry
    {
        get
        {
            return EvdaniaObjekt.Geometry;
        }
        set
        {
            // Uses the inequality operator that the LineString type provides. This is the only
            // gate between a new geometry and the change events.
            if (EvdaniaObjekt.Geometry != value)
            {
                NotifyPropertyChangeStarted("Geometry");
                EvdaniaObjekt.Geometry = value;
                OnPropertyChanged("Geometry");
                NotifyPropertyChangeFinished("Geometry");
            }
        }
    }

    /// <summary>
    /// Read-only with no change notification from this class. Views bound to it refresh only when
    /// something else announces the name or the binding is rebuilt.
    /// </summary>
    public bool HasMessdaten
    {
        get
        {
            return EvdaniaObjekt.HasMessdaten;
        }
    }

    #endregion Properties von KanteDO

    #region Properties von ElementDO

    /// <summary>
    /// A read-only pass-through. No setter exists, so two-way bindings to this property fail.
    /// </summary>
    public bool IstKnoten
    {
        get
        {
            return EvdaniaObjekt.IstKnoten;
        }
    }

    /// <summary>
    /// The enum comparison checks underlying values. Reassigning the current status raises nothing,
    /// while any other status raises the full sequence of events.
    /// </summary>
    public EPlanungsstatus Planungsstatus
    {
        get
        {
            return EvdaniaObjekt.Planungsstatus;
        }
        set
        {
            if (EvdaniaObjekt.Planungsstatus != value)
            {
                NotifyPropertyChangeStarted("Planungsstatus");
                EvdaniaObjekt.Planungsstatus = value;
                OnPropertyChanged("Planungsstatus");
                NotifyPropertyChangeFinished("Planungsstatus");
            }
        }
    }

    #endregion Properties von ElementDO

    #region Properties von ModellObjektDO

    /// <summary>
    /// Setting Color announces only "Color". A binding on the read-only DisplayColor, which is read
    /// from the same object, gets no update from this setter.
    /// </summary>
    public int? Color
    {
        get
        {
            return EvdaniaObjekt.Color;
        }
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
    /// Getter only, and never announced by this class. It shows a new value only when an event for
    /// this name comes from elsewhere or the binding is re-read.
    /// </summary>
    public System.Drawing.Color? DisplayColor
    {
        get
        {
            return EvdaniaObjekt.DisplayColor;
        }
    }

    /// <summary>
    /// Nullable short, so clearing to null counts as a change from any index. It is separate from
    /// GipsObjectExt_ColorIndex.
    /// </summary>
    public short? ColorIndex
    {
        get
        {
            return EvdaniaObjekt.ColorIndex;
        }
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
    /// Only a real change of visibility reaches the data object. Setting false while it is already
    /// false raises no events.
    /// </summary>
    public bool Visible
    {
        get
        {
            return EvdaniaObjekt.Visible;
        }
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

    public string ColorLayerName
    {
        get
        {
            return EvdaniaObjekt.ColorLayerName;
        }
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

    #endregion Properties von ModellObjektDO

    #region Properties von EvdaniaObjektDO

    /// <summary>
    /// DateTime equality compares only ticks and ignores Kind. Assigning the same instant with a
    /// different Kind is treated as unchanged and raises nothing.
    /// </summary>
    public DateTime LastModified
    {
        get
        {
            return EvdaniaObjekt.LastModified;
        }
        set
        {
            // Writing a timestamp here goes through the same notification sequence as user edits.
            // Code that stamps modification times through this property raises property-changed
            // events too.
            if (EvdaniaObjekt.LastModified != value)
            {
                NotifyPropertyChangeStarted("LastModified");
                EvdaniaObjekt.LastModified = value;
                OnPropertyChanged("LastModified");
                NotifyPropertyChangeFinished("LastModified");
            }
        }
    }

    #endregion Properties von EvdaniaObjektDO

    #region Properties von BaseEntity

    /// <summary>
    /// Read-only view of the record state. Nothing in this class raises a change event for it, even
    /// when other setters alter the object.
    /// </summary>
    public BaseEntity.ERecordState StateModelDB
    {
        get
        {
            return EvdaniaObjekt.StateModelDB;
        }
    }

    /// <summary>
    /// Read-only pass-through with no setter and no change notification from this view model.
    /// </summary>
    public string Objektart
    {
        get
        {
            return EvdaniaObjekt.Objektart;
        }
    }

    /// <summary>
    /// Holds a delegate taken straight from the data object. Reading it returns that same delegate,
    /// and assigning it replaces the handler stored on the object.
    /// </summary>
    public AcceptPendingChangeHandler PendingChange
    {
        get
        {
            return EvdaniaObjekt.PendingChange;
        }
        set
        {
            // Delegate inequality compares target and method, so a new delegate wrapping the same
            // method on the same target counts as equal and is skipped.
            if (EvdaniaObjekt.PendingChange != value)
            {
                NotifyPropertyChangeStarted("PendingChange");
                EvdaniaObjekt.PendingChange = value;
                OnPropertyChanged("PendingChange");
                NotifyPropertyChangeFinished("PendingChange");
            }
        }
    }

    #endregion Properties von BaseEntity
}
