/*
 * Holds one editable parameter set for model generation: two directory strings, a group of on/off
 * switches, a series of bounded numeric tolerances and a default soil-class link kept both as a
 * name and as a resolved Bodenklasse2DDO. Every setter follows the same order: compare with the
 * stored value, mark modified and store, raise the started notification, run that property's
 * static validation rule if it has one, then raise the changed and finished notifications. The
 * rules either check a fixed numeric range or call instance predicates further down, and some of
 * those compare snap distances with other properties and with the smallest value found among all
 * DetailgebietDO objects. Copy2Old snapshots the fields, and CopyFromOld replays them through the
 * setters so notifications and rules run again. ExecuteDbCommand picks one of two
 * parameter-filling routines from its type argument, and each routine ends by executing the
 * command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Linq;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
  /// <summary>
  ///   Modellgeneratorparametersatz
  ///   Hoehendatenverzeichnis:
  ///   Abflussbildung_2D
  ///   Bruchkanten
  ///   Strasseneinlaeufe
  ///   Massnahmen
  ///   Detailgebiete
  ///   Kontrollquerschnitte
  ///   Randbedingungen
  ///   Generalisierungslaenge
  ///   GeneralisierungslaengeBK
  ///   FangdistanzKnoten-Knoten
  ///   FangdistanzKnoten-Kante
  ///   AbstandinterpolierteStuetzpunkte
  ///   Aufloesung
  ///   GewuenschteZellgroesse
  ///   Glaettungslaenge
  ///   Glaettungsweite
  ///   UngenauigkeitDerBordsteinkanten
  ///   ToleranzfaktorZurEliminierungVonHoehenanomalien
  ///   GlaettungsmassFuerSenken
  /// </summary>
  [Serializable]
  [Description("Modellgeneratorparametersatz (Tabelle)")]
  [ResultOutput("Modellgeneratorparametersatz", true)]
  [DBModel("Modellgeneratorparametersatz", true)]
  public class ModellgeneratorparametersatzDO : ModellObjektDO
  {
    /// <summary>
    /// Backing field for Kommentar; its setter runs no validation rule, unlike the directory and
    /// most numeric properties.
    /// </summary>
    protected string m_Kommentar;

    /// <summary>
    /// The fields ending in Old hold the snapshot taken by Copy2Old; CopyFromOld writes them back
    /// through the public setters rather than directly into the backing fields.
    /// </summary>
    protected string m_KommentarOld;
    // Columns
    protected string m_HoehendatenVerzeichnis;

    protected string m_HoehendatenVerzeichnisOld;

    /// <summary>
    /// The delegate reads this static field only when it is invoked, and by then the initializer
    /// has already assigned it, so the self-reference resolves. Both checks are of type Error in
    /// the "Modellgenerierung" category, and their message texts come from resource keys. The hash
    /// of the rule name and the property name "HoehendatenVerzeichnis" are passed as the last two
    /// arguments.
    /// </summary>
    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzHoehendatenVerzeichnis =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzHoehendatenVerzeichnis.Validate(entity, entity.HoehendatenVerzeichnis),
        new CheckElement[]
        {
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            // CheckElevationDataDirectoryExists returns false for null or empty, returns true for
            // any relative path without touching the disk, and checks the disk only for rooted
            // paths.
            Condition = Me => Me.CheckElevationDataDirectoryExists(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_HoehendatenVerzeichnis_ConditionValidator1"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          },
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            Condition = Me => Me.CheckElevationDataDirectoryContainsOnlyAllowedCharacters(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_HoehendatenVerzeichnis_ConditionValidator2"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzHoehendatenVerzeichnis".GetHashCode(), "HoehendatenVerzeichnis");
    // Columns
    protected string m_NameModellVerzeichnis;

    protected string m_NameModellVerzeichnisOld;

    /// <summary>
    /// An empty or null NameModellVerzeichnis fails the first condition. The second condition then
    /// passes, because the character helpers return an empty set for null or empty input.
    /// </summary>
    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzNameModellVerzeichnis =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzNameModellVerzeichnis.Validate(entity, entity.NameModellVerzeichnis),
        new CheckElement[]
        {
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            // Only emptiness is tested here; whitespace-only strings such as " " count as
            // non-empty and pass.
            Condition = Me => Me.CheckNameModellDirectoryIsNotNullOrEmpty(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_NameModellVerzeichnis_ConditionValidator1"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          },
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            Condition = Me => Me.CheckNameModelDirectoryDoesNotContainNotAllowedCharacters(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_NameModellVerzeichnis_ConditionValidator2"), 
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzNameModellVerzeichnis".GetHashCode(), "NameModellVerzeichnis");
    // Columns
    protected bool m_Abflussbildung_2D;

    /// <summary>
    /// Abflussbildung_2D and GebaeudeAlsErhoehung have no initializer and so start false. Gebaeude,
    /// Bruchkanten, Strasseneinlaeufe, Massnahmen, Detailgebiete, Kontrollquerschnitte and
    /// Randbedingungen start true. None of these switches has a validation rule.
    /// </summary>
    protected bool m_Abflussbildung_2DOld;
    // Columns
    protected bool m_Gebaeude = true;

    protected bool m_GebaeudeOld;
    // Columns
    protected bool m_GebaeudeAlsErhoehung;

    protected bool m_GebaeudeAlsErhoehungOld;
    // Columns
    protected bool m_Bruchkanten = true;

    protected bool m_BruchkantenOld;
    // Columns
    protected bool m_Strasseneinlaeufe = true;

    protected bool m_StrasseneinlaeufeOld;
    // Columns
    protected bool m_Massnahmen = true;

    protected bool m_MassnahmenOld;
    // Columns
    protected bool m_Detailgebiete = true;

    protected bool m_DetailgebieteOld;
    // Columns
    protected bool m_Kontrollquerschnitte = true;

    protected bool m_KontrollquerschnitteOld;
    // Columns
    protected bool m_Randbedingungen = true;

    protected bool m_RandbedingungenOld;
    // Columns
    protected double m_Generalisierungslaenge = 1.0;

    /// <summary>
    /// Generalisierungslaenge starts at 1.0, which sits inside its inclusive range of 0 to 10. It
    /// is also the upper bound used by the first condition of both snap-distance rules.
    /// </summary>
    protected double m_GeneralisierungslaengeOld;

    /// <summary>
    /// CheckDouble with IncludeBoundaries = true accepts both ends of the range. For example, 0 and
    /// 10 pass, while -0.01 and 10.01 are reported as errors.
    /// </summary>
    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzGeneralisierungslaenge =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzGeneralisierungslaenge.Validate(entity, entity.Generalisierungslaenge),
        new CheckElement[]
        {
          new CheckDouble
          {
            Lower = 0,
            Upper = 10,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzGeneralisierungslaenge".GetHashCode(), "Generalisierungslaenge");
    // Columns
    protected double m_GeneralisierungslaengeBk = 0.1;

    /// <summary>
    /// GeneralisierungslaengeBk starts at 0.1 and shares the 0 to 10 inclusive range of
    /// Generalisierungslaenge. No rule in this class compares it with any other property.
    /// </summary>
    protected double m_GeneralisierungslaengeBkOld;

    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzGeneralisierungslaengeBk =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzGeneralisierungslaengeBk.Validate(entity, entity.GeneralisierungslaengeBk),
        new CheckElement[]
        {
          new CheckDouble
          {
            Lower = 0,
            Upper = 10,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzGeneralisierungslaengeBk".GetHashCode(), "GeneralisierungslaengeBk");
    // Columns
    protected double m_FangDistanzKnotenKnoten = 1.0;

    /// <summary>
    /// FangDistanzKnotenKnoten starts at 1.0, so the defaults satisfy all four of its conditions.
    /// It equals the default Generalisierungslaenge of 1.0, which the inclusive comparison allows.
    /// It is at most half of the default AbstandStuetzpunkte, 0.5 × 5.0 = 2.5. When no detail areas
    /// exist, both detail-area comparisons use double.MaxValue.
    /// </summary>
    protected double m_FangDistanzKnotenKnotenOld;

    /// <summary>
    /// This rule has no fixed numeric range. It is built only from cross-property conditions:
    /// against Generalisierungslaenge, against half of AbstandStuetzpunkte, and against the minimum
    /// Generalisierungslaenge and half the minimum AbstandStuetzpunkte over all DetailgebietDO
    /// objects. As a result, a negative FangDistanzKnotenKnoten passes every condition.
    /// </summary>
    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzFangDistanzKnotenKnoten =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzFangDistanzKnotenKnoten.Validate(entity, entity.FangDistanzKnotenKnoten),
        new CheckElement[]
        {
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            // The conditions are evaluated in array order. The third and fourth each fetch the
            // DetailgebietDO list anew through GetMinimumDetailgebiet.
            Condition = Me => Me.CheckFangdistanzKnotenKnotenGeneralisierungslaenge(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator1"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          },
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            Condition = Me => Me.CheckFangdistantKnotenKnotenStuetzpunkte(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator2"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          },
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            Condition = Me => Me.CheckFangdistanzKnotenKnotenGeneralisierungslaengeDetailgebiete(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator3"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          },
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            Condition = Me => Me.CheckFangdistantKnotenKnotenDetailgebietStuetzpunkte(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten_ConditionValidator4"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzFangDistanzKnotenKnoten".GetHashCode(), "FangDistanzKnotenKnoten");
    // Columns
    protected double m_FangDistanzKnotenKante = 0.5;

    /// <summary>
    /// FangDistanzKnotenKante starts at 0.5, which is within 1.0 (Generalisierungslaenge) and
    /// within 2.5 (half of the default AbstandStuetzpunkte of 5.0).
    /// </summary>
    protected double m_FangDistanzKnotenKanteOld;

    /// <summary>
    /// This rule mirrors the FangDistanzKnotenKnoten rule condition for condition, with the same
    /// four bounds, and it also has no fixed range check.
    /// </summary>
    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzFangDistanzKnotenKante =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzFangDistanzKnotenKante.Validate(entity, entity.FangDistanzKnotenKante),
        new CheckElement[]
        {
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            // Equality passes. With Generalisierungslaenge at 1.0, a FangDistanzKnotenKante of 1.0
            // is accepted and 1.01 is not.
            Condition = Me => Me.CheckFangdistanzKnotenKanteGeneralisierungslaenge(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator1"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          },
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            Condition = Me => Me.CheckFangdistanzKnotenKanteStuetzpunkte(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator2"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          },
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            Condition = Me => Me.CheckFangdistanzKnotenKanteDetailgebietGeneralisierungslaenge(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator3"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          },
          new CheckCondition<ModellgeneratorparametersatzDO>
          {
            Condition = Me => Me.CheckFangdistanzKnotenKanteDetailgebieteAbstandStuetzpunkte(), 
            Message = GetResourceString("ModellgeneratorparametersatzDO_FangDistanzKnotenKante_ConditionValidator4"),
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzFangDistanzKnotenKante".GetHashCode(), "FangDistanzKnotenKante");
    // Columns
    protected double m_AbstandStuetzpunkte = 5.0;

    /// <summary>
    /// AbstandStuetzpunkte starts at 5.0 and must lie in [0.1, 100]. Half of it bounds both snap
    /// distances. For example, at 0.1 the snap distances must not exceed 0.05, which the defaults
    /// of 1.0 and 0.5 violate. That violation is reported only when a snap-distance rule next runs.
    /// </summary>
    protected double m_AbstandStuetzpunkteOld;

    /// <summary>
    /// This rule checks only the range. Changing AbstandStuetzpunkte does not re-run the
    /// snap-distance rules that depend on it.
    /// </summary>
    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzAbstandStuetzpunkte =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzAbstandStuetzpunkte.Validate(entity, entity.AbstandStuetzpunkte),
        new CheckElement[]
        {
          new CheckDouble
          {
            Lower = 0.1,
            Upper = 100,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzAbstandStuetzpunkte".GetHashCode(), "AbstandStuetzpunkte");
    // Columns
    protected double m_Aufloesung = 20.0;

    /// <summary>
    /// Aufloesung starts at 20.0 and its inclusive range is 10 to 10000, so values below 10 are
    /// rejected even though they are positive.
    /// </summary>
    protected double m_AufloesungOld;

    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzAufloesung =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzAufloesung.Validate(entity, entity.Aufloesung),
        new CheckElement[]
        {
          new CheckDouble
          {
            Lower = 10,
            Upper = 10000,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzAufloesung".GetHashCode(), "Aufloesung");
    // Columns
    protected double m_GewuenschteZellgroesse = 50.0;

    /// <summary>
    /// GewuenschteZellgroesse starts at 50.0 and is accepted from 0.1 to 1000 inclusive. Its Unit
    /// attribute declares square metres, not metres.
    /// </summary>
    protected double m_GewuenschteZellgroesseOld;

    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzGewuenschteZellgroesse =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzGewuenschteZellgroesse.Validate(entity, entity.GewuenschteZellgroesse),
        new CheckElement[]
        {
          new CheckDouble
          {
            Lower = 0.1,
            Upper = 1000,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzGewuenschteZellgroesse".GetHashCode(), "GewuenschteZellgroesse");
    // Columns
    protected double m_Glaettungslaenge = 4.0;

    /// <summary>
    /// Glaettungslaenge starts at 4.0 and is accepted from 0.1 to 100 inclusive.
    /// </summary>
    protected double m_GlaettungslaengeOld;

    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzGlaettungslaenge =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzGlaettungslaenge.Validate(entity, entity.Glaettungslaenge),
        new CheckElement[]
        {
          new CheckDouble
          {
            Lower = 0.1,
            Upper = 100,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzGlaettungslaenge".GetHashCode(), "Glaettungslaenge");
    // Columns
    protected double m_Glaettungsweite = 1.0;

    /// <summary>
    /// Glaettungsweite starts at 1.0, exactly its inclusive lower bound of 1, and may rise to 10.
    /// Values between 0 and 1 are rejected.
    /// </summary>
    protected double m_GlaettungsweiteOld;

    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzGlaettungsweite =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzGlaettungsweite.Validate(entity, entity.Glaettungsweite),
        new CheckElement[]
        {
          new CheckDouble
          {
            Lower = 1,
            Upper = 10,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzGlaettungsweite".GetHashCode(), "Glaettungsweite");
    // Columns
    protected double m_UngenauigkeitBordsteinkanten = 0.3;

    /// <summary>
    /// UngenauigkeitBordsteinkanten starts at 0.3 and is accepted from 0 to 10 inclusive.
    /// </summary>
    protected double m_UngenauigkeitBordsteinkantenOld;

    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzUngenauigkeitBordsteinkanten =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity =>
        ruleModellgeneratorparametersatzUngenauigkeitBordsteinkanten.Validate(entity, entity.UngenauigkeitBordsteinkanten),
        new CheckElement[]
        {
          new CheckDouble
          {
            Lower = 0,
            Upper = 10,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzUngenauigkeitBordsteinkanten".GetHashCode(), "UngenauigkeitBordsteinkanten");
    // Columns
    protected double m_AnomalieToleranzHoehenpunkte;

    /// <summary>
    /// AnomalieToleranzHoehenpunkte has no initializer, so it starts at 0.0. That value lies on the
    /// inclusive lower bound of its 0 to 100 range and passes.
    /// </summary>
    protected double m_AnomalieToleranzHoehenpunkteOld;

    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzAnomalieToleranzHoehenpunkte =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity =>
        ruleModellgeneratorparametersatzAnomalieToleranzHoehenpunkte.Validate(entity, entity.AnomalieToleranzHoehenpunkte),
        new CheckElement[]
        {
          new CheckDouble
          {
            Lower = 0,
            Upper = 100,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzAnomalieToleranzHoehenpunkte".GetHashCode(),
        "AnomalieToleranzHoehenpunkte");
    // Columns
    protected double m_GlaettungsmassSenken;

    /// <summary>
    /// GlaettungsmassSenken also starts at 0.0 without an initializer, and it is accepted from 0 to
    /// 10 inclusive.
    /// </summary>
    protected double m_GlaettungsmassSenkenOld;

    public static ValidationRule<ModellgeneratorparametersatzDO> ruleModellgeneratorparametersatzGlaettungsmassSenken =
      new ValidationRule<ModellgeneratorparametersatzDO>(
        entity => ruleModellgeneratorparametersatzGlaettungsmassSenken.Validate(entity, entity.GlaettungsmassSenken),
        new CheckElement[]
        {
          new CheckDouble
          {
            Lower = 0,
            Upper = 10,
            IncludeBoundaries = true,
            Typ = ValidationType.Error,
            Category = "Modellgenerierung"
          }
        }, "ruleModellgeneratorparametersatzGlaettungsmassSenken".GetHashCode(), "GlaettungsmassSenken");
    // Columns
    protected string m_StandardBodenklasse2D;

    /// <summary>
    /// The default soil class is held twice: as the name string m_StandardBodenklasse2D and as the
    /// object in m_StandardBodenklasse2DRef. The snapshot keeps only the name, and restoring it
    /// goes through the name setter, which links the object again.
    /// </summary>
    protected string m_StandardBodenklasse2DOld;

    /// <summary>
    /// This field is private, unlike the other backing fields. It changes only through the two
    /// StandardBodenklasse2D setters and through CheckReferences, each of which passes it by ref to
    /// a base helper.
    /// </summary>
    private Bodenklasse2DDO m_StandardBodenklasse2DRef;

    /// <summary>
    /// This rule validates the resolved Bodenklasse2DDO object rather than the name string. With
    /// Optional = false, a missing reference is treated as an error. Validate() does not list this
    /// rule; it runs from the two setters and from CheckReferences.
    /// </summary>
    public static ValidationRule<ModellgeneratorparametersatzDO>
      ruleModellgeneratorparametersatzStandardBodenklasse2DRef =
        new ValidationRule<ModellgeneratorparametersatzDO>(
          entity =>
          ruleModellgeneratorparametersatzStandardBodenklasse2DRef.Validate(entity, entity.m_StandardBodenklasse2DRef),
          new CheckElement[]
          {
            new CheckReference
            {
              // Reference names the string property "StandardBodenklasse2D", which ties the check
              // to the name column.
              Reference = "StandardBodenklasse2D", 
              Typ = ValidationType.Error, 
              Category = "Modellgenerierung", 
              ErrorNumber = "", 
              Optional = false
            }
          }, "ruleModellgeneratorparametersatzStandardBodenklasse2DRef".GetHashCode(), "StandardBodenklasse2D");

    /// <summary>
    /// Gets the Help context for this object or -1 if non exists.
    /// </summary>
    /// <remarks>
    /// Help context syntax: ObjectType_Description
    /// </remarks>
    /// <example>ModellObjektDO_Connect_Results</example>
    /// <returns>The help context index or -1 if not found.</returns>
    public override int GetHelpId()
    {
      // Every instance returns the fixed value 0; no lookup is made.
      return 0;
    }

    /// <summary>
    /// Setter pattern: assigning a value equal to the stored one skips SetModified and every
    /// notification. Kommentar has no rule, so nothing runs between the started and changed
    /// notifications.
    /// </summary>
    [ResultOutput("string")]
    [DBModel("string")]
    [Description("")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Kommentar")]
    public string Kommentar
    {
      set
      {
        bool modified = false;
        // Strings are compared with the string == operator, which compares by value. An equal
        // string held in a different instance is not a change, while null versus "" is.
        if (value != m_Kommentar)
        {
          SetModified();
          m_Kommentar = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Kommentar");
        }
        // The notification calls are split into two modified blocks so that validated setters can
        // run their rule between them. Here nothing sits in between, so both blocks fire together
        // or not at all.
        if (modified)
        {
          NotifyPropertyChanged("Kommentar");
          NotifyPropertyChangedFinished("Kommentar");
        }
      }

      get { return m_Kommentar; }
    }

    /// <summary>
    /// Höhendatenverzeichnis
    /// </summary>
    [ResultOutput("string")]
    [DBModel("string")]
    [Description("Höhendatenverzeichnis")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_HoehendatenVerzeichnis")]
    public string HoehendatenVerzeichnis
    {
      // Unlike Kommentar, this setter validates on every assignment, whether or not the value
      // changed.
      set
      {
        bool modified = false;
        if (value != m_HoehendatenVerzeichnis)
        {
          SetModified();
          m_HoehendatenVerzeichnis = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("HoehendatenVerzeichnis");
        }

        // The rule runs outside the modified checks, so assigning the same path again still
        // re-tests Directory.Exists. That lets a directory created after the first assignment
        // clear the error. The return value is ignored; the call is made only for its effect on
        // the rule.
        ruleModellgeneratorparametersatzHoehendatenVerzeichnis.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("HoehendatenVerzeichnis");
          NotifyPropertyChangedFinished("HoehendatenVerzeichnis");
        }
      }

      get { return m_HoehendatenVerzeichnis; }
    }

    /// <summary>
    /// ModellName
    /// </summary>
    [ResultOutput("string")]
    [DBModel("string")]
    [Description("Modellname")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_NameModellVerzeichnis")]
    public string NameModellVerzeichnis
    {
      // Same sequence as HoehendatenVerzeichnis: it stores, notifies that the change started,
      // always validates, and sends the changed and finished notifications only if the value
      // differed.
      set
      {
        bool modified = false;
        if (value != m_NameModellVerzeichnis)
        {
          SetModified();
          m_NameModellVerzeichnis = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("NameModellVerzeichnis");
        }

        // Runs even when the value is unchanged, so the empty check and the character check are
        // repeated on every assignment.
        ruleModellgeneratorparametersatzNameModellVerzeichnis.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("NameModellVerzeichnis");
          NotifyPropertyChangedFinished("NameModellVerzeichnis");
        }
      }

      get { return m_NameModellVerzeichnis; }
    }

    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Abflussbildung_2D")]
    public bool Abflussbildung_2D
    {
      // The switch setters run no rule, so assigning the current value has no effect at all: no
      // modified flag and no notifications.
      set
      {
        bool modified = false;
        if (value != m_Abflussbildung_2D)
        {
          SetModified();
          m_Abflussbildung_2D = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Abflussbildung_2D");
        }
        if (modified)
        {
          NotifyPropertyChanged("Abflussbildung_2D");
          NotifyPropertyChangedFinished("Abflussbildung_2D");
        }
      }

      get { return m_Abflussbildung_2D; }
    }

    /// <summary>
    /// Abflusshindernisse
    /// </summary>
    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("Abflusshindernisse")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Gebaeude")]
    public bool Gebaeude
    {
      set
      {
        bool modified = false;
        if (value != m_Gebaeude)
        {
          SetModified();
          m_Gebaeude = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Gebaeude");
        }
        if (modified)
        {
          NotifyPropertyChanged("Gebaeude");
          NotifyPropertyChangedFinished("Gebaeude");
        }
      }

      get { return m_Gebaeude; }
    }

    /// <summary>
    /// Abflusshindernisse als Geländeerhöhung
    /// </summary>
    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("Abflusshindernisse als Geländeerhöhung")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_GebaeudeAlsErhoehung")]
    public bool GebaeudeAlsErhoehung
    {
      // No setter or rule ties this switch to Gebaeude, so GebaeudeAlsErhoehung may be true while
      // Gebaeude is false.
      set
      {
        bool modified = false;
        if (value != m_GebaeudeAlsErhoehung)
        {
          SetModified();
          m_GebaeudeAlsErhoehung = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("GebaeudeAlsErhoehung");
        }
        if (modified)
        {
          NotifyPropertyChanged("GebaeudeAlsErhoehung");
          NotifyPropertyChangedFinished("GebaeudeAlsErhoehung");
        }
      }

      get { return m_GebaeudeAlsErhoehung; }
    }

    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Bruchkanten")]
    public bool Bruchkanten
    {
      // Bruchkanten is not consulted by any check in this class, including the
      // GeneralisierungslaengeBk range rule, which applies whether this switch is on or off.
      set
      {
        bool modified = false;
        if (value != m_Bruchkanten)
        {
          SetModified();
          m_Bruchkanten = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Bruchkanten");
        }
        if (modified)
        {
          NotifyPropertyChanged("Bruchkanten");
          NotifyPropertyChangedFinished("Bruchkanten");
        }
      }

      get { return m_Bruchkanten; }
    }

    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("Straßenabläufe")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Strasseneinlaeufe")]
    public bool Strasseneinlaeufe
    {
      set
      {
        bool modified = false;
        if (value != m_Strasseneinlaeufe)
        {
          SetModified();
          m_Strasseneinlaeufe = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Strasseneinlaeufe");
        }
        if (modified)
        {
          NotifyPropertyChanged("Strasseneinlaeufe");
          NotifyPropertyChangedFinished("Strasseneinlaeufe");
        }
      }

      get { return m_Strasseneinlaeufe; }
    }

    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("Maßnahmen")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Massnahmen")]
    public bool Massnahmen
    {
      set
      {
        bool modified = false;
        if (value != m_Massnahmen)
        {
          SetModified();
          m_Massnahmen = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Massnahmen");
        }
        if (modified)
        {
          NotifyPropertyChanged("Massnahmen");
          NotifyPropertyChangedFinished("Massnahmen");
        }
      }

      get { return m_Massnahmen; }
    }

    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Detailgebiete")]
    public bool Detailgebiete
    {
      // The Detailgebiete switch is not read by the snap-distance checks. GetMinimumDetailgebiet
      // reads every DetailgebietDO from the system list regardless of this value.
      set
      {
        bool modified = false;
        if (value != m_Detailgebiete)
        {
          SetModified();
          m_Detailgebiete = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Detailgebiete");
        }
        if (modified)
        {
          NotifyPropertyChanged("Detailgebiete");
          NotifyPropertyChangedFinished("Detailgebiete");
        }
      }

      get { return m_Detailgebiete; }
    }

    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Kontrollquerschnitte")]
    public bool Kontrollquerschnitte
    {
      set
      {
        bool modified = false;
        if (value != m_Kontrollquerschnitte)
        {
          SetModified();
          m_Kontrollquerschnitte = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Kontrollquerschnitte");
        }
        if (modified)
        {
          NotifyPropertyChanged("Kontrollquerschnitte");
          NotifyPropertyChangedFinished("Kontrollquerschnitte");
        }
      }

      get { return m_Kontrollquerschnitte; }
    }

    [ResultOutput("bool")]
    [DBModel("bool")]
    [Description("")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Randbedingungen")]
    public bool Randbedingungen
    {
      set
      {
        bool modified = false;
        if (value != m_Randbedingungen)
        {
          SetModified();
          m_Randbedingungen = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Randbedingungen");
        }
        if (modified)
        {
          NotifyPropertyChanged("Randbedingungen");
          NotifyPropertyChangedFinished("Randbedingungen");
        }
      }

      get { return m_Randbedingungen; }
    }

    /// <summary>
    /// Generalisierungslänge
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Generalisierungslänge")]
    [Unit("m", "m", "Meter ")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Generalisierungslaenge")]
    public double Generalisierungslaenge
    {
      // The rule runs outside the modified checks, so re-assigning the same number still
      // re-evaluates the 0 to 10 range.
      set
      {
        bool modified = false;
        if (value != m_Generalisierungslaenge)
        {
          SetModified();
          m_Generalisierungslaenge = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Generalisierungslaenge");
        }

        // Only this property's own range rule runs here. The snap-distance rules that compare
        // against Generalisierungslaenge are not re-run, so lowering it to 0.5 while
        // FangDistanzKnotenKnoten is 1.0 is reported only on the next snap-distance assignment or
        // Validate().
        ruleModellgeneratorparametersatzGeneralisierungslaenge.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("Generalisierungslaenge");
          NotifyPropertyChangedFinished("Generalisierungslaenge");
        }
      }

      get { return m_Generalisierungslaenge; }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Generalisierungslänge für Bruchkanten")]
    [Unit("m", "m", "Meter ")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_GeneralisierungslaengeBk")]
    public double GeneralisierungslaengeBk
    {
      set
      {
        bool modified = false;
        if (value != m_GeneralisierungslaengeBk)
        {
          SetModified();
          m_GeneralisierungslaengeBk = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("GeneralisierungslaengeBk");
        }

        // Only the range check applies; GeneralisierungslaengeBk takes part in no cross-property
        // condition.
        ruleModellgeneratorparametersatzGeneralisierungslaengeBk.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("GeneralisierungslaengeBk");
          NotifyPropertyChangedFinished("GeneralisierungslaengeBk");
        }
      }

      get { return m_GeneralisierungslaengeBk; }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Fangdistanz Knoten Knoten")]
    [Unit("m", "m", "Meter ")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_FangDistanzKnotenKnoten")]
    public double FangDistanzKnotenKnoten
    {
      set
      {
        bool modified = false;
        if (value != m_FangDistanzKnotenKnoten)
        {
          SetModified();
          m_FangDistanzKnotenKnoten = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("FangDistanzKnotenKnoten");
        }

        // All four conditions run on every assignment, and two of them query the DetailgebietDO
        // list. This is where changes to Generalisierungslaenge, AbstandStuetzpunkte or the detail
        // areas are picked up again for this distance.
        ruleModellgeneratorparametersatzFangDistanzKnotenKnoten.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("FangDistanzKnotenKnoten");
          NotifyPropertyChangedFinished("FangDistanzKnotenKnoten");
        }
      }

      get { return m_FangDistanzKnotenKnoten; }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Fangdistanz Knoten Kante")]
    [Unit("m", "m", "Meter ")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_FangDistanzKnotenKante")]
    public double FangDistanzKnotenKante
    {
      set
      {
        bool modified = false;
        if (value != m_FangDistanzKnotenKante)
        {
          SetModified();
          m_FangDistanzKnotenKante = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("FangDistanzKnotenKante");
        }

        // This runs the same four kinds of checks as FangDistanzKnotenKnoten, applied to this
        // distance. The second condition reads the backing field directly, which holds the value
        // just stored.
        ruleModellgeneratorparametersatzFangDistanzKnotenKante.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("FangDistanzKnotenKante");
          NotifyPropertyChangedFinished("FangDistanzKnotenKante");
        }
      }

      get { return m_FangDistanzKnotenKante; }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Abstand Interpolierte Stützpunkte")]
    [Unit("m", "m", "Meter ")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_AbstandStuetzpunkte")]
    public double AbstandStuetzpunkte
    {
      set
      {
        bool modified = false;
        if (value != m_AbstandStuetzpunkte)
        {
          SetModified();
          m_AbstandStuetzpunkte = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("AbstandStuetzpunkte");
        }

        // Only the 0.1 to 100 range is checked. Shrinking the spacing can make earlier snap
        // distances invalid without any error until their rules run again.
        ruleModellgeneratorparametersatzAbstandStuetzpunkte.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("AbstandStuetzpunkte");
          NotifyPropertyChangedFinished("AbstandStuetzpunkte");
        }
      }

      get { return m_AbstandStuetzpunkte; }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Auflösung Hilfsgitter für die Geländeneigung")]
    [Unit("m", "m", "Meter ")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Aufloesung")]
    public double Aufloesung
    {
      set
      {
        bool modified = false;
        if (value != m_Aufloesung)
        {
          SetModified();
          m_Aufloesung = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Aufloesung");
        }

        // The rule runs on every assignment; a value of 9.99 fails the inclusive lower bound of
        // 10.
        ruleModellgeneratorparametersatzAufloesung.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("Aufloesung");
          NotifyPropertyChangedFinished("Aufloesung");
        }
      }

      get { return m_Aufloesung; }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Gewünschte Zellgröße")]
    [Unit("qm", "qm", "Quadratmeter")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_GewuenschteZellgroesse")]
    public double GewuenschteZellgroesse
    {
      set
      {
        bool modified = false;
        if (value != m_GewuenschteZellgroesse)
        {
          SetModified();
          m_GewuenschteZellgroesse = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("GewuenschteZellgroesse");
        }

        // The range is 0.1 to 1000, expressed in the square-metre unit declared above.
        ruleModellgeneratorparametersatzGewuenschteZellgroesse.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("GewuenschteZellgroesse");
          NotifyPropertyChangedFinished("GewuenschteZellgroesse");
        }
      }

      get { return m_GewuenschteZellgroesse; }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Glättungslänge")]
    [Unit("m", "m", "Meter ")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Glaettungslaenge")]
    public double Glaettungslaenge
    {
      set
      {
        bool modified = false;
        if (value != m_Glaettungslaenge)
        {
          SetModified();
          m_Glaettungslaenge = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Glaettungslaenge");
        }

        ruleModellgeneratorparametersatzGlaettungslaenge.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("Glaettungslaenge");
          NotifyPropertyChangedFinished("Glaettungslaenge");
        }
      }

      get { return m_Glaettungslaenge; }
    }

    /// <summary>
    /// This property has no Unit attribute, unlike the length-valued neighbours; its range rule
    /// treats it as a plain number between 1 and 10.
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Streckungsverhältnis bei anisotroper Glättung")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_Glaettungsweite")]
    public double Glaettungsweite
    {
      set
      {
        bool modified = false;
        if (value != m_Glaettungsweite)
        {
          SetModified();
          m_Glaettungsweite = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("Glaettungsweite");
        }

        ruleModellgeneratorparametersatzGlaettungsweite.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("Glaettungsweite");
          NotifyPropertyChangedFinished("Glaettungsweite");
        }
      }

      get { return m_Glaettungsweite; }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Lageungenauigkeit der Bruchkanten")]
    [Unit("m", "m", "Meter ")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_UngenauigkeitBordsteinkanten")]
    public double UngenauigkeitBordsteinkanten
    {
      set
      {
        bool modified = false;
        if (value != m_UngenauigkeitBordsteinkanten)
        {
          SetModified();
          m_UngenauigkeitBordsteinkanten = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("UngenauigkeitBordsteinkanten");
        }

        ruleModellgeneratorparametersatzUngenauigkeitBordsteinkanten.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("UngenauigkeitBordsteinkanten");
          NotifyPropertyChangedFinished("UngenauigkeitBordsteinkanten");
        }
      }

      get { return m_UngenauigkeitBordsteinkanten; }
    }

    /// <summary>
    /// There is no Unit attribute here either; the 0 to 100 range applies to the bare number.
    /// </summary>
    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Toleranzfaktor für die Eliminierung von Höhenanomalien")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_AnomalieToleranzHoehenpunkte")]
    public double AnomalieToleranzHoehenpunkte
    {
      set
      {
        bool modified = false;
        if (value != m_AnomalieToleranzHoehenpunkte)
        {
          SetModified();
          m_AnomalieToleranzHoehenpunkte = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("AnomalieToleranzHoehenpunkte");
        }

        ruleModellgeneratorparametersatzAnomalieToleranzHoehenpunkte.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("AnomalieToleranzHoehenpunkte");
          NotifyPropertyChangedFinished("AnomalieToleranzHoehenpunkte");
        }
      }

      get { return m_AnomalieToleranzHoehenpunkte; }
    }

    [ResultOutput("double")]
    [DBModel("double")]
    [Description("Obere Schranke für das Glätten kleiner Senken")]
    [Unit("m", "m", "Meter ")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_GlaettungsmassSenken")]
    public double GlaettungsmassSenken
    {
      set
      {
        bool modified = false;
        if (value != m_GlaettungsmassSenken)
        {
          SetModified();
          m_GlaettungsmassSenken = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("GlaettungsmassSenken");
        }

        ruleModellgeneratorparametersatzGlaettungsmassSenken.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("GlaettungsmassSenken");
          NotifyPropertyChangedFinished("GlaettungsmassSenken");
        }
      }

      get { return m_GlaettungsmassSenken; }
    }

    [ResultOutput(30)]
    [DBModel(30)]
    [Description("")]
    [EvdaniaMetaData("ModellgeneratorparametersatzDO_StandardBodenklasse2D", -1, false, true, false, false, true, 30, true)]
    public string StandardBodenklasse2D
    {
      set
      {
        bool modified = false;
        // When the system is present and its TrimEnd flag is set, trailing whitespace is removed
        // before the comparison. For example, "ABC  " becomes "ABC", and if "ABC" is already
        // stored, the assignment is no change. A null value is passed through untouched, and
        // without a system object no trimming happens.
        if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
          if (value != null)
            value = value.TrimEnd();
        if (value != m_StandardBodenklasse2D)
        {
          SetModified();
          m_StandardBodenklasse2D = value;
          modified = true;
        }

        if (modified)
        {
          NotifyPropertyChangedStarted("StandardBodenklasse2D");
        }

        // This runs on every assignment, changed or not, and passes the reference field by ref
        // with the current name so the base helper can bring the object in line with the name. The
        // rule that follows therefore checks the freshly resolved object.
        SetReferenceName(ref m_StandardBodenklasse2DRef, m_StandardBodenklasse2D);

        ruleModellgeneratorparametersatzStandardBodenklasse2DRef.IsValid(this);

        if (modified)
        {
          NotifyPropertyChanged("StandardBodenklasse2D");
          // Both property names are announced because changing the name can also change the linked
          // object.
          NotifyPropertyChanged("StandardBodenklasse2DRef");
          NotifyPropertyChangedFinished("StandardBodenklasse2D");
        }
      }

      get { return m_StandardBodenklasse2D; }
    }

    /// <summary>
    /// Referenz
    /// </summary>
    [ResultOutput("int?")]
    [DBModel("int?")]
    [Description("Referenz")]
    public Bodenklasse2DDO StandardBodenklasse2DRef
    {
      set
      {
        // The reference setter compares objects by identity, not by name. Two distinct
        // Bodenklasse2DDO instances with the same Id still count as a change.
        bool modified = !ReferenceEquals(value, m_StandardBodenklasse2DRef);
        if (modified)
        {
          NotifyPropertyChangedStarted("StandardBodenklasse2DRef");
        }
        // The name is saved before SetReference, because that call receives both fields by ref and
        // may rewrite the name. The saved copy is used afterwards to decide whether a separate
        // StandardBodenklasse2D change notification is needed.
        var BackupStandardBodenklasse2D = m_StandardBodenklasse2D;
        SetReference(ref m_StandardBodenklasse2DRef, ref m_StandardBodenklasse2D, value);
        ruleModellgeneratorparametersatzStandardBodenklasse2DRef.IsValid(this);

        if (modified)
        {
          // Here SetModified runs after the fields have been updated, and only on an identity
          // change. In the scalar setters it runs before the store.
          SetModified();
          NotifyPropertyChanged("StandardBodenklasse2DRef");
          NotifyPropertyChangedFinished("StandardBodenklasse2DRef");
          // A name change is announced only when the object also changed. When the same object is
          // assigned again, any name rewrite by SetReference raises no notification.
          if (BackupStandardBodenklasse2D != m_StandardBodenklasse2D)
          {
            NotifyPropertyChanged("StandardBodenklasse2D");
          }
        }
      }

      get { return m_StandardBodenklasse2DRef; }
    }

    protected override bool ResultOutput
    {
      // Returning true here and from ModelOutput makes both DB routines reachable: this object
      // writes to the result table and to the model table.
      get { return true; }
    }

    protected override string ResultTable
    {
      // This name must match the table whose command supplies the parameters filled by
      // ExecuteDbCommandResult.
      get { return "Modellgeneratorparametersatz"; }
    }

    /// <summary>
    /// Each parameter is looked up by name with the collection indexer, so the incoming command
    /// must define every name used here. Values come from the public getters, which is the state
    /// after the last validation, whether or not that validation passed. This routine writes no
    /// Color, ColorIndex or ColorLayerName.
    /// </summary>
    private void ExecuteDbCommandResult(DbCommand command)
    {
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@HoehendatenVerzeichnis"].Value = HoehendatenVerzeichnis;
      command.Parameters["@NameModellVerzeichnis"].Value = NameModellVerzeichnis;
      command.Parameters["@Abflussbildung_2D"].Value = Abflussbildung_2D;
      command.Parameters["@Gebaeude"].Value = Gebaeude;
      command.Parameters["@GebaeudeAlsErhoehung"].Value = GebaeudeAlsErhoehung;
      command.Parameters["@Bruchkanten"].Value = Bruchkanten;
      command.Parameters["@Strasseneinlaeufe"].Value = Strasseneinlaeufe;
      command.Parameters["@Massnahmen"].Value = Massnahmen;
      command.Parameters["@Detailgebiete"].Value = Detailgebiete;
      command.Parameters["@Kontrollquerschnitte"].Value = Kontrollquerschnitte;
      command.Parameters["@Randbedingungen"].Value = Randbedingungen;
      command.Parameters["@Generalisierungslaenge"].Value = Generalisierungslaenge;
      command.Parameters["@GeneralisierungslaengeBk"].Value = GeneralisierungslaengeBk;
      command.Parameters["@FangDistanzKnotenKnoten"].Value = FangDistanzKnotenKnoten;
      command.Parameters["@FangDistanzKnotenKante"].Value = FangDistanzKnotenKante;
      command.Parameters["@AbstandStuetzpunkte"].Value = AbstandStuetzpunkte;
      command.Parameters["@Aufloesung"].Value = Aufloesung;
      command.Parameters["@GewuenschteZellgroesse"].Value = GewuenschteZellgroesse;
      command.Parameters["@Glaettungslaenge"].Value = Glaettungslaenge;
      command.Parameters["@Glaettungsweite"].Value = Glaettungsweite;
      command.Parameters["@UngenauigkeitBordsteinkanten"].Value = UngenauigkeitBordsteinkanten;
      command.Parameters["@AnomalieToleranzHoehenpunkte"].Value = AnomalieToleranzHoehenpunkte;
      command.Parameters["@GlaettungsmassSenken"].Value = GlaettungsmassSenken;
      command.Parameters["@StandardBodenklasse2D"].Value = StandardBodenklasse2D;
      // With no linked object, DBNull.Value is written so the column receives NULL. Reading .Id on
      // a null reference would throw instead.
      if (StandardBodenklasse2DRef != null)
      {
        command.Parameters["@StandardBodenklasse2DRef"].Value = StandardBodenklasse2DRef.Id;
      }
      else
      {
        command.Parameters["@StandardBodenklasse2DRef"].Value = DBNull.Value;
      }
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      // LastModified goes through EvdaniaDateTimeConverter together with the command, so the
      // stored form can depend on that command.
      command.Parameters["@LastModified"].Value =
        EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      // IndexOf returns -1 when the parameter is absent, so the same routine serves commands with
      // and without an @Original_Id parameter. When present, it is set to the current Id.
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        command.Parameters["@Original_Id"].Value = Id;
      }

      // The affected-row count is not examined; any provider exception propagates to the caller.
      command.ExecuteNonQuery();
    }

    protected override bool ModelOutput
    {
      get { return true; }
    }

    /// <summary>
    /// Fills the same columns as ExecuteDbCommandResult, plus the three colour parameters for the
    /// model table. The same rule applies: every named parameter must exist in the command.
    /// </summary>
    private void ExecuteDbCommandStamm(DbCommand command)
    {
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@HoehendatenVerzeichnis"].Value = HoehendatenVerzeichnis;
      command.Parameters["@NameModellVerzeichnis"].Value = NameModellVerzeichnis;
      command.Parameters["@Abflussbildung_2D"].Value = Abflussbildung_2D;
      command.Parameters["@Gebaeude"].Value = Gebaeude;
      command.Parameters["@GebaeudeAlsErhoehung"].Value = GebaeudeAlsErhoehung;
      command.Parameters["@Bruchkanten"].Value = Bruchkanten;
      command.Parameters["@Strasseneinlaeufe"].Value = Strasseneinlaeufe;
      command.Parameters["@Massnahmen"].Value = Massnahmen;
      command.Parameters["@Detailgebiete"].Value = Detailgebiete;
      command.Parameters["@Kontrollquerschnitte"].Value = Kontrollquerschnitte;
      command.Parameters["@Randbedingungen"].Value = Randbedingungen;
      command.Parameters["@Generalisierungslaenge"].Value = Generalisierungslaenge;
      command.Parameters["@GeneralisierungslaengeBk"].Value = GeneralisierungslaengeBk;
      command.Parameters["@FangDistanzKnotenKnoten"].Value = FangDistanzKnotenKnoten;
      command.Parameters["@FangDistanzKnotenKante"].Value = FangDistanzKnotenKante;
      command.Parameters["@AbstandStuetzpunkte"].Value = AbstandStuetzpunkte;
      command.Parameters["@Aufloesung"].Value = Aufloesung;
      command.Parameters["@GewuenschteZellgroesse"].Value = GewuenschteZellgroesse;
      command.Parameters["@Glaettungslaenge"].Value = Glaettungslaenge;
      command.Parameters["@Glaettungsweite"].Value = Glaettungsweite;
      command.Parameters["@UngenauigkeitBordsteinkanten"].Value = UngenauigkeitBordsteinkanten;
      command.Parameters["@AnomalieToleranzHoehenpunkte"].Value = AnomalieToleranzHoehenpunkte;
      command.Parameters["@GlaettungsmassSenken"].Value = GlaettungsmassSenken;
      command.Parameters["@StandardBodenklasse2D"].Value = StandardBodenklasse2D;
      if (StandardBodenklasse2DRef != null)
      {
        command.Parameters["@StandardBodenklasse2DRef"].Value = StandardBodenklasse2DRef.Id;
      }
      else
      {
        command.Parameters["@StandardBodenklasse2DRef"].Value = DBNull.Value;
      }
      // Color, ColorIndex and ColorLayerName are not declared in this class; they and their Old
      // fields are used here and in the snapshot methods.
      command.Parameters["@Color"].Value = Color;
      command.Parameters["@ColorIndex"].Value = ColorIndex;
      command.Parameters["@ColorLayerName"].Value = ColorLayerName;
      command.Parameters["@Name"].Value = Name;
      command.Parameters["@Id"].Value = Id;
      command.Parameters["@Kommentar"].Value = Kommentar;
      command.Parameters["@LastModified"].Value =
        EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
      if (command.Parameters.IndexOf("@Original_Id") >= 0)
      {
        command.Parameters["@Original_Id"].Value = Id;
      }

      command.ExecuteNonQuery();
    }

    /// <summary>
    /// Copies fields directly, without setters, so taking a snapshot raises no notifications and
    /// runs no rules. The resolved Bodenklasse2DDO object is not stored; only its name is.
    /// </summary>
    protected override void Copy2Old()
    {
      m_KommentarOld = m_Kommentar;
      m_HoehendatenVerzeichnisOld = m_HoehendatenVerzeichnis;
      m_NameModellVerzeichnisOld = m_NameModellVerzeichnis;
      m_Abflussbildung_2DOld = m_Abflussbildung_2D;
      m_GebaeudeOld = m_Gebaeude;
      m_GebaeudeAlsErhoehungOld = m_GebaeudeAlsErhoehung;
      m_BruchkantenOld = m_Bruchkanten;
      m_StrasseneinlaeufeOld = m_Strasseneinlaeufe;
      m_MassnahmenOld = m_Massnahmen;
      m_DetailgebieteOld = m_Detailgebiete;
      m_KontrollquerschnitteOld = m_Kontrollquerschnitte;
      m_RandbedingungenOld = m_Randbedingungen;
      m_GeneralisierungslaengeOld = m_Generalisierungslaenge;
      m_GeneralisierungslaengeBkOld = m_GeneralisierungslaengeBk;
      m_FangDistanzKnotenKnotenOld = m_FangDistanzKnotenKnoten;
      m_FangDistanzKnotenKanteOld = m_FangDistanzKnotenKante;
      m_AbstandStuetzpunkteOld = m_AbstandStuetzpunkte;
      m_AufloesungOld = m_Aufloesung;
      m_GewuenschteZellgroesseOld = m_GewuenschteZellgroesse;
      m_GlaettungslaengeOld = m_Glaettungslaenge;
      m_GlaettungsweiteOld = m_Glaettungsweite;
      m_UngenauigkeitBordsteinkantenOld = m_UngenauigkeitBordsteinkanten;
      m_AnomalieToleranzHoehenpunkteOld = m_AnomalieToleranzHoehenpunkte;
      m_GlaettungsmassSenkenOld = m_GlaettungsmassSenken;
      m_StandardBodenklasse2DOld = m_StandardBodenklasse2D;
      m_ColorOld = m_Color;
      m_ColorIndexOld = m_ColorIndex;
      m_ColorLayerNameOld = m_ColorLayerName;
      m_NameOld = m_Name;
      m_KommentarOld = m_Kommentar;
    }

    /// <summary>
    /// Restores through the public setters, so each field that differs is marked modified, raises
    /// notifications and re-runs its rule. Order matters for the cross-property checks. The
    /// snap-distance rules fire while AbstandStuetzpunkte still holds its current value, because
    /// that value is restored only afterwards. Restoring StandardBodenklasse2D re-links the
    /// reference object from the name.
    /// </summary>
    protected override void CopyFromOld()
    {
      Kommentar = m_KommentarOld;
      HoehendatenVerzeichnis = m_HoehendatenVerzeichnisOld;
      NameModellVerzeichnis = m_NameModellVerzeichnisOld;
      Abflussbildung_2D = m_Abflussbildung_2DOld;
      Gebaeude = m_GebaeudeOld;
      GebaeudeAlsErhoehung = m_GebaeudeAlsErhoehungOld;
      Bruchkanten = m_BruchkantenOld;
      Strasseneinlaeufe = m_StrasseneinlaeufeOld;
      Massnahmen = m_MassnahmenOld;
      Detailgebiete = m_DetailgebieteOld;
      Kontrollquerschnitte = m_KontrollquerschnitteOld;
      Randbedingungen = m_RandbedingungenOld;
      Generalisierungslaenge = m_GeneralisierungslaengeOld;
      GeneralisierungslaengeBk = m_GeneralisierungslaengeBkOld;
      FangDistanzKnotenKnoten = m_FangDistanzKnotenKnotenOld;
      FangDistanzKnotenKante = m_FangDistanzKnotenKanteOld;
      AbstandStuetzpunkte = m_AbstandStuetzpunkteOld;
      Aufloesung = m_AufloesungOld;
      GewuenschteZellgroesse = m_GewuenschteZellgroesseOld;
      Glaettungslaenge = m_GlaettungslaengeOld;
      Glaettungsweite = m_GlaettungsweiteOld;
      UngenauigkeitBordsteinkanten = m_UngenauigkeitBordsteinkantenOld;
      AnomalieToleranzHoehenpunkte = m_AnomalieToleranzHoehenpunkteOld;
      GlaettungsmassSenken = m_GlaettungsmassSenkenOld;
      StandardBodenklasse2D = m_StandardBodenklasse2DOld;
      Color = m_ColorOld;
      ColorIndex = m_ColorIndexOld;
      ColorLayerName = m_ColorLayerNameOld;
      Name = m_NameOld;
      Kommentar = m_KommentarOld;
    }

    /// <summary>
    /// The type argument selects the target. ResultOutputAttribute goes to the result routine and
    /// returns early; every other type, for example DBModelAttribute, falls through to the model
    /// routine.
    /// </summary>
    protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
    {
      if (typeof (DBAttributeTyp) == typeof (ResultOutputAttribute))
      {
        ExecuteDbCommandResult(command);
        return;
      }
      ExecuteDbCommandStamm(command);
    }

    /// <summary>
    /// The non-short-circuiting &amp;= evaluates every rule even after one fails, so each
    /// property's validation state is refreshed in a single pass. The result is true only if
    /// base.Validate() and all fourteen rules pass.
    /// </summary>
    public override bool Validate()
    {
      var retValue = base.Validate();
      retValue &= ruleModellgeneratorparametersatzHoehendatenVerzeichnis.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzNameModellVerzeichnis.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzGeneralisierungslaenge.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzGeneralisierungslaengeBk.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzFangDistanzKnotenKnoten.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzFangDistanzKnotenKante.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzAbstandStuetzpunkte.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzAufloesung.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzGewuenschteZellgroesse.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzGlaettungslaenge.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzGlaettungsweite.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzUngenauigkeitBordsteinkanten.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzAnomalieToleranzHoehenpunkte.IsValid(this);
      retValue &= ruleModellgeneratorparametersatzGlaettungsmassSenken.IsValid(this);
      return retValue;
    }

    /// <summary>
    /// The base references are checked first, then the default soil-class link is rebuilt from the
    /// stored name and its rule is re-run. This gives the link a chance to resolve once the
    /// referenced objects exist.
    /// </summary>
    public override void CheckReferences()
    {
      base.CheckReferences();

      SetReferenceName(ref m_StandardBodenklasse2DRef, m_StandardBodenklasse2D);
      ruleModellgeneratorparametersatzStandardBodenklasse2DRef.IsValid(this);
    }

    /// <summary>
    /// Examples: a null value fails; "Hoehen" (relative) passes without any disk check; a rooted
    /// path passes only if that directory currently exists. Directory.Exists returns false instead
    /// of throwing when access is denied, so such a path also fails.
    /// </summary>
    public bool CheckElevationDataDirectoryExists()
    {
      if (string.IsNullOrEmpty(HoehendatenVerzeichnis))
      {
        return false;
      }
      return !Path.IsPathRooted(HoehendatenVerzeichnis) || Directory.Exists(HoehendatenVerzeichnis);
    }

    /// <summary>
    /// Returns true when no offending character is found. Null or empty input also returns true,
    /// because the helpers return an empty set for it.
    /// </summary>
    public bool CheckElevationDataDirectoryContainsOnlyAllowedCharacters()
    {
      return CheckNotAllowedCharaters(HoehendatenVerzeichnis);
    }

    public bool CheckNameModellDirectoryIsNotNullOrEmpty()
    {
      return !string.IsNullOrEmpty(NameModellVerzeichnis);
    }

    /// <summary>
    /// Uses the path-character set rather than the file-name set. Separators such as '\' and ':'
    /// therefore pass here, and only invalid path characters and characters above code 255 fail.
    /// </summary>
    public bool CheckNameModelDirectoryDoesNotContainNotAllowedCharacters()
    {
      return CheckNotAllowedCharaters(NameModellVerzeichnis);
    }

    /// <summary>
    /// Inclusive comparison: with both values at the default of 1.0 the check passes.
    /// </summary>
    public bool CheckFangdistanzKnotenKnotenGeneralisierungslaenge()
    {
      return FangDistanzKnotenKnoten <= Generalisierungslaenge;
    }

    public bool CheckFangdistanzKnotenKanteGeneralisierungslaenge()
    {
      return FangDistanzKnotenKante <= Generalisierungslaenge;
    }

    /// <summary>
    /// The snap distance may be at most half the support-point spacing. With the default spacing of
    /// 5.0, anything up to 2.5 passes and 2.6 fails.
    /// </summary>
    public bool CheckFangdistantKnotenKnotenStuetzpunkte()
    {
      return FangDistanzKnotenKnoten <= 0.5 * AbstandStuetzpunkte;
    }

    /// <summary>
    /// Reads the backing field instead of the property. The getter returns that same field, so the
    /// result is identical.
    /// </summary>
    public bool CheckFangdistanzKnotenKanteStuetzpunkte()
    {
      return m_FangDistanzKnotenKante <= 0.5 * AbstandStuetzpunkte;
    }

    /// <summary>
    /// Detail areas with Generalisierungslaenge 2.0 and 0.8 give a minimum of 0.8, so a
    /// FangDistanzKnotenKnoten of 1.0 fails. With no detail areas the bound is double.MaxValue and
    /// the check passes.
    /// </summary>
    public bool CheckFangdistanzKnotenKnotenGeneralisierungslaengeDetailgebiete()
    {
      return FangDistanzKnotenKnoten <= GetMinimumDetailgebiet(d => d.Generalisierungslaenge);
    }

    public bool CheckFangdistanzKnotenKanteDetailgebietGeneralisierungslaenge()
    {
      return FangDistanzKnotenKante <= GetMinimumDetailgebiet(d => d.Generalisierungslaenge);
    }

    /// <summary>
    /// Half of double.MaxValue is still a finite double, so with no detail areas any finite snap
    /// distance passes. Spacings of 4.0 and 1.0 give a minimum of 1.0, so the bound is 0.5 and the
    /// default 1.0 fails.
    /// </summary>
    public bool CheckFangdistantKnotenKnotenDetailgebietStuetzpunkte()
    {
      return FangDistanzKnotenKnoten <= 0.5 * GetMinimumDetailgebiet(d => d.AbstandStuetzpunkte);
    }

    /// <summary>
    /// With the default FangDistanzKnotenKante of 0.5, detail spacings of 1.0 or more pass, since
    /// 0.5 ≤ 0.5 × 1.0.
    /// </summary>
    public bool CheckFangdistanzKnotenKanteDetailgebieteAbstandStuetzpunkte()
    {
      return FangDistanzKnotenKante <= 0.5 * GetMinimumDetailgebiet(d => d.AbstandStuetzpunkte);
    }

    /// <summary>
    /// A text is acceptable exactly when the set of invalid path characters plus characters above
    /// code 255 is empty.
    /// </summary>
    private bool CheckNotAllowedCharaters(string text)
    {
      return !FileNameChecker.NotAllowed2dPathCharacters(text).Any();
    }

    /// <summary>
    /// Static helpers that collect offending characters into sets, so a character appearing many
    /// times is reported once. All of them return an empty set for null or empty input instead of
    /// throwing.
    /// </summary>
    private class FileNameChecker
    {
      /// <summary>
      /// The threshold is code 255, not 127, so Latin-1 characters such as 'ä' (228) are allowed
      /// while '€' (8364) is collected.
      /// </summary>
      private static HashSet<char> NonStandardAsciiCharacters(string str)
      {
        if (string.IsNullOrEmpty(str))
          return new HashSet<char>();
        var allChars = str.ToCharArray();
        var notAllowed = new HashSet<char>();
        foreach (var character in allChars.Where(character => character > 255))
        {
          notAllowed.Add(character);
        }
        return notAllowed;
      }

      private static HashSet<char> NotAllowedFilenameCharacters(string str)
      {
        if (string.IsNullOrEmpty(str))
          return new HashSet<char>();
        var allChars = str.ToCharArray();
        var notAllowed = new HashSet<char>();
        // Path.GetInvalidFileNameChars() is called again for every character, and each call
        // returns a fresh array. Its contents depend on the platform; on Windows it includes
        // directory separators and ':'.
        foreach (var character in allChars.Where(character => Path.GetInvalidFileNameChars().Contains(character)))
        {
          notAllowed.Add(character);
        }
        return notAllowed;
      }

      private static HashSet<char> NotAllowedPathCharacters(string str)
      {
        if (string.IsNullOrEmpty(str))
          return new HashSet<char>();
        var allChars = str.ToCharArray();
        var notAllowed = new HashSet<char>();
        // Path.GetInvalidPathChars() is a smaller, platform-dependent set that excludes separators
        // and ':', so full paths such as a drive-rooted directory are not flagged by it.
        foreach (var character in allChars.Where(character => Path.GetInvalidPathChars().Contains(character)))
        {
          notAllowed.Add(character);
        }
        return notAllowed;
      }

      public static char[] NotAllowed2dNameCharacters(string str)
      {
        var notAllowedFileNameCharacters = NotAllowedFilenameCharacters(str);
        var nonStandardAsciiCharacters = NonStandardAsciiCharacters(str);
        // Merges the code-above-255 set into the file-name set in place, then returns it as an
        // array in hash-set order. That order is not guaranteed to match the order of appearance
        // in the string.
        notAllowedFileNameCharacters.UnionWith(nonStandardAsciiCharacters);
        return notAllowedFileNameCharacters.ToArray();
      }

      public static char[] NotAllowed2dPathCharacters(string str)
      {
        var notAllowedFileNameCharacters = NotAllowedPathCharacters(str);
        var nonStandardAsciiCharacters = NonStandardAsciiCharacters(str);
        // The same merge as the name variant, but based on invalid path characters. This is the
        // variant both directory checks use.
        notAllowedFileNameCharacters.UnionWith(nonStandardAsciiCharacters);
        return notAllowedFileNameCharacters.ToArray();
      }
    }

    /// <summary>
    /// The list is fetched from EvdaniaSystem on every call, so each snap-distance condition sees
    /// the detail areas that exist at validation time.
    /// </summary>
    private double GetMinimumDetailgebiet(Func<DetailgebietDO, double> propertySelector)
    {
      var detailgebiete = EvdaniaSystem.GetList<DetailgebietDO>();
      // The Any() test is needed because Enumerable.Min throws InvalidOperationException on an
      // empty sequence of double.
      if (detailgebiete.Any())
      {
        return detailgebiete.Select(propertySelector).Min();
      }
      else
      {
        // double.MaxValue acts as "no upper bound": every detail-area comparison then passes,
        // including the half-value checks, since 0.5 × double.MaxValue is finite.
        return double.MaxValue;
      }
    }
  }
}
