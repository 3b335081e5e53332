/*
 * Holds one row of long-term balance results for the "LangzeitBilanz" result table: floating-point
 * system figures and lengths, plus integer counts for shafts and pipe sections per numbered class,
 * under Ueberstau and Ueberflutung. Each value sits in a protected field behind a property whose
 * setter marks the entity modified and raises three change notifications, but only when the new
 * value differs from the stored one. When the base class asks for a database write keyed by
 * ResultOutputAttribute, ExecuteDbCommand copies the properties into named command parameters and
 * runs the command. Any other attribute type leads to an empty handler, so nothing is written for
 * it.
 */
using System;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using System.ComponentModel;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  /// Beschreibt die Klasse LangzeitBilanz
  /// </summary>
  [Evdania.Extran.Database.ResultOutput("LangzeitBilanz", false)]
  [Serializable()]
  [Description("")]
  public class LangzeitBilanz : DatabaseEntity
  {
    /// <summary>
    /// Read-only whole-number view of AnzahlRegenjahre, rounded up. It has no field and no setter,
    /// so it is worked out again on every read and raises no change events of its own.
    /// </summary>
    public int AnzahlRegenjahreInt{
      get {
        // Math.Ceiling rounds toward positive infinity before the cast: 12.3 gives 13, 12.0 stays
        // 12, and -2.5 gives -2. The cast runs in an unchecked context, so NaN or a value outside
        // the int range gives an unspecified int rather than an exception.
        return (int)Math.Ceiling(AnzahlRegenjahre);
      }
    }

    /// <summary>
    /// Override required by the base entity. For this class it reports a fixed help id and does not
    /// depend on any field.
    /// </summary>
    public override int GetHelpId()
    {
      // The same constant 0 is returned for every instance and in every state.
      return 0;
    }

#region Alle Variablen

    #region Database-Spalten-Abbildung
    /// <summary>
    /// Backing fields for the result columns. They start at 0 or 0.0 until a setter runs. Code in
    /// the same class writes them only through the properties, so it gets the modified flag and the
    /// notifications. A subclass that assigns these protected fields directly gets neither.
    /// </summary>
    protected double m_SystemzahlUeberstau;
    protected int m_AnzahlSchaechte0Ueberstau;
    protected int m_AnzahlSchaechte1Ueberstau;
    protected int m_AnzahlSchaechte2Ueberstau;
    protected int m_AnzahlSchaechte3Ueberstau;
    protected int m_AnzahlSchaechte4Ueberstau;
    protected int m_AnzahlSchaechte5Ueberstau;
    protected int m_AnzahlHaltungen0Ueberstau;
    protected int m_AnzahlHaltungen1Ueberstau;
    protected int m_AnzahlHaltungen2Ueberstau;
    protected int m_AnzahlHaltungen3Ueberstau;
    protected int m_AnzahlHaltungen4Ueberstau;
    protected int m_AnzahlHaltungen5Ueberstau;
    /// <summary>
    /// Backing field for MinAnzahlRegenjahre. Unlike the other fields, its property has no
    /// ResultOutput attribute, its setter never calls SetModified, and ExecuteDbCommandResult never
    /// sends it to the command. It therefore lives only in memory.
    /// </summary>
    protected int m_MinAnzahlRegenjahre;
    protected double m_SystemzahlUeberflutung;
    /// <summary>
    /// Held as double, so the stored count of rain years can be fractional. AnzahlRegenjahreInt
    /// rounds it up, but the unrounded value is what gets written to the database.
    /// </summary>
    protected double m_AnzahlRegenjahre;
    protected int m_AnzahlRegenereignisse;
    /// <summary>
    /// This field and the other *6* fields sit after the 0–5 groups, and the Ueberflutung counts
    /// are declared out of numeric order. The order has no effect on storage, because parameters
    /// are matched by name.
    /// </summary>
    protected int m_AnzahlHaltungen6Ueberstau;
    /// <summary>
    /// Length values are doubles. Like the system figures, they are compared with exact
    /// floating-point inequality in their setters.
    /// </summary>
    protected double m_LaengeOhne6Ueberstau;
    protected double m_LaengeOhne6Ueberflutung;
    protected double m_SystemzahlOhne6Ueberstau;
    protected double m_SystemzahlOhne6Ueberflutung;
    protected int m_AnzahlHaltungen4Ueberflutung;
    protected int m_AnzahlHaltungen2Ueberflutung;
    protected int m_AnzahlHaltungen0Ueberflutung;
    protected int m_AnzahlHaltungen1Ueberflutung;
    protected int m_AnzahlHaltungen3Ueberflutung;
    protected int m_AnzahlHaltungen5Ueberflutung;
    protected int m_AnzahlHaltungen6Ueberflutung;
    protected int m_AnzahlSchaechte1Ueberflutung;
    protected int m_AnzahlSchaechte2Ueberflutung;
    protected int m_AnzahlSchaechte3Ueberflutung;
    protected int m_AnzahlSchaechte0Ueberflutung;
    protected int m_AnzahlSchaechte4Ueberflutung;
    protected int m_AnzahlSchaechte5Ueberflutung;
    #endregion // Database-Spalten-Abbildung

#endregion


#region Class properties

    #region Ergebnissausgabe Eigenschaften

    /// <summary>
    /// Beschreibt die Eigenschaft SystemzahlUeberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("double")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_SystemzahlUeberstau", -1, false, true, false, false, false, -1, true)]
    public double SystemzahlUeberstau
    {
      // Shared setter pattern. If the value differs, call SetModified, store the value and set
      // pch. If pch is set, raise Started, then Changed, then Finished, all with the property's
      // own name as a string literal. If the value is unchanged, nothing at all happens.
      set
      {
        // PropertySet
        bool pch = false;
        // Exact double comparison: 0.1 + 0.2 differs from 0.3 here and counts as a change. NaN
        // never equals itself, so assigning NaN counts as a change every time, even when NaN is
        // already stored.
        if (value != m_SystemzahlUeberstau)
        {
          // SetModified runs before the field is overwritten. A base-class hook inside it would
          // therefore still read the old value through the getter.
          this.SetModified();
          m_SystemzahlUeberstau = value;
          pch = true;
        }
        // NotifyPropertyChangedStarted fires only after the field already holds the new value.
        // Listeners on "Started" see the updated value, not the previous one.
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("SystemzahlUeberstau");
        }
        if (pch == true)
        {
          // Changed is raised before Finished, and both come after Started. Anything that relies
          // on Finished as the last signal depends on this sequence staying as it is.
          this.NotifyPropertyChanged("SystemzahlUeberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("SystemzahlUeberstau");
        }
      }
      // The getter returns the stored field with no conversion, so the value sent to the database
      // is exactly the last one set.
      get
      {
        return m_SystemzahlUeberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte0Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte0Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte0Ueberstau
    {
      // Integer counterpart of the same pattern. Comparison of ints is exact, so there is no
      // rounding or NaN case.
      set
      {
        // PropertySet
        bool pch = false;
        // Example: if the field already holds 3 and 3 is assigned, the condition is false. The
        // entity stays unmodified and no events fire. Assigning 4 triggers SetModified and all
        // three notifications.
        if (value != m_AnzahlSchaechte0Ueberstau)
        {
          this.SetModified();
          m_AnzahlSchaechte0Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte0Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte0Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte0Ueberstau");
        }
      }
      get
      {
        return m_AnzahlSchaechte0Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte1Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte1Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte1Ueberstau
    {
      // Same pattern as above, for a different count. The name passed to each notification must be
      // edited together with the property name, because the string literals are not checked
      // against the property.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte1Ueberstau)
        {
          this.SetModified();
          m_AnzahlSchaechte1Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte1Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte1Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte1Ueberstau");
        }
      }
      get
      {
        return m_AnzahlSchaechte1Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte2Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte2Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte2Ueberstau
    {
      // Setter identical in form to its neighbours. There is no range check, so negative counts
      // are stored and written like any other int.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte2Ueberstau)
        {
          this.SetModified();
          m_AnzahlSchaechte2Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte2Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte2Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte2Ueberstau");
        }
      }
      get
      {
        return m_AnzahlSchaechte2Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte3Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte3Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte3Ueberstau
    {
      // Assigning the same value repeatedly, for example while re-reading a result, costs only the
      // comparison. The modified flag set by an earlier real change is not cleared here.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte3Ueberstau)
        {
          this.SetModified();
          m_AnzahlSchaechte3Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte3Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte3Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte3Ueberstau");
        }
      }
      get
      {
        return m_AnzahlSchaechte3Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte4Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte4Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte4Ueberstau
    {
      // The pch flag is set only inside the inequality branch. Both later blocks test it, so the
      // three events always come as a group or not at all.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte4Ueberstau)
        {
          this.SetModified();
          m_AnzahlSchaechte4Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte4Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte4Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte4Ueberstau");
        }
      }
      get
      {
        return m_AnzahlSchaechte4Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte5Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte5Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte5Ueberstau
    {
      // Follows the shared pattern. The field is private to this class hierarchy, so external
      // callers change it only through this setter.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte5Ueberstau)
        {
          this.SetModified();
          m_AnzahlSchaechte5Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte5Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte5Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte5Ueberstau");
        }
      }
      get
      {
        return m_AnzahlSchaechte5Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen0Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen0Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen0Ueberstau
    {
      // Pipe-section counts mirror the shaft counts one-for-one, each with its own field,
      // notification name and command parameter.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen0Ueberstau)
        {
          this.SetModified();
          m_AnzahlHaltungen0Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen0Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen0Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen0Ueberstau");
        }
      }
      get
      {
        return m_AnzahlHaltungen0Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen1Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen1Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen1Ueberstau
    {
      // Same gated setter. Nothing here ties this count to the others, so no sum or consistency
      // rule between the classes is enforced.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen1Ueberstau)
        {
          this.SetModified();
          m_AnzahlHaltungen1Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen1Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen1Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen1Ueberstau");
        }
      }
      get
      {
        return m_AnzahlHaltungen1Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen2Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen2Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen2Ueberstau
    {
      // Assigned with the same three-event sequence. Callers on other threads would race on the
      // unguarded field, because there is no locking in the setter.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen2Ueberstau)
        {
          this.SetModified();
          m_AnzahlHaltungen2Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen2Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen2Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen2Ueberstau");
        }
      }
      get
      {
        return m_AnzahlHaltungen2Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen3Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen3Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen3Ueberstau
    {
      // Standard pattern. Events carry only the property name, not the old or new value; listeners
      // read the new value through the getter.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen3Ueberstau)
        {
          this.SetModified();
          m_AnzahlHaltungen3Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen3Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen3Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen3Ueberstau");
        }
      }
      get
      {
        return m_AnzahlHaltungen3Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen4Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen4Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen4Ueberstau
    {
      // Same check-then-notify setter. Its parameter is filled from this getter in
      // ExecuteDbCommandResult.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen4Ueberstau)
        {
          this.SetModified();
          m_AnzahlHaltungen4Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen4Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen4Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen4Ueberstau");
        }
      }
      get
      {
        return m_AnzahlHaltungen4Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen5Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen5Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen5Ueberstau
    {
      // Last of the 0–5 Ueberstau pipe-section counts. The class with index 6 for sections comes
      // later, after the rain-year values.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen5Ueberstau)
        {
          this.SetModified();
          m_AnzahlHaltungen5Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen5Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen5Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen5Ueberstau");
        }
      }
      get
      {
        return m_AnzahlHaltungen5Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft MinAnzahlRegenjahre
    /// </summary>
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_MinAnzahlRegenjahre", -1, false, true, false, false, false, -1, true)]
    public int MinAnzahlRegenjahre
    {
      // Unlike every other setter here, this one does not call SetModified. A change to
      // MinAnzahlRegenjahre alone does not mark the entity dirty, although it still raises all
      // three notifications.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_MinAnzahlRegenjahre)
        {
          m_MinAnzahlRegenjahre = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("MinAnzahlRegenjahre");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("MinAnzahlRegenjahre");
          // event after change.
          this.NotifyPropertyChangedFinished("MinAnzahlRegenjahre");
        }
      }
      // Plain read of the field. This value has no database parameter in ExecuteDbCommandResult,
      // so after reloading from the table it keeps whatever value the loading code gives it.
      get
      {
        return m_MinAnzahlRegenjahre;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft SystemzahlUeberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("double")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_SystemzahlUeberflutung", -1, false, true, false, false, false, -1, true)]
    public double SystemzahlUeberflutung
    {
      // Double setter with exact comparison, like SystemzahlUeberstau. Setting -0.0 over 0.0
      // counts as no change, because the two compare equal.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_SystemzahlUeberflutung)
        {
          this.SetModified();
          m_SystemzahlUeberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("SystemzahlUeberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("SystemzahlUeberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("SystemzahlUeberflutung");
        }
      }
      get
      {
        return m_SystemzahlUeberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlRegenjahre
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("double")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlRegenjahre", -1, false, true, false, false, false, -1, true)]
    public double AnzahlRegenjahre
    {
      // Setting this raises notifications only for "AnzahlRegenjahre". Listeners bound to
      // AnzahlRegenjahreInt receive no event under that name, even though its result may change.
      set
      {
        // PropertySet
        bool pch = false;
        // Example: changing 12.3 to 12.7 counts as a change and fires events here, while
        // AnzahlRegenjahreInt stays 13 in both cases.
        if (value != m_AnzahlRegenjahre)
        {
          this.SetModified();
          m_AnzahlRegenjahre = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlRegenjahre");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlRegenjahre");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlRegenjahre");
        }
      }
      get
      {
        return m_AnzahlRegenjahre;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlRegenereignisse
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlRegenereignisse", -1, false, true, false, false, false, -1, true)]
    public int AnzahlRegenereignisse
    {
      // Integer count with the standard gated setter. Its value is independent of
      // AnzahlRegenjahre; no ratio or check between them is computed here.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlRegenereignisse)
        {
          this.SetModified();
          m_AnzahlRegenereignisse = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlRegenereignisse");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlRegenereignisse");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlRegenereignisse");
        }
      }
      get
      {
        return m_AnzahlRegenereignisse;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen6Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen6Ueberstau", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen6Ueberstau
    {
      // Count for pipe-section class 6. It is the only 6 count under Ueberstau, since the shaft
      // counts stop at 5.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen6Ueberstau)
        {
          this.SetModified();
          m_AnzahlHaltungen6Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen6Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen6Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen6Ueberstau");
        }
      }
      get
      {
        return m_AnzahlHaltungen6Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft LaengeOhne6Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("double")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_LaengeOhne6Ueberstau", -1, false, true, false, false, false, -1, true)]
    public double LaengeOhne6Ueberstau
    {
      // Length value stored as double with the shared setter. A change of any size, however small,
      // fires the full event sequence.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_LaengeOhne6Ueberstau)
        {
          this.SetModified();
          m_LaengeOhne6Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("LaengeOhne6Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("LaengeOhne6Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("LaengeOhne6Ueberstau");
        }
      }
      get
      {
        return m_LaengeOhne6Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft LaengeOhne6Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("double")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_LaengeOhne6Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public double LaengeOhne6Ueberflutung
    {
      // Same as the previous length setter, for the Ueberflutung side; each side has its own field
      // and parameter.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_LaengeOhne6Ueberflutung)
        {
          this.SetModified();
          m_LaengeOhne6Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("LaengeOhne6Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("LaengeOhne6Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("LaengeOhne6Ueberflutung");
        }
      }
      get
      {
        return m_LaengeOhne6Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft SystemzahlOhne6Ueberstau
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("double")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_SystemzahlOhne6Ueberstau", -1, false, true, false, false, false, -1, true)]
    public double SystemzahlOhne6Ueberstau
    {
      // Double system figure with the exact-inequality check. Its notification name is the literal
      // shown, and it is written to the parameter of the same name.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_SystemzahlOhne6Ueberstau)
        {
          this.SetModified();
          m_SystemzahlOhne6Ueberstau = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("SystemzahlOhne6Ueberstau");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("SystemzahlOhne6Ueberstau");
          // event after change.
          this.NotifyPropertyChangedFinished("SystemzahlOhne6Ueberstau");
        }
      }
      get
      {
        return m_SystemzahlOhne6Ueberstau;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft SystemzahlOhne6Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("double")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_SystemzahlOhne6Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public double SystemzahlOhne6Ueberflutung
    {
      // Last of the floating-point results, using the same pattern. The parameter value comes
      // straight from the field, with no rounding.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_SystemzahlOhne6Ueberflutung)
        {
          this.SetModified();
          m_SystemzahlOhne6Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("SystemzahlOhne6Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("SystemzahlOhne6Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("SystemzahlOhne6Ueberflutung");
        }
      }
      get
      {
        return m_SystemzahlOhne6Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen4Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen4Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen4Ueberflutung
    {
      // Ueberflutung pipe-section counts are declared in the order 4, 2, 0, 1, 3, 5, 6. Each
      // setter is independent, so the order in which callers assign them does not matter.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen4Ueberflutung)
        {
          this.SetModified();
          m_AnzahlHaltungen4Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen4Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen4Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen4Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlHaltungen4Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen2Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen2Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen2Ueberflutung
    {
      // Standard int setter. The name literal here must match both the property and the
      // "@AnzahlHaltungen2Ueberflutung" parameter name for the value to reach the right column.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen2Ueberflutung)
        {
          this.SetModified();
          m_AnzahlHaltungen2Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen2Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen2Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen2Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlHaltungen2Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen0Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen0Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen0Ueberflutung
    {
      // Gated setter: no SetModified and no events when the count is unchanged.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen0Ueberflutung)
        {
          this.SetModified();
          m_AnzahlHaltungen0Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen0Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen0Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen0Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlHaltungen0Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen1Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen1Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen1Ueberflutung
    {
      // Same pattern. Nothing here prevents a count from exceeding the matching Ueberstau count or
      // the reverse.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen1Ueberflutung)
        {
          this.SetModified();
          m_AnzahlHaltungen1Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen1Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen1Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen1Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlHaltungen1Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen3Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen3Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen3Ueberflutung
    {
      // Standard setter for class 3 under Ueberflutung, with exact int comparison.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen3Ueberflutung)
        {
          this.SetModified();
          m_AnzahlHaltungen3Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen3Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen3Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen3Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlHaltungen3Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen5Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen5Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen5Ueberflutung
    {
      // Follows the shared pattern. It is written to the command by name, regardless of where it
      // sits in the class.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen5Ueberflutung)
        {
          this.SetModified();
          m_AnzahlHaltungen5Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen5Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen5Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen5Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlHaltungen5Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlHaltungen6Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlHaltungen6Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlHaltungen6Ueberflutung
    {
      // Ueberflutung count for class 6, which exists for pipe sections only. There are no class-6
      // shaft fields.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlHaltungen6Ueberflutung)
        {
          this.SetModified();
          m_AnzahlHaltungen6Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlHaltungen6Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlHaltungen6Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlHaltungen6Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlHaltungen6Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte1Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte1Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte1Ueberflutung
    {
      // Ueberflutung shaft counts are declared 1, 2, 3, 0, 4, 5. As with the pipe sections, the
      // order has no effect on how they are stored.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte1Ueberflutung)
        {
          this.SetModified();
          m_AnzahlSchaechte1Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte1Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte1Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte1Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlSchaechte1Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte2Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte2Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte2Ueberflutung
    {
      // Same gated setter. Assigning the default 0 to a fresh instance is no change and raises
      // nothing.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte2Ueberflutung)
        {
          this.SetModified();
          m_AnzahlSchaechte2Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte2Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte2Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte2Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlSchaechte2Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte3Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte3Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte3Ueberflutung
    {
      // Standard int setter. The three events always fire in the fixed order Started, Changed,
      // Finished.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte3Ueberflutung)
        {
          this.SetModified();
          m_AnzahlSchaechte3Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte3Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte3Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte3Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlSchaechte3Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte0Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte0Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte0Ueberflutung
    {
      // Class-0 shaft count under Ueberflutung, declared after class 3. Its behaviour is identical
      // to the others.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte0Ueberflutung)
        {
          this.SetModified();
          m_AnzahlSchaechte0Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte0Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte0Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte0Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlSchaechte0Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte4Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte4Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte4Ueberflutung
    {
      // Follows the shared pattern with exact comparison and three notifications.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte4Ueberflutung)
        {
          this.SetModified();
          m_AnzahlSchaechte4Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte4Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte4Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte4Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlSchaechte4Ueberflutung;
      }
    }

    /// <summary>
    /// Beschreibt die Eigenschaft AnzahlSchaechte5Ueberflutung
    /// </summary>
    [Evdania.Extran.Database.ResultOutput("int")]
    [Description("")]
    [EvdaniaMetaData("LangzeitBilanz_AnzahlSchaechte5Ueberflutung", -1, false, true, false, false, false, -1, true)]
    public int AnzahlSchaechte5Ueberflutung
    {
      // Last result property. After it, each setter has a matching line in ExecuteDbCommandResult
      // except the one for MinAnzahlRegenjahre.
      set
      {
        // PropertySet
        bool pch = false;
        if (value != m_AnzahlSchaechte5Ueberflutung)
        {
          this.SetModified();
          m_AnzahlSchaechte5Ueberflutung = value;
          pch = true;
        }
        if (pch == true)
        {
          // property has changed
          this.NotifyPropertyChangedStarted("AnzahlSchaechte5Ueberflutung");
        }
        if (pch == true)
        {
          this.NotifyPropertyChanged("AnzahlSchaechte5Ueberflutung");
          // event after change.
          this.NotifyPropertyChangedFinished("AnzahlSchaechte5Ueberflutung");
        }
      }
      get
      {
        return m_AnzahlSchaechte5Ueberflutung;
      }
    }

    #endregion // Ergebnissausgabe Eigenschaften

    #endregion

#region access methods

    #region Get database information
    /// <summary>
    /// Tells the base class that this entity writes to a result table. Together with ModelOutput
    /// returning false, it selects the result-output path.
    /// </summary>
    protected override bool ResultOutput
    {
      get { return true; }
    }
    /// <summary>
    /// Table name returned as a literal. It matches the name in the class-level ResultOutput
    /// attribute, and both must change together.
    /// </summary>
    protected override string ResultTable
    {
      get { return "LangzeitBilanz"; }
    }
    /// <summary>
    /// Fills every result parameter by name from the properties and then runs the command. The
    /// command's SQL and parameter set must already be prepared by the caller.
    /// </summary>
    private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
    {
      // Parameters are looked up by name without a presence check. The command must define every
      // name used below, or the lookup fails before anything executes.
      command.Parameters["@SystemzahlUeberstau"].Value =  SystemzahlUeberstau;
      command.Parameters["@AnzahlSchaechte0Ueberstau"].Value =  AnzahlSchaechte0Ueberstau;
      command.Parameters["@AnzahlSchaechte1Ueberstau"].Value =  AnzahlSchaechte1Ueberstau;
      command.Parameters["@AnzahlSchaechte2Ueberstau"].Value =  AnzahlSchaechte2Ueberstau;
      command.Parameters["@AnzahlSchaechte3Ueberstau"].Value =  AnzahlSchaechte3Ueberstau;
      command.Parameters["@AnzahlSchaechte4Ueberstau"].Value =  AnzahlSchaechte4Ueberstau;
      command.Parameters["@AnzahlSchaechte5Ueberstau"].Value =  AnzahlSchaechte5Ueberstau;
      command.Parameters["@AnzahlHaltungen0Ueberstau"].Value =  AnzahlHaltungen0Ueberstau;
      command.Parameters["@AnzahlHaltungen1Ueberstau"].Value =  AnzahlHaltungen1Ueberstau;
      command.Parameters["@AnzahlHaltungen2Ueberstau"].Value =  AnzahlHaltungen2Ueberstau;
      command.Parameters["@AnzahlHaltungen3Ueberstau"].Value =  AnzahlHaltungen3Ueberstau;
      command.Parameters["@AnzahlHaltungen4Ueberstau"].Value =  AnzahlHaltungen4Ueberstau;
      command.Parameters["@AnzahlHaltungen5Ueberstau"].Value =  AnzahlHaltungen5Ueberstau;
      command.Parameters["@SystemzahlUeberflutung"].Value =  SystemzahlUeberflutung;
      // The raw double is sent here, not the rounded AnzahlRegenjahreInt. For example, 12.3 is
      // stored as 12.3.
      command.Parameters["@AnzahlRegenjahre"].Value =  AnzahlRegenjahre;
      command.Parameters["@AnzahlRegenereignisse"].Value =  AnzahlRegenereignisse;
      command.Parameters["@AnzahlHaltungen6Ueberstau"].Value =  AnzahlHaltungen6Ueberstau;
      command.Parameters["@LaengeOhne6Ueberstau"].Value =  LaengeOhne6Ueberstau;
      command.Parameters["@LaengeOhne6Ueberflutung"].Value =  LaengeOhne6Ueberflutung;
      command.Parameters["@SystemzahlOhne6Ueberstau"].Value =  SystemzahlOhne6Ueberstau;
      command.Parameters["@SystemzahlOhne6Ueberflutung"].Value =  SystemzahlOhne6Ueberflutung;
      command.Parameters["@AnzahlHaltungen4Ueberflutung"].Value =  AnzahlHaltungen4Ueberflutung;
      command.Parameters["@AnzahlHaltungen2Ueberflutung"].Value =  AnzahlHaltungen2Ueberflutung;
      command.Parameters["@AnzahlHaltungen0Ueberflutung"].Value =  AnzahlHaltungen0Ueberflutung;
      command.Parameters["@AnzahlHaltungen1Ueberflutung"].Value =  AnzahlHaltungen1Ueberflutung;
      command.Parameters["@AnzahlHaltungen3Ueberflutung"].Value =  AnzahlHaltungen3Ueberflutung;
      command.Parameters["@AnzahlHaltungen5Ueberflutung"].Value =  AnzahlHaltungen5Ueberflutung;
      command.Parameters["@AnzahlHaltungen6Ueberflutung"].Value =  AnzahlHaltungen6Ueberflutung;
      command.Parameters["@AnzahlSchaechte1Ueberflutung"].Value =  AnzahlSchaechte1Ueberflutung;
      command.Parameters["@AnzahlSchaechte2Ueberflutung"].Value =  AnzahlSchaechte2Ueberflutung;
      command.Parameters["@AnzahlSchaechte3Ueberflutung"].Value =  AnzahlSchaechte3Ueberflutung;
      command.Parameters["@AnzahlSchaechte0Ueberflutung"].Value =  AnzahlSchaechte0Ueberflutung;
      command.Parameters["@AnzahlSchaechte4Ueberflutung"].Value =  AnzahlSchaechte4Ueberflutung;
      command.Parameters["@AnzahlSchaechte5Ueberflutung"].Value =  AnzahlSchaechte5Ueberflutung;
      // Id comes from the base entity and identifies the row for this write.
      command.Parameters["@Id"].Value = Id;
      // @Original_Id is optional. It is filled only when the command defines it, so the same
      // method serves commands with and without that parameter.
      if( command.Parameters.IndexOf("@Original_Id") >= 0 )
      {
        // Set to the current Id, so commands that use @Original_Id to find the row target the same
        // row that @Id names.
        command.Parameters["@Original_Id"].Value = Id;
      }
      // Runs the command once. Its affected-row count is discarded, so a write that touches no row
      // is not detected here.
      command.ExecuteNonQuery();
    }
    /// <summary>
    /// Reports that this entity has no model-data output, only result output.
    /// </summary>
    protected override bool ModelOutput
    {
      get { return false; }
    }

    /// <summary>
    /// Empty handler: any write routed here does nothing and never touches the command.
    /// </summary>
    private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
    {}
    /// <summary>
    /// Chooses the write path from the generic type argument alone. The command is passed through
    /// unchanged.
    /// </summary>
    protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
    {
      // This is an exact type match. Only ResultOutputAttribute itself selects the result path;
      // any other type, including a subclass of it, falls through.
      if(typeof(DBAttributeTyp) == typeof(Extran.Database.ResultOutputAttribute))
      {
        ExecuteDbCommandResult(command);
        // The early return keeps the empty handler from also running after a result write.
        return;
      }
      // Reached for every other attribute type. Because the handler is empty, the command is
      // neither filled nor executed.
      ExecuteDbCommandStamm(command);
    }
    #endregion // Get database information
 #endregion
  }
}
