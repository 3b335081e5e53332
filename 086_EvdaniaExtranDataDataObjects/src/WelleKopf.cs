/*
 * Holds a header row with start and end timestamps, a node count, a substance count and a byte
 * array of node ids, and writes it to the WelleKopf table through a DbCommand. Setters record a
 * change only for differing values, calling SetModified and then the Started, Changed and Finished
 * notifications. ExecuteDbCommand chooses between the result write and an empty model write based
 * on its type argument. On the result path the five values and Id are bound to named parameters
 * before the command runs.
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
[ResultOutput(@"WelleKopf", false)]
public class WelleKopf : DatabaseEntity
{
   /// <summary>
   /// Every instance reports help id 0.
   /// </summary>
   public override int GetHelpId()
   {
      return 0;
   }

   #region ZeitpunktAnfang Property
   protected System.DateTime m_ZeitpunktAnfang;

   [ResultOutput(@"DateTime")]
   [Description("")]
   [EvdaniaMetaData("WelleKopf_ZeitpunktAnfang", -1, false, true, false, false, false, -1, true)]
   public System.DateTime ZeitpunktAnfang
   {
      get
      {
         return m_ZeitpunktAnfang;
      }
      // DateTime != compares only ticks, so a start time that differs solely in Kind is not
      // stored. Any other difference marks the entity modified and raises the three notifications.
      set
      {
         bool modified = false;
         if (value != m_ZeitpunktAnfang)
         {
            SetModified();
            m_ZeitpunktAnfang = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("ZeitpunktAnfang");
         }
                if (modified)
                {
                    NotifyPropertyChanged("ZeitpunktAnfang");
                    NotifyPropertyChangedFinished("ZeitpunktAnfang");
                }
      }
   }
   #endregion // ZeitpunktAnfang Property

   #region ZeitpunktEnde Property
   protected System.DateTime m_ZeitpunktEnde;

   [ResultOutput(@"DateTime")]
   [Description("")]
   [EvdaniaMetaData("WelleKopf_ZeitpunktEnde", -1, false, true, false, false, false, -1, true)]
   public System.DateTime ZeitpunktEnde
   {
      get
      {
         return m_ZeitpunktEnde;
      }
      // The end time is set independently of the start time. Nothing here requires ZeitpunktEnde
      // to be later than ZeitpunktAnfang.
      set
      {
         bool modified = false;
         if (value != m_ZeitpunktEnde)
         {
            SetModified();
            m_ZeitpunktEnde = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("ZeitpunktEnde");
         }
                if (modified)
                {
                    NotifyPropertyChanged("ZeitpunktEnde");
                    NotifyPropertyChangedFinished("ZeitpunktEnde");
                }
      }
   }
   #endregion // ZeitpunktEnde Property

   #region AnzahlKnoten Property
   protected Int32 m_AnzahlKnoten;

   [ResultOutput(@"int")]
   [Description("")]
   [EvdaniaMetaData("WelleKopf_AnzahlKnoten", -1, false, true, false, false, false, -1, true)]
   public Int32 AnzahlKnoten
   {
      get
      {
         return m_AnzahlKnoten;
      }
      // Int comparison: setting 12 over 12 does nothing, and setting 13 marks the entity modified
      // and notifies. Any Int32 value, zero or negative included, is accepted.
      set
      {
         bool modified = false;
         if (value != m_AnzahlKnoten)
         {
            SetModified();
            m_AnzahlKnoten = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("AnzahlKnoten");
         }
                if (modified)
                {
                    NotifyPropertyChanged("AnzahlKnoten");
                    NotifyPropertyChangedFinished("AnzahlKnoten");
                }
      }
   }
   #endregion // AnzahlKnoten Property

   #region AnzahlStoffe Property
   /// <summary>
   /// The substance count is stored independently. It is not derived from, or checked against, any
   /// other property of this class.
   /// </summary>
   protected Int32 m_AnzahlStoffe;

   [ResultOutput(@"int")]
   [Description("")]
   [EvdaniaMetaData("WelleKopf_AnzahlStoffe", -1, false, true, false, false, false, -1, true)]
   public Int32 AnzahlStoffe
   {
      get
      {
         return m_AnzahlStoffe;
      }
      set
      {
         bool modified = false;
         if (value != m_AnzahlStoffe)
         {
            SetModified();
            m_AnzahlStoffe = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("AnzahlStoffe");
         }
                if (modified)
                {
                    NotifyPropertyChanged("AnzahlStoffe");
                    NotifyPropertyChangedFinished("AnzahlStoffe");
                }
      }
   }
   #endregion // AnzahlStoffe Property

   #region KnotenIDs Property
   /// <summary>
   /// The array is held by reference. The getter returns this same array, so writing into its
   /// elements changes the entity without calling SetModified or raising notifications.
   /// </summary>
   protected byte[] m_KnotenIDs;

   [ResultOutput(@"byte[]")]
   [Description("")]
   [EvdaniaMetaData("WelleKopf_KnotenIDs", -1, false, true, false, false, false, -1, true)]
   public byte[] KnotenIDs
   {
      get
      {
         return m_KnotenIDs;
      }
      // For byte[], != compares references, not contents. A new array with identical bytes
      // therefore counts as a change, while reassigning the same array instance does not. Nothing
      // checks that the array length fits AnzahlKnoten.
      set
      {
         bool modified = false;
         if (value != m_KnotenIDs)
         {
            SetModified();
            m_KnotenIDs = value;
            modified = true;
         }
         if (modified)
         {
            NotifyPropertyChangedStarted("KnotenIDs");
         }
                if (modified)
                {
                    NotifyPropertyChanged("KnotenIDs");
                    NotifyPropertyChangedFinished("KnotenIDs");
                }
      }
   }
   #endregion // KnotenIDs Property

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
         return "WelleKopf";
      }
   }

   void ExecuteDbCommandResult(DbCommand command)
   {
      command.Parameters["@ZeitpunktAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, ZeitpunktAnfang);
      command.Parameters["@ZeitpunktEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, ZeitpunktEnde);
      command.Parameters["@AnzahlKnoten"].Value = AnzahlKnoten;
      command.Parameters["@AnzahlStoffe"].Value = AnzahlStoffe;
      command.Parameters["@KnotenIDs"].Value = KnotenIDs;
      command.Parameters["@Id"].Value = Id;
      // If the command defines @Original_Id, it receives the current Id, so @Id and @Original_Id
      // carry the same value.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
         command.Parameters["@Original_Id"].Value = Id;
      }
      command.ExecuteNonQuery();
   }
   #endregion // ResultOutput-Bereich

   #region ModelOutput-Bereich...

   /// <summary>
   /// No model output for this type, so ExecuteDbCommandStamm is the path that writes nothing.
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
   /// The dispatch compares exact types. ResultOutputAttribute leads to the parameter binding and
   /// execution. Every other type argument reaches the empty ExecuteDbCommandStamm, and the command
   /// is left unexecuted.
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
