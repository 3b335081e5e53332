/*
 * Holds one time step, a timestamp plus a byte array tagged with cbm/s, and writes it to the
 * WelleZeitschritt table through a DbCommand. Setters record a change only for a differing value
 * and then raise Started, Changed and Finished notifications. ExecuteDbCommand runs the result
 * write for ResultOutputAttribute and an empty method otherwise.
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
[ResultOutput(@"WelleZeitschritt", false)]
public class WelleZeitschritt : DatabaseEntity
{
   /// <summary>
   /// Returns help id 0 regardless of state.
   /// </summary>
   public override int GetHelpId()
   {
      return 0;
   }

   #region Zeitpunkt Property
   protected System.DateTime m_Zeitpunkt;

   [ResultOutput(@"DateTime")]
   [Description("")]
   [EvdaniaMetaData("WelleZeitschritt_Zeitpunkt", -1, false, true, false, false, false, -1, true)]
   public System.DateTime Zeitpunkt
   {
      get
      {
         return m_Zeitpunkt;
      }
      // Only a tick difference counts, because DateTime != ignores Kind. A real change calls
      // SetModified before the field is replaced.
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

   #region Array Property
   /// <summary>
   /// Inside this class the simple name Array resolves to this property, so the System.Array type
   /// would need its qualified name here.
   /// </summary>
   protected byte[] m_Array;

   [ResultOutput(@"byte[]")]
   [Description("Enthält alle Zuflusswerte für diesen Zeitschritt als Feld")]
   [Unit(@"cbm_s", @"cbm/s", "")]
   [EvdaniaMetaData("WelleZeitschritt_Array", -1, false, true, false, false, false, -1, true)]
   public byte[] Array
   {
      get
      {
         return m_Array;
      }
      // References are compared, not contents. Assigning a new array with the same bytes marks the
      // entity modified, and editing the stored array in place does not.
      set
      {
         bool modified = false;
         if (value != m_Array)
         {
            SetModified();
            m_Array = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("Array");
         }
                if (modified)
                {
                    NotifyPropertyChanged("Array");
                    NotifyPropertyChangedFinished("Array");
                }
      }
   }
   #endregion // Array Property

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
         return "WelleZeitschritt";
      }
   }

   void ExecuteDbCommandResult(DbCommand command)
   {
      command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Zeitpunkt);
      command.Parameters["@Array"].Value = Array;
      command.Parameters["@Id"].Value = Id;
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
         command.Parameters["@Original_Id"].Value = Id;
      }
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
   /// Exact type match: only ResultOutputAttribute leads to a write. For any other type argument
   /// the command is handed to the empty ExecuteDbCommandStamm and is never executed.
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
