/*
 * Holds one result row of node, substance, timestamp and two load values in g/s, FrachtSumme and
 * Fracht, and writes it to the KnotenStoffMax table through a DbCommand. Each property setter only
 * acts when the value differs. It then marks the entity modified and raises Started, Changed and
 * Finished notifications in that order. ExecuteDbCommand picks the write path from its type
 * argument. The result path fills the five values and Id into named parameters and executes the
 * command, and the model path does nothing.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
[Serializable]
[Description("")]
[ResultOutput(@"KnotenStoffMax", false)]
public class KnotenStoffMax : DatabaseEntity
{
   /// <summary>
   /// Returns 0 for every instance.
   /// </summary>
   public override int GetHelpId()
   {
      return 0;
   }

   #region Knoten Property
   /// <summary>
   /// Backing field for Knoten; it starts as null and keeps whatever string is assigned, without
   /// trimming or length checks.
   /// </summary>
   protected string m_Knoten;

   [ResultOutput(30)]
   [Description("")]
   [EvdaniaMetaData("KnotenStoffMax_Knoten", -1, false, true, false, false, false, 30, true)]
   public string Knoten
   {
      get
      {
         return m_Knoten;
      }
      // String comparison here is by value, so reassigning the same node name is a no-op. A
      // different value calls SetModified before the field is replaced and then raises the
      // notification sequence for Knoten.
      set
      {
         bool modified = false;
         if (value != m_Knoten)
         {
            SetModified();
            m_Knoten = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("Knoten");
         }
                // The second test of modified groups Changed and Finished after the field update,
                // so Started is the only event raised before listeners can read the new value.
                if (modified)
                {
                    NotifyPropertyChanged("Knoten");
                    NotifyPropertyChangedFinished("Knoten");
                }
      }
   }
   #endregion // Knoten Property

   #region Stoff Property
   protected string m_Stoff;

   [ResultOutput(30)]
   [Description("")]
   [EvdaniaMetaData("KnotenStoffMax_Stoff", -1, false, true, false, false, false, 30, true)]
   public string Stoff
   {
      get
      {
         return m_Stoff;
      }
      set
      {
         bool modified = false;
         if (value != m_Stoff)
         {
            SetModified();
            m_Stoff = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("Stoff");
         }
                if (modified)
                {
                    NotifyPropertyChanged("Stoff");
                    NotifyPropertyChangedFinished("Stoff");
                }
      }
   }
   #endregion // Stoff Property

   #region Zeitpunkt Property
   protected System.DateTime m_Zeitpunkt;

   [ResultOutput(@"DateTime")]
   [Description("")]
   [EvdaniaMetaData("KnotenStoffMax_Zeitpunkt", -1, false, true, false, false, false, -1, true)]
   public System.DateTime Zeitpunkt
   {
      get
      {
         return m_Zeitpunkt;
      }
      set
      {
         bool modified = false;
         if (value != m_Zeitpunkt)
         {
            SetModified();
            m_Zeitpunkt = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("Zeitpunkt");
         }
                if (modified)
                {
                    NotifyPropertyChanged("Zeitpunkt");
                    NotifyPropertyChangedFinished("Zeitpunkt");
                }
      }
   }
   #endregion // Zeitpunkt Property

   #region FrachtSumme Property
   /// <summary>
   /// FrachtSumme and Fracht share the unit g/s. The two are stored and written independently, and
   /// nothing here relates one to the other.
   /// </summary>
   protected Double m_FrachtSumme;

   [ResultOutput(@"double")]
   [Description("")]
   [Unit(@"g_s", @"g/s", "")]
   [EvdaniaMetaData("KnotenStoffMax_FrachtSumme", -1, false, true, false, false, false, -1, true)]
   public Double FrachtSumme
   {
      get
      {
         return m_FrachtSumme;
      }
      // Double comparison decides whether anything happens. Example: with 2.0 stored, setting 2.0
      // raises nothing, while setting 2.5 calls SetModified and then the three notifications. NaN
      // never equals itself, so assigning NaN always counts as a change.
      set
      {
         bool modified = false;
         if (value != m_FrachtSumme)
         {
            SetModified();
            m_FrachtSumme = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("FrachtSumme");
         }
                if (modified)
                {
                    NotifyPropertyChanged("FrachtSumme");
                    NotifyPropertyChangedFinished("FrachtSumme");
                }
      }
   }
   #endregion // FrachtSumme Property

   #region Fracht Property
   protected Double m_Fracht;

   [ResultOutput(@"double")]
   [Description("")]
   [Unit(@"g_s", @"g/s", "")]
   [EvdaniaMetaData("KnotenStoffMax_Fracht", -1, false, true, false, false, false, -1, true)]
   public Double Fracht
   {
      get
      {
         return m_Fracht;
      }
      // Same change rule as FrachtSumme: an equal double is ignored, and any different value, or
      // NaN, marks the entity modified and notifies.
      set
      {
         bool modified = false;
         if (value != m_Fracht)
         {
            SetModified();
            m_Fracht = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("Fracht");
         }
                if (modified)
                {
                    NotifyPropertyChanged("Fracht");
                    NotifyPropertyChangedFinished("Fracht");
                }
      }
   }
   #endregion // Fracht Property

   #region ResultOutput-Bereich...

   protected override bool ResultOutput
   {
      get
      {
         return true;
      }
   }

   protected override string ResultTable
   {
      get
      {
         return "KnotenStoffMax";
      }
   }

   void ExecuteDbCommandResult(DbCommand command)
   {
      command.Parameters["@Knoten"].Value = Knoten;
      command.Parameters["@Stoff"].Value = Stoff;
      command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Zeitpunkt);
      command.Parameters["@FrachtSumme"].Value = FrachtSumme;
      command.Parameters["@Fracht"].Value = Fracht;
      command.Parameters["@Id"].Value = Id;
      // @Original_Id is optional on the command. If it is present it receives the current Id, the
      // same value as @Id.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
         command.Parameters["@Original_Id"].Value = Id;
      }
      // The command is executed once per call, and its affected-row count is ignored.
      command.ExecuteNonQuery();
   }
   #endregion // ResultOutput-Bereich

   #region ModelOutput-Bereich...

   protected override bool ModelOutput
   {
      get
      {
         return false;
      }
   }

   void ExecuteDbCommandStamm(DbCommand command)
   {
   }
   #endregion // ModelOutput-Bereich

   /// <summary>
   /// Only an exact match with ResultOutputAttribute leads to a database write. For every other
   /// type argument ExecuteDbCommandStamm runs, which has an empty body, so the command stays
   /// unexecuted.
   /// </summary>
   protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
   {
      if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
      {
         ExecuteDbCommandResult(command);
      }
      else
      {
         ExecuteDbCommandStamm(command);
      }
   }
}
}
