/*
 * Holds the settings of one longitudinal-section view as a persistent data object. It stores
 * display flags, a reference height, a link to another section used as background (HgLsDef with
 * its resolved HgLsDefRef), up to four result-file slots (path, curve type, label-band flag), and
 * a path of edges kept only as the encoded string Kanten. Every setter stores a value, marks the
 * object modified and raises Started, Changed and Finished events only when the value really
 * changes. Copy2Old and CopyFromOld snapshot and restore the values, ExecuteDbCommand writes them
 * to a prepared command, and Validate and CheckReferences run the validation rules. The path
 * members decode Kanten on every access, look each name up in the ExtranSystem, and from the
 * result derive the ordered nodes, the interleaved elements and the height extremes; edits
 * re-encode the string.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using Evdania.Extran.Data.DataObjects.StringListParser;
using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Evdania.Extran.Data.DataObjects.EvdaniaLaengsschnitt persistence enabled data object 
  /// </summary>
  [Serializable]
  [System.ComponentModel.Description("EvdaniaLaengsschnitt")]
  [DBModel("EvdaniaLaengsschnitt", true)]
  public class EvdaniaLaengsschnittDO
    : EvdaniaObjektDO
  {
    #region Gesamtes Profil
    /// <summary>
    /// m_UseReferenzHoehe
    /// </summary>
    protected Boolean m_UseReferenzHoehe;
    /// <summary>
    /// m_UseReferenzHoeheOld
    /// </summary>
    protected Boolean m_UseReferenzHoeheOld;
    /// <summary>
    /// UseReferenzHoehe
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_UseReferenzHoehe", -1, false, true, false, false, false, -1, true)]
    public Boolean UseReferenzHoehe
    {
      get
      {
        return this.m_UseReferenzHoehe;
      }
      // Every plain setter in this class follows the same order. It compares the new value with
      // the stored one, marks the object modified, stores the value, then raises Started, Changed
      // and Finished. Assigning an equal value does nothing: no events and no SetModified call.
      // That is why CopyFromOld can reassign every field without dirtying the ones that did not
      // change.
      set
      {
        bool notify = false;
        if(value != this.m_UseReferenzHoehe)
        {
          // SetModified is called before the new value is stored, so the modified state is already
          // set when the first notification fires.
          this.SetModified();
          this.m_UseReferenzHoehe = value;
          notify = true;
        }

        if(notify)
        {
          // Started is raised only after the field holds the new value, so a Started handler
          // already reads the new value, not the old one.
          this.NotifyPropertyChangedStarted("UseReferenzHoehe");
        }

        if(notify)
        {
          // Changed and Finished follow Started for the same property name. A listener that pairs
          // Started with Finished therefore sees exactly one pair per real change.
          this.NotifyPropertyChanged("UseReferenzHoehe");
          this.NotifyPropertyChangedFinished("UseReferenzHoehe");
        }
      }
    }
    /// <summary>
    /// m_ReferenzHoehe
    /// </summary>
    protected Double m_ReferenzHoehe;
    /// <summary>
    /// m_ReferenzHoeheOld
    /// </summary>
    protected Double m_ReferenzHoeheOld;
    /// <summary>
    /// ReferenzHoehe
    /// </summary>
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_ReferenzHoehe", -1, false, true, false, false, false, -1, true)]
    public Double ReferenzHoehe
    {
      get
      {
        return this.m_ReferenzHoehe;
      }
      set
      {
        bool notify = false;
        // Doubles are compared exactly, so 1.0 against 1.0000000001 counts as a change. Because
        // NaN != NaN is true, assigning NaN marks the object modified and notifies each time, even
        // when NaN is already stored.
        if(value != this.m_ReferenzHoehe)
        {
          this.SetModified();
          this.m_ReferenzHoehe = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("ReferenzHoehe");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("ReferenzHoehe");
          this.NotifyPropertyChangedFinished("ReferenzHoehe");
        }
      }
    }
    /// <summary>
    /// m_ShowProfilLegende
    /// </summary>
    protected Boolean m_ShowProfilLegende;
    /// <summary>
    /// m_ShowProfilLegendeOld
    /// </summary>
    protected Boolean m_ShowProfilLegendeOld;
    /// <summary>
    /// ShowProfilLegende
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_ShowProfilLegende", -1, false, true, false, false, false, -1, true)]
    public Boolean ShowProfilLegende
    {
      get
      {
        return this.m_ShowProfilLegende;
      }
      set
      {
        bool notify = false;
        // Written to @ShowProfilLegende in ExecuteDbCommandStamm and copied in Copy2Old and
        // CopyFromOld. A new flag of this kind needs entries in all three places, or it will be
        // neither saved nor restored.
        if(value != this.m_ShowProfilLegende)
        {
          this.SetModified();
          this.m_ShowProfilLegende = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("ShowProfilLegende");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("ShowProfilLegende");
          this.NotifyPropertyChangedFinished("ShowProfilLegende");
        }
      }
    }
    /// <summary>
    /// m_ShowRechenlaufLegende
    /// </summary>
    protected Boolean m_ShowRechenlaufLegende;
    /// <summary>
    /// m_ShowRechenlaufLegendeOld
    /// </summary>
    protected Boolean m_ShowRechenlaufLegendeOld;
    /// <summary>
    /// ShowRechenlaufLegende
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_ShowRechenlaufLegende", -1, false, true, false, false, false, -1, true)]
    public Boolean ShowRechenlaufLegende
    {
      get
      {
        return this.m_ShowRechenlaufLegende;
      }
      set
      {
        bool notify = false;
        // Same change-only pattern as the other flags. Reassigning the current value raises no
        // event, so UI bindings see only real toggles.
        if(value != this.m_ShowRechenlaufLegende)
        {
          this.SetModified();
          this.m_ShowRechenlaufLegende = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("ShowRechenlaufLegende");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("ShowRechenlaufLegende");
          this.NotifyPropertyChangedFinished("ShowRechenlaufLegende");
        }
      }
    }
    /// <summary>
    /// m_VerbindeDeckelhoehen
    /// </summary>
    protected Boolean m_VerbindeDeckelhoehen;
    /// <summary>
    /// m_VerbindeDeckelhoehenOld
    /// </summary>
    protected Boolean m_VerbindeDeckelhoehenOld;
    /// <summary>
    /// VerbindeDeckelhoehen
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_VerbindeDeckelhoehen", -1, false, true, false, false, false, -1, true)]
    public Boolean VerbindeDeckelhoehen
    {
      get
      {
        return this.m_VerbindeDeckelhoehen;
      }
      set
      {
        bool notify = false;
        // A change here reaches storage only through the @VerbindeDeckelhoehen parameter line. The
        // Old field keeps the value captured by the last Copy2Old call.
        if(value != this.m_VerbindeDeckelhoehen)
        {
          this.SetModified();
          this.m_VerbindeDeckelhoehen = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("VerbindeDeckelhoehen");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("VerbindeDeckelhoehen");
          this.NotifyPropertyChangedFinished("VerbindeDeckelhoehen");
        }
      }
    }
    /// <summary>
    /// m_VerbindeGelaendehoehen
    /// </summary>
    protected Boolean m_VerbindeGelaendehoehen;
    /// <summary>
    /// m_VerbindeGelaendehoehenOld
    /// </summary>
    protected Boolean m_VerbindeGelaendehoehenOld;
    /// <summary>
    /// VerbindeGelaendehoehen
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_VerbindeGelaendehoehen", -1, false, true, false, false, false, -1, true)]
    public Boolean VerbindeGelaendehoehen
    {
      get
      {
        return this.m_VerbindeGelaendehoehen;
      }
      set
      {
        bool notify = false;
        // The bool comparison makes repeated true or false assignments free of side effects.
        if(value != this.m_VerbindeGelaendehoehen)
        {
          this.SetModified();
          this.m_VerbindeGelaendehoehen = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("VerbindeGelaendehoehen");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("VerbindeGelaendehoehen");
          this.NotifyPropertyChangedFinished("VerbindeGelaendehoehen");
        }
      }
    }
    /// <summary>
    /// m_ShowKreuzendeHaltungen
    /// </summary>
    protected Boolean m_ShowKreuzendeHaltungen;
    /// <summary>
    /// m_ShowKreuzendeHaltungenOld
    /// </summary>
    protected Boolean m_ShowKreuzendeHaltungenOld;
    /// <summary>
    /// ShowKreuzendeHaltungen
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_ShowKreuzendeHaltungen", -1, false, true, false, false, false, -1, true)]
    public Boolean ShowKreuzendeHaltungen
    {
      get
      {
        return this.m_ShowKreuzendeHaltungen;
      }
      set
      {
        bool notify = false;
        // Like every plain flag here, this setter runs no validation rule, so any value is
        // accepted.
        if(value != this.m_ShowKreuzendeHaltungen)
        {
          this.SetModified();
          this.m_ShowKreuzendeHaltungen = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("ShowKreuzendeHaltungen");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("ShowKreuzendeHaltungen");
          this.NotifyPropertyChangedFinished("ShowKreuzendeHaltungen");
        }
      }
    }
    /// <summary>
    /// m_ShowAnschlHaltungen
    /// </summary>
    protected Boolean m_ShowAnschlHaltungen;
    /// <summary>
    /// m_ShowAnschlHaltungenOld
    /// </summary>
    protected Boolean m_ShowAnschlHaltungenOld;
    /// <summary>
    /// ShowAnschlHaltungen
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_ShowAnschlHaltungen", -1, false, true, false, false, false, -1, true)]
    public Boolean ShowAnschlHaltungen
    {
      get
      {
        return this.m_ShowAnschlHaltungen;
      }
      set
      {
        bool notify = false;
        // Stored and restored together with ShowKreuzendeHaltungen through the same Stamm and
        // Old-field mechanism.
        if(value != this.m_ShowAnschlHaltungen)
        {
          this.SetModified();
          this.m_ShowAnschlHaltungen = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("ShowAnschlHaltungen");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("ShowAnschlHaltungen");
          this.NotifyPropertyChangedFinished("ShowAnschlHaltungen");
        }
      }
    }
    /// <summary>
    /// m_UseRechenlaufMaximum
    /// </summary>
    protected Boolean m_UseRechenlaufMaximum;
    /// <summary>
    /// m_UseRechenlaufMaximumOld
    /// </summary>
    protected Boolean m_UseRechenlaufMaximumOld;
    /// <summary>
    /// UseRechenlaufMaximum
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_UseRechenlaufMaximum", -1, false, true, false, false, false, -1, true)]
    public Boolean UseRechenlaufMaximum
    {
      get
      {
        return this.m_UseRechenlaufMaximum;
      }
      set
      {
        bool notify = false;
        // Saved as @UseRechenlaufMaximum. No other member of this class reads the flag.
        if(value != this.m_UseRechenlaufMaximum)
        {
          this.SetModified();
          this.m_UseRechenlaufMaximum = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("UseRechenlaufMaximum");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("UseRechenlaufMaximum");
          this.NotifyPropertyChangedFinished("UseRechenlaufMaximum");
        }
      }
    }
    /// <summary>
    /// m_Kanten
    /// </summary>
    protected String m_Kanten;
    /// <summary>
    /// m_KantenOld
    /// </summary>
    protected String m_KantenOld;
    /// <summary>
    /// Kanten
    /// </summary>
    [DBModel(2048)]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_Kanten", -1, false, true, false, false, false, 2048, true)]
    public String Kanten
    {
      get
      {
        return this.m_Kanten;
      }
      set
      {
        bool notify = false;
        // Kanten is the only stored form of the path. KantenRefs, KantenNames, the push, remove
        // and reverse methods and RepairPathChangedPath all read or rewrite this encoded string,
        // so each path edit arrives here and raises one Kanten notification. String inequality is
        // ordinal, so a difference only in case or whitespace counts as a change.
        if(value != this.m_Kanten)
        {
          this.SetModified();
          this.m_Kanten = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("Kanten");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("Kanten");
          this.NotifyPropertyChangedFinished("Kanten");
        }
      }
    }
    /// <summary>
    /// m_AbweichStationierung
    /// </summary>
    protected Double? m_AbweichStationierung;
    /// <summary>
    /// m_AbweichStationierungOld
    /// </summary>
    protected Double? m_AbweichStationierungOld;
    /// <summary>
    /// AbweichStationierung
    /// </summary>
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_AbweichStationierung", -1, true, true, false, false, false, -1, true)]
    public Double? AbweichStationierung
    {
      get
      {
        return this.m_AbweichStationierung;
      }
      set
      {
        bool notify = false;
        // The lifted != on Double? treats null against null as equal, and null against any number
        // as different. Clearing an already empty value therefore raises no events.
        if(value != this.m_AbweichStationierung)
        {
          this.SetModified();
          this.m_AbweichStationierung = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("AbweichStationierung");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("AbweichStationierung");
          this.NotifyPropertyChangedFinished("AbweichStationierung");
        }
      }
    }
	#endregion
    #region Hintergrund

    /// <summary>
    /// m_HgLsDef
    /// </summary>
    protected string m_HgLsDef;
    /// <summary>
    /// m_HgLsDefOld
    /// </summary>
    protected string m_HgLsDefOld;
    /// <summary>
    /// The resolved object for the name in m_HgLsDef. SetReferenceName and SetReference keep the
    /// two in step. Copy2Old does not snapshot it; restoring the name through the HgLsDef setter
    /// resolves it again.
    /// </summary>
    private EvdaniaLaengsschnittDO m_HgLsDefRef;
    /// <summary>
    /// ruleEvdaniaLaengsschnittHgLsDefRef
    /// </summary>
    public static ValidationRule<EvdaniaLaengsschnittDO> ruleEvdaniaLaengsschnittHgLsDefRef = new ValidationRule<EvdaniaLaengsschnittDO>(
      entity => ruleEvdaniaLaengsschnittHgLsDefRef.Validate(entity, entity.m_HgLsDefRef),
      new CheckElement[] {
         new CheckReference() { Reference = "HgLsDef", Typ = Evdania.Basestructures.Enums.ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" }}, ("ruleEvdaniaLaengsschnittHgLsDefRef".GetHashCode()),
      "HgLsDef");
    /// <summary>
    /// HgLsDef
    /// </summary>
    [DBModel(30)]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_HgLsDef", -1, true, true, false, false, true, 30, true)]
    public string HgLsDef
    {
      get
      {
        return this.m_HgLsDef;
      }
      set
      {
        bool notify = false;
        // When the system has TrimEnd set, trailing whitespace is stripped before the comparison.
        // "Ls1  " and "Ls1" then count as the same name, and the stored name never ends in
        // whitespace. Without a system, or with a null value, the value is kept as given.
        if(evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
        {
          value = value.TrimEnd();
        }

        if(value != this.m_HgLsDef)
        {
          this.SetModified();
          this.m_HgLsDef = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("HgLsDef");
        }

        // SetReferenceName is called with the current name on every assignment, not only on a
        // change, and the reference rule is re-checked each time. Reassigning the same name
        // therefore refreshes m_HgLsDefRef and its rule result without raising events.
        SetReferenceName<EvdaniaLaengsschnittDO>(ref this.m_HgLsDefRef, this.m_HgLsDef);
        ruleEvdaniaLaengsschnittHgLsDefRef.IsValid(this);

        if(notify)
        {
          this.NotifyPropertyChanged("HgLsDef");
          // HgLsDefRef is announced together with HgLsDef, because the reference follows the name.
          this.NotifyPropertyChanged("HgLsDefRef");
          this.NotifyPropertyChangedFinished("HgLsDef");
        }
      }
    }
    /// <summary>
    /// HgLsDefRef
    /// </summary>
    [DBModel("int?")]
    [System.ComponentModel.Description("Referenz")]
    public EvdaniaLaengsschnittDO HgLsDefRef
    {
      get
      {
        return this.m_HgLsDefRef;
      }
      set
      {
        // Change detection here compares the referenced objects, not their names.
        bool notify = value != this.m_HgLsDefRef;
        if(notify)
          this.NotifyPropertyChangedStarted("HgLsDefRef");
        // The old name is kept so that HgLsDef is announced only if SetReference actually changed
        // the stored name.
        string oldName = m_HgLsDef;
        // SetReference updates the object field and the name field in one call, keeping m_HgLsDef
        // and m_HgLsDefRef consistent.
        SetReference<EvdaniaLaengsschnittDO>(ref this.m_HgLsDefRef, ref this.m_HgLsDef, value);
        ruleEvdaniaLaengsschnittHgLsDefRef.IsValid(this);
        if(notify)
        {
          // Unlike the plain setters, SetModified runs after the fields are updated and only when
          // the referenced object differs. A different object that carries the same name still
          // marks this object modified but does not announce HgLsDef.
          this.SetModified();
          this.NotifyPropertyChanged("HgLsDefRef");
          this.NotifyPropertyChangedFinished("HgLsDefRef");
          if(oldName != m_HgLsDef)
            this.NotifyPropertyChanged("HgLsDef");
        }
      }
    }
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_HgLsOffsetLinks
    /// </summary>
    protected Double m_HgLsOffsetLinks;
    /// <summary>
    /// m_HgLsOffsetLinksOld
    /// </summary>
    protected Double m_HgLsOffsetLinksOld;
    /// <summary>
    /// HgLsOffsetLinks
    /// </summary>
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_HgLsOffsetLinks", -1, false, true, false, false, false, -1, true)]
    public Double HgLsOffsetLinks
    {
      get
      {
        return this.m_HgLsOffsetLinks;
      }
      set
      {
        bool notify = false;
        // Offsets are compared exactly, like all doubles here. Setting 0.0 on a fresh object
        // raises nothing, because the field starts at 0.
        if(value != this.m_HgLsOffsetLinks)
        {
          this.SetModified();
          this.m_HgLsOffsetLinks = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("HgLsOffsetLinks");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("HgLsOffsetLinks");
          this.NotifyPropertyChangedFinished("HgLsOffsetLinks");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_HgLsOffsetRechts
    /// </summary>
    protected Double m_HgLsOffsetRechts;
    /// <summary>
    /// m_HgLsOffsetRechtsOld
    /// </summary>
    protected Double m_HgLsOffsetRechtsOld;
    /// <summary>
    /// HgLsOffsetRechts
    /// </summary>
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_HgLsOffsetRechts", -1, false, true, false, false, false, -1, true)]
    public Double HgLsOffsetRechts
    {
      get
      {
        return this.m_HgLsOffsetRechts;
      }
      set
      {
        bool notify = false;
        // Saved as @HgLsOffsetRechts and restored from m_HgLsOffsetRechtsOld; no rule limits the
        // range.
        if(value != this.m_HgLsOffsetRechts)
        {
          this.SetModified();
          this.m_HgLsOffsetRechts = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("HgLsOffsetRechts");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("HgLsOffsetRechts");
          this.NotifyPropertyChangedFinished("HgLsOffsetRechts");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_HgLsBasis
    /// </summary>
    protected Double m_HgLsBasis;
    /// <summary>
    /// m_HgLsBasisOld
    /// </summary>
    protected Double m_HgLsBasisOld;
    /// <summary>
    /// HgLsBasis
    /// </summary>
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_HgLsBasis", -1, false, true, false, false, false, -1, true)]
    public Double HgLsBasis
    {
      get
      {
        return this.m_HgLsBasis;
      }
      set
      {
        bool notify = false;
        // Exact double comparison, so values differing only in the last bit still count as a
        // change.
        if(value != this.m_HgLsBasis)
        {
          this.SetModified();
          this.m_HgLsBasis = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("HgLsBasis");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("HgLsBasis");
          this.NotifyPropertyChangedFinished("HgLsBasis");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_HgLsInStranglaenge
    /// </summary>
    protected Boolean m_HgLsInStranglaenge = true;
    /// <summary>
    /// m_HgLsInStranglaengeOld
    /// </summary>
    protected Boolean m_HgLsInStranglaengeOld;
    /// <summary>
    /// HgLsInStranglaenge
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_HgLsInStranglaenge", -1, false, true, false, false, false, -1, true)]
    public Boolean HgLsInStranglaenge
    {
      get
      {
        return this.m_HgLsInStranglaenge;
      }
      set
      {
        bool notify = false;
        // The field starts as true on a new object, while m_HgLsInStranglaengeOld starts as false.
        // Copy2Old must therefore run before CopyFromOld; otherwise CopyFromOld would turn this
        // flag false.
        if(value != this.m_HgLsInStranglaenge)
        {
          this.SetModified();
          this.m_HgLsInStranglaenge = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("HgLsInStranglaenge");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("HgLsInStranglaenge");
          this.NotifyPropertyChangedFinished("HgLsInStranglaenge");
        }
      }
    }
    #endregion

    /// <summary>
    /// m_RL1Path
    /// </summary>
    protected String m_RL1Path;
    /// <summary>
    /// m_RL1PathOld
    /// </summary>
    protected String m_RL1PathOld;
    /// <summary>
    /// ruleEvdaniaLaengsschnittRL1Path
    /// </summary>
    public static ValidationRule<EvdaniaLaengsschnittDO> ruleEvdaniaLaengsschnittRL1Path = new ValidationRule<EvdaniaLaengsschnittDO>(
      entity => ruleEvdaniaLaengsschnittRL1Path.Validate(entity, entity.RL1Path),
      new CheckElement[] {
         new CheckCondition<EvdaniaLaengsschnittDO>() { Condition = delegate(EvdaniaLaengsschnittDO Me) { return Me.CheckRL1Path(); }, Message = GetResourceString("EvdaniaLaengsschnittDO_RL1Path_ConditionValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Error }}, ("ruleEvdaniaLaengsschnittRL1Path".GetHashCode()),
      "RL1Path");
    /// <summary>
    /// RL1Path
    /// </summary>
    [DBModel(1024)]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL1Path", -1, false, true, false, false, false, 1024, true)]
    public String RL1Path
    {
      get
      {
        return this.m_RL1Path;
      }
      set
      {
        bool notify = false;
        // Ordinal string comparison: a path differing only in letter case counts as a change here,
        // even on file systems that ignore case.
        if(value != this.m_RL1Path)
        {
          this.SetModified();
          this.m_RL1Path = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL1Path");
        }

        // The file-existence rule runs on every assignment, changed or not. Reassigning the same
        // path re-checks whether the file exists at that moment.
        ruleEvdaniaLaengsschnittRL1Path.IsValid(this);

        if(notify)
        {
          this.NotifyPropertyChanged("RL1Path");
          this.NotifyPropertyChangedFinished("RL1Path");
        }
      }
    }
    /// <summary>
    /// m_RL2Path
    /// </summary>
    protected String m_RL2Path;
    /// <summary>
    /// m_RL2PathOld
    /// </summary>
    protected String m_RL2PathOld;
    /// <summary>
    /// ruleEvdaniaLaengsschnittRL2Path
    /// </summary>
    public static ValidationRule<EvdaniaLaengsschnittDO> ruleEvdaniaLaengsschnittRL2Path = new ValidationRule<EvdaniaLaengsschnittDO>(
      entity => ruleEvdaniaLaengsschnittRL2Path.Validate(entity, entity.RL2Path),
      new CheckElement[] {
         new CheckCondition<EvdaniaLaengsschnittDO>() { Condition = delegate(EvdaniaLaengsschnittDO Me) { return Me.CheckRL2Path(); }, Message = GetResourceString("EvdaniaLaengsschnittDO_RL2Path_ConditionValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Error }}, ("ruleEvdaniaLaengsschnittRL2Path".GetHashCode()),
      "RL2Path");
    /// <summary>
    /// RL2Path
    /// </summary>
    [DBModel(1024)]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL2Path", -1, false, true, false, false, false, 1024, true)]
    public String RL2Path
    {
      get
      {
        return this.m_RL2Path;
      }
      set
      {
        bool notify = false;
        // Slot 2 of the result files; GetDefinedResultDBs returns this path under key 2.
        if(value != this.m_RL2Path)
        {
          this.SetModified();
          this.m_RL2Path = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL2Path");
        }

        // Runs CheckRL2Path through the rule, so an empty path is valid and a set path must name
        // an existing file.
        ruleEvdaniaLaengsschnittRL2Path.IsValid(this);

        if(notify)
        {
          this.NotifyPropertyChanged("RL2Path");
          this.NotifyPropertyChangedFinished("RL2Path");
        }
      }
    }
    /// <summary>
    /// m_RL3Path
    /// </summary>
    protected String m_RL3Path;
    /// <summary>
    /// m_RL3PathOld
    /// </summary>
    protected String m_RL3PathOld;
    /// <summary>
    /// ruleEvdaniaLaengsschnittRL3Path
    /// </summary>
    public static ValidationRule<EvdaniaLaengsschnittDO> ruleEvdaniaLaengsschnittRL3Path = new ValidationRule<EvdaniaLaengsschnittDO>(
      entity => ruleEvdaniaLaengsschnittRL3Path.Validate(entity, entity.RL3Path),
      new CheckElement[] {
         new CheckCondition<EvdaniaLaengsschnittDO>() { Condition = delegate(EvdaniaLaengsschnittDO Me) { return Me.CheckRL3Path(); }, Message = GetResourceString("EvdaniaLaengsschnittDO_RL3Path_ConditionValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Error }}, ("ruleEvdaniaLaengsschnittRL3Path".GetHashCode()),
      "RL3Path");
    /// <summary>
    /// RL3Path
    /// </summary>
    [DBModel(1024)]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL3Path", -1, false, true, false, false, false, 1024, true)]
    public String RL3Path
    {
      get
      {
        return this.m_RL3Path;
      }
      set
      {
        bool notify = false;
        // Slot 3; it follows the same compare, notify and validate order as RL1Path.
        if(value != this.m_RL3Path)
        {
          this.SetModified();
          this.m_RL3Path = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL3Path");
        }

        // Re-validated on each set, so the rule result always reflects the latest assignment.
        ruleEvdaniaLaengsschnittRL3Path.IsValid(this);

        if(notify)
        {
          this.NotifyPropertyChanged("RL3Path");
          this.NotifyPropertyChangedFinished("RL3Path");
        }
      }
    }
    /// <summary>
    /// m_RL4Path
    /// </summary>
    protected String m_RL4Path;
    /// <summary>
    /// m_RL4PathOld
    /// </summary>
    protected String m_RL4PathOld;
    /// <summary>
    /// ruleEvdaniaLaengsschnittRL4Path
    /// </summary>
    public static ValidationRule<EvdaniaLaengsschnittDO> ruleEvdaniaLaengsschnittRL4Path = new ValidationRule<EvdaniaLaengsschnittDO>(
      entity => ruleEvdaniaLaengsschnittRL4Path.Validate(entity, entity.RL4Path),
      new CheckElement[] {
         new CheckCondition<EvdaniaLaengsschnittDO>() { Condition = delegate(EvdaniaLaengsschnittDO Me) { return Me.CheckRL4Path(); }, Message = GetResourceString("EvdaniaLaengsschnittDO_RL4Path_ConditionValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Error }}, ("ruleEvdaniaLaengsschnittRL4Path".GetHashCode()),
      "RL4Path");
    /// <summary>
    /// RL4Path
    /// </summary>
    [DBModel(1024)]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL4Path", -1, false, true, false, false, false, 1024, true)]
    public String RL4Path
    {
      get
      {
        return this.m_RL4Path;
      }
      set
      {
        bool notify = false;
        // Slot 4; GetDefinedResultDBs returns it under key 4.
        if(value != this.m_RL4Path)
        {
          this.SetModified();
          this.m_RL4Path = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL4Path");
        }

        // The rule is checked between Started and Changed, so Changed handlers already see the
        // updated validation state.
        ruleEvdaniaLaengsschnittRL4Path.IsValid(this);

        if(notify)
        {
          this.NotifyPropertyChanged("RL4Path");
          this.NotifyPropertyChangedFinished("RL4Path");
        }
      }
    }
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_RL1GLType
    /// </summary>
    protected EEvdaniaLaengsschnittGanglinienType m_RL1GLType;
    /// <summary>
    /// m_RL1GLTypeOld
    /// </summary>
    protected EEvdaniaLaengsschnittGanglinienType m_RL1GLTypeOld;
    /// <summary>
    /// RL1GLType
    /// </summary>
    [DBModel("EEvdaniaLaengsschnittGanglinienType")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL1GLType", -1, false, true, false, false, false, -1, true)]
    public EEvdaniaLaengsschnittGanglinienType RL1GLType
    {
      get
      {
        return this.m_RL1GLType;
      }
      set
      {
        bool notify = false;
        // Enum values are compared by their underlying value. GetResultDBGLType returns this one
        // under key 1, and ExecuteDbCommandStamm passes it to @RL1GLType as the enum itself.
        if(value != this.m_RL1GLType)
        {
          this.SetModified();
          this.m_RL1GLType = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL1GLType");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("RL1GLType");
          this.NotifyPropertyChangedFinished("RL1GLType");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_RL2GLType
    /// </summary>
    protected EEvdaniaLaengsschnittGanglinienType m_RL2GLType;
    /// <summary>
    /// m_RL2GLTypeOld
    /// </summary>
    protected EEvdaniaLaengsschnittGanglinienType m_RL2GLTypeOld;
    /// <summary>
    /// RL2GLType
    /// </summary>
    [DBModel("EEvdaniaLaengsschnittGanglinienType")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL2GLType", -1, false, true, false, false, false, -1, true)]
    public EEvdaniaLaengsschnittGanglinienType RL2GLType
    {
      get
      {
        return this.m_RL2GLType;
      }
      set
      {
        bool notify = false;
        // Curve type of slot 2; no validation rule applies, so any enum value, including an
        // undefined numeric one, is stored.
        if(value != this.m_RL2GLType)
        {
          this.SetModified();
          this.m_RL2GLType = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL2GLType");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("RL2GLType");
          this.NotifyPropertyChangedFinished("RL2GLType");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_RL3GLType
    /// </summary>
    protected EEvdaniaLaengsschnittGanglinienType m_RL3GLType;
    /// <summary>
    /// m_RL3GLTypeOld
    /// </summary>
    protected EEvdaniaLaengsschnittGanglinienType m_RL3GLTypeOld;
    /// <summary>
    /// RL3GLType
    /// </summary>
    [DBModel("EEvdaniaLaengsschnittGanglinienType")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL3GLType", -1, false, true, false, false, false, -1, true)]
    public EEvdaniaLaengsschnittGanglinienType RL3GLType
    {
      get
      {
        return this.m_RL3GLType;
      }
      set
      {
        bool notify = false;
        // Curve type of slot 3, returned under key 3 by GetResultDBGLType.
        if(value != this.m_RL3GLType)
        {
          this.SetModified();
          this.m_RL3GLType = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL3GLType");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("RL3GLType");
          this.NotifyPropertyChangedFinished("RL3GLType");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_RL4GLType
    /// </summary>
    protected EEvdaniaLaengsschnittGanglinienType m_RL4GLType;
    /// <summary>
    /// m_RL4GLTypeOld
    /// </summary>
    protected EEvdaniaLaengsschnittGanglinienType m_RL4GLTypeOld;
    /// <summary>
    /// RL4GLType
    /// </summary>
    [DBModel("EEvdaniaLaengsschnittGanglinienType")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL4GLType", -1, false, true, false, false, false, -1, true)]
    public EEvdaniaLaengsschnittGanglinienType RL4GLType
    {
      get
      {
        return this.m_RL4GLType;
      }
      set
      {
        bool notify = false;
        // Curve type of slot 4, returned under key 4 by GetResultDBGLType.
        if(value != this.m_RL4GLType)
        {
          this.SetModified();
          this.m_RL4GLType = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL4GLType");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("RL4GLType");
          this.NotifyPropertyChangedFinished("RL4GLType");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_RL1ImSchriftband
    /// </summary>
    protected Boolean m_RL1ImSchriftband;
    /// <summary>
    /// m_RL1ImSchriftbandOld
    /// </summary>
    protected Boolean m_RL1ImSchriftbandOld;
    /// <summary>
    /// RL1ImSchriftband
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL1ImSchriftband", -1, false, true, false, false, false, -1, true)]
    public Boolean RL1ImSchriftband
    {
      get
      {
        return this.m_RL1ImSchriftband;
      }
      set
      {
        bool notify = false;
        // These four flags feed GetResultDBActiveState and so ActiveResultDBCount. Switching
        // RL1ImSchriftband from false to true raises that count by one.
        if(value != this.m_RL1ImSchriftband)
        {
          this.SetModified();
          this.m_RL1ImSchriftband = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL1ImSchriftband");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("RL1ImSchriftband");
          this.NotifyPropertyChangedFinished("RL1ImSchriftband");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_RL2ImSchriftband
    /// </summary>
    protected Boolean m_RL2ImSchriftband;
    /// <summary>
    /// m_RL2ImSchriftbandOld
    /// </summary>
    protected Boolean m_RL2ImSchriftbandOld;
    /// <summary>
    /// RL2ImSchriftband
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL2ImSchriftband", -1, false, true, false, false, false, -1, true)]
    public Boolean RL2ImSchriftband
    {
      get
      {
        return this.m_RL2ImSchriftband;
      }
      set
      {
        bool notify = false;
        // Slot 2 flag; it is independent of whether RL2Path is set, so an active flag can stand
        // next to an empty path.
        if(value != this.m_RL2ImSchriftband)
        {
          this.SetModified();
          this.m_RL2ImSchriftband = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL2ImSchriftband");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("RL2ImSchriftband");
          this.NotifyPropertyChangedFinished("RL2ImSchriftband");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_RL3ImSchriftband
    /// </summary>
    protected Boolean m_RL3ImSchriftband;
    /// <summary>
    /// m_RL3ImSchriftbandOld
    /// </summary>
    protected Boolean m_RL3ImSchriftbandOld;
    /// <summary>
    /// RL3ImSchriftband
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL3ImSchriftband", -1, false, true, false, false, false, -1, true)]
    public Boolean RL3ImSchriftband
    {
      get
      {
        return this.m_RL3ImSchriftband;
      }
      set
      {
        bool notify = false;
        // Slot 3 flag, reported under key 3 by GetResultDBActiveState.
        if(value != this.m_RL3ImSchriftband)
        {
          this.SetModified();
          this.m_RL3ImSchriftband = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL3ImSchriftband");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("RL3ImSchriftband");
          this.NotifyPropertyChangedFinished("RL3ImSchriftband");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_RL4ImSchriftband
    /// </summary>
    protected Boolean m_RL4ImSchriftband;
    /// <summary>
    /// m_RL4ImSchriftbandOld
    /// </summary>
    protected Boolean m_RL4ImSchriftbandOld;
    /// <summary>
    /// RL4ImSchriftband
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_RL4ImSchriftband", -1, false, true, false, false, false, -1, true)]
    public Boolean RL4ImSchriftband
    {
      get
      {
        return this.m_RL4ImSchriftband;
      }
      set
      {
        bool notify = false;
        // Slot 4 flag, reported under key 4 by GetResultDBActiveState.
        if(value != this.m_RL4ImSchriftband)
        {
          this.SetModified();
          this.m_RL4ImSchriftband = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("RL4ImSchriftband");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("RL4ImSchriftband");
          this.NotifyPropertyChangedFinished("RL4ImSchriftband");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_HgLsUseLeftAlign
    /// </summary>
    protected Boolean m_HgLsUseLeftAlign = true;
    /// <summary>
    /// m_HgLsUseLeftAlignOld
    /// </summary>
    protected Boolean m_HgLsUseLeftAlignOld;
    /// <summary>
    /// HgLsUseLeftAlign
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_HgLsUseLeftAlign", -1, false, true, true, false, false, -1, true)]
    public Boolean HgLsUseLeftAlign
    {
      get
      {
        return this.m_HgLsUseLeftAlign;
      }
      set
      {
        bool notify = false;
        // The field defaults to true, while its Old field defaults to false. The same order rule
        // applies: Copy2Old must run before CopyFromOld.
        if(value != this.m_HgLsUseLeftAlign)
        {
          this.SetModified();
          this.m_HgLsUseLeftAlign = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("HgLsUseLeftAlign");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("HgLsUseLeftAlign");
          this.NotifyPropertyChangedFinished("HgLsUseLeftAlign");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_HgLsUseLeftOffset
    /// </summary>
    protected Boolean m_HgLsUseLeftOffset = true;
    /// <summary>
    /// m_HgLsUseLeftOffsetOld
    /// </summary>
    protected Boolean m_HgLsUseLeftOffsetOld;
    /// <summary>
    /// HgLsUseLeftOffset
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_HgLsUseLeftOffset", -1, false, true, true, false, false, -1, true)]
    public Boolean HgLsUseLeftOffset
    {
      get
      {
        return this.m_HgLsUseLeftOffset;
      }
      set
      {
        bool notify = false;
        // Defaults to true on a new object, like HgLsUseLeftAlign.
        if(value != this.m_HgLsUseLeftOffset)
        {
          this.SetModified();
          this.m_HgLsUseLeftOffset = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("HgLsUseLeftOffset");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("HgLsUseLeftOffset");
          this.NotifyPropertyChangedFinished("HgLsUseLeftOffset");
        }
      }
    }
    #endregion
    #region Nicht im Interface vorhanden
    /// <summary>
    /// m_HgLsUseRightOffset
    /// </summary>
    protected Boolean m_HgLsUseRightOffset;
    /// <summary>
    /// m_HgLsUseRightOffsetOld
    /// </summary>
    protected Boolean m_HgLsUseRightOffsetOld;
    /// <summary>
    /// HgLsUseRightOffset
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData("EvdaniaLaengsschnittDO_HgLsUseRightOffset", -1, false, true, true, false, false, -1, true)]
    public Boolean HgLsUseRightOffset
    {
      get
      {
        return this.m_HgLsUseRightOffset;
      }
      set
      {
        bool notify = false;
        // Unlike the left-offset flag, this field starts as false.
        if(value != this.m_HgLsUseRightOffset)
        {
          this.SetModified();
          this.m_HgLsUseRightOffset = value;
          notify = true;
        }

        if(notify)
        {
          this.NotifyPropertyChangedStarted("HgLsUseRightOffset");
        }

        if(notify)
        {
          this.NotifyPropertyChanged("HgLsUseRightOffset");
          this.NotifyPropertyChangedFinished("HgLsUseRightOffset");
        }
      }
    }
    #endregion
    #endregion

    /// <summary>
    /// ResultOutput
    /// </summary>
    protected override Boolean ResultOutput
    {
      get
      {
        return false;
      }
    }

    private void ExecuteDbCommandResult(DbCommand command)
    {
    }

    /// <summary>
    /// ModelOutput
    /// </summary>
    protected override Boolean ModelOutput
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// ResultTable
    /// </summary>
    protected override String ResultTable
    {
      get
      {
        return "EvdaniaLaengsschnitt";
      }
    }
    private void ExecuteDbCommandStamm(DbCommand command)
    {
      command.Parameters["@UseReferenzHoehe"].Value = this.UseReferenzHoehe; // Boolean
      command.Parameters["@ReferenzHoehe"].Value = this.ReferenzHoehe; // Double
      command.Parameters["@ShowProfilLegende"].Value = this.ShowProfilLegende; // Boolean
      command.Parameters["@ShowRechenlaufLegende"].Value = this.ShowRechenlaufLegende; // Boolean
      command.Parameters["@VerbindeDeckelhoehen"].Value = this.VerbindeDeckelhoehen; // Boolean
      command.Parameters["@VerbindeGelaendehoehen"].Value = this.VerbindeGelaendehoehen; // Boolean
      command.Parameters["@ShowKreuzendeHaltungen"].Value = this.ShowKreuzendeHaltungen; // Boolean
      command.Parameters["@ShowAnschlHaltungen"].Value = this.ShowAnschlHaltungen; // Boolean
      command.Parameters["@UseRechenlaufMaximum"].Value = this.UseRechenlaufMaximum; // Boolean
      command.Parameters["@Kanten"].Value = this.Kanten; // String
      command.Parameters["@AbweichStationierung"].Value = this.AbweichStationierung; // Double?
      command.Parameters["@HgLsDef"].Value = this.HgLsDef; // String
      // The reference is stored as the target's Id, or DBNull.Value when no object was resolved.
      // The name in @HgLsDef is saved even when the reference is missing.
      if(this.HgLsDefRef != null)
        command.Parameters["@HgLsDefRef"].Value = this.HgLsDefRef.Id;
      else
        command.Parameters["@HgLsDefRef"].Value = System.DBNull.Value;
      command.Parameters["@HgLsOffsetLinks"].Value = this.HgLsOffsetLinks; // Double
      command.Parameters["@HgLsOffsetRechts"].Value = this.HgLsOffsetRechts; // Double
      command.Parameters["@HgLsBasis"].Value = this.HgLsBasis; // Double
      command.Parameters["@HgLsInStranglaenge"].Value = this.HgLsInStranglaenge; // Boolean
      command.Parameters["@RL1Path"].Value = this.RL1Path; // String
      command.Parameters["@RL2Path"].Value = this.RL2Path; // String
      command.Parameters["@RL3Path"].Value = this.RL3Path; // String
      command.Parameters["@RL4Path"].Value = this.RL4Path; // String
      command.Parameters["@RL1GLType"].Value = this.RL1GLType; // EEvdaniaLaengsschnittGanglinienType
      command.Parameters["@RL2GLType"].Value = this.RL2GLType; // EEvdaniaLaengsschnittGanglinienType
      command.Parameters["@RL3GLType"].Value = this.RL3GLType; // EEvdaniaLaengsschnittGanglinienType
      command.Parameters["@RL4GLType"].Value = this.RL4GLType; // EEvdaniaLaengsschnittGanglinienType
      command.Parameters["@RL1ImSchriftband"].Value = this.RL1ImSchriftband; // Boolean
      command.Parameters["@RL2ImSchriftband"].Value = this.RL2ImSchriftband; // Boolean
      command.Parameters["@RL3ImSchriftband"].Value = this.RL3ImSchriftband; // Boolean
      command.Parameters["@RL4ImSchriftband"].Value = this.RL4ImSchriftband; // Boolean
      command.Parameters["@HgLsUseLeftAlign"].Value = this.HgLsUseLeftAlign; // Boolean
      command.Parameters["@HgLsUseLeftOffset"].Value = this.HgLsUseLeftOffset; // Boolean
      command.Parameters["@HgLsUseRightOffset"].Value = this.HgLsUseRightOffset; // Boolean
      // Name, Id, Kommentar and LastModified belong to the base object.
      command.Parameters["@Name"].Value = this.Name; // String
      command.Parameters["@Id"].Value = this.Id; // Int32
      command.Parameters["@Kommentar"].Value = this.Kommentar; // String
      // LastModified is passed to EvdaniaDateTimeConverter together with the command, not assigned
      // directly.
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified); // DateTime

      // Only commands that declare @Original_Id get it. It receives the same Id, so such a command
      // identifies its row by the current Id.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        command.Parameters["@Original_Id"].Value = this.Id; // Int32
      }

      // The command is executed here, so ExecuteDbCommand both fills and runs it.
      command.ExecuteNonQuery();
    }

    /// <summary>
    /// Copy2Old
    /// </summary>
    protected override void Copy2Old()
    {
      // Snapshots every stored field of this class plus the base Name and Kommentar into the Old
      // fields. m_HgLsDefRef is not copied, because CopyFromOld restores the name through the
      // HgLsDef setter, which resolves the reference again.
      this.m_UseReferenzHoeheOld = this.m_UseReferenzHoehe; // Boolean
      this.m_ReferenzHoeheOld = this.m_ReferenzHoehe; // Double
      this.m_ShowProfilLegendeOld = this.m_ShowProfilLegende; // Boolean
      this.m_ShowRechenlaufLegendeOld = this.m_ShowRechenlaufLegende; // Boolean
      this.m_VerbindeDeckelhoehenOld = this.m_VerbindeDeckelhoehen; // Boolean
      this.m_VerbindeGelaendehoehenOld = this.m_VerbindeGelaendehoehen; // Boolean
      this.m_ShowKreuzendeHaltungenOld = this.m_ShowKreuzendeHaltungen; // Boolean
      this.m_ShowAnschlHaltungenOld = this.m_ShowAnschlHaltungen; // Boolean
      this.m_UseRechenlaufMaximumOld = this.m_UseRechenlaufMaximum; // Boolean
      this.m_KantenOld = this.m_Kanten; // String
      this.m_AbweichStationierungOld = this.m_AbweichStationierung; // Double?
      this.m_HgLsDefOld = this.m_HgLsDef; // String
      this.m_HgLsOffsetLinksOld = this.m_HgLsOffsetLinks; // Double
      this.m_HgLsOffsetRechtsOld = this.m_HgLsOffsetRechts; // Double
      this.m_HgLsBasisOld = this.m_HgLsBasis; // Double
      this.m_HgLsInStranglaengeOld = this.m_HgLsInStranglaenge; // Boolean
      this.m_RL1PathOld = this.m_RL1Path; // String
      this.m_RL2PathOld = this.m_RL2Path; // String
      this.m_RL3PathOld = this.m_RL3Path; // String
      this.m_RL4PathOld = this.m_RL4Path; // String
      this.m_RL1GLTypeOld = this.m_RL1GLType; // EEvdaniaLaengsschnittGanglinienType
      this.m_RL2GLTypeOld = this.m_RL2GLType; // EEvdaniaLaengsschnittGanglinienType
      this.m_RL3GLTypeOld = this.m_RL3GLType; // EEvdaniaLaengsschnittGanglinienType
      this.m_RL4GLTypeOld = this.m_RL4GLType; // EEvdaniaLaengsschnittGanglinienType
      this.m_RL1ImSchriftbandOld = this.m_RL1ImSchriftband; // Boolean
      this.m_RL2ImSchriftbandOld = this.m_RL2ImSchriftband; // Boolean
      this.m_RL3ImSchriftbandOld = this.m_RL3ImSchriftband; // Boolean
      this.m_RL4ImSchriftbandOld = this.m_RL4ImSchriftband; // Boolean
      this.m_HgLsUseLeftAlignOld = this.m_HgLsUseLeftAlign; // Boolean
      this.m_HgLsUseLeftOffsetOld = this.m_HgLsUseLeftOffset; // Boolean
      this.m_HgLsUseRightOffsetOld = this.m_HgLsUseRightOffset; // Boolean
      this.m_NameOld = this.m_Name; // String
      this.m_KommentarOld = this.m_Kommentar; // String
    }

    /// <summary>
    /// CopyFromOld
    /// </summary>
    protected override void CopyFromOld()
    {
      // Restores through the public setters, not the fields. Each restored value that differs
      // raises its notifications and calls SetModified, and the HgLsDef and RL path setters re-run
      // their rules. Copy2Old must have run first; otherwise the default Old values (false, 0,
      // null) are written back.
      this.UseReferenzHoehe = this.m_UseReferenzHoeheOld; // Boolean
      this.ReferenzHoehe = this.m_ReferenzHoeheOld; // Double
      this.ShowProfilLegende = this.m_ShowProfilLegendeOld; // Boolean
      this.ShowRechenlaufLegende = this.m_ShowRechenlaufLegendeOld; // Boolean
      this.VerbindeDeckelhoehen = this.m_VerbindeDeckelhoehenOld; // Boolean
      this.VerbindeGelaendehoehen = this.m_VerbindeGelaendehoehenOld; // Boolean
      this.ShowKreuzendeHaltungen = this.m_ShowKreuzendeHaltungenOld; // Boolean
      this.ShowAnschlHaltungen = this.m_ShowAnschlHaltungenOld; // Boolean
      this.UseRechenlaufMaximum = this.m_UseRechenlaufMaximumOld; // Boolean
      this.Kanten = this.m_KantenOld; // String
      this.AbweichStationierung = this.m_AbweichStationierungOld; // Double?
      // Going through the setter also trims the name when the system requires it, then resolves
      // m_HgLsDefRef from the restored name.
      this.HgLsDef = this.m_HgLsDefOld; // String
      this.HgLsOffsetLinks = this.m_HgLsOffsetLinksOld; // Double
      this.HgLsOffsetRechts = this.m_HgLsOffsetRechtsOld; // Double
      this.HgLsBasis = this.m_HgLsBasisOld; // Double
      this.HgLsInStranglaenge = this.m_HgLsInStranglaengeOld; // Boolean
      this.RL1Path = this.m_RL1PathOld; // String
      this.RL2Path = this.m_RL2PathOld; // String
      this.RL3Path = this.m_RL3PathOld; // String
      this.RL4Path = this.m_RL4PathOld; // String
      this.RL1GLType = this.m_RL1GLTypeOld; // EEvdaniaLaengsschnittGanglinienType
      this.RL2GLType = this.m_RL2GLTypeOld; // EEvdaniaLaengsschnittGanglinienType
      this.RL3GLType = this.m_RL3GLTypeOld; // EEvdaniaLaengsschnittGanglinienType
      this.RL4GLType = this.m_RL4GLTypeOld; // EEvdaniaLaengsschnittGanglinienType
      this.RL1ImSchriftband = this.m_RL1ImSchriftbandOld; // Boolean
      this.RL2ImSchriftband = this.m_RL2ImSchriftbandOld; // Boolean
      this.RL3ImSchriftband = this.m_RL3ImSchriftbandOld; // Boolean
      this.RL4ImSchriftband = this.m_RL4ImSchriftbandOld; // Boolean
      this.HgLsUseLeftAlign = this.m_HgLsUseLeftAlignOld; // Boolean
      this.HgLsUseLeftOffset = this.m_HgLsUseLeftOffsetOld; // Boolean
      this.HgLsUseRightOffset = this.m_HgLsUseRightOffsetOld; // Boolean
      this.Name = this.m_NameOld; // String
      this.Kommentar = this.m_KommentarOld; // String
    }

    /// <summary>
    /// GetHelpId
    /// </summary>
    public override Int32 GetHelpId()
    {
      // Returns 0 as the help id.
      return 0;
    }

    /// <summary>
    /// Executes the DB command.
    /// </summary>
    /// <typeparam name="DBAttributeTyp">Type of the DB attribute. Used switch what to save.(Normal, Rechenlauf, Toleranz, Result...)</typeparam>
    /// <param name="command">The command.</param>
    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
    {
      // Dispatch depends only on the type argument. Exactly ResultOutputAttribute goes to the
      // result routine; any other type goes to ExecuteDbCommandStamm, which fills and executes the
      // command.
      if(typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
        ExecuteDbCommandResult(command);
      else
        ExecuteDbCommandStamm(command);
    }

    /// <summary>
    /// Does the object have a valid attribute data set?
    /// </summary>
    /// <returns>true, if attributes are valid, false if not.</returns>
    public override Boolean Validate()
    {
      // &= evaluates each right side, unlike &&, so all four path rules run and record their
      // results even after an earlier failure. For example, base true, RL1 false and RL2 to RL4
      // true gives false, while RL2 to RL4 are still checked. The HgLsDefRef rule is not part of
      // this result; it runs in the HgLsDef setters and CheckReferences.
      Boolean result = base.Validate();
      result &= ruleEvdaniaLaengsschnittRL1Path.IsValid(this);
      result &= ruleEvdaniaLaengsschnittRL2Path.IsValid(this);
      result &= ruleEvdaniaLaengsschnittRL3Path.IsValid(this);
      result &= ruleEvdaniaLaengsschnittRL4Path.IsValid(this);
      return result;
    }

    /// <summary>
    /// Resolves the objects references.
    /// </summary>
    public override void CheckReferences()
    {
      base.CheckReferences();

      // Links m_HgLsDefRef from the stored name, for example when only m_HgLsDef has been filled,
      // then re-checks the reference rule.
      SetReferenceName<EvdaniaLaengsschnittDO>(ref this.m_HgLsDefRef, this.m_HgLsDef);
      ruleEvdaniaLaengsschnittHgLsDefRef.IsValid(this);
    }

    private bool IsNameAllowed()
    {
      // Builds one bracketed character class from Path.GetInvalidFileNameChars. Regex.Escape turns
      // characters such as backslash and pipe into literals inside the brackets. The character set
      // depends on the platform, so the same name can pass on one OS and fail on another.
      Regex regex = new Regex("[" + Regex.Escape(new String(Path.GetInvalidFileNameChars())) + "]");
      // Returns true when Name contains none of those characters. A null Name makes Regex.IsMatch
      // throw ArgumentNullException.
      return !regex.IsMatch(Name);
    }

    /// <summary>
    /// Gets the paths of the ResultDBs.
    /// </summary>
    /// <returns>A Dictionary object containing the position in the list as Key and the path as value</returns>
    public Dictionary<Int32, String> GetDefinedResultDBs()
    {
      // Keys 1 to 4 match the RL1 to RL4 slots. Empty slots are included with their null or empty
      // path, so the dictionary always has four entries.
      Dictionary<Int32, String> result = new Dictionary<Int32, String>(){
        {1,RL1Path},
        {2,RL2Path},
        {3,RL3Path},
        {4,RL4Path} };

      return result;
    }

    /// <summary>
    /// Gets a list of ResultDB's active state.
    /// </summary>
    /// <returns>A Dictionary object containing the position in the list as Key and its active state as value</returns>
    public Dictionary<Int32, Boolean> GetResultDBActiveState()
    {
      // Same keys as GetDefinedResultDBs, so both dictionaries can be joined by slot number.
      Dictionary<Int32, Boolean> result = new Dictionary<Int32, Boolean>(){
        {1,RL1ImSchriftband},
        {2,RL2ImSchriftband},
        {3,RL3ImSchriftband},
        {4,RL4ImSchriftband} };

      return result;
    }
    /// <summary>
    /// Liefert die Anzahl der aktiviert Results
    /// </summary>
    public Int32 ActiveResultDBCount
    {
      get
      {
        // Counts the true values among the four flags, giving a result from 0 to 4. For example,
        // RL1 and RL4 true with RL2 and RL3 false gives 2.
        return GetResultDBActiveState().Values.Count(v => v);
      }
    }
    /// <summary>
    /// Gets a list of ResultDB's Ganglinien type.
    /// </summary>
    /// <returns>A Dictionary object containing the position in the list as Key and its Ganglinien type as value</returns>
    public Dictionary<Int32, EEvdaniaLaengsschnittGanglinienType> GetResultDBGLType()
    {
      // Always four entries, one per slot, whether or not the slot has a path.
      Dictionary<Int32, EEvdaniaLaengsschnittGanglinienType> result = new Dictionary<Int32, EEvdaniaLaengsschnittGanglinienType>(){
        {1,RL1GLType},
        {2,RL2GLType},
        {3,RL3GLType},
        {4,RL4GLType} };

      return result;
    }
    /// <summary>
    /// Checks if RL1 Path is defined.
    /// </summary>
    /// <returns>True, if it is valid. False, if path is defined and file is not found</returns>
    public Boolean CheckRL1Path()
    {
      // Null or empty counts as valid, so an unused slot passes. A set path is valid only if
      // File.Exists finds a file at call time; a directory or an inaccessible path yields false.
      return string.IsNullOrEmpty(RL1Path) || System.IO.File.Exists(RL1Path);
    }
    /// <summary>
    /// Checks if RL2 Path is defined.
    /// </summary>
    /// <returns>True, if it is valid. False, if path is defined and file is not found</returns>
    public Boolean CheckRL2Path()
    {
      return string.IsNullOrEmpty(RL2Path) || System.IO.File.Exists(RL2Path);
    }
    /// <summary>
    /// Checks if RL3 Path is defined.
    /// </summary>
    /// <returns>True, if it is valid. False, if path is defined and file is not found</returns>
    public Boolean CheckRL3Path()
    {
      return string.IsNullOrEmpty(RL3Path) || System.IO.File.Exists(RL3Path);
    }
    /// <summary>
    /// Checks if RL4 Path is defined.
    /// </summary>
    /// <returns>True, if it is valid. False, if path is defined and file is not found</returns>
    public Boolean CheckRL4Path()
    {
      return string.IsNullOrEmpty(RL4Path) || System.IO.File.Exists(RL4Path);
    }

    /// <summary>
    /// Liefert wahr, falls der Pfad definiert ist
    /// </summary>
    public bool HasPfad
    {
      get
      {
        // Any() works on resolved edges. If none of the names in Kanten resolves, the result is
        // false even though Kanten is not empty. Each call decodes Kanten and looks up every name.
        return KantenRefs.Any();
      }
    }

    /// <summary>
    /// Liefert wahr falls ein Ende des Pfades definiert ist, sowie den Knoten und die Kante am Ende.
    /// </summary>
    /// <param name="links">links = wahr &lt;=&gt; das linke Ende soll geliefert werden</param>
    /// <param name="knoten">der Knoten, der am Ende in den allgemeinen Knoten definiert wurde</param>
    /// <param name="kante">die Kante, die am Ende in dem allgemeinen Kanten definiert wurde</param>
    /// <returns></returns>
    public bool GetTail(bool links, ref KnotenDO knoten, ref KanteDO kante)
    {
      // On an empty path, returns false and leaves knoten and kante untouched; otherwise it
      // overwrites both.
      if(KantenCount == 0)
      {
        return false;
      }
      if(links)
      {
        // FirstNode comes from KnotenRefs, which orders nodes along the path. At the left end it
        // is the open end of the first edge, not necessarily its SchachtOben.
        knoten = FirstNode;
        kante = FirstKante;
      }
      else
      {
        knoten = LastNode;
        kante = LastKante;
      }
      return true;
    }

    /// <summary>
    /// Kehrt die Richtung des bis jetzt definierten Pfades um.
    /// </summary>
    public void ReverseLinks()
    {
      // Round trip through KantenRefs, so names that no longer resolve are dropped from Kanten as
      // a side effect. Stored A,B,C becomes C,B,A; with B unknown it becomes C,A.
      List<KanteDO> kanten = new List<KanteDO>();
      kanten.AddRange(KantenRefs);
      kanten.Reverse();
      this.KantenRefs = kanten.AsReadOnly();
    }

    /// <summary>
    /// Entfernt die links angegebene Kante falls der Pfad bereits definiert ist.
    /// </summary>
    /// <param name="links">links = wahr &lt;=&gt; die linke Kante soll entfernt werden</param>
    public void RemoveKante(bool links)
    {
      // On an empty path, RemoveAt throws ArgumentOutOfRangeException in either branch. Like
      // ReverseLinks, the rewrite keeps only resolvable edges.
      if(links)
      {
        List<KanteDO> kanten = new List<KanteDO>();
        kanten.AddRange(KantenRefs);
        kanten.RemoveAt(0);
        KantenRefs = kanten.AsReadOnly();
      }
      else
      {
        List<KanteDO> kanten = new List<KanteDO>();
        kanten.AddRange(KantenRefs);
        kanten.RemoveAt(kanten.Count - 1);
        KantenRefs = kanten.AsReadOnly();
      }
    }

    /// <summary>
    /// Entfernt alle Kanten aus dem Pfad.
    /// </summary>
    public void RemoveAlleKanten()
    {
      // An empty Kanten makes KantenRefs return the shared empty list, so HasPfad is false and
      // KantenCount is 0.
      this.Kanten = string.Empty;
    }

    /// <summary>
    /// Selects which endpoint GetKnotenRefFromKante returns.
    /// </summary>
    private enum SchachtPosition
    {
      SchachtOben, SchachtUnten
    }

    /// <summary>
    /// One shared empty list is returned for every empty path, so no list is allocated per call;
    /// being read-only, it cannot be filled by callers.
    /// </summary>
    private readonly static ReadOnlyCollection<KanteDO> EmptyKantenRefs = new List<KanteDO>().AsReadOnly();

    private bool AreConnected(KanteDO kante1, KanteDO kante2)
    {
      // True if either endpoint value of kante1 equals either endpoint value of kante2. Only
      // kante1's references are checked for null. Direction is ignored: kante1 from S1 to S2 and
      // kante2 from S2 to S3 match through kante1.SchachtUnten == kante2.SchachtOben, and they
      // would also match with either edge reversed.
      var result =
        (kante1.SchachtObenRef != null && (kante1.SchachtOben == kante2.SchachtOben || kante1.SchachtOben == kante2.SchachtUnten))
        ||
        (kante1.SchachtUntenRef != null && (kante1.SchachtUnten == kante2.SchachtOben || kante1.SchachtUnten == kante2.SchachtUnten));
      return result;
    }

    /// <summary>
    /// Stellt die angegebene Kante an das Ende des Laengsschnitts
    /// </summary>
    /// <param name="kante"></param>
    public void PushbackKante(KanteDO kante)
    {
      // Looks the edge up again by name, so the passed object contributes only its Name.
      this.PushbackKante(kante.Name);
    }

    /// <summary>
    /// Stellt die angegebene Kante an das Ende des Laengsschnitts
    /// </summary>
    /// <param name="kante"></param>
    public void PushbackKante(string kante)
    {
      // The edge is validated before the name list is rebuilt. A failing edge throws
      // EvdaniaLaengsschnittKanteException and leaves Kanten untouched.
      var kanteObjekt = ((ExtranSystem)evdaniaSystem).GetByName<KanteDO>(kante);
      // ValidateKante accepts an edge that touches either end of the path; the next check narrows
      // this to the last edge.
      ValidateKante(kanteObjekt, kante);
      if(KantenRefs.Count > 0 && !AreConnected(kanteObjekt, KantenRefs.Last()))
      {
        throw new EvdaniaLaengsschnittKanteException(string.Format(Properties.Resources.KanteIstNichtVerbunden, kante));
      }
      // The new list starts from KantenNames, which holds only names that currently resolve.
      // Appending therefore also drops unresolved names already in Kanten.
      var names = new List<String>();
      names.AddRange(KantenNames);
      names.Add(kante);
      this.KantenNames = names.AsReadOnly();
    }

    /// <summary>
    /// Stellt die angegebene Kante an den Anfang des Laengsschnitts
    /// </summary>
    /// <param name="kante"></param>
    public void PushfrontKante(KanteDO kante)
    {
      this.PushfrontKante(kante.Name);
    }

    /// <summary>
    /// Stellt die angegebene Kante an den Anfang des Laengsschnitts
    /// </summary>
    /// <param name="kante"></param>
    public void PushfrontKante(string kante)
    {
      // On an empty path there is no first edge to connect to, so the call becomes an append,
      // which accepts any edge that passes ValidateKante.
      if(KantenNames.Count == 0)
      {
        PushbackKante(kante);
        return;
      }
      var kanteObjekt = ((ExtranSystem)evdaniaSystem).GetByName<KanteDO>(kante);
      ValidateKante(kanteObjekt, kante);
      // The edge must touch the current first edge. For a path E2,E3, an edge that shares a shaft
      // only with E3 passes ValidateKante but fails here.
      if(KantenRefs.Count > 0 && !AreConnected(kanteObjekt, KantenRefs.First()))
      {
        throw new EvdaniaLaengsschnittKanteException(string.Format(Properties.Resources.KanteIstNichtVerbunden, kante));
      }
      var names = new List<String>();
      names.AddRange(KantenNames);
      // Inserting at 0 keeps the existing order behind the new edge; the setter re-encodes the
      // whole list into Kanten.
      names.Insert(0, kante);
      this.KantenNames = names.AsReadOnly();
    }

    /// <summary>
    /// Checks run in order and the first failure throws: unknown name, missing upper shaft, missing
    /// lower shaft, then not touching either end of the path. Both shaft references must exist
    /// because KnotenRefs reads them later and GetKnotenRefFromKante throws on null.
    /// </summary>
    private void ValidateKante(KanteDO kanteObjekt, string name)
    {
      if(kanteObjekt == null)
      {
        throw new EvdaniaLaengsschnittKanteException(string.Format(Properties.Resources.KanteExistiertNicht, name));
      }

      if(kanteObjekt.SchachtObenRef == null)
      {
        throw new EvdaniaLaengsschnittKanteException(string.Format(Properties.Resources.KanteSchachtObenExistiertNicht, name));
      }

      if(kanteObjekt.SchachtUntenRef == null)
      {
        throw new EvdaniaLaengsschnittKanteException(string.Format(Properties.Resources.KanteSchachtUntenExistiertNicht, name));
      }

      // On an empty path the connection check is skipped, so the first edge only needs to exist
      // and have both shafts.
      if(KantenRefs.Count > 0 && (!AreConnected(kanteObjekt, KantenRefs.First())
        && !AreConnected(kanteObjekt, KantenRefs.Last())))
      {
        throw new EvdaniaLaengsschnittKanteException(string.Format(Properties.Resources.KanteIstNichtVerbunden, name));
      }
    }

    /// <summary>
    /// Gibt an ob der Pfad leer ist
    /// </summary>
    public bool PfadEmpty
    {
      get
      {
        // The inverse of HasPfad, with the same cost of decoding and resolving all names.
        return !KantenRefs.Any();
      }
    }
    /// <summary>
    /// Liefert die Anzahl der Kanten im Pfad
    /// </summary>
    public int KantenCount
    {
      get
      {
        // Counts resolved edges only, so it can be smaller than the number of names stored in
        // Kanten.
        return KantenRefs.Count;
      }
    }

    /// <summary>
    /// Gibt die Position in der eine neue Kante angedockt wird.
    /// </summary>
    public int NextElemPos
    {
      get
      {
        // An appended edge lands at index KantenCount; for a path of three edges that is 3.
        return KantenCount;
      }
    }

    /// <summary>
    /// Holt den ersten Knoten
    /// </summary>
    public KnotenDO FirstNode
    {
      get
      {
        // First() throws InvalidOperationException on an empty path; GetTail checks KantenCount
        // before reading it.
        return KnotenRefs.First();
      }
    }

    /// <summary>
    /// Holt den letzten Knoten.
    /// </summary>
    public KnotenDO LastNode
    {
      get
      {
        // Last() throws InvalidOperationException on an empty path, like FirstNode.
        return KnotenRefs.Last();
      }
    }

    /// <summary>
    /// Holt die erste Kante.
    /// </summary>
    public KanteDO FirstKante
    {
      get
      {
        // Reads the decoded list, so the first resolvable edge is returned even if earlier names
        // failed to resolve.
        return KantenRefs.First();
      }
    }

    /// <summary>
    /// Holt die letzte Kante.
    /// </summary>
    public KanteDO LastKante
    {
      get
      {
        // Throws InvalidOperationException when no edge resolves.
        return KantenRefs.Last();
      }
    }

    /// <summary>
    /// Holt eine Liste mit allen Kanten des Laengsschnittes
    /// </summary>
    public ReadOnlyCollection<string> KantenNames
    {
      get
      {
        // Returns names of resolved edges only, so the result can be shorter than the decoded
        // Kanten list.
        return KantenRefs.Select(kantenRef => kantenRef.Name).ToList().AsReadOnly();
      }
      set
      {
        // Setting replaces the whole path. A null value makes ToList throw ArgumentNullException.
        Kanten = PfadCsvParser.Encode(value.ToList());
      }
    }

    /// <summary>
    /// Holt eine Liste aller Kanten
    /// </summary>
    public ReadOnlyCollection<KanteDO> KantenRefs
    {
      get
      {
        // A null or empty Kanten skips decoding and needs no system.
        if(string.IsNullOrEmpty(Kanten))
        {
          return EmptyKantenRefs;
        }
        var kantenNames = PfadCsvParser.Decode(Kanten).ToArray();
        // Name lookup requires an ExtranSystem. With any other EvdaniaSystem, a plain Exception is
        // thrown for a non-empty path.
        var system = base.EvdaniaSystem as ExtranSystem;
        if(system == null)
        {
          throw new Exception();
        }
        // Missing names are filtered out silently and the rest keep their order; A,X,B with X
        // unknown yields A,B. Connectivity is not checked here.
        return kantenNames.Select(kantenName => system.GetByName<KanteDO>(kantenName)).Where(k => k != null).ToList().AsReadOnly();
      }
      set
      {
        // Stores only the edge names. ReverseLinks and RemoveKante write through this setter; a
        // null value throws in Select.
        var names = value.Select(kante => kante.Name);
        Kanten = PfadCsvParser.Encode(names.ToList());
      }
    }
    /// <summary>
    /// Repariert den Pfad. Kanten die nicht mehr verbunden sind werden entfernt.
    /// </summary>
    /// <returns>true, falls der Pfad geändert wurde, false falls nicht.</returns>
    public bool RepairPathChangedPath()
    {
      // An empty path has nothing to repair, so false is returned.
      if(string.IsNullOrEmpty(Kanten))
      {
        return false;
      }
      var kantenNames = PfadCsvParser.Decode(Kanten).ToArray();
      var system = base.EvdaniaSystem as ExtranSystem;
      if(system == null)
      {
        throw new Exception();
      }
      // Unlike KantenRefs, nulls are kept so the position of the first missing edge is known.
      var kanten = kantenNames.Select(kantenName => system.GetByName<KanteDO>(kantenName)).ToList();
      List<String> names = new List<string>();
      // Keeps the longest prefix of resolvable edges, each connected to its predecessor, and stops
      // at the first break; later edges are discarded even if valid. A,B,X,C with X unknown
      // becomes A,B, and A,B,D with D not touching B also becomes A,B. An edge whose own shaft
      // references are null fails AreConnected and is cut as well.
      for(int i = 0; i < kanten.Count; i++)
      {
        KanteDO kante = kanten[i];
        if(kante == null)
        {
          break;
        }
        if(i > 0)
        {
          KanteDO prevkante = kanten[i - 1];
          if(!AreConnected(kante, prevkante))
          {
            break;
          }
        }
        names.Add(kante.Name);
      }
      // Kanten is rewritten only when something was cut, so an intact path raises no change
      // notification. The returned true tells the caller the path changed.
      if(names.Count < kanten.Count)
      {
        Kanten = PfadCsvParser.Encode(names.ToList());
        return true;
      }
      return false;
    }

    /// <summary>
    /// Holt eine Liste mit allen Namen der Knoten.
    /// </summary>
    public ReadOnlyCollection<string> KnotenNames
    {
      get
      {
        // Node names in path order, one more than the number of edges.
        return KnotenRefs.Select(kantenRef => kantenRef.Name).ToList().AsReadOnly();
      }
    }

    /// <summary>
    /// Holt eine Liste aller Knoten.
    /// </summary>
    public ReadOnlyCollection<KnotenDO> KnotenRefs
    {
      get
      {
        List<KnotenDO> knotenAll = new List<KnotenDO>();
        if(KantenRefs.Any() == false)
        {
          return knotenAll.AsReadOnly();
        }
        KanteDO kante = null;

        // Every evaluation of KantenRefs decodes Kanten and looks up each name again; in this loop
        // that happens on every iteration.
        for(int i = 0; i < KantenRefs.Count(); i++)
        {
          kante = KantenRefs[i];
          // Both endpoints of every edge go into knotenAll, so a shaft shared by two adjacent
          // edges appears twice and an open end once. GetKnotenRefFromKante throws
          // ArgumentException if an endpoint reference is null.
          knotenAll.Add(GetKnotenRefFromKante(kante, EvdaniaLaengsschnittDO.SchachtPosition.SchachtOben));
          knotenAll.Add(GetKnotenRefFromKante(kante, EvdaniaLaengsschnittDO.SchachtPosition.SchachtUnten));
        }

        List<KnotenDO> knoten = new List<KnotenDO>();

        KnotenDO vorhKnoten = null;
        KnotenDO nachKnoten = null;

        foreach(KanteDO kante2 in KantenRefs)
        {
          if(vorhKnoten != null && nachKnoten != null)
          {
            // After the first edge, the next node is the endpoint of this edge that is not the
            // previous node, so edge direction does not matter. Continuing the example below: E2
            // has SchachtObenRef S2, which equals the previous node, so the next node is S3.
            vorhKnoten = nachKnoten;
            nachKnoten = kante2.SchachtObenRef == vorhKnoten ? kante2.SchachtUntenRef : kante2.SchachtObenRef;
          }
          else
          {
            // Choosing the start: if the first edge's upper shaft occurs only once among all
            // endpoints, it is the open end and the walk starts there; otherwise the walk starts
            // from the lower shaft. Example: E1 (oben S2, unten S1) and E2 (oben S2, unten S3). S2
            // occurs twice, so the walk starts at S1. A single-edge path starts at its upper
            // shaft.
            int anzahl = knotenAll.Count(knoten1 => knoten1 == kante2.SchachtObenRef);
            if(anzahl == 1)
            {
              vorhKnoten = kante2.SchachtObenRef;
              nachKnoten = kante2.SchachtUntenRef;
            }
            else
            {
              vorhKnoten = kante2.SchachtUntenRef;
              nachKnoten = kante2.SchachtObenRef;
            }
          }
          // Each edge contributes the node it is entered from.
          knoten.Add(vorhKnoten);
        }
        // The far end is added once after the loop, so n edges give n+1 nodes: S1, S2, S3 in the
        // example.
        knoten.Add(nachKnoten);

        return knoten.AsReadOnly();
      }
    }

    /// <summary>
    /// List of Elements.
    /// </summary>
    public List<ElementDO> ElementRefs
    {
      get
      {
        // Interleaves node, edge, node and so on, ending with a node, so n edges give 2n+1
        // elements, for example S1, E1, S2, E2, S3.
        List<ElementDO> elements = new List<ElementDO>();
        int kantenIndex = 0;
        int knotenIndex = 0;

        // KnotenRefs is computed once and reused, since each evaluation walks the whole path.
        var knoten = this.KnotenRefs;

        foreach(KanteDO k in this.KantenRefs)
        {
          elements.Add(knoten[knotenIndex++]);
          // Edges are read by index from KantenRefs, which is evaluated again on each access.
          elements.Add(this.KantenRefs[kantenIndex++]);
        }

        // With an empty path the loop is skipped, and index 0 into the empty node list throws
        // ArgumentOutOfRangeException.
        elements.Add(knoten[knotenIndex]);

        return elements;
      }
    }

    /// <summary>
    /// Liefert die Soehle des tiefsten Schachts oder Rohres.
    /// </summary>
    public double TiefsteSohle
    {
      get
      {
        // Lowest of the pipe inverts and the shaft inverts. Both properties throw
        // InvalidOperationException from Min on an empty path.
        return Math.Min(TiefsteRohrsohle, TiefsteSchachtsohle);
      }
    }

    /// <summary>
    /// Holt die Sohle des tiefsten Schachtes.
    /// </summary>
    public double TiefsteSchachtsohle
    {
      get
      {
        // Min over the Sohlhoehe of every node on the path.
        return KnotenRefs.Min(k => k.Sohlhoehe);
      }
    }

    /// <summary>
    /// Holt die Hoehe der tiefsten Rohrsohle.
    /// </summary>
    public double TiefsteRohrsohle
    {
      get
      {
        // Takes the minimum of GetRohrSohle(true) and GetRohrSohle(false) over all edges, covering
        // both values each edge reports.
        return Math.Min(KantenRefs.Min(k => k.GetRohrSohle(true)), KantenRefs.Min(k => k.GetRohrSohle(false)));
      }
    }

    /// <summary>
    /// Holt die groesste Hoehe aller Schaechte.
    /// </summary>
    public double GroessteHoehe
    {
      get
      {
        // double.MinValue marks that no height was found; if no node has a cover or ground height,
        // the result is double.MinValue. Covers 102.5 and 101.8 with ground heights 103.1 and null
        // give 103.1.
        double groesste = double.MinValue;
        double groesste2 = double.MinValue;

        foreach(var s in KnotenRefs)
        {
          var tmp2 = s.GetDeckelhoehe();
          var tmp = s.Gelaendehoehe0;
          if(tmp2.HasValue)
          {
            groesste = System.Math.Max(groesste, tmp2.Value);
          }
          if(tmp.HasValue)
          {
            groesste2 = System.Math.Max(groesste2, tmp.Value);
          }
        }

        return Math.Max(groesste, groesste2);
      }
    }

    /// <summary>
    /// Liefert die Bezugshoehe.
    /// </summary>
    public double CalcBezugshoehe(int decimals = 0)
    {
      // Rounds the lowest invert down to a whole number, and goes one lower when it is already
      // whole, so the result always lies strictly below the lowest invert. For example, 97.35
      // gives 97, 97.0 gives 96, and -2.3 gives -3.
      double ts = this.TiefsteSohle;
      double floor = Math.Floor(this.TiefsteSohle);
      if(floor.Equals(ts))
        return floor - 1;
      return floor;
    }

    private KnotenDO GetKnotenRefFromKante(KanteDO kante, SchachtPosition position)
    {
      // Called only from KnotenRefs; a null edge or a missing shaft reference ends the node walk
      // with ArgumentException naming the edge.
      if(kante == null)
      {
        throw new ArgumentException("kante darf nicht null sein.");
      }
      if(position == SchachtPosition.SchachtOben)
      {
        if(kante.SchachtObenRef == null)
        {
          throw new ArgumentException($"SchachtObenRef von {kante.Name} darf nicht null sein.");
        }
        return kante.SchachtObenRef;
      }
      else
      {
        if(kante.SchachtUntenRef == null)
        {
          throw new ArgumentException($"SchachtUntenRef von {kante.Name} darf nicht null sein.");
        }
        return kante.SchachtUntenRef;
      }
    }
  }
}
