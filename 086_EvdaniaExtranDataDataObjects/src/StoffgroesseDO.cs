/*
 * Holds one substance quantity for a pollution-load simulation. It carries input parameters
 * (concentrations, Abklingfaktor, accumulation and wash-off rates, Schmutzfrachtpotenzial,
 * Absetzwirkung) next to per-run result masses. Property setters mark the object modified and
 * raise started, changed and finished notifications only when a value really changes. For
 * persistence, ExecuteDbCommand picks one of two parameter writers by its attribute type argument.
 * Copy2Old and CopyFromOld snapshot and restore the master-data subset. The object also converts
 * to and from StoffgroesseHec, cascades Delete through six kinds of referencing objects, and on
 * UnDelete brings back the deleted parameter objects whose Stoffgroesse text equals this Name.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gis.Interfaces;


namespace Evdania.Extran.Data.DataObjects {
   /// <summary>
   /// The class attributes register the type for both the result table and the model table under
   /// the same name "Stoffgroesse", which matches the ResultTable override below.
   /// </summary>
   [Serializable]
   [HEConnect( true )]
   [Description( "" )]
   [ResultOutput( "Stoffgroesse", true )]
   [DBModel( "Stoffgroesse", true )]
   public class StoffgroesseDO : ModellObjektDO, ISchmutzfracht {

      #region Member Variables

      /// <summary>
      /// A result value: ExecuteDbCommandResult writes it, but the master-data writer does not, and
      /// Copy2Old does not snapshot it.
      /// </summary>
      protected double m_Gesamtabflussmasse;

      /// <summary>
      /// Unlike most fields, Index is never written to either database command, and its setter does
      /// not call SetModified.
      /// </summary>
      protected Int32 m_Index;

      protected double m_Regenwasserkonzentration;

      /// <summary>
      /// Each ...Old field is filled by Copy2Old and read back by CopyFromOld. Nothing else in this
      /// class touches them, so their values are only meaningful after Copy2Old has run.
      /// </summary>
      protected double m_RegenwasserkonzentrationOld;

      protected double m_Trockenwetterkonzentration;

      protected double m_TrockenwetterkonzentrationOld;

      /// <summary>
      /// Not part of either database command or the snapshot, and its setter skips SetModified, so
      /// changing it leaves the object's modified state alone.
      /// </summary>
      protected double m_FrachtrateZeitschritt = 0.0;

      protected double m_Grundwasserkonzentration;

      protected double m_GrundwasserkonzentrationOld;

      protected double m_Abklingfaktor;

      protected double m_AbklingfaktorOld;

      protected double m_Oberflaechenabflussmasse;

      protected double m_Anfangsmasse;

      protected double m_Trockenwetterzuflussmasse;

      protected double m_Massenfehler;

      protected double m_Restmasse;

      protected double m_SchmutzfrachtpotenzialStart;

      protected double m_SchmutzfrachtpotenzialStartOld;

      protected double m_SchmutzfrachtpotenzialMax;

      protected double m_SchmutzfrachtpotenzialMaxOld;

      protected double m_Akkumulationsrate;

      protected double m_AkkumulationsrateOld;

      protected double m_Abtragsrate;

      protected double m_AbtragsrateOld;

      /// <summary>
      /// The explicit 0.0 equals the default for a double. Ueberstaumasse therefore starts at zero
      /// like the other result masses.
      /// </summary>
      protected double m_Ueberstaumasse = 0.0;

      protected EAbsetzwirkung m_Absetzwirkung;

      protected EAbsetzwirkung m_AbsetzwirkungOld;

      /// <summary>
      /// Written only by the result command. It has no Old copy, so CopyFromOld cannot roll it
      /// back.
      /// </summary>
      protected bool m_IstMischungsverhaeltnisStoffgroesse;

      /// <summary>
      /// Result-only as well: the result command stores it, while the master-data command and the
      /// snapshot skip it.
      /// </summary>
      protected double m_FrachtZurueckgehalten;

      #endregion

      /// <summary>
      /// Returns the constant 0 whatever the object's state.
      /// </summary>
      public override int GetHelpId() {
         return 0;
      }

      [ResultOutput( "double" )]
      [Unit( "kg", "kg", "Kilogramm " )]
      [EvdaniaMetaData( "StoffgroesseDO_Gesamtabflussmasse", -1, false, false, false, false, false, -1, true )]
      [Description( "" )]
      public double Gesamtabflussmasse {
         get {
            return m_Gesamtabflussmasse;
         }

         // The != test makes assigning an equal value a no-op, with no SetModified and no events.
         // NaN is the exception: because NaN != NaN is true, assigning NaN marks the object
         // modified and notifies on every assignment. SetModified runs before the field changes,
         // so the started event already sees the new value.
         set {
            bool notified = false;
            if( value != m_Gesamtabflussmasse ) {
               SetModified();
               m_Gesamtabflussmasse = value;
               notified = true;
            }

            // The events fire in a fixed order (started, then changed, then finished), and only
            // when the value actually changed.
            if( notified )
               NotifyPropertyChangedStarted( "Gesamtabflussmasse" );
            if( notified ) {
               NotifyPropertyChanged( "Gesamtabflussmasse" );
               NotifyPropertyChangedFinished( "Gesamtabflussmasse" );
            }
         }
      }

      [EvdaniaMetaData( "StoffgroesseDO_Index", -1, false, false, false, false, false, -1, true )]
      [Description( "" )]
      public Int32 Index {
         get {
            return m_Index;
         }

         // Same notification pattern as the other setters but without SetModified, so an Index
         // change alone does not flag the object for saving.
         set {
            bool notified = false;
            if( value != m_Index ) {
               m_Index = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Index" );
            if( notified ) {
               NotifyPropertyChanged( "Index" );
               NotifyPropertyChangedFinished( "Index" );
            }
         }
      }

      [ResultOutput( "double" )]
      [DBModel( "double" )]
      [Unit( "mg_l", "mg/l", "Milligramm pro Liter" )]
      [EvdaniaMetaData( "StoffgroesseDO_Regenwasserkonzentration", -1, false, true, false, false, false, -1, true )]
      [Description( "" )]
      public double Regenwasserkonzentration {
         get {
            return m_Regenwasserkonzentration;
         }

         set {
            bool notified = false;
            if( value != m_Regenwasserkonzentration ) {
               SetModified();
               m_Regenwasserkonzentration = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Regenwasserkonzentration" );
            if( notified ) {
               NotifyPropertyChanged( "Regenwasserkonzentration" );
               NotifyPropertyChangedFinished( "Regenwasserkonzentration" );
            }
         }
      }

      [ResultOutput( "double" )]
      [DBModel( "double" )]
      [Unit( "mg_l", "mg/l", "Milligramm pro Liter" )]
      [EvdaniaMetaData( "StoffgroesseDO_Trockenwetterkonzentration", -1, false, true, false, false, false, -1, true )]
      [Description( "" )]
      public double Trockenwetterkonzentration {
         get {
            return m_Trockenwetterkonzentration;
         }

         set {
            bool notified = false;
            if( value != m_Trockenwetterkonzentration ) {
               SetModified();
               m_Trockenwetterkonzentration = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Trockenwetterkonzentration" );
            if( notified ) {
               NotifyPropertyChanged( "Trockenwetterkonzentration" );
               NotifyPropertyChangedFinished( "Trockenwetterkonzentration" );
            }
         }
      }

      [EvdaniaMetaData( "StoffgroesseDO_FrachtrateZeitschritt", -1, false, false, false, false, false, -1, true )]
      [Description( "" )]
      public double FrachtrateZeitschritt {
         get {
            return m_FrachtrateZeitschritt;
         }

         // Changing the per-step load rate raises notifications but never SetModified, consistent
         // with this value not being persisted.
         set {
            bool notified = false;
            if( value != m_FrachtrateZeitschritt ) {
               m_FrachtrateZeitschritt = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "FrachtrateZeitschritt" );
            if( notified ) {
               NotifyPropertyChanged( "FrachtrateZeitschritt" );
               NotifyPropertyChangedFinished( "FrachtrateZeitschritt" );
            }
         }
      }

      [ResultOutput( "double" )]
      [DBModel( "double" )]
      [Unit( "mg_l", "mg/l", "Milligramm pro Liter" )]
      [EvdaniaMetaData( "StoffgroesseDO_Grundwasserkonzentration", -1, false, false, false, false, false, -1, true )]
      [Description( "" )]
      public double Grundwasserkonzentration {
         get {
            return m_Grundwasserkonzentration;
         }

         set {
            bool notified = false;
            if( value != m_Grundwasserkonzentration ) {
               SetModified();
               m_Grundwasserkonzentration = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Grundwasserkonzentration" );
            if( notified ) {
               NotifyPropertyChanged( "Grundwasserkonzentration" );
               NotifyPropertyChangedFinished( "Grundwasserkonzentration" );
            }
         }
      }

      [ResultOutput( "double" )]
      [DBModel( "double" )]
      [Unit( "1_d", "1/d", "Häufigkeit pro Tag" )]
      [EvdaniaMetaData( "StoffgroesseDO_Abklingfaktor", -1, false, true, false, false, false, -1, true )]
      [Description( "" )]
      public double Abklingfaktor {
         get {
            return m_Abklingfaktor;
         }

         set {
            bool notified = false;
            if( value != m_Abklingfaktor ) {
               SetModified();
               m_Abklingfaktor = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Abklingfaktor" );
            if( notified ) {
               NotifyPropertyChanged( "Abklingfaktor" );
               NotifyPropertyChangedFinished( "Abklingfaktor" );
            }
         }
      }

      [ResultOutput( "double" )]
      [Unit( "kg", "kg", "Kilogramm " )]
      [EvdaniaMetaData( "StoffgroesseDO_Oberflaechenabflussmasse", -1, false, false, false, false, false, -1, true )]
      [Description( "" )]
      public double Oberflaechenabflussmasse {
         get {
            return m_Oberflaechenabflussmasse;
         }

         set {
            bool notified = false;
            if( value != m_Oberflaechenabflussmasse ) {
               SetModified();
               m_Oberflaechenabflussmasse = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Oberflaechenabflussmasse" );
            if( notified ) {
               NotifyPropertyChanged( "Oberflaechenabflussmasse" );
               NotifyPropertyChangedFinished( "Oberflaechenabflussmasse" );
            }
         }
      }

      [ResultOutput( "double" )]
      [Unit( "kg", "kg", "Kilogramm " )]
      [EvdaniaMetaData( "StoffgroesseDO_Anfangsmasse", -1, false, false, false, false, false, -1, true )]
      [Description( "" )]
      public double Anfangsmasse {
         get {
            return m_Anfangsmasse;
         }

         set {
            bool notified = false;
            if( value != m_Anfangsmasse ) {
               SetModified();
               m_Anfangsmasse = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Anfangsmasse" );
            if( notified ) {
               NotifyPropertyChanged( "Anfangsmasse" );
               NotifyPropertyChangedFinished( "Anfangsmasse" );
            }
         }
      }

      [ResultOutput( "double" )]
      [Unit( "kg", "kg", "Kilogramm " )]
      [EvdaniaMetaData( "StoffgroesseDO_Trockenwetterzuflussmasse", -1, false, false, false, false, false, -1, true )]
      [Description( "" )]
      public double Trockenwetterzuflussmasse {
         get {
            return m_Trockenwetterzuflussmasse;
         }

         set {
            bool notified = false;
            if( value != m_Trockenwetterzuflussmasse ) {
               SetModified();
               m_Trockenwetterzuflussmasse = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Trockenwetterzuflussmasse" );
            if( notified ) {
               NotifyPropertyChanged( "Trockenwetterzuflussmasse" );
               NotifyPropertyChangedFinished( "Trockenwetterzuflussmasse" );
            }
         }
      }

      [ResultOutput( "double" )]
      [EvdaniaMetaData( "StoffgroesseDO_Massenfehler", -1, false, false, false, false, false, -1, true )]
      [Description( "" )]
      public double Massenfehler {
         get {
            return m_Massenfehler;
         }

         set {
            bool notified = false;
            if( value != m_Massenfehler ) {
               SetModified();
               m_Massenfehler = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Massenfehler" );
            if( notified ) {
               NotifyPropertyChanged( "Massenfehler" );
               NotifyPropertyChangedFinished( "Massenfehler" );
            }
         }
      }

      [ResultOutput( "double" )]
      [Unit( "kg", "kg", "Kilogramm " )]
      [EvdaniaMetaData( "StoffgroesseDO_Restmasse", -1, false, false, false, false, false, -1, true )]
      [Description( "" )]
      public double Restmasse {
         get {
            return m_Restmasse;
         }

         set {
            bool notified = false;
            if( value != m_Restmasse ) {
               SetModified();
               m_Restmasse = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Restmasse" );
            if( notified ) {
               NotifyPropertyChanged( "Restmasse" );
               NotifyPropertyChangedFinished( "Restmasse" );
            }
         }
      }

      [ResultOutput( "double" )]
      [DBModel( "double" )]
      [Unit( "kg_ha", "kg/ha", "Kilogramm pro Hektar" )]
      [EvdaniaMetaData( "StoffgroesseDO_SchmutzfrachtpotenzialStart", -1, false, true, false, false, false, -1, true )]
      [Description( "" )]
      public double SchmutzfrachtpotenzialStart {
         get {
            return m_SchmutzfrachtpotenzialStart;
         }

         set {
            bool notified = false;
            if( value != m_SchmutzfrachtpotenzialStart ) {
               SetModified();
               m_SchmutzfrachtpotenzialStart = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "SchmutzfrachtpotenzialStart" );
            if( notified ) {
               NotifyPropertyChanged( "SchmutzfrachtpotenzialStart" );
               NotifyPropertyChangedFinished( "SchmutzfrachtpotenzialStart" );
            }
         }
      }

      [ResultOutput( "double" )]
      [DBModel( "double" )]
      [Unit( "kg_ha", "kg/ha", "Kilogramm pro Hektar" )]
      [EvdaniaMetaData( "StoffgroesseDO_SchmutzfrachtpotenzialMax", -1, false, true, false, false, false, -1, true )]
      [Description( "" )]
      public double SchmutzfrachtpotenzialMax {
         get {
            return m_SchmutzfrachtpotenzialMax;
         }

         set {
            bool notified = false;
            if( value != m_SchmutzfrachtpotenzialMax ) {
               SetModified();
               m_SchmutzfrachtpotenzialMax = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "SchmutzfrachtpotenzialMax" );
            if( notified ) {
               NotifyPropertyChanged( "SchmutzfrachtpotenzialMax" );
               NotifyPropertyChangedFinished( "SchmutzfrachtpotenzialMax" );
            }
         }
      }

      [ResultOutput( "double" )]
      [DBModel( "double" )]
      [Unit( "1_d", "1/d", "Häufigkeit pro Tag" )]
      [EvdaniaMetaData( "StoffgroesseDO_Akkumulationsrate", -1, false, true, false, false, false, -1, true )]
      [Description( "" )]
      public double Akkumulationsrate {
         get {
            return m_Akkumulationsrate;
         }

         set {
            bool notified = false;
            if( value != m_Akkumulationsrate ) {
               SetModified();
               m_Akkumulationsrate = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Akkumulationsrate" );
            if( notified ) {
               NotifyPropertyChanged( "Akkumulationsrate" );
               NotifyPropertyChangedFinished( "Akkumulationsrate" );
            }
         }
      }

      [ResultOutput( "double" )]
      [DBModel( "double" )]
      [Unit( "1_mm", "1/mm", "" )]
      [EvdaniaMetaData( "StoffgroesseDO_Abtragsrate", -1, false, true, false, false, false, -1, true )]
      [Description( "" )]
      public double Abtragsrate {
         get {
            return m_Abtragsrate;
         }

         set {
            bool notified = false;
            if( value != m_Abtragsrate ) {
               SetModified();
               m_Abtragsrate = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Abtragsrate" );
            if( notified ) {
               NotifyPropertyChanged( "Abtragsrate" );
               NotifyPropertyChangedFinished( "Abtragsrate" );
            }
         }
      }

      [ResultOutput( "double" )]
      [Unit( "kg", "kg", "Kilogramm " )]
      [EvdaniaMetaData( "StoffgroesseDO_Ueberstaumasse", -1, false, false, false, false, false, -1, false )]
      [Description( "" )]
      public double Ueberstaumasse {
         get {
            return m_Ueberstaumasse;
         }

         // Follows the shared setter pattern. Assigning the same mass again, for example 0.0 onto
         // the initial 0.0, raises nothing.
         set {
            bool notified = false;
            if( value != m_Ueberstaumasse ) {
               SetModified();
               m_Ueberstaumasse = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Ueberstaumasse" );
            if( notified ) {
               NotifyPropertyChanged( "Ueberstaumasse" );
               NotifyPropertyChangedFinished( "Ueberstaumasse" );
            }
         }
      }

      [ResultOutput( "EAbsetzwirkung" )]
      [DBModel( "EAbsetzwirkung" )]
      [EvdaniaMetaData( "StoffgroesseDO_Absetzwirkung", -1, false, true, false, false, false, -1, true )]
      [Description( "" )]
      public EAbsetzwirkung Absetzwirkung {
         get {
            return m_Absetzwirkung;
         }

         // The enum is compared by value. Any change marks the object modified, and CopyFromOld
         // can restore it from m_AbsetzwirkungOld.
         set {
            bool notified = false;
            if( value != m_Absetzwirkung ) {
               SetModified();
               m_Absetzwirkung = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "Absetzwirkung" );
            if( notified ) {
               NotifyPropertyChanged( "Absetzwirkung" );
               NotifyPropertyChangedFinished( "Absetzwirkung" );
            }
         }
      }

      [ResultOutput( "bool" )]
      [EvdaniaMetaData( "StoffgroesseDO_IstMischungsverhaeltnisStoffgroesse", -1, false, true, true, false, false, -1, false )]
      [Description( "" )]
      public bool IstMischungsverhaeltnisStoffgroesse {
         get {
            return m_IstMischungsverhaeltnisStoffgroesse;
         }

         // A bool has only two values, so every real toggle (false to true, or true to false)
         // marks the object modified and notifies.
         set {
            bool notified = false;
            if( value != m_IstMischungsverhaeltnisStoffgroesse ) {
               SetModified();
               m_IstMischungsverhaeltnisStoffgroesse = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "IstMischungsverhaeltnisStoffgroesse" );
            if( notified ) {
               NotifyPropertyChanged( "IstMischungsverhaeltnisStoffgroesse" );
               NotifyPropertyChangedFinished( "IstMischungsverhaeltnisStoffgroesse" );
            }
         }
      }

      [ResultOutput( "double" )]
      [Unit( "kg", "kg", "Kilogramm " )]
      [EvdaniaMetaData( "StoffgroesseDO_FrachtZurueckgehalten", -1, false, true, false, false, false, -1, true )]
      [Description( "" )]
      public double FrachtZurueckgehalten {
         get {
            return m_FrachtZurueckgehalten;
         }

         set {
            bool notified = false;
            if( value != m_FrachtZurueckgehalten ) {
               SetModified();
               m_FrachtZurueckgehalten = value;
               notified = true;
            }

            if( notified )
               NotifyPropertyChangedStarted( "FrachtZurueckgehalten" );
            if( notified ) {
               NotifyPropertyChanged( "FrachtZurueckgehalten" );
               NotifyPropertyChangedFinished( "FrachtZurueckgehalten" );
            }
         }
      }

      /// <summary>
      /// Returning true opts this type into result output. ResultTable below names the table that
      /// output goes to.
      /// </summary>
      protected override bool ResultOutput {
         get {
            return true;
         }
      }
      protected override String ResultTable {
         get {
            return "Stoffgroesse";
         }
      }

      private void ExecuteDbCommandResult( DbCommand command ) {
         command.Parameters["@Gesamtabflussmasse"].Value = Gesamtabflussmasse;
         command.Parameters["@Regenwasserkonzentration"].Value = Regenwasserkonzentration;
         command.Parameters["@Trockenwetterkonzentration"].Value = Trockenwetterkonzentration;
         command.Parameters["@Grundwasserkonzentration"].Value = Grundwasserkonzentration;
         command.Parameters["@Abklingfaktor"].Value = Abklingfaktor;
         command.Parameters["@Oberflaechenabflussmasse"].Value = Oberflaechenabflussmasse;
         command.Parameters["@Anfangsmasse"].Value = Anfangsmasse;
         command.Parameters["@Trockenwetterzuflussmasse"].Value = Trockenwetterzuflussmasse;
         command.Parameters["@Massenfehler"].Value = Massenfehler;
         command.Parameters["@Restmasse"].Value = Restmasse;
         command.Parameters["@SchmutzfrachtpotenzialStart"].Value = SchmutzfrachtpotenzialStart;
         command.Parameters["@SchmutzfrachtpotenzialMax"].Value = SchmutzfrachtpotenzialMax;
         command.Parameters["@Akkumulationsrate"].Value = Akkumulationsrate;
         command.Parameters["@Abtragsrate"].Value = Abtragsrate;
         command.Parameters["@Ueberstaumasse"].Value = Ueberstaumasse;
         // The enum is handed to the parameter as the EAbsetzwirkung value itself, not converted
         // to a number or text here.
         command.Parameters["@Absetzwirkung"].Value = Absetzwirkung;
         command.Parameters["@IstMischungsverhaeltnisStoffgroesse"].Value = IstMischungsverhaeltnisStoffgroesse;
         command.Parameters["@FrachtZurueckgehalten"].Value = FrachtZurueckgehalten;
         command.Parameters["@Name"].Value = Name;
         command.Parameters["@Id"].Value = Id;
         command.Parameters["@Kommentar"].Value = Kommentar;
         // LastModified goes through EvdaniaDateTimeConverter together with the command instead of
         // being assigned directly like the other values.
         command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject( command, LastModified );
         // @Original_Id is optional. When the command has it, it gets the current Id; when it does
         // not, the step is skipped instead of failing on a missing name.
         if( command.Parameters.IndexOf( "@Original_Id" ) >= 0 ) {
            command.Parameters["@Original_Id"].Value = Id;
         }
         // Runs only after every parameter has been assigned. The affected-row count it returns is
         // discarded.
         command.ExecuteNonQuery();
      }

      /// <summary>
      /// Returning true opts this type into model (master-data) output, which ExecuteDbCommandStamm
      /// serves.
      /// </summary>
      protected override bool ModelOutput {
         get {
            return true;
         }
      }
      /// <summary>
      /// Writes the master-data subset: the eight numeric parameters, Absetzwirkung, the three
      /// colour fields, Name, Id, Kommentar and LastModified. None of the result masses are
      /// included.
      /// </summary>
      private void ExecuteDbCommandStamm( DbCommand command ) {
         command.Parameters["@Regenwasserkonzentration"].Value = Regenwasserkonzentration;
         command.Parameters["@Trockenwetterkonzentration"].Value = Trockenwetterkonzentration;
         command.Parameters["@Grundwasserkonzentration"].Value = Grundwasserkonzentration;
         command.Parameters["@Abklingfaktor"].Value = Abklingfaktor;
         command.Parameters["@SchmutzfrachtpotenzialStart"].Value = SchmutzfrachtpotenzialStart;
         command.Parameters["@SchmutzfrachtpotenzialMax"].Value = SchmutzfrachtpotenzialMax;
         command.Parameters["@Akkumulationsrate"].Value = Akkumulationsrate;
         command.Parameters["@Abtragsrate"].Value = Abtragsrate;
         command.Parameters["@Absetzwirkung"].Value = Absetzwirkung;
         // The Color, ColorIndex and ColorLayerName values are stored only by this master-data
         // command, not by the result command.
         command.Parameters["@Color"].Value = Color;
         command.Parameters["@ColorIndex"].Value = ColorIndex;
         command.Parameters["@ColorLayerName"].Value = ColorLayerName;
         command.Parameters["@Name"].Value = Name;
         command.Parameters["@Id"].Value = Id;
         command.Parameters["@Kommentar"].Value = Kommentar;
         command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject( command, LastModified );
         if( command.Parameters.IndexOf( "@Original_Id" ) >= 0 ) {
            command.Parameters["@Original_Id"].Value = Id;
         }
         command.ExecuteNonQuery();
      }

      /// <summary>
      /// Snapshots exactly the fields the master-data command stores, except Id and LastModified.
      /// It writes the backing fields directly, so it raises no notifications and does not mark the
      /// object modified.
      /// </summary>
      protected override void Copy2Old() {
         m_RegenwasserkonzentrationOld = m_Regenwasserkonzentration;
         m_TrockenwetterkonzentrationOld = m_Trockenwetterkonzentration;
         m_GrundwasserkonzentrationOld = m_Grundwasserkonzentration;
         m_AbklingfaktorOld = m_Abklingfaktor;
         m_SchmutzfrachtpotenzialStartOld = m_SchmutzfrachtpotenzialStart;
         m_SchmutzfrachtpotenzialMaxOld = m_SchmutzfrachtpotenzialMax;
         m_AkkumulationsrateOld = m_Akkumulationsrate;
         m_AbtragsrateOld = m_Abtragsrate;
         m_AbsetzwirkungOld = m_Absetzwirkung;
         m_ColorOld = m_Color;
         m_ColorIndexOld = m_ColorIndex;
         m_ColorLayerNameOld = m_ColorLayerName;
         m_NameOld = m_Name;
         m_KommentarOld = m_Kommentar;
      }

      /// <summary>
      /// Restores through the property setters rather than the fields. Every restored value that
      /// differs from the current one therefore calls SetModified and raises its three events;
      /// equal values stay silent.
      /// </summary>
      protected override void CopyFromOld() {
         Regenwasserkonzentration = m_RegenwasserkonzentrationOld;
         Trockenwetterkonzentration = m_TrockenwetterkonzentrationOld;
         Grundwasserkonzentration = m_GrundwasserkonzentrationOld;
         Abklingfaktor = m_AbklingfaktorOld;
         SchmutzfrachtpotenzialStart = m_SchmutzfrachtpotenzialStartOld;
         SchmutzfrachtpotenzialMax = m_SchmutzfrachtpotenzialMaxOld;
         Akkumulationsrate = m_AkkumulationsrateOld;
         Abtragsrate = m_AbtragsrateOld;
         Absetzwirkung = m_AbsetzwirkungOld;
         Color = m_ColorOld;
         ColorIndex = m_ColorIndexOld;
         ColorLayerName = m_ColorLayerNameOld;
         Name = m_NameOld;
         Kommentar = m_KommentarOld;
      }

      /// <summary>
      /// Chooses the writer by the generic type argument. Exactly ResultOutputAttribute selects the
      /// result command, and every other type argument falls through to the master-data command.
      /// </summary>
      protected override void ExecuteDbCommand<DBAttributeTyp>( DbCommand command ) {
         // This is an exact typeof comparison, so a type derived from ResultOutputAttribute would
         // not match and would take the master-data branch.
         if( typeof( DBAttributeTyp ) == typeof( Evdania.Extran.Database.ResultOutputAttribute ) ) {
            ExecuteDbCommandResult( command );
         }
         else {
            ExecuteDbCommandStamm( command );
         }
      }

      /// <summary>
      /// The &amp;= on bool always evaluates its right side, so ruleStoffgroesse runs even when
      /// base.Validate already returned false. The result is true only if both pass.
      /// </summary>
      public override bool Validate() {
         bool bret = base.Validate();

         bret &= ruleStoffgroesse.IsValid( this );

         return bret;
      }

      /// <summary>
      /// Same combination as Validate: the base class check and ruleStoffgroesse are both
      /// evaluated, and their results are ANDed.
      /// </summary>
      public override bool ValidateClass() {
         bool bret = base.ValidateClass();

         bret &= ruleStoffgroesse.IsValid( this );

         return bret;
      }

      /// <summary>
      /// The static rule pairs a CheckUnique check at Warning level with a lambda that validates
      /// Name. The lambda can refer to ruleStoffgroesse because it runs only when IsValid is
      /// called, after the field has been assigned. Its numeric id comes from GetHashCode of the
      /// literal "ruleStoffgroesse".
      /// </summary>
      public static ValidationRule<StoffgroesseDO> ruleStoffgroesse = new ValidationRule<StoffgroesseDO>(
              entity => ruleStoffgroesse.Validate( entity, entity.Name),
              new CheckUnique<StoffgroesseDO>() { Typ = Evdania.Basestructures.Enums.ValidationType.Warning                   }
      , "ruleStoffgroesse".GetHashCode(), "");

      /// <summary>
      /// Copies the shared attributes and any geometry from a StoffgroesseHec into this object. Any
      /// other hec type returns false and changes nothing. Concentrations, rates and result masses
      /// are not carried over.
      /// </summary>
      public override bool SetFromDataObjectHecGenerated( EvdaniaObjektDOHec itwhhec ) {
         StoffgroesseHec hec = itwhhec as StoffgroesseHec;
         if( hec == null ) return false;

         // Attributes
         Name = hec.Name;
         // These assignments go through the property setters, so each changed value behaves as a
         // normal edit, with its change notifications.
         Id = hec.Id;
         Kommentar = hec.Kommentar;
         LastModified = hec.LastModified;
         
         // PunctualGeometry
         IPunctualGeometry pointGeom = this as IPunctualGeometry;
         // Geometry kinds are tried in order: point, then line, then polygon. If this object is a
         // point geometry but the hec is not, nothing is copied and the line and polygon branches
         // are never tried.
         if( pointGeom !=null ) {
            IPunctualGeometryHec hecPointGeom = itwhhec as IPunctualGeometryHec;
            if( hecPointGeom != null ) {
               pointGeom.XKoordinate = hecPointGeom.XKoordinate;
               pointGeom.YKoordinate = hecPointGeom.YKoordinate;
            }
         } else {
            // lineGeometry
            ILineGeometry lineGeom = this as ILineGeometry;
            if( lineGeom != null ) {
               ILineGeometryHec hecLineGeom = hec as ILineGeometryHec;
               if( hecLineGeom != null ) {
                  HECConverterLineGeometry.Set( lineGeom, hecLineGeom );
               }
            } else {
               // polygonGeometry
               IMultiPolygonGeometry polyGeom = this as IMultiPolygonGeometry;
               if( polyGeom != null ) {
                  IMultiPolygonGeometryHec heclPolyGeom = hec as IMultiPolygonGeometryHec;
                  if( heclPolyGeom != null ) {
                     HECConverterMultiPolygonGeometry.Set( polyGeom, heclPolyGeom, false );
                  }
               }
            }
         }
         // Returns true once the hec type matched, whether or not any geometry branch applied.
         return true;
      }

      /// <summary>
      /// Builds a new StoffgroesseHec holding only Name, Id, Kommentar, LastModified and geometry.
      /// The model parameters and results stay out of it.
      /// </summary>
      public override EvdaniaObjektDOHec GetDataObjectHecGenerated() {
         StoffgroesseHec hec = new StoffgroesseHec();
         hec.Name = Name;
         hec.Id = Id;
         hec.Kommentar = Kommentar;
         hec.LastModified = LastModified;

         // generate PointGeometry
         IPunctualGeometry pointGeom = this as IPunctualGeometry;
         IPunctualGeometryHec hecPointGeom = hec as IPunctualGeometryHec;
         // Unlike the reverse direction, the point branch here needs both sides to be point types.
         // If this object is a point but the hec is not, control falls through to the line and
         // polygon checks.
         if( pointGeom != null && hecPointGeom != null ) {
            hecPointGeom.XKoordinate = pointGeom.XKoordinate;
            hecPointGeom.YKoordinate = pointGeom.YKoordinate;
         } else {
            // generate LineGeometry
            ILineGeometry lineGeom = this as ILineGeometry;
            ILineGeometryHec hecLineGeom = hec as ILineGeometryHec;
            if( lineGeom != null && hecLineGeom != null ) {
               HECConverterLineGeometry.Get( lineGeom, hecLineGeom );
            } else {
               // generate PolygonGeometry
               IMultiPolygonGeometry polyGeom = this as IMultiPolygonGeometry;
               // Polygon geometry is used only when neither the point pair nor the line pair
               // matched, so the point-line-polygon order is kept.
               if( polyGeom != null ) {
                  IMultiPolygonGeometryHec heclPolyGeom = hec as IMultiPolygonGeometryHec;
                  if( heclPolyGeom != null ) {
                     HECConverterMultiPolygonGeometry.Get( polyGeom, heclPolyGeom );
                  }
               }
            }
         }
         return hec;
      }

      /// <summary>
      /// Cascades deletion through the six kinds of referencing objects in a fixed order, each one
      /// through evdaniaSystem.Delete, before deleting this object itself.
      /// </summary>
      public override void Delete() {
         // The flag is set before the cascade, so it is already true while each dependent object
         // is being deleted.
         IsBeingDeleted = true;
         // Beziehungen lesen
         var StoffgroesseParameterRef =
                 from ib in ListRefs
                 where ib is StoffgroesseParameterDO
                 select ib;
         // ToList takes a copy before deleting. Deleting through evdaniaSystem may remove entries
         // from ListRefs, and changing a sequence while enumerating the live query would throw.
         var liste3 = StoffgroesseParameterRef.ToList();
         // The where clause filters by type first, so the typed foreach cast cannot fail on the
         // listed items.
         foreach( StoffgroesseParameterDO ent3 in liste3 ) {
            evdaniaSystem.Delete( ent3 );
         }
         // The same query, copy and delete pattern repeats for each referencing kind that follows.
         var StoffEinzelEinleiterRef =
                 from ib in ListRefs
                 where ib is StoffEinzeleinleiterDO
                 select ib;
         // Copied to a list for the same reason as liste3, because the deletes below may change
         // ListRefs.
         var liste4 = StoffEinzelEinleiterRef.ToList();
         foreach( StoffEinzeleinleiterDO ent4 in liste4 ) {
            evdaniaSystem.Delete( ent4 );
         }
         var StoffSiedlungstypRef =
                 from ib in ListRefs
                 where ib is StoffSiedlungstypDO
                 select ib;
         var liste5 = StoffSiedlungstypRef.ToList();
         foreach( StoffSiedlungstypDO ent5 in liste5 ) {
            evdaniaSystem.Delete( ent5 );
         }
         var StoffAussengebietRef =
                 from ib in ListRefs
                 where ib is StoffAussengebietDO
                 select ib;
         var liste6 = StoffAussengebietRef.ToList();
         foreach( StoffAussengebietDO ent6 in liste6 ) {
            evdaniaSystem.Delete( ent6 );
         }
         var _1BauwerkStoffKonzentrationRef =
                 from ib in ListRefs
                 where ib is BauwerkStoffTwKonzentrationDO
                 select ib;
         var liste7 = _1BauwerkStoffKonzentrationRef.ToList();
         foreach( BauwerkStoffTwKonzentrationDO ent7 in liste7 ) {
            evdaniaSystem.Delete( ent7 );
         }
         // Abwasserbehandlung objects that reference this substance are removed as well, not just
         // unlinked.
         var _1BauwerkPumpwerkAbwasserbehandlungRef =
                 from ib in ListRefs
                 where ib is AbwasserbehandlungDO
                 select ib;
         var liste8 = _1BauwerkPumpwerkAbwasserbehandlungRef.ToList();
         foreach( AbwasserbehandlungDO ent8 in liste8 ) {
            evdaniaSystem.Delete( ent8 );
         }
         // Runs last, so this object is removed only after every dependent kind above has gone
         // through evdaniaSystem.Delete.
         base.Delete();
      }

      /// <summary>
      /// Restores this object first through base.UnDelete, then restores only deleted
      /// StoffgroesseParameterDO items. The other five kinds removed by Delete are not brought back
      /// here.
      /// </summary>
      public override void UnDelete() {
         base.UnDelete();

         // Matching is by the Stoffgroesse text equal to this Name, not by reference, using
         // case-sensitive string equality: a Name of "A1" matches "A1" but not "a1". The matches
         // are collected into a new list first, so the loop does not enumerate DeletedEntites
         // while items are being restored.
         var referenzen =
             new List<IBusinessEntity>( from ib in evdaniaSystem.DeletedEntites where ib is StoffgroesseParameterDO && (ib as StoffgroesseParameterDO).Stoffgroesse == this.Name select ib );
         foreach( var item in referenzen ) {
            evdaniaSystem.UnDelete( item );
         }

      }

      #region Constructor
      /// <summary>
      /// Fields start at their type defaults: numbers 0, the bool false, the enum its zero value.
      /// Only m_FrachtrateZeitschritt and m_Ueberstaumasse are set explicitly, both to 0.0.
      /// </summary>
      public StoffgroesseDO() {
      }
      #endregion

      /// <summary>
      /// Die Ergebnisdatenbank, in der die Ergebnisse des letzten Rechenlaufs zu diesem Stoff stehen.
      /// </summary>
      public DirectDatabase ErgebnisDatenbank { get; private set; }

      /// <summary>
      /// Nach dem Rechenlauf: die Ergebnisse des Stoffs werden aus der Ergebnisdatenbank gelesen.
      /// </summary>
      public void ConnectDTOToResultDB(DirectDatabase ergebnisDatenbank) {
         // Only stores the reference, nothing is read at this point, and passing null clears it.
         // Because the property setter is private, this method is the only way to set it from
         // outside the class.
         ErgebnisDatenbank = ergebnisDatenbank;
      }
   }
}
