/*
 * Holds one result row with Entlastungsvolumen in cubic metres and Bauwerk, and fills a prepared
 * database command from it. Setters mark the entity modified and raise started, changed and
 * finished notifications only on a real change. ExecuteDbCommand runs the command only when called
 * with ResultOutputAttribute, after binding Entlastungsvolumen, Bauwerk and Id, and otherwise does
 * nothing.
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
    /// Tabellenbezeichnung: EntlastungVolumen - Ergebnistabelle
    /// </summary>
    [Description("")]
    [ResultOutput("EntlastungVolumen", true)]
    [Serializable()]
    public class EntlastungVolumen: DatabaseEntity
    {
        #region Attribute

        /// <summary>
        /// Volume in cubic metres per the Unit attribute; it is 0 on a new instance.
        /// </summary>
        protected double m_Entlastungsvolumen;

        protected double m_EntlastungsvolumenOld;

        protected string m_Bauwerk;

        protected string m_BauwerkOld;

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
        [DBModel("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("EntlastungVolumen_Entlastungsvolumen", -1, false, true, false, false, false, -1, false)]
        public double Entlastungsvolumen
        {
            get
            {
                return m_Entlastungsvolumen;
            }
            set
            {
                bool NotifyHappend = false;
                // Compares by value: setting 250.0 over 250.0 does nothing, while 250.0 over 0
                // calls SetModified, stores 250.0 and raises all three notifications in order.
                if (value != m_Entlastungsvolumen)
                {
                    SetModified();
                    m_Entlastungsvolumen = value; 
                    NotifyHappend = true;
                }

                // Started is raised only after the field already holds the new value.
                if (NotifyHappend)
                    NotifyPropertyChangedStarted("Entlastungsvolumen");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("Entlastungsvolumen");
                    NotifyPropertyChangedFinished("Entlastungsvolumen");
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
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("EntlastungVolumen_Bauwerk", -1, false, true, false, false, false, -1, true)]
        public string Bauwerk
        {
            get
            {
                return m_Bauwerk;
            }
            set
            {
                bool NotifyHappend = false;
                // Null and null compare equal, so clearing an already null Bauwerk is not a
                // change.
                if (value != m_Bauwerk)
                {
                    SetModified();
                    m_Bauwerk = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("Bauwerk");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("Bauwerk");
                    NotifyPropertyChangedFinished("Bauwerk");
                }

           }
        }



        #endregion

        #region DatabaseEntity implementation
                protected override bool ResultOutput { get { return true; } }
                protected override string ResultTable { get { return "EntlastungVolumen"; } }
                void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
                {

                    // Each parameter is looked up by name, so the command must have been built
                    // with exactly these names.
                    command.Parameters["@Entlastungsvolumen"].Value = this.Entlastungsvolumen;


                    // Bauwerk is assigned without conversion, so a null string goes into the
                    // parameter as null.
                    command.Parameters["@Bauwerk"].Value = this.Bauwerk;


                    command.Parameters["@Id"].Value = this.Id;
                    // The optional @Original_Id gets the same Id when present and is skipped when
                    // IndexOf returns -1.
                    if (command.Parameters.IndexOf("@Original_Id") >= 0)
                        command.Parameters["@Original_Id"].Value = this.Id;
                    // Executes once per call; the return value is not used.
                    command.ExecuteNonQuery();
                }

                protected override bool ModelOutput { get { return false; } }
                /// <summary>
                /// Empty body: for a non-result type argument no parameters are bound and nothing
                /// is executed.
                /// </summary>
                void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
                {
                }

        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Only the exact type ResultOutputAttribute selects the writing path.
            if (typeof( DBAttributeTyp ) == typeof( ResultOutputAttribute ))
                 ExecuteDbCommandResult(command);
             else
                 ExecuteDbCommandStamm(command);
        }
        #endregion
    }
}
