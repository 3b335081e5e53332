/*
 * Holds the water balance of one Haltung for one run as a single result row. It contains the name,
 * areas in hectares, rain and loss volumes in cubic metres, rain depths in millimetres, two values
 * labelled in percent, and a start and rest volume. Values are only stored here; no property is
 * computed from another. Every setter compares the values, marks the entity modified, stores the
 * new value and then raises started, changed and finished notifications. When ExecuteDbCommand is
 * called with ResultOutputAttribute, all fifteen values and the Id are bound to named parameters
 * and the command runs; any other type argument does nothing.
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
    /// Tabellenbezeichnung: WasserbilanzHaltung - Ergebnistabelle
    /// 
    ///     Wasserbilanz der Haltungen (diese stellen jeweils ein Einzugsgebiet dar) 
    ///   1. Wasserbilanz für einen Durchlauf
    ///   2. Bezug: eine Haltung
    ///   A. Quelle: rotateFiles.bastlerDB, Tabelle HAL
    ///   B. Vergleich: vgl. lamda_netzdaten.bastlerDB, Tabelle SA1
    /// </summary>
    [Description("")]
    [ResultOutput("WasserbilanzHaltung", true)]
    [Serializable()]
    public class WasserbilanzHaltung: DatabaseEntity
    {
        #region Attribute

        protected string m_Name;

        /// <summary>
        /// Total area in hectares; nothing in this class checks it against FlaechBef plus
        /// FlaecheUnbef.
        /// </summary>
        protected double m_FlacheGesamt;

        protected double m_FlaechBef;

        protected double m_FlaecheUnbef;

        /// <summary>
        /// Befestigungsgrad with the unit label %; the class neither derives it from the areas nor
        /// limits its range.
        /// </summary>
        protected double m_Befestigungsgrad;

        /// <summary>
        /// Gross rainfall as a volume in cubic metres; BruttoRegen carries the same sum as a depth
        /// in millimetres.
        /// </summary>
        protected double m_VolBruttoRegen;

        /// <summary>
        /// Runoff, or net rainfall, as a volume in cubic metres; NettoRegen holds a depth in
        /// millimetres.
        /// </summary>
        protected double m_VolNettoRegen;

        /// <summary>
        /// Infiltration volume in cubic metres.
        /// </summary>
        protected double m_VolVersickerung;

        /// <summary>
        /// Evaporation volume in cubic metres.
        /// </summary>
        protected double m_VolVerdunstung;

        /// <summary>
        /// Volume of other losses in cubic metres.
        /// </summary>
        protected double m_VolSonstVerluste;

        /// <summary>
        /// Runoff coefficient of the sewer network, labelled %, stored as given and not
        /// recalculated from the volumes.
        /// </summary>
        protected double m_Abflussbeiwert;

        /// <summary>
        /// Gross rainfall depth in millimetres, kept separately from VolBruttoRegen.
        /// </summary>
        protected double m_BruttoRegen;

        /// <summary>
        /// Net rainfall depth in millimetres.
        /// </summary>
        protected double m_NettoRegen;

        /// <summary>
        /// RestVolumen in cubic metres; it has no description of its own.
        /// </summary>
        protected double m_RestVolumen;

        /// <summary>
        /// StartVolumen in cubic metres; like RestVolumen, it starts at 0.
        /// </summary>
        protected double m_StartVolumen;

        /// <summary>
        /// Returns 0 for every instance.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        #endregion

        #region Defaults

        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Name
        /// Format: string
        /// byRef: False
        /// Typ: string
        /// byBrowse: False
        /// ChangesAffekt: 
        /// </summary>
        [ResultOutput("string")]
        [Description("")]
        [EvdaniaMetaData("WasserbilanzHaltung_Name", -1, false, true, false, false, false, -1, true)]
        public string Name
        {
            get
            {
                // Returns the stored reference as is, which can be null.
                return m_Name;
            }
            set
            {
                // Records whether the stored value changed, so the notifications below fire only
                // after an actual assignment.
                bool NotifyHappend = false;
                // String != compares contents, so assigning a new string with the same text is no
                // change, and null over null is no change either.
                if (value != m_Name)
                {
                    // SetModified is called before the field is written and before any
                    // notification, so the entity is already marked when listeners run.
                    SetModified();
                    m_Name = value; 
                    NotifyHappend = true;
                }

                // Both ifs test the same flag, so Started is always followed by Changed and
                // Finished in that order, and no event fires without a change.
                if (NotifyHappend)
                    NotifyPropertyChangedStarted("Name");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("Name");
                    NotifyPropertyChangedFinished("Name");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Gesamtfläche
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Gesamtfläche")]
        [Unit("ha", "ha", "Hektar")]
        [EvdaniaMetaData("WasserbilanzHaltung_FlacheGesamt", -1, false, true, false, false, false, -1, true)]
        public double FlacheGesamt
        {
            // Returns the stored double; reading never marks the entity modified.
            get
            {
                return m_FlacheGesamt;
            }
            set
            {
                bool NotifyHappend = false;
                // Exact compare: 12.5 over 12.5 does nothing, while 12.5 over the initial 0 marks
                // the entity modified and raises all three notifications.
                if (value != m_FlacheGesamt)
                {
                    // Every real change calls SetModified once per assignment, regardless of the
                    // size of the difference.
                    SetModified();
                    m_FlacheGesamt = value; 
                    NotifyHappend = true;
                }

                // The property name passed to each notification is a string literal, so renaming
                // the property without changing these strings would leave listeners on the old
                // name.
                if (NotifyHappend)
                    NotifyPropertyChangedStarted("FlacheGesamt");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("FlacheGesamt");
                    NotifyPropertyChangedFinished("FlacheGesamt");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Undurchlässige Fläche
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Undurchlässige Fläche")]
        [Unit("ha", "ha", "Hektar")]
        [EvdaniaMetaData("WasserbilanzHaltung_FlaechBef", -1, false, true, false, false, false, -1, true)]
        public double FlaechBef
        {
            get
            {
                return m_FlaechBef;
            }
            set
            {
                bool NotifyHappend = false;
                // A new instance holds 0, so assigning 0 first is not a change and leaves the
                // entity unmarked.
                if (value != m_FlaechBef)
                {
                    SetModified();
                    m_FlaechBef = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("FlaechBef");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("FlaechBef");
                    NotifyPropertyChangedFinished("FlaechBef");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Durchlässige Fläche
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Durchlässige Fläche")]
        [Unit("ha", "ha", "Hektar")]
        [EvdaniaMetaData("WasserbilanzHaltung_FlaecheUnbef", -1, false, true, false, false, false, -1, true)]
        public double FlaecheUnbef
        {
            get
            {
                return m_FlaecheUnbef;
            }
            set
            {
                bool NotifyHappend = false;
                // NaN compares unequal even to NaN, so storing NaN twice marks the entity modified
                // and notifies both times.
                if (value != m_FlaecheUnbef)
                {
                    SetModified();
                    m_FlaecheUnbef = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("FlaecheUnbef");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("FlaecheUnbef");
                    NotifyPropertyChangedFinished("FlaecheUnbef");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Befestigungsgrad der Haltung
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Befestigungsgrad der Haltung")]
        [Unit("Prozent", "%", "")]
        [EvdaniaMetaData("WasserbilanzHaltung_Befestigungsgrad", -1, false, true, false, false, false, -1, true)]
        public double Befestigungsgrad
        {
            get
            {
                return m_Befestigungsgrad;
            }
            set
            {
                bool NotifyHappend = false;
                // -0.0 equals 0.0 under !=, so assigning -0.0 over 0 is not a change and the sign
                // is not stored.
                if (value != m_Befestigungsgrad)
                {
                    // The entity is marked modified even when the new value lies outside 0 to 100;
                    // no range check precedes this call.
                    SetModified();
                    m_Befestigungsgrad = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("Befestigungsgrad");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("Befestigungsgrad");
                    NotifyPropertyChangedFinished("Befestigungsgrad");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Summe Bruttoniederschlag
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Summe Bruttoniederschlag")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("WasserbilanzHaltung_VolBruttoRegen", -1, false, true, false, false, false, -1, true)]
        public double VolBruttoRegen
        {
            get
            {
                return m_VolBruttoRegen;
            }
            set
            {
                bool NotifyHappend = false;
                // Values are compared without tolerance: 0.1 + 0.2 differs from 0.3 as a double,
                // so replacing one with the other counts as a change and notifies.
                if (value != m_VolBruttoRegen)
                {
                    SetModified();
                    m_VolBruttoRegen = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("VolBruttoRegen");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("VolBruttoRegen");
                    NotifyPropertyChangedFinished("VolBruttoRegen");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Volumen Abfluss/Nettoniederschlag
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Volumen Abfluss/Nettoniederschlag")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("WasserbilanzHaltung_VolNettoRegen", -1, false, true, false, false, false, -1, true)]
        public double VolNettoRegen
        {
            get
            {
                return m_VolNettoRegen;
            }
            set
            {
                bool NotifyHappend = false;
                // Changing this volume does not update NettoRegen, Abflussbeiwert or any other
                // property; each setter touches only its own field.
                if (value != m_VolNettoRegen)
                {
                    SetModified();
                    m_VolNettoRegen = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("VolNettoRegen");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("VolNettoRegen");
                    NotifyPropertyChangedFinished("VolNettoRegen");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Volumen Versickerung
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Volumen Versickerung")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("WasserbilanzHaltung_VolVersickerung", -1, false, true, false, false, false, -1, true)]
        public double VolVersickerung
        {
            get
            {
                return m_VolVersickerung;
            }
            set
            {
                bool NotifyHappend = false;
                // A value that differs only in its last binary digit still counts as a change
                // here.
                if (value != m_VolVersickerung)
                {
                    SetModified();
                    m_VolVersickerung = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("VolVersickerung");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("VolVersickerung");
                    NotifyPropertyChangedFinished("VolVersickerung");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Volumen Verdunstung
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Volumen Verdunstung")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("WasserbilanzHaltung_VolVerdunstung", -1, false, true, false, false, false, -1, true)]
        public double VolVerdunstung
        {
            get
            {
                return m_VolVerdunstung;
            }
            set
            {
                bool NotifyHappend = false;
                // Example: 4.0 over 4.0 raises nothing, while 4.0 over 3.999 calls SetModified,
                // stores 4.0 and raises Started, Changed and Finished for VolVerdunstung.
                if (value != m_VolVerdunstung)
                {
                    SetModified();
                    m_VolVerdunstung = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("VolVerdunstung");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("VolVerdunstung");
                    NotifyPropertyChangedFinished("VolVerdunstung");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Volumen sonstige Verluste
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Volumen sonstige Verluste")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("WasserbilanzHaltung_VolSonstVerluste", -1, false, true, false, false, false, -1, true)]
        public double VolSonstVerluste
        {
            get
            {
                return m_VolSonstVerluste;
            }
            set
            {
                bool NotifyHappend = false;
                // Negative volumes are accepted as well; the comparison is the only check before
                // storing.
                if (value != m_VolSonstVerluste)
                {
                    SetModified();
                    m_VolSonstVerluste = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("VolSonstVerluste");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("VolSonstVerluste");
                    NotifyPropertyChangedFinished("VolSonstVerluste");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Abflussbeiwert Kanalnetz
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Abflussbeiwert Kanalnetz")]
        [Unit("Prozent", "%", "")]
        [EvdaniaMetaData("WasserbilanzHaltung_Abflussbeiwert", -1, false, true, false, false, false, -1, true)]
        public double Abflussbeiwert
        {
            get
            {
                return m_Abflussbeiwert;
            }
            set
            {
                bool NotifyHappend = false;
                // Abflussbeiwert is set directly and is not recomputed when VolNettoRegen or
                // VolBruttoRegen change.
                if (value != m_Abflussbeiwert)
                {
                    SetModified();
                    m_Abflussbeiwert = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("Abflussbeiwert");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("Abflussbeiwert");
                    NotifyPropertyChangedFinished("Abflussbeiwert");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: Summe Bruttoniederschlag
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [Description("Summe Bruttoniederschlag")]
        [Unit("mm", "mm", "")]
        [EvdaniaMetaData("WasserbilanzHaltung_BruttoRegen", -1, false, true, false, false, false, -1, true)]
        public double BruttoRegen
        {
            get
            {
                return m_BruttoRegen;
            }
            set
            {
                bool NotifyHappend = false;
                // Setting the depth leaves VolBruttoRegen untouched; the two are stored and bound
                // independently.
                if (value != m_BruttoRegen)
                {
                    SetModified();
                    m_BruttoRegen = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("BruttoRegen");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("BruttoRegen");
                    NotifyPropertyChangedFinished("BruttoRegen");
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
        [Unit("mm", "mm", "")]
        [EvdaniaMetaData("WasserbilanzHaltung_NettoRegen", -1, false, true, false, false, false, -1, true)]
        public double NettoRegen
        {
            get
            {
                return m_NettoRegen;
            }
            set
            {
                bool NotifyHappend = false;
                // NettoRegen is independent of VolNettoRegen; updating one leaves the other and
                // its notifications untouched.
                if (value != m_NettoRegen)
                {
                    SetModified();
                    m_NettoRegen = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("NettoRegen");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("NettoRegen");
                    NotifyPropertyChangedFinished("NettoRegen");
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
        [EvdaniaMetaData("WasserbilanzHaltung_RestVolumen", -1, false, true, false, false, false, -1, true)]
        public double RestVolumen
        {
            get
            {
                return m_RestVolumen;
            }
            set
            {
                bool NotifyHappend = false;
                // RestVolumen is compared and stored like the other volumes; nothing here ties it
                // to StartVolumen.
                if (value != m_RestVolumen)
                {
                    SetModified();
                    m_RestVolumen = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("RestVolumen");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("RestVolumen");
                    NotifyPropertyChangedFinished("RestVolumen");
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
        [EvdaniaMetaData("WasserbilanzHaltung_StartVolumen", -1, false, true, false, false, false, -1, true)]
        public double StartVolumen
        {
            get
            {
                return m_StartVolumen;
            }
            set
            {
                bool NotifyHappend = false;
                // Same change test as the other doubles; because it starts at 0, assigning 0 first
                // raises nothing.
                if (value != m_StartVolumen)
                {
                    SetModified();
                    m_StartVolumen = value; 
                    NotifyHappend = true;
                }

                // Listeners on StartVolumen already see the stored new value when Started is
                // raised.
                if (NotifyHappend)
                    NotifyPropertyChangedStarted("StartVolumen");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("StartVolumen");
                    NotifyPropertyChangedFinished("StartVolumen");
                }

           }
        }



        #endregion

        #region DatabaseEntity implementation
                /// <summary>
                /// Returns true for every instance, matching the ResultOutput attribute on the
                /// class.
                /// </summary>
                protected override bool ResultOutput { get { return true; } }
                /// <summary>
                /// Table name as a literal; it matches the name in the class-level ResultOutput
                /// attribute and must be changed together with it.
                /// </summary>
                protected override string ResultTable { get { return "WasserbilanzHaltung"; } }
                void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
                {

                    // Name is assigned as is, so a null Name reaches the parameter as null, not
                    // DBNull.Value.
                    command.Parameters["@Name"].Value = this.Name;


                    // Each double is boxed into the parameter's Value; none of these can be null.
                    command.Parameters["@FlacheGesamt"].Value = this.FlacheGesamt;


                    // Each assignment overwrites any value left in the parameter by an earlier
                    // row, so one command object can be filled again for the next row.
                    command.Parameters["@FlaechBef"].Value = this.FlaechBef;


                    command.Parameters["@FlaecheUnbef"].Value = this.FlaecheUnbef;


                    command.Parameters["@Befestigungsgrad"].Value = this.Befestigungsgrad;


                    // Volume and depth of gross rainfall go to separate parameters:
                    // @VolBruttoRegen here and @BruttoRegen further down.
                    command.Parameters["@VolBruttoRegen"].Value = this.VolBruttoRegen;


                    command.Parameters["@VolNettoRegen"].Value = this.VolNettoRegen;


                    command.Parameters["@VolVersickerung"].Value = this.VolVersickerung;


                    command.Parameters["@VolVerdunstung"].Value = this.VolVerdunstung;


                    command.Parameters["@VolSonstVerluste"].Value = this.VolSonstVerluste;


                    // Abflussbeiwert is bound as stored, with no conversion between percent and
                    // fraction.
                    command.Parameters["@Abflussbeiwert"].Value = this.Abflussbeiwert;


                    command.Parameters["@BruttoRegen"].Value = this.BruttoRegen;


                    command.Parameters["@NettoRegen"].Value = this.NettoRegen;


                    command.Parameters["@RestVolumen"].Value = this.RestVolumen;


                    // The order of these assignments has no effect on the result, because
                    // parameters are matched by name, not by position.
                    command.Parameters["@StartVolumen"].Value = this.StartVolumen;


                    // Id is inherited from DatabaseEntity and is bound after the value columns.
                    command.Parameters["@Id"].Value = this.Id;
                    // IndexOf returns -1 when @Original_Id is absent; when present, it receives
                    // the same Id as @Id.
                    if (command.Parameters.IndexOf("@Original_Id") >= 0)
                        command.Parameters["@Original_Id"].Value = this.Id;
                    // Executes once; the row count it returns is discarded, so a command that
                    // matches no row is not detected here.
                    command.ExecuteNonQuery();
                }

                /// <summary>
                /// ModelOutput is false, and the matching write path below is empty.
                /// </summary>
                protected override bool ModelOutput { get { return false; } }
                /// <summary>
                /// Empty body: a call with any type argument other than ResultOutputAttribute binds
                /// nothing and runs nothing.
                /// </summary>
                void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
                {
                }

        /// <summary>
        /// Called with an attribute type as its type argument; only ResultOutputAttribute leads to
        /// a write.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Uses exact type equality, so an attribute type derived from ResultOutputAttribute
            // does not select the result path.
            if (typeof( DBAttributeTyp ) == typeof( ResultOutputAttribute ))
                 ExecuteDbCommandResult(command);
             else
                 ExecuteDbCommandStamm(command);
        }
        #endregion
    }
}
