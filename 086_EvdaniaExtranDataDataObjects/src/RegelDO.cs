/*
 * Defines the persisted data object for a rule, with a priority, a text content and an active
 * flag, on top of the shared model-object base. Each property setter marks the object modified and
 * raises started, changed and finished notifications only when the value really changes. Two
 * static validation rules check the content (length and presence) and the uniqueness of the name,
 * and Validate combines them with the base checks. The same object writes itself either to the
 * model table or to the result table, depending on the attribute type the base class passes to
 * ExecuteDbCommand. Copy2Old and CopyFromOld take a snapshot of the editable values and restore
 * it.
 */
using System;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    [ResultOutput( "Regel")]
    [DBModel( "Regel")]
    public class RegelDO : ModellObjektDO, IRegel
    {
        public RegelDO()
            : base()
        {
        }

        /// <summary>
        /// Returns 0 as the help id for this type.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// Prioritaet:
        /// ein größerer Zahlenwert bedeutet eine höhere
        /// Priorität für die Regel
        /// </summary>
        protected double m_PrioritaetOld;
        /// <summary>
        /// Starts at 1 for a new rule; because a larger number means a higher priority, other rules
        /// can be ranked above or below this default.
        /// </summary>
        protected double m_Prioritaet = 1;

        /// <summary>
        /// Prioritaet:
        /// ein größerer Zahlenwert bedeutet eine höhere
        /// Priorität für die Regel
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [EvdaniaMetaData("RegelDO_Prioritaet")]
        [Description("ein größerer Zahlenwert bedeutet eine höhere Priorität für die Regel")]
        public double Prioritaet
        {
            get
            {
                return m_Prioritaet;
            }
            set
            {
                // Setting the same value again changes nothing and raises no notification; only a
                // real change marks the object modified before storing the new value.
                bool NotifyPropertyChange = false;
                if (value != m_Prioritaet)
                {
                    SetModified();   
                    m_Prioritaet = value;
                    NotifyPropertyChange = true;
                    
                }
                // The started notification comes before changed and finished, and all three use
                // the property name "Prioritaet".
                if (NotifyPropertyChange)
                    NotifyPropertyChangedStarted("Prioritaet");
                if (NotifyPropertyChange)
                {
                    NotifyPropertyChanged("Prioritaet");
                    NotifyPropertyChangedFinished("Prioritaet");
                };
            }
        }

        /// <summary>
        /// Inhalt ist Enthaelt:
        ///  - die Bedingung beim if-Befehl
        ///  - Parameterwerte
        ///  - den Zeitschritt
        ///   laut Dokumentation
        /// </summary>
        protected string m_InhaltOld;
        protected string m_Inhalt;

        /// <summary>
        /// Inhalt ist Enthaelt:
        ///  - die Bedingung beim if-Befehl
        ///  - Parameterwerte
        ///  - den Zeitschritt
        ///   laut Dokumentation
        /// </summary>
        [ResultOutput(255)]
        [DBModel(255)]
        [EvdaniaMetaData("RegelDO_Inhalt", -1, false, true, false, false, false, 255, true)]
        [Description("Inhalt der Regel gemäß Dokumentation")]
        public string Inhalt
        {
            get
            {
                return m_Inhalt;
            }
            set
            {
                bool NotifyPropertyChange = false;
                if (value != m_Inhalt)
                {
                    SetModified();   
                    m_Inhalt = value;
                    NotifyPropertyChange = true;                  
                }
                if (NotifyPropertyChange)
                    NotifyPropertyChangedStarted("Inhalt");
                // Content validation runs on every assignment, even one that leaves the value
                // unchanged, between the started and changed notifications; its boolean result is
                // not used here.
                ruleRegelInhalt.IsValid(this);
                if (NotifyPropertyChange)
                {
                    NotifyPropertyChanged("Inhalt");
                    NotifyPropertyChangedFinished("Inhalt");
                };
            }
        }

        #region Validierungen

        /// <summary>
        /// Inhalt muss vorhanden sein bzw. muss mindestens 1 Zeichen enthalten.
        /// </summary>
        public static Evdania.Business.Framework.ValidationRule<RegelDO> ruleRegelInhalt
            = new Evdania.Business.Framework.ValidationRule<RegelDO>
            ((entity) => ruleRegelInhalt.Validate(entity, entity.Inhalt),
                new Evdania.Business.Framework.CheckElement[]
            {
                new Evdania.Business.Framework.CheckLength() 
                { 
                    // More than 255 characters is an Error, and 255 matches the column length in
                    // the DBModel and ResultOutput attributes; an empty or null content only
                    // yields an Information-level finding from the second check.
                    Typ = Evdania.Basestructures.Enums.ValidationType.Error, 
                    Category = "Extran", 
                    Laenge = 255
                }
                ,new Evdania.Business.Framework.CheckCondition<RegelDO>()
                {
                    Condition = (Me) => (Me.Inhalt != null && Me.Inhalt.Length > 0),
                    Message = GetResourceString("RegelDO_Inhalt_ConditionValidator1"),
                    Typ =  Evdania.Basestructures.Enums.ValidationType.Information,
                    Category = "Extran"
                }
            }, "ruleRegelInhalt".GetHashCode(), "Inhalt");

        #endregion

        protected bool m_AktivOld;
        /// <summary>
        /// New rules start active, so per the summary they take part in the simulation unless
        /// switched off.
        /// </summary>
        protected bool m_Aktiv = true;
        /// <summary>
        /// Aktiv
        /// Aktive Regeln werden für die Simulation berücksichtigt.
        /// </summary>
        [DBModel("bool")]
        [EvdaniaMetaData("RegelDO_Aktiv")]
        [Description("")]
        public bool Aktiv
        {
            get
            {
                return m_Aktiv;
            }
            set
            {
                bool NotifyPropertyChange = false;
                if (value != m_Aktiv)
                {
                    SetModified();
                    m_Aktiv = value;
                    NotifyPropertyChange = true; 
                }
                if (NotifyPropertyChange)
                    NotifyPropertyChangedStarted("Aktiv");
                if (NotifyPropertyChange)
                {
                    NotifyPropertyChanged("Aktiv");
                    NotifyPropertyChangedFinished("Aktiv");
                }
            }
        }

		/// <summary>
		/// Returning true makes this type take part in result output, which is written to the table
		/// named by ResultTable.
		/// </summary>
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
				return "Regel";
			}
		}

        /// <summary>
        /// Fills the result-table command with priority, content, name, id, comment and
        /// last-modified, but not the active flag or colour fields, then executes it; every
        /// parameter named here must already exist on the command.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Prioritaet"].Value = Prioritaet;
            command.Parameters["@Inhalt"].Value = Inhalt;
            command.Parameters["@Name"].Value = this.Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = this.Kommentar;
            // The timestamp goes through EvdaniaDateTimeConverter with the command passed in, so
            // it is converted for that command rather than written as a raw DateTime.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is set only when the command defines it, so one method serves commands
            // with and without an original-key parameter; both get the current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Model-table counterpart of ExecuteDbCommandResult; in addition it writes Aktiv and the
        /// three colour values inherited from the base.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Prioritaet"].Value = Prioritaet;
            command.Parameters["@Inhalt"].Value = Inhalt;
            command.Parameters["@Aktiv"].Value = Aktiv;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = this.Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = this.Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Kopiert die WEchtwerte in die Originalwerte
        /// </summary>
        protected override void Copy2Old()
        {
            // Saves the current backing-field values into the *Old fields without going through
            // the setters, so no notification or modified flag is raised.
            m_PrioritaetOld = m_Prioritaet;
            m_InhaltOld = m_Inhalt;
            m_AktivOld = m_Aktiv;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            sq = sp; // Dummy
        }

        /// <summary>
        /// Kopiert atomar die Originalwerte in die Variablen
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restores through the public setters, so each field that differs from the snapshot
            // marks the object modified and raises its notifications, and assigning Inhalt reruns
            // the content rule.
            Prioritaet = m_PrioritaetOld;
            Inhalt = m_InhaltOld;
            Aktiv = m_AktivOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq; // Dummy

        }

        /// <summary>
        /// Picks the write path from the generic attribute type: ResultOutputAttribute goes to the
        /// result table, and any other type, such as the DBModel attribute, goes to the model
        /// table.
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

        /// <summary>
        /// Validiert das Objekt
        /// </summary>
        /// <returns>true - wenn das Objekt gültig ist, false bei fehlerhaften Werten</returns>
        public override bool Validate()
        {
            // Uses &= instead of && so every rule is evaluated even after an earlier one fails;
            // the result is true only if the base checks, the content rule and the name-uniqueness
            // rule all pass.
            bool result = base.Validate();
            result &= ruleRegelInhalt.IsValid(this);

            result &= ruleRegel.IsValid(this);
            return result;
        }

		#region Validierungen

		/// <summary>
		/// Überprüft den Namen, ob der Eintrag in der Tabelle eindeutig ist
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public static Evdania.Business.Framework.ValidationRule<RegelDO> ruleRegel
		   = new Evdania.Business.Framework.ValidationRule<RegelDO>((entity) => ruleRegel.Validate(entity, entity.Name),
			new Evdania.Business.Framework.CheckElement[]{
                new Evdania.Business.Framework.CheckUnique<RegelDO>() { Typ = Evdania.Basestructures.Enums.ValidationType.Error, Category = "Extran"}
            }, "ruleRegel".GetHashCode(), "");

		#endregion

        /// <summary>
        /// Validiert die Klasse
        /// Dabei darf die Validierung dieses Element nicht verändert werden
        /// </summary>
        /// <returns>true wenn die Validierung fehlerfrei war</returns>
        public override bool ValidateClass()
        {
			// Class-level validation checks only the base rules and name uniqueness, not the
			// content rule.
			bool result = base.ValidateClass();
			result &= ruleRegel.IsValid(this);
			return result;
        }

        /// <summary>
        /// Runs a RegelParser over this rule; nothing is returned, because per the comment below
        /// the parser reports everything through validation.
        /// </summary>
        public void Parse()
        {
            // Parser gibt alles in Validierung aus
            Regeln.RegelParser parser = new Evdania.Extran.Data.DataObjects.Regeln.RegelParser(this);
            parser.Parse();
        }
    }
}
