/*
 * Checks that no area geometry is split into several parts or has holes, and reports an error
 * through a static validation rule. Validate and ValidateClass each combine the base result with
 * that rule, and the rule's condition calls CheckMultipartDonutFlaechen. That check scans plain
 * areas, catchment areas and parcels in turn. A caller may preset ResultSetting to supply the
 * answer for one call instead of a scan.
 */
using Evdania.Business.Framework;

using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    [System.ComponentModel.Description("")]
    [System.Serializable()]
    public class GipsMultipartDonutValidatorDO : EvdaniaObjektDO
    {
        /// <summary>
        /// A single error-level condition in category "Gips" makes up this rule, and its delegate
        /// validates the entity under its Name.
        /// </summary>
        public static ValidationRule<GipsMultipartDonutValidatorDO> ruleGipsMultipartDonutValidator = new ValidationRule<GipsMultipartDonutValidatorDO>(
            delegate (GipsMultipartDonutValidatorDO entity)
            {
                return ruleGipsMultipartDonutValidator.Validate(entity, entity.Name);
            },
            new CheckElement[] {
                new CheckCondition<GipsMultipartDonutValidatorDO>{ Typ = Evdania.Basestructures.Enums.ValidationType.Error, Category = "Gips", Condition = (Me) => { return Me.CheckMultipartDonutFlaechen(); }, Message = EvdaniaObjektDO.GetResourceString("GipsMultipartDonutValidatorDO_CV_ConditionClassValidator1") },
            }, "ruleGipsMultipartDonutValidator".GetHashCode(), ""
        );

        public override int GetHelpId() { return 0; }

        protected override bool ResultOutput { get { return false; } }
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command) { }
        protected override bool ModelOutput { get { return false; } }
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command) { }
        protected override string ResultTable { get { return string.Empty; } }

        public override bool Validate()
        {
            bool retValue = base.Validate();

            // Because &= does not short-circuit, the rule is still evaluated when the base
            // validation has already failed.
            retValue &= ruleGipsMultipartDonutValidator.IsValid(this);

            return retValue;
        }

        public override bool ValidateClass()
        {
            bool retValue = base.ValidateClass();

            retValue &= ruleGipsMultipartDonutValidator.IsValid(this);

            return retValue;
        }

	    #region Eigene Klassenmethoden

        public bool? ResultSetting { get; set; }

        /// <summary>
        /// True bedeutet OK. Der Name ergibt sich aus der GIPS-Wrapper-Funktion.
        /// </summary>
        public bool CheckMultipartDonutFlaechen()
        {
            // The comparison with true also covers a system that is not an ExtranSystem, where the
            // null result skips the check and reports OK.
            if ((EvdaniaSystem as ExtranSystem)?.Fehlerkriterien.MultipartDonutFlaechenVorhanden != true)
            {
                return true;
            }

            bool retValue;

            // A preset result replaces the geometry scan once; it is cleared as it is used.
            if( ResultSetting != null)
            {
                retValue = (bool)ResultSetting;
                ResultSetting = null;
                return retValue;
            }

            // Each list is fetched only while every earlier list passed, so the scan stops at the
            // first list holding an offending area.
            retValue = Check(EvdaniaSystem.GetList<FlaecheDO>());
            if (retValue)
            {
                retValue = Check(EvdaniaSystem.GetList<GipsEinzugsflaecheDO>());
            }
            if (retValue)
            {
                retValue = Check(EvdaniaSystem.GetList<FlurstueckDO>());
            }

            // Also cleared after a full scan, so a later call scans again unless ResultSetting
            // is set anew.
            ResultSetting = null;
            return retValue;
        }

        private bool Check<T>(System.Collections.Generic.List<T> flaechen) where T : Evdania.Extran.Data.DataObjects.IFlaeche
        {
            foreach (var flaeche in flaechen)
            {
                // One offending geometry is enough, so the loop returns false at the first hit.
                if (IsMultipartDonutFlaeche(flaeche.Geometry))
                {
                    return false;
                }
            }

            return true;
        }

        private bool IsMultipartDonutFlaeche(MultiPolygon multiPolygon)
        {
            // A missing geometry counts as OK.
            if (multiPolygon == null)
            {
                return false;
            }
            else if (multiPolygon.Geometries.Length == 1)
            {
                var linne = multiPolygon.Geometries[0];

                if (linne.NumGeometries == 1)
                {
                    // A part that is not a Polygon yields null here, which is not 0, so it counts
                    // as offending.
                    if ((linne as Polygon)?.NumInteriorRings == 0)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion       
    }
}
