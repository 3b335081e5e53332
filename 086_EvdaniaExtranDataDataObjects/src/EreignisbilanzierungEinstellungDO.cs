/*
 * Holds the settings for event balancing: two flow thresholds, a separation time that starts at 5,
 * and a substance chosen by name from the system's StoffgroesseDO list. The name and the resolved
 * StoffgroesseDO reference are kept in step by the two property setters and by CheckReferences;
 * CheckInitDefaultStoffgroesseBericht updates the name only. ExecuteDbCommand chooses the result
 * write or the model write from its type argument, and both fill the same parameters. Copy2Old
 * saves field values before editing, CopyFromOld restores them through the setters when an edit is
 * cancelled, and a static rule validates the reference after each change.
 */
namespace Evdania.Extran.Data.DataObjects
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Data.Common;

    using Evdania.Basestructures.Enums;
    using Evdania.Business.Framework;
    using Evdania.Extran.Database;
    using Evdania.Gis.Interfaces;

    /// <summary>Parameter für die Ereignisbilanzierung</summary>
    [Serializable()]
    [Description("")]
    [ResultOutput("EreignisbilanzierungEinstellung", hasDerivedAttributes: true)]
    [DBModel("EreignisbilanzierungEinstellung", hasDerivedAttributes: true)]
    public class EreignisbilanzierungEinstellungDO : EvdaniaObjektDO
    {
        #region Attribut declaration

        /// <summary>Beginn des relevanten Ereignisses (m~3~/s)</summary>
        protected double m_GrenzwertAnfang;
        /// <summary>Sicherung</summary>
        protected double m_GrenzwertAnfangOld;
        /// <summary>Abschnitt vor einer Entlastung im Beginn zum relevanten Ereignis(m~3~/s)</summary>
        protected double m_GrenzwertEnde;
        /// <summary>Sicherung</summary>
        protected double m_GrenzwertEndeOld;
        /// <summary>Trenndauer zum nachsten Ereignis in min</summary>
        protected double m_Trenndauer = 5 /* default value */;
        /// <summary>Sicherung</summary>
        protected double m_TrenndauerOld;
        /// <summary>Verweis auf die Optionen in der Stoffgrößenliste</summary>
        protected string m_StoffgroesseBericht;
        /// <summary>Sicherung</summary>
        protected string m_StoffgroesseBerichtOld;
        /// <summary>Reference property for StoffgroesseBericht</summary>
        private StoffgroesseDO m_StoffgroesseBerichtRef;

        #endregion

        #region Calculation of derived attributes

        /// <summary>
        /// Picks a default substance. With no substances the name is cleared; a name whose resolved
        /// reference is still in the list is kept; otherwise the first substance's name is taken.
        /// </summary>
        public void CheckInitDefaultStoffgroesseBericht()
        {
            var list = evdaniaSystem.GetList<StoffgroesseDO>();
            if (list.Count == 0)
            {
                m_StoffgroesseBericht = null;
                return;
            }

            // The test uses the resolved reference, not the name. A name whose reference was never
            // resolved, or whose reference is no longer in the list, falls through to the first
            // substance.
            if (m_StoffgroesseBericht != null && list.Contains(m_StoffgroesseBerichtRef))
            {
                return;
            }
            StoffgroesseDO first = evdaniaSystem.GetFirst<StoffgroesseDO>();
            // The field is written directly, so there is no SetModified and no notification.
            // m_StoffgroesseBerichtRef only follows after a later CheckReferences call or setter
            // call.
            m_StoffgroesseBericht = first.Name;
        }

        #endregion
        #region Extra code


        #endregion

        public override int GetHelpId()
        {
            return 0;
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit(theMachineUnit: "cbm_s", UnitCaption: "cbm/s", UnitDescription: "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("EreignisbilanzierungEinstellungDO_GrenzwertAnfang", -1, isModel: false, isResult: true)]
        public double GrenzwertAnfang
        {
            get { return m_GrenzwertAnfang; }
            // All value properties follow this pattern. Doubles are compared exactly, so any
            // different bit pattern counts as a change, and SetModified plus the started, changed
            // and finished notifications follow only then.
            set
            {
                bool NotifyPropertyChangedAfter = false;
                if (value != m_GrenzwertAnfang)
                {
                    SetModified();
                    m_GrenzwertAnfang = value;
                    NotifyPropertyChangedAfter = true;
                }
                if (NotifyPropertyChangedAfter)
                    NotifyPropertyChangedStarted("GrenzwertAnfang");
            if (NotifyPropertyChangedAfter)
                {
                    NotifyPropertyChanged("GrenzwertAnfang");
                    NotifyPropertyChangedFinished("GrenzwertAnfang");
                }
            }
        }

        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit(theMachineUnit: "cbm_s", UnitCaption: "cbm/s", UnitDescription: "Kubikmeter pro Sekunde ")]
        [EvdaniaMetaData("EreignisbilanzierungEinstellungDO_GrenzwertEnde", -1, isModel: false, isResult: true)]
        public double GrenzwertEnde
        {
            get { return m_GrenzwertEnde; }
            set
            {
                bool NotifyPropertyChangedAfter = false;
                if (value != m_GrenzwertEnde)
                {
                    SetModified();
                    m_GrenzwertEnde = value;
                    NotifyPropertyChangedAfter = true;
                }
                if (NotifyPropertyChangedAfter)
                    NotifyPropertyChangedStarted("GrenzwertEnde");
            if (NotifyPropertyChangedAfter)
                {
                    NotifyPropertyChanged("GrenzwertEnde");
                    NotifyPropertyChangedFinished("GrenzwertEnde");
                }
            }
        }

        /// <summary>
        /// The field starts at 5, so a new object carries that separation time until it is set.
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit(theMachineUnit: "min", UnitCaption: "min", UnitDescription: "Minute")]
        [EvdaniaMetaData("EreignisbilanzierungEinstellungDO_Trenndauer", -1, isModel: false, isResult: true)]
        public double Trenndauer
        {
            get { return m_Trenndauer; }
            set
            {
                bool NotifyPropertyChangedAfter = false;
                if (value != m_Trenndauer)
                {
                    SetModified();
                    m_Trenndauer = value;
                    NotifyPropertyChangedAfter = true;
                }
                if (NotifyPropertyChangedAfter)
                    NotifyPropertyChangedStarted("Trenndauer");
            if (NotifyPropertyChangedAfter)
                {
                    NotifyPropertyChanged("Trenndauer");
                    NotifyPropertyChangedFinished("Trenndauer");
                }
            }
        }

        [ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("EreignisbilanzierungEinstellungDO_StoffgroesseBericht", -1, isModel: true, isResult: true, isCalculated: true)]
        public string StoffgroesseBericht
        {
            get { return m_StoffgroesseBericht; }
            set
            {
                bool NotifyPropertyChangedAfter = false;
                // Trailing blanks are removed only when the system asks for it. For example "CSB
                // " becomes "CSB", so a name that differs only by trailing blanks is not a change.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) { value = value.TrimEnd(); }
                if (value != m_StoffgroesseBericht)
                {
                    SetModified();
                    m_StoffgroesseBericht = value;
                    NotifyPropertyChangedAfter = true;
                }
                if (NotifyPropertyChangedAfter)
                    NotifyPropertyChangedStarted("StoffgroesseBericht");
          // Runs on every assignment, even an unchanged one, so the reference is resolved again
          // from the name each time. The rule result is not used here.
          SetReferenceName(ref m_StoffgroesseBerichtRef, m_StoffgroesseBericht);
            ruleEreignisbilanzierungEinstellungStoffgroesseBerichtRef.IsValid(this);
                if (NotifyPropertyChangedAfter)
                {
                    // The reference is announced too, because it may have changed together with
                    // the name.
                    NotifyPropertyChanged("StoffgroesseBericht");
                    NotifyPropertyChanged("StoffgroesseBerichtRef");
                    NotifyPropertyChangedFinished("StoffgroesseBericht");
                }
            }
        }

        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        [EvdaniaMetaData("EreignisbilanzierungEinstellungDO_StoffgroesseBerichtRef", -1, isModel: false, isResult: false)]
        public StoffgroesseDO StoffgroesseBerichtRef
        {
            get { return m_StoffgroesseBerichtRef; }
            set
            {
                // A change is judged by the identity of the StoffgroesseDO objects, not by their
                // names.
                bool notifyPropertyChangedAfter = (value != m_StoffgroesseBerichtRef);
                if (notifyPropertyChangedAfter)
                    NotifyPropertyChangedStarted("StoffgroesseBerichtRef");
            // SetReference receives both the reference field and the name field by ref. The old
            // name is kept so that a name change caused by the call can be announced as well.
            string oldname = m_StoffgroesseBericht;
            SetReference(ref m_StoffgroesseBerichtRef, ref m_StoffgroesseBericht, value);
                ruleEreignisbilanzierungEinstellungStoffgroesseBerichtRef.IsValid(this);
                if (notifyPropertyChangedAfter)
                {
                    // In this setter SetModified comes after both fields are updated, and only
                    // when the reference object differed.
                    SetModified();
                    NotifyPropertyChanged("StoffgroesseBerichtRef");
                    NotifyPropertyChangedFinished("StoffgroesseBerichtRef");
                    if (oldname != m_StoffgroesseBericht)
                    {
                        NotifyPropertyChanged("StoffgroesseBericht");
                    }
                }
            }
        }

        #region Database access: Results

        protected override bool ResultOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Liefert den Tabellennamen in der Ergebnisdatenbank
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return "EreignisbilanzierungEinstellung";
            }
        }

        /// <summary>
        /// Schreibt eine Zeile in der Ergebnisdatenbank
        /// </summary>
        /// <param name="command">DbCommand, das die Schreibzugriffe ausführt.</param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            // The command must already define every parameter set here. Only @Original_Id is
            // looked up first and filled only when present.
            command.Parameters["@GrenzwertAnfang"].Value = GrenzwertAnfang;
            command.Parameters["@GrenzwertEnde"].Value = GrenzwertEnde;
            command.Parameters["@Trenndauer"].Value = Trenndauer;
            command.Parameters["@StoffgroesseBericht"].Value = StoffgroesseBericht;
            // A missing reference is written as DBNull; otherwise the substance's Id is written.
            if (StoffgroesseBerichtRef != null)
            {
                command.Parameters["@StoffgroesseBerichtRef"].Value = StoffgroesseBerichtRef.Id;
            }
            else
            {
                command.Parameters["@StoffgroesseBerichtRef"].Value = DBNull.Value;
            }
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified goes through a converter that also receives the command, so the stored
            // form can depend on that command.
            command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        #endregion

        #region Database access: Model data

        protected override bool ModelOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Schreibt eine Zeile in der Modelldatenbank
        /// </summary>
        /// <param name="command">DbCommand, das die Schreibzugriffe ausführt.</param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // Same parameters and values as the result write. Which database receives them depends
            // only on the command passed in.
            command.Parameters["@GrenzwertAnfang"].Value = GrenzwertAnfang;
            command.Parameters["@GrenzwertEnde"].Value = GrenzwertEnde;
            command.Parameters["@Trenndauer"].Value = Trenndauer;
            command.Parameters["@StoffgroesseBericht"].Value = StoffgroesseBericht;
            if (StoffgroesseBerichtRef != null)
            {
                command.Parameters["@StoffgroesseBerichtRef"].Value = StoffgroesseBerichtRef.Id;
            }
            else
            {
                command.Parameters["@StoffgroesseBerichtRef"].Value = DBNull.Value;
            }
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = Evdania.Extran.Database.EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        #endregion

        /// <summary>
        /// Sichern der Attribute. Wird vor BeginEdit() gerufen.
        /// </summary>
        protected override void Copy2Old()
        {
            // Field values are copied directly, without notifications. The resolved reference is
            // not saved, because it is derived again from the name.
            m_GrenzwertAnfangOld = m_GrenzwertAnfang;
            m_GrenzwertEndeOld = m_GrenzwertEnde;
            m_TrenndauerOld = m_Trenndauer;
            m_StoffgroesseBerichtOld = m_StoffgroesseBericht;
            m_NameOld = m_Name;
            sq = sp;
        }

        /// <summary>
        /// Rücksichern. Wird in CancelEdit gerufen.
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restoring goes through the setters, so each edited field raises SetModified and
            // notifications, and StoffgroesseBericht resolves its reference again.
            GrenzwertAnfang = m_GrenzwertAnfangOld;
            GrenzwertEnde = m_GrenzwertEndeOld;
            Trenndauer = m_TrenndauerOld;
            StoffgroesseBericht = m_StoffgroesseBerichtOld;
            Name = m_NameOld;
            Kommentar = sq;
        }

        #region Database access: Results

        /// <summary>
        /// Schreibt die Attribute in die Ergebnis- oder Modelldatenbank.
        /// </summary>
        /// <param name="command">DbCommand, das die Schreibzugriffe ausführt.</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Only ResultOutputAttribute selects the result write; any other type argument leads
            // to the model write.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }
        #endregion

        #region Logic validation

        #region EreignisbilanzierungEinstellung

        /// <summary>
        /// Business rule validator for the class EreignisbilanzierungEinstellungDO
        /// </summary>
        public static ValidationRule<EreignisbilanzierungEinstellungDO> ruleEreignisbilanzierungEinstellungStoffgroesseBerichtRef;

        static EreignisbilanzierungEinstellungDO()
        {
            // The rule checks the resolved field m_StoffgroesseBerichtRef, not the name. The
            // lambda refers to the static field it is assigned to, which is already set before any
            // validation can run.
            ruleEreignisbilanzierungEinstellungStoffgroesseBerichtRef = new ValidationRule<EreignisbilanzierungEinstellungDO>(
                entity => ruleEreignisbilanzierungEinstellungStoffgroesseBerichtRef.Validate<StoffgroesseDO>(entity, entity.m_StoffgroesseBerichtRef),
                new CheckElement[]
                {
                    new CheckReference
                    {
                        // The check is tied to the StoffgroesseBericht attribute, is flagged as
                        // optional and has error severity.
                        Reference = "StoffgroesseBericht",
                        Typ = ValidationType.Error,
                        Optional = true,
                        Category = "",
                        ErrorNumber = ""
                    }
                },
                "ruleEreignisbilanzierungEinstellungStoffgroesseBerichtRef".GetHashCode(),
                "StoffgroesseBericht");
        }

        #endregion

        #endregion

        #region ForeignKeys
        public override void CheckReferences()
        {
            // Base references are handled first. Then the reference is resolved again from the
            // current name and validated, the same steps the name setter takes.
            base.CheckReferences();
            SetReferenceName(ref m_StoffgroesseBerichtRef, m_StoffgroesseBericht);
            ruleEreignisbilanzierungEinstellungStoffgroesseBerichtRef.IsValid(this);
        }

        #endregion

    }
}
