/*
 * Defines the validation rules for the EXTRAN parameter set data object as public static readonly
 * fields, so each rule is built once when the type is initialized and shared by all instances.
 * Each rule pairs a delegate, which hands the instance and one value to the rule's own Validate,
 * with an ordered list of check elements: 256-character length limits on the file-name strings,
 * lower or lower-and-upper bounds on numbers, reference checks, and condition delegates. The
 * condition delegates either compare the report and simulation dates directly or call instance
 * check methods, returning true when the object is acceptable. Severity is set per check, so one
 * rule can report both errors and warnings.
 */
using System;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// EXTRAN-Parametersatzklasse.
    /// </summary>
    public partial class ExtranParametersatzDO : RechenlaufParametersatzDO, IParametersatzBasis, IParametersatzExtran
    {
        #region ValidationRules
        /// <summary>
        /// Validierung der Property ErgebnisAusgabdateiVorprogramm
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzErgebnisAusgabdateiVorprogramm = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // The delegate reads its own static field only when it runs, after the initializer has
            // assigned it, so it reaches the finished rule. It passes the instance and the current
            // ErgebnisAusgabdateiVorprogramm value to that rule's Validate, which applies the
            // check list below. The constructor's last two arguments are a number from hashing the
            // field's name and the property name.
            return ExtranParametersatzDO.ruleExtranParametersatzErgebnisAusgabdateiVorprogramm.Validate(entity, entity.ErgebnisAusgabdateiVorprogramm);
        }
        , new CheckElement[]
        {
            new CheckLength() { Laenge = 256, Typ = ValidationType.Error }
        }
        , "ruleExtranParametersatzErgebnisAusgabdateiVorprogramm".GetHashCode()
        , "ErgebnisAusgabdateiVorprogramm");

        /// <summary>
        /// Validierung der Property Sonderprofildatei
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzSonderprofildatei = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Passes the Sonderprofildatei string to Validate; its single check is a CheckLength
            // with Laenge 256 at Error severity and no category.
            return ExtranParametersatzDO.ruleExtranParametersatzSonderprofildatei.Validate(entity, entity.Sonderprofildatei);
        }
        , new CheckElement[]
        {
            new CheckLength() { Laenge = 256, Typ = ValidationType.Error }
        }
        , "ruleExtranParametersatzSonderprofildatei".GetHashCode()
        , "Sonderprofildatei");

        /// <summary>
        /// Validierung der Property TrockenwetterEingabedatei
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzTrockenwetterEingabedatei = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Forwards the TrockenwetterEingabedatei value; like the other file-name rules, its
            // only check is CheckLength with Laenge 256, reported as an Error.
            return ExtranParametersatzDO.ruleExtranParametersatzTrockenwetterEingabedatei.Validate(entity, entity.TrockenwetterEingabedatei);
        }
        , new CheckElement[]
        {
            new CheckLength() { Laenge = 256, Typ = ValidationType.Error }
        }
        , "ruleExtranParametersatzTrockenwetterEingabedatei".GetHashCode()
        , "TrockenwetterEingabedatei");

        /// <summary>
        /// Validierung der Property TrockenwetterAusgabedatei
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzTrockenwetterAusgabedatei = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Forwards the TrockenwetterAusgabedatei value for the length check only. A separate
            // rule near the end, stored in a field with the suffix _1, carries the condition check
            // reported under the same property name.
            return ExtranParametersatzDO.ruleExtranParametersatzTrockenwetterAusgabedatei.Validate(entity, entity.TrockenwetterAusgabedatei);
        }
        , new CheckElement[]
        {
            new CheckLength() { Laenge = 256, Typ = ValidationType.Error }
        }
        , "ruleExtranParametersatzTrockenwetterAusgabedatei".GetHashCode()
        , "TrockenwetterAusgabedatei");

        /// <summary>
        /// Validierung der Property LaufendeAusgabedateiAlt
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzLaufendeAusgabedateiAlt = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Forwards LaufendeAusgabedateiAlt to Validate; the check list holds only the
            // 256-length limit at Error severity.
            return ExtranParametersatzDO.ruleExtranParametersatzLaufendeAusgabedateiAlt.Validate(entity, entity.LaufendeAusgabedateiAlt);
        }
        , new CheckElement[]
        {
            new CheckLength() { Laenge = 256, Typ = ValidationType.Error }
        }
        , "ruleExtranParametersatzLaufendeAusgabedateiAlt".GetHashCode()
        , "LaufendeAusgabedateiAlt");

        /// <summary>
        /// Validierung der Property LaufendeAusgabedateiIsybauEY
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzLaufendeAusgabedateiIsybauEY = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Forwards LaufendeAusgabedateiIsybauEY to Validate, checked against the same
            // 256-length limit as the other file-name strings.
            return ExtranParametersatzDO.ruleExtranParametersatzLaufendeAusgabedateiIsybauEY.Validate(entity, entity.LaufendeAusgabedateiIsybauEY);
        }
        , new CheckElement[]
        {
            new CheckLength() { Laenge = 256, Typ = ValidationType.Error }
        }
        , "ruleExtranParametersatzLaufendeAusgabedateiIsybauEY".GetHashCode()
        , "LaufendeAusgabedateiIsybauEY");

        /// <summary>
        /// Validierung der Property TeilnetzAusgabedatei
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzTeilnetzAusgabedatei = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Forwards TeilnetzAusgabedatei to Validate; its single check is CheckLength with
            // Laenge 256, reported as an Error.
            return ExtranParametersatzDO.ruleExtranParametersatzTeilnetzAusgabedatei.Validate(entity, entity.TeilnetzAusgabedatei);
        }
        , new CheckElement[]
        {
            new CheckLength() { Laenge = 256, Typ = ValidationType.Error }
        }
        , "ruleExtranParametersatzTeilnetzAusgabedatei".GetHashCode()
        , "TeilnetzAusgabedatei");

        /// <summary>
        /// Validierung der Property SeriensimulationAusgabedatei
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzSeriensimulationAusgabedatei = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Unlike the plain file-name rules, this one has two checks on
            // SeriensimulationAusgabedatei: the 256-length limit, then a condition that calls an
            // instance method.
            return ExtranParametersatzDO.ruleExtranParametersatzSeriensimulationAusgabedatei.Validate(entity, entity.SeriensimulationAusgabedatei);
        }
        , new CheckElement[]
        {
            new CheckLength() { Laenge = 256, Typ = ValidationType.Error },
            new CheckCondition<ExtranParametersatzDO>()
            {
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckNameErgebnisdateiSer decides the outcome; a false result reports the
                    // resource message as an Error in category Extran. The message text is fetched
                    // once, when the static initializer runs, not on each validation.
                    return Me.CheckNameErgebnisdateiSer();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_SeriensimulationAusgabedatei_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "Extran"
            }
        }
        , "ruleExtranParametersatzSeriensimulationAusgabedatei".GetHashCode()
        , "SeriensimulationAusgabedatei");

        /// <summary>
        /// Validierung der Property BerichtAnfang
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzBerichtAnfang = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Runs two conditions for BerichtAnfang. The first is the same ordering test as the
            // first BerichtEnde condition, so a reversed report range is reported under both
            // properties.
            return ExtranParametersatzDO.ruleExtranParametersatzBerichtAnfang.Validate(entity, entity.BerichtAnfang);
        }
        , new CheckElement[]
        {
            new CheckCondition<ExtranParametersatzDO>()
            {
                // The parameter named Me is the object being validated; each condition returns
                // true when the object is acceptable and false to raise its message.
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // DateTime.MinValue is treated as unset, so the check passes when either date
                    // is missing. Example: start 10:00 and end 08:00, both set, gives false and an
                    // Error; equal start and end pass because the comparison is <=.
                    return Me.BerichtAnfang == DateTime.MinValue || Me.BerichtEnde == DateTime.MinValue
                        || Me.BerichtAnfang <= Me.BerichtEnde;
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_BerichtAnfang_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "Extran"
            },
            new CheckCondition<ExtranParametersatzDO>()
            {
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // Only a Warning: the report start may not lie before the simulation start.
                    // Example: simulation start 06:00 and report start 05:00 gives false; if
                    // either date is MinValue the check passes.
                    return Me.BerichtAnfang == DateTime.MinValue || Me.SimulationAnfang == DateTime.MinValue
                        || Me.BerichtAnfang >= Me.SimulationAnfang;
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_BerichtAnfang_ConditionValidator2"),
                Typ = ValidationType.Warning,
                Category = "Extran"
            }
        }
        , "ruleExtranParametersatzBerichtAnfang".GetHashCode()
        , "BerichtAnfang");

        /// <summary>
        /// Validierung der Property BerichtEnde
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzBerichtEnde = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Validates BerichtEnde with the mirrored pair of conditions: order against
            // BerichtAnfang as an error, and position against SimulationEnde as a warning.
            return ExtranParametersatzDO.ruleExtranParametersatzBerichtEnde.Validate(entity, entity.BerichtEnde);
        }
        , new CheckElement[]
        {
            new CheckCondition<ExtranParametersatzDO>()
            {
                // Same comparison as the first BerichtAnfang condition, repeated so that the error
                // also appears under this property, with its own resource message.
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // Passes when either report date is MinValue; otherwise the start must be no
                    // later than the end, so equal times are accepted.
                    return Me.BerichtAnfang == DateTime.MinValue || Me.BerichtEnde == DateTime.MinValue
                        || Me.BerichtAnfang <= Me.BerichtEnde;
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_BerichtEnde_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "Extran"
            },
            new CheckCondition<ExtranParametersatzDO>()
            {
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // Warning when the report ends after the simulation ends. Example: simulation
                    // end 18:00 and report end 19:00 gives false; MinValue on either side skips
                    // the test.
                    return Me.BerichtEnde == DateTime.MinValue || Me.SimulationEnde == DateTime.MinValue
                        || Me.BerichtEnde <= Me.SimulationEnde;
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_BerichtEnde_ConditionValidator2"),
                Typ = ValidationType.Warning,
                Category = "Extran"
            }
        }
        , "ruleExtranParametersatzBerichtEnde".GetHashCode()
        , "BerichtEnde");

        /// <summary>
        /// Validierung der Property GlobaleSchachtoberflaeche
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzGlobaleSchachtoberflaeche = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // GlobaleSchachtoberflaeche is checked by CheckDouble with Lower 0.0 and
            // IncludeBoundaries true, at Error severity in category Extran.
            return ExtranParametersatzDO.ruleExtranParametersatzGlobaleSchachtoberflaeche.Validate(entity, entity.GlobaleSchachtoberflaeche);
        }
        , new CheckElement[]
        {
            new CheckDouble() { Lower = 0.0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzGlobaleSchachtoberflaeche".GetHashCode()
        , "GlobaleSchachtoberflaeche");

        /// <summary>
        /// Validierung der Property HoehendifferenzEinstauiteration
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzHoehendifferenzEinstauiteration = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Same bound of 0.0 as the surface rule, but with IncludeBoundaries false; that flag
            // is the only difference in configuration between the two.
            return ExtranParametersatzDO.ruleExtranParametersatzHoehendifferenzEinstauiteration.Validate(entity, entity.HoehendifferenzEinstauiteration);
        }
        , new CheckElement[]
        {
            new CheckDouble() { Lower = 0.0, IncludeBoundaries = false, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzHoehendifferenzEinstauiteration".GetHashCode()
        , "HoehendifferenzEinstauiteration");

        /// <summary>
        /// Validierung der Property CourantFaktor
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzCourantFaktor = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // CourantFaktor uses the exclusive lower bound 0.0 like the height difference, but its
            // severity is Warning, so a value out of range is reported without being an error.
            return ExtranParametersatzDO.ruleExtranParametersatzCourantFaktor.Validate(entity, entity.CourantFaktor);
        }
        , new CheckElement[]
        {
            new CheckDouble() { Lower = 0.0, IncludeBoundaries = false, Typ = ValidationType.Warning, Category = "Extran" }
        }
        , "ruleExtranParametersatzCourantFaktor".GetHashCode()
        , "CourantFaktor");

        /// <summary>
        /// Validierung der Property MinimalerZeitschritt
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzMinimalerZeitschritt = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // MinimalerZeitschritt gets two error checks: a CheckDouble with Lower 0.001 and
            // boundaries included, then a condition handled by an instance method.
            return ExtranParametersatzDO.ruleExtranParametersatzMinimalerZeitschritt.Validate(entity, entity.MinimalerZeitschritt);
        }
        , new CheckElement[]
        {
            new CheckDouble() { Lower = 0.001, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" },
            new CheckCondition<ExtranParametersatzDO>()
            {
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckMinZeitschritt decides the second check; a false result reports the
                    // resource message as an Error, in addition to any failure of the bound check
                    // before it.
                    return Me.CheckMinZeitschritt();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_MinimalerZeitschritt_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "Extran"
            }
        }
        , "ruleExtranParametersatzMinimalerZeitschritt".GetHashCode()
        , "MinimalerZeitschritt");

        /// <summary>
        /// Validierung der Property ZeitschrittRohrverlaengerung
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzZeitschrittRohrverlaengerung = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // ZeitschrittRohrverlaengerung is bounded below by 0.0 with the boundary included, at
            // Error severity.
            return ExtranParametersatzDO.ruleExtranParametersatzZeitschrittRohrverlaengerung.Validate(entity, entity.ZeitschrittRohrverlaengerung);
        }
        , new CheckElement[]
        {
            new CheckDouble() { Lower = 0.0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzZeitschrittRohrverlaengerung".GetHashCode()
        , "ZeitschrittRohrverlaengerung");

        /// <summary>
        /// Validierung der Property Verdunstungsrate
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzVerdunstungsrate = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Verdunstungsrate has the inclusive lower bound 0.0; unlike most numeric checks here,
            // no Category is set on it.
            return ExtranParametersatzDO.ruleExtranParametersatzVerdunstungsrate.Validate(entity, entity.Verdunstungsrate);
        }
        , new CheckElement[]
        {
            new CheckDouble() { Lower = 0.0, IncludeBoundaries = true, Typ = ValidationType.Error }
        }
        , "ruleExtranParametersatzVerdunstungsrate".GetHashCode()
        , "Verdunstungsrate");

        /// <summary>
        /// Validierung der Property ZuflussanteilSchachtUnten
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzZuflussanteilSchachtUnten = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // ZuflussanteilSchachtUnten is the one double rule with both bounds: Lower 0.0 and
            // Upper 1.0, boundaries included, so 0, 0.5 and 1 are configured as inside.
            return ExtranParametersatzDO.ruleExtranParametersatzZuflussanteilSchachtUnten.Validate(entity, entity.ZuflussanteilSchachtUnten);
        }
        , new CheckElement[]
        {
            new CheckDouble() { Lower = 0.0, Upper = 1.0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzZuflussanteilSchachtUnten".GetHashCode()
        , "ZuflussanteilSchachtUnten");

        /// <summary>
        /// Validierung der Property SimulationZeitschritt
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzSimulationZeitschritt = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // SimulationZeitschritt is checked by CheckDouble with Lower 0.0 and the boundary
            // included, at Error severity.
            return ExtranParametersatzDO.ruleExtranParametersatzSimulationZeitschritt.Validate(entity, entity.SimulationZeitschritt);
        }
        , new CheckElement[]
        {
            new CheckDouble() { Lower = 0.0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzSimulationZeitschritt".GetHashCode()
        , "SimulationZeitschritt");

        /// <summary>
        /// Validierung der Property BerichtZeitschritt
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzBerichtZeitschritt = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // BerichtZeitschritt is checked only by conditions: a positivity error first, then a
            // warning from an instance method.
            return ExtranParametersatzDO.ruleExtranParametersatzBerichtZeitschritt.Validate(entity, entity.BerichtZeitschritt);
        }
        , new CheckElement[]
        {
            new CheckCondition<ExtranParametersatzDO>()
            {
                // This condition works on the value's TotalSeconds rather than on a numeric bound
                // check.
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // Any zero or negative interval fails. Example: an interval of 0 seconds gives
                    // false and an Error, while half a second gives 0.5 and passes.
                    return Me.BerichtZeitschritt.TotalSeconds > 0;
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_BerichtZeitschritt_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "Extran"
            },
            new CheckCondition<ExtranParametersatzDO>()
            {
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckAusgabezeitschritt decides the second check, which is only a Warning;
                    // the positivity error above is evaluated independently of it.
                    return Me.CheckAusgabezeitschritt();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_BerichtZeitschritt_ConditionValidator2"),
                Typ = ValidationType.Warning,
                Category = "Extran"
            }
        }
        , "ruleExtranParametersatzBerichtZeitschritt".GetHashCode()
        , "BerichtZeitschritt");

        /// <summary>
        /// Validierung der Property MaxEinstauiterationen
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzMaxEinstauiterationen = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // MaxEinstauiterationen uses CheckInt with Lower 1 and Upper 15, boundaries included:
            // 0 and 16 are configured outside, 1 and 15 inside.
            return ExtranParametersatzDO.ruleExtranParametersatzMaxEinstauiterationen.Validate(entity, entity.MaxEinstauiterationen);
        }
        , new CheckElement[]
        {
            new CheckInt() { Lower = 1, Upper = 15, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzMaxEinstauiterationen".GetHashCode()
        , "MaxEinstauiterationen");

        /// <summary>
        /// Validierung der Property KosimCSVDatei
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzKosimCSVDatei = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // KosimCSVDatei receives the same 256-length Error check as the other file-name
            // strings.
            return ExtranParametersatzDO.ruleExtranParametersatzKosimCSVDatei.Validate(entity, entity.KosimCSVDatei);
        }
        , new CheckElement[]
        {
            new CheckLength() { Laenge = 256, Typ = ValidationType.Error }
        }
        , "ruleExtranParametersatzKosimCSVDatei".GetHashCode()
        , "KosimCSVDatei");

        /// <summary>
        /// Validierung der Property Mindesthaltungslaenge
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzMindesthaltungslaenge = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Mindesthaltungslaenge is bounded below by 0.0 with the boundary included, at Error
            // severity.
            return ExtranParametersatzDO.ruleExtranParametersatzMindesthaltungslaenge.Validate(entity, entity.Mindesthaltungslaenge);
        }
        , new CheckElement[]
        {
            new CheckDouble() { Lower = 0.0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzMindesthaltungslaenge".GetHashCode()
        , "Mindesthaltungslaenge");

        /// <summary>
        /// Validierung der Property FinalHotStart
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzFinalHotStart = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // FinalHotStart gets the 256-length limit plus a condition from an instance method,
            // both at Error severity.
            return ExtranParametersatzDO.ruleExtranParametersatzFinalHotStart.Validate(entity, entity.FinalHotStart);
        }
        , new CheckElement[]
        {
            new CheckLength() { Laenge = 256, Typ = ValidationType.Error },
            new CheckCondition<ExtranParametersatzDO>()
            {
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckNameFinalHotStart decides the outcome; false reports the FinalHotStart
                    // resource message as an Error in category Extran.
                    return Me.CheckNameFinalHotStart();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_FinalHotStart_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "Extran"
            }
        }
        , "ruleExtranParametersatzFinalHotStart".GetHashCode()
        , "FinalHotStart");

        /// <summary>
        /// Validierung der Property TWKonstanteZeitschritte
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzTWKonstanteZeitschritte = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // TWKonstanteZeitschritte is an integer with Lower 0 and the boundary included, so
            // only negative counts are configured as invalid.
            return ExtranParametersatzDO.ruleExtranParametersatzTWKonstanteZeitschritte.Validate(entity, entity.TWKonstanteZeitschritte);
        }
        , new CheckElement[]
        {
            new CheckInt() { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzTWKonstanteZeitschritte".GetHashCode()
        , "TWKonstanteZeitschritte");

        /// <summary>
        /// Validierung der Property TWMaxIterationen
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzTWMaxIterationen = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // TWMaxIterationen has the same inclusive integer lower bound of 0 as
            // TWKonstanteZeitschritte.
            return ExtranParametersatzDO.ruleExtranParametersatzTWMaxIterationen.Validate(entity, entity.TWMaxIterationen);
        }
        , new CheckElement[]
        {
            new CheckInt() { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzTWMaxIterationen".GetHashCode()
        , "TWMaxIterationen");

        /// <summary>
        /// Validierung der Property TWMinDurchflussaenderung
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzTWMinDurchflussaenderung = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // TWMinDurchflussaenderung is a double with the inclusive lower bound 0.0, at Error
            // severity.
            return ExtranParametersatzDO.ruleExtranParametersatzTWMinDurchflussaenderung.Validate(entity, entity.TWMinDurchflussaenderung);
        }
        , new CheckElement[]
        {
            new CheckDouble() { Lower = 0.0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzTWMinDurchflussaenderung".GetHashCode()
        , "TWMinDurchflussaenderung");

        /// <summary>
        /// Validierung der Property HystemParametersatz
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzHystemParametersatz = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // HystemParametersatz is checked only by a condition. A second rule further down
            // checks the reference field behind it under the same property name.
            return ExtranParametersatzDO.ruleExtranParametersatzHystemParametersatz.Validate(entity, entity.HystemParametersatz);
        }
        , new CheckElement[]
        {
            new CheckCondition<ExtranParametersatzDO>()
            {
                // The condition has no value check of its own; the instance method decides.
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckHypar decides; false reports the resource message as an Error. The
                    // category here is written "EXTRAN" in capitals.
                    return Me.CheckHypar();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_HystemParametersatz_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "EXTRAN"
            }
        }
        , "ruleExtranParametersatzHystemParametersatz".GetHashCode()
        , "HystemParametersatz");

        /// <summary>
        /// Validierung der Property HystemParametersatzRef
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzHystemParametersatzRef = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Passes the backing field m_HystemParametersatzRef rather than a property, while the
            // last argument names HystemParametersatz without the Ref suffix. The CheckReference
            // is marked Optional and has an empty Category and ErrorNumber.
            return ExtranParametersatzDO.ruleExtranParametersatzHystemParametersatzRef.Validate(entity, entity.m_HystemParametersatzRef);
        }
        , new CheckElement[]
        {
            new CheckReference() { Reference = "HystemParametersatz", Typ = ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" }
        }
        , "ruleExtranParametersatzHystemParametersatzRef".GetHashCode()
        , "HystemParametersatz");

        /// <summary>
        /// Validierung der Property InexParameterRef
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzInexParameterRef = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Passes the backing field m_InexParameterRef to an optional CheckReference named
            // InexParameter, at Error severity in category Extran.
            return ExtranParametersatzDO.ruleExtranParametersatzInexParameterRef.Validate(entity, entity.m_InexParameterRef);
        }
        , new CheckElement[]
        {
            new CheckReference() { Reference = "InexParameter", Typ = ValidationType.Error, Optional = true, Category = "Extran", ErrorNumber = "" }
        }
        , "ruleExtranParametersatzInexParameterRef".GetHashCode()
        , "InexParameter");

        /// <summary>
        /// Validierung der Property RisoParameterRef
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzRisoParameterRef = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Passes the backing field m_RisoParameterRef to an optional CheckReference named
            // RisoParameter, at Error severity.
            return ExtranParametersatzDO.ruleExtranParametersatzRisoParameterRef.Validate(entity, entity.m_RisoParameterRef);
        }
        , new CheckElement[]
        {
            new CheckReference() { Reference = "RisoParameter", Typ = ValidationType.Error, Optional = true, Category = "Extran", ErrorNumber = "" }
        }
        , "ruleExtranParametersatzRisoParameterRef".GetHashCode()
        , "RisoParameter");

        /// <summary>
        /// Validierung der Property Schachtueberstauflaeche
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzSchachtueberstauflaeche = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Schachtueberstauflaeche is checked as an integer with the inclusive lower bound 0.
            return ExtranParametersatzDO.ruleExtranParametersatzSchachtueberstauflaeche.Validate(entity, entity.Schachtueberstauflaeche);
        }
        , new CheckElement[]
        {
            new CheckInt() { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzSchachtueberstauflaeche".GetHashCode()
        , "Schachtueberstauflaeche");

        /// <summary>
        /// Validierung der Property VerdunstungRef
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzVerdunstungRef = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // The Verdunstung reference is the only reference check here at Warning severity; it
            // too is optional and reads the backing field m_VerdunstungRef.
            return ExtranParametersatzDO.ruleExtranParametersatzVerdunstungRef.Validate(entity, entity.m_VerdunstungRef);
        }
        , new CheckElement[]
        {
            new CheckReference() { Reference = "Verdunstung", Typ = ValidationType.Warning, Optional = true, Category = "Extran", ErrorNumber = "" }
        }
        , "ruleExtranParametersatzVerdunstungRef".GetHashCode()
        , "Verdunstung");

        /// <summary>
        /// Validierung der Property OnlineAnpassungDauer
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzOnlineAnpassungDauer = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // OnlineAnpassungDauer is an integer with the inclusive lower bound 0.
            return ExtranParametersatzDO.ruleExtranParametersatzOnlineAnpassungDauer.Validate(entity, entity.OnlineAnpassungDauer);
        }
        , new CheckElement[]
        {
            new CheckInt() { Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzOnlineAnpassungDauer".GetHashCode()
        , "OnlineAnpassungDauer");

        /// <summary>
        /// Validierung der Property IntervallSystemzustand
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzIntervallSystemzustand = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // IntervallSystemzustand starts at 1 with the boundary included, so 0 is configured as
            // invalid, unlike the other integer rules that start at 0.
            return ExtranParametersatzDO.ruleExtranParametersatzIntervallSystemzustand.Validate(entity, entity.IntervallSystemzustand);
        }
        , new CheckElement[]
        {
            new CheckInt() { Lower = 1, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran" }
        }
        , "ruleExtranParametersatzIntervallSystemzustand".GetHashCode()
        , "IntervallSystemzustand");

        /// <summary>
        /// Validierung der Property OnlineAnpassungMaxMessdatenAge
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzOnlineAnpassungMaxMessdatenAge = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // OnlineAnpassungMaxMessdatenAge is checked only by a condition, in category HE-Online
            // instead of Extran.
            return ExtranParametersatzDO.ruleExtranParametersatzOnlineAnpassungMaxMessdatenAge.Validate(entity, entity.OnlineAnpassungMaxMessdatenAge);
        }
        , new CheckElement[]
        {
            new CheckCondition<ExtranParametersatzDO>()
            {
                // The parameter Me is the object under validation; the check reads no property
                // itself.
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckOnlineAnpassungMaxMessdatenAlter decides the outcome; false reports the
                    // resource message as an Error.
                    return Me.CheckOnlineAnpassungMaxMessdatenAlter();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_OnlineAnpassungMaxMessdatenAge_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "HE-Online"
            }
        }
        , "ruleExtranParametersatzOnlineAnpassungMaxMessdatenAge".GetHashCode()
        , "OnlineAnpassungMaxMessdatenAge");

        /// <summary>
        /// Validierung der Property OnlineAnpassungAbsenkungZiel
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzOnlineAnpassungAbsenkungZiel = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // OnlineAnpassungAbsenkungZiel is checked only by a condition, also in category
            // HE-Online.
            return ExtranParametersatzDO.ruleExtranParametersatzOnlineAnpassungAbsenkungZiel.Validate(entity, entity.OnlineAnpassungAbsenkungZiel);
        }
        , new CheckElement[]
        {
            new CheckCondition<ExtranParametersatzDO>()
            {
                // The whole decision sits in the called instance method.
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckOnlineAnpassungAbsenkungZiel decides; false reports the resource
                    // message as an Error.
                    return Me.CheckOnlineAnpassungAbsenkungZiel();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_OnlineAnpassungAbsenkungZiel_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "HE-Online"
            }
        }
        , "ruleExtranParametersatzOnlineAnpassungAbsenkungZiel".GetHashCode()
        , "OnlineAnpassungAbsenkungZiel");

        /// <summary>
        /// Validierung der Property Name
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatz = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // An object-wide rule: it passes Name but gives an empty property name, and it runs
            // five checks in order: the date overlap warning, uniqueness, and three name and file
            // conditions.
            return ExtranParametersatzDO.ruleExtranParametersatz.Validate(entity, entity.Name);
        }
        , new CheckElement[]
        {
            new CheckCondition<ExtranParametersatzDO>()
            {
                // Unlike the per-property date checks, this condition has no exemption for
                // DateTime.MinValue.
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // Passes only when the report window and the simulation window overlap, with
                    // strict comparisons. Example: report 10:00–12:00 and simulation 11:00–13:00
                    // passes; a report ending exactly at the simulation start fails and raises a
                    // Warning.
                    return Me.BerichtAnfang < Me.SimulationEnde && Me.BerichtEnde > Me.SimulationAnfang;
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_CV_ConditionClassValidator1"),
                Typ = ValidationType.Warning
            },
            new CheckUnique<ExtranParametersatzDO>() { Typ = ValidationType.Error, Category = "Extran" },
            new CheckCondition<ExtranParametersatzDO>()
            {
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckNameErgebnisdatei decides this Error, which follows the CheckUnique
                    // error in the list.
                    return Me.CheckNameErgebnisdatei();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_CV_ConditionClassValidator2"),
                Typ = ValidationType.Error,
                Category = "Extran"
            },
            new CheckCondition<ExtranParametersatzDO>()
            {
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckNameHotstartDatei decides this Error; this check sets no Category.
                    return Me.CheckNameHotstartDatei();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_CV_ConditionClassValidator3"),
                Typ = ValidationType.Error
            },
            new CheckCondition<ExtranParametersatzDO>()
            {
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckWellendatei decides the last object-wide check, reported as an Error in
                    // category Extran.
                    return Me.CheckWellendatei();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_CV_ConditionClassValidator4"),
                Typ = ValidationType.Error,
                Category = "Extran"
            }
        }
        , "ruleExtranParametersatz".GetHashCode()
        , "");

        /// <summary>
        /// Validierung der Property TrockenwetterAusgabedatei
        /// </summary>
        public static readonly ValidationRule<ExtranParametersatzDO> ruleExtranParametersatzTrockenwetterAusgabedatei_1 = new ValidationRule<ExtranParametersatzDO>(delegate(ExtranParametersatzDO entity)
        {
            // Although filed under TrockenwetterAusgabedatei, this rule passes the Name value to
            // Validate. It lives in its own field, next to the length rule for the same property.
            return ExtranParametersatzDO.ruleExtranParametersatzTrockenwetterAusgabedatei_1.Validate(entity, entity.Name);
        }
        , new CheckElement[]
        {
            new CheckCondition<ExtranParametersatzDO>()
            {
                // The only check here is this condition; the 256-length limit for the same file
                // name lives in the separate rule above.
                Condition = delegate(ExtranParametersatzDO Me)
                {
                    // CheckTWAusgabedatei decides; false reports the resource message as an Error
                    // in category Extran.
                    return Me.CheckTWAusgabedatei();
                },
                Message = EvdaniaObjektDO.GetResourceString("ExtranParametersatzDO_TrockenwetterAusgabedatei_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "Extran"
            }
        }
        , "ruleExtranParametersatzTrockenwetterAusgabedatei_1".GetHashCode()
        , "TrockenwetterAusgabedatei");
        
        #endregion

    }
}
