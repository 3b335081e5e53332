/*
 * Holds a per-structure frequency record: number of events, number of calendar days, the structure
 * name and the event category. The setters follow the same change-detection pattern as the other
 * result entities: an unchanged value is ignored. A changed value triggers SetModified, then the
 * assignment, then three notifications. When ExecuteDbCommand is called with
 * ResultOutputAttribute, the four values and Id are written into the command's parameters and the
 * command is executed.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Class representation for database table EreignisBilanzHaeufigkeitBauwerk.
    /// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutputAttribute("EreignisBilanzHaeufigkeitBauwerk", true)]
    public class EreignisBilanzHaeufigkeitBauwerk : DatabaseEntity
    {
        /// <summary>
        /// Private backing field for Ereignisse
        /// </summary>
        protected int m_Ereignisse;

        /// <summary>
        /// Private backing field for Kalendertage
        /// </summary>
        protected int m_Kalendertage;

        /// <summary>
        /// Private backing field for Bauwerk
        /// </summary>
        protected string m_Bauwerk;

        /// <summary>
        /// Private backing field for Kategorie
        /// </summary>
        protected EBauwerkEreignis m_Kategorie;


        /// <summary>
        /// Hilfe-ID für die Kontexthilfe.
        /// </summary>
        /// <returns>help id used for context help within controls like pinnable window, edit dialog, ...</returns>
        public override int GetHelpId()
        {
            // Always returns help id 0.
            return 0;
        }

        /// <summary>
        /// Property Ereignisse
        /// </summary>
        [ResultOutputAttribute("int")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzHaeufigkeitBauwerk_Ereignisse", -1, false, true, false, false, false, -1, true)]
        public int Ereignisse
        {
            // Ereignisse is a plain int with no lower bound; negative counts are stored as given.
            get { return m_Ereignisse; }
            set
            {
                // On an equal value the setter ends without calling SetModified or raising any
                // notification.
                bool indicateChanged = false;

                if (value != m_Ereignisse)
                {
                    // SetModified is called before the field changes, so it still sees the
                    // previous count.
                    this.SetModified();
                    m_Ereignisse = value;
                    indicateChanged = true;
                }


                // The notifications run Started, Changed, Finished, after the new value is already
                // stored.
                if (indicateChanged) NotifyPropertyChangedStarted("Ereignisse");
                if (indicateChanged) NotifyPropertyChanged("Ereignisse");
                if (indicateChanged) NotifyPropertyChangedFinished("Ereignisse");
            }
        }

        /// <summary>
        /// Property Kalendertage
        /// </summary>
        [ResultOutputAttribute("int")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzHaeufigkeitBauwerk_Kalendertage", -1, false, true, false, false, false, -1, true)]
        public int Kalendertage
        {
            // Kalendertage is stored independently of Ereignisse; nothing here relates the two
            // counts.
            get { return m_Kalendertage; }
            set
            {
                bool indicateChanged = false;

                if (value != m_Kalendertage)
                {
                    this.SetModified();
                    m_Kalendertage = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Kalendertage");
                if (indicateChanged) NotifyPropertyChanged("Kalendertage");
                if (indicateChanged) NotifyPropertyChangedFinished("Kalendertage");
            }
        }

        /// <summary>
        /// Property Bauwerk
        /// </summary>
        [ResultOutputAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzHaeufigkeitBauwerk_Bauwerk", -1, false, true, false, false, false, 30, true)]
        public string Bauwerk
        {
            // Declared with the numeric argument 30 in both ResultOutputAttribute and the metadata
            // attribute, instead of a type name.
            get { return m_Bauwerk; }
            set
            {
                bool indicateChanged = false;

                // String comparison by value: an equal string in a different instance, or null
                // over null, is not a change.
                if (value != m_Bauwerk)
                {
                    this.SetModified();
                    m_Bauwerk = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Bauwerk");
                if (indicateChanged) NotifyPropertyChanged("Bauwerk");
                if (indicateChanged) NotifyPropertyChangedFinished("Bauwerk");
            }
        }

        /// <summary>
        /// Property Kategorie
        /// </summary>
        [ResultOutputAttribute("EBauwerkEreignis")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzHaeufigkeitBauwerk_Kategorie", -1, false, true, false, false, false, -1, true)]
        public EBauwerkEreignis Kategorie
        {
            get { return m_Kategorie; }
            set
            {
                bool indicateChanged = false;

                // Compared by underlying enum number, so undefined EBauwerkEreignis values pass
                // through unchanged.
                if (value != m_Kategorie)
                {
                    this.SetModified();
                    m_Kategorie = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Kategorie");
                if (indicateChanged) NotifyPropertyChanged("Kategorie");
                if (indicateChanged) NotifyPropertyChangedFinished("Kategorie");
            }
        }


        /// <summary>
        /// A fixed true, marking this entity as result output for the base class.
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Equals the table name in the class-level attribute.
        /// </summary>
        protected override string ResultTable
        {
            get { return "EreignisBilanzHaeufigkeitBauwerk"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Ereignisse"].Value = this.Ereignisse;
            command.Parameters["@Kalendertage"].Value = this.Kalendertage;
            command.Parameters["@Bauwerk"].Value = this.Bauwerk;
            command.Parameters["@Kategorie"].Value = this.Kategorie;

            // Id comes from the base entity and is the only key value written.
            command.Parameters["@Id"].Value = this.Id;
            // @Original_Id is filled only when IndexOf finds it, so commands without that
            // parameter still run.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = this.Id;

            // Executed once per call; the affected-row count is discarded.
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput
        {
            get { return false; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
            
        }


        /// <summary>
        /// Exact match on the generic type argument. Only ResultOutputAttribute binds and executes;
        /// every other type goes to ExecuteDbCommandStamm.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            
            // Stammdaten
            ExecuteDbCommandStamm(command);
        }
    }
}
