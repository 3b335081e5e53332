/*
 * Defines six DatabaseEntity record types (KanteMaxDB, KnotenMaxDB, EreignisBilanzHaeufigkeit,
 * GwBilanz, GwHaltungMax, GwHaltungLaufend), each holding a few values that can be written to a
 * database table. Every class follows the same pattern. Property setters store a value and then
 * raise started/changed/finished notifications, but only when the new value differs from the
 * stored one. A caller then invokes ExecuteDbCommand with an attribute type. For
 * ResultOutputAttribute, the entity fills the command's named parameters from its properties and
 * executes the command at once. Each class reports ResultOutput true and ModelOutput false, and
 * its ResultTable equals the table name in its class-level ResultOutput attribute.
 */
using System;
using System.Data.Common;

using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Enthält die Maximalwerte für die maximalen Grafiken an den Kanten
    /// </summary>
    [Serializable]
    [System.ComponentModel.Description("")]
    [Evdania.Extran.Database.ResultOutput("KanteMaxDB", false)]
    public class KanteMaxDB : DatabaseEntity
    {
        /// <summary>
        /// Backing fields for the four string properties. They stay null until a setter assigns a
        /// different value, and ExecuteDbCommandResult copies them into the command parameters
        /// without conversion.
        /// </summary>
        protected string m_Kante;
        protected string m_Wasserstand;
        protected string m_Durchfluss;
        protected string m_GanglinieVolumen;

        #region Interface IItem
        /// <summary>
        /// Gets the unique Help ID for a context sensitive help.
        /// </summary>
        /// <returns>
        /// Returns the unique Help ID for this type of entity.
        /// </returns>
        public override int GetHelpId()
        {
            // Every entity in this file returns 0 here, so none of them has a distinct help id.
            return 0;
        }
        #endregion

        #region Attribute (Members)
        /// <summary>
        /// Each string property carries a number in ResultOutput equal to the number in its
        /// EvdaniaMetaData: 30 for the key, 200 for the value properties. Properties of other types
        /// carry a type name in ResultOutput and -1 in EvdaniaMetaData.
        /// </summary>
        [ResultOutput(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("KanteMaxDB_Kante", -1, false, true, false, false, false, 30, true)]
        public string Kante
        {
            get { return m_Kante; }
            // This setter pattern is shared by every property in the file. If m_Kante is "K1",
            // assigning "K1" does nothing at all. Assigning "K2" calls SetModified, stores "K2",
            // then fires Started, Changed and Finished for "Kante", in that order.
            set
            {
                bool isNotified = false;
                // String != compares contents, not references, so an equal string built elsewhere
                // counts as no change. Null versus "" does count as a change.
                if (value != m_Kante)
                {
                    // SetModified runs only on a real change. Re-assigning the current value
                    // leaves the modified state untouched by this setter.
                    SetModified();
                    m_Kante = value;
                    isNotified = true;
                }
                // Notifications run after the field is written, so handlers that read Kante
                // already see the new value. When isNotified is false, no handler runs.
                if (isNotified)
                {
                    // The property name is passed as a literal in all three calls. Renaming the
                    // property means changing all three strings, or listeners will receive the old
                    // name.
                    this.NotifyPropertyChangedStarted("Kante");
                    NotifyPropertyChanged("Kante");
                    this.NotifyPropertyChangedFinished("Kante");
                }
            }
        }

        [ResultOutput(200)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("KanteMaxDB_Wasserstand", -1, false, true, false, false, false, 200, true)]
        public string Wasserstand
        {
            get { return m_Wasserstand; }
            set
            {
                bool isNotified = false;
                if (value != m_Wasserstand)
                {
                    SetModified();
                    m_Wasserstand = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Wasserstand");
                    NotifyPropertyChanged("Wasserstand");
                    this.NotifyPropertyChangedFinished("Wasserstand");
                }
            }
        }

        [ResultOutput(200)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("KanteMaxDB_Durchfluss", -1, false, true, false, false, false, 200, true)]
        public string Durchfluss
        {
            get { return m_Durchfluss; }
            set
            {
                bool isNotified = false;
                if (value != m_Durchfluss)
                {
                    SetModified();
                    m_Durchfluss = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Durchfluss");
                    NotifyPropertyChanged("Durchfluss");
                    this.NotifyPropertyChangedFinished("Durchfluss");
                }
            }
        }

        [ResultOutput(200)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("KanteMaxDB_GanglinieVolumen", -1, false, true, false, false, false, 200, true)]
        public string GanglinieVolumen
        {
            get { return m_GanglinieVolumen; }
            set
            {
                bool isNotified = false;
                if (value != m_GanglinieVolumen)
                {
                    SetModified();
                    m_GanglinieVolumen = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("GanglinieVolumen");
                    NotifyPropertyChanged("GanglinieVolumen");
                    this.NotifyPropertyChangedFinished("GanglinieVolumen");
                }
            }
        }
        #endregion

        #region DatabaseEntity Members (Result)
        /// <summary>
        /// Returning true makes this entity take part in result output, with ResultTable naming the
        /// table.
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }

        /// <summary>
        /// This is the same string as the first argument of the class's ResultOutput attribute.
        /// </summary>
        protected override string ResultTable
        {
            get { return @"KanteMaxDB"; }
        }

        void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Kante"].Value = this.Kante;
            command.Parameters["@Wasserstand"].Value = this.Wasserstand;
            command.Parameters["@Durchfluss"].Value = this.Durchfluss;
            command.Parameters["@GanglinieVolumen"].Value = this.GanglinieVolumen;
            // @Id takes the Id inherited from DatabaseEntity; nothing in this class sets Id.
            command.Parameters["@Id"].Value = this.Id;
            // @Original_Id is optional. IndexOf returns -1 when the command lacks it, so the same
            // method serves commands with and without it. When it is present, it receives the same
            // Id as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            // Executes immediately on each call. Nothing is batched here, and any exception from
            // the provider reaches the caller because there is no try/catch.
            command.ExecuteNonQuery();
        }

        #endregion

        #region DatabaseEntity Members (Model)
        /// <summary>
        /// Returns false, so this class has no model part. ExecuteDbCommandStamm below sets no
        /// parameters and executes nothing.
        /// </summary>
        protected override bool ModelOutput
        {
            get { return false; }
        }

        void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        #endregion

        /// <summary>
        /// Dispatches on the generic attribute type. Because typeof equality is exact, only
        /// ResultOutputAttribute itself selects the result path. Any other type, including one
        /// derived from it, goes to ExecuteDbCommandStamm and leaves the command untouched.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                this.ExecuteDbCommandResult(command);
                return;
            }
            this.ExecuteDbCommandStamm(command);
        }
    }

    /// <summary>
    /// Enthält die Maximalwerte für die maximalen Grafiken an den Knoten
    /// </summary>
    [Serializable]
    [System.ComponentModel.Description("")]
    [Evdania.Extran.Database.ResultOutput("KnotenMaxDB", false)]
    public class KnotenMaxDB : DatabaseEntity
    {
        /// <summary>
        /// Backing fields for the record keyed by Knoten. m_Wasserstand is a separate field from
        /// the one in KanteMaxDB, with its own metadata key KnotenMaxDB_Wasserstand.
        /// </summary>
        protected string m_Knoten;
        protected string m_Wasserstand;
        protected string m_UeberstauvolumenAmEnde;
        protected string m_Ueberstauvolumen;

        #region Interface IItem
        /// <summary>
        /// Gets the unique Help ID for a context sensitive help.
        /// </summary>
        /// <returns>
        /// Returns the unique Help ID for this type of entity.
        /// </returns>
        public override int GetHelpId()
        {
            // Returns 0, like every other class here.
            return 0;
        }
        #endregion

        #region Attribute (Members)
        /// <summary>
        /// The Knoten key uses the same 30 as KanteMaxDB's key in both ResultOutput and
        /// EvdaniaMetaData.
        /// </summary>
        [ResultOutput(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("KnotenMaxDB_Knoten", -1, false, true, false, false, false, 30, true)]
        public string Knoten
        {
            get { return m_Knoten; }
            set
            {
                bool isNotified = false;
                // An equal value returns without side effects. A different one is marked modified,
                // stored, and then announced under the name "Knoten".
                if (value != m_Knoten)
                {
                    // The modified flag is raised before the value is stored, and both happen
                    // before any notification handler runs.
                    SetModified();
                    m_Knoten = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Knoten");
                    NotifyPropertyChanged("Knoten");
                    this.NotifyPropertyChangedFinished("Knoten");
                }
            }
        }

        [ResultOutput(200)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("KnotenMaxDB_Wasserstand", -1, false, true, false, false, false, 200, true)]
        public string Wasserstand
        {
            get { return m_Wasserstand; }
            set
            {
                bool isNotified = false;
                if (value != m_Wasserstand)
                {
                    SetModified();
                    m_Wasserstand = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Wasserstand");
                    NotifyPropertyChanged("Wasserstand");
                    this.NotifyPropertyChangedFinished("Wasserstand");
                }
            }
        }

        /// <summary>
        /// UeberstauvolumenAmEnde and Ueberstauvolumen are separate properties with separate
        /// parameters. Swapping their names in the notification strings or in
        /// ExecuteDbCommandResult would report or write the wrong value without any error, since
        /// both names exist.
        /// </summary>
        [ResultOutput(200)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("KnotenMaxDB_UeberstauvolumenAmEnde", -1, false, true, false, false, false, 200, true)]
        public string UeberstauvolumenAmEnde
        {
            get { return m_UeberstauvolumenAmEnde; }
            set
            {
                bool isNotified = false;
                if (value != m_UeberstauvolumenAmEnde)
                {
                    SetModified();
                    m_UeberstauvolumenAmEnde = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("UeberstauvolumenAmEnde");
                    NotifyPropertyChanged("UeberstauvolumenAmEnde");
                    this.NotifyPropertyChangedFinished("UeberstauvolumenAmEnde");
                }
            }
        }

        [ResultOutput(200)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("KnotenMaxDB_Ueberstauvolumen", -1, false, true, false, false, false, 200, true)]
        public string Ueberstauvolumen
        {
            get { return m_Ueberstauvolumen; }
            set
            {
                bool isNotified = false;
                if (value != m_Ueberstauvolumen)
                {
                    SetModified();
                    m_Ueberstauvolumen = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Ueberstauvolumen");
                    NotifyPropertyChanged("Ueberstauvolumen");
                    this.NotifyPropertyChangedFinished("Ueberstauvolumen");
                }
            }
        }
        #endregion

        #region DatabaseEntity Members (Result)
        protected override bool ResultOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Matches the name in the class attribute, as every ResultTable in this file does.
        /// </summary>
        protected override string ResultTable
        {
            get { return @"KnotenMaxDB"; }
        }

        void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Knoten"].Value = this.Knoten;
            command.Parameters["@Wasserstand"].Value = this.Wasserstand;
            command.Parameters["@UeberstauvolumenAmEnde"].Value = this.UeberstauvolumenAmEnde;
            command.Parameters["@Ueberstauvolumen"].Value = this.Ueberstauvolumen;
            command.Parameters["@Id"].Value = this.Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            command.ExecuteNonQuery();
        }

        #endregion

        #region DatabaseEntity Members (Model)
        protected override bool ModelOutput
        {
            get { return false; }
        }

        void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        #endregion

        /// <summary>
        /// Same dispatch as KanteMaxDB: only the exact ResultOutputAttribute type writes data.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                this.ExecuteDbCommandResult(command);
                return;
            }
            this.ExecuteDbCommandStamm(command);
        }
    }

    /// <summary>
    /// Häufigkeit der Ereignisse an Haltungen
    /// </summary>
    [Serializable]
    [System.ComponentModel.Description("")]
    [Evdania.Extran.Database.ResultOutput("EreignisBilanzHaeufigkeit", true)]
    public class EreignisBilanzHaeufigkeit : DatabaseEntity
    {
        /// <summary>
        /// A string key plus two int counters. The ints start at 0, so a new instance already reads
        /// 0, and assigning 0 neither calls SetModified nor notifies.
        /// </summary>
        protected string m_Kante;
        protected int m_Ereignisse;
        protected int m_Kalendertage;

        #region Interface IItem
        /// <summary>
        /// Gets the unique Help ID for a context sensitive help.
        /// </summary>
        /// <returns>
        /// Returns the unique Help ID for this type of entity.
        /// </returns>
        public override int GetHelpId()
        {
            // Returns 0, like every other class here.
            return 0;
        }
        #endregion

        #region Attribute (Members)
        [ResultOutput(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("EreignisBilanzHaeufigkeit_Kante", -1, false, true, false, false, false, 30, true)]
        public string Kante
        {
            get { return m_Kante; }
            set
            {
                bool isNotified = false;
                if (value != m_Kante)
                {
                    SetModified();
                    m_Kante = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Kante");
                    NotifyPropertyChanged("Kante");
                    this.NotifyPropertyChangedFinished("Kante");
                }
            }
        }

        [ResultOutput(@"int")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("EreignisBilanzHaeufigkeit_Ereignisse", -1, false, true, false, false, false, -1, true)]
        public int Ereignisse
        {
            get { return m_Ereignisse; }
            set
            {
                bool isNotified = false;
                // Plain int comparison. If m_Ereignisse is 3, assigning 3 is ignored, while
                // assigning 4 marks the entity modified and notifies "Ereignisse".
                if (value != m_Ereignisse)
                {
                    SetModified();
                    m_Ereignisse = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Ereignisse");
                    NotifyPropertyChanged("Ereignisse");
                    this.NotifyPropertyChangedFinished("Ereignisse");
                }
            }
        }

        [ResultOutput(@"int")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("EreignisBilanzHaeufigkeit_Kalendertage", -1, false, true, false, false, false, -1, true)]
        public int Kalendertage
        {
            get { return m_Kalendertage; }
            set
            {
                bool isNotified = false;
                // Kalendertage follows the same rule, independently of Ereignisse, so changing one
                // never notifies for the other.
                if (value != m_Kalendertage)
                {
                    SetModified();
                    m_Kalendertage = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Kalendertage");
                    NotifyPropertyChanged("Kalendertage");
                    this.NotifyPropertyChangedFinished("Kalendertage");
                }
            }
        }
        #endregion

        #region DatabaseEntity Members (Result)
        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            // Equals the attribute's first argument. Unlike the other five classes, this class
            // attribute passes true as its second argument.
            get { return @"EreignisBilanzHaeufigkeit"; }
        }

        void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Kante"].Value = this.Kante;
            command.Parameters["@Ereignisse"].Value = this.Ereignisse;
            command.Parameters["@Kalendertage"].Value = this.Kalendertage;
            command.Parameters["@Id"].Value = this.Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            command.ExecuteNonQuery();
        }

        #endregion

        #region DatabaseEntity Members (Model)
        protected override bool ModelOutput
        {
            get { return false; }
        }

        void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        #endregion

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                this.ExecuteDbCommandResult(command);
                return;
            }
            this.ExecuteDbCommandStamm(command);
        }
    }

    /// <summary>
    /// Betriebliche Bilanz des Grundwasserzu- und -abflusses des Systems
    /// </summary>
    [Serializable]
    [System.ComponentModel.Description("")]
    [Evdania.Extran.Database.ResultOutput("GwBilanz", false)]
    public class GwBilanz : DatabaseEntity
    {
        protected double m_Zufluss;
        protected double m_Abfluss;

        #region Interface IItem
        /// <summary>
        /// Gets the unique Help ID for a context sensitive help.
        /// </summary>
        /// <returns>
        /// Returns the unique Help ID for this type of entity.
        /// </returns>
        public override int GetHelpId()
        {
            // Returns 0, like every other class here.
            return 0;
        }
        #endregion

        #region Attribute (Members)
        /// <summary>
        /// Unlike most properties in this file, these two carry a Description text and a Unit
        /// attribute with "cbm".
        /// </summary>
        [ResultOutput(@"double")]
        [System.ComponentModel.Description("Zufluss zum Netz")]
        [EvdaniaMetaData("GwBilanz_Zufluss", -1, false, true, false, false, false, -1, true)]
        [Unit("cbm", "cbm", "")]
        public double Zufluss
        {
            get { return m_Zufluss; }
            set
            {
                bool isNotified = false;
                // Double comparison. 0.0 and -0.0 compare equal, so assigning -0.0 to a fresh
                // instance is no change. NaN never equals itself, so each assignment of double.NaN
                // calls SetModified and notifies again.
                if (value != m_Zufluss)
                {
                    SetModified();
                    m_Zufluss = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Zufluss");
                    NotifyPropertyChanged("Zufluss");
                    this.NotifyPropertyChangedFinished("Zufluss");
                }
            }
        }

        [ResultOutput(@"double")]
        [System.ComponentModel.Description("Abfluss aus dem Netz")]
        [EvdaniaMetaData("GwBilanz_Abfluss", -1, false, true, false, false, false, -1, true)]
        [Unit("cbm", "cbm", "")]
        public double Abfluss
        {
            get { return m_Abfluss; }
            set
            {
                bool isNotified = false;
                if (value != m_Abfluss)
                {
                    SetModified();
                    m_Abfluss = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Abfluss");
                    NotifyPropertyChanged("Abfluss");
                    this.NotifyPropertyChangedFinished("Abfluss");
                }
            }
        }
        #endregion

        #region DatabaseEntity Members (Result)
        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return @"GwBilanz"; }
        }

        void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Zufluss"].Value = this.Zufluss;
            command.Parameters["@Abfluss"].Value = this.Abfluss;
            command.Parameters["@Id"].Value = this.Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            command.ExecuteNonQuery();
        }

        #endregion

        #region DatabaseEntity Members (Model)
        protected override bool ModelOutput
        {
            get { return false; }
        }

        void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        #endregion

        /// <summary>
        /// Same dispatch as the classes above; the non-result path leaves the command unexecuted.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                this.ExecuteDbCommandResult(command);
                return;
            }
            this.ExecuteDbCommandStamm(command);
        }
    }

    /// <summary>
    /// Maximale Werte:
    ///     Zufluss zur Haltung, Summe
    ///     Abfluss aus Haltung,  Summe
    ///     Zufluss zur Haltung, Maximum
    ///     Abfluss aus Haltung, Maximum
    /// </summary>
    [Serializable]
    [System.ComponentModel.Description("")]
    [Evdania.Extran.Database.ResultOutput("GwHaltungMax", false)]
    public class GwHaltungMax : DatabaseEntity
    {
        /// <summary>
        /// A record per Kante with two sums and two maxima, all doubles defaulting to 0.0. This
        /// class only stores the values it is given and computes no sum or maximum itself.
        /// </summary>
        protected string m_Kante;
        protected double m_ZuflussSumme;
        protected double m_AbflussSumme;
        protected double m_ZuflussMax;
        protected double m_AbflussMax;

        #region Interface IItem
        /// <summary>
        /// Gets the unique Help ID for a context sensitive help.
        /// </summary>
        /// <returns>
        /// Returns the unique Help ID for this type of entity.
        /// </returns>
        public override int GetHelpId()
        {
            // Returns 0, like every other class here.
            return 0;
        }
        #endregion

        #region Attribute (Members)
        [ResultOutput(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GwHaltungMax_Kante", -1, false, true, false, false, false, 30, true)]
        public string Kante
        {
            get { return m_Kante; }
            set
            {
                bool isNotified = false;
                if (value != m_Kante)
                {
                    SetModified();
                    m_Kante = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Kante");
                    NotifyPropertyChanged("Kante");
                    this.NotifyPropertyChangedFinished("Kante");
                }
            }
        }

        [ResultOutput(@"double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GwHaltungMax_ZuflussSumme", -1, false, true, false, false, false, -1, true)]
        public double ZuflussSumme
        {
            get { return m_ZuflussSumme; }
            set
            {
                bool isNotified = false;
                // Same value check as every setter. Each of the four doubles is compared and
                // announced on its own, so setting all four fires four separate notification
                // triples.
                if (value != m_ZuflussSumme)
                {
                    SetModified();
                    m_ZuflussSumme = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("ZuflussSumme");
                    NotifyPropertyChanged("ZuflussSumme");
                    this.NotifyPropertyChangedFinished("ZuflussSumme");
                }
            }
        }

        [ResultOutput(@"double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GwHaltungMax_AbflussSumme", -1, false, true, false, false, false, -1, true)]
        public double AbflussSumme
        {
            get { return m_AbflussSumme; }
            set
            {
                bool isNotified = false;
                if (value != m_AbflussSumme)
                {
                    SetModified();
                    m_AbflussSumme = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("AbflussSumme");
                    NotifyPropertyChanged("AbflussSumme");
                    this.NotifyPropertyChangedFinished("AbflussSumme");
                }
            }
        }

        [ResultOutput(@"double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GwHaltungMax_ZuflussMax", -1, false, true, false, false, false, -1, true)]
        public double ZuflussMax
        {
            get { return m_ZuflussMax; }
            set
            {
                bool isNotified = false;
                if (value != m_ZuflussMax)
                {
                    SetModified();
                    m_ZuflussMax = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("ZuflussMax");
                    NotifyPropertyChanged("ZuflussMax");
                    this.NotifyPropertyChangedFinished("ZuflussMax");
                }
            }
        }

        [ResultOutput(@"double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GwHaltungMax_AbflussMax", -1, false, true, false, false, false, -1, true)]
        public double AbflussMax
        {
            get { return m_AbflussMax; }
            set
            {
                bool isNotified = false;
                if (value != m_AbflussMax)
                {
                    SetModified();
                    m_AbflussMax = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("AbflussMax");
                    NotifyPropertyChanged("AbflussMax");
                    this.NotifyPropertyChangedFinished("AbflussMax");
                }
            }
        }
        #endregion

        #region DatabaseEntity Members (Result)
        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return @"GwHaltungMax"; }
        }

        void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Kante"].Value = this.Kante;
            command.Parameters["@ZuflussSumme"].Value = this.ZuflussSumme;
            command.Parameters["@AbflussSumme"].Value = this.AbflussSumme;
            command.Parameters["@ZuflussMax"].Value = this.ZuflussMax;
            command.Parameters["@AbflussMax"].Value = this.AbflussMax;
            command.Parameters["@Id"].Value = this.Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            command.ExecuteNonQuery();
        }

        #endregion

        #region DatabaseEntity Members (Model)
        protected override bool ModelOutput
        {
            get { return false; }
        }

        void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        #endregion

        /// <summary>
        /// Same exact-type dispatch as the other classes in this file.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                this.ExecuteDbCommandResult(command);
                return;
            }
            this.ExecuteDbCommandStamm(command);
        }
    }

    /// <summary>
    /// GwHaltungLaufend
    /// </summary>
    [Serializable]
    [System.ComponentModel.Description("")]
    [Evdania.Extran.Database.ResultOutput("GwHaltungLaufend", false)]
    public class GwHaltungLaufend : DatabaseEntity
    {
        /// <summary>
        /// Holds a Kante, a point in time, a volume and an inflow value for result output.
        /// </summary>
        protected string m_Kante;
        protected DateTime m_Zeitpunkt;
        protected double m_Volumen;
        protected double m_Zufluss;
        protected double m_ZuflussOld;

        #region Interface IItem
        /// <summary>
        /// Gets the unique Help ID for a context sensitive help.
        /// </summary>
        /// <returns>
        /// Returns the unique Help ID for this type of entity.
        /// </returns>
        public override int GetHelpId()
        {
            // Returns 0, like every other class here.
            return 0;
        }
        #endregion

        #region Attribute (Members)
        [ResultOutput(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GwHaltungLaufend_Kante", -1, false, true, false, false, false, 30, true)]
        public string Kante
        {
            get { return m_Kante; }
            set
            {
                bool isNotified = false;
                if (value != m_Kante)
                {
                    SetModified();
                    m_Kante = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Kante");
                    NotifyPropertyChanged("Kante");
                    this.NotifyPropertyChangedFinished("Kante");
                }
            }
        }

        /// <summary>
        /// DateTime defaults to DateTime.MinValue, so assigning MinValue to a new instance raises
        /// nothing. DateTime equality compares ticks only, so two values that differ only in Kind
        /// count as unchanged.
        /// </summary>
        [ResultOutput(@"DateTime")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GwHaltungLaufend_Zeitpunkt", -1, false, true, false, false, false, -1, true)]
        public DateTime Zeitpunkt
        {
            get { return m_Zeitpunkt; }
            set
            {
                bool isNotified = false;
                if (value != m_Zeitpunkt)
                {
                    SetModified();
                    m_Zeitpunkt = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Zeitpunkt");
                    NotifyPropertyChanged("Zeitpunkt");
                    this.NotifyPropertyChangedFinished("Zeitpunkt");
                }
            }
        }

        [ResultOutput(@"double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GwHaltungLaufend_Volumen", -1, false, true, false, false, false, -1, true)]
        [Unit("cbm", "cbm", "")]
        public double Volumen
        {
            get { return m_Volumen; }
            set
            {
                bool isNotified = false;
                if (value != m_Volumen)
                {
                    SetModified();
                    m_Volumen = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Volumen");
                    NotifyPropertyChanged("Volumen");
                    this.NotifyPropertyChangedFinished("Volumen");
                }
            }
        }

        /// <summary>
        /// Zufluss is the only property in the file that also carries DBModel. Its Unit is cbm_s,
        /// while Volumen uses cbm.
        /// </summary>
        [ResultOutput(@"double")]
        [DBModel(@"double")]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("GwHaltungLaufend_Zufluss", -1, false, true, false, false, false, -1, true)]
        [Unit("cbm_s", "cbm/s", "")]
        public double Zufluss
        {
            get { return m_Zufluss; }
            set
            {
                bool isNotified = false;
                if (value != m_Zufluss)
                {
                    SetModified();
                    m_Zufluss = value;
                    isNotified = true;
                }
                if (isNotified)
                {
                    this.NotifyPropertyChangedStarted("Zufluss");
                    NotifyPropertyChanged("Zufluss");
                    this.NotifyPropertyChangedFinished("Zufluss");
                }
            }
        }
        #endregion

        #region DatabaseEntity Members (Result)
        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return @"GwHaltungLaufend"; }
        }

        void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Kante"].Value = this.Kante;
            // Zeitpunkt is not assigned raw. It goes through EvdaniaDateTimeConverter.ToDbObject
            // together with the command, so its stored form can depend on that command; every
            // other parameter takes the property value directly.
            command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.Zeitpunkt);
            command.Parameters["@Volumen"].Value = this.Volumen;
            command.Parameters["@Zufluss"].Value = this.Zufluss;
            command.Parameters["@Id"].Value = this.Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            // Executes once per call, after all parameters are set.
            command.ExecuteNonQuery();
        }

        #endregion

        #region DatabaseEntity Members (Model)
        protected override bool ModelOutput
        {
            get { return false; }
        }

        void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        #endregion

        /// <summary>
        /// Same exact-type dispatch: ResultOutputAttribute writes the row values, and any other
        /// type reaches the empty ExecuteDbCommandStamm.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                this.ExecuteDbCommandResult(command);
                return;
            }
            this.ExecuteDbCommandStamm(command);
        }
    }
}
