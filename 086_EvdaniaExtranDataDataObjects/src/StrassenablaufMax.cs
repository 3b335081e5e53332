/*
 * Holds maximum values for one Strassenablauf: two optional volumes in cubic metres and the
 * Strassenablauf name, written through a prepared database command. Unlike the other result rows
 * shown, the two volumes are nullable. A missing value therefore stays distinct from zero both in
 * the setters and when binding parameters, where null becomes DBNull.Value. Setters mark the
 * entity modified and notify only on change. ExecuteDbCommand binds and executes only for
 * ResultOutputAttribute.
 */
using System;

using System.ComponentModel;

using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Erstellt von: Dataobjektgenerator.exe Dataobjektgenerator Class 
    /// Erstellt am: 09.11.2023 12:31:28
    /// Tabellenbezeichnung: StrassenablaufMax - Ergebnistabelle
    /// </summary>
    [Description("Maximalwerte für einen Straßenablauf")]
    [ResultOutput("StrassenablaufMax", true)]
    [Serializable()]
    public class StrassenablaufMax: DatabaseEntity
    {
        #region Attribute

        /// <summary>
        /// Nullable, so a new instance starts with no value rather than 0.
        /// </summary>
        protected double? m_RisoBilanzInDirekt;

        protected double? m_RisoBilanzOutDirekt;

        /// <summary>
        /// Name of the Strassenablauf; null on a new instance and bound as DBNull.Value while null.
        /// </summary>
        protected string m_Strassenablauf;

        public override int GetHelpId()
        {
            return 0;
        }

        #endregion

        #region Defaults

          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: 
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("StrassenablaufMax_RisoBilanzInDirekt", -1, true, true, false, false, false, -1, true)]
        public double? RisoBilanzInDirekt
        {
            get
            {
                return m_RisoBilanzInDirekt;
            }
            set
            {
                bool NotifyHappend = false;
                // The lifted != treats null as equal only to null: null over null is no change,
                // while 0.0 over null is a change, so the entity is marked modified and notifies.
                if (value != m_RisoBilanzInDirekt)
                {
                    SetModified();
                    m_RisoBilanzInDirekt = value; 
                    NotifyHappend = true;
                }

                // Notifications follow the assignment, so handlers read the new value, including
                // null.
                if (NotifyHappend)
                    NotifyPropertyChangedStarted("RisoBilanzInDirekt");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("RisoBilanzInDirekt");
                    NotifyPropertyChangedFinished("RisoBilanzInDirekt");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: 
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("StrassenablaufMax_RisoBilanzOutDirekt", -1, true, true, false, false, false, -1, true)]
        public double? RisoBilanzOutDirekt
        {
            get
            {
                return m_RisoBilanzOutDirekt;
            }
            set
            {
                bool NotifyHappend = false;
                // Same rule as RisoBilanzInDirekt: 3.5 over 3.5 does nothing, and null over 3.5
                // counts as a change.
                if (value != m_RisoBilanzOutDirekt)
                {
                    SetModified();
                    m_RisoBilanzOutDirekt = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("RisoBilanzOutDirekt");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("RisoBilanzOutDirekt");
                    NotifyPropertyChangedFinished("RisoBilanzOutDirekt");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: 
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput(30)]
        [Description("")]
        [EvdaniaMetaData("StrassenablaufMax_Strassenablauf", -1, false, true, false, false, false, 30, true)]
        public string Strassenablauf
        {
            get
            {
                return m_Strassenablauf;
            }
            set
            {
                bool NotifyHappend = false;
                // Equal string contents count as no change, even if the instances differ.
                if (value != m_Strassenablauf)
                {
                    SetModified();
                    m_Strassenablauf = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("Strassenablauf");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("Strassenablauf");
                    NotifyPropertyChangedFinished("Strassenablauf");
                }

           }
        }



        #endregion

        #region DatabaseEntity implementation
                protected override bool ResultOutput { get { return true; } }
                protected override string ResultTable { get { return "StrassenablaufMax"; } }
                void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
                {

                    // A missing nullable value is passed as database null, so the column has to
                    // accept a missing value.
                    command.Parameters["@RisoBilanzInDirekt"].Value = (object)this.RisoBilanzInDirekt ?? DBNull.Value;


                    // Boxing a null double? gives a null reference, which ?? replaces with
                    // DBNull.Value; for example, null binds DBNull.Value and 12.5 binds a boxed
                    // 12.5.
                    command.Parameters["@RisoBilanzOutDirekt"].Value = (object)this.RisoBilanzOutDirekt ?? DBNull.Value;


                    // A null name is also bound as DBNull.Value, so an empty string and a missing
                    // name stay different in the row.
                    command.Parameters["@Strassenablauf"].Value = (object)this.Strassenablauf ?? DBNull.Value;


                    command.Parameters["@Id"].Value = this.Id;
                    // Only commands that define @Original_Id receive it, with the same value as
                    // @Id.
                    if (command.Parameters.IndexOf("@Original_Id") >= 0)
                        command.Parameters["@Original_Id"].Value = this.Id;
                    // Executes once; the returned row count is ignored.
                    command.ExecuteNonQuery();
                }

                protected override bool ModelOutput { get { return false; } }
                /// <summary>
                /// Does nothing, so the command is neither filled nor run for other type arguments.
                /// </summary>
                void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
                {
                }

        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Exact type comparison: subclasses of ResultOutputAttribute take the empty branch.
            if (typeof( DBAttributeTyp ) == typeof( ResultOutputAttribute ))
                 ExecuteDbCommandResult(command);
             else
                 ExecuteDbCommandStamm(command);
        }
        #endregion
    }
}
