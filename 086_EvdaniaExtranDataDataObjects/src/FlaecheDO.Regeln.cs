/*
 * Builds, once per type, the static validation rules for surface objects and then sets several
 * static defaults. Each field gets a delegate that reads the value to check and calls Validate on
 * that field's static rule, plus an array of checks. The delegate and the checks are bundled into
 * a BF.ValidationRule with an integer id and the name of the field it reports against. Reference
 * rules read the private m_…Ref backing fields rather than public properties. The last rule checks
 * the whole object through Name and has an empty field name. The plain defaults are assigned only
 * after every rule exists.
 */
using System;
using System.ComponentModel;
using NetTopologySuite.Geometries;
using Evdania.Extran.Database;
using BF = Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    using System.Runtime.InteropServices;
    using BSE = Evdania.Basestructures.Enums;

    /// <summary>
    /// Fl&#228;che
    /// </summary>
    public partial class FlaecheDO : ModellObjektDO, IGipsObjectExt, BF.IExtendedObject, Evdania.Gis.Interfaces.IGeometrieObjekt, Evdania.Gis.Interfaces.IMapObjekt, IFlaeche, IProjectableGeometry, IStaticFilterInMehrfachzuweisung, Evdania.Basestructures.IImportConstraint, IMultiPolygonGeometry
    {
        /// <summary>
        /// Static constructor, run by the runtime once before the type is first used. If any
        /// statement here throws, for example a resource lookup in GetResourceString, the runtime
        /// raises TypeInitializationException and the type cannot be used for the rest of the
        /// process.
        /// </summary>
        static FlaecheDO()
        {
            #region rule for Groesse
            // The lambda reads the static field ruleFlaecheGroesse when it is invoked, not when it
            // is created, so it can refer to the rule that is only assigned further down. The same
            // pattern holds for every rule below. Calling the delegate before that assignment
            // would dereference null.
            Func<FlaecheDO, BF.ValidateResult> imFuncGroesse = (FlaecheDO entity) => { return ruleFlaecheGroesse.Validate(entity, entity.Groesse); };
            // Groesse is checked three ways. It must be at least FaktorGeometry, with the bound
            // included. It must be a finite number. It should also agree with the geometry-derived
            // size through CheckDifferenzGroesseGeomGroesse, and only that last check is a
            // warning. For example, Groesse = double.PositiveInfinity fails the second check with
            // an error.
            BF.CheckElement[] imChecksGroesse = new BF.CheckElement[]
                {
                    new BF.CheckDouble () { Lower = FaktorGeometry, IncludeBoundaries = true, Typ = BSE.ValidationType.Error, Category = "HYSTEM" },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => !double.IsNaN (Me.Groesse) && !double.IsInfinity (Me.Groesse),
                        Message = GetResourceString("FlaecheDO_Groesse_ConditionValidator1"),
                        Typ = BSE.ValidationType.Error, Category = "HYSTEM"
                    },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckDifferenzGroesseGeomGroesse (),
                        Message = GetResourceString("FlaecheDO_Groesse_ConditionValidator2"),
                        Typ = BSE.ValidationType.Warning                        
                    }
                };
            // The rule id is the hash of the rule's own name string. On .NET Core and later,
            // string hashes are randomized per process, so such an id is only comparable within
            // one run.
            ruleFlaecheGroesse = new BF.ValidationRule<FlaecheDO>(imFuncGroesse, imChecksGroesse, "ruleFlaecheGroesse".GetHashCode (), "Groesse");
            #endregion

            #region rule for Regenschreiber
            // Regenschreiber has only a presence check, and a failure is reported as a warning,
            // not an error.
            Func<FlaecheDO, BF.ValidateResult> imFuncRegenschreiber = (FlaecheDO entity) => { return ruleFlaecheRegenschreiber.Validate(entity, entity.Regenschreiber); };
            BF.CheckElement[] imChecksRegenschreiber = new BF.CheckElement[]
                {
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckRegenschreiberPresent (),
                        Message = GetResourceString("FlaecheDO_Regenschreiber_ConditionValidator1"),
                        Typ = BSE.ValidationType.Warning, Category = "Hystem"
                    }
                };
            ruleFlaecheRegenschreiber = new BF.ValidationRule<FlaecheDO>(imFuncRegenschreiber, imChecksRegenschreiber, "ruleFlaecheRegenschreiber".GetHashCode (), "Regenschreiber");
            #endregion

            #region rule for Regenschreiber referent	
            // This rule validates the backing field m_RegenschreiberRef instead of the
            // Regenschreiber property, so it sees the stored reference object itself.
            Func<FlaecheDO, BF.ValidateResult> imFuncRegenschreiberRef = (FlaecheDO entity) => { return ruleFlaecheRegenschreiberRef.Validate(entity, entity.m_RegenschreiberRef); };
            // The reference check is flagged Optional and reports an Error, while the value rule
            // above reports only a Warning for the same field.
            BF.CheckElement[] imChecksRegenschreiberRef = new BF.CheckElement[]
                {
                    new BF.CheckReference () { Reference = "Regenschreiber", Typ = BSE.ValidationType.Error, Optional = true, Category = "Hystem", ErrorNumber = ""}
                };
            // It is registered under the same field name "Regenschreiber" as the value rule, so
            // both rules report against one field and differ only by id.
            ruleFlaecheRegenschreiberRef = new BF.ValidationRule<FlaecheDO>(imFuncRegenschreiberRef, imChecksRegenschreiberRef, "ruleFlaecheRegenschreiberRef".GetHashCode (), "Regenschreiber");
            #endregion

            #region rule for Haltung
            Func<FlaecheDO, BF.ValidateResult> imFuncHaltung = (FlaecheDO entity) => { return ruleFlaecheHaltung.Validate(entity, entity.Haltung); };
            BF.CheckElement[] imChecksHaltung = new BF.CheckElement[]
                {
                    new BF.CheckCondition<FlaecheDO>
                    {
                        // CheckHaltungDoesNotHaveTwoOutlets is the only value check on Haltung,
                        // and it reports a warning.
                        Condition = (FlaecheDO Me) => Me.CheckHaltungDoesNotHaveTwoOutlets (),
                        Message = GetResourceString("FlaecheDO_Haltung_ConditionValidator2"),
                        Typ = BSE.ValidationType.Warning, Category = "Hystem"
                    }
                };
            ruleFlaecheHaltung = new BF.ValidationRule<FlaecheDO>(imFuncHaltung, imChecksHaltung, "ruleFlaecheHaltung".GetHashCode (), "Haltung");
            #endregion

            #region rule for Haltung referent	
            Func<FlaecheDO, BF.ValidateResult> imFuncHaltungRef = (FlaecheDO entity) => { return ruleFlaecheHaltungRef.Validate(entity, entity.m_HaltungRef); };
            // Unlike the Regenschreiber and Parametersatz references, a failing Haltung reference
            // is only a Warning.
            BF.CheckElement[] imChecksHaltungRef = new BF.CheckElement[]
                {
                    new BF.CheckReference () { Reference = "Haltung", Typ = BSE.ValidationType.Warning, Optional = true, Category = "Hystem", ErrorNumber = ""}
                };
            ruleFlaecheHaltungRef = new BF.ValidationRule<FlaecheDO>(imFuncHaltungRef, imChecksHaltungRef, "ruleFlaecheHaltungRef".GetHashCode (), "Haltung");
            #endregion

            #region rule for AnzahlSpeicher
            Func<FlaecheDO, BF.ValidateResult> imFuncAnzahlSpeicher = (FlaecheDO entity) => { return ruleFlaecheAnzahlSpeicher.Validate(entity, entity.AnzahlSpeicher); };
            // AnzahlSpeicher must lie in 0..4, both ends allowed. Under KalypsoWahlweise it must
            // also be at least 1, unless IstInModusAbflussbildung2D is set. For example,
            // KalypsoWahlweise with AnzahlSpeicher = 0 outside 2D mode fails with an error, while
            // the same values in 2D mode pass. Any other calculation method accepts 0.
            BF.CheckElement[] imChecksAnzahlSpeicher = new BF.CheckElement[]
                {
                    new BF.CheckInt () { Lower = 0, Upper = 4, IncludeBoundaries = true, Typ = BSE.ValidationType.Error, Category = "Hystem" },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.BerechnungSpeicherkonstante != EBerechnungSpeicherkonstante.KalypsoWahlweise || Me.AnzahlSpeicher >= 1 || Me.IstInModusAbflussbildung2D,
                        Message = GetResourceString("FlaecheDO_AnzahlSpeicher_ConditionValidator1"),
                        Typ = BSE.ValidationType.Error
                    }
                };
            ruleFlaecheAnzahlSpeicher = new BF.ValidationRule<FlaecheDO>(imFuncAnzahlSpeicher, imChecksAnzahlSpeicher, "ruleFlaecheAnzahlSpeicher".GetHashCode (), "AnzahlSpeicher");
            #endregion

            #region rule for Speicherkonstante
            Func<FlaecheDO, BF.ValidateResult> imFuncSpeicherkonstante = (FlaecheDO entity) => { return ruleFlaecheSpeicherkonstante.Validate(entity, entity.Speicherkonstante); };
            BF.CheckElement[] imChecksSpeicherkonstante = new BF.CheckElement[]
                {
                    new BF.CheckCondition<FlaecheDO>
                    {
                        // The whole Speicherkonstante check sits in CheckSpeicherkonstante. Its
                        // failure is an Error and carries no Category, unlike most checks here.
                        Condition = (FlaecheDO Me) => Me.CheckSpeicherkonstante (),
                        Message = GetResourceString("FlaecheDO_Speicherkonstante_ConditionValidator1"),
                        Typ = BSE.ValidationType.Error
                    }
                };
            ruleFlaecheSpeicherkonstante = new BF.ValidationRule<FlaecheDO>(imFuncSpeicherkonstante, imChecksSpeicherkonstante, "ruleFlaecheSpeicherkonstante".GetHashCode (), "Speicherkonstante");
            #endregion

            #region rule for Schwerpunktlaufzeit
            Func<FlaecheDO, BF.ValidateResult> imFuncSchwerpunktlaufzeit = (FlaecheDO entity) => { return ruleFlaecheSchwerpunktlaufzeit.Validate(entity, entity.Schwerpunktlaufzeit); };
            // Schwerpunktlaufzeit has three checks. It must not be negative, with 0.0 allowed.
            // CheckSchwerpunktLaufzeit adds a warning. When the calculation method is
            // Schwerpunktlaufzeit and the object is not in 2D mode, it must also be strictly
            // positive. So 0.0 passes the first check but fails the third under that method.
            BF.CheckElement[] imChecksSchwerpunktlaufzeit = new BF.CheckElement[]
                {
                    new BF.CheckDouble () { Lower = 0.0, IncludeBoundaries = true, Typ = BSE.ValidationType.Error, Category = "Hystem" },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckSchwerpunktLaufzeit (),
                        Message = GetResourceString("FlaecheDO_Schwerpunktlaufzeit_ConditionValidator1"),
                        Typ = BSE.ValidationType.Warning, Category = "Hystem"
                    },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.BerechnungSpeicherkonstante != EBerechnungSpeicherkonstante.Schwerpunktlaufzeit || Me.Schwerpunktlaufzeit > 0.0 || Me.IstInModusAbflussbildung2D,
                        Message = GetResourceString("FlaecheDO_Schwerpunktlaufzeit_ConditionValidator2"),
                        Typ = BSE.ValidationType.Error
                    }
                };
            ruleFlaecheSchwerpunktlaufzeit = new BF.ValidationRule<FlaecheDO>(imFuncSchwerpunktlaufzeit, imChecksSchwerpunktlaufzeit, "ruleFlaecheSchwerpunktlaufzeit".GetHashCode (), "Schwerpunktlaufzeit");
            #endregion

            #region rule for LaengsteFliesszeitKanal
            Func<FlaecheDO, BF.ValidateResult> imFuncLaengsteFliesszeitKanal = (FlaecheDO entity) => { return ruleFlaecheLaengsteFliesszeitKanal.Validate(entity, entity.LaengsteFliesszeitKanal); };
            BF.CheckElement[] imChecksLaengsteFliesszeitKanal = new BF.CheckElement[]
                {
                    new BF.CheckDouble () { Lower = 0.0, IncludeBoundaries = true, Typ = BSE.ValidationType.Error, Category = "Hystem" },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) =>
                        {
                            // The negated form !(x > 0.0) is also true for NaN, so under
                            // Fliesszeiten outside 2D mode a NaN LaengsteFliesszeitKanal fails
                            // here, the same as 0.0 or a negative value. For example, Fliesszeiten
                            // with 0.0 returns false. With IstInModusAbflussbildung2D set it
                            // returns true.
                            if (Me.BerechnungSpeicherkonstante == EBerechnungSpeicherkonstante.Fliesszeiten && !(Me.LaengsteFliesszeitKanal > 0.0) && !Me.IstInModusAbflussbildung2D)
                            {
                                return false;
                            }
                            // Every other combination passes, including any value when a different
                            // calculation method is selected.
                            return true;
                        },
                        Message = GetResourceString("FlaecheDO_LaengsteFliesszeitKanal_ConditionValidator1"),
                        Typ = BSE.ValidationType.Error
                    }
                };
            ruleFlaecheLaengsteFliesszeitKanal = new BF.ValidationRule<FlaecheDO>(imFuncLaengsteFliesszeitKanal, imChecksLaengsteFliesszeitKanal, "ruleFlaecheLaengsteFliesszeitKanal".GetHashCode (), "LaengsteFliesszeitKanal");
            #endregion

            #region rule for FliesszeitOberflaeche
            Func<FlaecheDO, BF.ValidateResult> imFuncFliesszeitOberflaeche = (FlaecheDO entity) => { return ruleFlaecheFliesszeitOberflaeche.Validate(entity, entity.FliesszeitOberflaeche); };
            BF.CheckElement[] imChecksFliesszeitOberflaeche = new BF.CheckElement[]
                {
                    new BF.CheckDouble () { Lower = 0.0, IncludeBoundaries = true, Typ = BSE.ValidationType.Error, Category = "Hystem" },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) =>
                        {
                            // This mirrors the LaengsteFliesszeitKanal rule. Under Fliesszeiten,
                            // FliesszeitOberflaeche must be strictly positive and not NaN unless
                            // 2D mode is active. The first check already rejects negatives for
                            // every method.
                            if (Me.BerechnungSpeicherkonstante == EBerechnungSpeicherkonstante.Fliesszeiten && !(Me.FliesszeitOberflaeche > 0.0) && !Me.IstInModusAbflussbildung2D)
                            {
                                return false;
                            }
                            // Other methods and 2D mode always pass this condition.
                            return true;
                        },
                        Message = GetResourceString("FlaecheDO_FliesszeitOberflaeche_ConditionValidator1"),
                        Typ = BSE.ValidationType.Error
                    }
                };
            ruleFlaecheFliesszeitOberflaeche = new BF.ValidationRule<FlaecheDO>(imFuncFliesszeitOberflaeche, imChecksFliesszeitOberflaeche, "ruleFlaecheFliesszeitOberflaeche".GetHashCode (), "FliesszeitOberflaeche");
            #endregion

            #region rule for Parametersatz
            Func<FlaecheDO, BF.ValidateResult> imFuncParametersatz = (FlaecheDO entity) => { return ruleFlaecheParametersatz.Validate(entity, entity.Parametersatz); };
            BF.CheckElement[] imChecksParametersatz = new BF.CheckElement[]
                {
                    new BF.CheckCondition<FlaecheDO>
                    {
                        // The Parametersatz value is checked only through CheckAbflussparameter,
                        // as a warning. The reference itself is checked by the next rule, which
                        // reports an error.
                        Condition = (FlaecheDO Me) => Me.CheckAbflussparameter (),
                        Message = GetResourceString("FlaecheDO_Parametersatz_ConditionValidator1"),
                        Typ = BSE.ValidationType.Warning, Category = "Hystem"
                    }
                };
            ruleFlaecheParametersatz = new BF.ValidationRule<FlaecheDO>(imFuncParametersatz, imChecksParametersatz, "ruleFlaecheParametersatz".GetHashCode (), "Parametersatz");
            #endregion

            #region rule for Parametersatz referent	
            // Like the other reference rules, this one reads m_ParametersatzRef and reports
            // against the field name "Parametersatz".
            Func<FlaecheDO, BF.ValidateResult> imFuncParametersatzRef = (FlaecheDO entity) => { return ruleFlaecheParametersatzRef.Validate(entity, entity.m_ParametersatzRef); };
            BF.CheckElement[] imChecksParametersatzRef = new BF.CheckElement[]
                {
                    new BF.CheckReference () { Reference = "Parametersatz", Typ = BSE.ValidationType.Error, Optional = true, Category = "Hystem", ErrorNumber = ""}
                };
            ruleFlaecheParametersatzRef = new BF.ValidationRule<FlaecheDO>(imFuncParametersatzRef, imChecksParametersatzRef, "ruleFlaecheParametersatzRef".GetHashCode (), "Parametersatz");
            #endregion

            #region rule for Abfluss
            Func<FlaecheDO, BF.ValidateResult> imFuncAbfluss = (FlaecheDO entity) => { return ruleFlaecheAbfluss.Validate(entity, entity.Abfluss); };
            // Abfluss has only a lower bound of 0.0, inclusive, with no upper bound and no
            // dependency on the calculation method.
            BF.CheckElement[] imChecksAbfluss = new BF.CheckElement[]
                {
                    new BF.CheckDouble () { Lower = 0.0, IncludeBoundaries = true, Typ = BSE.ValidationType.Error, Category = "Hystem" }
                };
            ruleFlaecheAbfluss = new BF.ValidationRule<FlaecheDO>(imFuncAbfluss, imChecksAbfluss, "ruleFlaecheAbfluss".GetHashCode (), "Abfluss");
            #endregion

            #region rule for Neigungsklasse
            Func<FlaecheDO, BF.ValidateResult> imFuncNeigungsklasse = (FlaecheDO entity) => { return ruleFlaecheNeigungsklasse.Validate(entity, entity.Neigungsklasse); };
            BF.CheckElement[] imChecksNeigungsklasse = new BF.CheckElement[]
                {
                    new BF.CheckCondition<FlaecheDO>
                    {
                        // CheckNeigungsKlasse decides validity and reports an Error in the Hystem
                        // category.
                        Condition = (FlaecheDO Me) => Me.CheckNeigungsKlasse (),
                        Message = GetResourceString("FlaecheDO_Neigungsklasse_ConditionValidator1"),
                        Typ = BSE.ValidationType.Error, Category = "Hystem"
                    }
                };
            ruleFlaecheNeigungsklasse = new BF.ValidationRule<FlaecheDO>(imFuncNeigungsklasse, imChecksNeigungsklasse, "ruleFlaecheNeigungsklasse".GetHashCode (), "Neigungsklasse");
            #endregion

            #region rule for Regenwasserbehandlung referent	
            // Regenwasserbehandlung has only a reference rule and no value rule, and a failing
            // reference is a Warning.
            Func<FlaecheDO, BF.ValidateResult> imFuncRegenwasserbehandlungRef = (FlaecheDO entity) => { return ruleFlaecheRegenwasserbehandlungRef.Validate(entity, entity.m_RegenwasserbehandlungRef); };
            BF.CheckElement[] imChecksRegenwasserbehandlungRef = new BF.CheckElement[]
                {
                    new BF.CheckReference () { Reference = "Regenwasserbehandlung", Typ = BSE.ValidationType.Warning, Optional = true, Category = "Hystem", ErrorNumber = ""}
                };
            ruleFlaecheRegenwasserbehandlungRef = new BF.ValidationRule<FlaecheDO>(imFuncRegenwasserbehandlungRef, imChecksRegenwasserbehandlungRef, "ruleFlaecheRegenwasserbehandlungRef".GetHashCode (), "Regenwasserbehandlung");
            #endregion

            #region rule for Flaeche2D
            Func<FlaecheDO, BF.ValidateResult> imFuncFlaeche2D = (FlaecheDO entity) => { return ruleFlaecheFlaeche2D.Validate(entity, entity.Flaeche2D); };
            BF.CheckElement[] imChecksFlaeche2D = new BF.CheckElement[]
                {
                    new BF.CheckCondition<FlaecheDO>
                    {
                        // This is an implication: Flaeche2D requires Polygonflaeche. false/any
                        // passes, true/true passes, and only true/false fails with an error.
                        Condition = (FlaecheDO Me) => !Me.Flaeche2D || Me.Polygonflaeche,
                        Message = GetResourceString("FlaecheDO_Flaeche2D_ConditionValidator1"),
                        Typ = BSE.ValidationType.Error
                    }
                };
            ruleFlaecheFlaeche2D = new BF.ValidationRule<FlaecheDO>(imFuncFlaeche2D, imChecksFlaeche2D, "ruleFlaecheFlaeche2D".GetHashCode (), "Flaeche2D");
            #endregion

            #region rule for Flurstueck referent	
            Func<FlaecheDO, BF.ValidateResult> imFuncFlurstueckRef = (FlaecheDO entity) => { return ruleFlaecheFlurstueckRef.Validate(entity, entity.m_FlurstueckRef); };
            // The Category is empty here, so this check falls under no category, unlike the Hystem
            // reference checks.
            BF.CheckElement[] imChecksFlurstueckRef = new BF.CheckElement[]
                {
                    new BF.CheckReference () { Reference = "Flurstueck", Typ = BSE.ValidationType.Error, Optional = true, Category = "", ErrorNumber = ""}
                };
            ruleFlaecheFlurstueckRef = new BF.ValidationRule<FlaecheDO>(imFuncFlurstueckRef, imChecksFlurstueckRef, "ruleFlaecheFlurstueckRef".GetHashCode (), "Flurstueck");
            #endregion

            #region rule for Zusatztext1
            Func<FlaecheDO, BF.ValidateResult> imFuncZusatztext1 = (FlaecheDO entity) => { return ruleFlaecheZusatztext1.Validate(entity, entity.Zusatztext1); };
            // Zusatztext1 is limited only by length, at most 255 by the value of Laenge, and
            // reports an Error with no Category.
            BF.CheckElement[] imChecksZusatztext1 = new BF.CheckElement[]
                {
                    new BF.CheckLength () { Laenge = 255, Typ = BSE.ValidationType.Error}
                };
            ruleFlaecheZusatztext1 = new BF.ValidationRule<FlaecheDO>(imFuncZusatztext1, imChecksZusatztext1, "ruleFlaecheZusatztext1".GetHashCode (), "Zusatztext1");
            #endregion

            #region rule for Zusatztext2
            Func<FlaecheDO, BF.ValidateResult> imFuncZusatztext2 = (FlaecheDO entity) => { return ruleFlaecheZusatztext2.Validate(entity, entity.Zusatztext2); };
            // Same limit as Zusatztext1. The two text rules are independent.
            BF.CheckElement[] imChecksZusatztext2 = new BF.CheckElement[]
                {
                    new BF.CheckLength () { Laenge = 255, Typ = BSE.ValidationType.Error}
                };
            ruleFlaecheZusatztext2 = new BF.ValidationRule<FlaecheDO>(imFuncZusatztext2, imChecksZusatztext2, "ruleFlaecheZusatztext2".GetHashCode (), "Zusatztext2");
            #endregion

            #region rule for Einzelflaeche
            Func<FlaecheDO, BF.ValidateResult> imFuncEinzelflaeche = (FlaecheDO entity) => { return ruleFlaecheEinzelflaeche.Validate(entity, entity.Einzelflaeche); };
            BF.CheckElement[] imChecksEinzelflaeche = new BF.CheckElement[]
                {
                    new BF.CheckCondition<FlaecheDO>
                    {
                        // CheckEntwaesserungAufSichSelbst is the only Einzelflaeche value check.
                        // It is an Error in the EXTRAN category, while the reference rule below is
                        // only a Warning.
                        Condition = (FlaecheDO Me) => Me.CheckEntwaesserungAufSichSelbst (),
                        Message = GetResourceString("FlaecheDO_Einzelflaeche_ConditionValidator1"),
                        Typ = BSE.ValidationType.Error, Category = "EXTRAN"
                    }
                };
            ruleFlaecheEinzelflaeche = new BF.ValidationRule<FlaecheDO>(imFuncEinzelflaeche, imChecksEinzelflaeche, "ruleFlaecheEinzelflaeche".GetHashCode (), "Einzelflaeche");
            #endregion

            #region rule for Einzelflaeche referent	
            Func<FlaecheDO, BF.ValidateResult> imFuncEinzelflaecheRef = (FlaecheDO entity) => { return ruleFlaecheEinzelflaecheRef.Validate(entity, entity.m_EinzelflaecheRef); };
            BF.CheckElement[] imChecksEinzelflaecheRef = new BF.CheckElement[]
                {
                    new BF.CheckReference () { Reference = "Einzelflaeche", Typ = BSE.ValidationType.Warning, Optional = true, Category = "", ErrorNumber = ""}
                };
            ruleFlaecheEinzelflaecheRef = new BF.ValidationRule<FlaecheDO>(imFuncEinzelflaecheRef, imChecksEinzelflaecheRef, "ruleFlaecheEinzelflaecheRef".GetHashCode (), "Einzelflaeche");
            #endregion

            #region rule for Abfluss_2D_an_Gebaeude referent	
            // This reads the backing field m_Abfluss_2D_an_GebaeudeRef. There is no value rule for
            // this field.
            Func<FlaecheDO, BF.ValidateResult> imFuncAbfluss_2D_an_GebaeudeRef = (FlaecheDO entity) => { return ruleFlaecheAbfluss_2D_an_GebaeudeRef.Validate(entity, entity.m_Abfluss_2D_an_GebaeudeRef); };
            BF.CheckElement[] imChecksAbfluss_2D_an_GebaeudeRef = new BF.CheckElement[]
                {
                    new BF.CheckReference () { Reference = "Abfluss_2D_an_Gebaeude", Typ = BSE.ValidationType.Error, Optional = true, Category = "", ErrorNumber = ""}
                };
            ruleFlaecheAbfluss_2D_an_GebaeudeRef = new BF.ValidationRule<FlaecheDO>(imFuncAbfluss_2D_an_GebaeudeRef, imChecksAbfluss_2D_an_GebaeudeRef, "ruleFlaecheAbfluss_2D_an_GebaeudeRef".GetHashCode (), "Abfluss_2D_an_Gebaeude");
            #endregion

            #region rule for Bodenklasse2D
            Func<FlaecheDO, BF.ValidateResult> imFuncBodenklasse2D = (FlaecheDO entity) => { return ruleFlaecheBodenklasse2D.Validate(entity, entity.Bodenklasse2D); };
            BF.CheckElement[] imChecksBodenklasse2D = new BF.CheckElement[]
                {
                    new BF.CheckCondition<FlaecheDO>
                    {
                        // The rule is keyed to Bodenklasse2D, but the condition reads the
                        // Bodenklasse2DRef property, not the value handed to Validate. It passes
                        // when no soil class is referenced or when the surface is a polygon, so
                        // only a set reference on a non-polygon surface fails.
                        Condition = (FlaecheDO Me) => Me.Bodenklasse2DRef == null || Me.Polygonflaeche,
                        Message = GetResourceString("FlaecheDO_Bodenklasse2D_ConditionValidator1"),
                        Typ = BSE.ValidationType.Error
                    }
                };
            ruleFlaecheBodenklasse2D = new BF.ValidationRule<FlaecheDO>(imFuncBodenklasse2D, imChecksBodenklasse2D, "ruleFlaecheBodenklasse2D".GetHashCode (), "Bodenklasse2D");
            #endregion

            #region rule for Bodenklasse2D referent	
            Func<FlaecheDO, BF.ValidateResult> imFuncBodenklasse2DRef = (FlaecheDO entity) => { return ruleFlaecheBodenklasse2DRef.Validate(entity, entity.m_Bodenklasse2DRef); };
            // This is the only reference check in the Extran_2D category.
            BF.CheckElement[] imChecksBodenklasse2DRef = new BF.CheckElement[]
                {
                    new BF.CheckReference () { Reference = "Bodenklasse2D", Typ = BSE.ValidationType.Error, Optional = true, Category = "Extran_2D", ErrorNumber = ""}
                };
            ruleFlaecheBodenklasse2DRef = new BF.ValidationRule<FlaecheDO>(imFuncBodenklasse2DRef, imChecksBodenklasse2DRef, "ruleFlaecheBodenklasse2DRef".GetHashCode (), "Bodenklasse2D");
            #endregion

            #region rule for Fl&#228;che Behandlung
            // The object-wide rule passes Name as the value. CheckUnique<FlaecheDO> and all nine
            // conditions below run under this single rule.
            Func<FlaecheDO, BF.ValidateResult> imFuncFlaeche = (FlaecheDO entity) => { return ruleFlaeche.Validate(entity, entity.Name); };
            BF.CheckElement[] imChecksFlaeche = new BF.CheckElement[]
                {
                    new BF.CheckUnique<FlaecheDO>() {Typ = BSE.ValidationType.Error},
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckZuordnungRasterelement(),
                        Message = GetResourceString("FlaecheDO_CV_ConditionClassValidator1"),
                        Typ = BSE.ValidationType.Warning, Category = "HYSTEM"
                    },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckAnschlussAnSwHaltung(),
                        Message = GetResourceString("FlaecheDO_CV_ConditionClassValidator2"),
                        Typ = BSE.ValidationType.Warning, Category = "Hystem"
                    },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.Check2DAbflussbildungMitBemessungsregenspendeHaltungExistiert(),
                        Message = GetResourceString("FlaecheDO_CV_ConditionClassValidator3"),
                        Typ = BSE.ValidationType.Warning, Category = "HYSTEM"
                    },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckEinZiel(), 
                        Message = GetResourceString("FlaecheDO_CV_ConditionClassValidator4"), 
                        Typ = BSE.ValidationType.Error, Category = "EXTRAN"
                    },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckZielVorhanden(),
                        Message = GetResourceString("FlaecheDO_CV_ConditionClassValidator5"),
                        Typ = BSE.ValidationType.Warning, Category = "EXTRAN"
                    },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckZielFlurstueck(),
                        Message = GetResourceString("FlaecheDO_CV_ConditionClassValidator6"),
                        Typ = BSE.ValidationType.Error, Category = "EXTRAN"
                    },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckNameContainsNoWhitespace(),
                        Message = GetResourceString("FlaecheDO_CV_ConditionClassValidator7"),
                        Typ = BSE.ValidationType.Information, Category = "Modellgenerierung"
                    },
                    new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckGeometry(),
                        Message = GetResourceString("FlaecheDO_CV_ConditionClassValidator8"),
                        Typ = BSE.ValidationType.Error, Category = "Modellgenerierung"
                    },
					new BF.CheckCondition<FlaecheDO>
                    {
                        Condition = (FlaecheDO Me) => Me.CheckNichtAngeschlOhneAbflussbildung(),
                        Message = GetResourceString("FlaecheDO_CV_ConditionClassValidator9"),
                        Typ = BSE.ValidationType.Warning, Category = "FogPro"
                    }
                }; 
            // An empty field name marks this as the object-level rule rather than one tied to a
            // single field.
            ruleFlaeche = new BF.ValidationRule<FlaecheDO>(imFuncFlaeche, imChecksFlaeche, "ruleFlaeche".GetHashCode (), "");
            #endregion
            // The plain static defaults are set after all rules. The GetResourceString calls above
            // have already run once by this point, and the stored messages do not change on later
            // validations.
            InitFlaechtypByGips = false;
            // This static flag starts as true for every instance, since it is set in the type
            // initializer and not per object.
            m_bBerechneHaltungGesamtflaeche = true;
            FlurstueckInImportListe = true;
            // GIPSNO is a fixed static value for this class and is set only here.
            GIPSNO = 13;
            // The four name prefixes for new surfaces are static, so a change to one affects every
            // FlaecheDO in the process.
            NewNamePrefix_Gebaeude = "GEB";
            NewNamePrefix_Gewaesser = "GEW";
            NewNamePrefix_Gruenflaeche = "GR";
            NewNamePrefix_Strasse = "STR";
        }
    }
}
