/*
 * Holds one result row, made of a string Kante, a string Stoff, a timestamp and a Konzentration in
 * g/cbm, and writes it to the KanteStoffLaufend table through a DbCommand. Each setter records a
 * change only when the new value differs. It then calls SetModified and raises the three
 * notification steps in a fixed order. The base DatabaseEntity decides when ExecuteDbCommand runs,
 * and this type only routes that call by its type argument. With ResultOutputAttribute it copies
 * the four values and Id into named parameters and executes the command; with any other type
 * argument nothing is written.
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
[ResultOutput(@"KanteStoffLaufend", false)]
public class KanteStoffLaufend : DatabaseEntity
{
   /// <summary>
   /// Always returns 0, the same help id for every instance of this type.
   /// </summary>
   public override int GetHelpId()
   {
      return 0;
   }

   #region Kante Property
   /// <summary>
   /// Backing field for Kante; it is null until a value is assigned.
   /// </summary>
   protected string m_Kante;

   [ResultOutput(30)]
   [Description("")]
   [EvdaniaMetaData("KanteStoffLaufend_Kante", -1, false, true, false, false, false, 30, true)]
   public string Kante
   {
      get
      {
         return m_Kante;
      }
      // String != compares contents, so assigning an equal string, or null over null, leaves the
      // entity untouched and raises nothing. On a real change SetModified is called before the
      // field is overwritten, and Started comes before Changed and Finished.
      set
      {
         bool modified = false;
         if (value != m_Kante)
         {
            SetModified();
            m_Kante = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("Kante");
         }
                // Changed and Finished fire as a pair only after the field already holds the new
                // value, so handlers reading Kante see the update.
                if (modified)
                {
                    NotifyPropertyChanged("Kante");
                    NotifyPropertyChangedFinished("Kante");
                }
      }
   }
   #endregion // Kante Property

   #region Stoff Property
   protected string m_Stoff;

   [ResultOutput(30)]
   [Description("")]
   [EvdaniaMetaData("KanteStoffLaufend_Stoff", -1, false, true, false, false, false, 30, true)]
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
   [EvdaniaMetaData("KanteStoffLaufend_Zeitpunkt", -1, false, true, false, false, false, -1, true)]
   public System.DateTime Zeitpunkt
   {
      get
      {
         return m_Zeitpunkt;
      }
      // DateTime != compares ticks only, so a value that differs from the stored one only in Kind
      // counts as equal and raises no events.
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

   #region Konzentration Property
   protected Double m_Konzentration;

   [ResultOutput(@"double")]
   [Description("")]
   [Unit(@"g_cbm", @"g/cbm", "")]
   [EvdaniaMetaData("KanteStoffLaufend_Konzentration", -1, false, true, false, false, false, -1, true)]
   public Double Konzentration
   {
      get
      {
         return m_Konzentration;
      }
      // Double != is true whenever either side is NaN, so assigning NaN is treated as a change
      // every time, even over a stored NaN. Example: with 0.0 stored, setting -0.0 changes nothing
      // because the two compare equal, while setting 1.5 calls SetModified and raises all three
      // notifications.
      set
      {
         bool modified = false;
         if (value != m_Konzentration)
         {
            SetModified();
            m_Konzentration = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("Konzentration");
         }
                if (modified)
                {
                    NotifyPropertyChanged("Konzentration");
                    NotifyPropertyChangedFinished("Konzentration");
                }
      }
   }
   #endregion // Konzentration Property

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
         return "KanteStoffLaufend";
      }
   }

   void ExecuteDbCommandResult(DbCommand command)
   {
      command.Parameters["@Kante"].Value = Kante;
      command.Parameters["@Stoff"].Value = Stoff;
      command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Zeitpunkt);
      command.Parameters["@Konzentration"].Value = Konzentration;
      command.Parameters["@Id"].Value = Id;
      // When the command also carries @Original_Id, it gets the same Id as @Id, so both keys hold
      // one value.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
         command.Parameters["@Original_Id"].Value = Id;
      }
      command.ExecuteNonQuery();
   }
   #endregion // ResultOutput-Bereich

   #region ModelOutput-Bereich...

   /// <summary>
   /// With ResultOutput true and ModelOutput false, only the result path of ExecuteDbCommand stores
   /// data for this type.
   /// </summary>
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
   /// The test is an exact type match. Only ResultOutputAttribute itself reaches the result write.
   /// Any other type argument, a subclass included, goes to the empty ExecuteDbCommandStamm, so the
   /// command is never executed on that path.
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
