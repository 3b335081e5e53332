/*
 * Holds one risk class record (Auswirkung, Ort, two permitted frequencies and a type) and keeps it
 * in step with the database, HEC objects and the shaft objects that use it. Each property setter
 * ignores an equal value. Otherwise it marks the object modified, stores the value and raises
 * started, changed and finished notifications in that order. The two frequency setters also round
 * to four decimals and run their validation rule. Persistence, snapshot and restore, and HEC
 * copying all walk the same fixed set of fields. Static helpers find or create risk classes by a
 * name built from the frequencies, derive them from shaft building classes, and replace a
 * predefined set from a source, deleting the ones that source no longer lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Linq;

using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Data.DataObjects.Properties;

namespace Evdania.Extran.Data.DataObjects
{
   /// <summary>
   /// Risikoklasse.
   /// </summary>
   [Serializable, DBModel("Risikoklasse"), ResultOutput("Risikoklasse")]
   [Description("")]
   [HEConnect(true)]
   public class RisikoklasseDO : EvdaniaObjektDO
   {
      /// <summary>
      /// Wirkung beim Risiko.
      /// </summary>
      protected string m_Auswirkung;

      /// <summary>
      /// Wirkung beim Risiko (old).
      /// </summary>
      protected string m_AuswirkungOld;
      /// <summary>
      /// Wirkung beim Risiko.
      /// </summary>
      [ResultOutput(30)]
      [DBModel(30)]
      [Description("")]
      [EvdaniaMetaData("RisikoklasseDO_Auswirkung", -1, true, true, false, false, false, 30, true)]
      public string Auswirkung
      {
         get { return m_Auswirkung; }
         set
         {
            // Pattern shared by the plain setters: assigning the current value leaves the modified
            // flag and all notifications untouched. A new value is stored before any notification
            // fires, so handlers already read the new Auswirkung.
            bool changed = false;
            if (value != m_Auswirkung)
            {
               SetModified();
               m_Auswirkung = value;
               changed = true;
            }
            if (changed)
            {
               NotifyPropertyChangedStarted("Auswirkung");
            }
            if (changed)
            {
               NotifyPropertyChanged("Auswirkung");
               NotifyPropertyChangedFinished("Auswirkung");
            }
         }
      }

      /// <summary>
      /// Ort, für den diese Risikoklasse gilt.
      /// </summary>
      protected string m_Ort;

      /// <summary>
      /// Ort, für den diese Risikoklasse gilt. (old).
      /// </summary>
      protected string m_OrtOld;
      /// <summary>
      /// Ort, für den diese Risikoklasse gilt.
      /// </summary>
      [ResultOutput(256)]
      [DBModel(256)]
      [Description("")]
      [EvdaniaMetaData("RisikoklasseDO_Ort", -1, true, true, false, false, false, 256, true)]
      public string Ort
      {
         get { return m_Ort; }
         set
         {
            // Same change-detect, SetModified, then notify sequence as Auswirkung; a null Ort is
            // compared and stored like any other string.
            bool changed = false;
            if (value != m_Ort)
            {
               SetModified();
               m_Ort = value;
               changed = true;
            }
            if (changed)
            {
               NotifyPropertyChangedStarted("Ort");
            }
            if (changed)
            {
               NotifyPropertyChanged("Ort");
               NotifyPropertyChangedFinished("Ort");
            }
         }
      }

      /// <summary>
      /// Zulässige Überstauhäufigkeit.
      /// </summary>
      protected double? m_UeberstauHaeufigkeit;

      /// <summary>
      /// Zulässige Überstauhäufigkeit (old).
      /// </summary>
      protected double? m_UeberstauHaeufigkeitOld;

      /// <summary>
      /// The rule evaluates UeberstauHaeufigkeit against two checks, both of type Error:
      /// CheckDouble with Lower 0 and IncludeBoundaries false, and a condition that the value is
      /// present. The lambda refers to this static field itself, which works because it only runs
      /// after the field has been assigned. The rule id is the hash of its own name string, paired
      /// with the property name.
      /// </summary>
      public static ValidationRule<RisikoklasseDO> ruleRisikoklasseUeberstauHaeufigkeit = new ValidationRule<RisikoklasseDO>(
         (RisikoklasseDO entity) => {
            return ruleRisikoklasseUeberstauHaeufigkeit.Validate(entity, entity.UeberstauHaeufigkeit);
         },
         new CheckElement[] {
            new CheckDouble() { ErrorNumber = "0", Category = "EXTRAN", Lower = 0, IncludeBoundaries=false, Typ = ValidationType.Error },
            new CheckCondition<RisikoklasseDO>() {
            Condition = (Me) => Me.UeberstauHaeufigkeit.HasValue,
            Message = GetResourceString("RisikoklasseDO_UeberstauHaeufigkeit_ConditionValidator1"),
            Typ=ValidationType.Error },
         },
         "ruleRisikoklasseUeberstauHaeufigkeit".GetHashCode(), "UeberstauHaeufigkeit");
      /// <summary>
      /// Zulässige Überstauhäufigkeit.
      /// </summary>
      [Description("Zul. Überstauhäufigkeit ")]
      [Unit("_a", "1/a", "")]
      [ResultOutput("double")]
      [DBModel("double")]
      [EvdaniaMetaData("RisikoklasseDO_UeberstauHaeufigkeit", 4, true, true, false, false, false, -1, true)]
      public double? UeberstauHaeufigkeit
      {
         get { return m_UeberstauHaeufigkeit; }
         set
         {
            bool changed = false;
            // Rounding happens before the comparison, so a value that differs from the stored one
            // only past the fourth decimal is no change. Example: stored 0.1234, assigning 0.12341
            // rounds to 0.1234, so the object is neither marked modified nor notified.
            if (value != null)
            {
               value = Math.Round((double)value, 4);
            }
            if (value != m_UeberstauHaeufigkeit)
            {
               SetModified();
               // Null is stored as is, so clearing the frequency also counts as a change when a
               // value was present.
               if (value == null)
               {
                  m_UeberstauHaeufigkeit = value;
               }
               else
               {
                  m_UeberstauHaeufigkeit = Math.Round((double)value, 4);
               }
               changed = true;
            }
            if (changed)
            {
               NotifyPropertyChangedStarted("UeberstauHaeufigkeit");
            }
            // The rule runs on every assignment, including unchanged ones, and sits between the
            // started and changed notifications; its result is not used here.
            ruleRisikoklasseUeberstauHaeufigkeit.IsValid(this);
            if (changed)
            {
               NotifyPropertyChanged("UeberstauHaeufigkeit");
               NotifyPropertyChangedFinished("UeberstauHaeufigkeit");
            }
         }
      }

      /// <summary>
      /// Zulässige Überflutungshäufigkeit.
      /// </summary>
      protected double? m_UeberflutHaeufigkeit;

      /// <summary>
      /// Zulässige Überflutungshäufigkeit (old).
      /// </summary>
      protected double? m_UeberflutHaeufigkeitOld;

      /// <summary>
      /// Same two checks as the UeberstauHaeufigkeit rule, applied to UeberflutHaeufigkeit: the
      /// value must be present, and CheckDouble uses Lower 0 with boundaries excluded.
      /// </summary>
      public static ValidationRule<RisikoklasseDO> ruleRisikoklasseUeberflutHaeufigkeit = new ValidationRule<RisikoklasseDO>(
         (RisikoklasseDO entity) => {
            return ruleRisikoklasseUeberflutHaeufigkeit.Validate(entity, entity.UeberflutHaeufigkeit);
         },
         new CheckElement[] {
            new CheckDouble() { ErrorNumber = "0", Category = "EXTRAN", Lower = 0, IncludeBoundaries=false, Typ = ValidationType.Error },
            new CheckCondition<RisikoklasseDO>() {
            Condition = (Me) => Me.UeberflutHaeufigkeit.HasValue,
            Message = GetResourceString("RisikoklasseDO_UeberflutHaeufigkeit_ConditionValidator1"),
            Typ=ValidationType.Error },
         },
         "ruleRisikoklasseUeberflutHaeufigkeit".GetHashCode(), "UeberflutHaeufigkeit");
      /// <summary>
      /// Zulässige Überflutungshäufigkeit.
      /// </summary>
      [Description("Zul. Überflutungshäufigkeit")]
      [Unit("_a", "1/a", "")]
      [ResultOutput("double")]
      [DBModel("double")]
      [EvdaniaMetaData("RisikoklasseDO_UeberflutHaeufigkeit", 4, true, true, false, false, false, -1, true)]
      public double? UeberflutHaeufigkeit
      {
         get { return m_UeberflutHaeufigkeit; }
         set
         {
            bool changed = false;
            // Rounded to four decimals before comparing, exactly as in UeberstauHaeufigkeit, so
            // sub-precision edits are ignored.
            if (value != null)
            {
               value = Math.Round((double)value, 4);
            }
            if (value != m_UeberflutHaeufigkeit)
            {
               SetModified();
               if (value == null)
               {
                  m_UeberflutHaeufigkeit = value;
               }
               else
               {
                  m_UeberflutHaeufigkeit = Math.Round((double)value, 4);
               }
               changed = true;
            }
            if (changed)
            {
               NotifyPropertyChangedStarted("UeberflutHaeufigkeit");
            }
            // Validation again runs even when nothing changed, after the started notification and
            // before the changed one.
            ruleRisikoklasseUeberflutHaeufigkeit.IsValid(this);
            if (changed)
            {
               NotifyPropertyChanged("UeberflutHaeufigkeit");
               NotifyPropertyChangedFinished("UeberflutHaeufigkeit");
            }
         }
      }

      /// <summary>
      /// Risikoklasse Typ.
      /// </summary>
      protected ERisikoklasse m_RisikoklasseTyp;

      /// <summary>
      /// Risikoklasse Typ (old).
      /// </summary>
      protected ERisikoklasse m_RisikoklasseTypOld;
      /// <summary>
      /// Risikoklasse Typ.
      /// </summary>
      [ResultOutput("ERisikoklasse")]
      [DBModel("ERisikoklasse")]
      [Description("")]
      [EvdaniaMetaData("RisikoklasseDO_RisikoklasseTyp", -1, false, true, false, false, false, -1, true)]
      public ERisikoklasse RisikoklasseTyp
      {
         get { return m_RisikoklasseTyp; }
         set
         {
            bool changed = false;
            // Enum setter with no rounding or validation; only a different enum value triggers
            // SetModified and the notifications.
            if (value != m_RisikoklasseTyp)
            {
               SetModified();
               m_RisikoklasseTyp = value;
               changed = true;
            }
            if (changed)
            {
               NotifyPropertyChangedStarted("RisikoklasseTyp");
            }
            if (changed)
            {
               NotifyPropertyChanged("RisikoklasseTyp");
               NotifyPropertyChangedFinished("RisikoklasseTyp");
            }
         }
      }

      /// <summary>
      /// Get's the Help Id for this type of objekt.
      /// </summary>
      /// <returns>Help Id.</returns>
      public override int GetHelpId()
      {
         return 0;
      }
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
            return "Risikoklasse";
         }
      }
      /// <summary>
      /// Binds every own property plus the inherited Name, Id, Kommentar and LastModified by
      /// parameter name, so the command text must declare each of these names. Nullable frequencies
      /// are handed to Value unchanged.
      /// </summary>
      private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
      {
         command.Parameters["@Auswirkung"].Value = Auswirkung;
         command.Parameters["@Ort"].Value = Ort;
         command.Parameters["@UeberstauHaeufigkeit"].Value = UeberstauHaeufigkeit;
         command.Parameters["@UeberflutHaeufigkeit"].Value = UeberflutHaeufigkeit;
         command.Parameters["@RisikoklasseTyp"].Value = RisikoklasseTyp;

         command.Parameters["@Name"].Value = Name;
         command.Parameters["@Id"].Value = Id;
         command.Parameters["@Kommentar"].Value = Kommentar;
         // LastModified goes through the converter, which receives the command, instead of being
         // assigned raw like the other values.
         command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

         // @Original_Id is optional: it is filled with the current Id only when the command
         // declares it, so commands without it still work.
         if (command.Parameters.IndexOf("@Original_Id") >= 0)
         {
            command.Parameters["@Original_Id"].Value = Id;
         }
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
      /// Binds exactly the same parameters as ExecuteDbCommandResult. A property added to the class
      /// has to be bound in both routines or one output path will miss it.
      /// </summary>
      private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
      {
         command.Parameters["@Auswirkung"].Value = Auswirkung;
         command.Parameters["@Ort"].Value = Ort;
         command.Parameters["@UeberstauHaeufigkeit"].Value = UeberstauHaeufigkeit;
         command.Parameters["@UeberflutHaeufigkeit"].Value = UeberflutHaeufigkeit;
         command.Parameters["@RisikoklasseTyp"].Value = RisikoklasseTyp;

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
      /// Snapshots the editable values into the Old fields. Id and LastModified are not part of the
      /// snapshot, so CopyFromOld leaves them as they are.
      /// </summary>
      protected override void Copy2Old()
      {
         m_AuswirkungOld = m_Auswirkung;
         m_OrtOld = m_Ort;
         m_UeberstauHaeufigkeitOld = m_UeberstauHaeufigkeit;
         m_UeberflutHaeufigkeitOld = m_UeberflutHaeufigkeit;
         m_RisikoklasseTypOld = m_RisikoklasseTyp;

         m_NameOld = m_Name;
         m_KommentarOld = m_Kommentar;
      }
      /// <summary>
      /// Restores through the public setters rather than the fields, so each restored value that
      /// differs marks the object modified, raises notifications, and for the frequencies is
      /// rounded and revalidated.
      /// </summary>
      protected override void CopyFromOld()
      {
         Auswirkung = m_AuswirkungOld;
         Ort = m_OrtOld;
         UeberstauHaeufigkeit = m_UeberstauHaeufigkeitOld;
         UeberflutHaeufigkeit = m_UeberflutHaeufigkeitOld;
         RisikoklasseTyp = m_RisikoklasseTypOld;

         Name = m_NameOld;
         Kommentar = m_KommentarOld;
      }
      /// <summary>
      /// The generic type argument picks the binding: ResultOutputAttribute goes to the result
      /// routine, and any other attribute type falls through to the Stamm routine.
      /// </summary>
      protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
      {
         if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
         {
            ExecuteDbCommandResult(command);
            return;
         }
         ExecuteDbCommandStamm(command);
      }
      /// <summary>
      /// Uses &amp;= rather than &amp;&amp; so both frequency rules are evaluated even after the
      /// base validation or the first rule has failed.
      /// </summary>
      public override bool Validate()
      {
         bool validate = base.Validate();
         validate &= ruleRisikoklasseUeberstauHaeufigkeit.IsValid(this);
         validate &= ruleRisikoklasseUeberflutHaeufigkeit.IsValid(this);
         return validate;
      }

      /// <summary>
      /// Returns false without touching anything when the argument is not a RisikoklasseHec.
      /// Otherwise all values are copied through the setters, so changes are notified, and true is
      /// returned.
      /// </summary>
      public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
      {
         RisikoklasseHec dataObjectHec = itwhhec as RisikoklasseHec;
         if (dataObjectHec == null)
            return false;
         Auswirkung = dataObjectHec.Auswirkung;
         Ort = dataObjectHec.Ort;
         UeberstauHaeufigkeit = dataObjectHec.UeberstauHaeufigkeit;
         UeberflutHaeufigkeit = dataObjectHec.UeberflutHaeufigkeit;
         RisikoklasseTyp = dataObjectHec.RisikoklasseTyp;
         Name = dataObjectHec.Name;
         Id = dataObjectHec.Id;
         Kommentar = dataObjectHec.Kommentar;
         LastModified = dataObjectHec.LastModified;
         // Only the first geometry kind this object implements is copied, checked in the order
         // point, line, multipolygon, and only if the source implements the matching HEC
         // interface; a mismatch copies no geometry.
         IPunctualGeometry dataObjectPunctual = this as IPunctualGeometry;
         if (dataObjectPunctual != null)
         {
            IPunctualGeometryHec dataObjectPunctualHec = itwhhec as IPunctualGeometryHec;
            if (dataObjectPunctualHec != null)
            {
               dataObjectPunctual.XKoordinate = dataObjectPunctualHec.XKoordinate;
               dataObjectPunctual.YKoordinate = dataObjectPunctualHec.YKoordinate;
            }
         }
         else
         {
            ILineGeometry dataObjectLine = this as ILineGeometry;
            if (dataObjectLine != null)
            {
               ILineGeometryHec dataObjectLineHec = dataObjectHec as ILineGeometryHec;
               if (dataObjectLineHec != null)
               {
                  HECConverterLineGeometry.Set(dataObjectLine, dataObjectLineHec);
               }
            }
            else
            {
               IMultiPolygonGeometry dataObjectPolygon = this as IMultiPolygonGeometry;
               if (dataObjectPolygon != null)
               {
                  IMultiPolygonGeometryHec dataObjectPolygonHec = dataObjectHec as IMultiPolygonGeometryHec;
                  if (dataObjectPolygonHec != null)
                  {
                     HECConverterMultiPolygonGeometry.Set(dataObjectPolygon, dataObjectPolygonHec);
                  }
               }
            }
         }
         return true;
      }

      public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
      {
         // A fresh HEC object is built on every call, so the result never shares state with
         // earlier calls.
         RisikoklasseHec dataObjectHec = new RisikoklasseHec();
         dataObjectHec.Auswirkung = Auswirkung;
         dataObjectHec.Ort = Ort;
         dataObjectHec.UeberstauHaeufigkeit = UeberstauHaeufigkeit;
         dataObjectHec.UeberflutHaeufigkeit = UeberflutHaeufigkeit;
         dataObjectHec.RisikoklasseTyp = RisikoklasseTyp;
         dataObjectHec.Name = Name;
         dataObjectHec.Id = Id;
         dataObjectHec.Kommentar = Kommentar;
         dataObjectHec.LastModified = LastModified;
         IPunctualGeometry dataObjectPunctual = this as IPunctualGeometry;
         IPunctualGeometryHec dataObjectPunctualHec = dataObjectHec as IPunctualGeometryHec;
         // Unlike SetFromDataObjectHecGenerated, the point branch needs both sides to match; if
         // only one does, control falls through and tries the line and then the polygon
         // conversion.
         if (dataObjectPunctual != null && dataObjectPunctualHec != null)
         {
            dataObjectPunctualHec.XKoordinate = dataObjectPunctual.XKoordinate;
            dataObjectPunctualHec.YKoordinate = dataObjectPunctual.YKoordinate;
         }
         else
         {
            ILineGeometry dataObjectLine = this as ILineGeometry;
            ILineGeometryHec dataObjectLineHec = dataObjectHec as ILineGeometryHec;
            if (dataObjectLine != null && dataObjectLineHec != null)
            {
               HECConverterLineGeometry.Get(dataObjectLine, dataObjectLineHec);
            }
            else
            {
               IMultiPolygonGeometry dataObjectPolygon = this as IMultiPolygonGeometry;
               if (dataObjectPolygon != null)
               {
                  IMultiPolygonGeometryHec dataObjectPolygonHec = dataObjectHec as IMultiPolygonGeometryHec;
                  if (dataObjectPolygonHec != null)
                  {
                     HECConverterMultiPolygonGeometry.Get(dataObjectPolygon, dataObjectPolygonHec);
                  }
               }
            }
         }
         return dataObjectHec;
      }
      /// <summary>
      /// -9999 on either input is treated as missing. Both missing returns null, and nothing is
      /// looked up or created.
      /// </summary>
      public static RisikoklasseDO RisikoklasseBasedOnHaeufigkt(Evdania.Business.Framework.EvdaniaSystem extranSystem, double? ueberstau, double? ueberflut)
      {
         if (ueberstau != null && ueberstau == -9999d)
         {
            ueberstau = null;
         }
         if (ueberflut != null && ueberflut == -9999d)
         {
            ueberflut = null;

         }
         if (ueberstau == null && ueberflut == null)
         {
            return null;
         }
         // Missing values become 0 in the name, and the name carries three decimals formatted with
         // the current culture. Example: 0.2 and null give ZUSH0.200_ZUFH0.000, with a comma as
         // the separator under German culture. Inputs differing only in the fourth decimal share a
         // name, so the class found first keeps its values.
         string nameRk = string.Format("ZUSH{0:F3}_ZUFH{1:F3}", ueberstau.GetValueOrDefault(), ueberflut.GetValueOrDefault());

         // The first lookup passes false; only when it finds nothing is the name fetched again
         // with true, and only then are the frequencies written.
         RisikoklasseDO rk = extranSystem.GetByName<RisikoklasseDO>(nameRk, false);
         if (rk == null)
         {
            rk = extranSystem.GetByName<RisikoklasseDO>(nameRk, true);
            rk.UeberstauHaeufigkeit = ueberstau;
            // UeberstauHaeufigkeit is assigned through its setter and so is rounded, validated and
            // notified. UeberflutHaeufigkeit is written straight to the field, which skips
            // rounding, SetModified, validation and notifications for that value.
            rk.m_UeberflutHaeufigkeit = ueberflut;
         }
         return rk;
      }
      /// <summary>
      /// Risikoklassen aus Schächte Langzeit extrahieren und als eigene Risikoklassen anlegen.
      /// </summary>
      /// <param name="extranSystem">Das System.</param>
      public static void ConvertBebauungsklassen(ExtranSystem extranSystem)
      {
         // Only knots implementing ISchachtLangzeitExt are processed, and each one is cast back to
         // that interface below.
         List<KnotenDO> knotenList = extranSystem.GetList<KnotenDO>((KnotenDO k) => k is ISchachtLangzeitExt);
         // These four locals are passed by value and the helper's return value is discarded, so
         // they stay null. Each call therefore resolves the standard class by its name again.
         RisikoklasseDO rkAussengebiete = null;
         RisikoklasseDO rkWerkstattbereiche = null;
         RisikoklasseDO rkUnterkunftsbereiche = null;
         RisikoklasseDO rkSchutzbeduerftig = null;
         foreach (var knoten in knotenList)
         {
            var slz = knoten as ISchachtLangzeitExt;
            // Shafts with an unknown building class, or that already carry a risk class name, are
            // left untouched, so running this twice does not reassign shafts.
            if (slz.SchachtLangzeitExt_Bebauungsklasse != EBebauungsklasse.Unbekannt && string.IsNullOrEmpty(slz.SchachtLangzeitExt_Risikoklasse))
            {
               switch (slz.SchachtLangzeitExt_Bebauungsklasse)
               {
                  case EBebauungsklasse.Aussengebiete:
                     // The standard class name is a localized area text and a source text joined
                     // by a space; the comment is empty.
                     CreateAndSetStandardRisikoklasse(extranSystem,slz, rkAussengebiete, slz.SchachtLangzeitExt_Bebauungsklasse, Resources.LandlicheGebiete + " " + Resources.QuellBfrDWAA118 , String.Empty);
                     break;
                  case EBebauungsklasse.Werkstattbereich:
                     CreateAndSetStandardRisikoklasse(extranSystem, slz, rkWerkstattbereiche, slz.SchachtLangzeitExt_Bebauungsklasse, Resources.StadtzentrenKIndustrieUndGewerbegebiete + " " + Resources.QuellBfrDWAA118, String.Empty);
                     break;
                  case EBebauungsklasse.Unterkunftsbereich:
                     CreateAndSetStandardRisikoklasse(extranSystem, slz, rkUnterkunftsbereiche, slz.SchachtLangzeitExt_Bebauungsklasse, Resources.Wohngebiete + " " + Resources.QuellBfrDWAA118, String.Empty);
                     break;
                  case EBebauungsklasse.Schutzbeduerftig:
                     CreateAndSetStandardRisikoklasse(extranSystem, slz, rkSchutzbeduerftig, slz.SchachtLangzeitExt_Bebauungsklasse, Resources.UnterirdischeVerkehrsanlagenKUnterfuhrungen + " " + Resources.QuellBfrDWAA118, String.Empty);
                     break;
                  case EBebauungsklasse.Benutzerdefiniert:
                     // Builds the same ZUSH/ZUFH name as RisikoklasseBasedOnHaeufigkt, but without
                     // the -9999 mapping and without a null result, so two missing frequencies
                     // give the all-zero name.
                     string nameRk = string.Format("ZUSH{0:F3}_ZUFH{1:F3}", slz.SchachtLangzeitExt_ZulUeberstauhaeufigkeit.GetValueOrDefault(), slz.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit.GetValueOrDefault());
                     RisikoklasseDO rk = extranSystem.GetByName<RisikoklasseDO>(nameRk, false);
                     if (rk == null)
                     {
                        rk = extranSystem.GetByName<RisikoklasseDO>(nameRk, true);
                        rk.UeberstauHaeufigkeit = slz.SchachtLangzeitExt_ZulUeberstauhaeufigkeit;
                        // As in RisikoklasseBasedOnHaeufigkt, the Ueberflut value bypasses its
                        // setter, while the Ueberstau value goes through rounding and validation.
                        rk.m_UeberflutHaeufigkeit = slz.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit;
                     }
                     slz.SchachtLangzeitExt_Risikoklasse = rk.Name;
                     break;
               }
            }
         }
      }

      /// <summary>
      /// With a null rk, the class is fetched by name with true. Whatever object that returns then
      /// gets its frequencies reset to the standard values for bk, with 0 passed as the default,
      /// and its comment replaced. The shaft then receives the class name, and the class is
      /// returned.
      /// </summary>
      private static RisikoklasseDO CreateAndSetStandardRisikoklasse(ExtranSystem extranSystem, ISchachtLangzeitExt slz, RisikoklasseDO rk, EBebauungsklasse bk, string nameRk,string strKommentar)
      {
         if (rk == null)
         {
            rk = extranSystem.GetByName<RisikoklasseDO>(nameRk, true);
            double? defaultHaeufigkeit = 0d;
            rk.UeberstauHaeufigkeit = SchachtLangzeitExt.GetAHA_ZulUeberstauhaeufigkeit(bk, defaultHaeufigkeit);
            rk.UeberflutHaeufigkeit = SchachtLangzeitExt.GetAHA_ZulUeberflutungshaeufigkeit(bk, defaultHaeufigkeit);
            rk.Kommentar = strKommentar;
         }
         // The link from shaft to class is the name string only, so a later rename of the class is
         // not reflected in the shaft.
         slz.SchachtLangzeitExt_Risikoklasse = rk.Name;
         return rk;
      }

      /// <summary>
      /// The base handler runs first. While the system is filling from the database nothing is
      /// propagated, so loading does not overwrite shaft values.
      /// </summary>
      protected override void InternalPropertyChanged(string property)
      {
         base.InternalPropertyChanged(property);
         if (evdaniaSystem.FillingFromDatabase)
         {
            return;
         }
         // A change to either frequency pushes both current frequencies to every referencing
         // object that implements ISchachtLangzeitExt, so shafts always see the pair together.
         if (property == "UeberflutHaeufigkeit" || property == "UeberstauHaeufigkeit")
         {
            foreach (var referenz in ListRefs.Where(b => b is ISchachtLangzeitExt))
            {
               ISchachtLangzeitExt schacht = referenz as ISchachtLangzeitExt;
               schacht.SchachtLangzeitExt_ZulUeberflutungshaeufigkeit = UeberflutHaeufigkeit;
               schacht.SchachtLangzeitExt_ZulUeberstauhaeufigkeit = UeberstauHaeufigkeit;
            }
         }
      }

      /// <summary>
      /// Synchronizes the classes of one source. The list starts with every existing class whose
      /// name contains the source name as a substring. Each predefined entry is created or
      /// overwritten and struck from that list, and what remains is deleted. Example: existing X-1
      /// and X-2 with only X-1 predefined leaves X-2 to be deleted.
      /// </summary>
      public static void CreateVorgabeRisikoklassen(ExtranSystem extranSystem, QuelleRisikoklassen quelle)
      {
         var unhandledRk = extranSystem.GetList<RisikoklasseDO>(ent => ent.Name.Contains(quelle.QuellenName));

         foreach (var vorgabe in quelle.Risikoklassen)
         {
            var rk = extranSystem.GetByName<RisikoklasseDO>(vorgabe.Name);
            if (rk == null)
            {
               // A new object is attached to the system before its properties are set and before
               // AddNew registers it.
               rk = new RisikoklasseDO();
               rk.EvdaniaSystem = extranSystem;
               rk.SetFrom(vorgabe, quelle.Typ, quelle.Kommentar);
               extranSystem.AddNew(rk);
            }
            else
            {
               rk.SetFrom(vorgabe, quelle.Typ, quelle.Kommentar);
            }

            // Matching here is by exact name, while the starting list was built by substring, so
            // an entry whose name lacks the source name never removes anything.
            var rkUnhandled = unhandledRk.Find(ent => ent.Name == vorgabe.Name);
            if (rkUnhandled != null)
            {
               unhandledRk.Remove(rkUnhandled);
            }

         }
         unhandledRk.ForEach(ent => extranSystem.Delete(ent));
      }
      /// <summary>
      /// Name and per-entry values come from the entry, while type and comment come from the
      /// source. Everything goes through the setters, so frequencies are rounded and validated and
      /// changes are notified.
      /// </summary>
      private void SetFrom(RisikoklasseVorgabe vorgabe, ERisikoklasse typ, string kommentar)
      {
         Name = vorgabe.Name;
         Kommentar = kommentar;
         RisikoklasseTyp = typ;
         Ort = vorgabe.Ort;
         Auswirkung = vorgabe.Auswirkung;
         UeberstauHaeufigkeit = vorgabe.Ueberstauhaeufigkeit;
         UeberflutHaeufigkeit = vorgabe.Ueberflutungshaeufigkeit;
      }

      /// <summary>
      /// Name (eindeutig).
      /// </summary>
      [ResultOutput(255)]
      [DBModel(255)]
      [EvdaniaMetaData("EvdaniaObjektDO_Name", -1, false, true, false, false, false, 255, false)]
      public new string Name
      {
         // Redeclared with new only to carry this type's attributes with a 255-character limit;
         // reading returns the inherited field and writing goes through the base setter.
         get { return m_Name; }
         set
         {
            base.Name = value;
         }
      }

      /// <summary>
      /// Name validation for this type consists of the length rule alone.
      /// </summary>
      protected override bool ValidateName()
      {
         return ruleRisikoklasseDOName.IsValid(this);
      }

      /// <summary>
      /// Single Error check limiting Name to 255 characters, matching the length in the Name
      /// attributes; the rule id is the hash of the string RisikoklasseDO.
      /// </summary>
      private static ValidationRule<RisikoklasseDO> ruleRisikoklasseDOName = new ValidationRule<RisikoklasseDO>(
      (RisikoklasseDO entity) =>
         {
            return ruleRisikoklasseDOName.Validate(entity, entity.Name);
         },
      new CheckElement[] {
                  new CheckLength(){Laenge=255, Typ = ValidationType.Error},
         },
      "RisikoklasseDO".GetHashCode(), "Name");
   }
}
