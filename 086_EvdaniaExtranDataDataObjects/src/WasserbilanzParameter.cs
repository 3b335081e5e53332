/*
 * Holds one water-balance result record for a named area. It carries outflow, infiltration,
 * evaporation, other losses, gross rain, residual volume and snow values (mostly in mm), plus area
 * in hectares, runoff coefficient, area type and start volume. Each setter acts only on a real
 * change, calling SetModified (except for AbflussVolumenHa), storing the value and raising three
 * notifications. ExecuteDbCommand with ResultOutputAttribute binds thirteen properties and Id to
 * the command and executes it. AbflussVolumenHa has no ResultOutputAttribute and is not among the
 * bound parameters.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Class representation for database table WasserbilanzParameter.
    /// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutputAttribute("WasserbilanzParameter", true)]
    public class WasserbilanzParameter : DatabaseEntity
    {
        /// <summary>
        /// Private backing field for Name
        /// </summary>
        protected string m_Name;

        /// <summary>
        /// Private backing field for Abfluss
        /// </summary>
        protected double m_Abfluss;

        /// <summary>
        /// Private backing field for Versickerung
        /// </summary>
        protected double m_Versickerung;

        /// <summary>
        /// Private backing field for Verdunstung
        /// </summary>
        protected double m_Verdunstung;

        /// <summary>
        /// Private backing field for SonstigeVerluste
        /// </summary>
        protected double m_SonstigeVerluste;

        /// <summary>
        /// Private backing field for Abflussbeiwert
        /// </summary>
        protected double m_Abflussbeiwert;

        /// <summary>
        /// Private backing field for Flaeche
        /// </summary>
        protected double m_Flaeche;

        /// <summary>
        /// Private backing field for RegenBrutto
        /// </summary>
        protected double m_RegenBrutto;

        /// <summary>
        /// Private backing field for Restvolumen
        /// </summary>
        protected double m_Restvolumen;

        /// <summary>
        /// Private backing field for Flaechenart
        /// </summary>
        protected ETypFlaechenArt m_Flaechenart;

        /// <summary>
        /// Private backing field for AbflussVolumenHa
        /// </summary>
        protected double m_AbflussVolumenHa;

        /// <summary>
        /// Private backing field for SchneeRest
        /// </summary>
        protected double m_SchneeRest;

        /// <summary>
        /// Private backing field for SchneeEntfernt
        /// </summary>
        protected double m_SchneeEntfernt;

        /// <summary>
        /// Private backing field for StartVolumen
        /// </summary>
        protected double m_StartVolumen;


        /// <summary>
        /// Hilfe-ID für die Kontexthilfe.
        /// </summary>
        /// <returns>help id used for context help within controls like pinnable window, edit dialog, ...</returns>
        public override int GetHelpId()
        {
            // Returns help id 0 for every instance.
            return 0;
        }

        /// <summary>
        /// Property Name
        /// </summary>
        [ResultOutputAttribute("string")]
        [Description("")]
        [EvdaniaMetaData("WasserbilanzParameter_Name", -1, false, true, false, false, false, -1, true)]
        public string Name
        {
            // Name carries ResultOutputAttribute with the type name "string" and no length
            // argument.
            get { return m_Name; }
            set
            {
                bool indicateChanged = false;

                // String != compares by value, so an equal string, or null over null, leaves the
                // entity unchanged and silent.
                if (value != m_Name)
                {
                    // Called before the assignment, so SetModified still sees the old name.
                    this.SetModified();
                    m_Name = value;
                    indicateChanged = true;
                }


                // Order is fixed: Started, then Changed, then Finished, all after the field holds
                // the new value.
                if (indicateChanged) NotifyPropertyChangedStarted("Name");
                if (indicateChanged) NotifyPropertyChanged("Name");
                if (indicateChanged) NotifyPropertyChangedFinished("Name");
            }
        }

        /// <summary>
        /// Property Abfluss
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Abfluss ins Kanalnetz")]
        [Unit("mm", "mm", "")]
        [EvdaniaMetaData("WasserbilanzParameter_Abfluss", -1, false, true, false, false, false, -1, true)]
        public double Abfluss
        {
            // Abfluss, Versickerung, Verdunstung and SonstigeVerluste are each declared in mm; the
            // setters neither convert nor check them against each other.
            get { return m_Abfluss; }
            set
            {
                bool indicateChanged = false;

                // As a double comparison, NaN differs from itself, so assigning NaN always counts
                // as a change and notifies again.
                if (value != m_Abfluss)
                {
                    this.SetModified();
                    m_Abfluss = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Abfluss");
                if (indicateChanged) NotifyPropertyChanged("Abfluss");
                if (indicateChanged) NotifyPropertyChangedFinished("Abfluss");
            }
        }

        /// <summary>
        /// Property Versickerung
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Versickerung der Flächen")]
        [Unit("mm", "mm", "")]
        [EvdaniaMetaData("WasserbilanzParameter_Versickerung", -1, false, true, false, false, false, -1, true)]
        public double Versickerung
        {
            // Stored independently; no sum with Abfluss or Verdunstung is formed here.
            get { return m_Versickerung; }
            set
            {
                bool indicateChanged = false;

                if (value != m_Versickerung)
                {
                    this.SetModified();
                    m_Versickerung = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Versickerung");
                if (indicateChanged) NotifyPropertyChanged("Versickerung");
                if (indicateChanged) NotifyPropertyChangedFinished("Versickerung");
            }
        }

        /// <summary>
        /// Property Verdunstung
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Verdunstung der Flächen")]
        [Unit("mm", "mm", "")]
        [EvdaniaMetaData("WasserbilanzParameter_Verdunstung", -1, false, true, false, false, false, -1, true)]
        public double Verdunstung
        {
            get { return m_Verdunstung; }
            set
            {
                bool indicateChanged = false;

                if (value != m_Verdunstung)
                {
                    this.SetModified();
                    m_Verdunstung = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Verdunstung");
                if (indicateChanged) NotifyPropertyChanged("Verdunstung");
                if (indicateChanged) NotifyPropertyChangedFinished("Verdunstung");
            }
        }

        /// <summary>
        /// Property SonstigeVerluste
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("mm", "mm", "")]
        [EvdaniaMetaData("WasserbilanzParameter_SonstigeVerluste", -1, false, true, false, false, false, -1, true)]
        public double SonstigeVerluste
        {
            // Has a Unit attribute in mm but an empty Description, unlike the three loss values
            // before it.
            get { return m_SonstigeVerluste; }
            set
            {
                bool indicateChanged = false;

                if (value != m_SonstigeVerluste)
                {
                    this.SetModified();
                    m_SonstigeVerluste = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("SonstigeVerluste");
                if (indicateChanged) NotifyPropertyChanged("SonstigeVerluste");
                if (indicateChanged) NotifyPropertyChangedFinished("SonstigeVerluste");
            }
        }

        /// <summary>
        /// Property Abflussbeiwert
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("WasserbilanzParameter_Abflussbeiwert", -1, false, true, false, false, false, -1, true)]
        public double Abflussbeiwert
        {
            // Abflussbeiwert has no Unit attribute. The setter accepts any double without a range
            // check.
            get { return m_Abflussbeiwert; }
            set
            {
                bool indicateChanged = false;

                if (value != m_Abflussbeiwert)
                {
                    this.SetModified();
                    m_Abflussbeiwert = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Abflussbeiwert");
                if (indicateChanged) NotifyPropertyChanged("Abflussbeiwert");
                if (indicateChanged) NotifyPropertyChangedFinished("Abflussbeiwert");
            }
        }

        /// <summary>
        /// Property Flaeche
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("ha", "ha", "Hektar")]
        [EvdaniaMetaData("WasserbilanzParameter_Flaeche", -1, false, true, false, false, false, -1, true)]
        public double Flaeche
        {
            // Flaeche is declared in hectares (ha), the only area unit among these properties.
            get { return m_Flaeche; }
            set
            {
                bool indicateChanged = false;

                if (value != m_Flaeche)
                {
                    this.SetModified();
                    m_Flaeche = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Flaeche");
                if (indicateChanged) NotifyPropertyChanged("Flaeche");
                if (indicateChanged) NotifyPropertyChangedFinished("Flaeche");
            }
        }

        /// <summary>
        /// Property RegenBrutto
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("mm", "mm", "")]
        [EvdaniaMetaData("WasserbilanzParameter_RegenBrutto", -1, false, false, false, false, false, -1, true)]
        public double RegenBrutto
        {
            // RegenBrutto's metadata has false in the fourth flag where most other properties have
            // true. It is still marked modified and written like the others.
            get { return m_RegenBrutto; }
            set
            {
                bool indicateChanged = false;

                if (value != m_RegenBrutto)
                {
                    this.SetModified();
                    m_RegenBrutto = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("RegenBrutto");
                if (indicateChanged) NotifyPropertyChanged("RegenBrutto");
                if (indicateChanged) NotifyPropertyChangedFinished("RegenBrutto");
            }
        }

        /// <summary>
        /// Property Restvolumen
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("mm", "mm", "")]
        [EvdaniaMetaData("WasserbilanzParameter_Restvolumen", -1, false, true, false, false, false, -1, true)]
        public double Restvolumen
        {
            // Restvolumen is given in mm, while StartVolumen below has no Unit attribute.
            get { return m_Restvolumen; }
            set
            {
                bool indicateChanged = false;

                if (value != m_Restvolumen)
                {
                    this.SetModified();
                    m_Restvolumen = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Restvolumen");
                if (indicateChanged) NotifyPropertyChanged("Restvolumen");
                if (indicateChanged) NotifyPropertyChangedFinished("Restvolumen");
            }
        }

        /// <summary>
        /// Property Flaechenart
        /// </summary>
        [ResultOutputAttribute("ETypFlaechenArt")]
        [Description("")]
        [EvdaniaMetaData("WasserbilanzParameter_Flaechenart", -1, false, true, false, false, false, -1, true)]
        public ETypFlaechenArt Flaechenart
        {
            // Compared by underlying enum number, so values outside the defined ETypFlaechenArt
            // members are stored as given.
            get { return m_Flaechenart; }
            set
            {
                bool indicateChanged = false;

                if (value != m_Flaechenart)
                {
                    this.SetModified();
                    m_Flaechenart = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Flaechenart");
                if (indicateChanged) NotifyPropertyChanged("Flaechenart");
                if (indicateChanged) NotifyPropertyChangedFinished("Flaechenart");
            }
        }

        /// <summary>
        /// Property AbflussVolumenHa
        /// </summary>
        [Description("Abflussvolumen pro ha")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("WasserbilanzParameter_AbflussVolumenHa", -1, false, false, false, false, false, -1, true)]
        public double AbflussVolumenHa
        {
            // AbflussVolumenHa has no ResultOutputAttribute and is not bound in
            // ExecuteDbCommandResult, so its value never reaches the command.
            get { return m_AbflussVolumenHa; }
            set
            {
                bool indicateChanged = false;

                // Unlike every other setter here, a change does not call SetModified. Only the
                // field and the three notifications are updated.
                if (value != m_AbflussVolumenHa)
                {
                    m_AbflussVolumenHa = value;
                    indicateChanged = true;
                }


                // Listeners are still notified, so bound views see the new value even though the
                // entity is not marked modified.
                if (indicateChanged) NotifyPropertyChangedStarted("AbflussVolumenHa");
                if (indicateChanged) NotifyPropertyChanged("AbflussVolumenHa");
                if (indicateChanged) NotifyPropertyChangedFinished("AbflussVolumenHa");
            }
        }

        /// <summary>
        /// Property SchneeRest
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Schneehöhe am Ende [mm]")]
        [Unit("mm", "mm", "")]
        [EvdaniaMetaData("WasserbilanzParameter_SchneeRest", -1, false, true, false, false, false, -1, true)]
        public double SchneeRest
        {
            // SchneeRest is in mm and is set independently of SchneeEntfernt.
            get { return m_SchneeRest; }
            set
            {
                bool indicateChanged = false;

                if (value != m_SchneeRest)
                {
                    this.SetModified();
                    m_SchneeRest = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("SchneeRest");
                if (indicateChanged) NotifyPropertyChanged("SchneeRest");
                if (indicateChanged) NotifyPropertyChangedFinished("SchneeRest");
            }
        }

        /// <summary>
        /// Property SchneeEntfernt
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("Schnee durch Räumung aus System entfernt")]
        [Unit("mm", "mm", "")]
        [EvdaniaMetaData("WasserbilanzParameter_SchneeEntfernt", -1, false, true, false, false, false, -1, true)]
        public double SchneeEntfernt
        {
            // Also in mm; nothing here subtracts it from or adds it to SchneeRest.
            get { return m_SchneeEntfernt; }
            set
            {
                bool indicateChanged = false;

                if (value != m_SchneeEntfernt)
                {
                    this.SetModified();
                    m_SchneeEntfernt = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("SchneeEntfernt");
                if (indicateChanged) NotifyPropertyChanged("SchneeEntfernt");
                if (indicateChanged) NotifyPropertyChangedFinished("SchneeEntfernt");
            }
        }

        /// <summary>
        /// Property StartVolumen
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [EvdaniaMetaData("WasserbilanzParameter_StartVolumen", -1, false, true, false, false, false, -1, true)]
        public double StartVolumen
        {
            // StartVolumen has no Unit attribute, so its unit cannot be read from this class.
            get { return m_StartVolumen; }
            set
            {
                bool indicateChanged = false;

                if (value != m_StartVolumen)
                {
                    this.SetModified();
                    m_StartVolumen = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("StartVolumen");
                if (indicateChanged) NotifyPropertyChanged("StartVolumen");
                if (indicateChanged) NotifyPropertyChangedFinished("StartVolumen");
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
        /// Same name as in the class-level ResultOutputAttribute.
        /// </summary>
        protected override string ResultTable
        {
            get { return "WasserbilanzParameter"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Name"].Value = this.Name;
            command.Parameters["@Abfluss"].Value = this.Abfluss;
            command.Parameters["@Versickerung"].Value = this.Versickerung;
            command.Parameters["@Verdunstung"].Value = this.Verdunstung;
            command.Parameters["@SonstigeVerluste"].Value = this.SonstigeVerluste;
            command.Parameters["@Abflussbeiwert"].Value = this.Abflussbeiwert;
            command.Parameters["@Flaeche"].Value = this.Flaeche;
            command.Parameters["@RegenBrutto"].Value = this.RegenBrutto;
            command.Parameters["@Restvolumen"].Value = this.Restvolumen;
            // The enum is assigned as the boxed ETypFlaechenArt value, with no cast here.
            command.Parameters["@Flaechenart"].Value = this.Flaechenart;
            command.Parameters["@SchneeRest"].Value = this.SchneeRest;
            command.Parameters["@SchneeEntfernt"].Value = this.SchneeEntfernt;
            command.Parameters["@StartVolumen"].Value = this.StartVolumen;

            // Id from the base entity is the key written for this record.
            command.Parameters["@Id"].Value = this.Id;
            // IndexOf returns -1 when @Original_Id is absent, so the assignment is skipped for
            // such commands.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = this.Id;

            // Runs once; the number of affected rows is ignored.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// A fixed false, alongside ResultOutput returning true.
        /// </summary>
        protected override bool ModelOutput
        {
            get { return false; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {

        }


        /// <summary>
        /// Only the type argument decides the path. ResultOutputAttribute binds and executes, and
        /// any other type is handed to ExecuteDbCommandStamm.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // An exact type match, so subclasses of ResultOutputAttribute take the other path.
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
