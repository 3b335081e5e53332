/*
 * Holds one outlet modelled as a profiled link: beside the inherited link, shaft and cross-section
 * fields it keeps an outlet type, an outlet coefficient, a sill height, a flap switch, an opening
 * time and a second profile-type field. Its setters detect real changes, round where needed and
 * raise started, changed and finished notifications, and for type, coefficient and opening time
 * they also rerun static validation rules. Copy2Old snapshots the fields and CopyFromOld restores
 * them through the setters. Before each export SetzWerte derives the inverts from the sill and the
 * downstream shaft, and ExecuteDbCommand picks the result-table or the model-table statement by
 * attribute type. The same values travel to and from a GrundSeitenauslassHec exchange object,
 * while InternalPropertyChanged keeps ProfiltypGS and Profiltyp matched under a reentrancy flag
 * and copies Geometrie1 into Geometrie2 for circular profiles.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Reflection;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Evdania.Gis;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// DataObject des Evdania.Extran Grund/Seitenauslasss
    /// </summary>
    [Serializable]
    [HEConnect(true)]
    [Description("")]
    [ResultOutput("GrundSeitenauslass", true)]
    [DBModel("GrundSeitenauslass", true)]
    public class GrundSeitenauslassDO : KanteProfilDO, IGrundSeitenauslass
    {
      #region Member      
      /// <summary>
      /// Grund-/Seitenauslass
      /// </summary>
      protected EGrundSeitenauslass m_Typ = EGrundSeitenauslass.Seitenauslass;

      /// <summary>
      /// Alt Grund-/Seitenauslass
      /// </summary>
      protected EGrundSeitenauslass m_TypOld;

      /// <summary>
      /// Static rule shared by every instance: its delegate validates the entity's Typ against one
      /// error condition in category Extran, and the hash of the rule name serves as its
      /// identifier, the same kind of value ValidationFailed compares through HashCodePart for
      /// another rule. The delegate names this very field, which works because it is read only when
      /// a check runs, after static initialisation.
      /// </summary>
      public static ValidationRule<GrundSeitenauslassDO> ruleGrundSeitenauslassTyp = new ValidationRule<GrundSeitenauslassDO >(
        (entity) => ruleGrundSeitenauslassTyp.Validate(entity, entity.Typ),        
        new CheckElement[]{
          new CheckCondition<GrundSeitenauslassDO>() { 
                // CheckTypEnum passes the integer value of Typ together with the enum type to
                // CheckEnum; the message text is fetched from resources once, during static
                // initialisation.
                Condition = Me => Me.CheckTypEnum(), 
                Message =  GetResourceString("GrundSeitenauslassDO_Typ_ConditionValidator1"),
                Typ = ValidationType.Error,
                Category = "Extran"
            }
        }, "ruleGrundSeitenauslassTyp".GetHashCode(), "Typ");

      /// <summary>
      /// Auslassbeiwert
      /// </summary>
      protected double m_Auslassbeiwert;

      /// <summary>
      /// Alt Auslassbeiwert
      /// </summary>
      protected double m_AuslassbeiwertOld;

      /// <summary>
      /// Two checks on the coefficient: above 0 with the bound excluded, and at most 1 with the
      /// bound included, so 0 is an error, 0.6 and 1 pass, and 1.2 is an error.
      /// </summary>
      public static ValidationRule<GrundSeitenauslassDO> ruleGrundSeitenauslassAuslassbeiwert = new ValidationRule<GrundSeitenauslassDO>(
        (entity) => ruleGrundSeitenauslassAuslassbeiwert.Validate(entity, entity.Auslassbeiwert),
        new CheckElement[]{
          new CheckDouble() { Lower = 0D, IncludeBoundaries = false, Typ = ValidationType.Error},
          new CheckDouble() { Upper = 1D, IncludeBoundaries = true, Typ = ValidationType.Error}
        }, "ruleGrundSeitenauslassAuslassbeiwert".GetHashCode(), "Auslassbeiwert");

      /// <summary>
      /// Höhe der Auslassunterkante
      /// </summary>
      protected double m_HoeheUnterkante;

      /// <summary>
      /// Alt Höhe der Auslassunterkante
      /// </summary>
      protected double m_HoeheUnterkanteOld;

      /// <summary>
      /// Schalter Rückschlagklappe
      /// </summary>
      protected bool m_Rueckschlagklappe;

      /// <summary>
      /// Alt Schalter Rückschlagklappe
      /// </summary>
      protected bool m_RueckschlagklappeOld;

      /// <summary>
      /// Öffnungszeit
      /// </summary>
      protected double? m_Oeffnungszeit = null;

      /// <summary>
      /// Alt Öffnungszeit
      /// </summary>
      protected double? m_OeffnungszeitOld;

      /// <summary>
      /// Opening time must be 0 or more with 0 itself allowed, so 0 and 12.5 pass and -1 is
      /// reported as an error.
      /// </summary>
      public static ValidationRule<GrundSeitenauslassDO> ruleGrundSeitenauslassOeffnungszeit = new ValidationRule<GrundSeitenauslassDO>(
        (entity) => ruleGrundSeitenauslassOeffnungszeit.Validate(entity, entity.Oeffnungszeit),
        new CheckElement[]{
          new CheckDouble() { Lower = 0D, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "Extran"}
        }, "ruleGrundSeitenauslassOeffnungszeit".GetHashCode(), "Oeffnungszeit");

      /// <summary>
      /// Profiltyp für den Grund-/Seitenauslass
      /// </summary>
      protected EProfiltypGS m_ProfiltypGS = EProfiltypGS.Unbekannt;

      /// <summary>
      /// Gips-Nummer
      /// </summary>
      public static short GIPSNO = 8;

      /// <summary>
      /// Verhindert rekursives Angleichen der Profiltypen
      /// </summary>
      private bool bOnSyncProfiltyp;

      /// <summary>
      /// Präfix für den Namen bei Neuanlage
      /// </summary>
      public static string NewNamePrefix = "G";
      #endregion

      public override int GetHelpId()
      {
          return 0;
      }

      /// <summary>
      /// Auslasstyp
      /// </summary>
      [ResultOutput("EGrundSeitenauslass")]
      [DBModel("EGrundSeitenauslass")]
      [Description("Auslasstyp")]
      [EvdaniaMetaData("GrundSeitenauslassDO_Typ")]
      public EGrundSeitenauslass Typ
      {
         get 
         {
            return m_Typ;
         }
         set
         {
            // doNotify records whether the value actually changed, so assigning the current value
            // raises no notifications and does not mark the object modified.
            bool doNotify = false;
            if (value != m_Typ)
            {               
               // SetModified is called while the old value is still in the field, before the new
               // one is stored.
               SetModified();
               m_Typ = value;
               doNotify = true;
            }
            if (doNotify)
                NotifyPropertyChangedStarted("Typ");
            // The rule runs on every assignment, changed or not, so writing the same value again
            // still reruns the check; it sits between the started and the changed notification.
            ruleGrundSeitenauslassTyp.IsValid(this);
            if (doNotify)
            {
                NotifyPropertyChanged("Typ");
                NotifyPropertyChangedFinished("Typ");
            }
         }
      }

      [ResultOutput("double")]
      [DBModel("double")]
      [Description("")]
      [EvdaniaMetaData("GrundSeitenauslassDO_Auslassbeiwert")]
      public double Auslassbeiwert
      {
         get 
         {
            return m_Auslassbeiwert;
         }
         set
         {
            bool doNotify = false;
            if (value != m_Auslassbeiwert)
            {               
               SetModified();
               m_Auslassbeiwert = value;
               doNotify = true;
            }
            if (doNotify)
                NotifyPropertyChangedStarted("Auslassbeiwert");
            // The value is stored before the rule runs and is not reverted, so an out-of-range
            // coefficient such as 1.5 stays in the object and is only reported as an error.
            ruleGrundSeitenauslassAuslassbeiwert.IsValid(this);
            if (doNotify)
            {
                NotifyPropertyChanged("Auslassbeiwert");
                NotifyPropertyChangedFinished("Auslassbeiwert");
            }
         }
      }

      /// <summary>
      /// Höhe der Auslassunterkante
      /// </summary>
      [ResultOutput("double")]
      [DBModel("double")]
      [Description("Höhe der Auslassunterkante")]
      [Evdania.Extran.Database.Unit("m_NN", "m NN", "Meter über Normalnull ")]
      [EvdaniaMetaData("GrundSeitenauslassDO_HoeheUnterkante", 3)]
      public double HoeheUnterkante
      {
         get 
         {
            return m_HoeheUnterkante;
         }
         set
         {
            bool doNotify = false;
            // Rounding to three decimals happens before the comparison, so 12.3454 against a
            // stored 12.345 counts as unchanged and nothing is marked modified; no validation rule
            // is attached to this property.
            value = Math.Round(value, 3);
            if (value != m_HoeheUnterkante)
            {               
               SetModified();
               m_HoeheUnterkante = Math.Round(value, 3);
               doNotify = true;
            }
            if (doNotify)
                NotifyPropertyChangedStarted("HoeheUnterkante");
            if (doNotify)
            {
                NotifyPropertyChanged("HoeheUnterkante");
                NotifyPropertyChangedFinished("HoeheUnterkante");
            }
         }
      }

      /// <summary>
      /// Schalter Rückschlagklappe
      /// </summary>
      [ResultOutput("bool")]
      [DBModel("bool")]
      [Description("Gibt an, ob eine Rückschlagklappe vorhanden ist")]
      [EvdaniaMetaData("GrundSeitenauslassDO_Rueckschlagklappe")]
      public bool Rueckschlagklappe
      {
         get 
         {
            return m_Rueckschlagklappe;
         }
         set
         {
            // Plain switch with no validation rule; only a real change marks the object modified
            // and raises notifications.
            bool doNotify = false;
            if (value != m_Rueckschlagklappe)
            {               
               SetModified();
               m_Rueckschlagklappe = value;
               doNotify = true;
            }
            if (doNotify)
                NotifyPropertyChangedStarted("Rueckschlagklappe");
            if (doNotify)
            {
                NotifyPropertyChanged("Rueckschlagklappe");
                NotifyPropertyChangedFinished("Rueckschlagklappe");
            }
         }
      }

      /// <summary>
      /// Öffnungszeit
      /// </summary>
      [ResultOutput("double")]
      [DBModel("double")]
      [Description("Zeit von vollständig zu bis vollständig geöffnet")]
      [Evdania.Extran.Database.Unit("s", "s", "Sekunde")]
      [EvdaniaMetaData("GrundSeitenauslassDO_Oeffnungszeit", 1, true)]
      public double? Oeffnungszeit
      {
         get 
         {
            return m_Oeffnungszeit;
         }
         set
         {
            bool doNotify = false;
            // Non-null values are rounded to one decimal before the comparison, e.g. 12.34 becomes
            // 12.3 and equals a stored 12.3; null stays null and differs from any number, so
            // clearing the value counts as a change.
            if (value != null)
                value = Math.Round((double)value, 1);
            if (value != m_Oeffnungszeit)
            {               
               SetModified();
               if (value == null)
                   m_Oeffnungszeit = value;
               else
                   m_Oeffnungszeit = Math.Round((double)value, 1);
               
               doNotify = true;
            }
            if (doNotify)
                NotifyPropertyChangedStarted("Oeffnungszeit");
            // As with Typ, the rule reruns even when the value did not change.
            ruleGrundSeitenauslassOeffnungszeit.IsValid(this);
            if (doNotify)
            {
                NotifyPropertyChanged("Oeffnungszeit");
                NotifyPropertyChangedFinished("Oeffnungszeit");
            }
         }
      }

      /// <summary>
      /// Profiltyp für den Grund-/Seitenauslass
      /// </summary>     
      [Description("Profiltyp für den Grund-/Seitenauslass")]
      [EvdaniaMetaData("GrundSeitenauslassDO_ProfiltypGS")]
      public EProfiltypGS ProfiltypGS
      {
          get 
          {
              return m_ProfiltypGS;
          }
          set
          {
              bool doNotify = false;
              // Unlike the other setters this one never calls SetModified; GetOriginalProperty
              // reports ProfiltypGS as Profiltyp, and SyncProfiltyp writes the matching Profiltyp
              // through its property.
              if (value != m_ProfiltypGS)
              {
                  m_ProfiltypGS = value;
                  doNotify = true;
              }
              if (doNotify)
                  NotifyPropertyChangedStarted("ProfiltypGS");
              
              if (doNotify)
              {
                  NotifyPropertyChanged("ProfiltypGS");
                  NotifyPropertyChangedFinished("ProfiltypGS");
              }
          }
      }

      /// <summary>
      /// Tabelle wird in der Ergebnisdatenbank generiert
      /// </summary>
      protected override bool ResultOutput
      {
          // The object gets its own table in the result database, named by ResultTable.
          get
          {
              return true;
          }
      }

      /// <summary>
      /// Ergebnisdatenbank zu verwendende Tabelle
      /// </summary>
      protected override string ResultTable
      {
          get
          {
              return "GrundSeitenauslass";
          }
      }

      /// <summary>
      /// Führt das DBCommando für ein Ergebnisobjekt aus
      /// </summary>
      /// <param name="command">Command</param>
      private void ExecuteDbCommandResult(DbCommand command)
      {
          // Every parameter is looked up by name, so the command is expected to define each of
          // these names; only @Original_Id is checked before use. Values come straight from the
          // properties, including the inherited link and shaft fields.
          command.Parameters["@Typ"].Value = Typ;
          command.Parameters["@Auslassbeiwert"].Value = Auslassbeiwert;
          command.Parameters["@HoeheUnterkante"].Value = HoeheUnterkante;
          command.Parameters["@Rueckschlagklappe"].Value = Rueckschlagklappe;
          command.Parameters["@Oeffnungszeit"].Value = Oeffnungszeit;          
          command.Parameters["@Profiltyp"].Value = Profiltyp;
          command.Parameters["@Sonderprofilbezeichnung"].Value = Sonderprofilbezeichnung;
          // A referenced object is written as its Id and a missing reference as DBNull.Value,
          // while the plain name field beside it is written unchanged.
          if (SonderprofilbezeichnungRef != null)
              command.Parameters["@SonderprofilbezeichnungRef"].Value = SonderprofilbezeichnungRef.Id;
          else
              command.Parameters["@SonderprofilbezeichnungRef"].Value = DBNull.Value;
          command.Parameters["@Geometrie1"].Value = Geometrie1;
          command.Parameters["@Geometrie2"].Value = Geometrie2;
          command.Parameters["@Geometrie3"].Value = Geometrie3;
          command.Parameters["@Geometrie4"].Value = Geometrie4;
          command.Parameters["@SohlhoeheUnten"].Value = SohlhoeheUnten;
          command.Parameters["@SohlhoeheOben"].Value = SohlhoeheOben;
          command.Parameters["@SchachtOben"].Value = SchachtOben;
          if (SchachtObenRef != null)
              command.Parameters["@SchachtObenRef"].Value = SchachtObenRef.Id;
          else
              command.Parameters["@SchachtObenRef"].Value = DBNull.Value;
          command.Parameters["@SchachtUnten"].Value = SchachtUnten;
          if (SchachtUntenRef != null)
              command.Parameters["@SchachtUntenRef"].Value = SchachtUntenRef.Id;
          else
              command.Parameters["@SchachtUntenRef"].Value = DBNull.Value;          
          command.Parameters["@DurchflussTrocken"].Value = DurchflussTrocken;
          command.Parameters["@Ereignisbilanzierung"].Value = Ereignisbilanzierung;
          command.Parameters["@EreignisGrenzwertEnde"].Value = EreignisGrenzwertEnde;
          command.Parameters["@EreignisGrenzwertAnfang"].Value = EreignisGrenzwertAnfang;
          command.Parameters["@EreignisTrenndauer"].Value = EreignisTrenndauer;
          command.Parameters["@EreignisIndividuell"].Value = EreignisIndividuell;          
          command.Parameters["@Zusatztext1"].Value = Zusatztext1;
          command.Parameters["@Zusatztext2"].Value = Zusatztext2;          
          // The geometry goes into the table as a blob produced by BLOBConverter.ToBLOB.
          command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
          command.Parameters["@Planungsstatus"].Value = Planungsstatus;
          command.Parameters["@Name"].Value = Name;
          command.Parameters["@Id"].Value = Id;
          command.Parameters["@Kommentar"].Value = Kommentar;
          // The timestamp is converted by EvdaniaDateTimeConverter, which receives the command as
          // well as the value.
          command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
          // @Original_Id is set only if the command has it, so the same method fills statements
          // with and without that key parameter; it receives the current Id.
          if (command.Parameters.IndexOf("@Original_Id") >= 0)
            command.Parameters["@Original_Id"].Value = Id;          
          // Runs the statement once for this object; the row count that ExecuteNonQuery returns is
          // not used.
          command.ExecuteNonQuery();
      }

      /// <summary>
      /// Export der Stammdaten in einer Datenbank wird von der Basisklasse unterstützt
      /// </summary>
      protected override bool ModelOutput
      {
          // Model export is enabled; ExecuteDbCommand routes it to ExecuteDbCommandStamm.
          get
          {
              return true;
          }
      }

      /// <summary>
      /// Führt das DBCommando für ein Stammdatenobjekt aus
      /// </summary>
      /// <param name="command">Command</param>
      private void ExecuteDbCommandStamm(DbCommand command)
      {
          // Fills the model-table statement; compared with the result variant it adds @Material,
          // @Color, @ColorIndex and @ColorLayerName and leaves out @DurchflussTrocken, so the two
          // statements need different parameter sets.
          command.Parameters["@Typ"].Value = Typ;
          command.Parameters["@Auslassbeiwert"].Value = Auslassbeiwert;
          command.Parameters["@HoeheUnterkante"].Value = HoeheUnterkante;
          command.Parameters["@Rueckschlagklappe"].Value = Rueckschlagklappe;
          command.Parameters["@Oeffnungszeit"].Value = Oeffnungszeit;          
          command.Parameters["@Profiltyp"].Value = Profiltyp;
          command.Parameters["@Sonderprofilbezeichnung"].Value = Sonderprofilbezeichnung;
          if (SonderprofilbezeichnungRef != null)
              command.Parameters["@SonderprofilbezeichnungRef"].Value = SonderprofilbezeichnungRef.Id;
          else
              command.Parameters["@SonderprofilbezeichnungRef"].Value = DBNull.Value;
          command.Parameters["@Geometrie1"].Value = Geometrie1;
          command.Parameters["@Geometrie2"].Value = Geometrie2;
          command.Parameters["@Geometrie3"].Value = Geometrie3;
          command.Parameters["@Geometrie4"].Value = Geometrie4;
          command.Parameters["@SohlhoeheUnten"].Value = SohlhoeheUnten;
          command.Parameters["@SohlhoeheOben"].Value = SohlhoeheOben;
          command.Parameters["@SchachtOben"].Value = SchachtOben;
          if (SchachtObenRef != null)
              command.Parameters["@SchachtObenRef"].Value = SchachtObenRef.Id;
          else
              command.Parameters["@SchachtObenRef"].Value = DBNull.Value;
          command.Parameters["@SchachtUnten"].Value = SchachtUnten;
          if (SchachtUntenRef != null)
              command.Parameters["@SchachtUntenRef"].Value = SchachtUntenRef.Id;
          else
              command.Parameters["@SchachtUntenRef"].Value = DBNull.Value;          
          command.Parameters["@Ereignisbilanzierung"].Value = Ereignisbilanzierung;
          command.Parameters["@EreignisGrenzwertEnde"].Value = EreignisGrenzwertEnde;
          command.Parameters["@EreignisGrenzwertAnfang"].Value = EreignisGrenzwertAnfang;
          command.Parameters["@EreignisTrenndauer"].Value = EreignisTrenndauer;
          command.Parameters["@Material"].Value = Material;
          command.Parameters["@EreignisIndividuell"].Value = EreignisIndividuell;          
          command.Parameters["@Zusatztext1"].Value = Zusatztext1;
          command.Parameters["@Zusatztext2"].Value = Zusatztext2;          
          command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
          command.Parameters["@Planungsstatus"].Value = Planungsstatus;
          command.Parameters["@Color"].Value = Color;
          command.Parameters["@ColorIndex"].Value = ColorIndex;
          command.Parameters["@ColorLayerName"].Value = ColorLayerName;
          command.Parameters["@Name"].Value = Name;
          command.Parameters["@Id"].Value = Id;
          command.Parameters["@Kommentar"].Value = Kommentar;
          command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
          if (command.Parameters.IndexOf("@Original_Id") >= 0)
              command.Parameters["@Original_Id"].Value = Id;          
          command.ExecuteNonQuery();
      }

      /// <summary>
      /// Snapshots own and inherited fields into their Old counterparts for CopyFromOld;
      /// ProfiltypGS and LastModified get no snapshot, and the profile type is covered by
      /// m_ProfiltypOld.
      /// </summary>
      protected override void Copy2Old()
      {
         m_TypOld = m_Typ;
         m_AuslassbeiwertOld = m_Auslassbeiwert;
         m_HoeheUnterkanteOld = m_HoeheUnterkante;
         m_RueckschlagklappeOld = m_Rueckschlagklappe;
         m_OeffnungszeitOld = m_Oeffnungszeit;
         m_ProfiltypOld = m_Profiltyp;
         m_SonderprofilbezeichnungOld = m_Sonderprofilbezeichnung;
         m_Geometrie1Old = m_Geometrie1;
         m_Geometrie2Old = m_Geometrie2;
         m_Geometrie3Old = m_Geometrie3;
         m_Geometrie4Old = m_Geometrie4;
         m_SohlhoeheUntenOld = m_SohlhoeheUnten;
         m_SohlhoeheObenOld = m_SohlhoeheOben;
         m_SchachtObenOld = m_SchachtOben;
         m_SchachtUntenOld = m_SchachtUnten;       
         m_EreignisbilanzierungOld = m_Ereignisbilanzierung;
         m_EreignisGrenzwertEndeOld = m_EreignisGrenzwertEnde;
         m_EreignisGrenzwertAnfangOld = m_EreignisGrenzwertAnfang;
         m_EreignisTrenndauerOld = m_EreignisTrenndauer;
         m_MaterialOld = m_Material;
         m_EreignisIndividuellOld = m_EreignisIndividuell;         
         m_Zusatztext1Old = m_Zusatztext1;
         m_Zusatztext2Old = m_Zusatztext2;         
         m_GeometryOld = m_Geometry;
         m_PlanungsstatusOld = m_Planungsstatus;
         m_ColorOld = m_Color;
         m_ColorIndexOld = m_ColorIndex;
         m_ColorLayerNameOld = m_ColorLayerName;
         m_NameOld = m_Name;
         m_KommentarOld = m_Kommentar;         
      }

      /// <summary>
      /// Restores through the properties rather than the fields, so each restore rounds, marks
      /// modified only on a real change, notifies and reruns validation; ProfiltypGS follows the
      /// restored Profiltyp once that notification reaches InternalPropertyChanged.
      /// </summary>
      protected override void CopyFromOld()
      {
         Typ = m_TypOld;
         Auslassbeiwert = m_AuslassbeiwertOld;
         HoeheUnterkante = m_HoeheUnterkanteOld;
         Rueckschlagklappe = m_RueckschlagklappeOld;
         Oeffnungszeit = m_OeffnungszeitOld;
         Profiltyp = m_ProfiltypOld;
         Sonderprofilbezeichnung = m_SonderprofilbezeichnungOld;
         Geometrie1 = m_Geometrie1Old;
         Geometrie2 = m_Geometrie2Old;
         Geometrie3 = m_Geometrie3Old;
         Geometrie4 = m_Geometrie4Old;
         SohlhoeheUnten = m_SohlhoeheUntenOld;
         SohlhoeheOben = m_SohlhoeheObenOld;
         SchachtOben = m_SchachtObenOld;
         SchachtUnten = m_SchachtUntenOld;       
         Ereignisbilanzierung = m_EreignisbilanzierungOld;
         EreignisGrenzwertEnde = m_EreignisGrenzwertEndeOld;
         EreignisGrenzwertAnfang = m_EreignisGrenzwertAnfangOld;
         EreignisTrenndauer = m_EreignisTrenndauerOld;
         Material = m_MaterialOld;
         EreignisIndividuell = m_EreignisIndividuellOld;         
         Zusatztext1 = m_Zusatztext1Old;
         Zusatztext2 = m_Zusatztext2Old;         
         Geometry = m_GeometryOld;
         Planungsstatus = m_PlanungsstatusOld;
         Color = m_ColorOld;
         ColorIndex = m_ColorIndexOld;
         ColorLayerName = m_ColorLayerNameOld;
         Name = m_NameOld;
         Kommentar = m_KommentarOld;         
      }

      /// <summary>
      /// Führt das DBCommand 
      /// </summary>
      /// <typeparam name="DBAttributeTyp">Attribut der Output definiert</typeparam>
      /// <param name="command">Command</param>
      protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
      {
          // Only ResultOutputAttribute selects the result statement; any other attribute type,
          // such as the DBModel one, falls through to the model statement.
          if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))          
              ExecuteDbCommandResult(command);          
          else
              ExecuteDbCommandStamm(command);
      }

      /// <summary>
      /// Validiert das DataObject mir den zugeordneten ValidationRules
      /// </summary>
      /// <returns>Richtig, wenn DataObject in Ordnung ist.</returns>
      public override bool Validate()
      {
         // &= does not short-circuit, so every rule runs and reports even after an earlier one
         // failed; the result is true only if the base check and all three rules pass.
         bool result = base.Validate();
         result &= ruleGrundSeitenauslassTyp.IsValid(this);
         result &= ruleGrundSeitenauslassAuslassbeiwert.IsValid(this);
         result &= ruleGrundSeitenauslassOeffnungszeit.IsValid(this);
         return result;
      }         

      /// <summary>
      /// Setzt die Datenbankfelder für Schnittstellen anderer Datenparten
      /// </summary>
      /// <param name="itwhhec">Schnittstellenobjekt der anderen Datenpart</param>
      public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
      {
        // An exchange object of any other type is rejected with false and leaves this object
        // unchanged.
        GrundSeitenauslassHec h = itwhhec as GrundSeitenauslassHec;
        if (h == null)
          return false;

        // Values go through the setters, so rounding, notification and validation apply as for a
        // user edit; e.g. an h.HoeheUnterkante of 101.23456 is stored as 101.235.
        Typ = h.Typ;
        Auslassbeiwert = h.Auslassbeiwert;
        HoeheUnterkante = h.HoeheUnterkante;
        Rueckschlagklappe = h.Rueckschlagklappe;
        Oeffnungszeit = h.Oeffnungszeit;

        // ProfiltypGS is assigned before Profiltyp, so when the two disagree and synchronisation
        // runs, the later h.Profiltyp decides the final pair.
        ProfiltypGS = h.ProfiltypGS;

        // Ereignisbilanzierung and the other Ereignis fields, DurchflussTrocken and the Color
        // fields are not transferred here, nor in GetDataObjectHecGenerated.
        Profiltyp = h.Profiltyp;
        Sonderprofilbezeichnung = h.Sonderprofilbezeichnung;
        Geometrie1 = h.Geometrie1;
        Geometrie2 = h.Geometrie2;
        Geometrie3 = h.Geometrie3;
        Geometrie4 = h.Geometrie4;
        SohlhoeheUnten = h.SohlhoeheUnten;
        SohlhoeheOben = h.SohlhoeheOben;
        SchachtOben = h.SchachtOben;
        SchachtUnten = h.SchachtUnten;
        Material = h.Material;
        Zusatztext1 = h.Zusatztext1;
        Zusatztext2 = h.Zusatztext2;

        // Id and LastModified are overwritten as well, so this object takes on the identity and
        // timestamp of the exchange object.
        Planungsstatus = h.Planungsstatus;
        Name = h.Name;
        Id = h.Id;
        Kommentar = h.Kommentar;
        LastModified = h.LastModified;


        //Geometrie
        if (this is IPunctualGeometry && itwhhec is IPunctualGeometryHec)
        {
          // Only the first matching pair of geometry interfaces is used: point coordinates are
          // copied directly, while line and multipolygon geometry go through the HEC converters.
          IPunctualGeometry dureport = this as IPunctualGeometry;
          IPunctualGeometryHec hecreport = itwhhec as IPunctualGeometryHec;
          dureport.XKoordinate = hecreport.XKoordinate;
          dureport.YKoordinate = hecreport.YKoordinate;
        }
        else if (this is ILineGeometry && itwhhec is ILineGeometryHec)
        {
          // Set copies from the exchange object into this object; the cast uses h, which is the
          // same object as itwhhec.
          HECConverterLineGeometry.Set(this, (ILineGeometryHec)h);
        }
        else if (this is IMultiPolygonGeometry && itwhhec is IMultiPolygonGeometryHec)
        {
          HECConverterMultiPolygonGeometry.Set((IMultiPolygonGeometry)this, (IMultiPolygonGeometryHec)h);
        }

        // True means the exchange object had the right type and its values were applied.
        return true;
      }

      /// <summary>
      /// Erzeugt Schnittstellen zu anderen Datenparten
      /// </summary>
      /// <returns>Schnittstellenobjekt anderer Datenparten</returns>
      public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
      {
        // Builds a new exchange object on each call, filled with the same set of fields that
        // SetFromDataObjectHecGenerated reads.
        GrundSeitenauslassHec h = new GrundSeitenauslassHec();

        h.Typ = Typ;
        h.Auslassbeiwert = Auslassbeiwert;
        h.HoeheUnterkante = HoeheUnterkante;
        h.Rueckschlagklappe = Rueckschlagklappe;
        h.Oeffnungszeit = Oeffnungszeit;

        h.ProfiltypGS = ProfiltypGS;

        h.Profiltyp = Profiltyp;
        h.Sonderprofilbezeichnung = Sonderprofilbezeichnung;
        h.Geometrie1 = Geometrie1;
        h.Geometrie2 = Geometrie2;
        h.Geometrie3 = Geometrie3;
        h.Geometrie4 = Geometrie4;
        h.SohlhoeheUnten = SohlhoeheUnten;
        h.SohlhoeheOben = SohlhoeheOben;
        h.SchachtOben = SchachtOben;
        h.SchachtUnten = SchachtUnten;
        h.Material = Material;
        h.Zusatztext1 = Zusatztext1;
        h.Zusatztext2 = Zusatztext2;

        h.Planungsstatus = Planungsstatus;
        h.Name = Name;
        h.Id = Id;
        h.Kommentar = Kommentar;
        h.LastModified = LastModified;


        //Geometrie
        if (this is IPunctualGeometry && h is IPunctualGeometryHec)
        {
          // Mirrors the geometry branch of SetFromDataObjectHecGenerated with the direction
          // reversed; Get writes from this object into h.
          IPunctualGeometry dureport = this as IPunctualGeometry;
          IPunctualGeometryHec hecreport = h as IPunctualGeometryHec;
          hecreport.XKoordinate = dureport.XKoordinate;
          hecreport.YKoordinate = dureport.YKoordinate;
        }
        else if (this is ILineGeometry && h is ILineGeometryHec)
        {
          HECConverterLineGeometry.Get(this, (ILineGeometryHec)h);
        }
        else if (this is IMultiPolygonGeometry && h is IMultiPolygonGeometryHec)
        {
          HECConverterMultiPolygonGeometry.Get((IMultiPolygonGeometry)this, (IMultiPolygonGeometryHec)h);
        }

        return h;
      }

      /// <summary>
      /// Gibt die Gips-Nummer wieder
      /// </summary>
      public override short GipsNo
      {
          // Returns the shared static GIPSNO, so assigning that field changes the number for every
          // instance.
          get { return GIPSNO; }
      }


      public override string GetUnit(string property)
      {
        // Only the two millimetre views report "mm"; all other property names are resolved by the
        // base class.
        if (property == "Geometrie1MM" || property == "Geometrie2MM")
          return "mm";

        return base.GetUnit(property);
      }

      
      /// <summary>
      /// Gibt die Unit für die Höhe in mm wieder
      /// </summary>
      [Evdania.Extran.Database.Unit("mm", "mm", "Millimeter")]
      [Evdania.Business.Framework.EvdaniaMetaData("KanteProfilDO_Geometrie1", 0)]
      public override double Geometrie1MM
      {
        get
        {
          // Geometrie1 is kept in metres and this view scales by 1000, e.g. 0.3 reads as 300 and
          // writing 250 stores 0.25.
          return Geometrie1 * 1000;
        }
        set
        {
          Geometrie1 = value / 1000;
        }
      }

      /// <summary>
      /// Gibt die Unit für die Breite in mm wieder
      /// </summary>
      [Evdania.Extran.Database.Unit("mm", "mm", "Millimeter")]
      [Evdania.Business.Framework.EvdaniaMetaData("KanteProfilDO_Geometrie2", 0, true, true)]
      public override double? Geometrie2MM
      {
        get
        {
          // Lifted multiplication keeps a null Geometrie2 null in the millimetre view; 0.2 reads
          // as 200.
          return Geometrie2 * 1000;
        }
        set
        {
            // Writing null clears Geometrie2; a value is divided by 1000, e.g. 150 stores 0.15.
            if (value.HasValue)
                Geometrie2 = value / 1000;
            else
                Geometrie2 = null;
        }
      }

      /// <summary>
      /// Diese Methode wird bei Eigenschaftsänderungen aufgerufen.
      /// 
      /// Es wird die PropertyChanged Methode basisklassenfremder Objekte
      /// aufgerufen.
      /// 
      /// </summary>
      /// <param name="property">PropertyName</param>
      protected override void InternalPropertyChanged(string property)
      {
          // The base handling runs first, then the profile-type sync and the circle rule.
          base.InternalPropertyChanged(property);

          // A change to either profile-type property pulls the other one along; SyncProfiltyp's
          // flag stops the second notification this causes from starting another sync.
          if (property == "ProfiltypGS")
              SyncProfiltyp(property);
          else if (property == "Profiltyp")
              SyncProfiltyp(property);

          // For a circular profile the width is forced to the height whenever the type or the
          // height changes, e.g. Geometrie1 0.4 sets Geometrie2 to 0.4; Geometrie2 is not one of
          // the triggering names, so this does not loop.
          if (property == "Profiltyp" || property == "Geometrie1")
          {
              if (Profiltyp == EProfiltyp.Kreis)
              {
                  Geometrie2 = Geometrie1;
                  // Geometrie2MM is derived and has no setter-side notification of its own, so
                  // views bound to the millimetre value are told here.
                  NotifyPropertyChanged("Geometrie2MM");
              }
          }
      }

      /// <summary>
      /// Transformiert die Höhe um den vorgegebenen Differenzbetrag. Wird in sofern erweitert, dass die 
      /// Auslassunterkante auch geändert wird.
      /// </summary>
      /// <param name="hdiffO">Höhendifferenz oben</param>      
      /// <param name="hdiffU">Höhendifferenz unten</param>
      public override void TransformHeigth(double hdiffO, double hdiffU)
      {        
          // The sill sits at the upper shaft and moves by the upper height shift. Example: +0.20 at
          // the top and +0.10 at the bottom raise it by 0.20; this is applied before the base moves the inverts.
          HoeheUnterkante += hdiffO;
          base.TransformHeigth(hdiffO,hdiffU);
      }

      /// <summary>
      /// Gleicht Profiltyp und ProfiltypGS einander an
      /// </summary>
      /// <param name="property">Property, welches das Event ausgelöst hat</param>
      private void SyncProfiltyp(string property)
      {
          // While a sync runs, the notifications it causes come back here and return at once,
          // which prevents endless back and forth between the two properties.
          if (bOnSyncProfiltyp == true)
              return;
          bOnSyncProfiltyp = true;

          // The property that changed is the source, and the other one is written to match it.
          if (property.Equals("ProfiltypGS"))
          {
              // Rechteck and Kreis map one to one; every other value, including Unbekannt, sets
              // Profiltyp to Unbekannt.
              switch (ProfiltypGS)
              {
                  case EProfiltypGS.Rechteck : Profiltyp = EProfiltyp.Rechteck;
                      break;
                  case EProfiltypGS.Kreis: Profiltyp = EProfiltyp.Kreis;
                      break;
                  case EProfiltypGS.Unbekannt:
                  default: Profiltyp = EProfiltyp.Unbekannt;
                      break;
              }
          }
          else if (property.Equals("Profiltyp"))
          {
              // Any Profiltyp other than Rechteck or Kreis, e.g. Druckrohrleitung, sets
              // ProfiltypGS to Unbekannt while Profiltyp itself keeps its value.
              switch (Profiltyp)
              {
                  case EProfiltyp.Rechteck: ProfiltypGS = EProfiltypGS.Rechteck;
                      break;
                  case EProfiltyp.Kreis: ProfiltypGS = EProfiltypGS.Kreis;
                      break;
                  case EProfiltyp.Unbekannt:
                  default: ProfiltypGS = EProfiltypGS.Unbekannt;
                      break;
              }
          }
          // The flag is cleared only here, after the paired assignment and its notifications have
          // run.
          bOnSyncProfiltyp = false;
      }

      /// <summary>
      /// Methode wird aufgerufen, wenn Validierung einen Fehler oder eine Warnung erkennt
      /// </summary>
      /// <param name="result">ValidationResult</param>
      public override void ValidationFailed(ValidateResult result)
      {
          // Base handling runs first; afterwards some messages are replaced by resource texts that
          // show the current value in millimetres.
          base.ValidationFailed(result);

          // Matches results whose message is one of the two Geometrie1 condition strings; errors
          // get the FehlerProfilhoeheNegativ text and warnings the WarnungProfilhoeheBereich text,
          // e.g. Geometrie1 -0.05 is shown as -50.
          if (result.Message == "Me.CheckGeometrie1Negativ()" ||
            result.Message == "Me.CheckGeometrie1Range()")
          {
              if (result.Typ == ValidationType.Error)
                  result.Message = String.Format(Resources.FehlerProfilhoeheNegativ, Geometrie1MM);
              else
                  result.Message = String.Format(Resources.WarnungProfilhoeheBereich, Geometrie1MM);
          }
          else if (result.HashCodePart == "ruleKanteProfilGeometrie2".GetHashCode() &&
              result.Check is CheckDouble &&
              result.Typ == ValidationType.Error)
          {
              // Reached only for CheckDouble errors of ruleKanteProfilGeometrie2; Druckrohrleitung
              // gets the FehlerRauheitNegativ text, every other profile type the
              // FehlerProfilbreiteNegativ text, both with Geometrie2MM.
              if (Profiltyp == EProfiltyp.Druckrohrleitung)
                  result.Message = String.Format(Resources.FehlerRauheitNegativ, Geometrie2MM);
              else
                  result.Message = String.Format(Resources.FehlerProfilbreiteNegativ, Geometrie2MM);
          }
      }

      /// <summary>
      /// Gibt an ob das Element aus dem angegebenen GeometryType erzeugt werden kann
      /// </summary>
      /// <param name="geometryType">GeometryType Type Enum</param>
      public override bool CanBeCreatedFrom(Type geometryType)
      {
          // Only LineString qualifies; any other geometry type, such as Point or Polygon, gives
          // false.
          if (geometryType == typeof(LineString))
          {
              return true;
          }

          return false;
      }

      /// <summary>
      /// Methode liefert den Inhalt des als Parameter übergebenen
      /// Elementproperties zurück.
      /// </summary>
      /// <param name="content">
      /// Schreibweise ELEMENTPROPERTY
      /// </param>
      /// <returns>
      /// Inhalt als string
      /// </returns>
      public override string GetGipsProperty(string content)
      {
          // Keys are lower-case aliases checked first; any other name falls through to reflection.
          string result = "";
          switch (content)
          {
              case "name":
                  result = Name;
                  break;
              case "kommentar":
                  result = Kommentar;
                  break;
              case "nennweite":
                  // A circle or a missing width gives the height alone, e.g. "300"; otherwise
                  // height and width are joined by a slash, e.g. 0.3 and 0.2 give "300/200".
                  if (Profiltyp == EProfiltyp.Kreis || !Geometrie2MM.HasValue)
                      result = Geometrie1MM.ToString("0", nfiNetzplan);
                  else
                      result = Geometrie1MM.ToString("0", nfiNetzplan) + "/" + ((double)Geometrie2MM).ToString("0");
                  break;
              case "zt1":
                  result = Zusatztext1forMap;
                  break;
              case "zt2":
                  result = Zusatztext2forMap;
                  break;
              default:
                  // The default looks up a public property of exactly that name on the runtime
                  // type; an unknown name leaves the result empty.
                  PropertyInfo info = this.GetType().GetProperty(content);
                  if (info != null)
                  {
                      // A property whose value is null gives an empty string.
                      object value = info.GetValue(this, null);
                      if (value != null)
                          result = value.ToString();
                  }
                  break;
          }
          // Unknown names and null property values give the empty string set at the start.
          return result;
      }

      /// <summary>
      /// Exportiert die EvdaniaObjektDO Objekte in die Ergebnisdatenbank
      /// </summary>
      /// <param name="db">DirectDatabase</param>
      public override void ExportToResultDB(DirectDatabase db)
      {
          // The inverts are derived before export so the written row reflects the current sill
          // height and downstream shaft.
          SetzWerte();
          base.ExportToResultDB(db);
      }

      /// <summary>
      /// Exportiert die EvdaniaObjektDO Objekte in die Modeldatenbank
      /// </summary>
      /// <param name="db">DirectDatabase</param>
      public override void ExportToModelDB(DirectDatabase db)
      {
          // Same derivation before the model export.
          SetzWerte();
          base.ExportToModelDB(db);
      }

      /// <summary>
      /// Setzte die Höhenwerte gemäß dem Schacht bzw. Auslasshöhe.
      /// </summary>
      private void SetzWerte()
      {
          // The upper invert is overwritten with the sill height on every export, e.g. a sill of
          // 101.50 makes SohlhoeheOben 101.50.
          this.SohlhoeheOben = this.HoeheUnterkante;
          // Without a downstream shaft reference the lower invert keeps its stored value.
          if (SchachtUntenRef != null)
              SohlhoeheUnten = (double)SchachtUntenRef.Sohlhoehe;
      }

      /// <summary>
      /// Überprüft, ob das EGrunseitenauslass einem gültigen Enum entspricht.
      /// </summary>
      /// <returns>Check ok => true</returns>
      public bool CheckTypEnum()
      {
          // Casts Typ to int so CheckEnum can test it against the members of EGrundSeitenauslass;
          // ruleGrundSeitenauslassTyp uses this as its condition.
          return CheckEnum((int)Typ, typeof(EGrundSeitenauslass));
      }

      protected override double? HoeheOben
      {
          get
          {
              // Null when no upper shaft is referenced, and lifted addition then makes the whole
              // result null.
              double? schachthoehe = SchachtObenRef == null ? null : SchachtObenRef.Sohlhoehe;
              double hoeheunterkante = HoeheUnterkante;
              // E.g. a shaft invert of 100.00 and HoeheUnterkante 1.50 give 101.50.
              return schachthoehe + hoeheunterkante;
          }
      }

      /// <summary>
      /// Gibt die originale Eigenschaft die durch eine temporär änderbare umgewandelt wurde
      /// zurück.
      /// </summary>
      /// <param name="property">Name der geänderten Eigenschaft</param>
      /// <returns>Name der Originaleigenschaft</returns>
      protected override string GetOriginalProperty(string property)
      {
          // ProfiltypGS is treated as a temporary view of Profiltyp, so it is reported under that
          // name.
          if (property == "ProfiltypGS")
              return "Profiltyp";

          return base.GetOriginalProperty(property);
      }

      /// <summary>
      /// Gibt das Präfix für den Namen bei Neuanlage zurück
      /// </summary>
      /// <returns>Präfix</returns>
      public override string GetNewNamePrefix()
      {
          // Returns the static NewNamePrefix, "G" unless it is reassigned at run time.
          return NewNamePrefix;
      }

    }    
}
