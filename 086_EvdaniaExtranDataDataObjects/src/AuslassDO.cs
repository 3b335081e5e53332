/*
 * Holds the outlet settings of a network node derived from KnotenStrasseDO: a boundary type, a
 * backflow flag, a constant water level, a tide table, a time series and a reference to
 * measurement data. Property setters share one pattern of SetModified, change notifications and
 * re-running the matching static validation rule. InternalPropertyChanged keeps event
 * subscriptions on the current Tabelle and Zeitreihe, so in-place row edits are reported like
 * replacements. Copy2Old and CopyFromOld snapshot and restore the state, ExecuteDbCommand writes
 * it into one of two command layouts, and the Hec methods convert to and from AuslassHec.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Simulation;
using NetTopologySuite.Geometries;
using Evdania.Business.Framework;
using Evdania.Extran.Simulation.Netzobjekte;
using Evdania.Gis.Interfaces;

#endregion Using Directives

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// </summary>
	[Serializable]
	[HEConnect(true)]
	[Description("")]
	[ResultOutput("Auslass", true)]
    [DBModel("Auslass", true)]
	public class AuslassDO : KnotenStrasseDO, IAuslass, ISchachtelement, ITabelle
	{
	    /// <summary>
		/// Speichert die Referenz auf die letzte überwachte Collection
		/// </summary>
		private FullyObservableCollection<EvdaniaKeyValuePair<double,double>> _lastTable;
	    /// <summary>
	    /// Speichert die Referenz auf die letzte überwachte Collection
	    /// </summary>
	    private FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>> _lastZeitreihe;

		#region private Variablen

		///<summary>
		/// Backingfield zu <see cref="Typ"/>.
		///</summary>
		protected EAuslasstyp m_Typ;
		///<summary>
		/// Backingfield zu <see cref="TypOld"/>.
		///</summary>
		protected EAuslasstyp m_TypOld;
	    /// <summary>
	    /// 
	    /// </summary>
	    public static ValidationRule<AuslassDO> ruleAuslassTyp;

	    /// <summary>
		/// Backingfield zu <see cref="Rueckschlagklappe"/>.
		/// </summary>
		protected bool m_Rueckschlagklappe;
		///<summary>
		/// Backingfield zu <see cref="RueckschlagklappeOld"/>.
		///</summary>
		protected bool m_RueckschlagklappeOld;

		///<summary>
		/// Backingfield zu <see cref="KonstanterWasserspiegel"/>.
		///</summary>
		protected double? m_KonstanterWasserspiegel;
		///<summary>
		/// Backingfield zu <see cref="KonstanterWasserspiegelOld"/>.
		///</summary>
		protected double? m_KonstanterWasserspiegelOld;
	    /// <summary>
	    /// 
	    /// </summary>
	    public static ValidationRule<AuslassDO> ruleAuslassKonstanterWasserspiegel;

		///<summary>
		/// Backingfield zu <see cref="Tabelle"/>.
		///</summary>
		protected  FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_Tabelle;
		///<summary>
		/// Backingfield zu <see cref="TabelleOld"/>.
		///</summary>
		protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_TabelleOld;

		///<summary>
		/// Backingfield zu <see cref="NameTabelle"/>.
		///</summary>
		protected string m_NameTabelle;
		///<summary>
		/// Backingfield zu <see cref="NameTabelleOld"/>.
		///</summary>
		protected string m_NameTabelleOld;

		///<summary>
		/// Backingfield zu <see cref="Zeitreihe"/>.
		///</summary>
		protected FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>> m_Zeitreihe;
		///<summary>
		/// Backingfield zu <see cref="ZeitreiheOld"/>.
		///</summary>
		protected FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>> m_ZeitreiheOld;

		///<summary>
		/// Backingfield zu <see cref="NameZeitreihe"/>.
		///</summary>
		protected string m_NameZeitreihe;
		
		/// <summary>
		/// Backingfield zu <see cref="Messdaten"/>.
		/// </summary>
		protected string m_Messdaten;
		/// <summary>
		/// Backingfield zu <see cref="MessdatenOld"/>.
		/// </summary>
		protected string m_MessdatenOld;
	    /// <summary>
	    /// 
	    /// </summary>
	    public static ValidationRule<AuslassDO> ruleAuslassMessdaten;
		/// <summary>
		/// Backingfield zu <see cref="MessdatenRef"/>.
		/// </summary>
		private MessdatenDO m_MessdatenRef;
	    /// <summary>
	    /// 
	    /// </summary>
	    public static ValidationRule<AuslassDO> ruleAuslassMessdatenRef;

        #endregion private Variablen

        /// <summary>
        /// 
        /// </summary>
        public static ValidationRule<AuslassDO> ruleAuslass;
        /// <summary>
        /// 
        /// </summary>
        public static short GIPSNO;

        /// <summary>
        /// 
        /// </summary>
        public static string NewNamePrefix;

        /// <summary>
        /// Builds the shared validation rules once per type. Each rule's lambda reads its own
        /// static field. This works because the lambda runs only when a rule is evaluated, which is
        /// after the assignment has finished. Evaluating a rule inside this constructor, before its
        /// field is set, would dereference null.
        /// </summary>
        static AuslassDO()
        {
            // Rule for the Typ property. It checks the type against the data that type needs: it
            // is an error when Typ is Zeitreihe and there are no series rows, or when Typ is Tide
            // and there are no table rows.
            ruleAuslassTyp = new ValidationRule<AuslassDO>(
                entity => ruleAuslassTyp.Validate<EAuslasstyp>(entity, entity.Typ),
                new CheckElement[]
                {
                    new CheckCondition<AuslassDO>
                    {
                        // Both conditions return true for every other type, so they only constrain
                        // the two table-driven types.
                        Condition = Me => Me.CheckZeitreihe(),
                        Message = EvdaniaObjektDO.GetResourceString("AuslassDO_Typ_ConditionValidator1"),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    },
                    new CheckCondition<AuslassDO>
                    {
                        Condition = Me => Me.CheckTide(),
                        Message = EvdaniaObjektDO.GetResourceString("AuslassDO_Typ_ConditionValidator2"),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    }
                },
                "ruleAuslassTyp".GetHashCode(), "Typ");

            // Rule for KonstanterWasserspiegel with three checks. The first two are errors; the
            // third, a level below the invert, is only a warning.
            ruleAuslassKonstanterWasserspiegel = new ValidationRule<AuslassDO>(
                entity => ruleAuslassKonstanterWasserspiegel.Validate<double?>(entity, entity.KonstanterWasserspiegel),
                new CheckElement[]
                {
                    new CheckCondition<AuslassDO>
                    {
                        // All three conditions return true unless Typ is Konstant, so a missing
                        // level under another type raises nothing.
                        Condition = Me => Me.CheckKonstanterWasserspiegel(),
                        Message = EvdaniaObjektDO.GetResourceString("AuslassDO_KonstanterWasserspiegel_ConditionValidator1"),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    },
                    new CheckCondition<AuslassDO>
                    {
                        Condition = Me => Me.CheckKonstWasserspiegelUeberGOK(),
                        Message = EvdaniaObjektDO.GetResourceString("AuslassDO_KonstanterWasserspiegel_ConditionValidator2"),
                        Typ = ValidationType.Error,
                        Category = "EXTRAN"
                    },
                    new CheckCondition<AuslassDO>
                    {
                        Condition = Me => Me.CheckKonstWasserspiegelUnterSohle(),
                        Message = EvdaniaObjektDO.GetResourceString("AuslassDO_KonstanterWasserspiegel_ConditionValidator3"),
                        Typ = ValidationType.Warning,
                        Category = "EXTRAN"
                    }
                },
                "ruleAuslassKonstanterWasserspiegel".GetHashCode(), "KonstanterWasserspiegel");

            ruleAuslassMessdaten = new ValidationRule<AuslassDO>(
                entity => ruleAuslassMessdaten.Validate<string>(entity, entity.Messdaten),
                new CheckElement[]
                {
                    new CheckCondition<AuslassDO>
                    {
                        // Fails only for Abflussmengen outlets whose referenced measurement data
                        // is not of type Laenge_und_Flaeche.
                        Condition = Me => Me.CheckMessdatenTyp(),
                        Message = EvdaniaObjektDO.GetResourceString("AuslassDO_Messdaten_ConditionValidator1"),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    }
                },
                "ruleAuslassMessdaten".GetHashCode(), "Messdaten");

            // Reference rule. It is validated against the resolved field m_MessdatenRef rather
            // than the name, and it is given the property name Messdaten as its last argument, the
            // same as the name rule.
            ruleAuslassMessdatenRef = new ValidationRule<AuslassDO>(
                entity => ruleAuslassMessdatenRef.Validate<MessdatenDO>(entity, entity.m_MessdatenRef),
                new CheckElement[]
                {
                    new CheckReference
                    {
                        Reference = "Messdaten",
                        Typ = ValidationType.Error,
                        Optional = true,
                        Category = "Extran",
                        ErrorNumber = ""
                    }
                },
                "ruleAuslassMessdatenRef".GetHashCode(), "Messdaten");

            // Class-level rule. It is passed Name as the value and an empty property name. It
            // groups the checks that span several properties or the node's connections: the tide
            // time range, the edge count and the two coupling checks.
            ruleAuslass = new ValidationRule<AuslassDO>(
                entity => ruleAuslass.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<AuslassDO>
                    {
                        // The tide range check returns true when Tabelle is null, so a Tide outlet
                        // without a table is reported by ruleAuslassTyp, not here.
                        Condition = Me => Me.CheckTideWertebereich(),
                        Message = EvdaniaObjektDO.GetResourceString("AuslassDO_CV_ConditionClassValidator1"),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    },
                    new CheckCondition<AuslassDO>
                    {
                        Condition = Me => Me.CheckAnzahlKanten(),
                        Message = EvdaniaObjektDO.GetResourceString("AuslassDO_CV_ConditionClassValidator2"),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    },
                    new CheckCondition<AuslassDO>
                    {
                        Condition = Me => Me.CheckKopplungsAuslassMussMitEinerHaltungVerbundenSein(),
                        Message = EvdaniaObjektDO.GetResourceString("AuslassDO_CV_ConditionClassValidator3"),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    },
                    new CheckCondition<AuslassDO>
                    {
                        Condition = Me => Me.CheckKopplungsAuslassMussDieselbeSohlhoeheHabenWieDieHaltung(),
                        Message = EvdaniaObjektDO.GetResourceString("AuslassDO_CV_ConditionClassValidator4"),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    }
                },
                "ruleAuslass".GetHashCode(), "");

            // These are the values returned by GipsNo and GetNewNamePrefix. Because they are
            // static, they apply to every instance.
            GIPSNO = 3;
            NewNamePrefix = "A";
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="kennziffer"></param>
        /// <param name="wasserspiegel"></param>
        /// <param name="listeTideImport"></param>
        public void SetTyp(int kennziffer,double wasserspiegel,System.Collections.Generic.Dictionary<int, FullyObservableCollection<EvdaniaKeyValuePair<double, double>>> listeTideImport)
	    {
	        // Maps an imported numeric code onto the type. Code 0 is Frei, code 1 is Konstant with
	        // the given level, and any code above 1 is Tide, with the code used as the key of the
	        // imported tide table. A negative code matches no branch and leaves Typ and all fields
	        // untouched.
	        if (kennziffer == 0)
	        {
	            Typ = EAuslasstyp.Frei;
            }
            if (kennziffer == 1)
            {
                Typ = EAuslasstyp.Konstant;
                // This goes through the setter, so the level is rounded to three decimals and
                // validated. The wasserspiegel argument is ignored for every other code.
                KonstanterWasserspiegel = wasserspiegel;
            }
            if (kennziffer > 1)
            {
                // Typ is set through its setter, before the table. The name and table below are
                // written to the backing fields directly, so the Tabelle and NameTabelle setters
                // and their notifications do not run for them.
                Typ = EAuslasstyp.Tide;
                try
                {
                    // The name is built from the code, so code 5 gives TT_5. GetHe6Typ later looks
                    // this name up in the export dictionary.
                    m_NameTabelle = "TT_" + kennziffer;
                    // The dictionary indexer throws KeyNotFoundException for an unknown code. The
                    // catch below turns that into an empty name and no table.
                    m_Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>(listeTideImport[kennziffer]);
                }
                catch (System.Collections.Generic.KeyNotFoundException)
                {
                    // With Tabelle null and Typ set to Tide, CheckTide then fails. A missing
                    // import table therefore shows up as a validation error on Typ rather than as
                    // an exception.
                    m_NameTabelle = "";
                    m_Tabelle = null;
                }
            }
        }

        #region Methods

	    /// <summary>
	    /// 
	    /// </summary>
	    /// <param name="heigthdiff"></param>
	    public override void TransformHeigth(double heigthdiff)
	    {
            // Nullable arithmetic leaves a null level null. Otherwise the sum passes through the
            // setter and is rounded, so 5.0 plus a shift of 0.1234 is stored as 5.123.
            KonstanterWasserspiegel = KonstanterWasserspiegel+heigthdiff;
	        // The base class then applies the same shift to the heights it handles.
	        base.TransformHeigth(heigthdiff);
	    }

	    /// <summary>
	    /// 
	    /// </summary>
	    /// <param name="listeTideExport"></param>
	    /// <returns></returns>
	    public int GetHe6Typ(System.Collections.Generic.Dictionary<string, int> listeTideExport)
	    {
	        // Exports the type as a code. Frei, Zeitreihe and Abflussmengen give 0, and Konstant
	        // gives 1. Any other type falls through to the tide table lookup below.
	        if (Typ == EAuslasstyp.Frei)
	        {
	            return 0;
	        }
	        if (Typ == EAuslasstyp.Frei)
	        {
	            return 0;
	        }
	        if (Typ == EAuslasstyp.Konstant)
	        {
	            return 1;
	        }
	        if (Typ == EAuslasstyp.Zeitreihe)
	        {
	            return 0;
	        }
	        if (Typ == EAuslasstyp.Abflussmengen)
	        {
	            return 0;
	        }
	        // A null NameTabelle has no entry in the export list, so it yields 0 like an unknown
	        // name.
	        if (NameTabelle == null)
	        {
	            return 0;
	        }
	        // For Tide, the code is whatever the export dictionary holds for NameTabelle, so a
	        // table named TT_5 that is mapped to 5 exports 5. An unknown name gives 0 through the
	        // caught KeyNotFoundException, which is the same code as Frei.
	        try
	        {
	            return listeTideExport[NameTabelle];
	        }
	        catch (System.Collections.Generic.KeyNotFoundException)
	        {
	            return 0;
	        }
	    }
        /// <summary>
        /// Zum Prüfung der Wertebereich in die Tabelle für Tide (24 Stunden)
        /// </summary>
        /// <returns></returns>
        public bool CheckTideWertebereich()
	    {
	        // A missing table passes here; whether Tide needs a table is decided by CheckTide.
	        if (Tabelle == null)
	        {
	            return true;
	        }
	        foreach (EvdaniaKeyValuePair<double,double> keyValue in Tabelle)
	        {
	            // Keys are hours of a day and must lie in the half-open range from 0 to 24. A key
	            // of 23.5 passes, while 24 or -0.5 fails the whole table at the first such row.
	            if (keyValue.Key < 0 || keyValue.Key >= 24)
	            {
	                return false;
	            }
	        }
	        return true;
	    }
		#endregion Methods

        #region Validation

	    /// <summary>
	    /// Only a Konstant outlet needs a level; for such an outlet, a null level fails.
	    /// </summary>
	    private bool CheckKonstanterWasserspiegel()
	    {
	        if (Typ != EAuslasstyp.Konstant)
	        {
	            return true;
	        }
            return KonstanterWasserspiegel != null;
	    }

        private bool CheckKonstWasserspiegelUnterSohle()
	    {
            if (Typ != EAuslasstyp.Konstant)
            {
                return true;
            }
            // If either value is missing, the check passes. Otherwise the level must not lie below
            // Sohlhoehe: with Sohlhoehe at 98.00, a level of 97.50 fails, and under the rule this
            // only raises a warning.
            if (Sohlhoehe0 == null || KonstanterWasserspiegel == null)
            {
                return true;
            }
            // ReSharper disable PossibleInvalidOperationException
            return (KonstanterWasserspiegel >= Sohlhoehe);
            // ReSharper restore PossibleInvalidOperationException
        }


private bool CheckKonstWasserspiegelUeberGOK()
	    {
            if (Typ != EAuslasstyp.Konstant)
            {
                return true;
            }
            // Mirrors the invert check, but against the ground. With Gelaendehoehe at 101.00, a
            // level of 101.20 fails, and here this is an error. Missing values pass.
            if (Gelaendehoehe0 == null || KonstanterWasserspiegel == null)
            {
                return true;
            }
            // ReSharper disable PossibleInvalidOperationException
            return (KonstanterWasserspiegel <= Gelaendehoehe); 
            // ReSharper restore PossibleInvalidOperationException
        }

	    private bool CheckZeitreihe()
	    {
            // A Zeitreihe outlet needs at least one row. A null or empty series fails, and every
            // other type passes.
            if (Typ != EAuslasstyp.Zeitreihe)
            {
                return true;
            }
            if (Zeitreihe == null)
            {
                return false;
            }
            return Zeitreihe.Count > 0;
	    }

	    private bool CheckTide()
	    {
            // A Tide outlet needs at least one table row. A null or empty table fails, and every
            // other type passes.
            if (Typ != EAuslasstyp.Tide)
            {
                return true;
            }
            if (Tabelle == null)
            {
                return false;
            }
            return (Tabelle.Count > 0);
	    }

	    private bool CheckAnzahlKanten()
	    {
	        // AnzahlKanten comes from the base class. A count of 0 or 1 passes, and 2 or more
	        // fails.
	        return (AnzahlKanten <= 1);
	    }
	    /// <summary>
	    /// es gilt immer Messdaten ID übersteuert die andere Parameter
	    /// </summary>
        /// <returns></returns>
	    private bool CheckMessdatenTyp()
	    {
	        // Only an Abflussmengen outlet with a resolved MessdatenRef is constrained, and its
	        // Typ must be Laenge_und_Flaeche. Having no reference, or any other outlet type,
	        // passes.
	        if (Typ == EAuslasstyp.Abflussmengen && MessdatenRef != null && MessdatenRef.Typ != EZeitreihe.Laenge_und_Flaeche)
	        {
	            return false;
	        }
	        return true;
	    }


	    /// <summary>
	    /// Checks if a Exchange type junction is connected with exactly one link.
	    /// </summary>
	    /// <returns>
	    /// A <see cref="System.Boolean"/> value indicating whether the check was successfull or not.
	    /// </returns>
	    public bool CheckKopplungsAuslassMussMitEinerHaltungVerbundenSein()
	    {
            // The check applies only when Exchange is true; all other outlets pass.
            if (Exchange != true)
            {
                return true;
            }

	        // Counts only pipes whose PlanungsstatusAktiv is set. Two active pipes plus one
	        // inactive pipe give 2 and fail, while one active pipe plus any number of inactive
	        // ones passes.
	        var listRohr = ListRefs.OfType<RohrDO>().Where(r => r.PlanungsstatusAktiv).ToList();

	        return listRohr.Count == 1;

        }
	    /// <summary>
	    /// 
	    /// </summary>
	    /// <returns></returns>
	    public bool CheckKopplungsAuslassMussDieselbeSohlhoeheHabenWieDieHaltung()
	    {
	        if (Exchange != true)
	        {
	            return true;
	        }
	        // Unlike the connection check, this takes the first RohrDO in ListRefs without
	        // filtering on PlanungsstatusAktiv. It passes if there is no such pipe.
	        var rohrDo = ListRefs.Where(r => r is RohrDO).Cast<RohrDO>().FirstOrDefault();
	        if (rohrDo == null)
	        {
	            return true;
	        }

	        // The pipe end that touches this outlet is chosen by reference comparison. If this
	        // object is the pipe's SchachtObenRef, the upper invert is used; otherwise the lower
	        // one is used.
	        var sohlhoeheAn = rohrDo.SchachtObenRef == this ? rohrDo.SohlhoeheObenOr0 : rohrDo.SohlhoeheUntenOr0;
            // The absolute difference must stay under 0.01. A Sohlhoehe of 10.005 against a pipe
            // invert of 10.000 passes, while 10.020 fails.
            var diffSohlhoeheAn = Math.Abs((Sohlhoehe) - sohlhoeheAn);
            return diffSohlhoeheAn < 0.01;
        }

        #endregion Validation

        /// <summary>
        /// Gets content for the GIPS report label
        /// </summary>
        /// <param name="content">Content id</param>
        /// <returns>Content as string</returns>
        public override string GetGipsProperty(string content)
        {
            // Content ids that match no case and no public property return this empty string.
            string value = "";
            // Content ids are matched by exact, case-sensitive string comparison. Each case reads
            // one property, and the numeric cases format with nfiNetzplan.
            switch (content)
            {
                case "name":
                    value = Name;
                    break;
                case "kommentar":
                    value = Kommentar;
                    break;
                case "zt1":
                    value = Zusatztext1forMap;
                    break;
                case "zt2":
                    value = Zusatztext2forMap;
                    break;
                // A suffix of 2 or 3 picks the number of decimals, so a Gelaendehoehe of 102.3456
                // gives 102.35 or 102.346. The null check on Gelaendehoehe0 leaves the text empty
                // when no ground level is set.
                case "gelaendehoehe2":
                    if (Gelaendehoehe0 != null)
                    {
                        value = (Gelaendehoehe).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
                    }
                    break;
                case "gelaendehoehe3":
                    if (Gelaendehoehe0 != null)
                    {
                        value = (Gelaendehoehe).ToString("0.000", EvdaniaObjektDO.nfiNetzplan);
                    }
                    break;
                case "sohlhoehe2":
                    if (Sohlhoehe0 != null)
                    {
                        value = Sohlhoehe.ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
                    }
                    break;
                case "sohlhoehe3":
                    value = Sohlhoehe.ToString("0.000", EvdaniaObjektDO.nfiNetzplan);
                    break;
                // Depth is the ground level minus Sohlhoehe0, so 102.50 and 99.25 give 3.25. Both
                // values must be set; otherwise the text stays empty.
                case "schachttiefe2":
                    if (Sohlhoehe0 != null && Gelaendehoehe0 != null)
                    {
                        value = (Gelaendehoehe - Sohlhoehe0.Value).ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
                    }
                    break;
                case "schachttiefe3":
                    if (Sohlhoehe0 != null && Gelaendehoehe0 != null)
                    {
                        value = (Gelaendehoehe - Sohlhoehe0.Value).ToString("0.000", EvdaniaObjektDO.nfiNetzplan);
                    }
                    break;
                case "auslasstyp":
                    // Typ.ToString() gives the enum member name, for example Konstant.
                    value = Typ.ToString();
                    break;
                case "aussenwasserstand":
                    // The outside level is only shown for Konstant outlets that have a level. For
                    // all other types, the label stays empty.
                    if (Typ == EAuslasstyp.Konstant)
                    {
                        if (KonstanterWasserspiegel != null)
                        {
                            value = KonstanterWasserspiegel.Value.ToString("0.00", EvdaniaObjektDO.nfiNetzplan);
                        }
                    }
                    break;
                default:
                    // Any other id is treated as a property name and read by reflection.
                    // GetProperty finds public properties only, and a null property value becomes
                    // an empty string.
                    PropertyInfo pi = GetType().GetProperty(content);
                    if (pi != null)
                    {
                        value = pi.GetValue(this, null)?.ToString() ?? "";
                    }
                    break;
            }
            return value;
        }

	    /// <summary>
	    /// Checks if a dataobject can be returned with (the) given GeometryType(s)
	    /// </summary>
	    /// <param name="geometryType">GeometryType to check</param>
	    /// <returns>True if can be created</returns>
	    public override bool CanBeCreatedFrom(Type geometryType)
	    {
	        // This is an exact type comparison. Only Point or Polygon itself returns true, so a
	        // type derived from either, or any other geometry such as LineString, gives false.
	        if (geometryType == typeof(Point) || geometryType == typeof(Polygon))
	        {
	            return true;
	        }
	        return false;
	    }

	    /// <summary>
	    /// Wird beim OnPropertyChanged gerufen, um die Abhängigkeiten festzulegen.
	    /// </summary>
	    /// <param name="property">Der Name des geänderten Attributs.</param>
	    protected override void InternalPropertyChanged(string property)
	    {
	        // Replacing Tabelle moves the event subscriptions from the previous collection to the
	        // new one. It also refreshes the errors of Typ, whose rule counts the table rows.
	        if (property == "Tabelle")
	        {
	            OnErrorsChanged("Typ");
	            if (_lastTable != null)
	            {
	                // Unsubscribing from the old collection first stops edits to a replaced table
	                // from still raising notifications here. It also avoids holding duplicate
	                // handlers if that table is assigned again later.
	                _lastTable.CollectionChanged -= TabelleOnCollectionChanged;
	                _lastTable.ItemPropertyChanged -= TableOnItemPropertyChanged;
	            }
	            if (Tabelle != null)
	            {
	                Tabelle.CollectionChanged += TabelleOnCollectionChanged;
	                Tabelle.ItemPropertyChanged += TableOnItemPropertyChanged;
	            }
	            // Remembering the collection is what makes the next unsubscribe possible; without
	            // it, the handlers on the current table could not be removed.
	            _lastTable = Tabelle;
	        }
            // Same handling for the time series, whose row count CheckZeitreihe reads.
            if (property == "Zeitreihe")
            {
                OnErrorsChanged("Typ");
                if (_lastZeitreihe != null)
                {
                    _lastZeitreihe.CollectionChanged -= ZeitreiheOnCollectionChanged;
                    _lastZeitreihe.ItemPropertyChanged -= ZeitreiheOnItemPropertyChanged;
                }
                if (Zeitreihe != null)
                {
                    Zeitreihe.CollectionChanged += ZeitreiheOnCollectionChanged;
                    Zeitreihe.ItemPropertyChanged += ZeitreiheOnItemPropertyChanged;
                }
                _lastZeitreihe = Zeitreihe;
            }
	        if (property == "Typ" )
	        {
	            // Switching to Tide or Zeitreihe supplies an empty collection if none exists, so
	            // rows can be added to it. An empty collection still fails CheckTide or
	            // CheckZeitreihe until a row is added.
	            if (Typ == EAuslasstyp.Tide && Tabelle == null)
	            {
	                Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
	            }
	            if (Typ == EAuslasstyp.Zeitreihe && Zeitreihe == null)
	            {
	                Zeitreihe = new FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>>();
	            }
	        }
	    }

	    /// <summary>
	    /// Forwards an edit inside a table row as a change of Tabelle itself.
	    /// </summary>
	    void TableOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
	    {
	        NotifyPropertyChanged("Tabelle");
	    }

	    /// <summary>
	    /// Adds, removes and moves of rows are reported the same way, so listeners of Tabelle hear
	    /// about them just as when the whole collection is replaced.
	    /// </summary>
	    void TabelleOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
	    {
	        NotifyPropertyChanged("Tabelle");
	    }


        /// <summary>
        /// Counterparts for Zeitreihe: they report row edits and collection changes under that
        /// property name.
        /// </summary>
        void ZeitreiheOnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NotifyPropertyChanged("Zeitreihe");
        } 
        void ZeitreiheOnCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
	    {
	        NotifyPropertyChanged("Zeitreihe");
	    }

	    /// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override int GetHelpId()
		{
			// Returns the fixed id 0 for every instance.
			return 0;
		}


		#region Properties

        /// <summary>
        /// Auslasstyp
        /// </summary>
        [ResultOutput("EAuslasstyp")]
        [DBModel("EAuslasstyp")]
		[Description("Auslasstyp")]
		[EvdaniaMetaData("AuslassDO_Typ", -1, false, true, false, false, false, -1, true)]
		public EAuslasstyp Typ
		{
			get
			{
				return m_Typ;
			}
			set
			{
				// This is the setter order shared by the properties. Compare first, then mark
				// modified and store only on a real change. Then raise Started, run the rule, and
				// finally raise Changed and Finished.
				bool execute = false;

				if (value != m_Typ)
				{
					SetModified();
					m_Typ = value;
					execute = true;
				}

				if (execute)
				{
					// Started is raised only after the new value is stored, so handlers already
					// read the new type.
					NotifyPropertyChangedStarted("Typ");
				}

				// The rule runs even when the value is unchanged, so assigning the same type still
				// re-evaluates it against the current tables.
				ruleAuslassTyp.IsValid(this);


				if (execute)
				{
					NotifyPropertyChanged("Typ");
					NotifyPropertyChangedFinished("Typ");
				}
			}
		}

        /// <summary>
        /// Rückschlagklappe
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Rückschlagklappe")]
		[EvdaniaMetaData("AuslassDO_Rueckschlagklappe", -1, false, true, false, false, false, -1, true)]
		public bool Rueckschlagklappe
		{
			get
			{
				return m_Rueckschlagklappe;
			}
			set
			{
				// Same pattern as Typ, but with no validation rule.
				bool execute = false;

				if (value != m_Rueckschlagklappe)
				{
					SetModified();
					m_Rueckschlagklappe = value;
					execute = true;
				}

				if (execute)
				{
					NotifyPropertyChangedStarted("Rueckschlagklappe");
				}

			
				if (execute)
				{
					NotifyPropertyChanged("Rueckschlagklappe");
					NotifyPropertyChangedFinished("Rueckschlagklappe");
				}
			}
		}

         /// <summary>
         /// konstanter Außenwasserstand
         /// </summary>
         [ResultOutput("double")]
         [DBModel("double")]
         [Description("konstanter Außenwasserstand")]
         [Unit("m_NN", "m NN", "Meter über Normalnull ")]
         [EvdaniaMetaData("AuslassDO_KonstanterWasserspiegel", 3, true, true, false, false, false, -1, true)]
         public double? KonstanterWasserspiegel
		{
			get
			{
				return m_KonstanterWasserspiegel;
			}
			set
			{
				bool execute = false;

			    // The incoming value is rounded to three decimals before the comparison. Setting
			    // 12.3454 when 12.345 is stored therefore counts as no change: nothing is marked
			    // modified and no change events fire, though the rule below still runs.
			    if (value != null)
			    {
			        value = Math.Round(value.Value, 3);
			    }

			    if (value != m_KonstanterWasserspiegel)
				{
					SetModified();
				    if (value == null)
				    {
				        m_KonstanterWasserspiegel = value;

				    }
				    else
				    {
				        m_KonstanterWasserspiegel = Math.Round(value.Value, 3);
				    }
					execute = true;
				}

				if (execute)
				{
					NotifyPropertyChangedStarted("KonstanterWasserspiegel");
				}

				// Validation runs on every assignment, including unchanged ones.
				ruleAuslassKonstanterWasserspiegel.IsValid(this);


				if (execute)
				{
					NotifyPropertyChanged("KonstanterWasserspiegel");
					NotifyPropertyChangedFinished("KonstanterWasserspiegel");
				}
			}
		}

        /// <summary>
        /// Key: Zeit(dez.)[h], Value: Wasserstand [mNN]
        /// </summary>
        [Description("Key: Zeit(dez.)[h], Value: Wasserstand [mNN]")]
        [EvdaniaMetaData("AuslassDO_Tabelle", -1, true, false, false, false, false, -1, true)]
        public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle
		{
			get
			{
				return m_Tabelle;
			}
			set
			{
				bool execute = false;

				// This is a reference comparison. Assigning the same collection instance again
				// raises nothing, so in-place edits rely on the handlers wired in
				// InternalPropertyChanged.
				if (value != m_Tabelle)
				{
					m_Tabelle = value;
					execute = true;
				}

				if (execute)
				{
					NotifyPropertyChangedStarted("Tabelle");
				}

			
				if (execute)
				{
					NotifyPropertyChanged("Tabelle");
					NotifyPropertyChangedFinished("Tabelle");
				}
			}
		}

        /// <summary>
        /// 
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("AuslassDO_NameTabelle", -1, true, false, false, false, false, -1, true)]
        public string NameTabelle
		{
			get
			{
				return m_NameTabelle;
			}
			set
			{
				bool execute = false;

				// Plain string comparison. GetHe6Typ uses this name as the export key.
				if (value != m_NameTabelle)
				{
					SetModified();
					m_NameTabelle = value;
					execute = true;
				}

				if (execute)
				{
					NotifyPropertyChangedStarted("NameTabelle");
				}

			
				if (execute)
				{
					NotifyPropertyChanged("NameTabelle");
					NotifyPropertyChangedFinished("NameTabelle");
				}
			}
		}

        /// <summary>
        /// Key: Zeitdauer/TimeSpan, Value: Wasserstand [mNN]
        /// </summary>
        [ResultOutput("FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>>")]
        [DBModel("FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>>")]
        [Description("Key: Zeitdauer/TimeSpan, Value: Wasserstand [mNN]")]
        [EvdaniaMetaData("AuslassDO_Zeitreihe", -1, true, true, false, false, false, -1, true)]
        public FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>> Zeitreihe
		{
			get
			{
				return m_Zeitreihe;
			}
			set
			{
				bool execute = false;

				// Only a different instance counts as a change. Rows are edited in place and
				// reported through the Zeitreihe handlers.
				if (value != m_Zeitreihe)
				{
					SetModified();
					m_Zeitreihe = value;
					execute = true;
				}

				if (execute)
				{
					NotifyPropertyChangedStarted("Zeitreihe");
				}

			
				if (execute)
				{
					NotifyPropertyChanged("Zeitreihe");
					NotifyPropertyChangedFinished("Zeitreihe");
				}
			}
		}
        /// <summary>
        /// 
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("AuslassDO_NameZeitreihe", -1, true, false, false, false, false, -1, true)]
        public string NameZeitreihe
        {
            get
            {
                return m_NameZeitreihe;
            }
            set
            {
                bool execute = false;

                // This name is held only in memory. It is not written by either database command,
                // not copied by Copy2Old and not part of the Hec conversion.
                if (value != m_NameZeitreihe)
                {
                    m_NameZeitreihe = value;
                    execute = true;
                }

                if (execute)
                {
                    NotifyPropertyChangedStarted("NameZeitreihe");
                }


                if (execute)
                {
                    NotifyPropertyChanged("NameZeitreihe");
                    NotifyPropertyChangedFinished("NameZeitreihe");
                }
            }
        }
        
		///<summary>
		/// Eindeutige ID der referenzierten Daten. Property vom Typ IRefGeneratorID , im GenericAttributesUI werden alle  IToStringable-Properties in die Combobox SetzenRefID  aufgenommen.
		///</summary>
		[ResultOutput(30)]
        [DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("AuslassDO_Messdaten", -1, true, true, false, false, true, 30, true)]
		public string Messdaten
		{
			get { return m_Messdaten; }
			set
			{
				bool execute = false;
                // When evdaniaSystem is set and asks for it, trailing blanks are cut first. A name
                // such as MD1 followed by spaces then equals a stored MD1 and counts as no change.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd();

				if (value != m_Messdaten)
				{
					SetModified(); 
					m_Messdaten = value;
					execute = true;
				}
				if (execute)
				{
					NotifyPropertyChangedStarted("Messdaten");
				}
				// The reference is re-resolved from the name on every assignment, changed or not,
				// so both rules below see the current MessdatenRef.
				SetReferenceName(ref m_MessdatenRef, m_Messdaten);
			
				ruleAuslassMessdaten.IsValid(this);
				ruleAuslassMessdatenRef.IsValid(this);

				if (execute)
				{
					NotifyPropertyChanged("Messdaten");
                    // MessdatenRef is announced too, because resolving the name may have replaced
                    // the referenced object.
                    NotifyPropertyChanged("MessdatenRef");
                    NotifyPropertyChangedFinished("Messdaten");
				}
			}
		}
		/// <summary>
		/// 
		/// </summary>
		[ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
		public MessdatenDO MessdatenRef
		{
			get { return m_MessdatenRef; }
			set
			{
				// A change is judged by object identity, not by name.
				bool execute = !ReferenceEquals(value, m_MessdatenRef);
				if (execute)
				{
					NotifyPropertyChangedStarted("MessdatenRef");
				}
			  
                // The name is saved before SetReference, which receives both fields by reference
                // and may rewrite m_Messdaten. Messdaten is then announced only if the name really
                // changed.
                string oldName = m_Messdaten;
				SetReference(ref m_MessdatenRef, ref m_Messdaten, value);

			
				ruleAuslassMessdatenRef.IsValid(this);

				if (execute)
				{
					// SetModified is called only when the referenced object changed, and only
					// after the reference rule has run.
					SetModified();
					NotifyPropertyChanged("MessdatenRef");
                    NotifyPropertyChangedFinished("MessdatenRef");
                    if (oldName != m_Messdaten)
                    {
                        NotifyPropertyChanged("Messdaten");
                    }
				}
			}
		}
        #endregion Properties


        /// <summary>
        /// Returns true, matching the ResultOutput attribute on the class.
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }

        /// <summary>
        /// The result table name is the same string given in the class attributes.
        /// </summary>
        protected override string ResultTable
        {
            get { return "Auslass"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Rueckschlagklappe"].Value = Rueckschlagklappe;
            command.Parameters["@KonstanterWasserspiegel"].Value = KonstanterWasserspiegel;
            command.Parameters["@NameTabelle"].Value = NameTabelle;
            // The time series is stored as a single binary value produced by BLOBConverter, not as
            // separate rows.
            command.Parameters["@Zeitreihe"].Value = BLOBConverter.ToBLOB(Zeitreihe);
            command.Parameters["@Messdaten"].Value = Messdaten;
            // A reference is stored as the referenced object's Id, or as DBNull when it is
            // unresolved. The name is written separately in @Messdaten.
            if (MessdatenRef != null)
            {
                command.Parameters["@MessdatenRef"].Value = MessdatenRef.Id;
            }
            else
            {
                command.Parameters["@MessdatenRef"].Value = DBNull.Value;
            }
            // The street reference from the base class is stored the same way: the name, plus the
            // Id or DBNull.
            command.Parameters["@Strasse"].Value = Strasse;
            if (StrasseRef != null)
            {
                command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
            }
            else
            {
                command.Parameters["@StrasseRef"].Value = DBNull.Value;
            }
            command.Parameters["@Sohlhoehe"].Value = Sohlhoehe;
            command.Parameters["@Anfangswasserstand"].Value = Anfangswasserstand;
            command.Parameters["@KonstanterZufluss"].Value = KonstanterZufluss;
            command.Parameters["@WasserstandTrocken"].Value = WasserstandTrocken;
            command.Parameters["@Gelaendehoehe"].Value = Gelaendehoehe;
            command.Parameters["@Art"].Value = Art;
            command.Parameters["@AnzahlKanten"].Value = AnzahlKanten;
            command.Parameters["@Scheitelhoehe"].Value = Scheitelhoehe;
            command.Parameters["@ObereHoehe"].Value = ObereHoehe;
            command.Parameters["@Exchange"].Value = Exchange;
            command.Parameters["@Zusatztext1"].Value = Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = Zusatztext2;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Sonderschacht"].Value = Sonderschacht;
            command.Parameters["@Behandlung"].Value = Behandlung;
            command.Parameters["@Kopplung2D"].Value = Kopplung2D;
            command.Parameters["@Schluckvermoegen"].Value = Schluckvermoegen;
            command.Parameters["@Remobilisierung"].Value = Remobilisierung;
            command.Parameters["@RemobilisierungSchwelle"].Value = RemobilisierungSchwelle;
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The converter receives the command as well as the value, so the stored date form is
            // chosen with the command at hand.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is set only when the command defines it, so the same method serves
            // commands with and without that parameter. When present, it receives the current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            // Executes at once. The caller supplies the command and its connection.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns true, matching the DBModel attribute on the class.
        /// </summary>
        protected override bool ModelOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Fills the model-table command. Apart from the column set, it writes values the same way
        /// as ExecuteDbCommandResult, so a new property has to be added to each of the two methods
        /// whose table holds its column.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Rueckschlagklappe"].Value = Rueckschlagklappe;
            command.Parameters["@KonstanterWasserspiegel"].Value = KonstanterWasserspiegel;
            command.Parameters["@NameTabelle"].Value = NameTabelle;
            command.Parameters["@Zeitreihe"].Value = BLOBConverter.ToBLOB(Zeitreihe);
            command.Parameters["@Messdaten"].Value = Messdaten;
            if (MessdatenRef != null)
            {
                command.Parameters["@MessdatenRef"].Value = MessdatenRef.Id;
            }
            else
            {
                command.Parameters["@MessdatenRef"].Value = DBNull.Value;
            }
            command.Parameters["@Strasse"].Value = Strasse;
            if (StrasseRef != null)
            {
                command.Parameters["@StrasseRef"].Value = StrasseRef.Id;
            }
            else
            {
                command.Parameters["@StrasseRef"].Value = DBNull.Value;
            }
            command.Parameters["@Sohlhoehe"].Value = Sohlhoehe;
            command.Parameters["@Anfangswasserstand"].Value = Anfangswasserstand;
            command.Parameters["@KonstanterZufluss"].Value = KonstanterZufluss;
            command.Parameters["@Gelaendehoehe"].Value = Gelaendehoehe;
            command.Parameters["@Art"].Value = Art;
            command.Parameters["@AnzahlKanten"].Value = AnzahlKanten;
            command.Parameters["@Scheitelhoehe"].Value = Scheitelhoehe;
            command.Parameters["@Zusatztext1"].Value = Zusatztext1;
            command.Parameters["@Zusatztext2"].Value = Zusatztext2;
            command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
            command.Parameters["@Sonderschacht"].Value = Sonderschacht;
            command.Parameters["@Behandlung"].Value = Behandlung;
            command.Parameters["@Kopplung2D"].Value = Kopplung2D;
            command.Parameters["@Schluckvermoegen"].Value = Schluckvermoegen;
            command.Parameters["@Remobilisierung"].Value = Remobilisierung;
            command.Parameters["@RemobilisierungSchwelle"].Value = RemobilisierungSchwelle;
            command.Parameters["@Planungsstatus"].Value = Planungsstatus;
            // The color values go only into this command.
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Takes a snapshot of the current backing fields into the Old fields for CopyFromOld.
        /// Collections are copied by reference, so m_TabelleOld and m_ZeitreiheOld point to the
        /// same objects as the live fields, and later in-place row edits show in both.
        /// </summary>
        protected override void Copy2Old()
        {
            m_TypOld = m_Typ;
		    m_RueckschlagklappeOld = m_Rueckschlagklappe;
		    m_KonstanterWasserspiegelOld = m_KonstanterWasserspiegel;
		    m_TabelleOld = m_Tabelle;
		    m_NameTabelleOld = m_NameTabelle;
		    m_ZeitreiheOld = m_Zeitreihe;
		    // Only the name is saved. The reference is rebuilt from it when the Messdaten setter
		    // runs in CopyFromOld.
		    m_MessdatenOld = m_Messdaten;
		    m_StrasseOld = m_Strasse;
		    m_SohlhoeheOld = m_Sohlhoehe;
		    m_AnfangswasserstandOld = m_Anfangswasserstand;
		    m_KonstanterZuflussOld = m_KonstanterZufluss;
		    m_GelaendehoeheOld = m_Gelaendehoehe;
		    m_ScheitelhoeheOld = m_Scheitelhoehe;
		    m_Zusatztext1Old = m_Zusatztext1;
		    m_Zusatztext2Old = m_Zusatztext2;
		    m_GeometryOld = m_Geometry;
		    m_SonderschachtOld = m_Sonderschacht;
		    m_BehandlungOld = m_Behandlung;
		    m_Kopplung2DOld = m_Kopplung2D;
		    m_SchluckvermoegenOld = m_Schluckvermoegen;
		    m_RemobilisierungOld = m_Remobilisierung;
		    m_RemobilisierungSchwelleOld = m_RemobilisierungSchwelle;
		    m_PlanungsstatusOld = m_Planungsstatus;
		    m_ColorOld = m_Color;
		    m_ColorIndexOld = m_ColorIndex;
		    m_ColorLayerNameOld = m_ColorLayerName;
		    m_NameOld = m_Name;
		    m_KommentarOld = m_Kommentar;
        }

        protected override void CopyFromOld()
        {
            // Restores through the public setters, not the fields, so each value is rounded,
            // validated, marked modified if it differs, and announced. Typ comes first, so its
            // rule sees the tables still in their current state at that moment.
            Typ = m_TypOld;
            Rueckschlagklappe = m_RueckschlagklappeOld;
            KonstanterWasserspiegel = m_KonstanterWasserspiegelOld;
            Tabelle = m_TabelleOld;
            NameTabelle = m_NameTabelleOld;
            Zeitreihe = m_ZeitreiheOld;
            // Going through the Messdaten setter also re-resolves MessdatenRef from the restored
            // name.
            Messdaten = m_MessdatenOld;
            Strasse = m_StrasseOld;
            Sohlhoehe = m_SohlhoeheOld;
            Anfangswasserstand = m_AnfangswasserstandOld;
            KonstanterZufluss = m_KonstanterZuflussOld;
            Gelaendehoehe = m_GelaendehoeheOld;
            Scheitelhoehe = m_ScheitelhoeheOld;
            Zusatztext1 = m_Zusatztext1Old;
            Zusatztext2 = m_Zusatztext2Old;
            Geometry = m_GeometryOld;
            Sonderschacht = m_SonderschachtOld;
            Behandlung = m_BehandlungOld;
            Kopplung2D = m_Kopplung2DOld;
            Schluckvermoegen = m_SchluckvermoegenOld;
            Remobilisierung = m_RemobilisierungOld;
            RemobilisierungSchwelle = m_RemobilisierungSchwelleOld;
            Planungsstatus = m_PlanungsstatusOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Only ResultOutputAttribute selects the result layout. Any other attribute type, such
            // as DBModelAttribute, writes the model layout.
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
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // The &= operator evaluates every rule even after one fails, so each rule records its
            // result. The reference rule is not in this list; it runs in CheckReferences and in
            // the Messdaten setters.
            bool returnValue = base.Validate();
            // Validate all Rules
            returnValue &= ruleAuslassTyp.IsValid(this);
            returnValue &= ruleAuslassKonstanterWasserspiegel.IsValid(this);
            returnValue &= ruleAuslassMessdaten.IsValid(this);
            returnValue &= ruleAuslass.IsValid(this);
            
            return returnValue;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override bool ValidateClass()
        {
            bool returnValue = base.ValidateClass();
            // Only the class-level rule runs here, on top of the base class checks.
            returnValue &= ruleAuslass.IsValid(this);
            return returnValue;
        }

        /// <summary>
        /// 
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            // Re-resolves the reference from the stored name, then re-checks it.
            SetReferenceName(ref m_MessdatenRef, m_Messdaten);

			ruleAuslassMessdatenRef.IsValid(this);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="itwhhec"></param>
        /// <returns></returns>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            // Any other Hec type is rejected with false, and nothing is copied.
            AuslassHec thisItwhhec = itwhhec as AuslassHec;
            if (thisItwhhec == null)
            {
                return false;
            }
            // Values are assigned through the setters, so rounding, trimming, reference resolution
            // and validation run just as they do for ordinary edits.
            Typ = thisItwhhec.Typ;
            Rueckschlagklappe = thisItwhhec.Rueckschlagklappe;
            KonstanterWasserspiegel = thisItwhhec.KonstanterWasserspiegel;
                // Tables are rebuilt as new collections holding new pairs, so this object shares
                // no rows with the Hec object. A null table in the Hec object leaves the current
                // Tabelle or Zeitreihe as it is.
                if(thisItwhhec.Tabelle != null)
                {
                    Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                    thisItwhhec.Tabelle.ForEach(ent => { Tabelle.Add(new EvdaniaKeyValuePair<double, double>( ent.Key , ent.Value )); });
                    
                }
                if(thisItwhhec.Zeitreihe != null)
                {
                    Zeitreihe = new FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>>();
                     // Time series keys travel as ticks, so 36,000,000,000 ticks become a TimeSpan
                     // of one hour.
                     thisItwhhec.Zeitreihe.ForEach(ent => { Zeitreihe.Add(new EvdaniaKeyValuePair<TimeSpan, double>(new TimeSpan( ent.Key ) , ent.Value )); });
                    
                }
            Messdaten = thisItwhhec.Messdaten;
            Strasse = thisItwhhec.Strasse;
            Sohlhoehe = thisItwhhec.Sohlhoehe;
            Anfangswasserstand = thisItwhhec.Anfangswasserstand;
            Gelaendehoehe = thisItwhhec.Gelaendehoehe;
            Zusatztext1 = thisItwhhec.Zusatztext1;
            Zusatztext2 = thisItwhhec.Zusatztext2;
            Sonderschacht = thisItwhhec.Sonderschacht;
            Behandlung = thisItwhhec.Behandlung;
            Remobilisierung = thisItwhhec.Remobilisierung;
            RemobilisierungSchwelle = thisItwhhec.RemobilisierungSchwelle;
            Planungsstatus = thisItwhhec.Planungsstatus;
            Name = thisItwhhec.Name;
            // Id and LastModified are copied too, so this object takes on the Hec object's
            // identity.
            Id = thisItwhhec.Id;
            Kommentar = thisItwhhec.Kommentar;
            LastModified = thisItwhhec.LastModified;
            IPunctualGeometry thisPunctualGeometry = this;
            if(thisPunctualGeometry != null)
            {           
                // Point coordinates are copied when the Hec object also carries them.
                IPunctualGeometryHec thishec = itwhhec as IPunctualGeometryHec;
                if(thishec != null)
                {           
                    thisPunctualGeometry.XKoordinate = thishec.XKoordinate;
                    thisPunctualGeometry.YKoordinate = thishec.YKoordinate;
                }
            }
            // Line and multipolygon geometry are applied through the HEC converters when both
            // sides implement the matching interfaces.
            ILineGeometry thisLineGeometry = this as ILineGeometry;
            if(thisLineGeometry != null)
            {           
                ILineGeometryHec thishec = thisItwhhec as ILineGeometryHec;
                if(thishec != null)
                {   
                    HECConverterLineGeometry.Set(thisLineGeometry, thishec);
                }
            }
            IMultiPolygonGeometry thisMultiPolygonGeometry = this as IMultiPolygonGeometry;
            if(thisMultiPolygonGeometry != null)
            {           
                IMultiPolygonGeometryHec thisMultiPolygonGeometryHec = thisItwhhec as IMultiPolygonGeometryHec;
                if(thisMultiPolygonGeometryHec != null)
                {   
                   HECConverterMultiPolygonGeometry.Set(thisMultiPolygonGeometry, thisMultiPolygonGeometryHec);
                }
            }
            return true;
        }
        

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            // Builds a new AuslassHec holding the current values. Tables are copied into new
            // lists, so later edits here do not change it.
            AuslassHec thisItwhhec = new AuslassHec();
            thisItwhhec.Typ = Typ;
            thisItwhhec.Rueckschlagklappe = Rueckschlagklappe;
            thisItwhhec.KonstanterWasserspiegel = KonstanterWasserspiegel;
                if(Tabelle != null)
                {
                    thisItwhhec.Tabelle = new System.Collections.Generic.List<KeyValuePairHec<double, double>>();
                    Tabelle.ForEach(ent => { thisItwhhec.Tabelle.Add(new KeyValuePairHec<double, double>( ent.Key , ent.Value )); });
                }
            if (Zeitreihe != null)
            {
                thisItwhhec.Zeitreihe = new System.Collections.Generic.List<KeyValuePairHec<long, double>>();
                // Each TimeSpan key is exported as its Ticks, the inverse of the conversion in
                // SetFromDataObjectHecGenerated.
                Zeitreihe.ForEach(ent => { thisItwhhec.Zeitreihe.Add(new KeyValuePairHec<long, double>(ent.Key.Ticks, ent.Value)); });
            }
            thisItwhhec.Messdaten = Messdaten;
            thisItwhhec.Strasse = Strasse;
            thisItwhhec.Sohlhoehe = Sohlhoehe;
            thisItwhhec.Anfangswasserstand = Anfangswasserstand;
            thisItwhhec.Gelaendehoehe = Gelaendehoehe;
            thisItwhhec.Zusatztext1 = Zusatztext1;
            thisItwhhec.Zusatztext2 = Zusatztext2;
            thisItwhhec.Sonderschacht = Sonderschacht;
            thisItwhhec.Behandlung = Behandlung;
            thisItwhhec.Remobilisierung = Remobilisierung;
            thisItwhhec.RemobilisierungSchwelle = RemobilisierungSchwelle;
            thisItwhhec.Planungsstatus = Planungsstatus;
            thisItwhhec.Name = Name;
            thisItwhhec.Id = Id;
            thisItwhhec.Kommentar = Kommentar;
            thisItwhhec.LastModified = LastModified;
            IPunctualGeometry thisPunctualGeometry = this;
            if(thisPunctualGeometry != null)
            {           
                // Point coordinates are copied, and the Hec object is returned as soon as they are
                // set.
                IPunctualGeometryHec thishec = thisItwhhec;
                if(thishec != null)
                {           
                    thishec.XKoordinate = thisPunctualGeometry.XKoordinate;
                    thishec.YKoordinate = thisPunctualGeometry.YKoordinate;
                    return thisItwhhec;
                }
            }
            ILineGeometry thisLineGeometry = this as ILineGeometry;
            if(thisLineGeometry != null)
            {           
                ILineGeometryHec thishec = thisItwhhec as ILineGeometryHec;
                if(thishec != null)
                {   
                    // Line geometry is filled by the converter, and the Hec object is returned
                    // right after.
                    HECConverterLineGeometry.Get(thisLineGeometry, thishec);
                    return thisItwhhec;
                }
            }
            IMultiPolygonGeometry thisMultiPolygonGeometry = this as IMultiPolygonGeometry;
            if(thisMultiPolygonGeometry != null)
            {           
                IMultiPolygonGeometryHec thisMultiPolygonGeometryHec = thisItwhhec as IMultiPolygonGeometryHec;
                if(thisMultiPolygonGeometryHec != null)
                {   
                   HECConverterMultiPolygonGeometry.Get(thisMultiPolygonGeometry, thisMultiPolygonGeometryHec);
                }
            }
            return thisItwhhec;
        }

        /// <summary>
        /// 
        /// </summary>
        public override short GipsNo
        {
            // Returns the shared static value set in the static constructor.
            get { return GIPSNO; }
        }

        /// <summary>
        /// Methode liefert den Praefix, um einen kurzen neuen Namen generieren zu koennen.
        /// </summary>
        public override string GetNewNamePrefix()
        {
            // Returns the prefix for generated names, which all instances share.
            return NewNamePrefix;
        }
    }
}
