/*
 * Abstract data object for an edge between two IsyStammKnotenTypeDO nodes, holding the node names
 * and their resolved references, bottom heights, Strang, Laenge, profile values, node type bytes
 * and a LineString geometry. The setters share one pattern: normalise the value where applicable
 * (trim or round to 3 decimals), call SetModified and store it only on a real change, raise
 * NotifyPropertyChangedStarted, run the property's static ValidationRule if it has one, then raise
 * NotifyPropertyChanged and NotifyPropertyChangedFinished. The static rules are built once in the
 * static constructor and shared by all instances; Validate and ValidateClass combine them with the
 * base class results. The name strings and Ref objects are kept in step through SetReference and
 * SetReferenceName. SetGeometry builds the line from Geometriedaten or, failing that, from the
 * coordinates of the two referenced nodes.
 */
namespace Evdania.Extran.Data.DataObjects
{
  using System;
  using System.ComponentModel;
  using Basestructures.Enums;
  using Business.Framework;
  using Database;
  using Extran.Database;
  using NetTopologySuite.Geometries;

  /// <summary>
  /// </summary>
  [Serializable]
  [Description("")]
  public abstract class IsyStammKanteTypeDO : IsyAbwassertechnischeAnlageDO, ILineGeometry
  {
    /// <summary>Kategorie der Prüfmeldungen der ISYBAU-Leitungen (wie "IsyLtg" der übrigen Regeln).</summary>
    public const string IsyLtgStandardCategory = "IsyLtg";

    #region Felder

    /// <summary>
    /// </summary>
    protected string m_KnotenZulauf;

    /// <summary>
    /// </summary>
    protected string m_KnotenZulaufOld;

    /// <summary>
    /// </summary>
    private IsyStammKnotenTypeDO m_KnotenZulaufRef;

    /// <summary>
    /// Static rule shared by all instances that checks m_KnotenZulaufRef; it runs from the
    /// KnotenZulauf and KnotenZulaufRef setters and from CheckReferences, not from Validate.
    /// </summary>
    public static ValidationRule< IsyStammKanteTypeDO > ruleIsyStammKanteTypeKnotenZulaufRef;

    /// <summary>
    /// </summary>
    protected string m_KnotenAblauf;

    /// <summary>
    /// </summary>
    protected string m_KnotenAblaufOld;

    /// <summary>
    /// </summary>
    private IsyStammKnotenTypeDO m_KnotenAblaufRef;

    /// <summary>
    /// Counterpart of the KnotenZulauf reference rule for m_KnotenAblaufRef, run from the same
    /// three places for the Ablauf side.
    /// </summary>
    public static ValidationRule< IsyStammKanteTypeDO > ruleIsyStammKanteTypeKnotenAblaufRef;

    /// <summary>
    /// </summary>
    protected double? m_SohlhoeheZulauf;

    /// <summary>
    /// </summary>
    protected double? m_SohlhoeheZulaufOld;

    /// <summary>
    /// Range rule for SohlhoeheZulauf, run on every assignment and again in Validate.
    /// </summary>
    public static ValidationRule<IsyStammKanteTypeDO> ruleIsyStammKanteTypeSohlhoeheZulauf;

    /// <summary>
    /// </summary>
    protected double? m_SohlhoeheAblauf;

    /// <summary>
    /// </summary>
    protected double? m_SohlhoeheAblaufOld;

    public static ValidationRule<IsyStammKanteTypeDO> ruleIsyStammKanteTypeSohlhoeheAblauf;

    /// <summary>
    /// </summary>
    protected string m_Strang;

    /// <summary>
    /// </summary>
    protected string m_StrangOld;

    public static ValidationRule< IsyStammKanteTypeDO > ruleIsyStammKanteTypeStrang;

    /// <summary>
    /// </summary>
    protected double? m_Laenge;

    /// <summary>
    /// </summary>
    protected double? m_LaengeOld;

    public static ValidationRule< IsyStammKanteTypeDO > ruleIsyStammKanteTypeLaenge;

    /// <summary>
    /// </summary>
    protected string m_Material;

    /// <summary>
    /// </summary>
    protected string m_MaterialOld;

    /// <summary>
    /// </summary>
    protected bool? m_Sonderprofil;

    /// <summary>
    /// </summary>
    protected bool? m_SonderprofilOld;

    /// <summary>
    /// </summary>
    protected byte? m_Profilart;

