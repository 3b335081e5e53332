/*
 * Holds the inputs and computed coefficients used to calculate an individual loss coefficient, as
 * the class Description attribute says. It keeps a restorable snapshot of every value, validates
 * the values, and maps them onto database commands for the HaltungVerlust table. Each of the 21
 * instance value properties is backed by a current field and an Old field. Setters optionally
 * round the value, mark the object modified, raise start, change and finish notifications, and in
 * most cases re-run that property's validation rule. Copy2Old takes the snapshot field by field,
 * and CopyFromOld restores it through the setters. The range checks behind the rules only bite
 * when the owning entity, cast to RohrDO, has Individualkonzept set.
 */
using System;
using System.ComponentModel;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.DataObjects
{

    /// <summary>
    /// Data Objekt für die HaltungVerlust Tabelle
    /// </summary>
    [Serializable]
    [Description("Werte zur Berechnung des individuellen Verlustbeiwertes")]
    [DBModel("HaltungVerlust", true)]
    [ResultOutput("HaltungVerlust", true)]
    public class HaltungVerlustExt : ExtensionObject
    {
        #region Attribute
        // static Value 
        private static HaltungVerlustExt m_StandardObjekt = null;

        #region FaktorVoll
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_FaktorVoll = 1;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_FaktorVollOld;
        #endregion
        #region EinzelrohrLaenge
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_EinzelrohrLaenge = 2;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_EinzelrohrLaengeOld;
        #endregion
        #region EinzelrohrAnzahl
        /// <summary>
        /// Member Variable
        /// </summary>
        protected int m_EinzelrohrAnzahl;

        /// <summary>
        /// Old Value
        /// </summary>
        protected int m_EinzelrohrAnzahlOld;
        #endregion
        #region VerlBeiwEinzelrohr
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_VerlBeiwEinzelrohr;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_VerlBeiwEinzelrohrOld;
        #endregion
        #region RohrverbAnzahl
        /// <summary>
        /// Member Variable
        /// </summary>
        protected int m_RohrverbAnzahl;

        /// <summary>
        /// Old Value
        /// </summary>
        protected int m_RohrverbAnzahlOld;
        #endregion
        #region VerlBeiwertRohrverb
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_VerlBeiwertRohrverb;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_VerlBeiwertRohrverbOld;
        #endregion
        #region HausAnschlDurchmesser
        /// <summary>
        /// Member Variable
        /// </summary>
        protected int m_HausAnschlDurchmesser = 150;

        /// <summary>
        /// Old Value
        /// </summary>
        protected int m_HausAnschlDurchmesserOld;
        #endregion
        #region VerlBeiwertHausAnschl
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_VerlBeiwertHausAnschl;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_VerlBeiwertHausAnschlOld;
        #endregion
        #region StrassenEinlDurchmesser
        /// <summary>
        /// Member Variable
        /// </summary>
        protected int m_StrassenEinlDurchmesser = 150;

        /// <summary>
        /// Old Value
        /// </summary>
        protected int m_StrassenEinlDurchmesserOld;
        #endregion
        #region StrassenEinlAnzahl
        /// <summary>
        /// Member Variable
        /// </summary>
        protected int m_StrassenEinlAnzahl;

        /// <summary>
        /// Old Value
        /// </summary>
        protected int m_StrassenEinlAnzahlOld;
        #endregion
        #region VerlBeiWertStrEinlauf
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_VerlBeiWertStrEinlauf;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_VerlBeiWertStrEinlaufOld;
        #endregion
        #region VerlBeiwertRohr
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_VerlBeiwertRohr;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_VerlBeiwertRohrOld;
        #endregion
        #region Regelschacht
        /// <summary>
        /// Member Variable
        /// </summary>
        protected bool m_Regelschacht = true;

        /// <summary>
        /// Old Value
        /// </summary>
        protected bool m_RegelschachtOld;
        #endregion
        #region WinkelSchacht
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_WinkelSchacht;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_WinkelSchachtOld;
        #endregion
        #region VerlBeiwertSchacht
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_VerlBeiwertSchacht;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_VerlBeiwertSchachtOld;
        #endregion
        #region SummeRaubeiwert
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_SummeRaubeiwert;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_SummeRaubeiwertOld;
        #endregion
        #region Rauheit_Alt
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_Rauheit_Alt = 1.5;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_Rauheit_AltOld;
        #endregion
        #region RauheitRohr
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_RauheitRohr = 0.1;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_RauheitRohrOld;
        #endregion
        #region HausAnschlAnzahl
        /// <summary>
        /// Member Variable
        /// </summary>
        protected int m_HausAnschlAnzahl;

        /// <summary>
        /// Old Value
        /// </summary>
        protected int m_HausAnschlAnzahlOld;
        #endregion
        #region VerlBeiwStroemZusammenfrng
        /// <summary>
        /// Member Variable
        /// </summary>
        protected double m_VerlBeiwStroemZusammenfrng;

        /// <summary>
        /// Old Value
        /// </summary>
        protected double m_VerlBeiwStroemZusammenfrngOld;
        #endregion
        #region VerwendeVBWStroemungsZF
        /// <summary>
        /// Member Variable
        /// </summary>
        protected bool m_VerwendeVBWStroemungsZF = true;

        /// <summary>
        /// Old Value
        /// </summary>
        protected bool m_VerwendeVBWStroemungsZFOld;
        #endregion
        #endregion

        #region virtual Params

        /// <summary>
        /// Gibt an ob die Werte ausgegeben werden müssen.
        /// </summary>
        protected override bool ResultOutput
        {
            // Constant true with no per-instance switch, so every instance reports that its values
            // belong in the result output, whatever its contents.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gibt die Ergebnis-Tabelle an.
        /// </summary>
        protected override string                           ResultTable
        {
            get
            {
                // The same table name that the DBModel and ResultOutput attributes on the class
                // carry, so the result table and the model table share one name.
                return "HaltungVerlust";
            }
        }

        /// <summary>
        /// Für Ausgabe
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // Parameters setzen
            command.Parameters["@FaktorVoll"].Value = this.FaktorVoll;
            // Every parameter is looked up by its exact name, so the command must declare each of
            // these names plus @Id. Values come from the public getters, so rounded properties are
            // written exactly as stored, for example VerlBeiwEinzelrohr with three decimals.
            command.Parameters["@EinzelrohrLaenge"].Value = this.EinzelrohrLaenge;
            command.Parameters["@EinzelrohrAnzahl"].Value = this.EinzelrohrAnzahl;
            command.Parameters["@VerlBeiwEinzelrohr"].Value = this.VerlBeiwEinzelrohr;
            command.Parameters["@RohrverbAnzahl"].Value = this.RohrverbAnzahl;
            command.Parameters["@VerlBeiwertRohrverb"].Value = this.VerlBeiwertRohrverb;
            command.Parameters["@HausAnschlDurchmesser"].Value = this.HausAnschlDurchmesser;
            command.Parameters["@VerlBeiwertHausAnschl"].Value = this.VerlBeiwertHausAnschl;
            command.Parameters["@StrassenEinlDurchmesser"].Value = this.StrassenEinlDurchmesser;
            command.Parameters["@StrassenEinlAnzahl"].Value = this.StrassenEinlAnzahl;
            command.Parameters["@VerlBeiWertStrEinlauf"].Value = this.VerlBeiWertStrEinlauf;
            command.Parameters["@VerlBeiwertRohr"].Value = this.VerlBeiwertRohr;
            // Regelschacht has no validation rule, so whatever bool was last set is written
            // unchecked. The same holds for Rauheit_Alt, VerlBeiwStroemZusammenfrng and
            // VerwendeVBWStroemungsZF.
            command.Parameters["@Regelschacht"].Value = this.Regelschacht;
            command.Parameters["@WinkelSchacht"].Value = this.WinkelSchacht;
            command.Parameters["@VerlBeiwertSchacht"].Value = this.VerlBeiwertSchacht;
            command.Parameters["@SummeRaubeiwert"].Value = this.SummeRaubeiwert;
            command.Parameters["@Rauheit_Alt"].Value = this.Rauheit_Alt;
            command.Parameters["@RauheitRohr"].Value = this.RauheitRohr;
            command.Parameters["@HausAnschlAnzahl"].Value = this.HausAnschlAnzahl;
            command.Parameters["@VerlBeiwStroemZusammenfrng"].Value = this.VerlBeiwStroemZusammenfrng;
            command.Parameters["@VerwendeVBWStroemungsZF"].Value = this.VerwendeVBWStroemungsZF;
            // The current Id goes into @Id and, when present, also into @Original_Id. The key
            // written and the key matched are therefore the same value, and this method offers no
            // way to pass a different original key.
            command.Parameters["@Id"].Value = Id;
            // Guarded because not every command passed in declares @Original_Id. IndexOf returns
            // -1 for a name that is not in the collection, and in that case the parameter is
            // simply skipped.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            // The statement runs at once inside this call. The affected-row count returned by
            // ExecuteNonQuery is not looked at, so this method gives the same outcome whether one
            // row or none was touched.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Gibt an ob die Werte ausgegeben werden müssen.
        /// </summary>
        protected override bool ModelOutput
        {
            // Constant true, so every instance reports that it takes part in model (master data)
            // output. Together with ResultOutput this means both mappings below can be reached.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Für Stammdaten
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            // Parameters setzen
            command.Parameters["@FaktorVoll"].Value = this.FaktorVoll;
            // Sets exactly the same parameters in the same order as ExecuteDbCommandResult. The
            // two mappings differ only in which attribute type routes to them, so a column added
            // to one mapping must be added to the other as well.
            command.Parameters["@EinzelrohrLaenge"].Value = this.EinzelrohrLaenge;
            command.Parameters["@EinzelrohrAnzahl"].Value = this.EinzelrohrAnzahl;
            command.Parameters["@VerlBeiwEinzelrohr"].Value = this.VerlBeiwEinzelrohr;
            command.Parameters["@RohrverbAnzahl"].Value = this.RohrverbAnzahl;
            command.Parameters["@VerlBeiwertRohrverb"].Value = this.VerlBeiwertRohrverb;
            command.Parameters["@HausAnschlDurchmesser"].Value = this.HausAnschlDurchmesser;
            command.Parameters["@VerlBeiwertHausAnschl"].Value = this.VerlBeiwertHausAnschl;
            command.Parameters["@StrassenEinlDurchmesser"].Value = this.StrassenEinlDurchmesser;
            command.Parameters["@StrassenEinlAnzahl"].Value = this.StrassenEinlAnzahl;
            command.Parameters["@VerlBeiWertStrEinlauf"].Value = this.VerlBeiWertStrEinlauf;
            command.Parameters["@VerlBeiwertRohr"].Value = this.VerlBeiwertRohr;
            // Booleans and ints are passed in their .NET types, doubles as already-rounded values.
            // No conversion or range check happens here; validation is a separate step in
            // Validate.
            command.Parameters["@Regelschacht"].Value = this.Regelschacht;
            command.Parameters["@WinkelSchacht"].Value = this.WinkelSchacht;
            command.Parameters["@VerlBeiwertSchacht"].Value = this.VerlBeiwertSchacht;
            command.Parameters["@SummeRaubeiwert"].Value = this.SummeRaubeiwert;
            command.Parameters["@Rauheit_Alt"].Value = this.Rauheit_Alt;
            command.Parameters["@RauheitRohr"].Value = this.RauheitRohr;
            command.Parameters["@HausAnschlAnzahl"].Value = this.HausAnschlAnzahl;
            command.Parameters["@VerlBeiwStroemZusammenfrng"].Value = this.VerlBeiwStroemZusammenfrng;
            command.Parameters["@VerwendeVBWStroemungsZF"].Value = this.VerwendeVBWStroemungsZF;
            // Both key parameters again receive the same Id as in the result mapping, so a
            // master-data update and a result write address the row in the same way.
            command.Parameters["@Id"].Value = Id;
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            // Executes immediately, as in the result mapping. A failing command surfaces as the
            // exception thrown by ExecuteNonQuery, because nothing here catches it.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Alle aktuellen Werte nach Alt kopieren
        /// </summary>
        protected override void Copy2Old()
        {
            // Copies the backing fields directly, so no setter runs: there is no rounding, no
            // SetModified, no notification and no validation while the snapshot is taken. Until
            // the first call, every Old field holds its type default of 0 or false, not the
            // initialised value, so m_FaktorVollOld is 0 even though m_FaktorVoll starts at 1.
            m_FaktorVollOld = m_FaktorVoll;
            m_EinzelrohrLaengeOld = m_EinzelrohrLaenge;
            m_EinzelrohrAnzahlOld = m_EinzelrohrAnzahl;
            m_VerlBeiwEinzelrohrOld = m_VerlBeiwEinzelrohr;
            m_RohrverbAnzahlOld = m_RohrverbAnzahl;
            m_VerlBeiwertRohrverbOld = m_VerlBeiwertRohrverb;
            m_HausAnschlDurchmesserOld = m_HausAnschlDurchmesser;
            m_VerlBeiwertHausAnschlOld = m_VerlBeiwertHausAnschl;
            m_StrassenEinlDurchmesserOld = m_StrassenEinlDurchmesser;
            m_StrassenEinlAnzahlOld = m_StrassenEinlAnzahl;
            m_VerlBeiWertStrEinlaufOld = m_VerlBeiWertStrEinlauf;
            m_VerlBeiwertRohrOld = m_VerlBeiwertRohr;
            // Bool pairs are copied just like the numeric ones. After this call, m_RegelschachtOld
            // is true for a new instance, whose default is true.
            m_RegelschachtOld = m_Regelschacht;
            m_WinkelSchachtOld = m_WinkelSchacht;
            m_VerlBeiwertSchachtOld = m_VerlBeiwertSchacht;
            m_SummeRaubeiwertOld = m_SummeRaubeiwert;
            m_Rauheit_AltOld = m_Rauheit_Alt;
            m_RauheitRohrOld = m_RauheitRohr;
            m_HausAnschlAnzahlOld = m_HausAnschlAnzahl;
            m_VerlBeiwStroemZusammenfrngOld = m_VerlBeiwStroemZusammenfrng;
            // Every field pair must appear here and in CopyFromOld. A pair missing from this list
            // would keep its Old default of 0 or false and would be reset to that default on
            // restore.
            m_VerwendeVBWStroemungsZFOld = m_VerwendeVBWStroemungsZF;
        }

        /// <summary>
        /// Alle Werte von Alt zurück kopieren
        /// </summary>
        protected override void CopyFromOld()
        {

            // Restores through the public setters rather than the fields. Each value that differs
            // from the current one is therefore marked modified, fires its three notifications and
            // is revalidated, while equal values only re-run their rule. Example: FaktorVoll is 2
            // and m_FaktorVollOld is 1, so the setter sees 1 != 2, calls SetModified, stores 1 and
            // notifies.
            FaktorVoll = m_FaktorVollOld;
            EinzelrohrLaenge = m_EinzelrohrLaengeOld;
            EinzelrohrAnzahl = m_EinzelrohrAnzahlOld;
            // Old values of rounded properties were copied from fields that only their setters
            // write, and those setters had already rounded them. Passing them back through
            // Math.Round therefore leaves them unchanged.
            VerlBeiwEinzelrohr = m_VerlBeiwEinzelrohrOld;
            RohrverbAnzahl = m_RohrverbAnzahlOld;
            VerlBeiwertRohrverb = m_VerlBeiwertRohrverbOld;
            // If this runs before any Copy2Old, HausAnschlDurchmesser becomes 0 because its Old
            // field still holds the int default. With Individualkonzept on,
            // CheckHausAnschlDurchmesser then fails, since 0 <= 0.
            HausAnschlDurchmesser = m_HausAnschlDurchmesserOld;
            VerlBeiwertHausAnschl = m_VerlBeiwertHausAnschlOld;
            StrassenEinlDurchmesser = m_StrassenEinlDurchmesserOld;
            StrassenEinlAnzahl = m_StrassenEinlAnzahlOld;
            VerlBeiWertStrEinlauf = m_VerlBeiWertStrEinlaufOld;
            VerlBeiwertRohr = m_VerlBeiwertRohrOld;
            // Regelschacht, Rauheit_Alt, VerlBeiwStroemZusammenfrng and VerwendeVBWStroemungsZF
            // have no rule. Restoring them only raises notifications, and only when the value
            // actually differs.
            Regelschacht = m_RegelschachtOld;
            WinkelSchacht = m_WinkelSchachtOld;
            VerlBeiwertSchacht = m_VerlBeiwertSchachtOld;
            SummeRaubeiwert = m_SummeRaubeiwertOld;
            Rauheit_Alt = m_Rauheit_AltOld;
            RauheitRohr = m_RauheitRohrOld;
            HausAnschlAnzahl = m_HausAnschlAnzahlOld;
            VerlBeiwStroemZusammenfrng = m_VerlBeiwStroemZusammenfrngOld;
            // Properties are restored in declaration order. A change handler that reads another
            // property during this sequence may still see that property's current value rather
            // than its restored one.
            VerwendeVBWStroemungsZF = m_VerwendeVBWStroemungsZFOld;
        }
        #endregion virtual Params

        #region abstract Params
        /// <summary>
        /// Aktualisiert die angegebenen Datenbank-Command über die entsprechenden Parameter.
        /// Der Common-Code darf nur die aktuellen Datenbank-Objektparameter auf die Parameter des Commands abbilden.
        /// Der Command wird durch den Generator erzeugt und ausgeführt.
        /// </summary>
        /// <typeparam name="DBAttributeTyp">Typ von DBAttribute oder OutputDBAttribute</typeparam>
        /// <param name="command">zu aktualisierender Datenbank-Command</param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Dispatch uses exact type identity. Only ResultOutputAttribute itself selects the
            // result mapping; any other type argument, including DBAttribute and any subclass of
            // ResultOutputAttribute, falls through to the master-data mapping.
            if (typeof(DBAttributeTyp) == typeof(Evdania.Extran.Database.ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// zusätzliche spezielle Attribute prüfen
        /// </summary>
        public override bool Validate()
        {
            // Starts from the base class result and folds in each rule with &=. On bool, &= always
            // evaluates its right side, so every rule runs even after an earlier one has failed.
            // The method returns true only if the base check and all 17 rules pass.
            bool ret = base.Validate();

            // Attribut FaktorVoll prüfen
            ret &= ruleHaltungVerlustFaktorVoll.IsValid(this);

            // Attribut EinzelrohrLaenge prüfen
            ret &= ruleHaltungVerlustEinzelrohrLaenge.IsValid(this);

            // Attribut EinzelrohrAnzahl prüfen
            ret &= ruleHaltungVerlustEinzelrohrAnzahl.IsValid(this);

            // Attribut VerlBeiwEinzelrohr prüfen
            ret &= ruleHaltungVerlustVerlBeiwEinzelrohr.IsValid(this);

            // Attribut RohrverbAnzahl prüfen
            ret &= ruleHaltungVerlustRohrverbAnzahl.IsValid(this);

            // Attribut VerlBeiwertRohrverb prüfen
            ret &= ruleHaltungVerlustVerlBeiwertRohrverb.IsValid(this);

            // Attribut HausAnschlDurchmesser prüfen
            ret &= ruleHaltungVerlustHausAnschlDurchmesser.IsValid(this);

            // Attribut VerlBeiwertHausAnschl prüfen
            ret &= ruleHaltungVerlustVerlBeiwertHausAnschl.IsValid(this);

            // Attribut StrassenEinlDurchmesser prüfen
            ret &= ruleHaltungVerlustStrassenEinlDurchmesser.IsValid(this);

            // Attribut StrassenEinlAnzahl prüfen
            ret &= ruleHaltungVerlustStrassenEinlAnzahl.IsValid(this);

            // Attribut VerlBeiWertStrEinlauf prüfen
            ret &= ruleHaltungVerlustVerlBeiWertStrEinlauf.IsValid(this);

            // Attribut VerlBeiwertRohr prüfen
            ret &= ruleHaltungVerlustVerlBeiwertRohr.IsValid(this);

            // Attribut WinkelSchacht prüfen
            ret &= ruleHaltungVerlustWinkelSchacht.IsValid(this);

            // Attribut VerlBeiwertSchacht prüfen
            ret &= ruleHaltungVerlustVerlBeiwertSchacht.IsValid(this);

            // Attribut SummeRaubeiwert prüfen
            ret &= ruleHaltungVerlustSummeRaubeiwert.IsValid(this);

            // Attribut RauheitRohr prüfen
            ret &= ruleHaltungVerlustRauheitRohr.IsValid(this);

            // Attribut HausAnschlAnzahl prüfen
            ret &= ruleHaltungVerlustHausAnschlAnzahl.IsValid(this);

            // Regelschacht, Rauheit_Alt, VerlBeiwStroemZusammenfrng and VerwendeVBWStroemungsZF
            // are not checked here. A new rule has to be added to this chain and to its property's
            // setter; the setter checks only its own rule, while this method checks them all.
            return ret;
        }
        #endregion abstract Params

        #region IValidatable
        #region ruleHaltungVerlustFaktorVoll
        /// <summary>
        /// The delegate reads the static field it is being assigned to. This works because the
        /// lambda runs only when the rule validates, after this initializer has completed. It hands
        /// over the current FaktorVoll, and its one condition calls CheckFaktorVvoll and yields an
        /// Error in category Extran on false. The message is read from resources once, when the
        /// static fields initialize, and the rule id is the hash of the rule name string.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustFaktorVoll = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustFaktorVoll.Validate(entity, entity.FaktorVoll),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckFaktorVvoll(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_FaktorVoll_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustFaktorVoll".GetHashCode(), "FaktorVoll");
        #endregion ruleHaltungVerlustFaktorVoll
        #region ruleHaltungVerlustEinzelrohrLaenge
        /// <summary>
        /// Passes EinzelrohrLaenge and tests it through CheckLaengeEinzelrohr. Under
        /// Individualkonzept a length of 0 or below is reported as an Error in category Extran.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustEinzelrohrLaenge = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustEinzelrohrLaenge.Validate(entity, entity.EinzelrohrLaenge),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckLaengeEinzelrohr(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_EinzelrohrLaenge_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustEinzelrohrLaenge".GetHashCode(), "EinzelrohrLaenge");
        #endregion ruleHaltungVerlustEinzelrohrLaenge
        #region ruleHaltungVerlustEinzelrohrAnzahl
        /// <summary>
        /// Passes EinzelrohrAnzahl and tests it through CheckAnzahlEinzelrohr. Only negative counts
        /// fail, so 0 is accepted.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustEinzelrohrAnzahl = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustEinzelrohrAnzahl.Validate(entity, entity.EinzelrohrAnzahl),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckAnzahlEinzelrohr(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_EinzelrohrAnzahl_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustEinzelrohrAnzahl".GetHashCode(), "EinzelrohrAnzahl");
        #endregion ruleHaltungVerlustEinzelrohrAnzahl
        #region ruleHaltungVerlustVerlBeiwEinzelrohr
        /// <summary>
        /// Passes VerlBeiwEinzelrohr, already rounded to three decimals by its setter, and tests it
        /// through CheckVerlBeiwEinzelrohr. A negative result such as -0.001 fails under
        /// Individualkonzept.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustVerlBeiwEinzelrohr = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustVerlBeiwEinzelrohr.Validate(entity, entity.VerlBeiwEinzelrohr),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckVerlBeiwEinzelrohr(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_VerlBeiwEinzelrohr_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustVerlBeiwEinzelrohr".GetHashCode(), "VerlBeiwEinzelrohr");
        #endregion ruleHaltungVerlustVerlBeiwEinzelrohr
        #region ruleHaltungVerlustRohrverbAnzahl
        /// <summary>
        /// Passes RohrverbAnzahl and tests it through CheckAnzahlRohrverbindungen. This rule
        /// follows the same non-negative count rule as the other counts.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustRohrverbAnzahl = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustRohrverbAnzahl.Validate(entity, entity.RohrverbAnzahl),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckAnzahlRohrverbindungen(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_RohrverbAnzahl_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustRohrverbAnzahl".GetHashCode(), "RohrverbAnzahl");
        #endregion ruleHaltungVerlustRohrverbAnzahl
        #region ruleHaltungVerlustVerlBeiwertRohrverb
        /// <summary>
        /// Passes VerlBeiwertRohrverb and tests it through CheckVerlBeiwertRohrverb, which rejects
        /// only negative coefficients.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustVerlBeiwertRohrverb = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustVerlBeiwertRohrverb.Validate(entity, entity.VerlBeiwertRohrverb),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckVerlBeiwertRohrverb(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_VerlBeiwertRohrverb_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustVerlBeiwertRohrverb".GetHashCode(), "VerlBeiwertRohrverb");
        #endregion ruleHaltungVerlustVerlBeiwertRohrverb
        #region ruleHaltungVerlustHausAnschlDurchmesser
        /// <summary>
        /// Passes HausAnschlDurchmesser and tests it through CheckHausAnschlDurchmesser. A diameter
        /// must be strictly positive, so the default of 150 passes and 0 fails.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustHausAnschlDurchmesser = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustHausAnschlDurchmesser.Validate(entity, entity.HausAnschlDurchmesser),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckHausAnschlDurchmesser(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_HausAnschlDurchmesser_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustHausAnschlDurchmesser".GetHashCode(), "HausAnschlDurchmesser");
        #endregion ruleHaltungVerlustHausAnschlDurchmesser
        #region ruleHaltungVerlustVerlBeiwertHausAnschl
        /// <summary>
        /// Passes VerlBeiwertHausAnschl and tests it through CheckVerlBeiwertHausAnschl. Unlike the
        /// other rules here, its condition sets no Category, so it carries whatever default
        /// CheckCondition has.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustVerlBeiwertHausAnschl = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustVerlBeiwertHausAnschl.Validate(entity, entity.VerlBeiwertHausAnschl),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckVerlBeiwertHausAnschl(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_VerlBeiwertHausAnschl_ConditionValidator1"), Typ = ValidationType.Error } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustVerlBeiwertHausAnschl".GetHashCode(), "VerlBeiwertHausAnschl");
        #endregion ruleHaltungVerlustVerlBeiwertHausAnschl
        #region ruleHaltungVerlustStrassenEinlDurchmesser
        /// <summary>
        /// Passes StrassenEinlDurchmesser and tests it through CheckStrassenEinlDurchmesser. As
        /// with the house connection diameter, the value must be above 0.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustStrassenEinlDurchmesser = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustStrassenEinlDurchmesser.Validate(entity, entity.StrassenEinlDurchmesser),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckStrassenEinlDurchmesser(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_StrassenEinlDurchmesser_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustStrassenEinlDurchmesser".GetHashCode(), "StrassenEinlDurchmesser");
        #endregion ruleHaltungVerlustStrassenEinlDurchmesser
        #region ruleHaltungVerlustStrassenEinlAnzahl
        /// <summary>
        /// Passes StrassenEinlAnzahl and tests it through CheckStrassenEinlAnzahl, which rejects
        /// only negative counts.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustStrassenEinlAnzahl = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustStrassenEinlAnzahl.Validate(entity, entity.StrassenEinlAnzahl),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckStrassenEinlAnzahl(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_StrassenEinlAnzahl_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustStrassenEinlAnzahl".GetHashCode(), "StrassenEinlAnzahl");
        #endregion ruleHaltungVerlustStrassenEinlAnzahl
        #region ruleHaltungVerlustVerlBeiWertStrEinlauf
        /// <summary>
        /// Passes VerlBeiWertStrEinlauf and tests it through CheckVerlBeiWertStrEinlauf, which
        /// rejects only negative coefficients.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustVerlBeiWertStrEinlauf = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustVerlBeiWertStrEinlauf.Validate(entity, entity.VerlBeiWertStrEinlauf),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckVerlBeiWertStrEinlauf(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_VerlBeiWertStrEinlauf_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustVerlBeiWertStrEinlauf".GetHashCode(), "VerlBeiWertStrEinlauf");
        #endregion ruleHaltungVerlustVerlBeiWertStrEinlauf
        #region ruleHaltungVerlustVerlBeiwertRohr
        /// <summary>
        /// Passes VerlBeiwertRohr and tests it through CheckVerlBeiwertRohr, which rejects only
        /// negative coefficients.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustVerlBeiwertRohr = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustVerlBeiwertRohr.Validate(entity, entity.VerlBeiwertRohr),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckVerlBeiwertRohr(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_VerlBeiwertRohr_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustVerlBeiwertRohr".GetHashCode(), "VerlBeiwertRohr");
        #endregion ruleHaltungVerlustVerlBeiwertRohr
        #region ruleHaltungVerlustWinkelSchacht
        /// <summary>
        /// Passes WinkelSchacht and tests it through CheckWinkelSchacht, the only rule with an
        /// upper bound. Values outside 0 to 360 inclusive fail.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustWinkelSchacht = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustWinkelSchacht.Validate(entity, entity.WinkelSchacht),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckWinkelSchacht(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_WinkelSchacht_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustWinkelSchacht".GetHashCode(), "WinkelSchacht");
        #endregion ruleHaltungVerlustWinkelSchacht
        #region ruleHaltungVerlustVerlBeiwertSchacht
        /// <summary>
        /// Passes VerlBeiwertSchacht and tests it through CheckVerlBeiwertSchacht, which rejects
        /// only negative coefficients.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustVerlBeiwertSchacht = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustVerlBeiwertSchacht.Validate(entity, entity.VerlBeiwertSchacht),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckVerlBeiwertSchacht(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_VerlBeiwertSchacht_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustVerlBeiwertSchacht".GetHashCode(), "VerlBeiwertSchacht");
        #endregion ruleHaltungVerlustVerlBeiwertSchacht
        #region ruleHaltungVerlustSummeRaubeiwert
        /// <summary>
        /// Passes SummeRaubeiwert, rounded to five decimals, and tests it through
        /// CheckSummeRaubeiwert, which rejects only negative sums.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustSummeRaubeiwert = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustSummeRaubeiwert.Validate(entity, entity.SummeRaubeiwert),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckSummeRaubeiwert(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_SummeRaubeiwert_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustSummeRaubeiwert".GetHashCode(), "SummeRaubeiwert");
        #endregion ruleHaltungVerlustSummeRaubeiwert
        #region ruleHaltungVerlustRauheitRohr
        /// <summary>
        /// Passes RauheitRohr and tests it through CheckRauheitRohr. The roughness may be 0 but not
        /// negative.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustRauheitRohr = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustRauheitRohr.Validate(entity, entity.RauheitRohr),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckRauheitRohr(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_RauheitRohr_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustRauheitRohr".GetHashCode(), "RauheitRohr");
        #endregion ruleHaltungVerlustRauheitRohr
        #region ruleHaltungVerlustHausAnschlAnzahl
        /// <summary>
        /// Passes HausAnschlAnzahl and tests it through CheckAnzahlHausAnschl. This is the last of
        /// the 17 rules that Validate chains together.
        /// </summary>
        static public ValidationRule<HaltungVerlustExt> ruleHaltungVerlustHausAnschlAnzahl = new ValidationRule<HaltungVerlustExt>(
            (entity) => ruleHaltungVerlustHausAnschlAnzahl.Validate(entity, entity.HausAnschlAnzahl),
             new CheckElement[] { new CheckCondition<HaltungVerlustExt>() { Condition = (Me) => Me.CheckAnzahlHausAnschl(), Message = EvdaniaObjektDO.GetResourceString("HaltungVerlustExt_HausAnschlAnzahl_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran" } }, //MessageResourceKey="ConditionValidator1"
             "ruleHaltungVerlustHausAnschlAnzahl".GetHashCode(), "HausAnschlAnzahl");
        #endregion ruleHaltungVerlustHausAnschlAnzahl
        #endregion IValidatable

        #region Constructors

        /// <summary>
        /// Erzeugt eine Instanz zur Verwaltung einer Datenbank-Tabelle.
        /// 
        /// Geerbter Konstruktor
        /// </summary>
        public HaltungVerlustExt( BusinessEntity mainEntity )
            : base(mainEntity)
        {

        }

        /// <summary>
        /// Erzeugt eine Instanz zur Verwaltung einer Datenbank-Tabelle.
        /// </summary>
        public HaltungVerlustExt()
        {
        }
        #endregion Constructors

        /// <summary>
        /// On the first read, an instance is created with the parameterless constructor and cached
        /// in the static m_StandardObjekt. Every later read returns that same object, so a change
        /// made through it is seen by every caller of StandardObjekt.
        /// </summary>
        public static HaltungVerlustExt StandardObjekt
        {
            get
            {
                // The null test is the only thing deciding creation. Once set, the field is never
                // cleared in this class, so the instance lives for the rest of the process.
                if (m_StandardObjekt == null)
                {
                    m_StandardObjekt = new HaltungVerlustExt();
                }
                return m_StandardObjekt;
            }
        }

        #region virtual Functions
        /// <summary>
        /// Bestimmt die eindeutige HelpId für die F1-Hilfe-Funktion.
        /// </summary>
        /// <returns></returns>
        public override int GetHelpId()
        {
            // Returns 0 for every instance, so this object contributes no help id of its own.
            return 0x0;
        }
        #endregion 

        #region Properties
        /// <summary>
        /// Faktor mit dem Vvoll zu multiplizieren ist
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Faktor mit dem Vvoll zu multiplizieren ist")]
        [EvdaniaMetaData("HaltungVerlustExt_FaktorVoll", -1, false, true, false, false, false, -1, true)]
        public double FaktorVoll
        {
            get { return m_FaktorVoll; }
            set
            {
                bool changed = false;
                // Exact double comparison with no rounding for this property. Any different value,
                // such as 1.0000001 against the current 1, counts as a change.
                if (value != m_FaktorVoll)
                {
                    // SetModified is called before the field is written and only on a real change.
                    // Reassigning the same value leaves the modified flag untouched.
                    this.SetModified();
                    m_FaktorVoll = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("FaktorVoll");
                // The rule runs on every assignment, even an unchanged one, and its boolean result
                // is ignored. An invalid value is therefore still stored, and the setter never
                // rejects input. With Individualkonzept on, a factor of 0 or below fails.
                ruleHaltungVerlustFaktorVoll.IsValid(this);
                if (changed)
                {
                    // Changed and Finished are raised only after validation, so their handlers run
                    // with the rule already evaluated for the new value. Started was raised before
                    // it.
                    NotifyPropertyChanged("FaktorVoll");
                    NotifyPropertyChangedFinished("FaktorVoll");
                }
            }
        }

        /// <summary>
        /// Länge der Einzelrohre
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Länge der Einzelrohre")]
        [Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("HaltungVerlustExt_EinzelrohrLaenge", -1, false, true, false, false, false, -1, true)]
        public double EinzelrohrLaenge
        {
            get { return m_EinzelrohrLaenge; }
            set
            {
                bool changed = false;
                // Starts at 2 (metres, per the Unit attribute) and is not rounded, so 2.0001 is
                // stored exactly as given.
                if (value != m_EinzelrohrLaenge)
                {
                    this.SetModified();
                    m_EinzelrohrLaenge = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("EinzelrohrLaenge");
                // A length of 0 or below fails with Individualkonzept on, yet the value has
                // already been stored at this point.
                ruleHaltungVerlustEinzelrohrLaenge.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("EinzelrohrLaenge");
                    NotifyPropertyChangedFinished("EinzelrohrLaenge");
                }
            }
        }

        /// <summary>
        /// Anzahl der Einzelrohre
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("Anzahl der Einzelrohre")]
        [EvdaniaMetaData("HaltungVerlustExt_EinzelrohrAnzahl", -1, false, true, false, false, false, -1, true)]
        public int EinzelrohrAnzahl
        {
            get { return m_EinzelrohrAnzahl; }
            set
            {
                bool changed = false;
                // Plain integer comparison; the field starts at 0.
                if (value != m_EinzelrohrAnzahl)
                {
                    this.SetModified();
                    m_EinzelrohrAnzahl = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("EinzelrohrAnzahl");
                // Only negative counts fail here, so 0 einzelrohre is accepted, unlike a length of
                // 0.
                ruleHaltungVerlustEinzelrohrAnzahl.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("EinzelrohrAnzahl");
                    NotifyPropertyChangedFinished("EinzelrohrAnzahl");
                }
            }
        }

        /// <summary>
        /// Berechneter Verlustbeiwert Einzelrohr
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Berechneter Verlustbeiwert Einzelrohr")]
        [EvdaniaMetaData("HaltungVerlustExt_VerlBeiwEinzelrohr", 3, false, true, false, false, false, -1, true)]
        public double VerlBeiwEinzelrohr
        {
            get { return m_VerlBeiwEinzelrohr; }
            set
            {
                bool changed = false;
                // Rounds to three decimals before comparing, so 0.1234 is stored as 0.123. A later
                // set of 0.1231 also rounds to 0.123 and counts as no change: no SetModified, no
                // notifications, but the rule still runs. Math.Round without a mode sends exact
                // midpoints to the even digit.
                value = Math.Round(value, 3);
                if (value != m_VerlBeiwEinzelrohr)
                {
                    this.SetModified();
                    m_VerlBeiwEinzelrohr = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("VerlBeiwEinzelrohr");
                // The rule sees the rounded value, so -0.0004 rounds to 0 (printed -0) and passes
                // the non-negative check.
                ruleHaltungVerlustVerlBeiwEinzelrohr.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("VerlBeiwEinzelrohr");
                    NotifyPropertyChangedFinished("VerlBeiwEinzelrohr");
                }
            }
        }

        /// <summary>
        /// Anzahl der Rohrverbindungen
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("Anzahl der Rohrverbindungen")]
        [EvdaniaMetaData("HaltungVerlustExt_RohrverbAnzahl", -1, false, true, false, false, false, -1, true)]
        public int RohrverbAnzahl
        {
            get { return m_RohrverbAnzahl; }
            set
            {
                bool changed = false;
                // Integer count; the default of 0 passes the rule.
                if (value != m_RohrverbAnzahl)
                {
                    this.SetModified();
                    m_RohrverbAnzahl = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("RohrverbAnzahl");
                // A negative count fails under Individualkonzept, while 0 is accepted.
                ruleHaltungVerlustRohrverbAnzahl.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("RohrverbAnzahl");
                    NotifyPropertyChangedFinished("RohrverbAnzahl");
                }
            }
        }

        /// <summary>
        /// Verlustbeiwert aus Anzahl Rohrverbindungen
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Verlustbeiwert aus Anzahl Rohrverbindungen")]
        [EvdaniaMetaData("HaltungVerlustExt_VerlBeiwertRohrverb", 3, false, true, false, false, false, -1, true)]
        public double VerlBeiwertRohrverb
        {
            get { return m_VerlBeiwertRohrverb; }
            set
            {
                bool changed = false;
                // Same three-decimal rounding as the other coefficients: 0.45678 becomes 0.457
                // before the comparison.
                value = Math.Round(value, 3);
                if (value != m_VerlBeiwertRohrverb)
                {
                    this.SetModified();
                    m_VerlBeiwertRohrverb = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("VerlBeiwertRohrverb");
                // The rule checks the stored, rounded value against 0.
                ruleHaltungVerlustVerlBeiwertRohrverb.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("VerlBeiwertRohrverb");
                    NotifyPropertyChangedFinished("VerlBeiwertRohrverb");
                }
            }
        }

        /// <summary>
        /// Durchmesser der Hausanschlüsse [mm]
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("Durchmesser der Hausanschlüsse [mm]")]
        [Unit("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("HaltungVerlustExt_HausAnschlDurchmesser", -1, false, true, false, false, false, -1, true)]
        public int HausAnschlDurchmesser
        {
            get { return m_HausAnschlDurchmesser; }
            set
            {
                bool changed = false;
                // Starts at 150 (millimetres, per the Unit attribute). Integer comparison, no
                // rounding.
                if (value != m_HausAnschlDurchmesser)
                {
                    this.SetModified();
                    m_HausAnschlDurchmesser = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("HausAnschlDurchmesser");
                // A value of 0 or below fails under Individualkonzept; the default of 150 passes.
                ruleHaltungVerlustHausAnschlDurchmesser.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("HausAnschlDurchmesser");
                    NotifyPropertyChangedFinished("HausAnschlDurchmesser");
                }
            }
        }

        /// <summary>
        /// Berechneter Verlustbeiwert Hausanschluss
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Berechneter Verlustbeiwert Hausanschluss")]
        [EvdaniaMetaData("HaltungVerlustExt_VerlBeiwertHausAnschl", 3, false, true, false, false, false, -1, true)]
        public double VerlBeiwertHausAnschl
        {
            get { return m_VerlBeiwertHausAnschl; }
            set
            {
                bool changed = false;
                // Rounds to three decimals, so 1.23449 is stored as 1.234.
                value = Math.Round(value, 3);
                if (value != m_VerlBeiwertHausAnschl)
                {
                    this.SetModified();
                    m_VerlBeiwertHausAnschl = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("VerlBeiwertHausAnschl");
                // The rule on this property differs from the others only in that its condition
                // sets no Category.
                ruleHaltungVerlustVerlBeiwertHausAnschl.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("VerlBeiwertHausAnschl");
                    NotifyPropertyChangedFinished("VerlBeiwertHausAnschl");
                }
            }
        }

        /// <summary>
        /// Durchmesser der Straßeneinläufe
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("Durchmesser der Straßeneinläufe")]
        [Unit("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("HaltungVerlustExt_StrassenEinlDurchmesser", -1, false, true, false, false, false, -1, true)]
        public int StrassenEinlDurchmesser
        {
            get { return m_StrassenEinlDurchmesser; }
            set
            {
                bool changed = false;
                // Starts at 150 millimetres, like the house connection diameter.
                if (value != m_StrassenEinlDurchmesser)
                {
                    this.SetModified();
                    m_StrassenEinlDurchmesser = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("StrassenEinlDurchmesser");
                // A value of 0 or below fails under Individualkonzept.
                ruleHaltungVerlustStrassenEinlDurchmesser.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("StrassenEinlDurchmesser");
                    NotifyPropertyChangedFinished("StrassenEinlDurchmesser");
                }
            }
        }

        /// <summary>
        /// Anzahl der Straßeneinläufe
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("Anzahl der Straßeneinläufe")]
        [EvdaniaMetaData("HaltungVerlustExt_StrassenEinlAnzahl", -1, false, true, false, false, false, -1, true)]
        public int StrassenEinlAnzahl
        {
            get { return m_StrassenEinlAnzahl; }
            set
            {
                bool changed = false;
                // Integer count starting at 0.
                if (value != m_StrassenEinlAnzahl)
                {
                    this.SetModified();
                    m_StrassenEinlAnzahl = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("StrassenEinlAnzahl");
                // Only negative counts fail.
                ruleHaltungVerlustStrassenEinlAnzahl.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("StrassenEinlAnzahl");
                    NotifyPropertyChangedFinished("StrassenEinlAnzahl");
                }
            }
        }

        /// <summary>
        /// Berechneter Verlustbeiwert Straßeneinlauf
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Berechneter Verlustbeiwert Straßeneinlauf")]
        [EvdaniaMetaData("HaltungVerlustExt_VerlBeiWertStrEinlauf", 3, false, true, false, false, false, -1, true)]
        public double VerlBeiWertStrEinlauf
        {
            get { return m_VerlBeiWertStrEinlauf; }
            set
            {
                bool changed = false;
                // Three-decimal rounding before the comparison, as for the other computed
                // coefficients.
                value = Math.Round(value, 3);
                if (value != m_VerlBeiWertStrEinlauf)
                {
                    this.SetModified();
                    m_VerlBeiWertStrEinlauf = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("VerlBeiWertStrEinlauf");
                // The rule rejects a negative rounded value under Individualkonzept.
                ruleHaltungVerlustVerlBeiWertStrEinlauf.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("VerlBeiWertStrEinlauf");
                    NotifyPropertyChangedFinished("VerlBeiWertStrEinlauf");
                }
            }
        }

        /// <summary>
        /// Verlustbeiwert aus Iteration über K mit Lambda von x - y
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Verlustbeiwert aus Iteration über K mit Lambda von x - y")]
        [EvdaniaMetaData("HaltungVerlustExt_VerlBeiwertRohr", 3, false, true, false, false, false, -1, true)]
        public double VerlBeiwertRohr
        {
            get { return m_VerlBeiwertRohr; }
            set
            {
                bool changed = false;
                // Three-decimal rounding: 0.0005 and 0.0015 are both exact midpoints only in
                // decimal, so their binary values decide the result. Compare rounded values rather
                // than raw inputs.
                value = Math.Round(value, 3);
                if (value != m_VerlBeiwertRohr)
                {
                    this.SetModified();
                    m_VerlBeiwertRohr = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("VerlBeiwertRohr");
                // The rule rejects a negative rounded value under Individualkonzept.
                ruleHaltungVerlustVerlBeiwertRohr.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("VerlBeiwertRohr");
                    NotifyPropertyChangedFinished("VerlBeiwertRohr");
                }
            }
        }

        /// <summary>
        /// Sonder- oder Regelschacht
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Sonder- oder Regelschacht")]
        [EvdaniaMetaData("HaltungVerlustExt_Regelschacht", -1, false, true, false, false, false, -1, true)]
        public bool Regelschacht
        {
            get { return m_Regelschacht; }
            set
            {
                bool changed = false;
                // Starts true. There is no rounding and no rule for this flag.
                if (value != m_Regelschacht)
                {
                    this.SetModified();
                    m_Regelschacht = value;
                    changed = true;
                }
                // Without a rule, all three notifications are raised together in one block. An
                // unchanged value raises nothing and does not mark the object modified.
                if (changed)
                {
                    NotifyPropertyChangedStarted("Regelschacht");
                    NotifyPropertyChanged("Regelschacht");
                    NotifyPropertyChangedFinished("Regelschacht");
                }
            }
        }

        /// <summary>
        /// Winkel der abführenden Haltung
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Winkel der abführenden Haltung")]
        [EvdaniaMetaData("HaltungVerlustExt_WinkelSchacht", 1, false, true, false, false, false, -1, true)]
        public double WinkelSchacht
        {
            get { return m_WinkelSchacht; }
            set
            {
                bool changed = false;
                // Rounded to one decimal: 45.04 becomes 45.0 and 45.06 becomes 45.1. The range
                // check then sees the rounded value, so 360.04 becomes 360.0 and passes, while
                // 360.06 becomes 360.1 and fails.
                value = Math.Round(value, 1);
                if (value != m_WinkelSchacht)
                {
                    this.SetModified();
                    m_WinkelSchacht = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("WinkelSchacht");
                // A value outside 0 to 360 fails under Individualkonzept, although it has already
                // been stored.
                ruleHaltungVerlustWinkelSchacht.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("WinkelSchacht");
                    NotifyPropertyChangedFinished("WinkelSchacht");
                }
            }
        }

        /// <summary>
        /// Verlustbeiwert des Schachtes
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Verlustbeiwert des Schachtes")]
        [EvdaniaMetaData("HaltungVerlustExt_VerlBeiwertSchacht", 3, false, true, false, false, false, -1, true)]
        public double VerlBeiwertSchacht
        {
            get { return m_VerlBeiwertSchacht; }
            set
            {
                bool changed = false;
                // Three-decimal rounding before the comparison.
                value = Math.Round(value, 3);
                if (value != m_VerlBeiwertSchacht)
                {
                    this.SetModified();
                    m_VerlBeiwertSchacht = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("VerlBeiwertSchacht");
                // The rule rejects a negative rounded value under Individualkonzept.
                ruleHaltungVerlustVerlBeiwertSchacht.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("VerlBeiwertSchacht");
                    NotifyPropertyChangedFinished("VerlBeiwertSchacht");
                }
            }
        }

        /// <summary>
        /// Summe aller Rauheitsbeiwerte (Gesamtrauheit)
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Summe aller Rauheitsbeiwerte (Gesamtrauheit)")]
        [EvdaniaMetaData("HaltungVerlustExt_SummeRaubeiwert", 5, false, true, false, false, false, -1, true)]
        public double SummeRaubeiwert
        {
            get { return m_SummeRaubeiwert; }
            set
            {
                bool changed = false;
                // Rounded to five decimals, finer than the three used for the single coefficients:
                // 0.1234567 is stored as 0.12346.
                value = Math.Round(value, 5);
                if (value != m_SummeRaubeiwert)
                {
                    this.SetModified();
                    m_SummeRaubeiwert = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("SummeRaubeiwert");
                // The rule rejects a negative rounded sum under Individualkonzept.
                ruleHaltungVerlustSummeRaubeiwert.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("SummeRaubeiwert");
                    NotifyPropertyChangedFinished("SummeRaubeiwert");
                }
            }
        }

        /// <summary>
        /// Ursprünglicher Rauheitsbeiwert
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Ursprünglicher Rauheitsbeiwert")]
        [EvdaniaMetaData("HaltungVerlustExt_Rauheit_Alt", -1, false, false, false, false, false, -1, true)]
        public double Rauheit_Alt
        {
            get { return m_Rauheit_Alt; }
            set
            {
                bool changed = false;
                // Starts at 1.5. There is no rounding and no rule, and Validate does not look at
                // this value either.
                if (value != m_Rauheit_Alt)
                {
                    this.SetModified();
                    m_Rauheit_Alt = value;
                    changed = true;
                }
                // Notifications fire only on a real change, all together, as for the other
                // properties without a rule.
                if (changed)
                {
                    NotifyPropertyChangedStarted("Rauheit_Alt");
                    NotifyPropertyChanged("Rauheit_Alt");
                    NotifyPropertyChangedFinished("Rauheit_Alt");
                }
            }
        }

        /// <summary>
        /// Rauheit der Rohrinnenwandung k [mm]
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Rauheit der Rohrinnenwandung k [mm]")]
        [Unit("mm", "mm", "Millimeter ")]
        [EvdaniaMetaData("HaltungVerlustExt_RauheitRohr", -1, false, true, false, false, false, -1, true)]
        public double RauheitRohr
        {
            get { return m_RauheitRohr; }
            set
            {
                bool changed = false;
                // Starts at 0.1 millimetres and is not rounded, so 0.12345 is stored as given.
                if (value != m_RauheitRohr)
                {
                    this.SetModified();
                    m_RauheitRohr = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("RauheitRohr");
                // Only a negative roughness fails, so 0 passes.
                ruleHaltungVerlustRauheitRohr.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("RauheitRohr");
                    NotifyPropertyChangedFinished("RauheitRohr");
                }
            }
        }

        /// <summary>
        /// Anzahl Hausanschlüsse
        /// </summary>
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("Anzahl Hausanschlüsse")]
        [EvdaniaMetaData("HaltungVerlustExt_HausAnschlAnzahl", -1, false, true, false, false, false, -1, true)]
        public int HausAnschlAnzahl
        {
            get { return m_HausAnschlAnzahl; }
            set
            {
                bool changed = false;
                // Integer count starting at 0.
                if (value != m_HausAnschlAnzahl)
                {
                    this.SetModified();
                    m_HausAnschlAnzahl = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("HausAnschlAnzahl");
                // A negative count fails under Individualkonzept, and 0 passes.
                ruleHaltungVerlustHausAnschlAnzahl.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("HausAnschlAnzahl");
                    NotifyPropertyChangedFinished("HausAnschlAnzahl");
                }
            }
        }

        /// <summary>
        /// Verlustbeiwert Strömungszusammenführung
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Verlustbeiwert Strömungszusammenführung")]
        [EvdaniaMetaData("HaltungVerlustExt_VerlBeiwStroemZusammenfrng", 3, false, true, false, false, false, -1, true)]
        public double VerlBeiwStroemZusammenfrng
        {
            get { return m_VerlBeiwStroemZusammenfrng; }
            set
            {
                bool changed = false;
                // Rounded to three decimals like the other coefficients, but there is no rule, so
                // any value, negative included, is kept without a validation message.
                value = Math.Round(value, 3);
                if (value != m_VerlBeiwStroemZusammenfrng)
                {
                    this.SetModified();
                    m_VerlBeiwStroemZusammenfrng = value;
                    changed = true;
                }
                if (changed)
                {
                    // Notifications fire only when the rounded value differs from the stored one.
                    NotifyPropertyChangedStarted("VerlBeiwStroemZusammenfrng");
                    NotifyPropertyChanged("VerlBeiwStroemZusammenfrng");
                    NotifyPropertyChangedFinished("VerlBeiwStroemZusammenfrng");
                }
            }
        }

        /// <summary>
        /// Verlustbeiwert für Strömungszusammenführung verwenden
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Verlustbeiwert für Strömungszusammenführung verwenden")]
        [EvdaniaMetaData("HaltungVerlustExt_VerwendeVBWStroemungsZF", -1, false, true, false, false, false, -1, true)]
        public bool VerwendeVBWStroemungsZF
        {
            get { return m_VerwendeVBWStroemungsZF; }
            set
            {
                bool changed = false;
                // Starts true. There is no rule, and the flag is written to both command mappings
                // as set.
                if (value != m_VerwendeVBWStroemungsZF)
                {
                    this.SetModified();
                    m_VerwendeVBWStroemungsZF = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("VerwendeVBWStroemungsZF");
                    NotifyPropertyChanged("VerwendeVBWStroemungsZF");
                    NotifyPropertyChangedFinished("VerwendeVBWStroemungsZF");
                }
            }
        }
        #endregion Properties

        #region noGeneratorCode
        /// <summary>
        /// Returns false only when the owning entity's Individualkonzept is true and FaktorVoll is
        /// 0 or below; otherwise true, so with the concept off any factor passes. Entity is cast to
        /// RohrDO, so this check requires the owner to be a RohrDO.
        /// </summary>
        private bool CheckFaktorVvoll()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.FaktorVoll <= 0)
                return false;

            return true;
        }
        /// <summary>
        /// Negative house connection counts fail under Individualkonzept, while 0 passes.
        /// </summary>
        private bool CheckAnzahlHausAnschl()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.HausAnschlAnzahl < 0)
                return false;

            return true;
        }
        /// <summary>
        /// The length must be strictly positive under Individualkonzept: 0 fails and 0.01 passes.
        /// </summary>
        private bool CheckLaengeEinzelrohr()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.EinzelrohrLaenge <= 0)
                return false;

            return true;
        }
        /// <summary>
        /// Negative counts fail, and 0 passes.
        /// </summary>
        private bool CheckAnzahlEinzelrohr()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.EinzelrohrAnzahl < 0)
                return false;

            return true;
        }
        /// <summary>
        /// Negative counts fail, and 0 passes.
        /// </summary>
        private bool CheckStrassenEinlAnzahl()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.StrassenEinlAnzahl < 0)
                return false;

            return true;
        }
        /// <summary>
        /// Reads the rounded coefficient, so only values still negative after three-decimal
        /// rounding fail.
        /// </summary>
        private bool CheckVerlBeiwEinzelrohr()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.VerlBeiwEinzelrohr < 0)
                return false;

            return true;
        }
        /// <summary>
        /// Negative connection counts fail, and 0 passes.
        /// </summary>
        private bool CheckAnzahlRohrverbindungen()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.RohrverbAnzahl < 0)
                return false;

            return true;
        }
        /// <summary>
        /// Uses &lt;= 0, so a diameter of 0 fails, unlike the counts, where 0 is allowed.
        /// </summary>
        private bool CheckHausAnschlDurchmesser()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.HausAnschlDurchmesser <= 0)
                return false;

            return true;
        }
        /// <summary>
        /// Same strictly positive rule as the house connection diameter.
        /// </summary>
        private bool CheckStrassenEinlDurchmesser()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.StrassenEinlDurchmesser <= 0)
                return false;

            return true;
        }
        /// <summary>
        /// Negative coefficients fail under Individualkonzept.
        /// </summary>
        private bool CheckVerlBeiwertHausAnschl()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.VerlBeiwertHausAnschl < 0)
                return false;

            return true;
        }
        /// <summary>
        /// Negative coefficients fail under Individualkonzept.
        /// </summary>
        private bool CheckVerlBeiwertRohr()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.VerlBeiwertRohr < 0)
                return false;

            return true;
        }
        /// <summary>
        /// Negative coefficients fail under Individualkonzept.
        /// </summary>
        private bool CheckVerlBeiwertRohrverb()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.VerlBeiwertRohrverb < 0)
                return false;

            return true;
        }
        /// <summary>
        /// Negative coefficients fail under Individualkonzept.
        /// </summary>
        private bool CheckVerlBeiwertSchacht()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.VerlBeiwertSchacht < 0)
                return false;

            return true;
        }
        /// <summary>
        /// Negative coefficients fail under Individualkonzept.
        /// </summary>
        private bool CheckVerlBeiWertStrEinlauf()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.VerlBeiWertStrEinlauf < 0)
                return false;

            return true;
        }
        /// <summary>
        /// Reads the sum rounded to five decimals, so -0.000004 rounds to 0 and passes.
        /// </summary>
        private bool CheckSummeRaubeiwert()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.SummeRaubeiwert < 0)
                return false;

            return true;
        }
        /// <summary>
        /// A roughness of 0 passes; only negative values fail under Individualkonzept.
        /// </summary>
        private bool CheckRauheitRohr()
        {
            if (((RohrDO)Entity).Individualkonzept == true && this.RauheitRohr < 0)
                return false;

            return true;
        }
        /// <summary>
        /// Accepts 0 through 360 inclusive, so -0.1 and 360.1 fail while 0 and 360 pass. With
        /// Individualkonzept off, every angle passes.
        /// </summary>
        private bool CheckWinkelSchacht()
        {
            if (((RohrDO)Entity).Individualkonzept == true && (this.WinkelSchacht < 0 || this.WinkelSchacht > 360))
                return false;

            return true;
        }
        #endregion 

    }
}
