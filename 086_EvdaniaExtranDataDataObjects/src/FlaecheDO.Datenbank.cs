/*
 * Partial class for a surface data object: it holds the surface's values, keeps name fields and
 * their object references in step, and writes the values into database commands. Setters check for
 * a real change, mark the object modified, raise started, changed and finished notifications
 * around the update and re-run validation rules. Name setters resolve the reference from the name,
 * and reference setters write the name back. ExecuteDbCommand picks one of two parameter fillers
 * by attribute type, Copy2Old and CopyFromOld save and restore values, and Validate and
 * CheckReferences run rules over the whole object.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using NetTopologySuite.Geometries;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Gis.Interfaces;
using Evdania.Gis.Base;
using Evdania.Basestructures;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// <para> Objektklasse der Flächen (ist auch Basis für HE S2._ und X2._ Flächen). </para>
    /// <para> Kategorie der Flächen kann in Belastungskategorie Angegeben werden.</para>
    /// </summary>
    public partial class FlaecheDO : ModellObjektDO, IFlaeche, IStaticFilterInMehrfachzuweisung
    {

        /// <summary>
        /// Free text of up to 255 characters; the attributes give the same length to the database
        /// model, the result output and the metadata.
        /// </summary>
        [DBModel(255)]
        [ResultOutput(255)]
        [EvdaniaMetaData(MaxLength=255)]
        [Description("")]
        public string Zusatztext2
        {
            get { return m_Zusatztext2; }
            set
            {
                // bChanged stays false when the new value equals the stored one, so an unchanged
                // assignment raises no notifications and does not mark the object modified.
                Boolean bChanged = false;
                if (value != m_Zusatztext2)
                {
                    // SetModified is called before the backing field is written.
                    SetModified();
                    m_Zusatztext2 = value;
                    bChanged = true;

                }
                // The started notification comes before the rule check and the changed and
                // finished pair comes after it, so listeners see the whole update bracketed.
                if (bChanged)
                    NotifyPropertyChangedStarted("Zusatztext2");

                // The rule runs on every assignment, changed or not, and its result is discarded
                // here; Validate evaluates it again and collects the outcome.
                ruleFlaecheZusatztext2.IsValid(this);


                if (bChanged)
                {
                    NotifyPropertyChanged("Zusatztext2");
                    NotifyPropertyChangedFinished("Zusatztext2");
                }
            }
        }

        /// <summary>
        /// Enum-valued category; unlike Zusatztext2, the setter runs no rule and only marks the
        /// object modified and notifies.
        /// </summary>
        [DBModel("EBelastungskategorie")]
        [EvdaniaMetaData(ReportAndExportVisible=true,ReportVisible=true)]
        [Description("Flächenspezifizierung nach A102, Anhang A Tab. A.1")]
        public EBelastungskategorie Belastungskategorie
        {
            get { return m_Belastungskategorie; }
            set
            {
                Boolean bChanged = false;
                if (value != m_Belastungskategorie)
                {
                    SetModified();
                    m_Belastungskategorie = value;
                    bChanged = true;

                }

                if (bChanged)
                    NotifyPropertyChangedStarted("Belastungskategorie");

                if (bChanged)
                {
                    NotifyPropertyChanged("Belastungskategorie");
                    NotifyPropertyChangedFinished("Belastungskategorie");
                }
            }
        }

        /// <summary>
        /// Same pattern as Belastungskategorie: a change check, SetModified, then the started,
        /// changed and finished notifications, with no rule check.
        /// </summary>
        [DBModel("EFlaechengruppe")]
        [EvdaniaMetaData(ReportAndExportVisible=true,ReportVisible=true)]
        [Description("Flächenspezifizierung nach A102, Anhang A Tab. A.1")]
        public EFlaechengruppe Flaechengruppe
        {
            get { return m_Flaechengruppe; }
            set
            {
                Boolean bChanged = false;
                if (value != m_Flaechengruppe)
                {
                    SetModified();
                    m_Flaechengruppe = value;
                    bChanged = true;

                }

                if (bChanged)
                    NotifyPropertyChangedStarted("Flaechengruppe");

                if (bChanged)
                {
                    NotifyPropertyChanged("Flaechengruppe");
                    NotifyPropertyChangedFinished("Flaechengruppe");
                }
            }
        }

        /// <summary>
        /// Name of another surface; this name and EinzelflaecheRef are two views of one link, and
        /// each setter updates the other.
        /// </summary>
        [DBModel(30)]
        [ResultOutput(30)]
        [EvdaniaMetaData(ReportVisible = true, TrimEnd = true)]
        [Description("Fläche in die entwässert wird")]
        public string Einzelflaeche
        {
            get { return m_Einzelflaeche; }
            set
            {
				var isChanged = false;
                // When the system's TrimEnd setting is on, trailing whitespace is removed before
                // the comparison, so assigning "F1  " over a stored "F1" counts as no change. A
                // null value or a missing evdaniaSystem skips trimming.
                if (evdaniaSystem!=null && evdaniaSystem.TrimEnd && value!=null)
                    value = value.TrimEnd();

                if (value != m_Einzelflaeche)
                {
                    SetModified();
                    m_Einzelflaeche = value;
                    isChanged = true;

                }

                if (isChanged)
                    NotifyPropertyChangedStarted("Einzelflaeche");

                // The reference is resolved again from the stored name on every assignment, even
                // when the name did not change.
                SetReferenceName<FlaecheDO>(ref m_EinzelflaecheRef, m_Einzelflaeche);
                // Both the name rule and the reference rule run, because this setter can change
                // both fields.
                ruleFlaecheEinzelflaeche.IsValid(this);
                ruleFlaecheEinzelflaecheRef.IsValid(this);


                if (isChanged)
                {
                    NotifyPropertyChanged("Einzelflaeche");
                    // Listeners of EinzelflaecheRef are also notified, since SetReferenceName may
                    // have replaced the reference. This happens only when the name itself changed.
                    NotifyPropertyChanged("EinzelflaecheRef");
                    NotifyPropertyChangedFinished("Einzelflaeche");
                }
            }
        }

        /// <summary>
        /// Object counterpart of Einzelflaeche, stored as a nullable integer id.
        /// </summary>
        [DBModel("int?")]
        [ResultOutput("int?")]
        [Description("Referenz")]
        public FlaecheDO EinzelflaecheRef
        {
            get { return m_EinzelflaecheRef; }
            set
            {
				// Whether anything changed is decided before SetReference runs, by comparing the
				// value with the current reference field.
				var isChanged = value != m_EinzelflaecheRef;
                if(isChanged)
                    NotifyPropertyChangedStarted("EinzelflaecheRef");
                
				// The old name is saved so that, after SetReference has updated both fields
				// through their refs, a changed name can be announced as well.
				var oldValue = m_Einzelflaeche;

                // Both fields are passed by ref, so SetReference can rewrite the name from the
                // assigned object as well as store the reference.
                SetReference<FlaecheDO>(ref m_EinzelflaecheRef, ref m_Einzelflaeche, value);
                
                ruleFlaecheEinzelflaecheRef.IsValid(this);


                if (isChanged)
                {
                    // Here SetModified runs after the update, unlike the name setters, where it
                    // comes before the write.
                    SetModified();
                    NotifyPropertyChanged("EinzelflaecheRef");
                    NotifyPropertyChangedFinished("EinzelflaecheRef");
                    // The name notification is raised only when SetReference actually changed the
                    // name. Assigning a different object that has the same name raises none for
                    // Einzelflaeche.
                    if (oldValue != m_Einzelflaeche)
                        NotifyPropertyChanged("Einzelflaeche");
                }
            }
        }



        /// <summary>
        /// Name of a 2D flow obstacle, paired with Abfluss_2D_an_GebaeudeRef like Einzelflaeche.
        /// Unlike that pair, only the reference rule runs; there is no rule for the name itself.
        /// </summary>
        [DBModel(30)]
        [ResultOutput(30)]
        [Description("Abfluss um 2D-Abflusshindernis")]
        [EvdaniaMetaData(No=true)]
        public string Abfluss_2D_an_Gebaeude
        {
            get { return m_Abfluss_2D_an_Gebaeude; }
            set
            {
				var isChanged = false;
                // Trimming depends only on the system setting, so it happens here too, even though
                // the attributes carry no TrimEnd flag.
                if (evdaniaSystem!=null && evdaniaSystem.TrimEnd && value!=null)
                    value = value.TrimEnd();

                if (value != m_Abfluss_2D_an_Gebaeude)
                {
                    SetModified();
                    m_Abfluss_2D_an_Gebaeude = value;
                    isChanged = true;

                }

                if (isChanged)
                    NotifyPropertyChangedStarted("Abfluss_2D_an_Gebaeude");

                // The type argument sets which object type the name is resolved against.
                SetReferenceName<Abflusshindernis2DDO>(ref m_Abfluss_2D_an_GebaeudeRef, m_Abfluss_2D_an_Gebaeude);
                ruleFlaecheAbfluss_2D_an_GebaeudeRef.IsValid(this);


                if (isChanged)
                {
                    NotifyPropertyChanged("Abfluss_2D_an_Gebaeude");
                    NotifyPropertyChanged("Abfluss_2D_an_GebaeudeRef");
                    NotifyPropertyChangedFinished("Abfluss_2D_an_Gebaeude");
                }
            }
        }

        /// <summary>
        /// Object counterpart of Abfluss_2D_an_Gebaeude, stored as a nullable integer id.
        /// </summary>
        [DBModel("int?")]
        [ResultOutput("int?")]
        [Description("Referenz")]
        public Abflusshindernis2DDO Abfluss_2D_an_GebaeudeRef
        {
            get { return m_Abfluss_2D_an_GebaeudeRef; }
            set
            {
				var isChanged = value != m_Abfluss_2D_an_GebaeudeRef;
                if(isChanged)
                    NotifyPropertyChangedStarted("Abfluss_2D_an_GebaeudeRef");
                
				var oldValue = m_Abfluss_2D_an_Gebaeude;

                // SetReference may write the assigned object's name into m_Abfluss_2D_an_Gebaeude;
                // only the reference rule is checked afterwards.
                SetReference<Abflusshindernis2DDO>(ref m_Abfluss_2D_an_GebaeudeRef, ref m_Abfluss_2D_an_Gebaeude, value);
                
                ruleFlaecheAbfluss_2D_an_GebaeudeRef.IsValid(this);


                if (isChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("Abfluss_2D_an_GebaeudeRef");
                    NotifyPropertyChangedFinished("Abfluss_2D_an_GebaeudeRef");
                    // Raised only when the name text really changed during SetReference.
                    if (oldValue != m_Abfluss_2D_an_Gebaeude)
                        NotifyPropertyChanged("Abfluss_2D_an_Gebaeude");
                }
            }
        }


        /// <summary>
        /// Soil class name, trimmed and paired with Bodenklasse2DRef. As with Einzelflaeche, both a
        /// name rule and a reference rule run.
        /// </summary>
        [DBModel(30)]
        [ResultOutput(30)]
        [Description("2D-Bodenklasse")]
        [EvdaniaMetaData(ReportVisible=true, TrimEnd = true)]
        public string Bodenklasse2D
        {
            get { return m_Bodenklasse2D; }
            set
            {
				var isChanged = false;
                if (evdaniaSystem!=null && evdaniaSystem.TrimEnd && value!=null)
                    value = value.TrimEnd();

                if (value != m_Bodenklasse2D)
                {
                    SetModified();
                    m_Bodenklasse2D = value;
                    isChanged = true;

                }

                if (isChanged)
                    NotifyPropertyChangedStarted("Bodenklasse2D");

                // Resolution runs on every assignment and uses the trimmed name, so trailing
                // blanks cannot stop a match.
                SetReferenceName<Bodenklasse2DDO>(ref m_Bodenklasse2DRef, m_Bodenklasse2D);
                ruleFlaecheBodenklasse2D.IsValid(this);
                ruleFlaecheBodenklasse2DRef.IsValid(this);


                if (isChanged)
                {
                    NotifyPropertyChanged("Bodenklasse2D");
                    NotifyPropertyChanged("Bodenklasse2DRef");
                    NotifyPropertyChangedFinished("Bodenklasse2D");
                }
            }
        }

        /// <summary>
        /// Object counterpart of Bodenklasse2D, stored as a nullable integer id.
        /// </summary>
        [DBModel("int?")]
        [ResultOutput("int?")]
        [Description("Referenz")]
        public Bodenklasse2DDO Bodenklasse2DRef
        {
            get { return m_Bodenklasse2DRef; }
            set
            {
				var isChanged = value != m_Bodenklasse2DRef;
                if(isChanged)
                    NotifyPropertyChangedStarted("Bodenklasse2DRef");
                
				var oldValue = m_Bodenklasse2D;

                // Updates the reference and, through the second ref argument, the name field in
                // one call.
                SetReference<Bodenklasse2DDO>(ref m_Bodenklasse2DRef, ref m_Bodenklasse2D, value);
                
                ruleFlaecheBodenklasse2DRef.IsValid(this);


                if (isChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("Bodenklasse2DRef");
                    NotifyPropertyChangedFinished("Bodenklasse2DRef");
                    // Notifies listeners of the name only when its text differs from the value
                    // saved before SetReference.
                    if (oldValue != m_Bodenklasse2D)
                        NotifyPropertyChanged("Bodenklasse2D");
                }
            }
        }

        /// <summary>
        /// These overrides return constants: result output is enabled, and result rows go to the
        /// table named "Flaeche".
        /// </summary>
        protected override bool ResultOutput { get { return true; } }
        protected override string ResultTable { get { return "Flaeche"; } }
        private void ExecuteDbCommandResult(DbCommand command)
        {
			// Every parameter is addressed by name, so the command must already define each of
			// them; only @Original_Id is looked up first.
			command.Parameters["@Groesse"].Value = Groesse;
			command.Parameters["@Regenschreiber"].Value = Regenschreiber;
			// A missing reference is written as DBNull.Value, giving NULL in the id column, while
			// the name parameter above still carries the stored name text. For example, a
			// Regenschreiber name with no resolved object stores the name and a NULL id.
			if (RegenschreiberRef != null)
			{
                command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef.Id;
			}
			else
			{
                command.Parameters["@RegenschreiberRef"].Value = DBNull.Value;
			}
			command.Parameters["@Haltung"].Value = Haltung;
			if (HaltungRef != null)
			{
                command.Parameters["@HaltungRef"].Value = HaltungRef.Id;
			}
			else
			{
                command.Parameters["@HaltungRef"].Value = DBNull.Value;
			}
			command.Parameters["@AnzahlSpeicher"].Value = AnzahlSpeicher;
			command.Parameters["@Speicherkonstante"].Value = Speicherkonstante;
			command.Parameters["@Schwerpunktlaufzeit"].Value = Schwerpunktlaufzeit;
			command.Parameters["@LaengsteFliesszeitKanal"].Value = LaengsteFliesszeitKanal;
			command.Parameters["@FliesszeitOberflaeche"].Value = FliesszeitOberflaeche;
			command.Parameters["@BerechnungSpeicherkonstante"].Value = BerechnungSpeicherkonstante;
			command.Parameters["@Typ"].Value = Typ;
			command.Parameters["@Parametersatz"].Value = Parametersatz;
			if (ParametersatzRef != null)
			{
                command.Parameters["@ParametersatzRef"].Value = ParametersatzRef.Id;
			}
			else
			{
                command.Parameters["@ParametersatzRef"].Value = DBNull.Value;
			}
			command.Parameters["@Abfluss"].Value = Abfluss;
			command.Parameters["@Neigungsklasse"].Value = Neigungsklasse;
			command.Parameters["@IstPolygonalflaeche"].Value = IstPolygonalflaeche;
			command.Parameters["@ZuordnUnabhEZG"].Value = ZuordnUnabhEZG;
			command.Parameters["@ZuordnungGesperrt"].Value = ZuordnungGesperrt;
			command.Parameters["@IstInModusAbflussbildung2D"].Value = IstInModusAbflussbildung2D;
			command.Parameters["@Regenwasserbehandlung"].Value = Regenwasserbehandlung;
			if (RegenwasserbehandlungRef != null)
			{
                command.Parameters["@RegenwasserbehandlungRef"].Value = RegenwasserbehandlungRef.Id;
			}
			else
			{
                command.Parameters["@RegenwasserbehandlungRef"].Value = DBNull.Value;
			}
			command.Parameters["@Flaechentyp"].Value = Flaechentyp;
			// The geometry is passed as a binary blob produced by BLOBConverter, not as a geometry
			// object.
			command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
			command.Parameters["@Zusatztext1"].Value = Zusatztext1;
			command.Parameters["@Zusatztext2"].Value = Zusatztext2;
			command.Parameters["@Einzelflaeche"].Value = Einzelflaeche;
			if (EinzelflaecheRef != null)
			{
                command.Parameters["@EinzelflaecheRef"].Value = EinzelflaecheRef.Id;
			}
			else
			{
                command.Parameters["@EinzelflaecheRef"].Value = DBNull.Value;
			}
			command.Parameters["@Abfluss_2D_an_Gebaeude"].Value = Abfluss_2D_an_Gebaeude;
			if (Abfluss_2D_an_GebaeudeRef != null)
			{
                command.Parameters["@Abfluss_2D_an_GebaeudeRef"].Value = Abfluss_2D_an_GebaeudeRef.Id;
			}
			else
			{
                command.Parameters["@Abfluss_2D_an_GebaeudeRef"].Value = DBNull.Value;
			}
			command.Parameters["@Bodenklasse2D"].Value = Bodenklasse2D;
			if (Bodenklasse2DRef != null)
			{
                command.Parameters["@Bodenklasse2DRef"].Value = Bodenklasse2DRef.Id;
			}
			else
			{
                command.Parameters["@Bodenklasse2DRef"].Value = DBNull.Value;
			}
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			// LastModified goes through a converter that receives the command as well as the
			// value.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// @Original_Id is optional. When a command defines it, it gets the same Id as @Id, so
			// one filler serves commands with and without it.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
				command.Parameters["@Original_Id"].Value = Id;

			// Runs synchronously on whatever connection and transaction the caller attached to the
			// command.
			command.ExecuteNonQuery();
        }

        /// <summary>
        /// Model output is enabled unconditionally as well.
        /// </summary>
        protected override bool ModelOutput { get { return true; } }
        private void ExecuteDbCommandStamm(DbCommand command)
        {
			command.Parameters["@Groesse"].Value = Groesse;
			command.Parameters["@Regenschreiber"].Value = Regenschreiber;
			if (RegenschreiberRef != null)
			{
                command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef.Id;
			}
			else
			{
                command.Parameters["@RegenschreiberRef"].Value = DBNull.Value;
			}
			command.Parameters["@Haltung"].Value = Haltung;
			if (HaltungRef != null)
			{
                command.Parameters["@HaltungRef"].Value = HaltungRef.Id;
			}
			else
			{
                command.Parameters["@HaltungRef"].Value = DBNull.Value;
			}
			command.Parameters["@AnzahlSpeicher"].Value = AnzahlSpeicher;
			command.Parameters["@Speicherkonstante"].Value = Speicherkonstante;
			command.Parameters["@Schwerpunktlaufzeit"].Value = Schwerpunktlaufzeit;
			command.Parameters["@LaengsteFliesszeitKanal"].Value = LaengsteFliesszeitKanal;
			command.Parameters["@FliesszeitOberflaeche"].Value = FliesszeitOberflaeche;
			command.Parameters["@BerechnungSpeicherkonstante"].Value = BerechnungSpeicherkonstante;
			command.Parameters["@Typ"].Value = Typ;
			command.Parameters["@Parametersatz"].Value = Parametersatz;
			if (ParametersatzRef != null)
			{
                command.Parameters["@ParametersatzRef"].Value = ParametersatzRef.Id;
			}
			else
			{
                command.Parameters["@ParametersatzRef"].Value = DBNull.Value;
			}
			command.Parameters["@Neigungsklasse"].Value = Neigungsklasse;
			// The centroid and bounding-box values are written as stored properties; this method
			// does not compute them from the geometry.
			command.Parameters["@GeomSchwerpunktXKoordinate"].Value = GeomSchwerpunktXKoordinate;
			command.Parameters["@GeomSchwerpunktYKoordinate"].Value = GeomSchwerpunktYKoordinate;
			command.Parameters["@BBMinXKoordinate"].Value = BBMinXKoordinate;
			command.Parameters["@BBMaxYKoordinate"].Value = BBMaxYKoordinate;
			command.Parameters["@BBMinYKoordinate"].Value = BBMinYKoordinate;
			command.Parameters["@BBMaxXKoordinate"].Value = BBMaxXKoordinate;
			command.Parameters["@IstPolygonalflaeche"].Value = IstPolygonalflaeche;
			command.Parameters["@ZuordnUnabhEZG"].Value = ZuordnUnabhEZG;
			command.Parameters["@ZuordnungGesperrt"].Value = ZuordnungGesperrt;
			command.Parameters["@Regenwasserbehandlung"].Value = Regenwasserbehandlung;
			if (RegenwasserbehandlungRef != null)
			{
                command.Parameters["@RegenwasserbehandlungRef"].Value = RegenwasserbehandlungRef.Id;
			}
			else
			{
                command.Parameters["@RegenwasserbehandlungRef"].Value = DBNull.Value;
			}
			command.Parameters["@GeomChanged"].Value = GeomChanged;
			command.Parameters["@Flaechentyp"].Value = Flaechentyp;
			command.Parameters["@Flaeche2D"].Value = Flaeche2D;
			command.Parameters["@Geometry"].Value = BLOBConverter.ToBLOB(Geometry);
			command.Parameters["@Flurstueck"].Value = Flurstueck;
			if (FlurstueckRef != null)
			{
                command.Parameters["@FlurstueckRef"].Value = FlurstueckRef.Id;
			}
			else
			{
                command.Parameters["@FlurstueckRef"].Value = DBNull.Value;
			}
			command.Parameters["@Zusatztext1"].Value = Zusatztext1;
			command.Parameters["@Zusatztext2"].Value = Zusatztext2;
			// The enum values are assigned to the parameters directly.
			command.Parameters["@Belastungskategorie"].Value = Belastungskategorie;
			command.Parameters["@Flaechengruppe"].Value = Flaechengruppe;
			command.Parameters["@Einzelflaeche"].Value = Einzelflaeche;
			if (EinzelflaecheRef != null)
			{
                command.Parameters["@EinzelflaecheRef"].Value = EinzelflaecheRef.Id;
			}
			else
			{
                command.Parameters["@EinzelflaecheRef"].Value = DBNull.Value;
			}
			command.Parameters["@Abfluss_2D_an_Gebaeude"].Value = Abfluss_2D_an_Gebaeude;
			if (Abfluss_2D_an_GebaeudeRef != null)
			{
                command.Parameters["@Abfluss_2D_an_GebaeudeRef"].Value = Abfluss_2D_an_GebaeudeRef.Id;
			}
			else
			{
                command.Parameters["@Abfluss_2D_an_GebaeudeRef"].Value = DBNull.Value;
			}
			command.Parameters["@Bodenklasse2D"].Value = Bodenklasse2D;
			if (Bodenklasse2DRef != null)
			{
                command.Parameters["@Bodenklasse2DRef"].Value = Bodenklasse2DRef.Id;
			}
			else
			{
                command.Parameters["@Bodenklasse2DRef"].Value = DBNull.Value;
			}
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
        /// Copies the backing fields into the ...Old fields directly, so no setter runs, nothing is
        /// notified and the modified flag is untouched. The reference fields are not saved, only
        /// their names; the setters resolve them again on restore.
        /// </summary>
        protected override void Copy2Old()
        {
            m_GroesseOld = m_Groesse;
            m_RegenschreiberOld = m_Regenschreiber;
            m_HaltungOld = m_Haltung;
            m_AnzahlSpeicherOld = m_AnzahlSpeicher;
            m_SpeicherkonstanteOld = m_Speicherkonstante;
            m_SchwerpunktlaufzeitOld = m_Schwerpunktlaufzeit;
            m_LaengsteFliesszeitKanalOld = m_LaengsteFliesszeitKanal;
            m_FliesszeitOberflaecheOld = m_FliesszeitOberflaeche;
            m_BerechnungSpeicherkonstanteOld = m_BerechnungSpeicherkonstante;
            m_TypOld = m_Typ;
            m_ParametersatzOld = m_Parametersatz;
            m_NeigungsklasseOld = m_Neigungsklasse;
            m_GeomSchwerpunktXKoordinateOld = m_GeomSchwerpunktXKoordinate;
            m_GeomSchwerpunktYKoordinateOld = m_GeomSchwerpunktYKoordinate;
            m_BBMinXKoordinateOld = m_BBMinXKoordinate;
            m_BBMaxYKoordinateOld = m_BBMaxYKoordinate;
            m_BBMinYKoordinateOld = m_BBMinYKoordinate;
            m_BBMaxXKoordinateOld = m_BBMaxXKoordinate;
            m_IstPolygonalflaecheOld = m_IstPolygonalflaeche;
            m_ZuordnUnabhEZGOld = m_ZuordnUnabhEZG;
            m_ZuordnungGesperrtOld = m_ZuordnungGesperrt;
            m_RegenwasserbehandlungOld = m_Regenwasserbehandlung;
            m_GeomChangedOld = m_GeomChanged;
            m_FlaechentypOld = m_Flaechentyp;
            m_Flaeche2DOld = m_Flaeche2D;
            m_GeometryOld = m_Geometry;
            m_FlurstueckOld = m_Flurstueck;
            m_Zusatztext1Old = m_Zusatztext1;
            m_Zusatztext2Old = m_Zusatztext2;
            m_BelastungskategorieOld = m_Belastungskategorie;
            m_FlaechengruppeOld = m_Flaechengruppe;
            m_EinzelflaecheOld = m_Einzelflaeche;
            m_Abfluss_2D_an_GebaeudeOld = m_Abfluss_2D_an_Gebaeude;
            m_Bodenklasse2DOld = m_Bodenklasse2D;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            sq = sp;
        }

        /// <summary>
        /// Restores values through the public setters, unlike Copy2Old. Each restored value that
        /// differs raises notifications and calls SetModified, and each name field resolves its
        /// reference again and runs its rules. For example, assigning Einzelflaeche here links
        /// EinzelflaecheRef again from the saved name.
        /// </summary>
        protected override void CopyFromOld()
        {
            Groesse = m_GroesseOld;
            Regenschreiber = m_RegenschreiberOld;
            Haltung = m_HaltungOld;
            AnzahlSpeicher = m_AnzahlSpeicherOld;
            Speicherkonstante = m_SpeicherkonstanteOld;
            Schwerpunktlaufzeit = m_SchwerpunktlaufzeitOld;
            LaengsteFliesszeitKanal = m_LaengsteFliesszeitKanalOld;
            FliesszeitOberflaeche = m_FliesszeitOberflaecheOld;
            BerechnungSpeicherkonstante = m_BerechnungSpeicherkonstanteOld;
            Typ = m_TypOld;
            Parametersatz = m_ParametersatzOld;
            Neigungsklasse = m_NeigungsklasseOld;
            GeomSchwerpunktXKoordinate = m_GeomSchwerpunktXKoordinateOld;
            GeomSchwerpunktYKoordinate = m_GeomSchwerpunktYKoordinateOld;
            BBMinXKoordinate = m_BBMinXKoordinateOld;
            BBMaxYKoordinate = m_BBMaxYKoordinateOld;
            BBMinYKoordinate = m_BBMinYKoordinateOld;
            BBMaxXKoordinate = m_BBMaxXKoordinateOld;
            IstPolygonalflaeche = m_IstPolygonalflaecheOld;
            ZuordnUnabhEZG = m_ZuordnUnabhEZGOld;
            ZuordnungGesperrt = m_ZuordnungGesperrtOld;
            Regenwasserbehandlung = m_RegenwasserbehandlungOld;
            GeomChanged = m_GeomChangedOld;
            Flaechentyp = m_FlaechentypOld;
            Flaeche2D = m_Flaeche2DOld;
            Geometry = m_GeometryOld;
            Flurstueck = m_FlurstueckOld;
            Zusatztext1 = m_Zusatztext1Old;
            Zusatztext2 = m_Zusatztext2Old;
            Belastungskategorie = m_BelastungskategorieOld;
            Flaechengruppe = m_FlaechengruppeOld;
            // Restoring the names is enough for the links, because each name setter calls
            // SetReferenceName on its reference field.
            Einzelflaeche = m_EinzelflaecheOld;
            Abfluss_2D_an_Gebaeude = m_Abfluss_2D_an_GebaeudeOld;
            Bodenklasse2D = m_Bodenklasse2DOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq;
        }

        /// <summary>
        /// Dispatches on the generic attribute type: ResultOutputAttribute selects the result
        /// filler, and any other type falls through to the master-data filler.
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
        /// Checks if all attributes are set.
        /// </summary>
        public override bool Validate()
        {
            // The &= operator on bool does not short-circuit, so every rule below runs even after
            // an earlier one has failed. The result is true only if base validation and all rules
            // pass; for example, if ruleFlaecheHaltung fails and everything else passes, the
            // result is false, yet the later rules have still run.
            bool validated = base.Validate();


            validated &= ruleFlaecheGroesse.IsValid(this);
            validated &= ruleFlaecheRegenschreiber.IsValid(this);
            validated &= ruleFlaecheHaltung.IsValid(this);
            validated &= ruleFlaecheAnzahlSpeicher.IsValid(this);
            validated &= ruleFlaecheSpeicherkonstante.IsValid(this);
            validated &= ruleFlaecheSchwerpunktlaufzeit.IsValid(this);
            validated &= ruleFlaecheLaengsteFliesszeitKanal.IsValid(this);
            validated &= ruleFlaecheFliesszeitOberflaeche.IsValid(this);
            validated &= ruleFlaecheParametersatz.IsValid(this);
            validated &= ruleFlaecheAbfluss.IsValid(this);
            validated &= ruleFlaecheNeigungsklasse.IsValid(this);
            validated &= ruleFlaecheFlaeche2D.IsValid(this);
            validated &= ruleFlaecheZusatztext1.IsValid(this);
            validated &= ruleFlaecheZusatztext2.IsValid(this);
            validated &= ruleFlaecheEinzelflaeche.IsValid(this);
            validated &= ruleFlaecheBodenklasse2D.IsValid(this);
            // ruleFlaeche is the object-level rule, and it is also the only rule that
            // ValidateClass adds.
            validated &= ruleFlaeche.IsValid(this);
            return validated;
        }


        /// <summary>
        /// Checks if all attributes are set.
        /// </summary>
        public override bool ValidateClass()
        {
            // A lighter check: base class validation plus only ruleFlaeche, none of the
            // per-property rules.
            bool validated = base.ValidateClass();
            validated &= ruleFlaeche.IsValid(this);
            return validated;
        }
        /// <summary>
        /// Sets all references to their values..
        /// </summary>
        public override void CheckReferences()
        {
            // Resolves the eight references again from their stored name fields, writing the
            // reference fields directly. No setters run, so there are no notifications and no
            // SetModified calls, and each rule's result is discarded.
            base.CheckReferences();

            SetReferenceName<RegenschreiberDO>(ref m_RegenschreiberRef, m_Regenschreiber);
            ruleFlaecheRegenschreiberRef.IsValid(this);

            // Haltung names resolve against RohrDO objects, and Parametersatz names against
            // AbflussParameterDO objects.
            SetReferenceName<RohrDO>(ref m_HaltungRef, m_Haltung);
            ruleFlaecheHaltungRef.IsValid(this);

            SetReferenceName<AbflussParameterDO>(ref m_ParametersatzRef, m_Parametersatz);
            ruleFlaecheParametersatzRef.IsValid(this);

            SetReferenceName<RegenwasserbehandlungDO>(ref m_RegenwasserbehandlungRef, m_Regenwasserbehandlung);
            ruleFlaecheRegenwasserbehandlungRef.IsValid(this);

            SetReferenceName<FlurstueckDO>(ref m_FlurstueckRef, m_Flurstueck);
            ruleFlaecheFlurstueckRef.IsValid(this);

            // A surface resolves Einzelflaeche against other FlaecheDO objects, the same type as
            // itself.
            SetReferenceName<FlaecheDO>(ref m_EinzelflaecheRef, m_Einzelflaeche);
            ruleFlaecheEinzelflaecheRef.IsValid(this);

            SetReferenceName<Abflusshindernis2DDO>(ref m_Abfluss_2D_an_GebaeudeRef, m_Abfluss_2D_an_Gebaeude);
            ruleFlaecheAbfluss_2D_an_GebaeudeRef.IsValid(this);

            SetReferenceName<Bodenklasse2DDO>(ref m_Bodenklasse2DRef, m_Bodenklasse2D);
            ruleFlaecheBodenklasse2DRef.IsValid(this);



        }

    }


}
