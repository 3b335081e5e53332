/*
 * Abstract node type that adds a derived total area, Gesamtflaeche, and a class-level validation
 * rule on top of KnotenStrasseDO. The area is recomputed on every read by summing Gesamtflaeche
 * over the AussengebietDO entries found in ListRefs. A static constructor builds one shared
 * ValidationRule whose single condition calls BerechneGesamtflaeche. Validate and ValidateClass
 * combine the base result with that rule. Neither result nor model output is enabled, and no table
 * name is given.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    ///  DataObject class for object KnotenMitAussengebiet
    /// </summary>
    [Serializable()]
    [Description("")]
    [HEConnect(true)]
    public abstract class KnotenMitAussengebietDO : KnotenStrasseDO
    {
        #region Rules

        /// <summary>
        /// One rule instance is shared by every object of this type and its subclasses. It is
        /// created once, in the static constructor.
        /// </summary>
        public static ValidationRule<KnotenMitAussengebietDO> ruleKnotenMitAussengebiet;

        #endregion Rules

        static KnotenMitAussengebietDO()
        {
            // The lambda reads the static field when it runs, not when it is built, so referring
            // to ruleKnotenMitAussengebiet before it is assigned is fine as long as the rule is
            // only invoked after the static constructor completes.
            Func<KnotenMitAussengebietDO, ValidateResult> ruleMethodruleKnotenMitAussengebiet = (KnotenMitAussengebietDO entity) => { return ruleKnotenMitAussengebiet.Validate(entity, entity.Name);};
            CheckElement[] rulecheckruleKnotenMitAussengebiet = new CheckElement[]
            {
                    new CheckCondition<KnotenMitAussengebietDO> { Condition = (KnotenMitAussengebietDO Me) => Me.BerechneGesamtflaeche(), Message = GetResourceString("KnotenMitAussengebietDO_CV_ConditionClassValidator1") , Typ =  Evdania.Basestructures.Enums.ValidationType.Error}
            };
            // The rule gets its identifier from the hash code of its own name string.
            ruleKnotenMitAussengebiet = new ValidationRule<KnotenMitAussengebietDO>(ruleMethodruleKnotenMitAussengebiet, rulecheckruleKnotenMitAussengebiet, "ruleKnotenMitAussengebiet".GetHashCode(), "");
        }

        #region Methods

        public override int GetHelpId()
        {
            return 0;
        }
        #endregion Methods

        #region Properties

        [Description("Gesamtfläche der Außengebiete")]
        [Unit("ha","ha","Hektar ")]
        [EvdaniaMetaData("KnotenMitAussengebietDO_Gesamtflaeche", 2, false, true, true, true, false, -1, false)]
        public double Gesamtflaeche
        {
            get
            {
                // No stored field backs this value. Every read runs the summation again, so it
                // always reflects the current contents of ListRefs.
                return CalcGesamtflaeche();
            }
        }
        #endregion Properties
        #region TableOutput

        // result output to database table propoerteis
        protected override bool ResultOutput
        {
            // Output is switched off for this type, and the empty parameter routines below write
            // nothing.
            get { return false; }
        }


        // fill dbcommand parameters for result table output
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
        }

        #endregion TableOutput

        #region ModelOutput

        protected override bool ModelOutput
        {
            get { return false; }
        }

        // fill dbcommand parameters for model table output
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
        }
        #endregion ModelOutput
        #region DataObjektMitBedingung
        /// <summary>
        /// No table is associated with this type, so an empty name is returned.
        /// </summary>
        protected override string ResultTable { get { return string.Empty; } }
        #endregion DataObjektMitBedingung

        #region DBValidation
        /// <summary>Validiert Entity im aktuellen zustand mit Regeln und optional in DB </summary>
        public override bool Validate()
        {
            // The &= operator does not short-circuit, so the rule is checked even when the base
            // validation already failed and both can report their findings.
            bool isValid = base.Validate();
            isValid &= ruleKnotenMitAussengebiet.IsValid(this);
            return isValid;
        }

        /// <summary>Validiert Entity im aktuellen zustand mit Regeln </summary>
        public override bool ValidateClass()
        {
            bool isValid = base.ValidateClass();
            // Same combination as Validate, using the base ValidateClass instead.
            isValid &= ruleKnotenMitAussengebiet.IsValid(this);
            return isValid;
        }
        #endregion DBValidation

        #region class methods
        /// <summary>Berechnet die Gesamtfläche aus Summe der Aussengebietsflächen</summary>
        private double CalcGesamtflaeche()
        {
            double result = 0.0;
            // A null ListRefs yields 0.0, and so does a list with no AussengebietDO entries. Other
            // entry types are ignored by OfType. For example, two areas of 1.5 and 2.25 give 3.75.
            if (ListRefs != null)
                result += ListRefs.OfType<AussengebietDO>().Sum(ent => ent.Gesamtflaeche);
            return result;
        }

        /// <summary>Berechnet die Gesamtfläche aus Summe der Aussengebietsflächen</summary>
        public bool BerechneGesamtflaeche()
        {
            // The computed sum is discarded and the method returns true, which the rule's
            // condition consumes as its result.
            CalcGesamtflaeche();
            return true;
        }
        #endregion class methods
    }
}