    /// <summary>
    /// </summary>
    protected byte? m_ProfilartOld;

    /// <summary>
    /// </summary>
    protected int? m_ProfilID;

    /// <summary>
    /// </summary>
    protected int? m_ProfilIDOld;

    /// <summary>
    /// </summary>
    protected short? m_Profilbreite;

    /// <summary>
    /// </summary>
    protected short? m_ProfilbreiteOld;

    /// <summary>
    /// </summary>
    protected short? m_Profilhoehe;

    /// <summary>
    /// </summary>
    protected short? m_ProfilhoeheOld;

    /// <summary>
    /// </summary>
    protected byte m_KnotenZulaufTyp;

    /// <summary>
    /// </summary>
    protected byte m_KnotenZulaufTypOld;

    /// <summary>
    /// </summary>
    protected byte m_KnotenAblaufTyp;

    /// <summary>
    /// </summary>
    protected byte m_KnotenAblaufTypOld;

    /// <summary>
    /// </summary>
    protected LineString m_Geometry;

    /// <summary>
    /// </summary>
    protected LineString m_GeometryOld;

    /// <summary>
    /// Class-level rule that checks Name for uniqueness among IsyStammKanteTypeDO objects; both
    /// Validate and ValidateClass run it.
    /// </summary>
    public static ValidationRule< IsyStammKanteTypeDO > ruleIsyStammKanteType;

    #endregion

    /// <summary>
    /// Runs once before the type is first used. Each lambda refers to the static field it is being
    /// assigned to, which works because the lambda is only invoked later through IsValid, after the
    /// assignment has completed.
    /// </summary>
    static IsyStammKanteTypeDO()
    {
      // The lambda passes the resolved object m_KnotenZulaufRef rather than the name string, so
      // the check is applied to the reference that SetReferenceName or SetReference produced.
      ruleIsyStammKanteTypeKnotenZulaufRef = new ValidationRule< IsyStammKanteTypeDO >(
        entity => ruleIsyStammKanteTypeKnotenZulaufRef.Validate< IsyStammKnotenTypeDO >( entity, entity.m_KnotenZulaufRef ),
        new CheckElement[]
        {
          new CheckReference
          {
            // Ties the check to the KnotenZulauf property; it is configured as non-optional with
            // severity Error in category IsyLtg.
            Reference = "KnotenZulauf",
            Typ = ValidationType.Error,
            Optional = false,
            Category = "IsyLtg",
            ErrorNumber = ""
          }
        },
        "ruleIsyStammKanteTypeKnotenZulaufRef".GetHashCode(), "KnotenZulauf" );

      ruleIsyStammKanteTypeKnotenAblaufRef = new ValidationRule< IsyStammKanteTypeDO >(
        entity => ruleIsyStammKanteTypeKnotenAblaufRef.Validate< IsyStammKnotenTypeDO >( entity, entity.m_KnotenAblaufRef ),
        new CheckElement[]
        {
          new CheckReference
          {
            Reference = "KnotenAblauf",
            Typ = ValidationType.Error,
            Optional = false,
            Category = "IsyLtg",
            ErrorNumber = ""
          }
        },
        "ruleIsyStammKanteTypeKnotenAblaufRef".GetHashCode(), "KnotenAblauf" );

      // Validates the rounded property value, not the raw input, because it reads SohlhoeheZulauf
      // after the setter has stored it.
      ruleIsyStammKanteTypeSohlhoeheZulauf = new ValidationRule< IsyStammKanteTypeDO >(
        entity => ruleIsyStammKanteTypeSohlhoeheZulauf.Validate< double? >( entity, entity.SohlhoeheZulauf ),
        new CheckElement[]
        {
          new CheckDouble
          {
            // Upper bound 10000 with IncludeBoundaries false, reported as an Error in category
            // IsyLtg; no lower bound is set on this element.
            Upper = 10000,
            IncludeBoundaries = false,
            Typ = ValidationType.Error,
            Category = "IsyLtg"
          }
        },
        "ruleIsyStammKanteTypeSohlhoeheZulauf".GetHashCode(), "SohlhoeheZulauf" );

      ruleIsyStammKanteTypeSohlhoeheAblauf = new ValidationRule< IsyStammKanteTypeDO >(
        entity => ruleIsyStammKanteTypeSohlhoeheAblauf.Validate< double? >( entity, entity.SohlhoeheAblauf ),
        new CheckElement[]
        {
          new CheckDouble
          {
            // Same limit as for SohlhoeheZulauf, so both heights are checked against identical
            // settings.
            Upper = 10000,
            IncludeBoundaries = false,
            Typ = ValidationType.Error,
            Category = "IsyLtg"
          }
        },
        "ruleIsyStammKanteTypeSohlhoeheAblauf".GetHashCode(), "SohlhoeheAblauf" );

      ruleIsyStammKanteTypeStrang = new ValidationRule< IsyStammKanteTypeDO >(
        entity => ruleIsyStammKanteTypeStrang.Validate< string >( entity, entity.Strang ),
        new CheckElement[]
        {
          new CheckLength
          {
            // A length of 30 matches the DBModel(30) size declared on the Strang property.
            Laenge = 30,
            Typ = ValidationType.Error,
            Category = "IsyLtg"
          }
        },
        "ruleIsyStammKanteTypeStrang".GetHashCode(), "Strang" );

      ruleIsyStammKanteTypeLaenge = new ValidationRule< IsyStammKanteTypeDO >(
        entity => ruleIsyStammKanteTypeLaenge.Validate< double? >( entity, entity.Laenge ),
        new CheckElement[]
        {
          new CheckDouble
          {
            // Same limit as the heights, but with severity Warning instead of Error.
            Upper = 10000,
            IncludeBoundaries = false,
            Typ = ValidationType.Warning,
            Category = "IsyLtg"
          }
        },
        "ruleIsyStammKanteTypeLaenge".GetHashCode(), "Laenge" );

      // Feeds Name into a CheckUnique element; the trailing property name is empty, so the rule is
      // not bound to a single property.
      ruleIsyStammKanteType = new ValidationRule< IsyStammKanteTypeDO >(
        entity => ruleIsyStammKanteType.Validate< string >( entity, entity.Name ),
        new CheckElement[]
        {
          new CheckUnique< IsyStammKanteTypeDO >
          {
            // Only the severity is set here; the remaining settings are left at the CheckUnique
            // defaults.
            Typ = ValidationType.Error
          }
        },
        "ruleIsyStammKanteType".GetHashCode(), "" );
    }

