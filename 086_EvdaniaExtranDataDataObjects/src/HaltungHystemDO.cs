/*
 * Holds one imported area record tied to a sewer pipe. It stores the pipe's name together with the
 * resolved pipe object, plus runoff codes, flow times, depression losses and area sizes, and
 * writes them to the database through prepared commands. Every data setter follows the same order:
 * compare, mark modified, announce the start, run its rule, then announce the change and the
 * finish. Copy2Old takes a snapshot that CopyFromOld restores. The static constructor builds the
 * rules that Validate evaluates, and the import helpers correct invalid codes, delete unreferenced
 * records and delete the areas hanging on the pipe.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using DotSpatial.Data;
using DotSpatial.Projections;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Extran.Database;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Enthält die Flächendaten, die aus alten Netzdateien für Hystem importiert wurden.
  /// </summary>
  [Serializable()]
  [Description("Enthält die Flächendaten, die aus alten Netzdateien für Hystem importiert wurden.")]
  [ResultOutput("HaltungHystem", true)]
  [DBModel("HaltungHystem", true)]
  public class HaltungHystemDO : EvdaniaObjektDO
  {
    #region IDObjekt protected Fields 
    protected string m_Rohr,
    m_RohrOld;
    private RohrDO m_RohrRef;
    /// <summary>
    /// Shared by all instances and built in the static constructor; it is the only rule here with
    /// error severity, and it is not optional, so an unresolved pipe always counts as invalid.
    /// </summary>
    public static ValidationRule<HaltungHystemDO> ruleHaltungHystemRohrRef;

    /// <summary>
    /// Returns 0 for every instance, so this type offers no help entry of its own.
    /// </summary>
    public override int GetHelpId() 
    { 
      return 0; 
    }

    #endregion

    #region Properties 

    #region Originalattribute 

    #region Rohr 
    [ResultOutput(30),
    DBModel(30)]
    [Description( "")]
    [EvdaniaMetaData(key: "HaltungHystemDO_Rohr", importance: -1, visible: false, editable: false, calculated: false, mandatory: false, convertNullString: true, width: 30, useDefaultIfNull: true) ]
    public string Rohr  
    {  
      get { return m_Rohr; }
      set { 
        bool needNotification = false; 
        // Trailing white space is stripped only when a system is attached and its TrimEnd switch
        // is on; the comparison below uses the trimmed value, so assigning "R12  " over a stored
        // "R12" counts as no change and raises no notification.
        if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd)
        {
          if (value != null) value = value.TrimEnd(null); 
        }
        if (value != m_Rohr)
        { 
          SetModified(); 
          m_Rohr = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("Rohr"); 
        // Runs even when the name did not change, so each assignment re-resolves the pipe object
        // and re-evaluates the reference rule, including a repeated assignment of the same name.
        SetReferenceName( ref m_RohrRef, m_Rohr );
        ruleHaltungHystemRohrRef.IsValid( this );

        if (needNotification)
        {
          // RohrRef is announced too, because resolving a different name can replace the
          // referenced object.
          NotifyPropertyChanged("Rohr");
          NotifyPropertyChanged("RohrRef");
          NotifyPropertyChangedFinished("Rohr"); 
        }
      }
    }
    #endregion

    #endregion

    #region Derived Properties 

    #region Referenzen 

    #region RohrRef 
    /// <summary>
    /// Referenz
    /// </summary>
    [ResultOutput("int?"),
    DBModel("int?")]
    [Description("Referenz")]
    public RohrDO RohrRef
    {
      get { return m_RohrRef; }
      set
      { 
        // Whether anything is announced depends only on reference equality of the pipe objects;
        // the name is compared separately afterwards.
        bool needNotification = ( value != m_RohrRef ); 
        if (needNotification) NotifyPropertyChangedStarted("RohrRef"); 
        // Saved before SetReference, which receives m_Rohr by ref and may rewrite it; comparing
        // afterwards lets the setter announce Rohr only when the name really changed, e.g. when
        // switching from pipe "A" to pipe "B".
        string currentReference = m_Rohr; 
        SetReference( ref m_RohrRef, ref m_Rohr, value ); 
        ruleHaltungHystemRohrRef.IsValid( this ); 
        if (needNotification)
        {
          // Unlike the name-based setters, SetModified sits inside the change branch, so assigning
          // the same object leaves the modified state untouched.
          SetModified();
          NotifyPropertyChanged("RohrRef"); 
          NotifyPropertyChangedFinished("RohrRef");
          if (currentReference != m_Rohr) NotifyPropertyChanged("Rohr");
        }
      }
    }
    #endregion
    #endregion
    #region Originalattribute 

    #region csWert 
    [ResultOutput("int"),
    DBModel("int")]
    [Description("C-Wert senkrecht: 1=1. Seite nah,   2=1. Seite mittel,   3=1. Seite fern,   4=1. Seite keine Angabe")]
    [EvdaniaMetaData(key: "HaltungHystemDO_csWert", importance: -1, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true)]
    public int csWert  
    {  
      get { return m_csWert; }
      set { 
        bool needNotification = false; 
        // Any different integer is stored, even outside the codes 1 to 4 listed in the
        // description; the rule below only raises a warning, and SetzeStandardwerte is what
        // replaces invalid codes.
        if (value != m_csWert)
        { 
          SetModified(); 
          m_csWert = value; 
          needNotification = true; 
        } 
        // The Started, Changed and Finished notifications fire only on a real change, while the
        // rule runs on every assignment so its result reflects the current value.
        if (needNotification) NotifyPropertyChangedStarted("csWert"); 
        ruleHaltungHystemcsWert.IsValid(this);
        if (needNotification)
        {
          NotifyPropertyChanged("csWert");
          NotifyPropertyChangedFinished("csWert"); 
        }
      }
    }
    #endregion

    #region cwWert 
    [ResultOutput("int"),
    DBModel("int")]
    [Description("C-Wert waagerecht: 1=einseitig,   2=zweiseitig, 2. Seite nah,   3=zweiseitig, 2. Seite mittel,   4=zweiseitig, 2. Seite fern,   5=zweiseitig, 2. Seite keine Angabe")]
    [EvdaniaMetaData(key: "HaltungHystemDO_cwWert", importance: -1, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true)]
    public int cwWert  
    {  
      get { return m_cwWert; }
      set { 
        bool needNotification = false; 
        // As with csWert, no range is enforced on assignment; values outside 1 to 5 only produce a
        // warning from the rule.
        if (value != m_cwWert)
        { 
          SetModified(); 
          m_cwWert = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("cwWert"); 
        ruleHaltungHystemcwWert.IsValid(this);
        if (needNotification)
        {
          NotifyPropertyChanged("cwWert");
          NotifyPropertyChangedFinished("cwWert"); 
        }
      }
    }
    #endregion

    #region Neigungsklasse 
    [ResultOutput("ENeigungsklasse"),
    DBModel("ENeigungsklasse")]
    [Description("Neigungsklasse: 1=<1%,   2=1%-4%,   3=4%-10%,   4=10%-14%,   5=>14%")]
    [EvdaniaMetaData(key: "HaltungHystemDO_Neigungsklasse", importance: -1, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true)]
    public ENeigungsklasse Neigungsklasse  
    {  
      get { return m_Neigungsklasse; }
      set { 
        bool needNotification = false; 
        if (value != m_Neigungsklasse)
        { 
          SetModified(); 
          m_Neigungsklasse = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("Neigungsklasse"); 
        // The enum value is range-checked as an integer from 1 to 5 inclusive by this rule, again
        // only as a warning.
        ruleHaltungHystemNeigungsklasse.IsValid(this);
        if (needNotification)
        {
          NotifyPropertyChanged("Neigungsklasse");
          NotifyPropertyChangedFinished("Neigungsklasse"); 
        }
      }
    }
    #endregion

    #region FliesszeitDurchlaessig 
    /// <summary>
    /// Fließzeit für nicht befestigte Fläche
    /// </summary>
    [ResultOutput("double"),
    DBModel("double")]
    [Description( "Fließzeit für nicht befestigte Fläche")]
    [Unit("min","min","Minute")]
    [EvdaniaMetaData(key: "HaltungHystemDO_FliesszeitDurchlaessig", importance: -1, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true) ]
    public double FliesszeitDurchlaessig  
    {  
      get { return m_FliesszeitDurchlaessig; }
      set { 
        bool needNotification = false; 
        // Exact double comparison: any difference, however small, counts as a change and marks the
        // object modified.
        if (value != m_FliesszeitDurchlaessig)
        { 
          SetModified(); 
          m_FliesszeitDurchlaessig = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("FliesszeitDurchlaessig"); 
        ruleHaltungHystemFliesszeitDurchlaessig.IsValid(this);
        if (needNotification)
        {
          NotifyPropertyChanged("FliesszeitDurchlaessig");
          NotifyPropertyChangedFinished("FliesszeitDurchlaessig"); 
        }
      }
    }
    /// <summary>
    /// Current value and snapshot copy; the rule below warns on negative times, and 0 passes.
    /// </summary>
    protected double m_FliesszeitDurchlaessig;
    protected double m_FliesszeitDurchlaessigOld;
    public static ValidationRule<HaltungHystemDO> ruleHaltungHystemFliesszeitDurchlaessig;
    #endregion

    #region FliesszeitUndurchlaessig 
    /// <summary>
    /// Fließzeit für befestigte Fläche
    /// </summary>
    [ResultOutput("double"),
    DBModel("double")]
    [Description( "Fließzeit für befestigte Fläche")]
    [Unit("min","min","Minute")]
    [EvdaniaMetaData(key: "HaltungHystemDO_FliesszeitUndurchlaessig", importance: -1, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true) ]
    public double FliesszeitUndurchlaessig  
    {  
      get { return m_FliesszeitUndurchlaessig; }
      set { 
        bool needNotification = false; 
        if (value != m_FliesszeitUndurchlaessig)
        { 
          SetModified(); 
          m_FliesszeitUndurchlaessig = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("FliesszeitUndurchlaessig"); 
        ruleHaltungHystemFliesszeitUndurchlaessig.IsValid(this);
        if (needNotification)
        {
          NotifyPropertyChanged("FliesszeitUndurchlaessig");
          NotifyPropertyChangedFinished("FliesszeitUndurchlaessig"); 
        }
      }
    }
    /// <summary>
    /// Same pattern as the other flow time: value, snapshot twin, and a non-negativity rule shared
    /// by all instances.
    /// </summary>
    protected double m_FliesszeitUndurchlaessig;
    protected double m_FliesszeitUndurchlaessigOld;
    public static ValidationRule<HaltungHystemDO> ruleHaltungHystemFliesszeitUndurchlaessig;
    #endregion

    #region MuldenverlustUndurchlaessig 
    /// <summary>
    /// Muldenverlust für befestigte Flächen
    /// </summary>
    [ResultOutput("double"),
    DBModel("double")]
    [Description( "Muldenverlust für befestigte Flächen")]
    [Unit("mm","mm","Millimeter ")]              
    [EvdaniaMetaData(key: "HaltungHystemDO_MuldenverlustUndurchlaessig", importance: -1, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true) ]
    public double MuldenverlustUndurchlaessig  
    {  
      get { return m_MuldenverlustUndurchlaessig; }
      set { 
        bool needNotification = false; 
        if (value != m_MuldenverlustUndurchlaessig)
        { 
          SetModified(); 
          m_MuldenverlustUndurchlaessig = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("MuldenverlustUndurchlaessig"); 
        ruleHaltungHystemMuldenverlustUndurchlaessig.IsValid(this);
        if (needNotification)
        {
          NotifyPropertyChanged("MuldenverlustUndurchlaessig");
          NotifyPropertyChangedFinished("MuldenverlustUndurchlaessig"); 
        }
      }
    }
    /// <summary>
    /// Stored in millimetres per the unit attribute; the rule accepts 0 and warns below it.
    /// </summary>
    protected double m_MuldenverlustUndurchlaessig;
    protected double m_MuldenverlustUndurchlaessigOld;
    public static ValidationRule<HaltungHystemDO> ruleHaltungHystemMuldenverlustUndurchlaessig;
    #endregion

    #region MuldenverlustDurchlaessig 
    /// <summary>
    /// Muldenverlust für nicht befestigte Flächen
    /// </summary>
    [ResultOutput("double"),
    DBModel("double")]
    [Description( "Muldenverlust für nicht befestigte Flächen")]
    [Unit("mm","mm","Millimeter ")]              
    [EvdaniaMetaData(key: "HaltungHystemDO_MuldenverlustDurchlaessig", importance: -1, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true) ]
    public double MuldenverlustDurchlaessig  
    {  
      get { return m_MuldenverlustDurchlaessig; }
      set { 
        bool needNotification = false; 
        if (value != m_MuldenverlustDurchlaessig)
        { 
          SetModified(); 
          m_MuldenverlustDurchlaessig = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("MuldenverlustDurchlaessig"); 
        ruleHaltungHystemMuldenverlustDurchlaessig.IsValid(this);
        if (needNotification)
        {
          NotifyPropertyChanged("MuldenverlustDurchlaessig");
          NotifyPropertyChangedFinished("MuldenverlustDurchlaessig"); 
        }
      }
    }
    #endregion

    #region Rueckhalteparameter 
    [ResultOutput("double"),
    DBModel("double")]
    [Description("")]
    [EvdaniaMetaData(key: "HaltungHystemDO_Rueckhalteparameter", importance: -1, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true)]
    public double Rueckhalteparameter  
    {  
      get { return m_Rueckhalteparameter; }
      set { 
        bool needNotification = false; 
        if (value != m_Rueckhalteparameter)
        { 
          SetModified(); 
          m_Rueckhalteparameter = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("Rueckhalteparameter"); 
        if (needNotification)
        {
          NotifyPropertyChanged("Rueckhalteparameter");
          NotifyPropertyChangedFinished("Rueckhalteparameter"); 
        }
      }
    }
    #endregion

    #region UndurchlaessigeFlaeche 
    /// <summary>
    /// Befestigte Fläche
    /// </summary>
    [ResultOutput("double"),
    DBModel("double")]
    [Description( "Befestigte Fläche")]
    [Unit("ha","ha","Hektar ")]              
    [EvdaniaMetaData(key: "HaltungHystemDO_UndurchlaessigeFlaeche", importance: 4, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true) ]
    public double UndurchlaessigeFlaeche  
    {  
      get { return m_UndurchlaessigeFlaeche; }
      set {
        bool needNotification = false; 
        // Rounded to four decimals before the comparison, so 1.23456 is stored as 1.2346, and a
        // later 1.23461 rounds to the same value and is not treated as a change; in hectares,
        // 0.0001 ha equals one square metre.
        value = Math.Round( value, 4 );
        if (value != m_UndurchlaessigeFlaeche)
        { 
          SetModified();
          m_UndurchlaessigeFlaeche = Math.Round( value, 4 ); 
          needNotification = true; 
        } 
        // No rule runs on assignment here; the condition relating this area to Gesamtflaeche is
        // checked only by Validate and ValidateClass through ruleHaltungHystem.
        if (needNotification) NotifyPropertyChangedStarted("UndurchlaessigeFlaeche"); 
        if (needNotification)
        {
          NotifyPropertyChanged("UndurchlaessigeFlaeche");
          NotifyPropertyChangedFinished("UndurchlaessigeFlaeche"); 
        }
      }
    }
    protected double m_UndurchlaessigeFlaeche;
    protected double m_UndurchlaessigeFlaecheOld;
    #endregion

    #region Gesamtflaeche 
    [ResultOutput("double"),
    DBModel("double")]
    [Description("")]
    [Unit("ha","ha","Hektar ")]
    [EvdaniaMetaData(key: "HaltungHystemDO_Gesamtflaeche", importance: 4, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true)]
    public double Gesamtflaeche  
    {  
      get { return m_Gesamtflaeche; }
      set {
        bool needNotification = false; 
        // Uses the same four-decimal rounding as UndurchlaessigeFlaeche, so both sides of the
        // class-level comparison are held to the same precision.
        value = Math.Round( value, 4 );
        if (value != m_Gesamtflaeche)
        { 
          SetModified(); 
          m_Gesamtflaeche = Math.Round( value, 4 ); 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("Gesamtflaeche"); 
        // Only the non-negativity rule runs here; the comparison against UndurchlaessigeFlaeche is
        // not re-checked on assignment.
        ruleHaltungHystemGesamtflaeche.IsValid(this);
        if (needNotification)
        {
          NotifyPropertyChanged("Gesamtflaeche");
          NotifyPropertyChangedFinished("Gesamtflaeche"); 
        }
      }
    }
    protected double m_Gesamtflaeche;
    protected double m_GesamtflaecheOld;
    public static ValidationRule<HaltungHystemDO> ruleHaltungHystemGesamtflaeche;
    #endregion

    #region RegenschreiberNr 
    [ResultOutput("short"),
    DBModel("short")]
    [Description("")]
    [EvdaniaMetaData(key: "HaltungHystemDO_RegenschreiberNr", importance: -1, visible: true, editable: false, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true)]
    public short? RegenschreiberNr  
    {  
      get { return m_RegenschreiberNr; }
      set { 
        bool needNotification = false; 
        // Lifted comparison of nullable shorts: null against null counts as equal, and null
        // against any number counts as a change.
        if (value != m_RegenschreiberNr)
        { 
          SetModified(); 
          m_RegenschreiberNr = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("RegenschreiberNr"); 
        if (needNotification)
        {
          NotifyPropertyChanged("RegenschreiberNr");
          NotifyPropertyChangedFinished("RegenschreiberNr"); 
        }
      }
    }
    protected short? m_RegenschreiberNr,
    m_RegenschreiberNrOld;
    #endregion

    #region Name 
    // See: EvdaniaObjektDO

    #endregion

    #region Id 
    // See: EvdaniaObjektDO

    #endregion

    #region Kommentar 
    // See: EvdaniaObjektDO

    #endregion

    #region LastModified 
    // See: EvdaniaObjektDO

    #endregion

    #region Erzeugen 
    [Description("")]
    [EvdaniaMetaData(key: "HaltungHystemDO_Erzeugen", importance: -1, visible: false, editable: true, calculated: false, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: true)]
    public Boolean Erzeugen  
    {  
      get { return m_Erzeugen; }
      set { 
        bool needNotification = false; 
        // No SetModified call, and this value is not among the database parameters, so toggling it
        // does not mark the record for saving.
        if (value != m_Erzeugen)
        { 
          m_Erzeugen = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("Erzeugen"); 
        if (needNotification)
        {
          NotifyPropertyChanged("Erzeugen");
          NotifyPropertyChangedFinished("Erzeugen"); 
        }
      }
    }
    /// <summary>
    /// Starts as true for every new instance.
    /// </summary>
    protected bool m_Erzeugen = true;
    #endregion

    #region AnzahlFlaechen 
    /// <summary>
    /// Metadata marks it as calculated; like Erzeugen, it skips SetModified and neither database
    /// command writes it.
    /// </summary>
    [Description("")]
    [EvdaniaMetaData(key: "HaltungHystemDO_AnzahlFlaechen", importance: -1, visible: false, editable: true, calculated: true, mandatory: false, convertNullString: false, width: -1, useDefaultIfNull: false)]
    public Int32 AnzahlFlaechen  
    {  
      get { return m_AnzahlFlaechen; }
      set { 
        bool needNotification = false; 
        if (value != m_AnzahlFlaechen)
        { 
          m_AnzahlFlaechen = value; 
          needNotification = true; 
        } 
        if (needNotification) NotifyPropertyChangedStarted("AnzahlFlaechen"); 
        if (needNotification)
        {
          NotifyPropertyChanged("AnzahlFlaechen");
          NotifyPropertyChangedFinished("AnzahlFlaechen"); 
        }
      }
    }
    #endregion
    #endregion


    #endregion

    #endregion

        #region DATABASE access 

    #region MemberVariablen 
    /// <summary>
    /// Defaults 2 and 3 equal the replacement values in SetzeStandardwerte, so a fresh object
    /// starts with codes that pass their range rules.
    /// </summary>
    protected int m_csWert = 2,
    m_csWertOld;
    public static ValidationRule<HaltungHystemDO> ruleHaltungHystemcsWert;
    protected int m_cwWert = 3,
    m_cwWertOld;
    public static ValidationRule<HaltungHystemDO> ruleHaltungHystemcwWert;
    /// <summary>
    /// Default eins is also the value SetzeStandardwerte assigns when it finds eNeigungsklasse0.
    /// </summary>
    protected ENeigungsklasse m_Neigungsklasse = ENeigungsklasse.eins,
    m_NeigungsklasseOld;
    public static ValidationRule<HaltungHystemDO> ruleHaltungHystemNeigungsklasse;
    protected double m_MuldenverlustDurchlaessig,
    m_MuldenverlustDurchlaessigOld;
    public static ValidationRule<HaltungHystemDO> ruleHaltungHystemMuldenverlustDurchlaessig;
    protected double m_Rueckhalteparameter,
    m_RueckhalteparameterOld;
    protected int m_AnzahlFlaechen;
    /// <summary>
    /// Class-level rule comparing the two areas; it is used only by Validate and ValidateClass.
    /// </summary>
    public static ValidationRule<HaltungHystemDO> ruleHaltungHystem;
    #endregion


    #region Result 

    #region Properties 
    /// <summary>
    /// ResultOutput and ModelOutput both return true, so the object takes part in both outputs;
    /// ExecuteDbCommand decides which parameter method fills a given command.
    /// </summary>
    protected override bool ResultOutput { get { return true; } }
    protected override string ResultTable { get { return "HaltungHystem"; } }
    /// <summary>
    /// Fills a prepared command from the current property values and executes it at once; the row
    /// count returned by ExecuteNonQuery is discarded.
    /// </summary>
    private void ExecuteDbCommandResult(DbCommand command)
    {
      command.Parameters["@Rohr"].Value = Rohr;
      // A missing pipe object is written as DBNull while @Rohr still receives the name, so a
      // record with an unresolved name keeps the name but gets no Id link.
      if( RohrRef!=null )
        command.Parameters["@RohrRef"].Value = RohrRef.Id;
      else
        command.Parameters["@RohrRef"].Value = DBNull.Value;
      command.Parameters["@csWert"].Value = csWert;
      command.Parameters["@cwWert"].Value = cwWert;
      command.Parameters["@Neigungsklasse"].Value = Neigungsklasse;
      command.Parameters["@FliesszeitDurchlaessig"].Value = FliesszeitDurchlaessig;
      command.Parameters["@FliesszeitUndurchlaessig"].Value = FliesszeitUndurchlaessig;
      command.Parameters["@MuldenverlustUndurchlaessig"].Value = MuldenverlustUndurchlaessig;
      command.Parameters["@MuldenverlustDurchlaessig"].Value = MuldenverlustDurchlaessig;
      command.Parameters["@Rueckhalteparameter"].Value = Rueckhalteparameter;
      command.Parameters["@UndurchlaessigeFlaeche"].Value = UndurchlaessigeFlaeche;
      command.Parameters["@Gesamtflaeche"].Value = Gesamtflaeche;
      command.Parameters["@RegenschreiberNr"].Value = RegenschreiberNr;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      // LastModified is the only value passed through a converter, which also receives the
      // command, before it is written.
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject( command, LastModified );

      // Update Statement - Where Sektion 
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        command.Parameters["@Original_Id"].Value = Id;
      }

      command.ExecuteNonQuery();
    }
    #endregion

    #endregion

    #region Model 

    protected override bool ModelOutput { get { return true; } }

    /// <summary>
    /// Sets exactly the same parameters as ExecuteDbCommandResult, so a new persisted column must
    /// be added to both methods.
    /// </summary>
    private void ExecuteDbCommandStamm(DbCommand command)
    {
      command.Parameters["@Rohr"].Value = Rohr;
      if( RohrRef!=null )
        command.Parameters["@RohrRef"].Value = RohrRef.Id;
      else
        command.Parameters["@RohrRef"].Value = DBNull.Value;
      command.Parameters["@csWert"].Value = csWert;
      command.Parameters["@cwWert"].Value = cwWert;
      command.Parameters["@Neigungsklasse"].Value = Neigungsklasse;
      command.Parameters["@FliesszeitDurchlaessig"].Value = FliesszeitDurchlaessig;
      command.Parameters["@FliesszeitUndurchlaessig"].Value = FliesszeitUndurchlaessig;
      command.Parameters["@MuldenverlustUndurchlaessig"].Value = MuldenverlustUndurchlaessig;
      command.Parameters["@MuldenverlustDurchlaessig"].Value = MuldenverlustDurchlaessig;
      command.Parameters["@Rueckhalteparameter"].Value = Rueckhalteparameter;
      command.Parameters["@UndurchlaessigeFlaeche"].Value = UndurchlaessigeFlaeche;
      command.Parameters["@Gesamtflaeche"].Value = Gesamtflaeche;
      command.Parameters["@RegenschreiberNr"].Value = RegenschreiberNr;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject( command, LastModified );

      // Update Statement - Where Sektion 
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        command.Parameters["@Original_Id"].Value = Id;
      }

      command.ExecuteNonQuery();
    }
    #endregion

    #region DbDataObject Methoden 
    /// <summary>
    /// Copies field values directly, without notifications or validation; CopyFromOld reverses the
    /// copy.
    /// </summary>
    protected override void Copy2Old()
    {
      m_RohrOld = m_Rohr;
      m_csWertOld = m_csWert;
      m_cwWertOld = m_cwWert;
      m_NeigungsklasseOld = m_Neigungsklasse;
      m_FliesszeitDurchlaessigOld = m_FliesszeitDurchlaessig;
      m_FliesszeitUndurchlaessigOld = m_FliesszeitUndurchlaessig;
      m_MuldenverlustUndurchlaessigOld = m_MuldenverlustUndurchlaessig;
      m_MuldenverlustDurchlaessigOld = m_MuldenverlustDurchlaessig;
      m_RueckhalteparameterOld = m_Rueckhalteparameter;
      m_UndurchlaessigeFlaecheOld = m_UndurchlaessigeFlaeche;
      m_GesamtflaecheOld = m_Gesamtflaeche;
      m_RegenschreiberNrOld = m_RegenschreiberNr;
      m_NameOld = m_Name;
      sq = sp;
    }

    /// <summary>
    /// Restores through the public setters rather than the fields, so each restored value is
    /// trimmed or rounded as on normal assignment, marks the object modified when it differs,
    /// raises notifications, and reruns its rule; Rohr also re-resolves its pipe object.
    /// </summary>
    protected override void CopyFromOld()
    {
      Rohr = m_RohrOld;
      csWert = m_csWertOld;
      cwWert = m_cwWertOld;
      Neigungsklasse = m_NeigungsklasseOld;
      FliesszeitDurchlaessig = m_FliesszeitDurchlaessigOld;
      FliesszeitUndurchlaessig = m_FliesszeitUndurchlaessigOld;
      MuldenverlustUndurchlaessig = m_MuldenverlustUndurchlaessigOld;
      MuldenverlustDurchlaessig = m_MuldenverlustDurchlaessigOld;
      Rueckhalteparameter = m_RueckhalteparameterOld;
      UndurchlaessigeFlaeche = m_UndurchlaessigeFlaecheOld;
      Gesamtflaeche = m_GesamtflaecheOld;
      RegenschreiberNr = m_RegenschreiberNrOld;
      Name = m_NameOld;
      Kommentar = sq;
    }

    /// <summary>
    /// The generic type argument chooses the parameter set: ResultOutputAttribute goes to the
    /// result method, and every other type goes to the model method.
    /// </summary>
    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
    {
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
      {
        ExecuteDbCommandResult(command);
        return;
      }
      ExecuteDbCommandStamm(command);
    }

    #endregion

    #region Validation 
    public override bool Validate()
    {
      // The rules are combined with &= rather than &&, so every rule runs even after an earlier
      // failure and all messages are reported; the result is true only if the base check and all
      // rules pass.
      bool retVal = base.Validate();
      retVal &= ruleHaltungHystemcsWert.IsValid( this );
      retVal &= ruleHaltungHystemcwWert.IsValid( this );
      retVal &= ruleHaltungHystemNeigungsklasse.IsValid( this );
      retVal &= ruleHaltungHystemFliesszeitDurchlaessig.IsValid( this );
      retVal &= ruleHaltungHystemFliesszeitUndurchlaessig.IsValid( this );
      retVal &= ruleHaltungHystemMuldenverlustUndurchlaessig.IsValid( this );
      retVal &= ruleHaltungHystemMuldenverlustDurchlaessig.IsValid( this );
      retVal &= ruleHaltungHystemGesamtflaeche.IsValid( this );
      retVal &= ruleHaltungHystem.IsValid( this );

      return retVal;
    }

    public override bool ValidateClass()
    {
      // Runs only the base class check and the area comparison, not the per-property rules.
      bool retVal = base.ValidateClass();
      retVal &= ruleHaltungHystem.IsValid( this );
      return retVal;
    }

    /// <summary>
    /// Runs once before the type is first used; each lambda reads the static field it is being
    /// assigned to, which works because the lambda only executes later when IsValid is called.
    /// </summary>
    static HaltungHystemDO()
    {
      // Reference check with error severity and Optional set to false, so a null m_RohrRef fails.
      ruleHaltungHystemRohrRef = 
        new ValidationRule<HaltungHystemDO>(
        entity => { return ruleHaltungHystemRohrRef.Validate( entity, entity.m_RohrRef ); },          
        new CheckReference() { Reference = "Rohr", Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "" },
        "ruleHaltungHystemRohrRef".GetHashCode(), "Rohr" );

      // Inclusive bounds: 1 and 4 pass, while 0 or 5 produce a warning.
      ruleHaltungHystemcsWert =
        new ValidationRule<HaltungHystemDO>(
        entity => { return ruleHaltungHystemcsWert.Validate( entity, entity.csWert); },
        new CheckInt(){Lower = 1, Upper = 4, IncludeBoundaries = true, Typ = ValidationType.Warning},
    "ruleHaltungHystemcsWert".GetHashCode(), "csWert");

      // Inclusive range from 1 to 5, matching the five codes in the property description.
      ruleHaltungHystemcwWert =
        new ValidationRule<HaltungHystemDO>(
        entity => { return ruleHaltungHystemcwWert.Validate( entity, entity.cwWert); },
        new CheckInt(){Lower = 1, Upper = 5, IncludeBoundaries = true, Typ = ValidationType.Warning},
    "ruleHaltungHystemcwWert".GetHashCode(), "cwWert");

      // The enum value is handed to an integer check from 1 to 5.
      ruleHaltungHystemNeigungsklasse =
        new ValidationRule<HaltungHystemDO>(
        entity => { return ruleHaltungHystemNeigungsklasse.Validate( entity, entity.Neigungsklasse); },
        new CheckInt(){Lower = 1, Upper = 5, IncludeBoundaries = true, Typ = ValidationType.Warning},
    "ruleHaltungHystemNeigungsklasse".GetHashCode(), "Neigungsklasse");

      // Only a lower bound is set: 0 passes and -0.5 warns; there is no upper limit. The next
      // three double rules use the same check.
      ruleHaltungHystemFliesszeitDurchlaessig =
        new ValidationRule<HaltungHystemDO>(
        entity => { return ruleHaltungHystemFliesszeitDurchlaessig.Validate( entity, entity.FliesszeitDurchlaessig); },
        new CheckDouble(){Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Warning},
    "ruleHaltungHystemFliesszeitDurchlaessig".GetHashCode(), "FliesszeitDurchlaessig");

      ruleHaltungHystemFliesszeitUndurchlaessig =
        new ValidationRule<HaltungHystemDO>(
        entity => { return ruleHaltungHystemFliesszeitUndurchlaessig.Validate( entity, entity.FliesszeitUndurchlaessig); },
        new CheckDouble(){Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Warning},
    "ruleHaltungHystemFliesszeitUndurchlaessig".GetHashCode(), "FliesszeitUndurchlaessig");

      ruleHaltungHystemMuldenverlustUndurchlaessig =
        new ValidationRule<HaltungHystemDO>(
        entity => { return ruleHaltungHystemMuldenverlustUndurchlaessig.Validate( entity, entity.MuldenverlustUndurchlaessig); },
        new CheckDouble(){Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Warning},
    "ruleHaltungHystemMuldenverlustUndurchlaessig".GetHashCode(), "MuldenverlustUndurchlaessig");

      ruleHaltungHystemMuldenverlustDurchlaessig =
        new ValidationRule<HaltungHystemDO>(
        entity => { return ruleHaltungHystemMuldenverlustDurchlaessig.Validate( entity, entity.MuldenverlustDurchlaessig); },
        new CheckDouble(){Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Warning},
    "ruleHaltungHystemMuldenverlustDurchlaessig".GetHashCode(), "MuldenverlustDurchlaessig");

      ruleHaltungHystemGesamtflaeche =
        new ValidationRule<HaltungHystemDO>(
        entity => { return ruleHaltungHystemGesamtflaeche.Validate( entity, entity.Gesamtflaeche); },
        new CheckDouble(){Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Warning},
    "ruleHaltungHystemGesamtflaeche".GetHashCode(), "Gesamtflaeche");

      // Requires impervious area not to exceed the total area. For example, UndurchlaessigeFlaeche
      // 0.6 ha with Gesamtflaeche 0.5 ha fails with a warning, while equal values pass. The rule
      // validates against Name with an empty property name, so the message is attached to the
      // object rather than to one field.
      ruleHaltungHystem =
        new ValidationRule<HaltungHystemDO>(
        entity => { return ruleHaltungHystem.Validate( entity, entity.Name); },
        new CheckCondition<HaltungHystemDO>()
        { Condition = Me => { return ( Me.UndurchlaessigeFlaeche <= Me.Gesamtflaeche ); }, Message = EvdaniaObjektDO.GetResourceString("HaltungHystemDO_CV_ConditionClassValidator1"), Typ = ValidationType.Warning},
        "ruleHaltungHystem".GetHashCode(), "" );

    }

    #endregion

    public override void CheckReferences()
    {
      // After the base checks, this resolves the pipe object from the stored name and re-evaluates
      // the reference rule, the same steps as the Rohr setter but without any notifications.
      base.CheckReferences();
      // Referenzen
      SetReferenceName( ref m_RohrRef, m_Rohr );
      ruleHaltungHystemRohrRef.IsValid( this );
    }

    #region Standardwerte 
    public void SetzeStandardwerte()
    {
      // Each invalid code is logged at Information level with category "Import" and then replaced;
      // for example, csWert 7 is reported through KorrekturcsWert formatted with 7 and set to 2.
      // This method requires evdaniaSystem to be set, and the assignments go through the setters,
      // so they mark the object modified and notify.
      if ((csWert < 1) || (csWert > 4))
      {
        evdaniaSystem.Validator.AddErrorMessage(ValidationType.Information, this, "csWert",
          string.Format(Resources.KorrekturcsWert, csWert), "Import");

        csWert = 2;
      }
      if ((cwWert < 1) || (cwWert > 5))
      {
        evdaniaSystem.Validator.AddErrorMessage(ValidationType.Information, this, "cwWert",
          string.Format(Resources.KorrekturcwWert, cwWert), "Import");
        cwWert = 3;
      }
      // Only eNeigungsklasse0 is replaced; any other value is left as it is.
      if (Neigungsklasse == ENeigungsklasse.eNeigungsklasse0)
      {
        evdaniaSystem.Validator.AddErrorMessage(ValidationType.Information, this, "Neigungsklasse",
          Resources.KorrekturNeigungsklasse, "Import");
        Neigungsklasse = ENeigungsklasse.eins;
      }
    }
    #endregion

    /// <summary>
    /// Löscht alle nicht referenzierten HaltungenHystem.
    /// </summary>
    public static void DeleteOrphaned(EvdaniaSystem evdaniaSystem)
    {
      // Collects every HaltungHystemDO whose pipe object is null, for example because its name
      // never resolved, then deletes them one by one.
      List<HaltungHystemDO> HaltungHystemRefAusgezogen = evdaniaSystem.GetList<HaltungHystemDO>(z => z.RohrRef == null);
      foreach (HaltungHystemDO del in HaltungHystemRefAusgezogen)
      {
        evdaniaSystem.Delete(del);
      }
    }

    public override bool GetGUIVisibility(string property)
    {
      // LastModified and Kommentar are hidden; every other property defers to the base decision.
      if ((property == "LastModified") || (property == "Kommentar"))
      {
        return false;
      }
      return base.GetGUIVisibility(property);
    }

        #region HaltungHystem Methoden 
    /// <summary>
    /// Plain field-backed property: no notification, no SetModified, and not written by either
    /// database command.
    /// </summary>
    public RegenschreiberDO RegenschreiberRef
    {
      get { return m_RegenschreiberRef; }
      set { m_RegenschreiberRef=value;}
    }
    private RegenschreiberDO m_RegenschreiberRef;

    /// <summary>
    /// Löschen der Flächen, für den Fall, dass in der Haltung die Regenschreibernummer geändert wird.
    /// </summary>    
    public void FlaechenLoeschenAssi()
    {
      // Requires RohrRef to be non-null; ToList makes a separate list, so the loop does not run
      // over the live reference collection while it deletes.
      List<IBusinessEntity> arrRefs = RohrRef.ListRefs.ToList();
      RegenschreiberDO altregenschreiber = null;
      foreach (BusinessEntity obj in arrRefs)
      {
        // Only FlaecheDO entries are deleted; other objects that refer to the pipe stay.
        if (obj is FlaecheDO)
        {
          FlaecheDO obja = obj as FlaecheDO;
          if (obja.RegenschreiberRef != null)
          {
            // Overwritten on every match, so the last non-null gauge in list order wins: areas
            // with gauges A, none, B leave B. If no deleted area had a gauge, the field ends up
            // null.
            altregenschreiber = obja.RegenschreiberRef;
          }
          evdaniaSystem.Delete(obj);
        }
      }
      m_RegenschreiberRef = altregenschreiber;
    }
    #endregion

    #endregion
  }
}
