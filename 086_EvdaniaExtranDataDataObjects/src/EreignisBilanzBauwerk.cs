/*
 * Holds one result record for an event at a structure (Bauwerk): start and end time, duration in
 * minutes, event id, volume, category and two throttle-discharge volumes. Each property setter
 * acts only when the incoming value differs from the stored one. On a change it calls SetModified,
 * stores the value and raises three notifications. ResultOutput is true and ModelOutput is false.
 * When ExecuteDbCommand is invoked with ResultOutputAttribute as its type argument,
 * ExecuteDbCommandResult copies every property plus Id into the command's named parameters and
 * executes the command once.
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
    /// Class representation for database table EreignisBilanzBauwerk.
    /// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutputAttribute("EreignisBilanzBauwerk", true)]
    public class EreignisBilanzBauwerk : DatabaseEntity
    {
        /// <summary>
        /// Private backing field for Anfang
        /// </summary>
        protected DateTime m_Anfang;

        /// <summary>
        /// Private backing field for Ende
        /// </summary>
        protected DateTime m_Ende;

        /// <summary>
        /// Private backing field for Dauer
        /// </summary>
        protected double m_Dauer;

        /// <summary>
        /// Private backing field for EreignisID
        /// </summary>
        protected int m_EreignisID;

        /// <summary>
        /// Private backing field for Bauwerk
        /// </summary>
        protected string m_Bauwerk;

        /// <summary>
        /// Private backing field for Volumen
        /// </summary>
        protected double m_Volumen;

        /// <summary>
        /// Private backing field for Kategorie
        /// </summary>
        protected EBauwerkEreignis m_Kategorie;

        /// <summary>
        /// Private backing field for DrosselabflussEntlastung
        /// </summary>
        protected double m_DrosselabflussEntlastung;

        /// <summary>
        /// Private backing field for DrosselabflussEntlastungStart
        /// </summary>
        protected double m_DrosselabflussEntlastungStart;


        /// <summary>
        /// Hilfe-ID für die Kontexthilfe.
        /// </summary>
        /// <returns>help id used for context help within controls like pinnable window, edit dialog, ...</returns>
        public override int GetHelpId()
        {
            // Every instance reports help id 0, whatever its field values are.
            return 0;
        }

        /// <summary>
        /// Property Anfang
        /// </summary>
        [ResultOutputAttribute("DateTime")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzBauwerk_Anfang", -1, false, true, false, false, false, -1, true)]
        public DateTime Anfang
        {
            get { return m_Anfang; }
            set
            {
                // Setter pattern shared by every property here: compare, and on a difference call
                // SetModified, assign, then notify. For example, if Anfang already holds the
                // incoming value, nothing is called at all; any other value triggers SetModified
                // and all three notifications.
                bool indicateChanged = false;

                // DateTime equality compares ticks only, so a value that differs from the stored
                // one only in DateTimeKind counts as unchanged and is not stored.
                if (value != m_Anfang)
                {
                    // SetModified runs before the field is assigned, so anything it triggers still
                    // sees the old value of m_Anfang.
                    this.SetModified();
                    m_Anfang = value;
                    indicateChanged = true;
                }


                // The three notifications fire in a fixed order (Started, Changed, Finished) and
                // only after the new value is stored, so handlers read the updated property.
                if (indicateChanged) NotifyPropertyChangedStarted("Anfang");
                if (indicateChanged) NotifyPropertyChanged("Anfang");
                if (indicateChanged) NotifyPropertyChangedFinished("Anfang");
            }
        }

        /// <summary>
        /// Property Ende
        /// </summary>
        [ResultOutputAttribute("DateTime")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzBauwerk_Ende", -1, false, true, false, false, false, -1, true)]
        public DateTime Ende
        {
            get { return m_Ende; }
            set
            {
                bool indicateChanged = false;

                if (value != m_Ende)
                {
                    this.SetModified();
                    m_Ende = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Ende");
                if (indicateChanged) NotifyPropertyChanged("Ende");
                if (indicateChanged) NotifyPropertyChangedFinished("Ende");
            }
        }

        /// <summary>
        /// Property Dauer
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("min", "min", "")]
        [EvdaniaMetaData("EreignisBilanzBauwerk_Dauer", -1, false, true, false, false, false, -1, true)]
        public double Dauer
        {
            // Dauer is declared in minutes through its Unit attribute; the setter neither converts
            // nor range-checks the value.
            get { return m_Dauer; }
            set
            {
                bool indicateChanged = false;

                // With doubles, NaN != NaN is true, so assigning NaN counts as a change every time
                // and calls SetModified and all three notifications even when NaN is already
                // stored.
                if (value != m_Dauer)
                {
                    this.SetModified();
                    m_Dauer = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Dauer");
                if (indicateChanged) NotifyPropertyChanged("Dauer");
                if (indicateChanged) NotifyPropertyChangedFinished("Dauer");
            }
        }

        /// <summary>
        /// Property EreignisID
        /// </summary>
        [ResultOutputAttribute("int")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzBauwerk_EreignisID", -1, false, true, false, false, false, -1, true)]
        public int EreignisID
        {
            // EreignisID is a plain int copy; nothing here checks that it refers to an existing
            // event.
            get { return m_EreignisID; }
            set
            {
                bool indicateChanged = false;

                if (value != m_EreignisID)
                {
                    this.SetModified();
                    m_EreignisID = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("EreignisID");
                if (indicateChanged) NotifyPropertyChanged("EreignisID");
                if (indicateChanged) NotifyPropertyChangedFinished("EreignisID");
            }
        }

        /// <summary>
        /// Property Bauwerk
        /// </summary>
        [ResultOutputAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzBauwerk_Bauwerk", -1, false, true, false, false, false, 30, true)]
        public string Bauwerk
        {
            // Unlike the other members, Bauwerk's ResultOutputAttribute takes the number 30, the
            // same value that appears in its metadata attribute, instead of a type name.
            get { return m_Bauwerk; }
            set
            {
                bool indicateChanged = false;

                // String != compares by value, so an equal string in a different instance is not
                // treated as a change, and null replacing null is ignored.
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
        /// Property Volumen
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("EreignisBilanzBauwerk_Volumen", -1, false, true, false, false, false, -1, true)]
        public double Volumen
        {
            // Volumen carries the unit cbm through its Unit attribute and is stored unchanged.
            get { return m_Volumen; }
            set
            {
                bool indicateChanged = false;

                if (value != m_Volumen)
                {
                    this.SetModified();
                    m_Volumen = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("Volumen");
                if (indicateChanged) NotifyPropertyChanged("Volumen");
                if (indicateChanged) NotifyPropertyChangedFinished("Volumen");
            }
        }

        /// <summary>
        /// Property Kategorie
        /// </summary>
        [ResultOutputAttribute("EBauwerkEreignis")]
        [Description("")]
        [EvdaniaMetaData("EreignisBilanzBauwerk_Kategorie", -1, false, true, false, false, false, -1, true)]
        public EBauwerkEreignis Kategorie
        {
            get { return m_Kategorie; }
            set
            {
                bool indicateChanged = false;

                // Enum values compare by their underlying number, so any value outside the defined
                // EBauwerkEreignis members is still accepted and stored.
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
        /// Property DrosselabflussEntlastung
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("EreignisBilanzBauwerk_DrosselabflussEntlastung", -1, false, true, false, false, false, -1, true)]
        public double DrosselabflussEntlastung
        {
            // Also tagged cbm, like Volumen; the setter does not relate it to Volumen or to
            // DrosselabflussEntlastungStart.
            get { return m_DrosselabflussEntlastung; }
            set
            {
                bool indicateChanged = false;

                if (value != m_DrosselabflussEntlastung)
                {
                    this.SetModified();
                    m_DrosselabflussEntlastung = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("DrosselabflussEntlastung");
                if (indicateChanged) NotifyPropertyChanged("DrosselabflussEntlastung");
                if (indicateChanged) NotifyPropertyChangedFinished("DrosselabflussEntlastung");
            }
        }

        /// <summary>
        /// Property DrosselabflussEntlastungStart
        /// </summary>
        [ResultOutputAttribute("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("EreignisBilanzBauwerk_DrosselabflussEntlastungStart", -1, false, true, false, false, false, -1, true)]
        public double DrosselabflussEntlastungStart
        {
            // Independent of DrosselabflussEntlastung; setting one never changes the other.
            get { return m_DrosselabflussEntlastungStart; }
            set
            {
                bool indicateChanged = false;

                if (value != m_DrosselabflussEntlastungStart)
                {
                    this.SetModified();
                    m_DrosselabflussEntlastungStart = value;
                    indicateChanged = true;
                }


                if (indicateChanged) NotifyPropertyChangedStarted("DrosselabflussEntlastungStart");
                if (indicateChanged) NotifyPropertyChanged("DrosselabflussEntlastungStart");
                if (indicateChanged) NotifyPropertyChangedFinished("DrosselabflussEntlastungStart");
            }
        }


        /// <summary>
        /// A fixed true, which marks this entity as result output for the base class.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Matches the table name given in the class-level ResultOutputAttribute.
        /// </summary>
        protected override string ResultTable
        {
            get { return "EreignisBilanzBauwerk"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            // DateTime values go through EvdaniaDateTimeConverter, which receives the command,
            // instead of being assigned directly as the other values are.
            command.Parameters["@Anfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.Anfang);
            command.Parameters["@Ende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.Ende);
            // Numbers, the string and the enum are assigned directly, with no conversion step like
            // the one used for the two DateTime values.
            command.Parameters["@Dauer"].Value = this.Dauer;
            command.Parameters["@EreignisID"].Value = this.EreignisID;
            command.Parameters["@Bauwerk"].Value = this.Bauwerk;
            command.Parameters["@Volumen"].Value = this.Volumen;
            // The enum is handed over as the boxed EBauwerkEreignis value, not cast to int here.
            command.Parameters["@Kategorie"].Value = this.Kategorie;
            command.Parameters["@DrosselabflussEntlastung"].Value = this.DrosselabflussEntlastung;
            command.Parameters["@DrosselabflussEntlastungStart"].Value = this.DrosselabflussEntlastungStart;

            // Id comes from the base entity, so every execution writes under this object's current
            // Id.
            command.Parameters["@Id"].Value = this.Id;
            // @Original_Id is optional: IndexOf returns -1 when the command lacks it, and then the
            // line is skipped. When it is present, it receives the same Id as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = this.Id;

            // Runs exactly once per call and ignores the affected-row count, so a statement that
            // matches no row gives no signal here.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// A fixed false, set next to ResultOutput returning true.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            { return false; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
            
        }


        /// <summary>
        /// Dispatches on the generic type argument alone. Only ResultOutputAttribute leads to
        /// parameter binding and execution; any other type is passed to ExecuteDbCommandStamm.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // This is an exact type comparison, so a type derived from ResultOutputAttribute does
            // not match this branch.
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
