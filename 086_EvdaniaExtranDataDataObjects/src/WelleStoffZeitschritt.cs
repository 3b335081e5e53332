/*
 * Holds one row of a substance name, a timestamp and a byte array tagged with kg/s, and writes it
 * to the WelleStoffZeitschritt table through a DbCommand. Setters act only on a differing value,
 * calling SetModified first and then the three notification steps. ExecuteDbCommand forwards
 * ResultOutputAttribute calls to the parameter-filling write and every other type argument to an
 * empty method.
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
[ResultOutput(@"WelleStoffZeitschritt", false)]
public class WelleStoffZeitschritt : DatabaseEntity
{
   /// <summary>
   /// Fixed help id of 0.
   /// </summary>
   public override int GetHelpId()
   {
      return 0;
   }

   #region Stoff Property
   protected string m_Stoff;

   /// <summary>
   /// Unlike the length-tagged string columns, Stoff is tagged with the output type string; the
   /// setter itself places no limit on length.
   /// </summary>
   [ResultOutput(@"string")]
   [Description("")]
   [EvdaniaMetaData("WelleStoffZeitschritt_Stoff", -1, false, true, false, false, false, -1, true)]
   public string Stoff
   {
      get
      {
         return m_Stoff;
      }
      // Strings compare by content, so assigning an equal name or null over null raises no events
      // and leaves the modified state as it was.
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
   [EvdaniaMetaData("WelleStoffZeitschritt_Zeitpunkt", -1, false, true, false, false, false, -1, true)]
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

   #region Frachtrate Property
   /// <summary>
   /// The array is stored and returned by reference. Changing its elements after assignment alters
   /// the entity without SetModified being called.
   /// </summary>
   protected byte[] m_Frachtrate;

   [ResultOutput(@"byte[]")]
   [Description("")]
   [Unit(@"kg_s", @"kg/s", "")]
   [EvdaniaMetaData("WelleStoffZeitschritt_Frachtrate", -1, false, true, false, false, false, -1, true)]
   public byte[] Frachtrate
   {
      get
      {
         return m_Frachtrate;
      }
      // The byte[] comparison uses references: a fresh array with the same bytes counts as a
      // change, and the same instance does not.
      set
      {
         bool modified = false;
         if (value != m_Frachtrate)
         {
            SetModified();
            m_Frachtrate = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("Frachtrate");
         }
                if (modified)
                {
                    NotifyPropertyChanged("Frachtrate");
                    NotifyPropertyChangedFinished("Frachtrate");
                }
      }
   }
   #endregion // Frachtrate Property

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
         return "WelleStoffZeitschritt";
      }
   }

   void ExecuteDbCommandResult(DbCommand command)
   {
      command.Parameters["@Stoff"].Value = Stoff;
      command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Zeitpunkt);
      command.Parameters["@Frachtrate"].Value = Frachtrate;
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
   /// An exact type test sends ResultOutputAttribute calls to the result write. Any other type
   /// argument runs the empty ExecuteDbCommandStamm, which executes nothing.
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
