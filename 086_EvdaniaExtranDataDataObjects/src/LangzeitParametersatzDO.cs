/*
 * Holds the parameter set for a long-term rain series run and keeps it consistent with the records
 * it points to. It also derives the length of the rain series in years, filters its attached
 * events to a time window, writes a PowerShell batch script that runs extran.exe per event and
 * LZ-Result.exe per parameter set, and saves itself through DbCommand parameters to a model record
 * and a result record. Name fields and reference fields are kept in step by SetReference and
 * SetReferenceName. The *Old fields are filled by Copy2Old and read back by CopyFromOld.
 * InternalPropertyChanged reacts to changes of Art, Regenreihe, ArtUeberregnung and Hystem by
 * deleting events, resetting UseOwnTimePeriod and recomputing JahreRegenreihe. Every validation
 * rule is a static field built once in the static constructor and evaluated by the setters,
 * Validate, ValidateClass and CheckReferences.
 */
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Evdania.Business.Framework;
using System.Data.Common;

using Evdania.Extran.Data.DataObjects.Properties;
namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Stored in the model table and in a result table, both named LangzeitParametersatz. Most
  /// setters below follow one order: normalize the value, compare it with the field, call
  /// SetModified and store it, raise the Started notification, run the member's rule, then raise
  /// Changed and Finished. The notifications are raised only when the stored value really differed.
  /// </summary>
  [Serializable()]
  [System.ComponentModel.Description("")]
  [ResultOutput("LangzeitParametersatz", true)]
  [DBModel("LangzeitParametersatz", true)]
  public class LangzeitParametersatzDO : SerienParametersatzDO
  {
    // ============================ Regenreihe  ============================

    protected string m_Regenreihe;
    /// <summary>
    /// Snapshot filled by Copy2Old and written back through the setter by CopyFromOld; every *Old
    /// field in this class follows the same pair.
    /// </summary>
    protected string m_RegenreiheOld;
    /// <summary>
    /// Assigned in the static constructor. Through CheckArtUeberregngGleichm it fails when Art is
    /// HESerie, ArtUeberregnung is Gleichmaessig and no RegenreiheRef has been resolved.
    /// </summary>
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatzRegenreihe;

    /// <summary>
    /// Name of the referenced rain series, limited to 30 characters by both storage attributes.
    /// RegenreiheRef is resolved from this name.
    /// </summary>
    [ResultOutput(30)]
    [DBModel(30)]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public string Regenreihe
    {
      get { return m_Regenreihe; }
      // Reference resolution and both rules run on every assignment, even an unchanged one, so
      // setting the same name again still resolves RegenreiheRef from it.
      set
      {
        bool raisedEvent = false;
        // Only trailing whitespace is cut, and only when evdaniaSystem exists and has TrimEnd
        // switched on: " A  " becomes " A".
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
          value = value.TrimEnd();
        // The comparison uses the trimmed value, so assigning "X " over a stored "X" counts as no
        // change and raises nothing.
        if (value != m_Regenreihe)
        {
          SetModified();
          m_Regenreihe = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("Regenreihe");
        }
        // This must run before the rules, because ruleLangzeitParametersatzRegenreiheRef validates
        // the m_RegenreiheRef field, and CheckArtUeberregngGleichm reads RegenreiheRef.
        SetReferenceName(ref m_RegenreiheRef, m_Regenreihe);
        // Both results are recorded by the rules themselves; the setter ignores the returned bool
        // and never rejects a value.
        ruleLangzeitParametersatzRegenreihe.IsValid(this);
        ruleLangzeitParametersatzRegenreiheRef.IsValid(this);
        if (raisedEvent)
        {
                  // RegenreiheRef is announced as well, because a new name can resolve to a
                  // different object, even though no Started event was raised for it.
                  NotifyPropertyChanged("Regenreihe");
          NotifyPropertyChanged("RegenreiheRef");
          NotifyPropertyChangedFinished("Regenreihe");
        }
      }
    }

    // ============================ RegenreiheRef ============================

    private RegenreiheDO m_RegenreiheRef;
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatzRegenreiheRef;

    /// <summary>
    /// Referenz
    /// </summary>
    [ResultOutput("int?")]
    [DBModel("int?")]
    [System.ComponentModel.Description("Referenz")]
    public RegenreiheDO RegenreiheRef
    {
      get
      {
        return m_RegenreiheRef;
      }
      set
      {
        // The change is detected on the reference object. Assigning the object that is already
        // held raises no notifications and does not call SetModified.
        bool raiseEvent = (value != m_RegenreiheRef);
        if (raiseEvent)
        {
          NotifyPropertyChangedStarted("RegenreiheRef");
        }
        // SetReference writes both m_RegenreiheRef and the name field m_Regenreihe. The name from
        // before that call is kept so the code can tell afterwards whether Regenreihe needs its
        // own notification.
        string oldName = m_Regenreihe;
        SetReference(ref m_RegenreiheRef, ref m_Regenreihe, value);
        ruleLangzeitParametersatzRegenreiheRef.IsValid(this);
        if (raiseEvent)
        {
          // Unlike the name setter, SetModified runs only after the reference and the name have
          // been updated.
          SetModified();
          NotifyPropertyChanged("RegenreiheRef");
          NotifyPropertyChangedFinished("RegenreiheRef");
          // Switching from a series named "A" to one named "B" raises RegenreiheRef and then
          // Regenreihe. Two different objects with the same name raise only RegenreiheRef.
          if (oldName != m_Regenreihe)
            NotifyPropertyChanged("Regenreihe");
        }
      }
    }

    // ============================ Zebev  ============================

    protected string m_Zebev;
    /// <summary>
    /// Snapshot of the Zebev name for Copy2Old and CopyFromOld.
    /// </summary>
    protected string m_ZebevOld;

    /// <summary>
    /// Name of the referenced Zebev parameter set, at most 30 characters. The name has no rule of
    /// its own; only the resolved ZebevRef is validated.
    /// </summary>
    [ResultOutput(30)]
    [DBModel(30)]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public string Zebev
    {
      get { return m_Zebev; }
      set
      {
        bool raisedEvent = false;
        // Same trailing-whitespace rule as Regenreihe, applied before the comparison.
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
          value = value.TrimEnd();
        if (value != m_Zebev)
        {
          SetModified();
          m_Zebev = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("Zebev");
        }
        // Resolves m_ZebevRef from the new name before its reference rule runs on that field.
        SetReferenceName(ref m_ZebevRef, m_Zebev);
        ruleLangzeitParametersatzZebevRef.IsValid(this);
        if (raisedEvent)
        {
                  NotifyPropertyChanged("Zebev");
          // ZebevRef is notified together with the name, because resolving a new name may have
          // changed the referenced object.
          NotifyPropertyChanged("ZebevRef");
          NotifyPropertyChangedFinished("Zebev");
        }
      }
    }

    // ============================ ZebevRef ============================

    private ZebevParametersatzDO m_ZebevRef;
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatzZebevRef;

    /// <summary>
    /// Referenz
    /// </summary>
    [ResultOutput("int?")]
    [DBModel("int?")]
    [System.ComponentModel.Description("Referenz")]
    public ZebevParametersatzDO ZebevRef
    {
      get
      {
        return m_ZebevRef;
      }
      set
      {
        // The change is detected on the object; SetReference then writes both m_ZebevRef and
        // m_Zebev.
        bool raiseEvent = (value != m_ZebevRef);
        if (raiseEvent)
        {
          NotifyPropertyChangedStarted("ZebevRef");
        }
        // Kept so that a changed name can be announced separately after SetReference.
        string oldName = m_Zebev;
        SetReference(ref m_ZebevRef, ref m_Zebev, value);
        ruleLangzeitParametersatzZebevRef.IsValid(this);
        if (raiseEvent)
        {
          SetModified();
          NotifyPropertyChanged("ZebevRef");
          NotifyPropertyChangedFinished("ZebevRef");
          // Raised only when the new object carries a different name than the previous one.
          if (oldName != m_Zebev)
            NotifyPropertyChanged("Zebev");
        }
      }
    }

    // ============================ Art  ============================

    protected ELangzeitArt m_Art;
    /// <summary>
    /// Read by InternalPropertyChanged: leaving HESerie, compared against this snapshot, deletes
    /// the attached events.
    /// </summary>
    protected ELangzeitArt m_ArtOld;

    /// <summary>
    /// Selects the run type. HESerie, Dauerlinien and Langzeitserie_und_Dauerlinien decide which
    /// references and KOSTRA checks apply in the Check methods below, and which output file
    /// HandleSeriensimulationsAusgabedatei uses.
    /// </summary>
    [ResultOutput("ELangzeitArt")]
    [DBModel("ELangzeitArt")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public ELangzeitArt Art
    {
      get { return m_Art; }
      set
      {
        bool raisedEvent = false;
        if (value != m_Art)
        {
          SetModified();
          m_Art = value;
          raisedEvent = true;
        }
        // Started and Changed sit in separate blocks with the same condition so that the order is
        // the same as in the setters that run a rule in between.
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("Art");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("Art");
          NotifyPropertyChangedFinished("Art");
        }
      }
    }

    // ============================ ArtEreignisauswahl  ============================

    protected EArtEreignisauswahl m_ArtEreignisauswahl = EArtEreignisauswahl.KostraStatistik;
    protected EArtEreignisauswahl m_ArtEreignisauswahlOld;

    /// <summary>
    /// Defaults to KostraStatistik. Together with Art == HESerie, that default turns on the KOSTRA
    /// data set and minimum return period checks.
    /// </summary>
    [ResultOutput("EArtEreignisauswahl")]
    [DBModel("EArtEreignisauswahl")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public EArtEreignisauswahl ArtEreignisauswahl
    {
      get { return m_ArtEreignisauswahl; }
      set
      {
        bool raisedEvent = false;
        if (value != m_ArtEreignisauswahl)
        {
          SetModified();
          m_ArtEreignisauswahl = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("ArtEreignisauswahl");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("ArtEreignisauswahl");
          NotifyPropertyChangedFinished("ArtEreignisauswahl");
        }
      }
    }

    // ============================ Trockenaequivalent  ============================

    protected double m_Trockenaequivalent = 0.1;
    /// <summary>
    /// Snapshot for Copy2Old and CopyFromOld; the live field defaults to 0.1.
    /// </summary>
    protected double m_TrockenaequivalentOld;
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatzTrockenaequivalent;

    /// <summary>
    /// Defaults to 0.1 in mm per 5-minute interval, per the Unit attribute. Its rule accepts 0 and
    /// larger values.
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [Unit("mm_Intervallbreite", "mm / 5 min")]
    [EvdaniaMetaData()]
    public double Trockenaequivalent
    {
      get { return m_Trockenaequivalent; }
      set
      {
        bool raisedEvent = false;
        if (value != m_Trockenaequivalent)
        {
          SetModified();
          m_Trockenaequivalent = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("Trockenaequivalent");
        }
        // The rule runs even when the value did not change, so existing messages are refreshed on
        // every assignment.
        ruleLangzeitParametersatzTrockenaequivalent.IsValid(this);
        if (raisedEvent)
        {
                  NotifyPropertyChanged("Trockenaequivalent");
          NotifyPropertyChangedFinished("Trockenaequivalent");
        }
      }
    }

    // ============================ Trockenzeit  ============================

    protected TimeSpan m_Trockenzeit = new TimeSpan(4, 0, 0);
    /// <summary>
    /// Snapshot; the live field defaults to 4 hours.
    /// </summary>
    protected TimeSpan m_TrockenzeitOld;

    /// <summary>
    /// Stored in the database as total minutes, so the default of 4 hours is written as 240. A
    /// change makes InternalPropertyChanged pass TWZeitschrittSek to the base instead of this name.
    /// </summary>
    [ResultOutput("TimeSpan")]
    [DBModel("TimeSpan")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public TimeSpan Trockenzeit
    {
      get { return m_Trockenzeit; }
      set
      {
        bool raisedEvent = false;
        if (value != m_Trockenzeit)
        {
          SetModified();
          m_Trockenzeit = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("Trockenzeit");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("Trockenzeit");
          NotifyPropertyChangedFinished("Trockenzeit");
        }
      }
    }

    // ============================ TrockenzeitHHMM  =============================
    [EvdaniaMetaData()]
    public string TrockenzeitHHMM
    {
      // Formats the duration as hours:minutes with the days folded into the hours: 1 day 2 h 5 min
      // gives "26:05". Seconds are dropped.
      get
      {
        // Days are multiplied into the hour count so that durations of 24 hours or more are not
        // cut at the day boundary.
        int Stunden = Trockenzeit.Days * 24 + Trockenzeit.Hours;
        int Minuten = Trockenzeit.Minutes;

        return string.Format("{0:00}:{1:00}", Stunden, Minuten);
      }
      set
      {
        // A null value makes Trim throw NullReferenceException before any parsing.
        string HHMM = value.Trim();

        int Stunden = 0;
        int Minuten = 0;

        // "7:30" gives 7 h 30 min. "7" and "7:" give 7 h with minutes at 0. Parts after the second
        // colon are ignored. "x:30" fails to parse.
        string[] items = HHMM.Split(':');
        bool parsed = false;
        if (items.Length > 0)
        {
          parsed = int.TryParse(items[0], out Stunden);
          // Minutes are parsed only when the hour part parsed and a non-empty second part exists.
          // A failed minute parse clears parsed.
          if ((parsed) && (items.Length > 1 && !string.IsNullOrEmpty(items[1])))
            parsed = int.TryParse(items[1], out Minuten);
        }

        if (parsed)
        {
          // TimeSpan normalizes values that are out of range, so "1:90" is stored as 2 h 30 min
          // and "-1:00" as minus one hour.
          Trockenzeit = new TimeSpan(Stunden, Minuten, 0);
        }
        else
        {
          if (!parsed)
          {
            // Assigns the current value again, which the Trockenzeit setter sees as unchanged, and
            // then throws with the FormatHHMM resource text. Trockenzeit keeps its previous value.
            Trockenzeit = new TimeSpan(Trockenzeit.Ticks);
            throw new Exception(Properties.Resources.FormatHHMM);
          }
        }
      }
    }

    // ============================ Ueberstauhaeufigkeit  ============================

    protected double m_Ueberstauhaeufigkeit = 0.5;
    /// <summary>
    /// Snapshot; the live field defaults to 0.5 per year.
    /// </summary>
    protected double m_UeberstauhaeufigkeitOld;
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatzUeberstauhaeufigkeit;

    /// <summary>
    /// Rate per year, default 0.5. Its rule excludes the boundary, so 0 is an error and any
    /// positive value passes.
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [Unit("1_a", "1/a")]
    [EvdaniaMetaData()]
    public double Ueberstauhaeufigkeit
    {
      get { return m_Ueberstauhaeufigkeit; }
      set
      {
        bool raisedEvent = false;
        if (value != m_Ueberstauhaeufigkeit)
        {
          SetModified();
          m_Ueberstauhaeufigkeit = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("Ueberstauhaeufigkeit");
        }
        // Evaluated on every assignment so that an entered 0 is flagged at once.
        ruleLangzeitParametersatzUeberstauhaeufigkeit.IsValid(this);
        if (raisedEvent)
        {
                  NotifyPropertyChanged("Ueberstauhaeufigkeit");
          NotifyPropertyChangedFinished("Ueberstauhaeufigkeit");
        }
      }
    }

    // ============================ Mindestregensumme  ============================

    protected double m_Mindestregensumme;
    /// <summary>
    /// Snapshot; the live field defaults to 0.
    /// </summary>
    protected double m_MindestregensummeOld;
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatzMindestregensumme;

    /// <summary>
    /// Minimum rain sum in millimetres, default 0. Its rule accepts 0 and larger values.
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [Unit("mm", "mm", "Millimeter")]
    [EvdaniaMetaData()]
    public double Mindestregensumme
    {
      get { return m_Mindestregensumme; }
      set
      {
        bool raisedEvent = false;
        if (value != m_Mindestregensumme)
        {
          SetModified();
          m_Mindestregensumme = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("Mindestregensumme");
        }
        ruleLangzeitParametersatzMindestregensumme.IsValid(this);
        if (raisedEvent)
        {
                  NotifyPropertyChanged("Mindestregensumme");
          NotifyPropertyChangedFinished("Mindestregensumme");
        }
      }
    }

    // ============================ KostraRegendauer  ============================

    protected int m_KostraRegendauer = 120;
    /// <summary>
    /// Snapshot; the live field defaults to 120 minutes.
    /// </summary>
    protected int m_KostraRegendauerOld;

    /// <summary>
    /// Duration in minutes, default 120. It has no validation rule and is written unchanged to both
    /// records.
    /// </summary>
    [ResultOutput("int")]
    [DBModel("int")]
    [System.ComponentModel.Description("")]
    [Unit("min", "min", "Minuten")]
    [EvdaniaMetaData()]
    public int KostraRegendauer
    {
      get { return m_KostraRegendauer; }
      set
      {
        bool raisedEvent = false;
        if (value != m_KostraRegendauer)
        {
          SetModified();
          m_KostraRegendauer = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("KostraRegendauer");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("KostraRegendauer");
          NotifyPropertyChangedFinished("KostraRegendauer");
        }
      }
    }

    // ============================ ArtAuswertung  ============================

    protected ELangzeitArtAuswertung m_ArtAuswertung;
    /// <summary>
    /// Snapshot for Copy2Old and CopyFromOld.
    /// </summary>
    protected ELangzeitArtAuswertung m_ArtAuswertungOld;

    /// <summary>
    /// Evaluation kind. It has no rule and no dependent logic in this class; it is only stored and
    /// notified.
    /// </summary>
    [ResultOutput("ELangzeitArtAuswertung")]
    [DBModel("ELangzeitArtAuswertung")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public ELangzeitArtAuswertung ArtAuswertung
    {
      get { return m_ArtAuswertung; }
      set
      {
        bool raisedEvent = false;
        if (value != m_ArtAuswertung)
        {
          SetModified();
          m_ArtAuswertung = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("ArtAuswertung");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("ArtAuswertung");
          NotifyPropertyChangedFinished("ArtAuswertung");
        }
      }
    }

    // ============================ CheckMindestwiederkehrzeitKo2020 ============================

    public bool CheckMindestwiederkehrzeitKo2020()
    {
      // Fails only when all of these hold: Art is HESerie, ArtEreignisauswahl is KostraStatistik,
      // the referenced KOSTRA data set is of type Kostra2020, and MindestWiederkehrzeit is null or
      // outside 1..100. A value of 0.5 passes the general check below but fails here; 1 and 100
      // are accepted.
      if (Art == ELangzeitArt.HESerie && ArtEreignisauswahl == EArtEreignisauswahl.KostraStatistik
          && KostraDatensatzRef != null && KostraDatensatzRef.Typ == EKostraTyp.Kostra2020
          && (!MindestWiederkehrzeit.HasValue || MindestWiederkehrzeit < 1 || MindestWiederkehrzeit > 100))
      {
        return false;
      }
      return true;
    }

    // ============================ CheckMindestwiederkehrzeitWennKostraAusgewaehlt ============================

    public bool CheckMindestwiederkehrzeitWennKostraAusgewaehlt()
    {
      // For HESerie with KostraStatistik the minimum return period must be set and lie within
      // 0.5..100 inclusive. Every other Art or selection passes, whatever the value.
      if (Art == ELangzeitArt.HESerie && ArtEreignisauswahl == EArtEreignisauswahl.KostraStatistik
          && (!MindestWiederkehrzeit.HasValue || MindestWiederkehrzeit < 0.5 || MindestWiederkehrzeit > 100))
        return false;

      return true;
    }

    // ============================ NachweisIsybau2001  ============================

    protected ELangzeitNachweis2001 m_NachweisIsybau2001;
    /// <summary>
    /// Snapshot for Copy2Old and CopyFromOld.
    /// </summary>
    protected ELangzeitNachweis2001 m_NachweisIsybau2001Old;

    /// <summary>
    /// Proof option with no rule and no dependent logic here; it is only stored, notified and
    /// written to both records.
    /// </summary>
    [ResultOutput("ELangzeitNachweis2001")]
    [DBModel("ELangzeitNachweis2001")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public ELangzeitNachweis2001 NachweisIsybau2001
    {
      get { return m_NachweisIsybau2001; }
      set
      {
        bool raisedEvent = false;
        if (value != m_NachweisIsybau2001)
        {
          SetModified();
          m_NachweisIsybau2001 = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("NachweisIsybau2001");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("NachweisIsybau2001");
          NotifyPropertyChangedFinished("NachweisIsybau2001");
        }
      }
    }

    // ============================ NachweisIsybau2006  ============================

    protected ELangzeitNachweis2006 m_NachweisIsybau2006;
    protected ELangzeitNachweis2006 m_NachweisIsybau2006Old;

    /// <summary>
    /// Proof option with the same handling as NachweisIsybau2001.
    /// </summary>
    [ResultOutput("ELangzeitNachweis2006")]
    [DBModel("ELangzeitNachweis2006")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public ELangzeitNachweis2006 NachweisIsybau2006
    {
      get { return m_NachweisIsybau2006; }
      set
      {
        bool raisedEvent = false;
        if (value != m_NachweisIsybau2006)
        {
          SetModified();
          m_NachweisIsybau2006 = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("NachweisIsybau2006");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("NachweisIsybau2006");
          NotifyPropertyChangedFinished("NachweisIsybau2006");
        }
      }
    }

    // ============================ TWIntervall  ============================

    protected short m_TWIntervall = 1;
    /// <summary>
    /// Assigned in the static constructor; requires TWIntervall to be at least 1.
    /// </summary>
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatzTWIntervall;

    /// <summary>
    /// Intervalldauer in Stunden
    /// </summary>
    [System.ComponentModel.Description("Intervalldauer in Stunden")]
    [Unit("h", "h", "Stunden")]
    [EvdaniaMetaData()]
    public short TWIntervall
    {
      get { return m_TWIntervall; }
      // Unlike the persisted properties, this setter does not call SetModified. TWIntervall has no
      // storage attributes, is not written by either ExecuteDbCommand method and has no snapshot
      // in Copy2Old. The default is 1 hour.
      set
      {
        bool raisedEvent = false;
        if (value != m_TWIntervall)
        {
          m_TWIntervall = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("TWIntervall");
        }
        // Runs on every set, so a value of 0 or less is reported as an error even if it equals the
        // stored value.
        ruleLangzeitParametersatzTWIntervall.IsValid(this);
        if (raisedEvent)
        {
          NotifyPropertyChanged("TWIntervall");
          NotifyPropertyChangedFinished("TWIntervall");
        }
      }
    }

    // ============================ TWAnzahl  ============================

    protected short m_TWAnzahl = 24;
    /// <summary>
    /// Assigned in the static constructor; requires TWAnzahl to be at least 1.
    /// </summary>
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatzTWAnzahl;

    /// <summary>
    /// Anzahl
    /// </summary>
    [System.ComponentModel.Description("Anzahl")]
    [EvdaniaMetaData()]
    public short TWAnzahl
    {
      get { return m_TWAnzahl; }
      // Handled like TWIntervall: no SetModified, no storage attributes and no snapshot. The
      // default is 24.
      set
      {
        bool raisedEvent = false;
        if (value != m_TWAnzahl)
        {
          m_TWAnzahl = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("TWAnzahl");
        }
        ruleLangzeitParametersatzTWAnzahl.IsValid(this);
        if (raisedEvent)
        {
          NotifyPropertyChanged("TWAnzahl");
          NotifyPropertyChangedFinished("TWAnzahl");
        }
      }
    }

    // ============================ TWTrockenserie  ============================

    protected bool m_TWTrockenserie = true;
    /// <summary>
    /// Snapshot; the live field defaults to true.
    /// </summary>
    protected bool m_TWTrockenserieOld;

    /// <summary>
    /// Flag with no dependent logic here, default true, stored in both records.
    /// </summary>
    [ResultOutput("bool")]
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public bool TWTrockenserie
    {
      get { return m_TWTrockenserie; }
      set
      {
        bool raisedEvent = false;
        if (value != m_TWTrockenserie)
        {
          SetModified();
          m_TWTrockenserie = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("TWTrockenserie");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("TWTrockenserie");
          NotifyPropertyChangedFinished("TWTrockenserie");
        }
      }
    }

    // ============================ TWRegelserie  ============================

    protected bool m_TWRegelserie;
    /// <summary>
    /// Snapshot; the live field defaults to false.
    /// </summary>
    protected bool m_TWRegelserieOld;

    [ResultOutput("bool")]
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public bool TWRegelserie
    {
      get { return m_TWRegelserie; }
      set
      {
        bool raisedEvent = false;
        if (value != m_TWRegelserie)
        {
          SetModified();
          m_TWRegelserie = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("TWRegelserie");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("TWRegelserie");
          NotifyPropertyChangedFinished("TWRegelserie");
        }
      }
    }

    // ============================ MindestWiederkehrzeit  ============================

    protected double? m_MindestWiederkehrzeit;
    protected double? m_MindestWiederkehrzeitOld;
    /// <summary>
    /// Assigned in the static constructor. It combines
    /// CheckMindestwiederkehrzeitWennKostraAusgewaehlt and CheckMindestwiederkehrzeitKo2020, in
    /// that order.
    /// </summary>
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatzMindestWiederkehrzeit;

    /// <summary>
    /// Nullable minimum return period in years. Null is a valid state except for HESerie with
    /// KostraStatistik, where both checks of its rule fail on it.
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [Unit("a", "a", "Wiederkehrzeit")]
    [EvdaniaMetaData()]
    public double? MindestWiederkehrzeit
    {
      get { return m_MindestWiederkehrzeit; }
      set
      {
        bool raisedEvent = false;
        if (value != m_MindestWiederkehrzeit)
        {
          SetModified();
          m_MindestWiederkehrzeit = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("MindestWiederkehrzeit");
        }
        // The rule also depends on Art, ArtEreignisauswahl and KostraDatensatzRef, but it is
        // re-run here only when this value is assigned.
        ruleLangzeitParametersatzMindestWiederkehrzeit.IsValid(this);
        if (raisedEvent)
        {
                  NotifyPropertyChanged("MindestWiederkehrzeit");
          NotifyPropertyChangedFinished("MindestWiederkehrzeit");
        }
      }
    }

    // ============================ ArtSchachtUeberstauvolumen  ============================

    protected ESchachtUeberstauvolumen m_ArtSchachtUeberstauvolumen = ESchachtUeberstauvolumen.GlobaleVorgabe;
    /// <summary>
    /// Snapshot; the live field defaults to GlobaleVorgabe.
    /// </summary>
    protected ESchachtUeberstauvolumen m_ArtSchachtUeberstauvolumenOld;

    /// <summary>
    /// Mit welchem zulässigen Schachtüberstauvolumen soll der berechnete Überstau verglichen werden?
    /// </summary>
    [ResultOutput("ESchachtUeberstauvolumen")]
    [DBModel("ESchachtUeberstauvolumen")]
    [System.ComponentModel.Description("Mit welchem zulässigen Schachtüberstauvolumen soll der berechnete Überstau verglichen werden?")]
    [EvdaniaMetaData()]
    public ESchachtUeberstauvolumen ArtSchachtUeberstauvolumen
    {
      // Selects which allowed overflow volume the result is compared with. Its default is
      // GlobaleVorgabe, and ZulSchachtueberstauvolumen holds the global value.
      get { return m_ArtSchachtUeberstauvolumen; }
      set
      {
        bool raisedEvent = false;
        if (value != m_ArtSchachtUeberstauvolumen)
        {
          SetModified();
          m_ArtSchachtUeberstauvolumen = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("ArtSchachtUeberstauvolumen");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("ArtSchachtUeberstauvolumen");
          NotifyPropertyChangedFinished("ArtSchachtUeberstauvolumen");
        }
      }
    }

    // ============================ ZulSchachtueberstauvolumen  ============================

    protected double m_ZulSchachtueberstauvolumen = 1;
    protected double m_ZulSchachtueberstauvolumenOld;

    /// <summary>
    /// Global zulässiges Schachtüberstauvolumen
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [System.ComponentModel.Description("Global zulässiges Schachtüberstauvolumen")]
    [Unit("cbm", "cbm", "Kubikmeter")]
    [EvdaniaMetaData(3)]
    public double ZulSchachtueberstauvolumen
    {
      // Volume in cubic metres, default 1, kept at 3 decimal places.
      get { return m_ZulSchachtueberstauvolumen; }
      set
      {
        bool raisedEvent = false;
        // Rounding happens before the comparison: 2.34567 is stored as 2.346, and 1.0001 rounds to
        // 1.0, so against the default of 1 it counts as no change.
        value = Math.Round(value, 3);
        if (value != m_ZulSchachtueberstauvolumen)
        {
          SetModified();
          m_ZulSchachtueberstauvolumen = Math.Round(value, 3);
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("ZulSchachtueberstauvolumen");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("ZulSchachtueberstauvolumen");
          NotifyPropertyChangedFinished("ZulSchachtueberstauvolumen");
        }
      }
    }

    // ============================ ArtUeberregnung  ============================

    protected ELangzeitArtUeberregung m_ArtUeberregnung;
    /// <summary>
    /// Snapshot for Copy2Old and CopyFromOld.
    /// </summary>
    protected ELangzeitArtUeberregung m_ArtUeberregnungOld;

    /// <summary>
    /// Rain distribution mode. A change resets UseOwnTimePeriod, recomputes JahreRegenreihe and
    /// overwrites ArtRelevanterWert in InternalPropertyChanged. SetzeJahreRegenreihe,
    /// CheckRegenBeginn and CheckRegenEnde branch on it.
    /// </summary>
    [ResultOutput("ELangzeitArtUeberregung")]
    [DBModel("ELangzeitArtUeberregung")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public ELangzeitArtUeberregung ArtUeberregnung
    {
      get { return m_ArtUeberregnung; }
      set
      {
        bool raisedEvent = false;
        if (value != m_ArtUeberregnung)
        {
          SetModified();
          m_ArtUeberregnung = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("ArtUeberregnung");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("ArtUeberregnung");
          NotifyPropertyChangedFinished("ArtUeberregnung");
        }
      }
    }

    // ============================ Effektivregen  ============================

    protected double m_Effektivregen = 0.001;
    /// <summary>
    /// Snapshot; the live field defaults to 0.001.
    /// </summary>
    protected double m_EffektivregenOld;

    /// <summary>
    /// Effective rain in mm per 5-minute interval, default 0.001, with no rule.
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [Unit("mm_Intervallbreite", "mm / 5 min")]
    [EvdaniaMetaData()]
    public double Effektivregen
    {
      get { return m_Effektivregen; }
      set
      {
        bool raisedEvent = false;
        if (value != m_Effektivregen)
        {
          SetModified();
          m_Effektivregen = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("Effektivregen");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("Effektivregen");
          NotifyPropertyChangedFinished("Effektivregen");
        }
      }
    }

    // ============================ ArtRelevanterWert  ============================

    protected ELangzeitRelevanterWert m_ArtRelevanterWert;
    protected ELangzeitRelevanterWert m_ArtRelevanterWertOld;

    /// <summary>
    /// Overwritten whenever ArtUeberregnung changes: Maximum for Ungleichmaessig, Volumen for every
    /// other mode. A value set by hand lasts only until that next change.
    /// </summary>
    [ResultOutput("ELangzeitRelevanterWert")]
    [DBModel("ELangzeitRelevanterWert")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public ELangzeitRelevanterWert ArtRelevanterWert
    {
      get { return m_ArtRelevanterWert; }
      set
      {
        bool raisedEvent = false;
        if (value != m_ArtRelevanterWert)
        {
          SetModified();
          m_ArtRelevanterWert = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("ArtRelevanterWert");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("ArtRelevanterWert");
          NotifyPropertyChangedFinished("ArtRelevanterWert");
        }
      }
    }
    #region JahreRegenreihe
    /// <summary>
    /// Number of years the rain series covers, as computed by SetzeJahreRegenreihe or assigned
    /// directly. Null means it could not be determined.
    /// </summary>
    protected double? m_JahreRegenreihe;
    protected double? m_JahreRegenreiheOld;
    /// <summary>
    /// Assigned in the static constructor; requires JahreRegenreihe to be 0 or larger.
    /// </summary>
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatzJahreRegenreihe;

    /// <summary>
    /// Dauer der Regenreihe in Jahren
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [System.ComponentModel.Description("Dauer der Regenreihe in Jahren")]
    [EvdaniaMetaData(2)]
    public double? JahreRegenreihe
    {
      get { return m_JahreRegenreihe; }
      // Values are kept at 2 decimal places, and null is stored as null.
      set
      {
        //runden!
        bool raisedEvent = false;
        // Rounding comes before the comparison, so 30.123 and 30.1249 both become 30.12 and count
        // as equal to a stored 30.12.
        if(value!=null)
          value = Math.Round((double)value, 2);
        if (value != m_JahreRegenreihe)
        {
          SetModified();
          if (value == null)
            m_JahreRegenreihe = value;
          else
            m_JahreRegenreihe = Math.Round((double)value, 2);
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("JahreRegenreihe");
        }
        // Runs on every assignment, including unchanged and null values.
        ruleLangzeitParametersatzJahreRegenreihe.IsValid(this);
        if (raisedEvent)
        {
          NotifyPropertyChanged("JahreRegenreihe");
          NotifyPropertyChangedFinished("JahreRegenreihe");
        }
      }
    }

    #endregion

    // ============================ RegenBeginn ============================

    protected DateTime m_RegenBeginn;
    /// <summary>
    /// Snapshot for Copy2Old and CopyFromOld.
    /// </summary>
    protected DateTime m_RegenBeginnOld;

    /// <summary>
    /// Start of the evaluation window. With UseOwnTimePeriod false it is overwritten from the
    /// referenced records by SetzeJahreRegenreihe. With it true it filters Ereignisse and
    /// LangzeitEreignisse. Hidden from the localized UI.
    /// </summary>
    [ResultOutput("DateTime")]
    [DBModel("DateTime")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData(showInLocalizedUi: false)]
    public DateTime RegenBeginn
    {
      get { return m_RegenBeginn; }
      set
      {
        bool raisedEvent = false;
        if (value != m_RegenBeginn)
        {
          SetModified();
          m_RegenBeginn = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("RegenBeginn");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("RegenBeginn");
          NotifyPropertyChangedFinished("RegenBeginn");
        }
      }
    }

    // ============================ RegenEnde ============================

    protected DateTime m_RegenEnde;
    /// <summary>
    /// Snapshot for Copy2Old and CopyFromOld.
    /// </summary>
    protected DateTime m_RegenEndeOld;

    /// <summary>
    /// End of the evaluation window. It is handled the same way as RegenBeginn, and the class rule
    /// requires it to lie after RegenBeginn when UseOwnTimePeriod is set.
    /// </summary>
    [ResultOutput("DateTime")]
    [DBModel("DateTime")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData(showInLocalizedUi: false)]
    public DateTime RegenEnde
    {
      get { return m_RegenEnde; }
      set
      {
        bool raisedEvent = false;
        if (value != m_RegenEnde)
        {
          SetModified();
          m_RegenEnde = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("RegenEnde");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("RegenEnde");
          NotifyPropertyChangedFinished("RegenEnde");
        }
      }
    }

    // ============================ Bildschirmausgabe ============================

    /// <summary>
    /// Only the long-term set's result record carries Bildschirmausgabe (ExecuteDbCommandResult); the
    /// other run parameter sets write it to the model record alone.
    /// </summary>
    [ResultOutput("bool")]
    [DBModel("bool")]
    [System.ComponentModel.Description("Bildschirmausgabe")]
    public override bool Bildschirmausgabe
    {
      // Only the attributes are added here; reading and writing go straight to the base property.
      get { return base.Bildschirmausgabe; }
      set { base.Bildschirmausgabe = value; }
    }

    // ============================ ArtBagatellgrenzeUeberstau  ============================

    protected ESchachtBagatellgrenzeUeberstau m_ArtBagatellgrenzeUeberstau = ESchachtBagatellgrenzeUeberstau.GlobaleVorgabe;
    /// <summary>
    /// Snapshot; the live field defaults to GlobaleVorgabe.
    /// </summary>
    protected ESchachtBagatellgrenzeUeberstau m_ArtBagatellgrenzeUeberstauOld;

    /// <summary>
    /// Ab welcher Menge soll der Überstau berücksichtigt werden.
    /// </summary>
    [ResultOutput("ESchachtBagatellgrenzeUeberstau")]
    [DBModel("ESchachtBagatellgrenzeUeberstau")]
    [System.ComponentModel.Description("Ab welcher Menge soll der Überstau berücksichtigt werden.")]
    [EvdaniaMetaData()]
    public ESchachtBagatellgrenzeUeberstau ArtBagatellgrenzeUeberstau
    {
      // Selects which threshold applies before overflow is taken into account;
      // BagatellgrenzeUeberstau holds the global value.
      get { return m_ArtBagatellgrenzeUeberstau; }
      set
      {
        bool raisedEvent = false;
        if (value != m_ArtBagatellgrenzeUeberstau)
        {
          SetModified();
          m_ArtBagatellgrenzeUeberstau = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("ArtBagatellgrenzeUeberstau");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("ArtBagatellgrenzeUeberstau");
          NotifyPropertyChangedFinished("ArtBagatellgrenzeUeberstau");
        }
      }
    }

    // ============================ BagatellgrenzeUeberstau  ============================

    protected double m_BagatellgrenzeUeberstau;
    protected double m_BagatellgrenzeUeberstauOld;

    [ResultOutput("double")]
    [DBModel("double")]
    [System.ComponentModel.Description("")]
    [Unit("cbm", "cbm", "Kubikmeter")]
    [EvdaniaMetaData(3)]
    public double BagatellgrenzeUeberstau
    {
      get { return m_BagatellgrenzeUeberstau; }
      set
      {
        bool raisedEvent = false;
        // Rounded to 3 decimals before the comparison, like ZulSchachtueberstauvolumen: 0.12345 is
        // stored as 0.123. The default is 0 m³.
        value = Math.Round(value, 3);
        if (value != m_BagatellgrenzeUeberstau)
        {
          SetModified();
          m_BagatellgrenzeUeberstau = Math.Round(value, 3);
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("BagatellgrenzeUeberstau");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("BagatellgrenzeUeberstau");
          NotifyPropertyChangedFinished("BagatellgrenzeUeberstau");
        }
      }
    }

    // ============================ UseOwnTimePeriod  ============================

    protected bool m_UseOwnTimePeriod;
    /// <summary>
    /// Snapshot for Copy2Old and CopyFromOld.
    /// </summary>
    protected bool m_UseOwnTimePeriodOld;

    /// <summary>
    /// Bei Serie und gleichmäßiger Überregnung kann der Wert der Regenreihe überschrieben werden
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("Bei Serie und gleichmäßiger Überregnung kann der Wert der Regenreihe überschrieben werden")]
    [EvdaniaMetaData()]
    public bool UseOwnTimePeriod
    {
      // When true, RegenBeginn and RegenEnde are user values. SetzeJahreRegenreihe then leaves
      // them alone, and the event lists are filtered to them. InternalPropertyChanged sets this
      // back to false when Regenreihe or ArtUeberregnung changes.
      get { return m_UseOwnTimePeriod; }
      set
      {
        bool raisedEvent = false;
        if (value != m_UseOwnTimePeriod)
        {
          SetModified();
          m_UseOwnTimePeriod = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("UseOwnTimePeriod");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("UseOwnTimePeriod");
          NotifyPropertyChangedFinished("UseOwnTimePeriod");
        }
      }
    }

    // ============================ ModelOutputToResult  ============================

    protected bool m_ModelOutputToResult = true;
    /// <summary>
    /// Snapshot; the live field defaults to true.
    /// </summary>
    protected bool m_ModelOutputToResultOld;

    /// <summary>
    /// Carries only DBModel, so ExecuteDbCommandStamm writes it and the result record does not.
    /// Default true.
    /// </summary>
    [DBModel("bool")]
    [System.ComponentModel.Description("")]
    [EvdaniaMetaData()]
    public bool ModelOutputToResult
    {
      get { return m_ModelOutputToResult; }
      set
      {
        bool raisedEvent = false;
        if (value != m_ModelOutputToResult)
        {
          SetModified();
          m_ModelOutputToResult = value;
          raisedEvent = true;
        }
        if (raisedEvent)
        {
          NotifyPropertyChangedStarted("ModelOutputToResult");
        }
        if (raisedEvent)
        {
                  NotifyPropertyChanged("ModelOutputToResult");
          NotifyPropertyChangedFinished("ModelOutputToResult");
        }
      }
    }

    /// <summary>
    /// Class-level rule, validated against Name. It combines six conditions built in the static
    /// constructor and is run by both Validate and ValidateClass.
    /// </summary>
    public static Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO> ruleLangzeitParametersatz;

    /// <summary>
    /// Keeps only base events that lie completely inside RegenBeginn..RegenEnde, bounds included.
    /// With a window of 2000-01-01 to 2000-12-31, an event from 2000-12-30 to 2001-01-02 is
    /// dropped. Without UseOwnTimePeriod the base list is returned unchanged.
    /// </summary>
    protected override List<RegenEreignisDO> Ereignisse
    {
      get
      {
        if (!UseOwnTimePeriod)
          return base.Ereignisse;

        var list =
            base.Ereignisse.Where(ent => RegenBeginn <= ent.Beginn && RegenEnde >= ent.Ende).ToList();

        return list;
      }
    }

    /// <summary>
    /// Collects the LangzeitEreignisseDO entries from ListRefs, filtered by the same window rule as
    /// Ereignisse when UseOwnTimePeriod is set. Both GetAnzahl methods count on this list.
    /// </summary>
    private List<LangzeitEreignisseDO> LangzeitEreignisse
    {
      get
      {
        var list =
            ListRefs.Where(ent => ent is LangzeitEreignisseDO).Cast<LangzeitEreignisseDO>().ToList();

        if (!UseOwnTimePeriod)
          return list;

        list =
          list.Where(ent => RegenBeginn <= ent.Beginn && RegenEnde >= ent.Ende).ToList();
        return list;
      }
    }

    /// <summary>
    /// Reacts to property changes before passing them to the base. Trockenzeit returns early and
    /// forwards TWZeitschrittSek instead of its own name, so the base never sees "Trockenzeit". All
    /// other names reach the base call at the end after the local handling.
    /// </summary>
    protected override void InternalPropertyChanged(string property)
    {
      if (property == "Trockenzeit")
      {
        base.InternalPropertyChanged("TWZeitschrittSek");
        return;
      }
      if (property == "Art")
      {
        // m_ArtOld is the value from the last Copy2Old, not necessarily the value just before this
        // set. Events are deleted only when that snapshot was HESerie and the current Art is not.
        if (Art != ELangzeitArt.HESerie && m_ArtOld == ELangzeitArt.HESerie)
          DeleteEreignisse();
      }
      if (property == "Regenreihe")
      {
        // A new rain series makes existing HESerie events invalid, so they are deleted. The window
        // is then taken from the series again and the years are recomputed as gross calendar
        // years.
        if (Art == ELangzeitArt.HESerie)
          DeleteEreignisse();
        // Must come before SetzeJahreRegenreihe: only with the flag false does that method copy
        // RegenBeginn and RegenEnde from the referenced records.
        UseOwnTimePeriod = false;
        SetzeJahreRegenreihe(true);
      }
      if (property == "ArtUeberregnung")
      {
        UseOwnTimePeriod = false;
        SetzeJahreRegenreihe(true);

        // Ungleichmaessig selects Maximum; Gleichmaessig, Hystemvorlauf and any other mode select
        // Volumen.
        if (ArtUeberregnung == ELangzeitArtUeberregung.Ungleichmaessig)
          ArtRelevanterWert = ELangzeitRelevanterWert.Maximum;
        else
          ArtRelevanterWert = ELangzeitRelevanterWert.Volumen;
      }
      if (property == "Hystem")
      {
        // SetzeJahreRegenreihe reads HystemRef only outside the Gleichmaessig branch, so a changed
        // Hystem matters only for the other modes.
        if (ArtUeberregnung != ELangzeitArtUeberregung.Gleichmaessig)//hystem_dynam oder hydraulisch
          SetzeJahreRegenreihe(true);
      }

      base.InternalPropertyChanged(property);
    }

    /// <summary>
    /// Restores this set and then the deleted events that belong to it.
    /// </summary>
    public override void UnDelete()
    {
      base.UnDelete();
      // Events are matched by the parameter set name they store, compared with the current Name.
      // The matches are copied into a new list so that the loop does not enumerate DeletedEntites
      // while evdaniaSystem.UnDelete runs.
      IList<IBusinessEntity> ereignisse = new List<IBusinessEntity>(evdaniaSystem.DeletedEntites.Where(ib => ib is LangzeitEreignisseDO && (ib as LangzeitEreignisseDO).LangzeitParametersatz == Name));
      foreach (IBusinessEntity eintrag in ereignisse)
      {
        evdaniaSystem.UnDelete(eintrag);
      }
    }

    ///<summary>
    /// This method merges the values of an <see cref="BusinessEntity"/>-object.
    /// This object is deleted, and all references are redirected to the new object.
    /// </summary>
    /// <param name="entityNew">The new object to merge into this one.</param>
    /// <param name="bOnlyEmptyFields">If set to true, only empty fields in this object are overwritten.</param>
    /// <param name="bOnlyNewer">If set to true, nothing is overwritten, if the local objects are newer.</param>

    public override void Merge(BusinessEntity entityNew, bool bOnlyEmptyFields, bool bOnlyNewer, bool bAllowSetNull, bool bMergeValidation = true)
    {
      // The base merge copies the field values first. The early return keeps the attached events
      // when bOnlyNewer is set and this object is newer than entityNew.
      base.Merge(entityNew, bOnlyEmptyFields, bOnlyNewer, bAllowSetNull, bMergeValidation);
      if (bOnlyNewer && LastModified > entityNew.LastModified)
        return;

      // Materialized with ToList before the loop, because deleting an event may change ListRefs.
      // After a merge, every attached event is removed.
      var ereignisse = ListRefs.Where(l => l is LangzeitEreignisseDO).Cast<LangzeitEreignisseDO>().ToList();

      foreach (var ereignis in ereignisse)
      {
        evdaniaSystem.Delete(ereignis);
      }
    }

    /// <summary>
    /// Fails only for HESerie with Gleichmaessig rain when no rain series reference is resolved.
    /// Every other combination passes.
    /// </summary>
    private bool CheckArtUeberregngGleichm()
    {
      if (Art == ELangzeitArt.HESerie && ArtUeberregnung == ELangzeitArtUeberregung.Gleichmaessig && RegenreiheRef == null)
      {
        return false;
      }
      return true;
    }

    /// <summary>
    /// Only Dauerlinien with at least one event needs a Zebev reference. With zero events, or with
    /// any other Art, the check passes.
    /// </summary>
    private bool CheckParameterRef_Zebev()
    {
      if (Art != ELangzeitArt.Dauerlinien)
        return true;

      if (AnzahlEreignisse > 0)
        if (ZebevRef == null)
          return false;

      return true;
    }

    /// <summary>
    /// HESerie always, and Langzeitserie_und_Dauerlinien with at least one event, need both
    /// ExtranRef and HystemRef. Dauerlinien and a combined run without events pass directly.
    /// </summary>
    protected override bool CheckParameterRef_HystemExtran()
    {
      if (Art != ELangzeitArt.HESerie && (Art != ELangzeitArt.Langzeitserie_und_Dauerlinien || AnzahlEreignisse <= 0))
        return true;

      if (ExtranRef != null && HystemRef != null)
        return true;

      return false;
    }

    /// <summary>
    /// A KOSTRA data set is required only for Dauerlinien with at least one event. With a data set
    /// present, or any other case, the check passes.
    /// </summary>
    protected override bool CheckKostraRef()
    {
      if (Art != ELangzeitArt.Dauerlinien || AnzahlEreignisse <= 0 || KostraDatensatzRef != null)
        return true;

      return false;
    }

    /// <summary>
    /// Returns false only for HESerie with a referenced data set of type Kostra2020; a missing data
    /// set passes.
    /// </summary>
    private bool CheckKOSTRA2020()
    {
      if (Art != ELangzeitArt.HESerie)
        return true;

      if (KostraDatensatzRef == null)
        return true;

      if (KostraDatensatzRef.Typ == EKostraTyp.Kostra2020)
        return false;

      return true;
    }

    /// <summary>
    /// Checks that the referenced KOSTRA data set carries the values its type needs. It runs only
    /// for Dauerlinien with events and a data set present; a missing data set is left to
    /// CheckKostraRef.
    /// </summary>
    private bool CheckKostraDatensatz()
    {
      if (Art != ELangzeitArt.Dauerlinien || AnzahlEreignisse == 0)
        return true;

      if (KostraDatensatzRef == null)
        return true;

      // For KOSTRA_DWD_1, all six values must be present: the 15 min, 60 min and 12 h durations
      // for both T1 and T100.
      if (KostraDatensatzRef.Typ == EKostraTyp.KOSTRA_DWD_1 || KostraDatensatzRef.Typ == EKostraTyp.KOSTRA_DWD_1)
      {
        if (KostraDatensatzRef.T1D15min == null || KostraDatensatzRef.T1D60min == null ||
            KostraDatensatzRef.T1D12std == null || KostraDatensatzRef.T100D15min == null ||
            KostraDatensatzRef.T100D60min == null || KostraDatensatzRef.T100D12std == null)
          return false;

        return true;
      }

      // KOS2010R uses 24 h values in place of 12 h; the other four values are the same.
      if (KostraDatensatzRef.Typ == EKostraTyp.KOS2010R)
      {
        if (KostraDatensatzRef.T1D15min == null || KostraDatensatzRef.T1D60min == null ||
            KostraDatensatzRef.T1D24std == null || KostraDatensatzRef.T100D15min == null ||
            KostraDatensatzRef.T100D60min == null || KostraDatensatzRef.T100D24std == null)
          return false;

        return true;
      }

      // Any other type needs only the grid position, Spalte and Zeile.
      if (KostraDatensatzRef.Spalte == null || KostraDatensatzRef.Zeile == null)
        return false;

      return true;
    }

    /// <summary>
    /// HESerie with events chosen by KOSTRA statistics cannot work without a data set, so a missing
    /// KostraDatensatzRef fails here.
    /// </summary>
    private bool CheckKostraDatensatzBeiWiederkehrzeitprofil()
    {
      if (Art == ELangzeitArt.HESerie && ArtEreignisauswahl == EArtEreignisauswahl.KostraStatistik
          && KostraDatensatzRef == null)
        return false;

      return true;
    }

    /// <summary>
    /// Liefert den vorher berechneten Wert von JahreRegenreihe
    /// </summary>
    public double GetJahreRegenreihe()
    {
      // Computed lazily as gross calendar years when no value is stored yet.
      if (JahreRegenreihe == null)
      {
        SetzeJahreRegenreihe(true);
      }

      // Still null when no reference could supply a period, or while loading from the database;
      // the caller then gets 0.
      if (JahreRegenreihe == null)
        return 0;
      else
        return (double)JahreRegenreihe;
    }

    /// <summary>
    /// Berechnung der Jahre
    /// </summary>
    public bool SetzeJahreRegenreihe(bool? brutto = true)
    {
      // Skipped while the system is filling from the database, so loaded values are not
      // recomputed. It returns false, meaning nothing changed.
      if (evdaniaSystem != null && evdaniaSystem.FillingFromDatabase)
        return false;

      double? jahreRegenreiheNew;
      // Captured to report whether the recomputation changed the value.
      double? jahreRegenreiheOld = JahreRegenreihe;

      // Gleichmaessig uses the period of the directly referenced rain series; every other mode
      // uses the Hystem parameter set.
      if (ArtUeberregnung == ELangzeitArtUeberregung.Gleichmaessig) //gleichmäßig überregnet
      {
        if (RegenreiheRef == null)
        {
          // Without a rain series the years are cleared. The return value is true only if a value
          // existed before.
          JahreRegenreihe = null;
          return jahreRegenreiheOld.HasValue;
        }
        else
        {
          // The window follows the series unless the user set an own period.
          if (!UseOwnTimePeriod)
          {
            RegenBeginn = RegenreiheRef.Regenbeginn;
            RegenEnde = RegenreiheRef.Regenende;
          }

          // brutto null subtracts gaps through BerechneRegenreiheAusfall. True counts calendar
          // years. False uses the exact span divided by 365.25.
          if (brutto == null)
            BerechneJahreRegenreiheAusfall();
          else if ((bool)brutto)
            BerechneJahreRegenreiheKlassisch();
          else
            BerechneJahreRegenreihe();
        }
      }
      else//hystem_dynam oder hydraulisch
      {
        if (HystemRef == null)
        {
          // Without a Hystem parameter set the years are cleared, and the method reports a change
          // only if a value existed before.
          JahreRegenreihe = null;
          return jahreRegenreiheOld.HasValue;
        }

        if (!UseOwnTimePeriod)
        {
          // Starts from the widest window so that the assignments below can only narrow it.
          RegenBeginn = DateTime.MinValue;// wird unten berechnet
          RegenEnde = DateTime.MaxValue;
        }
        // For Hystemvorlauf the period comes from the rain raster, or else from all assigned rain
        // gauges. Other modes use the Hystem simulation period.
        if (ArtUeberregnung == ELangzeitArtUeberregung.Hystemvorlauf)
        {
          if (HystemRef.HerkunftRegenreihe == HystemParametersatzDO.EHerkunftRegenreihe.Regenraster)
          {
            if ((HystemRef.RegenrasterRef != null) && !UseOwnTimePeriod)
            {
              RegenBeginn = HystemRef.RegenrasterRef.Beginn;
              RegenEnde = HystemRef.RegenrasterRef.Ende;
            }
            else
            {
              JahreRegenreihe = null;
            }
          }
          else
          {
            var list = new List<RegenschreiberZuordnungDO>(HystemRef.GetRegenschreiberZuordnung());
            // Takes the latest gauge start and the earliest gauge end, giving the span every gauge
            // covers: gauges from 1990 to 2010 and from 1995 to 2015 give 1995 to 2010.
            foreach (RegenschreiberZuordnungDO rz in list)
            {
              if ((rz.RegenreiheRef != null) && !UseOwnTimePeriod)
              {
                if (rz.RegenreiheRef.Regenbeginn > RegenBeginn)
                  RegenBeginn = rz.RegenreiheRef.Regenbeginn;
                if (rz.RegenreiheRef.Regenende < RegenEnde)
                  RegenEnde = rz.RegenreiheRef.Regenende;
              }
            }
          }
        }
        else
        {
          // The simulation period can only narrow the window, and only when no own period is set.
          if ((HystemRef.SimulationAnfang > RegenBeginn) && !UseOwnTimePeriod)
            RegenBeginn = HystemRef.SimulationAnfang;
          if ((HystemRef.SimulationEnde < RegenEnde) && !UseOwnTimePeriod)
            RegenEnde = HystemRef.SimulationEnde;
        }

        if ((bool)brutto)
          BerechneJahreRegenreiheKlassisch();
        else
          BerechneJahreRegenreihe();
      }

      // Null to a value, a value to null, and a different number all count as a change.
      jahreRegenreiheNew = JahreRegenreihe;
      return !(jahreRegenreiheNew == jahreRegenreiheOld);
    }

    private void BerechneJahreRegenreiheKlassisch()
    {
      // Counts calendar years with both ends included: 1990-03-01 to 2010-06-30 gives 2010 - 1990
      // + 1 = 21.
      int jahrEnd = RegenEnde.Year;
      //wenn wirklich letzter Regen am 1.1.jahrEnde 00:00 passiert dann JahreRegenreihe = jahrEnde - jahrAnfang
      if (RegenEnde.Day == 1 && RegenEnde.Month == 1 && RegenEnde.Hour == 0 && RegenEnde.Minute == 0)
        jahrEnd--;

      JahreRegenreihe = jahrEnd - RegenBeginn.Year + 1;
    }

    public void BerechneJahreRegenreihe()
    {
      // Exact span in average years: 3652.5 days / 365.25 = 10.0. The setter then rounds to 2
      // decimals.
      TimeSpan zeitraum = RegenEnde - RegenBeginn;
      JahreRegenreihe = zeitraum.TotalDays / 365.25;
    }

    public void BerechneJahreRegenreiheAusfall()
    {
      // Only called from the Gleichmaessig branch of SetzeJahreRegenreihe, after RegenreiheRef was
      // checked for null. The series returns the time span it computes for the window, which is
      // divided by 365.25.
      TimeSpan zeitraum = RegenreiheRef.BerechneRegenreiheAusfall(RegenBeginn, RegenEnde);
      JahreRegenreihe = zeitraum.TotalDays / 365.25;
    }

    private bool CheckMinWiederkehrzeitBeiWiederkehrzeitprofil()
    {
      // Applies the same range rule as CheckMindestwiederkehrzeitWennKostraAusgewaehlt: for
      // HESerie with KostraStatistik the value must be set and lie within 0.5..100. This copy
      // belongs to the class-level rule.
      if (Art == ELangzeitArt.HESerie && ArtEreignisauswahl == EArtEreignisauswahl.
          KostraStatistik
          && (!MindestWiederkehrzeit.HasValue || MindestWiederkehrzeit < 0.5 || MindestWiederkehrzeit > 100))
        return false;

      
      return true;
    }

    private bool CheckAusgabeHE6SerFilePossible()
    {
      // With at most one batch file there is nothing to check.
      if (AnzahlBatchdateien <= 1)
        return true;

      bool test = true;
      // For HESerie and combined runs, the Extran set's series output file is checked. The check
      // fails when AlteAusgabe is true, or when it is null and the configuration does not suppress
      // CSV output.
      if (Art == ELangzeitArt.HESerie || Art == ELangzeitArt.Langzeitserie_und_Dauerlinien)
      {
        if (ExtranRef != null)
          if (!string.IsNullOrEmpty(ExtranRef.SeriensimulationAusgabedatei))
          {
            if (ExtranRef.AlteAusgabe == null )
            {
              if (!Configuration.Cfg.Extran.SuppressCSVOutput)
                test = false;
            }
            else
              if (ExtranRef.AlteAusgabe != null)
                if ((bool)ExtranRef.AlteAusgabe)
                  test = false;
          }
      }
      else if (Art == ELangzeitArt.Dauerlinien)
        if (ZebevRef != null)
          if (!string.IsNullOrEmpty(ZebevRef.SeriensimulationAusgabedatei))
          {
            if (ZebevRef.AlteAusgabe == null)
            {
              if (!Configuration.Cfg.Extran.SuppressCSVOutput)
                test = false;
            }
            else if (ZebevRef.AlteAusgabe != null)
              if ((bool)ZebevRef.AlteAusgabe)
                test = false;
          }
      return test;
    }

    public EvdaniaBindingList<LangzeitEreignisseDO> GetEreignisListe()
    {
      // Wraps the sorted and filtered list in a binding list tied to evdaniaSystem.
      EvdaniaBindingList<LangzeitEreignisseDO> returnList = new EvdaniaBindingList<LangzeitEreignisseDO>(GetSimpleEreignisListe(), evdaniaSystem);
      return returnList;
    }

    public List<LangzeitEreignisseDO> GetSimpleEreignisListe()
    {
      // Collects the attached events ordered by Nr.
      var ereignisse =
            ListRefs.Where(l => l is LangzeitEreignisseDO).Cast<LangzeitEreignisseDO>().OrderBy(le => le.Nr).ToList();

      // Every event refreshes its result status before filtering, so the events that are filtered
      // out are refreshed as well.
      ereignisse.ForEach(e => e.IstErgebnisVorhanden());

      if (Art == ELangzeitArt.HESerie)
      {
        // Only HESerie filters, and it does so regardless of UseOwnTimePeriod. The event end is
        // Beginn + Dauer, bounds included: with an end of 10:00, an event from 08:00 lasting 2 h
        // is kept and one lasting 2 h 5 min is dropped.
        ereignisse = ereignisse.FindAll(ent => ent.Beginn >= RegenBeginn && (ent.Beginn + ent.Dauer) <= RegenEnde);
      }
      return ereignisse;
    }

    public override List<RegenEreignisDO> GetSimpleEreignisListeAsRegenEreignisDO()
    {
      // Casts to the base event type so the series code can handle every parameter set kind alike.
      return GetSimpleEreignisListe().Cast<RegenEreignisDO>().ToList();
    }

    protected List<RegenEreignisDO> GetRegenEreignisSortetList(List<RegenEreignisDO> liste)
    {
      // The order comes from this set's Sortierung, applied through the binding list. The entries
      // are then copied, in the order the list yields them, into a plain List.
      EvdaniaBindingList<RegenEreignisDO>
        regenEreignisse = new EvdaniaBindingList<RegenEreignisDO>(liste, evdaniaSystem)
        { Sortierung = this.Sortierung };
      IList<RegenEreignisDO> completeList = regenEreignisse;
      List<RegenEreignisDO> returnList = new List<RegenEreignisDO>();
      foreach (RegenEreignisDO ereignis in completeList)
      {
        returnList.Add(ereignis);
      }

      return returnList;
    }

    private static string EscapePowerShell(string value)
    {
      // Null and empty strings are returned unchanged.
      if (string.IsNullOrEmpty(value))
        return value;
      // Backticks are doubled first, so the backticks added for $ and " are not doubled again:
      // a"$b becomes a`"`$b.
      return value.Replace("`", "``").Replace("$", "`$").Replace("\"", "`\"");
    }

    public void LZBatchErzeugen<T>(List<string> parameterListe, string modelldatenbank, string commandFormat, ExtranSystem system, string resultCommand) where T : SerienParametersatzDO
    {
      // Uses a fresh run object only to get batch file names and to start the scripts. Its
      // AnzahlBatchdateien is raised by one before the names are built.
      RechenlaufBasisDO rl = new RechenlaufBasisDO();
      rl.AnzahlBatchdateien++;

      rl.modellName = modelldatenbank;
      rl.SetDefaultNameBatchdatei();
      List<string> lstBatchDateien = rl.BatchdateiListe(modelldatenbank);
      List<StreamWriter> files = new List<StreamWriter>();
      Dictionary<StreamWriter, List<RegenEreignisDO>> stream2RegenEreignis = new Dictionary<StreamWriter, List<RegenEreignisDO>>();

      // extran.exe is expected in the application's startup directory.
      string pfad = System.IO.Path.Combine(Evdania.Business.Framework.ConfigurationLoadInfo.StartupPath, "extran.exe");
      foreach (string batName in lstBatchDateien)
      {
        string dir = System.IO.Path.GetDirectoryName(batName);
        // Missing folders are created; a name without a directory part uses the current directory.
        if (!string.IsNullOrEmpty(dir) && !System.IO.Directory.Exists(dir))
          System.IO.Directory.CreateDirectory(dir);

        // Each script file is overwritten with Encoding.Default. All commands below go to the
        // first file.
        StreamWriter file = new StreamWriter(batName, false, System.Text.Encoding.Default);
        files.Add(file);
      }


      // Declares the $check parameter that counts failed commands and decides the exit code at the
      // end.
      files[0].WriteLine("Param( [int] $check )"); 
      foreach (string name in parameterListe)
      {

        // Each listed name is looked up as type T, and its events are ordered by this set's
        // Sortierung, not by the looked-up set's.
        SerienParametersatzDO rp = system.GetByName<T>(name);
        List<RegenEreignisDO> regenEreignisse = rp.GetSimpleEreignisListeAsRegenEreignisDO();
        List<RegenEreignisDO> ereignisse = GetRegenEreignisSortetList(regenEreignisse);
        foreach (var ereignis in ereignisse)
        {
          if (ereignis.Berechnen)
          {
            // Events are recorded in stream2RegenEreignis for the first file only when exactly one
            // batch file exists.
            if (rl.AnzahlBatchdateien == 1)
            {
              if (!stream2RegenEreignis.ContainsKey(files[0]))
                stream2RegenEreignis.Add(files[0], new List<RegenEreignisDO>());

              stream2RegenEreignis[files[0]].Add(ereignis);
            }

            files[0].WriteLine();

            // In commandFormat, {0} is the extran.exe path, {1} the model database, {2} the
            // parameter set name and {3} the event number.
            string command = String.Format(commandFormat, pfad, modelldatenbank, name, ereignis.Nr);
            // An event-specific rule is added as a quoted -rule argument, with its text escaped
            // for PowerShell.
            if (!string.IsNullOrEmpty(ereignis.EinzelRegel))
              command = command + " \"-rule:" + EscapePowerShell(ereignis.EinzelRegel) + "\"";
            files[0].WriteLine(command);
            files[0].WriteLine();
            // Any non-zero exit code raises $check, so one failed event makes the whole script end
            // with 3.
            files[0].WriteLine("if($LastExitCode -ne 0) {$check++}");


          }
        }
        // After the events of one set, LZ-Result.exe is called for that set. Its {3} is the set
        // name plus ".idbr".
        string resultPfad = System.IO.Path.Combine(Evdania.Business.Framework.ConfigurationLoadInfo.StartupPath, "LZ-Result.exe");
        string dbname = name + ".idbr";
        files[0].WriteLine();

        string resCommand = string.Format(resultCommand, resultPfad, modelldatenbank, name, dbname);
        files[0].WriteLine(resCommand);
        files[0].WriteLine();
        files[0].WriteLine("if($LastExitCode -ne 0) {$check++}");

      }
      // After all sets: delete the model database file, let the script delete itself, and exit
      // with 3 if any command failed, otherwise 0.
      String format = "Remove-Item \"{0}\" -Force";//löscht die im letzten ereignis zurückgelassene DB

      files[0].WriteLine();
      files[0].WriteLine(format, EscapePowerShell(modelldatenbank));

      files[0].WriteLine();

      files[0].WriteLine("Remove-Item $script:MyInvocation.MyCommand.Path -Force");
      files[0].WriteLine();
      files[0].WriteLine("if ($check -ne 0) { exit 3 } else { exit 0 }");


      // The writers must be closed before the scripts are started, so that all lines are on disk.
      files.ForEach(s => { s.Close(); });

      // BatchStarten gets the same list of names the files were written to.
      rl.BatchStarten(lstBatchDateien);
      rl.BatchStoppen();
    }

    public TimeSpan RegenIntervallbreite
    {
      get
      {
        // Without a rain series the interval is 5 minutes. Otherwise the series' Intervallbreite
        // in minutes is used, so 10 gives 00:10:00.
        if (RegenreiheRef == null)
          return new TimeSpan(0, 5, 0);

        return new TimeSpan(0, RegenreiheRef.Intervallbreite, 0);
      }
    }

    public void ResetEreignisNr()
    {
      // After this, the counter-based NeuesEreignis overload gives its next event the number 1.
      nr = 0;
    }

    public LangzeitEreignisseDO NeuesEreignis(DateTime anfangZeit, DateTime endeZeit, double regensumme, List<LangzeitDauerstufe> stufenListe, TimeSpan intervallbreite)
    {
      // Pre-increments nr, so events are numbered 1, 2, 3 from the last reset.
      LangzeitEreignisseDO ereignis = NeuesEreignis(++nr, anfangZeit, endeZeit, regensumme, stufenListe, intervallbreite);
      return ereignis;
    }

    public LangzeitEreignisseDO NeuesEreignis(int nummer, DateTime anfangZeit, DateTime endeZeit, double regensumme, List<LangzeitDauerstufe> stufenListe, TimeSpan intervallbreite)
    {
      // Created through the system and linked back to this set before the other values are set.
      LangzeitEreignisseDO ereignis = evdaniaSystem.CreateEntity<LangzeitEreignisseDO>();
      ereignis.LangzeitParametersatzRef = this;
      ereignis.Nr = nummer;
      ereignis.Beginn = anfangZeit;
      // The duration includes the last interval: rain from 10:00 to 10:55 with a 5-minute interval
      // lasts 60 minutes.
      ereignis.Dauer = endeZeit - anfangZeit + intervallbreite;
      // The entity Id, as text, serves as the name.
      ereignis.Name = ereignis.Id.ToString();
      ereignis.Regensumme = regensumme;
      // Rain sum times 10000, divided by the duration in seconds: 12 mm over 3600 s gives 12 *
      // 10000 / 3600 = 33.33. A zero duration would divide by zero.
      ereignis.Regenspende = regensumme * 10000 / ereignis.Dauer.TotalSeconds;
      stufenListe.ForEach(d =>
      {
        // Each level gets its maximum, capped at the event's total sum. It is then reset so the
        // same stufenListe can be reused for the next event.
        double wert = Math.Min(d.Maximum, regensumme);
        ereignis.InitNewWiederkehrzeitprofilElement(d, wert);
        d.Reset();
      });
      return ereignis;
    }

    protected override void HandleSeriensimulationsAusgabedatei(List<StreamWriter> files)
    {
      // The series output file comes from the Zebev set for Dauerlinien, and from the Extran set
      // for HESerie and combined runs.
      string dateiName = "";
      if (Art == ELangzeitArt.Dauerlinien)
      {
        if (ZebevRef != null)
          if (!string.IsNullOrEmpty(ZebevRef.SeriensimulationAusgabedatei))
            dateiName = ZebevRef.SeriensimulationAusgabedatei;
      }
      else if (Art == ELangzeitArt.HESerie || Art == ELangzeitArt.Langzeitserie_und_Dauerlinien)
      {
        if (ExtranRef != null)
          if (!string.IsNullOrEmpty(ExtranRef.SeriensimulationAusgabedatei))
            dateiName = ExtranRef.SeriensimulationAusgabedatei;
      }

      // When a file name was found, a DEL line for it is written into the first batch file;
      // otherwise nothing is written.
      if (!string.IsNullOrEmpty(dateiName))
      {
        files[0].WriteLine();
        files[0].WriteLine("DEL \"{0}\"", dateiName);
        files[0].WriteLine();
      }
    }

    public override int GetHelpId()
    {
      return 0;
    }

    public void AktualisiereErgebnisVorhanden()
    {
      // Refreshes the result status of every attached event, without the window filter.
      var list =
            ListRefs.Where(l => l is LangzeitEreignisseDO).Cast<LangzeitEreignisseDO>();

      list.ToList().ForEach(e => e.IstErgebnisVorhanden());
    }

    // ============================ AnzahlErgebnisseVorhanden  ============================

    public int GetAnzahlErgebnisseVorhanden()
    {
      // Counts events in the window whose number is among those queued before simulation start and
      // whose result is available.
      var list = LangzeitEreignisse;
      int iAnzahlErgebnisseVorhanden = list.Count(e => listEreignisseZuBerechnenVorSimStart.Contains(e.Nr) && e.IstErgebnisVerfuegbar());

      return iAnzahlErgebnisseVorhanden;
    }

    public int GetAnzahlErgebnisseAlleVorhanden()
    {
      // Counts every event in the window that reports a result, whether it was queued or not.
      var list = LangzeitEreignisse;
      int iAnzahlErgebnisseVorhanden = list.Count(e => e.IstErgebnisVorhanden());

      return iAnzahlErgebnisseVorhanden;
    }


    protected override string GetErgebnisDbNamePartMiddle()
    {
      string dbname = "";
      // Returns an empty string when the name or the model database's base name is empty.
      // Otherwise, basename "Netz.idbm" and Name "LZ1" give "Netz-" plus the cleaned name plus
      // "_LZ".
      if (!string.IsNullOrEmpty(Name) && !string.IsNullOrEmpty(EvdaniaSystem.ModelDatabase.Basename))
      {
        dbname = EvdaniaSystem.ModelDatabase.Basename.Replace(".idbm", "") + "-" + RechenlaufBasisDO.ReplaceImproperChars(this.Name, false) + "_LZ";
      }

      return dbname;
    }

    /// <summary>
    /// prueft, ob eine Ereigniszeitenliste in sich überlappende Zeiträume enthält.
    /// </summary>
    public static bool ValidateEreigniszeitenListe(List<EvdaniaKeyValuePair<DateTime, DateTime>> ereignisZeiten, ref DateTime fehlerZeitpunkt)
    {
      // Sorts the caller's list in place by start time, so the list comes back reordered.
      ereignisZeiten.Sort(
              delegate (EvdaniaKeyValuePair<DateTime, DateTime> e1, EvdaniaKeyValuePair<DateTime, DateTime> e2)
              {
                return e1.Key.CompareTo(e2.Key);
              });


      DateTime altesEnde = DateTime.MinValue;
      foreach (var date in ereignisZeiten)
      {
        // An entry whose start is not before its end fails at its start.
        if (date.Key >= date.Value)
        {
          fehlerZeitpunkt = date.Key;
          return false;
        }
        // After sorting, overlap only needs checking against the previous end. [08-10] and [10-12]
        // may touch, but [08-10] and [09-11] fail at 09. fehlerZeitpunkt is written only on
        // failure. An empty list returns true.
        if (date.Key < altesEnde)
        {
          fehlerZeitpunkt = date.Key;
          return false;
        }
        altesEnde = date.Value;
      }
      return true;
    }

    public bool CheckRegenBeginn()
    {
      // Raises RegenBeginn to the earliest start the current rain source allows, and returns false
      // when it had to do so.
      bool check = true;
      switch (ArtUeberregnung)
      {
        case ELangzeitArtUeberregung.Gleichmaessig:
          // With no rain series, the lifted comparison against null is false, so nothing changes
          // and check stays true.
          if (RegenBeginn < RegenreiheRef?.Regenbeginn)
          {
            RegenBeginn = RegenreiheRef.Regenbeginn;
            check = false;
          }
          break;
        // Hystemvorlauf uses the raster start when the rain comes from a raster, and otherwise the
        // latest start among the assigned gauges.
        case ELangzeitArtUeberregung.Hystemvorlauf:
          if (HystemRef == null)
            return true;

          if (HystemRef.HerkunftRegenreihe == HystemParametersatzDO.EHerkunftRegenreihe.Regenraster)
          {
            if (HystemRef.RegenrasterRef != null && RegenBeginn < HystemRef.RegenrasterRef.Beginn)
            {
              RegenBeginn = HystemRef.RegenrasterRef.Beginn;
              return false;
            }
          }
          else
          {
            var beginnRegenschreiberZuordnung = RegenbeginnFromRegenschreiberZuordnung;
            if (beginnRegenschreiberZuordnung != null && RegenBeginn < beginnRegenschreiberZuordnung)
            {
              RegenBeginn = (DateTime)beginnRegenschreiberZuordnung;
              return false;
            }
          }
          break;
        // Ungleichmaessig uses the Hystem simulation start. Modes without a case leave the value
        // alone and return true.
        case ELangzeitArtUeberregung.Ungleichmaessig:
          if (HystemRef == null)
            return true;

          if (HystemRef.SimulationAnfang > RegenBeginn)
          {
            RegenBeginn = HystemRef.SimulationAnfang;
            return false;
          }
          break;
      }

      return check;
    }

    /// <summary>
    /// Finds the latest Regenbeginn among gauges that have a series; gauges starting in 1990 and
    /// 1995 give 1995. Null when there is no HystemRef or no gauge has a series.
    /// </summary>
    private DateTime? RegenbeginnFromRegenschreiberZuordnung
    {
      get
      {
        if (HystemRef == null)
          return null;

        DateTime? regenbeginn = null;
        var list = new List<RegenschreiberZuordnungDO>(HystemRef.GetRegenschreiberZuordnung());
        foreach (RegenschreiberZuordnungDO rz in list)
        {
          if (rz.RegenreiheRef != null)
          {
            if (regenbeginn != null && rz.RegenreiheRef.Regenbeginn <= regenbeginn)
              continue;
            regenbeginn = rz.RegenreiheRef.Regenbeginn;
          }
        }

        return regenbeginn;
      }
    }

    /// <summary>
    /// Finds the earliest Regenende among gauges that have a series; gauges ending in 2010 and 2015
    /// give 2010. Null in the same cases as the start.
    /// </summary>
    private DateTime? RegenendeFromRegenschreiberZuordnung
    {
      get
      {
        if (HystemRef == null)
          return null;

        DateTime? regenende = null;
        var list = new List<RegenschreiberZuordnungDO>(HystemRef.GetRegenschreiberZuordnung());
        foreach (RegenschreiberZuordnungDO rz in list)
        {
          if (rz.RegenreiheRef != null)
          {
            if (regenende != null && rz.RegenreiheRef.Regenende >= regenende)
              continue;
            regenende = rz.RegenreiheRef.Regenende;
          }
        }

        return regenende;
      }
    }

    public bool CheckRegenEnde()
    {
      // Mirror of CheckRegenBeginn: it lowers RegenEnde to the latest end the rain source allows,
      // and returns false when it changed the value.
      bool check = true;
      switch (ArtUeberregnung)
      {
        case ELangzeitArtUeberregung.Gleichmaessig:
          // With no rain series the comparison is false and the end stays as it is.
          if (RegenEnde > RegenreiheRef?.Regenende)
          {
            RegenEnde = RegenreiheRef.Regenende;
            check = false;
          }
          break;
        case ELangzeitArtUeberregung.Hystemvorlauf:
          if (HystemRef == null)
            return true;

          if (HystemRef.HerkunftRegenreihe == HystemParametersatzDO.EHerkunftRegenreihe.Regenraster)
          {
            if (HystemRef.RegenrasterRef != null && RegenEnde > HystemRef.RegenrasterRef.Ende)
            {
              RegenEnde = HystemRef.RegenrasterRef.Ende;
              return false;
            }
          }
          else
          {
            var endeRegenschreiberZuordnung = RegenendeFromRegenschreiberZuordnung;
            if (endeRegenschreiberZuordnung != null && RegenEnde > endeRegenschreiberZuordnung)
            {
              RegenEnde = (DateTime)endeRegenschreiberZuordnung;
              return false;
            }
          }
          break;
        case ELangzeitArtUeberregung.Ungleichmaessig:
          if (HystemRef == null)
            return true;

          if (HystemRef.SimulationEnde < RegenEnde)
          {
            RegenEnde = HystemRef.SimulationEnde;
            return false;
          }
          break;
      }

      return check;
    }

    // ============================ Datenbank ============================

    protected override bool ResultOutput
    {
      // Both result and model output are always on for this set.
      get { return true; }
    }

    protected override string ResultTable
    {
      get { return "LangzeitParametersatz"; }
    }

    protected override bool ModelOutput
    {
      get { return true; }
    }

    /// <summary>
    /// Result output. The parameter set differs from the master data one: AktuellesEreignis instead
    /// of UseOwnTimePeriod and ModelOutputToResult. The parameter names must match the generated SQL.
    /// </summary>
    private void ExecuteDbCommandResult(DbCommand command)
    {
      // Every parameter is looked up by name, so a name missing from the command fails on lookup.
      command.Parameters["@Regenreihe"].Value = Regenreihe;
      // References are written as the referenced Id, or as DBNull when not resolved; the name
      // column is written separately.
      if (RegenreiheRef != null)
        command.Parameters["@RegenreiheRef"].Value = RegenreiheRef.Id;
      else
        command.Parameters["@RegenreiheRef"].Value = DBNull.Value;
      command.Parameters["@Zebev"].Value = Zebev;
      if (ZebevRef != null)
        command.Parameters["@ZebevRef"].Value = ZebevRef.Id;
      else
        command.Parameters["@ZebevRef"].Value = DBNull.Value;
      command.Parameters["@Art"].Value = Art;
      command.Parameters["@ArtEreignisauswahl"].Value = ArtEreignisauswahl;
      command.Parameters["@Trockenaequivalent"].Value = Trockenaequivalent;
      // Stored as total minutes: 4 hours becomes 240.
      command.Parameters["@Trockenzeit"].Value = Trockenzeit.TotalMinutes;
      command.Parameters["@Ueberstauhaeufigkeit"].Value = Ueberstauhaeufigkeit;
      command.Parameters["@Mindestregensumme"].Value = Mindestregensumme;
      command.Parameters["@KostraRegendauer"].Value = KostraRegendauer;
      command.Parameters["@ArtAuswertung"].Value = ArtAuswertung;
      command.Parameters["@NachweisIsybau2001"].Value = NachweisIsybau2001;
      command.Parameters["@NachweisIsybau2006"].Value = NachweisIsybau2006;
      command.Parameters["@TWTrockenserie"].Value = TWTrockenserie;
      command.Parameters["@TWRegelserie"].Value = TWRegelserie;
      // A null nullable value goes in as null.
      command.Parameters["@MindestWiederkehrzeit"].Value = MindestWiederkehrzeit;
      command.Parameters["@ArtSchachtUeberstauvolumen"].Value = ArtSchachtUeberstauvolumen;
      command.Parameters["@ZulSchachtueberstauvolumen"].Value = ZulSchachtueberstauvolumen;
      command.Parameters["@ArtUeberregnung"].Value = ArtUeberregnung;
      command.Parameters["@Effektivregen"].Value = Effektivregen;
      command.Parameters["@ArtRelevanterWert"].Value = ArtRelevanterWert;
      command.Parameters["@JahreRegenreihe"].Value = JahreRegenreihe;
      // Dates go through the converter together with the command, not as raw DateTime.
      command.Parameters["@RegenBeginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, RegenBeginn);
      command.Parameters["@RegenEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, RegenEnde);
      command.Parameters["@ArtBagatellgrenzeUeberstau"].Value = ArtBagatellgrenzeUeberstau;
      command.Parameters["@BagatellgrenzeUeberstau"].Value = BagatellgrenzeUeberstau;
      // The result record holds AktuellesEreignis, which the model record does not have.
      command.Parameters["@AktuellesEreignis"].Value = AktuellesEreignis;
      command.Parameters["@AnzahlBatchdateien"].Value = AnzahlBatchdateien;
      command.Parameters["@Batchdatei"].Value = Batchdatei;
      command.Parameters["@Extran"].Value = this.Extran;
      if (ExtranRef != null)
        command.Parameters["@ExtranRef"].Value = ExtranRef.Id;
      else
        command.Parameters["@ExtranRef"].Value = DBNull.Value;
      command.Parameters["@Hystem"].Value = Hystem;
      if (HystemRef != null)
        command.Parameters["@HystemRef"].Value = HystemRef.Id;
      else
        command.Parameters["@HystemRef"].Value = DBNull.Value;
      command.Parameters["@KostraDatensatz"].Value = KostraDatensatz;
      if (KostraDatensatzRef != null)
        command.Parameters["@KostraDatensatzRef"].Value = KostraDatensatzRef.Id;
      else
        command.Parameters["@KostraDatensatzRef"].Value = DBNull.Value;
      command.Parameters["@Leerlaufzeit"].Value = Leerlaufzeit;
      command.Parameters["@ModelldatenDatei"].Value = ModelldatenDatei;
      command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
      command.Parameters["@Bildschirmausgabe"].Value = Bildschirmausgabe;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      // @Original_Id is filled only when the command defines it.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id;
      command.ExecuteNonQuery();
    }

    /// <summary>
    /// Writes the model record. It matches the result method except that UseOwnTimePeriod and
    /// ModelOutputToResult replace AktuellesEreignis.
    /// </summary>
    private void ExecuteDbCommandStamm(DbCommand command)
    {
      command.Parameters["@Regenreihe"].Value = Regenreihe;
      if (RegenreiheRef != null)
        command.Parameters["@RegenreiheRef"].Value = RegenreiheRef.Id;
      else
        command.Parameters["@RegenreiheRef"].Value = DBNull.Value;
      command.Parameters["@Zebev"].Value = Zebev;
      if (ZebevRef != null)
        command.Parameters["@ZebevRef"].Value = ZebevRef.Id;
      else
        command.Parameters["@ZebevRef"].Value = DBNull.Value;
      command.Parameters["@Art"].Value = Art;
      command.Parameters["@ArtEreignisauswahl"].Value = ArtEreignisauswahl;
      command.Parameters["@Trockenaequivalent"].Value = Trockenaequivalent;
      command.Parameters["@Trockenzeit"].Value = Trockenzeit.TotalMinutes;
      command.Parameters["@Ueberstauhaeufigkeit"].Value = Ueberstauhaeufigkeit;
      command.Parameters["@Mindestregensumme"].Value = Mindestregensumme;
      command.Parameters["@KostraRegendauer"].Value = KostraRegendauer;
      command.Parameters["@ArtAuswertung"].Value = ArtAuswertung;
      command.Parameters["@NachweisIsybau2001"].Value = NachweisIsybau2001;
      command.Parameters["@NachweisIsybau2006"].Value = NachweisIsybau2006;
      command.Parameters["@TWTrockenserie"].Value = TWTrockenserie;
      command.Parameters["@TWRegelserie"].Value = TWRegelserie;
      command.Parameters["@MindestWiederkehrzeit"].Value = MindestWiederkehrzeit;
      command.Parameters["@ArtSchachtUeberstauvolumen"].Value = ArtSchachtUeberstauvolumen;
      command.Parameters["@ZulSchachtueberstauvolumen"].Value = ZulSchachtueberstauvolumen;
      command.Parameters["@ArtUeberregnung"].Value = ArtUeberregnung;
      command.Parameters["@Effektivregen"].Value = Effektivregen;
      command.Parameters["@ArtRelevanterWert"].Value = ArtRelevanterWert;
      command.Parameters["@JahreRegenreihe"].Value = JahreRegenreihe;
      command.Parameters["@RegenBeginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, RegenBeginn);
      command.Parameters["@RegenEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, RegenEnde);
      command.Parameters["@ArtBagatellgrenzeUeberstau"].Value = ArtBagatellgrenzeUeberstau;
      command.Parameters["@BagatellgrenzeUeberstau"].Value = BagatellgrenzeUeberstau;
      // Only in the model record. Together with RegenBeginn and RegenEnde, they restore the user's
      // own window on load.
      command.Parameters["@UseOwnTimePeriod"].Value = UseOwnTimePeriod;
      command.Parameters["@ModelOutputToResult"].Value = ModelOutputToResult;
      command.Parameters["@AnzahlBatchdateien"].Value = AnzahlBatchdateien;
      command.Parameters["@Batchdatei"].Value = Batchdatei;
      command.Parameters["@Extran"].Value = this.Extran;
      if (ExtranRef != null)
        command.Parameters["@ExtranRef"].Value = ExtranRef.Id;
      else
        command.Parameters["@ExtranRef"].Value = DBNull.Value;
      command.Parameters["@Hystem"].Value = Hystem;
      if (HystemRef != null)
        command.Parameters["@HystemRef"].Value = HystemRef.Id;
      else
        command.Parameters["@HystemRef"].Value = DBNull.Value;
      command.Parameters["@KostraDatensatz"].Value = KostraDatensatz;
      if (KostraDatensatzRef != null)
        command.Parameters["@KostraDatensatzRef"].Value = KostraDatensatzRef.Id;
      else
        command.Parameters["@KostraDatensatzRef"].Value = DBNull.Value;
      command.Parameters["@Leerlaufzeit"].Value = Leerlaufzeit;
      command.Parameters["@ModelldatenDatei"].Value = ModelldatenDatei;
      command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
      command.Parameters["@Bildschirmausgabe"].Value = Bildschirmausgabe;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
        command.Parameters["@Original_Id"].Value = Id;
      command.ExecuteNonQuery();
    }

    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
    {
      // Dispatches on the attribute type: ResultOutputAttribute writes the result record, and any
      // other type writes the model record.
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
      {
        ExecuteDbCommandResult(command);
        return;
      }
      ExecuteDbCommandStamm(command);
    }

    protected override void Copy2Old()
    {
      // Captures this class's fields and the inherited ones. TWIntervall and TWAnzahl get no
      // snapshot.
      m_RegenreiheOld = m_Regenreihe;
      m_ZebevOld = m_Zebev;
      m_ArtOld = m_Art;
      m_ArtEreignisauswahlOld = m_ArtEreignisauswahl;
      m_TrockenaequivalentOld = m_Trockenaequivalent;
      m_TrockenzeitOld = m_Trockenzeit;
      m_UeberstauhaeufigkeitOld = m_Ueberstauhaeufigkeit;
      m_MindestregensummeOld = m_Mindestregensumme;
      m_KostraRegendauerOld = m_KostraRegendauer;
      m_ArtAuswertungOld = m_ArtAuswertung;
      m_NachweisIsybau2001Old = m_NachweisIsybau2001;
      m_NachweisIsybau2006Old = m_NachweisIsybau2006;
      m_TWTrockenserieOld = m_TWTrockenserie;
      m_TWRegelserieOld = m_TWRegelserie;
      m_MindestWiederkehrzeitOld = m_MindestWiederkehrzeit;
      m_ArtSchachtUeberstauvolumenOld = m_ArtSchachtUeberstauvolumen;
      m_ZulSchachtueberstauvolumenOld = m_ZulSchachtueberstauvolumen;
      m_ArtUeberregnungOld = m_ArtUeberregnung;
      m_EffektivregenOld = m_Effektivregen;
      m_ArtRelevanterWertOld = m_ArtRelevanterWert;
      m_JahreRegenreiheOld = m_JahreRegenreihe;
      m_RegenBeginnOld = m_RegenBeginn;
      m_RegenEndeOld = m_RegenEnde;
      m_ArtBagatellgrenzeUeberstauOld = m_ArtBagatellgrenzeUeberstau;
      m_BagatellgrenzeUeberstauOld = m_BagatellgrenzeUeberstau;
      m_UseOwnTimePeriodOld = m_UseOwnTimePeriod;
      m_ModelOutputToResultOld = m_ModelOutputToResult;
      m_AnzahlBatchdateienOld = m_AnzahlBatchdateien;
      m_BatchdateiOld = m_Batchdatei;
      m_ExtranOld = m_Extran;
      m_HystemOld = m_Hystem;
      m_KostraDatensatzOld = m_KostraDatensatz;
      m_LeerlaufzeitOld = m_Leerlaufzeit;
      m_ModelldatenDateiOld = m_ModelldatenDatei;
      m_ErgebnisAusgabedateiOld = m_ErgebnisAusgabedatei;
      m_BildschirmausgabeOld = m_Bildschirmausgabe;
      m_NameOld = m_Name;
      m_KommentarOld = m_Kommentar;
    }

    protected override void CopyFromOld()
    {
      // Restores through the setters, so each differing value calls SetModified, runs its rule and
      // raises notifications. Restoring Regenreihe also resolves RegenreiheRef again from the
      // restored name.
      Regenreihe = m_RegenreiheOld;
      Zebev = m_ZebevOld;
      Art = m_ArtOld;
      ArtEreignisauswahl = m_ArtEreignisauswahlOld;
      Trockenaequivalent = m_TrockenaequivalentOld;
      Trockenzeit = m_TrockenzeitOld;
      Ueberstauhaeufigkeit = m_UeberstauhaeufigkeitOld;
      Mindestregensumme = m_MindestregensummeOld;
      KostraRegendauer = m_KostraRegendauerOld;
      ArtAuswertung = m_ArtAuswertungOld;
      NachweisIsybau2001 = m_NachweisIsybau2001Old;
      NachweisIsybau2006 = m_NachweisIsybau2006Old;
      TWTrockenserie = m_TWTrockenserieOld;
      TWRegelserie = m_TWRegelserieOld;
      MindestWiederkehrzeit = m_MindestWiederkehrzeitOld;
      ArtSchachtUeberstauvolumen = m_ArtSchachtUeberstauvolumenOld;
      ZulSchachtueberstauvolumen = m_ZulSchachtueberstauvolumenOld;
      ArtUeberregnung = m_ArtUeberregnungOld;
      Effektivregen = m_EffektivregenOld;
      ArtRelevanterWert = m_ArtRelevanterWertOld;
      JahreRegenreihe = m_JahreRegenreiheOld;
      RegenBeginn = m_RegenBeginnOld;
      RegenEnde = m_RegenEndeOld;
      ArtBagatellgrenzeUeberstau = m_ArtBagatellgrenzeUeberstauOld;
      BagatellgrenzeUeberstau = m_BagatellgrenzeUeberstauOld;
      UseOwnTimePeriod = m_UseOwnTimePeriodOld;
      ModelOutputToResult = m_ModelOutputToResultOld;
      AnzahlBatchdateien = m_AnzahlBatchdateienOld;
      Batchdatei = m_BatchdateiOld;
      this.Extran = m_ExtranOld;
      Hystem = m_HystemOld;
      KostraDatensatz = m_KostraDatensatzOld;
      Leerlaufzeit = m_LeerlaufzeitOld;
      ModelldatenDatei = m_ModelldatenDateiOld;
      ErgebnisAusgabedatei = m_ErgebnisAusgabedateiOld;
      Bildschirmausgabe = m_BildschirmausgabeOld;
      Name = m_NameOld;
      Kommentar = m_KommentarOld;
    }

    // ============================ Validierung ============================

    public override bool Validate()
    {
      // Uses &= instead of && so that every rule runs and records its messages even after one has
      // failed. The reference rules run in CheckReferences instead.
      bool valid = base.Validate();
      valid &= ruleLangzeitParametersatzRegenreihe.IsValid(this);
      valid &= ruleLangzeitParametersatzTrockenaequivalent.IsValid(this);
      valid &= ruleLangzeitParametersatzUeberstauhaeufigkeit.IsValid(this);
      valid &= ruleLangzeitParametersatzMindestregensumme.IsValid(this);
      valid &= ruleLangzeitParametersatzTWIntervall.IsValid(this);
      valid &= ruleLangzeitParametersatzTWAnzahl.IsValid(this);
      valid &= ruleLangzeitParametersatzMindestWiederkehrzeit.IsValid(this);
      valid &= ruleLangzeitParametersatzJahreRegenreihe.IsValid(this);
      valid &= ruleLangzeitParametersatz.IsValid(this);
      return valid;
    }

    public override bool ValidateClass()
    {
      // Runs only the class-level rule on top of the base checks.
      bool valid = base.ValidateClass();
      valid &= ruleLangzeitParametersatz.IsValid(this);
      return valid;
    }

    public override void CheckReferences()
    {
      base.CheckReferences();
      // Resolves both references from the stored names and validates them without raising property
      // notifications, unlike the setters.
      SetReferenceName(ref m_RegenreiheRef, m_Regenreihe);
      ruleLangzeitParametersatzRegenreiheRef.IsValid(this);
      SetReferenceName(ref m_ZebevRef, m_Zebev);
      ruleLangzeitParametersatzZebevRef.IsValid(this);
    }

    static LangzeitParametersatzDO()
    {
      // Each rule is built once for the type. Its lambda reads the static field it is assigned to,
      // which is set by the time any instance validates. Every rule is identified by the hash of
      // its own name and by the property it reports on.
      ruleLangzeitParametersatzRegenreihe = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatzRegenreihe.Validate<string>(entity, entity.Regenreihe),
        new CheckElement[]
        {
          new CheckCondition<LangzeitParametersatzDO>
          {
            // Fails for HESerie with uniform rain and no resolved rain series, and reports under
            // category Langzeit.
            Condition = Me => Me.CheckArtUeberregngGleichm(),
            Message = EvdaniaObjektDO.GetResourceString("LangzeitParametersatzDO_Regenreihe_ConditionValidator1"),
            Typ = ValidationType.Error,
            Category = "Langzeit"
          }
        },
        "ruleLangzeitParametersatzRegenreihe".GetHashCode(), "Regenreihe");

      ruleLangzeitParametersatzRegenreiheRef = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatzRegenreiheRef.Validate<RegenreiheDO>(entity, entity.m_RegenreiheRef),
        new CheckElement[]
        {
          new CheckReference
          {
            // Optional: an empty name is allowed, but a name that is given must resolve to a rain
            // series.
            Reference = "Regenreihe",
            Typ = ValidationType.Error,
            Optional = true,
            Category = "Langzeit",
            ErrorNumber = ""
          }
        },
        "ruleLangzeitParametersatzRegenreiheRef".GetHashCode(), "Regenreihe");

      ruleLangzeitParametersatzZebevRef = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatzZebevRef.Validate<ZebevParametersatzDO>(entity, entity.m_ZebevRef),
        new CheckElement[]
        {
          new CheckReference
          {
            // Same optional reference check for the Zebev parameter set.
            Reference = "Zebev",
            Typ = ValidationType.Error,
            Optional = true,
            Category = "Langzeit",
            ErrorNumber = ""
          }
        },
        "ruleLangzeitParametersatzZebevRef".GetHashCode(), "Zebev");

      ruleLangzeitParametersatzTrockenaequivalent = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatzTrockenaequivalent.Validate<double>(entity, entity.Trockenaequivalent),
        new CheckElement[]
        {
          new CheckDouble
          {
            // Accepts 0 and up; there is no upper limit.
            Lower = 0,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Langzeit"
          }
        },
        "ruleLangzeitParametersatzTrockenaequivalent".GetHashCode(), "Trockenaequivalent");

      ruleLangzeitParametersatzUeberstauhaeufigkeit = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatzUeberstauhaeufigkeit.Validate<double>(entity, entity.Ueberstauhaeufigkeit),
        new CheckElement[]
        {
          new CheckDouble
          {
            // IncludeBoundaries false excludes 0, so only positive rates pass.
            Lower = 0,
            IncludeBoundaries = false,
            Typ = ValidationType.Error,
            Category = "Langzeit"
          }
        },
        "ruleLangzeitParametersatzUeberstauhaeufigkeit".GetHashCode(), "Ueberstauhaeufigkeit");

      ruleLangzeitParametersatzMindestregensumme = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatzMindestregensumme.Validate<double>(entity, entity.Mindestregensumme),
        new CheckElement[]
        {
          new CheckDouble
          {
            // Accepts 0 and up.
            Lower = 0,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Langzeit"
          }
        },
        "ruleLangzeitParametersatzMindestregensumme".GetHashCode(), "Mindestregensumme");

      ruleLangzeitParametersatzTWIntervall = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatzTWIntervall.Validate<short>(entity, entity.TWIntervall),
        new CheckElement[]
        {
          new CheckInt
          {
            // TWIntervall must be at least 1.
            Lower = 1,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Langzeit"
          }
        },
        "ruleLangzeitParametersatzTWIntervall".GetHashCode(), "TWIntervall");

      ruleLangzeitParametersatzTWAnzahl = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatzTWAnzahl.Validate<short>(entity, entity.TWAnzahl),
        new CheckElement[]
        {
          new CheckInt
          {
            // TWAnzahl must be at least 1.
            Lower = 1,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Langzeit"
          }
        },
        "ruleLangzeitParametersatzTWAnzahl".GetHashCode(), "TWAnzahl");

      ruleLangzeitParametersatzMindestWiederkehrzeit = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatzMindestWiederkehrzeit.Validate<double?>(entity, entity.MindestWiederkehrzeit),
        new CheckElement[]
        {
          new CheckCondition<LangzeitParametersatzDO>
          {
            // The general range check runs first, then the stricter KOSTRA 2020 range. Both report
            // errors on the same property.
            Condition = Me => Me.CheckMindestwiederkehrzeitWennKostraAusgewaehlt(),
            Message = EvdaniaObjektDO.GetResourceString("LangzeitParametersatzDO_MindestWiederkehrzeit_ConditionValidator1"),
            Typ = ValidationType.Error
          },
          new CheckCondition<LangzeitParametersatzDO>
          {
            Condition = Me => Me.CheckMindestwiederkehrzeitKo2020(),
            Message = EvdaniaObjektDO.GetResourceString("LangzeitParametersatzDO_MindestWiederkehrzeit_ConditionValidator2"),
            Typ = ValidationType.Error
          }
        },
        "ruleLangzeitParametersatzMindestWiederkehrzeit".GetHashCode(), "MindestWiederkehrzeit");

      ruleLangzeitParametersatzJahreRegenreihe = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatzJahreRegenreihe.Validate<double?>(entity, entity.JahreRegenreihe),
        new CheckElement[]
        {
          new CheckDouble
          {
            // Accepts null and values of 0 and up; no category is set.
            Lower = 0,
            IncludeBoundaries = true,
            Typ = ValidationType.Error
          }
        },
        "ruleLangzeitParametersatzJahreRegenreihe".GetHashCode(), "JahreRegenreihe");

      // Six conditions on the whole set, all errors except the batch output check, which is only a
      // warning.
      ruleLangzeitParametersatz = new Evdania.Business.Framework.ValidationRule<LangzeitParametersatzDO>(
        entity => ruleLangzeitParametersatz.Validate<string>(entity, entity.Name),
        new CheckElement[]
        {
          new CheckCondition<LangzeitParametersatzDO>
          {
            // The last condition requires RegenBeginn to lie strictly before RegenEnde when
            // UseOwnTimePeriod is set; without an own period it always passes.
            Condition = Me => Me.CheckParameterRef_Zebev(),
            Message = EvdaniaObjektDO.GetResourceString("LangzeitParametersatzDO_CV_ConditionClassValidator1"),
            Typ = ValidationType.Error,
            Category = "Langzeit"
          },
          new CheckCondition<LangzeitParametersatzDO>
          {
            Condition = Me => Me.CheckAusgabeHE6SerFilePossible(),
            Message = EvdaniaObjektDO.GetResourceString("LangzeitParametersatzDO_CV_ConditionClassValidator4"),
            Typ = ValidationType.Warning,
            Category = "Langzeit"
          },
          new CheckCondition<LangzeitParametersatzDO>
          {
            Condition = Me => Me.CheckKostraDatensatz(),
            Message = EvdaniaObjektDO.GetResourceString("LangzeitParametersatzDO_CV_ConditionClassValidator5"),
            Typ = ValidationType.Error,
            Category = "Langzeit"
          },
          new CheckCondition<LangzeitParametersatzDO>
          {
            Condition = Me => Me.CheckKostraDatensatzBeiWiederkehrzeitprofil(),
            Message = EvdaniaObjektDO.GetResourceString("LangzeitParametersatzDO_CV_ConditionClassValidator2"),
            Typ = ValidationType.Error,
            Category = "Langzeit"
          },
          new CheckCondition<LangzeitParametersatzDO>
          {
            Condition = Me => Me.CheckMinWiederkehrzeitBeiWiederkehrzeitprofil(),
            Message = EvdaniaObjektDO.GetResourceString("LangzeitParametersatzDO_CV_ConditionClassValidator3"),
            Typ = ValidationType.Error,
            Category = "Langzeit"
          },
          new CheckCondition<LangzeitParametersatzDO>
          {
            Condition = Me => !Me.UseOwnTimePeriod || Me.UseOwnTimePeriod && Me.RegenBeginn < Me.RegenEnde,
            Message = EvdaniaObjektDO.GetResourceString("LangzeitParametersatzDO_CV_ConditionClassValidator6"),
            Typ = ValidationType.Error,
            Category = "Langzeit"
          }
        },
        "ruleLangzeitParametersatz".GetHashCode(), "");
    }
  }
}