    /// <summary>
    /// Funktion liefert die Modul-ID für diese Datei. 
    /// </summary>
    /// <returns></returns>
    public override int GetHelpId()
    {
      return 0;
    }

    #region Eigenschaften

    /// <summary>
    /// </summary>
    [DBModel("byte")]
    [Description("")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_KantenTyp", -1, true, true, false, true, false, -1, true)]
    public byte? KantenTyp
    {
      // Computed on every read with no backing field, so there is no setter and nothing is stored
      // or marked modified.
      get
      {
        return CalcKantenTyp();
      }
    }
    /// <summary>
    /// </summary>
    [DBModel( 30 )]
    [Description( "Knoten Zulauf" )]
    [EvdaniaMetaData("IsyStammKanteTypeDO_KnotenZulauf", -1, false, true, false, false, true, 30, true)]
    public string KnotenZulauf
    {
      get
      {
        return m_KnotenZulauf;
      }

      set
      {
        bool notify = false;

        // When the system's TrimEnd option is on, trailing blanks are removed before comparing, so
        // assigning "K1  " over a stored "K1" counts as no change.
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) { value = value.TrimEnd(); }

        // Only a real change marks the object modified and triggers notifications; the reference
        // lookup and validation below still run every time.
        if( value != m_KnotenZulauf )
        {
          SetModified();

          m_KnotenZulauf = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted( "KnotenZulauf" );
        }

        // Re-resolves m_KnotenZulaufRef from the name on every assignment, so even reassigning the
        // same name picks up a node that has since become resolvable.
        SetReferenceName( ref m_KnotenZulaufRef, m_KnotenZulauf );
        ruleIsyStammKanteTypeKnotenZulaufRef.IsValid( this );

        if( notify )
        {
          NotifyPropertyChanged( "KnotenZulauf" );
          // KnotenZulaufRef is announced together with the name, because SetReferenceName may have
          // replaced the reference object.
          NotifyPropertyChanged( "KnotenZulaufRef" );
          NotifyPropertyChangedFinished( "KnotenZulauf" );
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("int?")]
    [Description("Referenz")]
    public IsyStammKnotenTypeDO KnotenZulaufRef
    {
      get
      {
        return m_KnotenZulaufRef;
      }

      set
      {
        // The change is detected on the reference object; the name string can change as a side
        // effect of SetReference.
        bool notify = value != m_KnotenZulaufRef;

        if( notify )
        {
          NotifyPropertyChangedStarted("KnotenZulaufRef");
        }

        // Keeps the previous name so that, after SetReference has updated both fields, a separate
        // KnotenZulauf notification is raised only when the name actually differs.
        string oldString = m_KnotenZulauf;
        SetReference( ref m_KnotenZulaufRef, ref m_KnotenZulauf, value );
        ruleIsyStammKanteTypeKnotenZulaufRef.IsValid( this );

        if( notify )
        {
          // Unlike the name setter, the object is marked modified here only after SetReference,
          // and only when the reference object changed.
          SetModified();
          NotifyPropertyChanged("KnotenZulaufRef");
          NotifyPropertyChangedFinished("KnotenZulaufRef");

          if (oldString != m_KnotenZulauf)
          {
            NotifyPropertyChanged("KnotenZulauf");
          }
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel( 30 )]
    [Description( "Knoten Ablauf" )]
    [EvdaniaMetaData("IsyStammKanteTypeDO_KnotenAblauf", -1, false, true, false, false, true, 30, true)]
    public string KnotenAblauf
    {
      get
      {
        return m_KnotenAblauf;
      }

      set
      {
        bool notify = false;

        // Same trailing-blank trimming as KnotenZulauf, so the name compared and stored is the
        // trimmed one.
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) { value = value.TrimEnd(); }

        if( value != m_KnotenAblauf )
        {
          SetModified();

          m_KnotenAblauf = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("KnotenAblauf");
        }

        // Re-resolves m_KnotenAblaufRef on every assignment, whether or not the name changed.
        SetReferenceName( ref m_KnotenAblaufRef, m_KnotenAblauf );
        ruleIsyStammKanteTypeKnotenAblaufRef.IsValid( this );

        if( notify )
        {
          NotifyPropertyChanged("KnotenAblauf");
          NotifyPropertyChanged("KnotenAblaufRef");
          NotifyPropertyChangedFinished("KnotenAblauf");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("int?")]
    [Description("Referenz")]
    public IsyStammKnotenTypeDO KnotenAblaufRef
    {
      get
      {
        return m_KnotenAblaufRef;
      }

      set
      {
        // Change detection on the reference object, mirroring KnotenZulaufRef.
        bool notify = value != m_KnotenAblaufRef;

        if( notify )
        {
          NotifyPropertyChangedStarted("KnotenAblaufRef");
        }

        // Previous name kept so that a KnotenAblauf notification is raised only when SetReference
        // changed the string too.
        string oldString = m_KnotenAblauf;
        SetReference( ref m_KnotenAblaufRef, ref m_KnotenAblauf, value );
        ruleIsyStammKanteTypeKnotenAblaufRef.IsValid( this );

        if( notify )
        {
          SetModified();
          NotifyPropertyChanged("KnotenAblaufRef");
          NotifyPropertyChangedFinished("KnotenAblaufRef");

          if (oldString != m_KnotenAblauf)
          {
            NotifyPropertyChanged("KnotenAblauf");
          }
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("double")]
    [Description("")]
    [Unit("m_NN", "m NN", "Meter über Normalnull ")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_SohlhoeheZulauf", 3, true, true, false, false, false, -1, true)]
    public double? SohlhoeheZulauf
    {
      get
      {
        return m_SohlhoeheZulauf;
      }

      set
      {
        bool notify = false;

        // Rounds to 3 decimals before comparing, so 12.34567 becomes 12.346; if 12.346 is already
        // stored, nothing is modified or notified.
        if( value != null )
        {
          //Round to the given number of decimal places

          value = Math.Round( value.Value, 3 );
        }

        if( value != m_SohlhoeheZulauf )
        {
          SetModified();

          // Null clears the field; a non-null value is stored rounded to 3 decimals.
          if( !value.HasValue )
          {
            m_SohlhoeheZulauf = value;
          }
          else
          {
            m_SohlhoeheZulauf = Math.Round( value.Value, 3 );
          }

          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("SohlhoeheZulauf");
        }

        // Validation runs on every assignment, including an unchanged one, so the rule's result
        // reflects the current value after each set.
        ruleIsyStammKanteTypeSohlhoeheZulauf.IsValid( this );

        if( notify )
        {
          NotifyPropertyChanged("SohlhoeheZulauf");
          NotifyPropertyChangedFinished("SohlhoeheZulauf");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("double")]
    [Description("")]
    [Unit("m_NN", "m NN", "Meter über Normalnull ")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_SohlhoeheAblauf", 3, true, true, false, false, false, -1, true)]
    public double? SohlhoeheAblauf
    {
      get
      {
        return m_SohlhoeheAblauf;
      }

      set
      {
        bool notify = false;

        // Same 3-decimal rounding as SohlhoeheZulauf, so 98.76543 is compared and stored as
        // 98.765.
        if( value != null )
        {
          //Round to the given number of decimal places

          value = Math.Round( value.Value, 3 );
        }

        if( value != m_SohlhoeheAblauf )
        {
          SetModified();

          if( !value.HasValue )
          {
            m_SohlhoeheAblauf = value;
          }
          else
          {
            m_SohlhoeheAblauf = Math.Round( value.Value, 3 );
          }

          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("SohlhoeheAblauf");
        }

        // Runs the range rule on each assignment, whether or not the value changed.
        ruleIsyStammKanteTypeSohlhoeheAblauf.IsValid( this );

        if( notify )
        {
          NotifyPropertyChanged("SohlhoeheAblauf");
          NotifyPropertyChangedFinished("SohlhoeheAblauf");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel( 30 )]
    [Description( "" )]
    [EvdaniaMetaData("IsyStammKanteTypeDO_Strang", -1, true, true, false, false, false, 30, true)]
    public string Strang
    {
      get
      {
        return m_Strang;
      }

      set
      {
        bool notify = false;

        // No trimming is applied here, unlike the node names, so trailing blanks count toward the
        // 30-character rule.
        if( value != m_Strang )
        {
          SetModified();

          m_Strang = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("Strang");
        }

        // Length rule runs after the value is stored, so it checks the new Strang.
        ruleIsyStammKanteTypeStrang.IsValid( this );

        if( notify )
        {
          NotifyPropertyChanged("Strang");
          NotifyPropertyChangedFinished("Strang");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("double")]
    [Description("")]
    [Unit("m", "m", "Meter ")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_Laenge", 3, true, true, false, false, false, -1, true)]
    public double? Laenge
    {
      get
      {
        return m_Laenge;
      }

      set
      {
        bool notify = false;

        // Length is rounded to 3 decimals like the heights; 25.00049 becomes 25.0 before the
        // comparison.
        if( value != null )
        {
          //Round to the given number of decimal places

          value = Math.Round( value.Value, 3 );
        }

        if( value != m_Laenge )
        {
          SetModified();

          if( !value.HasValue )
          {
            m_Laenge = value;
          }
          else
          {
            m_Laenge = Math.Round( value.Value, 3 );
          }

          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("Laenge");
        }

        // Checked against the upper bound of 10000; violations are reported as warnings.
        ruleIsyStammKanteTypeLaenge.IsValid( this );

        if( notify )
        {
          NotifyPropertyChanged("Laenge");
          NotifyPropertyChangedFinished("Laenge");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("string")]
    [Description("")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_Material", -1, false, true, false, false, false, -1, true)]
    public string Material
    {
      get
      {
        return m_Material;
      }

      set
      {
        bool notify = false;

        // No validation rule exists for Material, so a change only marks the object modified and
        // notifies.
        if( value != m_Material )
        {
          SetModified();

          m_Material = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("Material");
        }

        if( notify )
        {
          NotifyPropertyChanged("Material");
          NotifyPropertyChangedFinished("Material");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("bool")]
    [Description("Sonderprofil vorhanden? (Ja, Nein, k.A.)")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_Sonderprofil", -1, true, true, false, false, false, -1, true)]
    public bool? Sonderprofil
    {
      get
      {
        return m_Sonderprofil;
      }

      set
      {
        bool notify = false;

        // Nullable comparison: switching between true, false and null each counts as a change.
        if( value != m_Sonderprofil )
        {
          SetModified();

          m_Sonderprofil = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("Sonderprofil");
        }

        if( notify )
        {
          NotifyPropertyChanged("Sonderprofil");
          NotifyPropertyChangedFinished("Sonderprofil");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("byte")]
    [Description("")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_Profilart", -1, true, true, false, false, false, -1, true)]
    public byte? Profilart
    {
      get
      {
        return m_Profilart;
      }

      set
      {
        bool notify = false;

        if( value != m_Profilart )
        {
          SetModified();

          m_Profilart = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("Profilart");
        }

        if( notify )
        {
          NotifyPropertyChanged("Profilart");
          NotifyPropertyChangedFinished("Profilart");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("int")]
    [Description("")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_ProfilID", -1, true, true, false, false, false, -1, true)]
    public int? ProfilID
    {
      get
      {
        return m_ProfilID;
      }

      set
      {
        bool notify = false;

        if( value != m_ProfilID )
        {
          SetModified();

          m_ProfilID = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("ProfilID");
        }

        if( notify )
        {
          NotifyPropertyChanged("ProfilID");
          NotifyPropertyChangedFinished("ProfilID");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("short")]
    [Description("")]
    [Unit("mm", "mm", "Millimeter ")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_Profilbreite", -1, true, true, false, false, false, -1, true)]
    public short? Profilbreite
    {
      get
      {
        return m_Profilbreite;
      }

      set
      {
        bool notify = false;

        if( value != m_Profilbreite )
        {
          SetModified();

          m_Profilbreite = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("Profilbreite");
        }

        if( notify )
        {
          NotifyPropertyChanged("Profilbreite");
          NotifyPropertyChangedFinished("Profilbreite");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("short")]
    [Description("")]
    [Unit("mm", "mm", "Millimeter ")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_Profilhoehe", -1, true, true, false, false, false, -1, true)]
    public short? Profilhoehe
    {
      get
      {
        return m_Profilhoehe;
      }

      set
      {
        bool notify = false;

        if( value != m_Profilhoehe )
        {
          SetModified();

          m_Profilhoehe = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("Profilhoehe");
        }

        if( notify )
        {
          NotifyPropertyChanged("Profilhoehe");
          NotifyPropertyChangedFinished("Profilhoehe");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("byte")]
    [Description("")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_KnotenZulaufTyp", -1, false, true, false, false, false, -1, true)]
    public byte KnotenZulaufTyp
    {
      get
      {
        return m_KnotenZulaufTyp;
      }

      set
      {
        bool notify = false;

        // Non-nullable byte, so a new instance starts at 0 and there is no "unknown" state.
        if( value != m_KnotenZulaufTyp )
        {
          SetModified();

          m_KnotenZulaufTyp = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("KnotenZulaufTyp");
        }

        if( notify )
        {
          NotifyPropertyChanged("KnotenZulaufTyp");
          NotifyPropertyChangedFinished("KnotenZulaufTyp");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("byte")]
    [Description("")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_KnotenAblaufTyp", -1, false, true, false, false, false, -1, true)]
    public byte KnotenAblaufTyp
    {
      get
      {
        return m_KnotenAblaufTyp;
      }

      set
      {
        bool notify = false;

        if( value != m_KnotenAblaufTyp )
        {
          SetModified();

          m_KnotenAblaufTyp = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("KnotenAblaufTyp");
        }

        if( notify )
        {
          NotifyPropertyChanged("KnotenAblaufTyp");
          NotifyPropertyChangedFinished("KnotenAblaufTyp");
        }
      }
    }

    /// <summary>
    /// </summary>
    [DBModel("NetTopologySuite.Geometries.LineString")]
    [Description("")]
    [EvdaniaMetaData("IsyStammKanteTypeDO_Geometry", -1, true, true, true, false, false, -1, true)]
    public LineString Geometry
    {
      get
      {
        return m_Geometry;
      }

      set
      {
        bool notify = false;

        // A new LineString is stored and announced; no validation rule is attached to the
        // geometry.
        if( value != m_Geometry )
        {
          SetModified();

          m_Geometry = value;
          notify = true;
        }

        if( notify )
        {
          NotifyPropertyChangedStarted("Geometry");
        }

        if( notify )
        {
          NotifyPropertyChanged("Geometry");
          NotifyPropertyChangedFinished("Geometry");
        }
      }
    }

    #endregion

    /// <summary>
    /// Returns false; ModelOutput and ResultTable below likewise report no output and an empty
    /// table name for this type.
    /// </summary>
    protected override bool ResultOutput
    {
      get { return false; }
    }

    private void ExecuteDbCommandResult( System.Data.Common.DbCommand command )
    {
    }

    protected override bool ModelOutput
    {
      get { return false; }
    }

    private void ExecuteDbCommandStamm( System.Data.Common.DbCommand command )
    {
    }

    protected override string ResultTable
    {
      get { return string.Empty; }
    }


    /// <summary>
    /// </summary>
    public override bool Validate()
    {
      // Uses &= instead of &&, so every rule is evaluated and reports its result even after an
      // earlier one has failed.
      bool result = base.Validate();

      result &= ruleIsyStammKanteTypeSohlhoeheZulauf.IsValid( this );
      result &= ruleIsyStammKanteTypeSohlhoeheAblauf.IsValid( this );
      result &= ruleIsyStammKanteTypeStrang.IsValid( this );
      result &= ruleIsyStammKanteTypeLaenge.IsValid( this );
      // The uniqueness rule also runs in ValidateClass; the two reference rules are run from the
      // setters and CheckReferences instead.
      result &= ruleIsyStammKanteType.IsValid( this );

      return result;
    }

    /// <summary>
    /// </summary>
    public override bool ValidateClass()
    {
      // Adds only the Name uniqueness rule to the base class checks.
      bool result = base.ValidateClass();

      result &= ruleIsyStammKanteType.IsValid( this );

      return result;
    }

    /// <summary>
    /// Methode zum Ermitteln der übergreifenden Referenzen
    /// für die Parentobjekte
    /// </summary>
    public override void CheckReferences()
    {
      // Writes the reference fields directly instead of going through the setters, so these two
      // lookups raise no property notifications from this class.
      base.CheckReferences();

      // Each reference is resolved before its rule runs, so the rule sees the freshly linked node.
      SetReferenceName( ref m_KnotenZulaufRef, m_KnotenZulauf );
      ruleIsyStammKanteTypeKnotenZulaufRef.IsValid( this );
      SetReferenceName( ref m_KnotenAblaufRef, m_KnotenAblauf );
      ruleIsyStammKanteTypeKnotenAblaufRef.IsValid( this );
    }

    protected virtual byte? CalcKantenTyp()
    {
      // Compares the exact runtime type, so a class derived from IsyLeitungDO gets 0 unless it
      // overrides this method.
      if( this.GetType() == typeof( IsyLeitungDO ) )
      {
        return 1;
      }

      return 0;
    }

    /// <summary>
    /// </summary>
    public override void SetGeometry()
    {
      // Base geometry handling runs first, because Geometriedaten is read right after it.
      base.SetGeometry();
      
      // Cleared through the setter, so if no source below yields a line, Geometry stays null; a
      // previously set geometry is marked modified and notified as a change.
      Geometry = null;

      // Priority: first polygon, then first edge from Geometriedaten, and only then a line between
      // the two nodes.
      if( Geometriedaten?.Polygone?.Count > 0 )
      {
        Geometry = Geometriedaten.Polygone[0].ToLinestring();
        return;
      }
      // Reached only when there are no polygons; the first entry of Kanten is used and the others
      // are ignored.
      if( Geometriedaten?.Kanten?.Count > 0 )
      {
        Geometry = Geometriedaten.Kanten[0].ToLinestring();
        return;
      }

      CoordinateList list = new CoordinateList();
      // Both references and their Rechts and Hoch values must be present; if any is missing, the
      // list stays empty and Geometry remains null.
      if (KnotenZulaufRef != null && KnotenAblaufRef != null)
      {
        if (KnotenZulaufRef.Rechts.HasValue)
        {
          if (KnotenZulaufRef.Hoch.HasValue)
          {
            if (KnotenAblaufRef.Rechts.HasValue)
            {
              if (KnotenAblaufRef.Hoch.HasValue)
              {
                // Start point is the Zulauf node and end point the Ablauf node; Hoehe is passed as
                // it is and may be null. Nodes at (100, 200) and (110, 200) give a two-point line
                // from the first to the second.
                list.Add(Gis.Base.GeometryUtils.CreateCoordinate(KnotenZulaufRef.Rechts.Value, KnotenZulaufRef.Hoch.Value, KnotenZulaufRef.Hoehe));
                list.Add(Gis.Base.GeometryUtils.CreateCoordinate(KnotenAblaufRef.Rechts.Value, KnotenAblaufRef.Hoch.Value, KnotenAblaufRef.Hoehe));
                Geometry = Gis.Base.GeometryUtils.CreateLineString(list.ToArray());
              }
            }
          }
        }
      }
    }
  }
}
