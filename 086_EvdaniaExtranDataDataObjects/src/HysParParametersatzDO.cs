/*
 * Stores a parameter set on top of HystemParametersatzDO, keeps an undo snapshot of its values,
 * checks most numeric values against range rules, and writes the whole set into a prepared
 * database command. Each tracked property setter goes through SetProperty, which marks the object
 * modified, stores the value, runs the property's rule and raises change notifications. The static
 * constructor builds the rules once through CreateRule and collects them in s_ValidationRules,
 * which Validate walks after the base validation. Copy2Old must run before editing so that
 * CopyFromOld has values to restore. ExecuteDbCommand binds the same values for model and result
 * output and switches a few parameters on the attribute type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects;

/// <summary>
/// Both class attributes name AlteHystemParameter for result and model output, the same table name
/// that the ResultTable override returns.
/// </summary>
[Serializable]
[Description("")]
[ResultOutput("AlteHystemParameter", true)]
[DBModel("AlteHystemParameter", true)]
public class HysParParametersatzDO : HystemParametersatzDO
{
    #region Private Variables

    /// <summary>
    /// Each property here is backed by a pair of fields. The plain m_X field is read and written by
    /// the property, and the m_XOld field holds the copy that Copy2Old writes and CopyFromOld reads
    /// back.
    /// </summary>
    protected double m_BenetzungsverlustU;
    protected double m_BenetzungsverlustUOld;
    protected double m_MuldenverlustU;
    protected double m_MuldenverlustUOld;
    protected double m_AbflusswirksamerAnteilAnfU;
    protected double m_AbflusswirksamerAnteilAnfUOld;
    protected double m_AbflusswirksamerAnteilEndeU;
    protected double m_AbflusswirksamerAnteilEndeUOld;
    protected double m_FliesszeitParameterU;
    protected double m_FliesszeitParameterUOld;
    /// <summary>
    /// The nullable fields let a parameter stay unset. Their setters use lifted comparison, so null
    /// against null counts as unchanged, while null against any number counts as a change.
    /// </summary>
    protected double? m_MuldenauffuellgradU;
    protected double? m_MuldenauffuellgradUOld;
    protected double? m_VerdunstungsfaktorU;
    protected double? m_VerdunstungsfaktorUOld;
    protected double? m_SpeicherkonstanteU;
    protected double? m_SpeicherkonstanteUOld;
    protected double? m_SpeicheranzahlU;
    protected double? m_SpeicheranzahlUOld;
    protected double m_AbflussbeiwertU;
    protected double m_AbflussbeiwertUOld;
    protected double m_LaengenKoeffizientU;
    protected double m_LaengenKoeffizientUOld;
    protected double m_RauigkeitsbeiwertU;
    protected double m_RauigkeitsbeiwertUOld;
    protected double m_MuldenverlustD;
    protected double m_MuldenverlustDOld;
    protected double m_FliesszeitParameterD;
    protected double m_FliesszeitParameterDOld;
    protected double? m_AnfangswassergehaltD;
    protected double? m_AnfangswassergehaltDOld;
    protected double? m_SpeicherkonstanteD;
    protected double? m_SpeicherkonstanteDOld;
    protected double? m_SpeicheranzahlD;
    protected double? m_SpeicheranzahlDOld;
    protected double? m_BenetzungsverlustD;
    protected double? m_BenetzungsverlustDOld;
    protected double m_InfiltrationsrateAnfang;
    protected double m_InfiltrationsrateAnfangOld;
    protected double m_InfiltrationsrateEnde;
    protected double m_InfiltrationsrateEndeOld;
    protected double m_InfiltrationshoeheMax;
    protected double m_InfiltrationshoeheMaxOld;
    protected double m_Rueckgangsparameter;
    protected double m_RueckgangsparameterOld;
    protected double m_LaengenKoeffizientD;
    protected double m_LaengenKoeffizientDOld;
    protected double m_RauigkeitsbeiwertD;
    protected double m_RauigkeitsbeiwertDOld;
    protected double m_MuldenauffuellgradStart;
    protected double m_MuldenauffuellgradStartOld;
    protected double m_AbflusswirksamerAnteilAnfD;
    protected double m_AbflusswirksamerAnteilAnfDOld;
    protected double? m_AbflusswirksamerAnteilEndeD;
    protected double? m_AbflusswirksamerAnteilEndeDOld;
    /// <summary>
    /// The enum fields use types nested in HystemParametersatzDO. Like the bool below, they have no
    /// range rule in this class.
    /// </summary>
    protected HystemParametersatzDO.EHystemModellAnsatz m_Modellansatz;
    protected HystemParametersatzDO.EHystemModellAnsatz m_ModellansatzOld;
    protected HystemParametersatzDO.EBodenklasse m_BodenklasseD;
    protected HystemParametersatzDO.EBodenklasse m_BodenklasseDOld;
    protected bool m_JahreszeitlicheVariation;
    protected bool m_JahreszeitlicheVariationOld;
    /// <summary>
    /// This is the only field here that starts at a nonzero value. A new object therefore reports
    /// AnteilFlaecheDurchlaessig as 1, while its Old copy holds 0 until Copy2Old runs. If
    /// CopyFromOld runs before any Copy2Old, the property is set to 0.
    /// </summary>
    protected double m_AnteilFlaecheDurchlaessig = 1;
    protected double m_AnteilFlaecheDurchlaessigOld;

    /// <summary>
    /// This list is shared by all instances and filled once in the static constructor. Validate
    /// evaluates the rules in the order they were added.
    /// </summary>
    private static readonly List<ValidationRule<HysParParametersatzDO>> s_ValidationRules = new List<ValidationRule<HysParParametersatzDO>>();

    #endregion

    #region Validation Rules

    /// <summary>
    /// Each field holds the rule for the property with the same suffix. Setters pass these
    /// instances to SetProperty, and the same instances sit in s_ValidationRules.
    /// InfiltrationshoeheMax, Modellansatz, BodenklasseD and JahreszeitlicheVariation have no rule.
    /// </summary>
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzBenetzungsverlustU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzMuldenverlustU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzAbflusswirksamerAnteilAnfU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzAbflusswirksamerAnteilEndeU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzFliesszeitParameterU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzMuldenauffuellgradU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzVerdunstungsfaktorU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzSpeicherkonstanteU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzSpeicheranzahlU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzAbflussbeiwertU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzLaengenKoeffizientU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzRauigkeitsbeiwertU;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzMuldenverlustD;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzFliesszeitParameterD;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzAnfangswassergehaltD;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzSpeicherkonstanteD;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzSpeicheranzahlD;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzBenetzungsverlustD;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzInfiltrationsrateAnfang;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzInfiltrationsrateEnde;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzRueckgangsparameter;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzLaengenKoeffizientD;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzRauigkeitsbeiwertD;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzMuldenauffuellgradStart;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzAbflusswirksamerAnteilAnfD;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzAbflusswirksamerAnteilEndeD;
    public static ValidationRule<HysParParametersatzDO> ruleHysParParametersatzAnteilFlaecheDurchlaessig;

    #endregion

    #region Constructors

    /// <summary>
    /// The instance constructor adds nothing. Field initializers, such as the value 1 for
    /// AnteilFlaecheDurchlaessig, supply the starting state.
    /// </summary>
    public HysParParametersatzDO()
    {
    }

    /// <summary>
    /// The static constructor runs before any instance is created and before any static member is
    /// used. Because CreateRule always returns an object, the rule fields are set by the time a
    /// setter or Validate reads them.
    /// </summary>
    static HysParParametersatzDO()
    {
        // Rules created without an upper bound only require a value of at least 0, with 0 itself
        // allowed. They carry the default category "Hystem".
        ruleHysParParametersatzBenetzungsverlustU = CreateRule(nameof(BenetzungsverlustU), entity => entity.BenetzungsverlustU);
        ruleHysParParametersatzMuldenverlustU = CreateRule(nameof(MuldenverlustU), entity => entity.MuldenverlustU);
        // Passing 100 adds an upper bound, giving a range of 0 to 100 with both ends included. For
        // example, 0 and 100 pass, while 100.5 or -0.1 are reported.
        ruleHysParParametersatzAbflusswirksamerAnteilAnfU = CreateRule(nameof(AbflusswirksamerAnteilAnfU), entity => entity.AbflusswirksamerAnteilAnfU, 100);
        ruleHysParParametersatzAbflusswirksamerAnteilEndeU = CreateRule(nameof(AbflusswirksamerAnteilEndeU), entity => entity.AbflusswirksamerAnteilEndeU, 100);
        ruleHysParParametersatzFliesszeitParameterU = CreateRule(nameof(FliesszeitParameterU), entity => entity.FliesszeitParameterU);
        ruleHysParParametersatzMuldenauffuellgradU = CreateRule(nameof(MuldenauffuellgradU), entity => entity.MuldenauffuellgradU);
        ruleHysParParametersatzVerdunstungsfaktorU = CreateRule(nameof(VerdunstungsfaktorU), entity => entity.VerdunstungsfaktorU);
        ruleHysParParametersatzSpeicherkonstanteU = CreateRule(nameof(SpeicherkonstanteU), entity => entity.SpeicherkonstanteU);
        ruleHysParParametersatzSpeicheranzahlU = CreateRule(nameof(SpeicheranzahlU), entity => entity.SpeicheranzahlU);
        ruleHysParParametersatzAbflussbeiwertU = CreateRule(nameof(AbflussbeiwertU), entity => entity.AbflussbeiwertU);
        ruleHysParParametersatzLaengenKoeffizientU = CreateRule(nameof(LaengenKoeffizientU), entity => entity.LaengenKoeffizientU);
        ruleHysParParametersatzRauigkeitsbeiwertU = CreateRule(nameof(RauigkeitsbeiwertU), entity => entity.RauigkeitsbeiwertU);
        ruleHysParParametersatzMuldenverlustD = CreateRule(nameof(MuldenverlustD), entity => entity.MuldenverlustD);
        ruleHysParParametersatzFliesszeitParameterD = CreateRule(nameof(FliesszeitParameterD), entity => entity.FliesszeitParameterD);
        ruleHysParParametersatzAnfangswassergehaltD = CreateRule(nameof(AnfangswassergehaltD), entity => entity.AnfangswassergehaltD);
        ruleHysParParametersatzSpeicherkonstanteD = CreateRule(nameof(SpeicherkonstanteD), entity => entity.SpeicherkonstanteD);
        ruleHysParParametersatzSpeicheranzahlD = CreateRule(nameof(SpeicheranzahlD), entity => entity.SpeicheranzahlD);
        ruleHysParParametersatzBenetzungsverlustD = CreateRule(nameof(BenetzungsverlustD), entity => entity.BenetzungsverlustD);
        ruleHysParParametersatzInfiltrationsrateAnfang = CreateRule(nameof(InfiltrationsrateAnfang), entity => entity.InfiltrationsrateAnfang);
        // This call passes null for the category as well as the bound, so CreateRule never sets
        // Category. The check keeps whatever category a new CheckDouble has. The lower limit of 0
        // still applies.
        ruleHysParParametersatzInfiltrationsrateEnde = CreateRule(nameof(InfiltrationsrateEnde), entity => entity.InfiltrationsrateEnde, null, null);
        ruleHysParParametersatzRueckgangsparameter = CreateRule(nameof(Rueckgangsparameter), entity => entity.Rueckgangsparameter);
        ruleHysParParametersatzLaengenKoeffizientD = CreateRule(nameof(LaengenKoeffizientD), entity => entity.LaengenKoeffizientD);
        ruleHysParParametersatzRauigkeitsbeiwertD = CreateRule(nameof(RauigkeitsbeiwertD), entity => entity.RauigkeitsbeiwertD);
        ruleHysParParametersatzMuldenauffuellgradStart = CreateRule(nameof(MuldenauffuellgradStart), entity => entity.MuldenauffuellgradStart);
        ruleHysParParametersatzAbflusswirksamerAnteilAnfD = CreateRule(nameof(AbflusswirksamerAnteilAnfD), entity => entity.AbflusswirksamerAnteilAnfD, 100);
        ruleHysParParametersatzAbflusswirksamerAnteilEndeD = CreateRule(nameof(AbflusswirksamerAnteilEndeD), entity => entity.AbflusswirksamerAnteilEndeD, 100);
        ruleHysParParametersatzAnteilFlaecheDurchlaessig = CreateRule(nameof(AnteilFlaecheDurchlaessig), entity => entity.AnteilFlaecheDurchlaessig, 100);

        // The order of this array sets the order in which Validate evaluates the rules. A new
        // property rule has to be created above and also added here; otherwise its setter checks
        // it but Validate does not.
        s_ValidationRules.AddRange(new[]
        {
            ruleHysParParametersatzBenetzungsverlustU,
            ruleHysParParametersatzMuldenverlustU,
            ruleHysParParametersatzAbflusswirksamerAnteilAnfU,
            ruleHysParParametersatzAbflusswirksamerAnteilEndeU,
            ruleHysParParametersatzFliesszeitParameterU,
            ruleHysParParametersatzMuldenauffuellgradU,
            ruleHysParParametersatzVerdunstungsfaktorU,
            ruleHysParParametersatzSpeicherkonstanteU,
            ruleHysParParametersatzSpeicheranzahlU,
            ruleHysParParametersatzAbflussbeiwertU,
            ruleHysParParametersatzLaengenKoeffizientU,
            ruleHysParParametersatzRauigkeitsbeiwertU,
            ruleHysParParametersatzMuldenverlustD,
            ruleHysParParametersatzFliesszeitParameterD,
            ruleHysParParametersatzAnfangswassergehaltD,
            ruleHysParParametersatzSpeicherkonstanteD,
            ruleHysParParametersatzSpeicheranzahlD,
            ruleHysParParametersatzBenetzungsverlustD,
            ruleHysParParametersatzInfiltrationsrateAnfang,
            ruleHysParParametersatzInfiltrationsrateEnde,
            ruleHysParParametersatzRueckgangsparameter,
            ruleHysParParametersatzLaengenKoeffizientD,
            ruleHysParParametersatzRauigkeitsbeiwertD,
            ruleHysParParametersatzMuldenauffuellgradStart,
            ruleHysParParametersatzAbflusswirksamerAnteilAnfD,
            ruleHysParParametersatzAbflusswirksamerAnteilEndeD,
            ruleHysParParametersatzAnteilFlaecheDurchlaessig,
        });
    }

    /// <summary>
    /// The type parameter T lets one helper serve both double and double? properties. getValue is
    /// called each time the rule is evaluated, not when it is created, so every check sees the
    /// current value of the entity passed in.
    /// </summary>
    private static ValidationRule<HysParParametersatzDO> CreateRule<T>(string propertyName, Func<HysParParametersatzDO, T> getValue, double? upper = null, string category = "Hystem")
    {
        // Every rule built here gets a lower bound of 0, so a negative value is reported no matter
        // which upper bound is passed.
        var check = new CheckDouble { Lower = 0d };
        // Without a value for upper, the check has no Upper setting and only the lower limit
        // applies.
        if (upper.HasValue)
        {
            check.Upper = upper;
        }
        // With boundaries included, a value exactly equal to Lower or Upper is accepted. For
        // example, AnteilFlaecheDurchlaessig = 100 passes.
        check.IncludeBoundaries = true;
        check.Typ = ValidationType.Error;
        // A null category leaves Category untouched rather than writing null into it.
        if (category != null)
        {
            check.Category = category;
        }

        // The variable is declared as null first so the lambda below can capture it. The lambda
        // only runs after the constructor returns, when rule already refers to the finished
        // object. It then calls that object's Validate with the value read through getValue.
        ValidationRule<HysParParametersatzDO> rule = null;
        // Each rule carries a single CheckDouble element. Its id is the hash code of the rule
        // name, for example of "ruleHysParParametersatzMuldenverlustU", and the plain property
        // name is passed with it.
        rule = new ValidationRule<HysParParametersatzDO>(
            entity => rule.Validate<T>(entity, getValue(entity)),
            new CheckElement[] { check },
            ("ruleHysParParametersatz" + propertyName).GetHashCode(),
            propertyName);
        return rule;
    }

    #endregion

    #region Properties

    /// <summary>
    /// These two references are auto-properties. They bypass SetProperty, so assigning them does
    /// not mark the object modified or raise notifications. They are also not part of the Old
    /// snapshot and are not bound in ExecuteDbCommandCore.
    /// </summary>
    public AbflussParameterDO ParametersatzDurchlaessig { get; set; }
    public AbflussParameterDO ParametersatzUndurchlaessig { get; set; }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_BenetzungsverlustU", -1, false, true, false, false, false, -1, true)]
    public double BenetzungsverlustU
    {
        get { return m_BenetzungsverlustU; }
        // The change flag is computed by comparing the new value with the stored field. For
        // example, setting 2.5 when 2.5 is stored passes false, so nothing is marked or announced,
        // but the rule still re-checks the stored value.
        set { SetProperty(ref m_BenetzungsverlustU, value, value != m_BenetzungsverlustU, nameof(BenetzungsverlustU), ruleHysParParametersatzBenetzungsverlustU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_MuldenverlustU", -1, false, true, false, false, false, -1, true)]
    public double MuldenverlustU
    {
        get { return m_MuldenverlustU; }
        set { SetProperty(ref m_MuldenverlustU, value, value != m_MuldenverlustU, nameof(MuldenverlustU), ruleHysParParametersatzMuldenverlustU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_AbflusswirksamerAnteilAnfU", -1, false, true, false, false, false, -1, true)]
    public double AbflusswirksamerAnteilAnfU
    {
        get { return m_AbflusswirksamerAnteilAnfU; }
        // The rule for this property caps it at 100. Assigning 120 still stores 120, because
        // SetProperty ignores the rule's result, and the rule marks the value as invalid.
        set { SetProperty(ref m_AbflusswirksamerAnteilAnfU, value, value != m_AbflusswirksamerAnteilAnfU, nameof(AbflusswirksamerAnteilAnfU), ruleHysParParametersatzAbflusswirksamerAnteilAnfU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_AbflusswirksamerAnteilEndeU", -1, false, true, false, false, false, -1, true)]
    public double AbflusswirksamerAnteilEndeU
    {
        get { return m_AbflusswirksamerAnteilEndeU; }
        set { SetProperty(ref m_AbflusswirksamerAnteilEndeU, value, value != m_AbflusswirksamerAnteilEndeU, nameof(AbflusswirksamerAnteilEndeU), ruleHysParParametersatzAbflusswirksamerAnteilEndeU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_FliesszeitParameterU", -1, false, true, false, false, false, -1, true)]
    public double FliesszeitParameterU
    {
        get { return m_FliesszeitParameterU; }
        set { SetProperty(ref m_FliesszeitParameterU, value, value != m_FliesszeitParameterU, nameof(FliesszeitParameterU), ruleHysParParametersatzFliesszeitParameterU); }
    }

    /// <summary>
    /// The nullable properties carry true as the third EvdaniaMetaData argument, where the
    /// non-nullable ones carry false.
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_MuldenauffuellgradU", -1, true, true, false, false, false, -1, true)]
    public double? MuldenauffuellgradU
    {
        get { return m_MuldenauffuellgradU; }
        // For double? the comparison is lifted. Clearing a value that is already null gives
        // changed = false, so the call only re-runs the rule. Going from null to 3.0 gives true
        // and follows the full change path.
        set { SetProperty(ref m_MuldenauffuellgradU, value, value != m_MuldenauffuellgradU, nameof(MuldenauffuellgradU), ruleHysParParametersatzMuldenauffuellgradU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_VerdunstungsfaktorU", -1, true, true, false, false, false, -1, true)]
    public double? VerdunstungsfaktorU
    {
        get { return m_VerdunstungsfaktorU; }
        set { SetProperty(ref m_VerdunstungsfaktorU, value, value != m_VerdunstungsfaktorU, nameof(VerdunstungsfaktorU), ruleHysParParametersatzVerdunstungsfaktorU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_SpeicherkonstanteU", -1, true, true, false, false, false, -1, true)]
    public double? SpeicherkonstanteU
    {
        get { return m_SpeicherkonstanteU; }
        set { SetProperty(ref m_SpeicherkonstanteU, value, value != m_SpeicherkonstanteU, nameof(SpeicherkonstanteU), ruleHysParParametersatzSpeicherkonstanteU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_SpeicheranzahlU", -1, true, true, false, false, false, -1, true)]
    public double? SpeicheranzahlU
    {
        get { return m_SpeicheranzahlU; }
        // Stored as a nullable double, so the range check alone accepts fractional values such as
        // 2.5, as long as they are not negative.
        set { SetProperty(ref m_SpeicheranzahlU, value, value != m_SpeicheranzahlU, nameof(SpeicheranzahlU), ruleHysParParametersatzSpeicheranzahlU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_AbflussbeiwertU", -1, false, true, false, false, false, -1, true)]
    public double AbflussbeiwertU
    {
        get { return m_AbflussbeiwertU; }
        set { SetProperty(ref m_AbflussbeiwertU, value, value != m_AbflussbeiwertU, nameof(AbflussbeiwertU), ruleHysParParametersatzAbflussbeiwertU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_LaengenKoeffizientU", -1, false, true, false, false, false, -1, true)]
    public double LaengenKoeffizientU
    {
        get { return m_LaengenKoeffizientU; }
        set { SetProperty(ref m_LaengenKoeffizientU, value, value != m_LaengenKoeffizientU, nameof(LaengenKoeffizientU), ruleHysParParametersatzLaengenKoeffizientU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_RauigkeitsbeiwertU", -1, false, true, false, false, false, -1, true)]
    public double RauigkeitsbeiwertU
    {
        get { return m_RauigkeitsbeiwertU; }
        set { SetProperty(ref m_RauigkeitsbeiwertU, value, value != m_RauigkeitsbeiwertU, nameof(RauigkeitsbeiwertU), ruleHysParParametersatzRauigkeitsbeiwertU); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_MuldenverlustD", -1, false, true, false, false, false, -1, true)]
    public double MuldenverlustD
    {
        get { return m_MuldenverlustD; }
        set { SetProperty(ref m_MuldenverlustD, value, value != m_MuldenverlustD, nameof(MuldenverlustD), ruleHysParParametersatzMuldenverlustD); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_FliesszeitParameterD", -1, false, true, false, false, false, -1, true)]
    public double FliesszeitParameterD
    {
        get { return m_FliesszeitParameterD; }
        // This rule has only the lower bound. A large value such as 1000 passes, while -1 is
        // reported.
        set { SetProperty(ref m_FliesszeitParameterD, value, value != m_FliesszeitParameterD, nameof(FliesszeitParameterD), ruleHysParParametersatzFliesszeitParameterD); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_AnfangswassergehaltD", -1, true, true, false, false, false, -1, true)]
    public double? AnfangswassergehaltD
    {
        get { return m_AnfangswassergehaltD; }
        set { SetProperty(ref m_AnfangswassergehaltD, value, value != m_AnfangswassergehaltD, nameof(AnfangswassergehaltD), ruleHysParParametersatzAnfangswassergehaltD); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_SpeicherkonstanteD", -1, true, true, false, false, false, -1, true)]
    public double? SpeicherkonstanteD
    {
        get { return m_SpeicherkonstanteD; }
        set { SetProperty(ref m_SpeicherkonstanteD, value, value != m_SpeicherkonstanteD, nameof(SpeicherkonstanteD), ruleHysParParametersatzSpeicherkonstanteD); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_SpeicheranzahlD", -1, true, true, false, false, false, -1, true)]
    public double? SpeicheranzahlD
    {
        get { return m_SpeicheranzahlD; }
        set { SetProperty(ref m_SpeicheranzahlD, value, value != m_SpeicheranzahlD, nameof(SpeicheranzahlD), ruleHysParParametersatzSpeicheranzahlD); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_BenetzungsverlustD", -1, true, true, false, false, false, -1, true)]
    public double? BenetzungsverlustD
    {
        get { return m_BenetzungsverlustD; }
        set { SetProperty(ref m_BenetzungsverlustD, value, value != m_BenetzungsverlustD, nameof(BenetzungsverlustD), ruleHysParParametersatzBenetzungsverlustD); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_InfiltrationsrateAnfang", -1, false, true, false, false, false, -1, true)]
    public double InfiltrationsrateAnfang
    {
        get { return m_InfiltrationsrateAnfang; }
        set { SetProperty(ref m_InfiltrationsrateAnfang, value, value != m_InfiltrationsrateAnfang, nameof(InfiltrationsrateAnfang), ruleHysParParametersatzInfiltrationsrateAnfang); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_InfiltrationsrateEnde", -1, false, true, false, false, false, -1, true)]
    public double InfiltrationsrateEnde
    {
        get { return m_InfiltrationsrateEnde; }
        // This rule was created with a null category, so the category of this check differs from
        // the "Hystem" category the other rules get.
        set { SetProperty(ref m_InfiltrationsrateEnde, value, value != m_InfiltrationsrateEnde, nameof(InfiltrationsrateEnde), ruleHysParParametersatzInfiltrationsrateEnde); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_InfiltrationshoeheMax", -1, false, true, false, false, false, -1, true)]
    public double InfiltrationshoeheMax
    {
        get { return m_InfiltrationshoeheMax; }
        // Passing null as the rule means a new value is stored and announced without any range
        // check. Validate has no rule for this property either.
        set { SetProperty(ref m_InfiltrationshoeheMax, value, value != m_InfiltrationshoeheMax, nameof(InfiltrationshoeheMax), null); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_Rueckgangsparameter", -1, false, true, false, false, false, -1, true)]
    public double Rueckgangsparameter
    {
        get { return m_Rueckgangsparameter; }
        set { SetProperty(ref m_Rueckgangsparameter, value, value != m_Rueckgangsparameter, nameof(Rueckgangsparameter), ruleHysParParametersatzRueckgangsparameter); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_LaengenKoeffizientD", -1, false, true, false, false, false, -1, true)]
    public double LaengenKoeffizientD
    {
        get { return m_LaengenKoeffizientD; }
        set { SetProperty(ref m_LaengenKoeffizientD, value, value != m_LaengenKoeffizientD, nameof(LaengenKoeffizientD), ruleHysParParametersatzLaengenKoeffizientD); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_RauigkeitsbeiwertD", -1, false, true, false, false, false, -1, true)]
    public double RauigkeitsbeiwertD
    {
        get { return m_RauigkeitsbeiwertD; }
        set { SetProperty(ref m_RauigkeitsbeiwertD, value, value != m_RauigkeitsbeiwertD, nameof(RauigkeitsbeiwertD), ruleHysParParametersatzRauigkeitsbeiwertD); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_MuldenauffuellgradStart", -1, false, true, false, false, false, -1, true)]
    public double MuldenauffuellgradStart
    {
        get { return m_MuldenauffuellgradStart; }
        // Only the lower bound of 0 applies here, unlike the AbflusswirksamerAnteil properties,
        // which are capped at 100.
        set { SetProperty(ref m_MuldenauffuellgradStart, value, value != m_MuldenauffuellgradStart, nameof(MuldenauffuellgradStart), ruleHysParParametersatzMuldenauffuellgradStart); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_AbflusswirksamerAnteilAnfD", -1, false, true, false, false, false, -1, true)]
    public double AbflusswirksamerAnteilAnfD
    {
        get { return m_AbflusswirksamerAnteilAnfD; }
        set { SetProperty(ref m_AbflusswirksamerAnteilAnfD, value, value != m_AbflusswirksamerAnteilAnfD, nameof(AbflusswirksamerAnteilAnfD), ruleHysParParametersatzAbflusswirksamerAnteilAnfD); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_AbflusswirksamerAnteilEndeD", -1, true, true, false, false, false, -1, true)]
    public double? AbflusswirksamerAnteilEndeD
    {
        get { return m_AbflusswirksamerAnteilEndeD; }
        // This nullable property also has the upper bound of 100. A null value goes to the rule's
        // Validate as is.
        set { SetProperty(ref m_AbflusswirksamerAnteilEndeD, value, value != m_AbflusswirksamerAnteilEndeD, nameof(AbflusswirksamerAnteilEndeD), ruleHysParParametersatzAbflusswirksamerAnteilEndeD); }
    }

    [ResultOutput("EHystemModellAnsatz")]
    [DBModel("EHystemModellAnsatz")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_Modellansatz", -1, false, true, false, false, false, -1, true)]
    public HystemParametersatzDO.EHystemModellAnsatz Modellansatz
    {
        get { return m_Modellansatz; }
        // Enum setters pass no rule, so any value is stored as is, including one that matches no
        // named member.
        set { SetProperty(ref m_Modellansatz, value, value != m_Modellansatz, nameof(Modellansatz), null); }
    }

    [ResultOutput("EBodenklasse")]
    [DBModel("EBodenklasse")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_BodenklasseD", -1, false, true, false, false, false, -1, true)]
    public HystemParametersatzDO.EBodenklasse BodenklasseD
    {
        get { return m_BodenklasseD; }
        set { SetProperty(ref m_BodenklasseD, value, value != m_BodenklasseD, nameof(BodenklasseD), null); }
    }

    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_JahreszeitlicheVariation", -1, false, true, false, false, false, -1, true)]
    public bool JahreszeitlicheVariation
    {
        get { return m_JahreszeitlicheVariation; }
        // The bool setter also has no rule. A real change marks the object modified and raises the
        // notifications.
        set { SetProperty(ref m_JahreszeitlicheVariation, value, value != m_JahreszeitlicheVariation, nameof(JahreszeitlicheVariation), null); }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("")]
    [EvdaniaMetaData("HysParParametersatzDO_AnteilFlaecheDurchlaessig", -1, false, true, false, false, false, -1, true)]
    public double AnteilFlaecheDurchlaessig
    {
        get { return m_AnteilFlaecheDurchlaessig; }
        // Checked against 0 to 100 inclusive. The starting value of 1 lies inside that range.
        set { SetProperty(ref m_AnteilFlaecheDurchlaessig, value, value != m_AnteilFlaecheDurchlaessig, nameof(AnteilFlaecheDurchlaessig), ruleHysParParametersatzAnteilFlaecheDurchlaessig); }
    }

    /// <summary>
    /// Shared by every tracked setter in this class. The call order is mark modified, store, notify
    /// started, validate, notify changed, notify finished. If changed is false, only the validation
    /// step runs.
    /// </summary>
    private void SetProperty<T>(ref T field, T value, bool changed, string propertyName, ValidationRule<HysParParametersatzDO> rule)
    {
        if (changed)
        {
            // SetModified is called before the field changes, and NotifyPropertyChangedStarted
            // after the new value is in place.
            SetModified();
            field = value;
            NotifyPropertyChangedStarted(propertyName);
        }

        // Validation runs after the assignment, so the rule's getter reads the new value.
        // IsValid's result is discarded, so an out-of-range value stays stored; the overall pass
        // or fail result comes from Validate.
        if (rule != null)
        {
            rule.IsValid(this);
        }

        // The closing notifications come after validation, so listeners react to the property
        // change only after its rule has been evaluated.
        if (changed)
        {
            NotifyPropertyChanged(propertyName);
            NotifyPropertyChangedFinished(propertyName);
        }
    }

    #endregion

    #region CheckNotNullData

    /// <summary>
    /// Fills a missing parameter-set reference by looking it up by name through evdaniaSystem. The
    /// "Pre." name is tried first and "Std." is the fallback. An existing reference is left as it
    /// is, and if neither name resolves, the property stays null.
    /// </summary>
    public void CheckParametersaetze()
    {
        if (ParametersatzDurchlaessig is null)
        {
            // "Unbefestigt" entries fill ParametersatzDurchlaessig. The block below fills
            // ParametersatzUndurchlaessig from the "Befestigt" entries.
            ParametersatzDurchlaessig = evdaniaSystem.GetByName<AbflussParameterDO>("Pre.Unbefestigt");
            if (ParametersatzDurchlaessig is null)
            {
                ParametersatzDurchlaessig = evdaniaSystem.GetByName<AbflussParameterDO>("Std.Unbefestigt");
            }
        }

        // Handled independently of the block above, so one reference can come from "Pre." and the
        // other from "Std.".
        if (ParametersatzUndurchlaessig is null)
        {
            ParametersatzUndurchlaessig = evdaniaSystem.GetByName<AbflussParameterDO>("Pre.Befestigt");
            if (ParametersatzUndurchlaessig is null)
            {
                ParametersatzUndurchlaessig = evdaniaSystem.GetByName<AbflussParameterDO>("Std.Befestigt");
            }
        }
    }

    #endregion

    #region IHasTObjectType Member

    /// <summary>
    /// Returns 0 as the help id for this type.
    /// </summary>
    public override int GetHelpId()
    {
        return 0;
    }

    #endregion

    #region Database

    /// <summary>
    /// These overrides report true for both result and model output, and ResultTable returns the
    /// same table name as the class attributes.
    /// </summary>
    protected override bool ResultOutput
    {
        get { return true; }
    }

    protected override string ResultTable
    {
        get { return "AlteHystemParameter"; }
    }

    protected override bool ModelOutput
    {
        get { return true; }
    }

    /// <summary>
    /// The attribute type selects the mode. ResultOutputAttribute means result output, and any
    /// other type gets the model layout.
    /// </summary>
    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
    {
        ExecuteDbCommandCore(command, typeof(DBAttributeTyp) == typeof(ResultOutputAttribute));
    }

    /// <summary>
    /// The command must already contain a parameter for every name bound in the chosen mode. Values
    /// are assigned by name, so their order does not matter, and the statement runs once at the
    /// end. In result mode, Wellendateiname is bound. In model mode, HerkunftRegenreihe,
    /// Regenraster, RegenrasterRef, Vorregen and Bildschirmausgabe are bound instead.
    /// </summary>
    private void ExecuteDbCommandCore(DbCommand command, bool resultOutput)
    {
        SetParameter(command, "@BenetzungsverlustU", BenetzungsverlustU);
        SetParameter(command, "@MuldenverlustU", MuldenverlustU);
        SetParameter(command, "@AbflusswirksamerAnteilAnfU", AbflusswirksamerAnteilAnfU);
        SetParameter(command, "@AbflusswirksamerAnteilEndeU", AbflusswirksamerAnteilEndeU);
        SetParameter(command, "@FliesszeitParameterU", FliesszeitParameterU);
        // Nullable values are passed as boxed objects, so an unset double? reaches SetParameter as
        // a null reference, not as DBNull.Value.
        SetParameter(command, "@MuldenauffuellgradU", MuldenauffuellgradU);
        SetParameter(command, "@VerdunstungsfaktorU", VerdunstungsfaktorU);
        SetParameter(command, "@SpeicherkonstanteU", SpeicherkonstanteU);
        SetParameter(command, "@SpeicheranzahlU", SpeicheranzahlU);
        SetParameter(command, "@AbflussbeiwertU", AbflussbeiwertU);
        SetParameter(command, "@LaengenKoeffizientU", LaengenKoeffizientU);
        SetParameter(command, "@RauigkeitsbeiwertU", RauigkeitsbeiwertU);
        SetParameter(command, "@MuldenverlustD", MuldenverlustD);
        SetParameter(command, "@FliesszeitParameterD", FliesszeitParameterD);
        SetParameter(command, "@AnfangswassergehaltD", AnfangswassergehaltD);
        SetParameter(command, "@SpeicherkonstanteD", SpeicherkonstanteD);
        SetParameter(command, "@SpeicheranzahlD", SpeicheranzahlD);
        SetParameter(command, "@BenetzungsverlustD", BenetzungsverlustD);
        SetParameter(command, "@InfiltrationsrateAnfang", InfiltrationsrateAnfang);
        SetParameter(command, "@InfiltrationsrateEnde", InfiltrationsrateEnde);
        SetParameter(command, "@InfiltrationshoeheMax", InfiltrationshoeheMax);
        SetParameter(command, "@Rueckgangsparameter", Rueckgangsparameter);
        SetParameter(command, "@LaengenKoeffizientD", LaengenKoeffizientD);
        SetParameter(command, "@RauigkeitsbeiwertD", RauigkeitsbeiwertD);
        SetParameter(command, "@MuldenauffuellgradStart", MuldenauffuellgradStart);
        SetParameter(command, "@AbflusswirksamerAnteilAnfD", AbflusswirksamerAnteilAnfD);
        SetParameter(command, "@AbflusswirksamerAnteilEndeD", AbflusswirksamerAnteilEndeD);
        SetParameter(command, "@Modellansatz", Modellansatz);
        SetParameter(command, "@BodenklasseD", BodenklasseD);
        SetParameter(command, "@JahreszeitlicheVariation", JahreszeitlicheVariation);
        SetParameter(command, "@AnteilFlaecheDurchlaessig", AnteilFlaecheDurchlaessig);
        // From here on, the values come from inherited members of the base parameter set. They are
        // still bound through the same helpers.
        SetParameter(command, "@Wellendatei", Wellendatei);
        SetParameter(command, "@AnteilUntererSchacht", AnteilUntererSchacht);
        SetParameter(command, "@GueteSimulation", GueteSimulation);
        SetParameter(command, "@Zeitschrittlaenge", Zeitschrittlaenge);
        SetParameter(command, "@WelleNachErgebnisDB", WelleNachErgebnisDB);
        SetParameter(command, "@KosimCSVDatei", KosimCSVDatei);

        // Only the result layout binds Wellendateiname.
        if (resultOutput)
        {
            SetParameter(command, "@Wellendateiname", Wellendateiname);
        }
        else
        {
            // The model layout binds these four instead. RegenrasterRef goes through SetReference,
            // so it is written as the referenced entity's Id.
            SetParameter(command, "@HerkunftRegenreihe", HerkunftRegenreihe);
            SetParameter(command, "@Regenraster", Regenraster);
            SetReference(command, "@RegenrasterRef", RegenrasterRef);
            SetParameter(command, "@Vorregen", Vorregen);
        }

        SetParameter(command, "@Verdunstung", Verdunstung);
        // Each Ref parameter in this section is bound through SetReference, which writes the
        // entity Id or DBNull.Value.
        SetReference(command, "@VerdunstungRef", VerdunstungRef);
        SetParameter(command, "@KeineWelleNachErgebnisDBHys", KeineWelleNachErgebnisDBHys);
        SetParameter(command, "@FinalHotStart", FinalHotStart);
        SetParameter(command, "@IntervallSystemzustand", IntervallSystemzustand);
        SetParameter(command, "@SystemzustandsdateiStart", SystemzustandsdateiStart);
        SetParameter(command, "@DividingTemperature", DividingTemperature);
        SetParameter(command, "@TemperatureData", TemperatureData);
        SetReference(command, "@TemperatureDataRef", TemperatureDataRef);
        SetParameter(command, "@AverageWindspeed", AverageWindspeed);
        SetParameter(command, "@Elevation", Elevation);
        SetParameter(command, "@EnableSchneeschmelze", EnableSchneeschmelze);
        SetParameter(command, "@WindPattern", WindPattern);
        SetReference(command, "@WindPatternRef", WindPatternRef);
        SetParameter(command, "@ATIWeight", ATIWeight);
        SetParameter(command, "@NegativeMeltRatio", NegativeMeltRatio);
        // Impervious and Pervious are converted with BLOBConverter.ToBLOB before binding, so the
        // parameter receives the converted value rather than the property object.
        SetParameter(command, "@Impervious", BLOBConverter.ToBLOB(Impervious));
        SetParameter(command, "@Pervious", BLOBConverter.ToBLOB(Pervious));
        SetParameter(command, "@Kanalnetzdatei", Kanalnetzdatei);
        SetParameter(command, "@LaufendeAusgabedateiCSV", LaufendeAusgabedateiCSV);
        SetParameter(command, "@Anwendername", Anwendername);
        SetParameter(command, "@Kommentar1", Kommentar1);
        SetParameter(command, "@Kommentar2", Kommentar2);
        // Dates are cast to DateTime? and passed, together with the command, to
        // EvdaniaDateTimeConverter.ToDbObject. Its result is the value bound.
        SetParameter(command, "@SimulationAnfang", EvdaniaDateTimeConverter.ToDbObject(command, (DateTime?)SimulationAnfang));
        SetParameter(command, "@SimulationEnde", EvdaniaDateTimeConverter.ToDbObject(command, (DateTime?)SimulationEnde));
        SetParameter(command, "@AlteAusgabe", AlteAusgabe);
        SetParameter(command, "@Gruppe", Gruppe);
        SetReference(command, "@GruppeRef", GruppeRef);
        SetParameter(command, "@ErgebnisAusgabedatei", ErgebnisAusgabedatei);

        // Bildschirmausgabe belongs to the model layout only.
        if (!resultOutput)
        {
            SetParameter(command, "@Bildschirmausgabe", Bildschirmausgabe);
        }

        SetParameter(command, "@Name", Name);
        SetParameter(command, "@Id", this.Id);
        SetParameter(command, "@Kommentar", Kommentar);
        SetParameter(command, "@LastModified", EvdaniaDateTimeConverter.ToDbObject(command, (DateTime?)LastModified));
        // @Original_Id is bound only if the command declares it, so this method serves commands
        // with and without that parameter. It receives the same current Id as @Id.
        if (command.Parameters.IndexOf("@Original_Id") >= 0)
        {
            SetParameter(command, "@Original_Id", this.Id);
        }

        // The row count returned by ExecuteNonQuery is ignored.
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// Writes the value unchanged into the parameter with this name, so a null value stays null.
    /// </summary>
    private static void SetParameter(DbCommand command, string name, object value)
    {
        command.Parameters[name].Value = value;
    }

    /// <summary>
    /// A null reference becomes DBNull.Value. Otherwise the object is cast to BaseEntity and its Id
    /// is bound, so any non-null reference passed here must be a BaseEntity or the cast throws
    /// InvalidCastException.
    /// </summary>
    private static void SetReference(DbCommand command, string name, object reference)
    {
        if (reference != null)
        {
            command.Parameters[name].Value = ((BaseEntity)reference).Id;
        }
        else
        {
            command.Parameters[name].Value = DBNull.Value;
        }
    }

    #endregion

    #region Undo

    /// <summary>
    /// Copies each current field into its Old counterpart by direct assignment, bypassing the
    /// setters. Taking the snapshot therefore marks nothing as modified, raises no notifications
    /// and runs no rules. The two AbflussParameterDO references are not included.
    /// </summary>
    protected override void Copy2Old()
    {
        m_BenetzungsverlustUOld = m_BenetzungsverlustU;
        m_MuldenverlustUOld = m_MuldenverlustU;
        m_AbflusswirksamerAnteilAnfUOld = m_AbflusswirksamerAnteilAnfU;
        m_AbflusswirksamerAnteilEndeUOld = m_AbflusswirksamerAnteilEndeU;
        m_FliesszeitParameterUOld = m_FliesszeitParameterU;
        m_MuldenauffuellgradUOld = m_MuldenauffuellgradU;
        m_VerdunstungsfaktorUOld = m_VerdunstungsfaktorU;
        m_SpeicherkonstanteUOld = m_SpeicherkonstanteU;
        m_SpeicheranzahlUOld = m_SpeicheranzahlU;
        m_AbflussbeiwertUOld = m_AbflussbeiwertU;
        m_LaengenKoeffizientUOld = m_LaengenKoeffizientU;
        m_RauigkeitsbeiwertUOld = m_RauigkeitsbeiwertU;
        m_MuldenverlustDOld = m_MuldenverlustD;
        m_FliesszeitParameterDOld = m_FliesszeitParameterD;
        m_AnfangswassergehaltDOld = m_AnfangswassergehaltD;
        m_SpeicherkonstanteDOld = m_SpeicherkonstanteD;
        m_SpeicheranzahlDOld = m_SpeicheranzahlD;
        m_BenetzungsverlustDOld = m_BenetzungsverlustD;
        m_InfiltrationsrateAnfangOld = m_InfiltrationsrateAnfang;
        m_InfiltrationsrateEndeOld = m_InfiltrationsrateEnde;
        m_InfiltrationshoeheMaxOld = m_InfiltrationshoeheMax;
        m_RueckgangsparameterOld = m_Rueckgangsparameter;
        m_LaengenKoeffizientDOld = m_LaengenKoeffizientD;
        m_RauigkeitsbeiwertDOld = m_RauigkeitsbeiwertD;
        m_MuldenauffuellgradStartOld = m_MuldenauffuellgradStart;
        m_AbflusswirksamerAnteilAnfDOld = m_AbflusswirksamerAnteilAnfD;
        m_AbflusswirksamerAnteilEndeDOld = m_AbflusswirksamerAnteilEndeD;
        m_ModellansatzOld = m_Modellansatz;
        m_BodenklasseDOld = m_BodenklasseD;
        m_JahreszeitlicheVariationOld = m_JahreszeitlicheVariation;
        m_AnteilFlaecheDurchlaessigOld = m_AnteilFlaecheDurchlaessig;
        // From here on, the fields are inherited from the base types and are copied the same way.
        m_WellendateiOld = m_Wellendatei;
        m_AnteilUntererSchachtOld = m_AnteilUntererSchacht;
        m_GueteSimulationOld = m_GueteSimulation;
        m_ZeitschrittlaengeOld = m_Zeitschrittlaenge;
        m_WelleNachErgebnisDBOld = m_WelleNachErgebnisDB;
        m_KosimCSVDateiOld = m_KosimCSVDatei;
        m_HerkunftRegenreiheOld = m_HerkunftRegenreihe;
        m_RegenrasterOld = m_Regenraster;
        m_VorregenOld = m_Vorregen;
        m_VerdunstungOld = m_Verdunstung;
        m_KeineWelleNachErgebnisDBHysOld = m_KeineWelleNachErgebnisDBHys;
        m_FinalHotStartOld = m_FinalHotStart;
        m_IntervallSystemzustandOld = m_IntervallSystemzustand;
        m_SystemzustandsdateiStartOld = m_SystemzustandsdateiStart;
        m_DividingTemperatureOld = m_DividingTemperature;
        m_TemperatureDataOld = m_TemperatureData;
        m_AverageWindspeedOld = m_AverageWindspeed;
        m_ElevationOld = m_Elevation;
        m_EnableSchneeschmelzeOld = m_EnableSchneeschmelze;
        m_WindPatternOld = m_WindPattern;
        m_ATIWeightOld = m_ATIWeight;
        m_NegativeMeltRatioOld = m_NegativeMeltRatio;
        m_ImperviousOld = m_Impervious;
        m_PerviousOld = m_Pervious;
        m_KanalnetzdateiOld = m_Kanalnetzdatei;
        m_LaufendeAusgabedateiCSVOld = m_LaufendeAusgabedateiCSV;
        m_AnwendernameOld = m_Anwendername;
        m_Kommentar1Old = m_Kommentar1;
        m_Kommentar2Old = m_Kommentar2;
        m_SimulationAnfangOld = m_SimulationAnfang;
        m_SimulationEndeOld = m_SimulationEnde;
        m_AlteAusgabeOld = m_AlteAusgabe;
        m_GruppeOld = m_Gruppe;
        m_ErgebnisAusgabedateiOld = m_ErgebnisAusgabedatei;
        m_BildschirmausgabeOld = m_Bildschirmausgabe;
        m_NameOld = m_Name;
        m_KommentarOld = m_Kommentar;
    }

    /// <summary>
    /// Restores through the property setters rather than the fields. Every value that differs from
    /// the snapshot marks the object modified, fires notifications, and re-runs that property's
    /// rule if it has one. For example, if MuldenverlustU is 4 and the snapshot holds 3, the setter
    /// sees a change, stores 3, validates it and announces it.
    /// </summary>
    protected override void CopyFromOld()
    {
        BenetzungsverlustU = m_BenetzungsverlustUOld;
        MuldenverlustU = m_MuldenverlustUOld;
        AbflusswirksamerAnteilAnfU = m_AbflusswirksamerAnteilAnfUOld;
        AbflusswirksamerAnteilEndeU = m_AbflusswirksamerAnteilEndeUOld;
        FliesszeitParameterU = m_FliesszeitParameterUOld;
        MuldenauffuellgradU = m_MuldenauffuellgradUOld;
        VerdunstungsfaktorU = m_VerdunstungsfaktorUOld;
        SpeicherkonstanteU = m_SpeicherkonstanteUOld;
        SpeicheranzahlU = m_SpeicheranzahlUOld;
        AbflussbeiwertU = m_AbflussbeiwertUOld;
        LaengenKoeffizientU = m_LaengenKoeffizientUOld;
        RauigkeitsbeiwertU = m_RauigkeitsbeiwertUOld;
        MuldenverlustD = m_MuldenverlustDOld;
        FliesszeitParameterD = m_FliesszeitParameterDOld;
        AnfangswassergehaltD = m_AnfangswassergehaltDOld;
        SpeicherkonstanteD = m_SpeicherkonstanteDOld;
        SpeicheranzahlD = m_SpeicheranzahlDOld;
        BenetzungsverlustD = m_BenetzungsverlustDOld;
        InfiltrationsrateAnfang = m_InfiltrationsrateAnfangOld;
        InfiltrationsrateEnde = m_InfiltrationsrateEndeOld;
        InfiltrationshoeheMax = m_InfiltrationshoeheMaxOld;
        Rueckgangsparameter = m_RueckgangsparameterOld;
        LaengenKoeffizientD = m_LaengenKoeffizientDOld;
        RauigkeitsbeiwertD = m_RauigkeitsbeiwertDOld;
        MuldenauffuellgradStart = m_MuldenauffuellgradStartOld;
        AbflusswirksamerAnteilAnfD = m_AbflusswirksamerAnteilAnfDOld;
        AbflusswirksamerAnteilEndeD = m_AbflusswirksamerAnteilEndeDOld;
        Modellansatz = m_ModellansatzOld;
        BodenklasseD = m_BodenklasseDOld;
        JahreszeitlicheVariation = m_JahreszeitlicheVariationOld;
        AnteilFlaecheDurchlaessig = m_AnteilFlaecheDurchlaessigOld;
        // From here on, the inherited properties are restored through the base setters, so any
        // marking and notifying for them happens there.
        Wellendatei = m_WellendateiOld;
        AnteilUntererSchacht = m_AnteilUntererSchachtOld;
        GueteSimulation = m_GueteSimulationOld;
        Zeitschrittlaenge = m_ZeitschrittlaengeOld;
        WelleNachErgebnisDB = m_WelleNachErgebnisDBOld;
        KosimCSVDatei = m_KosimCSVDateiOld;
        HerkunftRegenreihe = m_HerkunftRegenreiheOld;
        Regenraster = m_RegenrasterOld;
        Vorregen = m_VorregenOld;
        Verdunstung = m_VerdunstungOld;
        KeineWelleNachErgebnisDBHys = m_KeineWelleNachErgebnisDBHysOld;
        FinalHotStart = m_FinalHotStartOld;
        IntervallSystemzustand = m_IntervallSystemzustandOld;
        SystemzustandsdateiStart = m_SystemzustandsdateiStartOld;
        DividingTemperature = m_DividingTemperatureOld;
        TemperatureData = m_TemperatureDataOld;
        AverageWindspeed = m_AverageWindspeedOld;
        Elevation = m_ElevationOld;
        EnableSchneeschmelze = m_EnableSchneeschmelzeOld;
        WindPattern = m_WindPatternOld;
        ATIWeight = m_ATIWeightOld;
        NegativeMeltRatio = m_NegativeMeltRatioOld;
        Impervious = m_ImperviousOld;
        Pervious = m_PerviousOld;
        Kanalnetzdatei = m_KanalnetzdateiOld;
        LaufendeAusgabedateiCSV = m_LaufendeAusgabedateiCSVOld;
        Anwendername = m_AnwendernameOld;
        Kommentar1 = m_Kommentar1Old;
        Kommentar2 = m_Kommentar2Old;
        SimulationAnfang = m_SimulationAnfangOld;
        SimulationEnde = m_SimulationEndeOld;
        AlteAusgabe = m_AlteAusgabeOld;
        Gruppe = m_GruppeOld;
        ErgebnisAusgabedatei = m_ErgebnisAusgabedateiOld;
        Bildschirmausgabe = m_BildschirmausgabeOld;
        Name = m_NameOld;
        Kommentar = m_KommentarOld;
    }

    #endregion

    #region Validation

    /// <summary>
    /// Runs base validation first, then every rule in list order. The &amp;= operator always
    /// evaluates its right side, so later rules still run after a failure. For example, if the base
    /// passes and one rule fails, the result is false, but the remaining rules are still checked.
    /// </summary>
    public override bool Validate()
    {
        bool valid = base.Validate();
        foreach (ValidationRule<HysParParametersatzDO> rule in s_ValidationRules)
        {
            valid &= rule.IsValid(this);
        }
        return valid;
    }

    #endregion
}
