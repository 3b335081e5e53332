using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Linq;

using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran;
using Evdania.Extran.Database;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Fläche, gehört zur Klasse Flächenelement des ISYBAU-Datenmodells.
    /// </summary>
    [Serializable]
    [HEConnect(true)]
    [DescriptionAttribute("")]
    [ResultOutput("Flaeche", true)]
    [DBModel("Flaeche", true)]
    public partial class FlaecheDO : ModellObjektDO,
                             IGipsObjectExt,
                             IFlaeche,
                             IProjectableGeometry,
                             IStaticFilterInMehrfachzuweisung,
                             IImportConstraint,
                             IMultiPolygonGeometry
    {
        #region Felder der Klasse

        protected GipsObjectExt m_GipsObjectExt;

        /// <summary>
        /// Flächengröße
        /// </summary>
        protected double m_Groesse;
        /// <summary>
        /// Flächengröße
        /// </summary>
        protected double m_GroesseOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Groesse
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheGroesse;

        /// <summary>
        /// Regenschreiber
        /// </summary>
        protected string m_Regenschreiber;
        /// <summary>
        /// Regenschreiber, alter Wert
        /// </summary>
        protected string m_RegenschreiberOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Regenschreiber
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheRegenschreiber;
        /// <summary>
        /// Referenz auf Regenschreiber
        /// </summary>
        private RegenschreiberDO m_RegenschreiberRef;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes RegenschreiberRef
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheRegenschreiberRef;

        /// <summary>
        /// Name der Haltung, der die Fläche zugeordnet ist
        /// </summary>
        protected string m_Haltung;
        /// <summary>
        /// Name der Haltung, der die Fläche zugeordnet ist, alter Wert
        /// </summary>
        protected string m_HaltungOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Haltung
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheHaltung;
        /// <summary>
        /// Referenz auf Haltung
        /// </summary>
        private RohrDO m_HaltungRef;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes HaltungRef
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheHaltungRef;

        /// <summary>
        /// Anzahl der Speicher, alter Wert
        /// </summary>
        protected int m_AnzahlSpeicherOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes AnzahlSpeicher
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheAnzahlSpeicher;

        /// <summary>
        /// Speicherkonstante
        /// </summary>
        protected double m_Speicherkonstante;
        /// <summary>
        /// Speicherkonstante, alter Wert
        /// </summary>
        protected double m_SpeicherkonstanteOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Speicherkonstante
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheSpeicherkonstante;

        /// <summary>
        /// Schwerpunktlaufzeit
        /// </summary>
        protected double m_Schwerpunktlaufzeit;
        /// <summary>
        /// Schwerpunktlaufzeit, alter Wert
        /// </summary>
        protected double m_SchwerpunktlaufzeitOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Schwerpunktlaufzeit
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheSchwerpunktlaufzeit;

        /// <summary>
        /// Längste Fließzeit im Kanal, alter Wert
        /// </summary>
        protected double? m_LaengsteFliesszeitKanalOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes LaengsteFliesszeitKanal
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheLaengsteFliesszeitKanal;

        /// <summary>
        /// Fließzeit auf der Oberfläche, alter Wert
        /// </summary>
        protected double? m_FliesszeitOberflaecheOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes FliesszeitOberflaeche
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheFliesszeitOberflaeche;

        /// <summary>
        /// Berechnungsart SK
        /// </summary>
        protected EBerechnungSpeicherkonstante m_BerechnungSpeicherkonstante;
        /// <summary>
        /// Berechnungsart SK, alter Wert
        /// </summary>
        protected EBerechnungSpeicherkonstante m_BerechnungSpeicherkonstanteOld;

        /// <summary>
        /// Typ
        /// </summary>
        protected ETypFlaechenArt2 m_TypOld;

        /// <summary>
        /// Verweis auf Abflussparametersatz, über den die Flächeneigenschaften und die Regenwasserbehandlungsart gesetzt werden.
        /// </summary>
        protected string m_Parametersatz;
        /// <summary>
        /// Verweis auf Abflussparametersatz, über den die Flächeneigenschaften und die Regenwasserbehandlungsart gesetzt werden., alter Wert
        /// </summary>
        protected string m_ParametersatzOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Parametersatz
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheParametersatz;
        /// <summary>
        /// Referenz auf Parametersatz
        /// </summary>
        private AbflussParameterDO m_ParametersatzRef;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes ParametersatzRef
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheParametersatzRef;

        /// <summary>
        /// Abflussbeiwert
        /// </summary>
        protected double m_Abfluss;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Abfluss
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheAbfluss;

        /// <summary>
        /// Neigungsklasse
        /// </summary>
        protected ENeigungsklasse m_Neigungsklasse;
        /// <summary>
        /// Neigungsklasse, alter Wert
        /// </summary>
        protected ENeigungsklasse m_NeigungsklasseOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Neigungsklasse
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheNeigungsklasse;

        /// <summary>
        /// x-Koordinate des geometrischen Schwerpunktes
        /// </summary>
        protected double? m_GeomSchwerpunktXKoordinate;
        /// <summary>
        /// x-Koordinate des geometrischen Schwerpunktes, alter Wert
        /// </summary>
        protected double? m_GeomSchwerpunktXKoordinateOld;

        /// <summary>
        /// y-Koordinate des geometrischen Schwerpunktes
        /// </summary>
        protected double? m_GeomSchwerpunktYKoordinate;
        /// <summary>
        /// y-Koordinate des geometrischen Schwerpunktes, alter Wert
        /// </summary>
        protected double? m_GeomSchwerpunktYKoordinateOld;

        /// <summary>
        /// x-Koordinate der linken unteren Ecke der Bounding Box der Fläche
        /// </summary>
        protected double? m_BBMinXKoordinate;
        /// <summary>
        /// x-Koordinate der linken unteren Ecke der Bounding Box der Fläche, alter Wert
        /// </summary>
        protected double? m_BBMinXKoordinateOld;

        /// <summary>
        /// y-Koordinate der rechten oberen Ecke der Bounding Box der Fläche
        /// </summary>
        protected double? m_BBMaxYKoordinate;
        /// <summary>
        /// y-Koordinate der rechten oberen Ecke der Bounding Box der Fläche, alter Wert
        /// </summary>
        protected double? m_BBMaxYKoordinateOld;

        /// <summary>
        /// y-Koordinate der linken unteren Ecke der Bounding Box der Fläche
        /// </summary>
        protected double? m_BBMinYKoordinate;
        /// <summary>
        /// y-Koordinate der linken unteren Ecke der Bounding Box der Fläche, alter Wert
        /// </summary>
        protected double? m_BBMinYKoordinateOld;

        /// <summary>
        /// x-Koordinate der rechten oberen Ecke der Bounding Box der Fläche
        /// </summary>
        protected double? m_BBMaxXKoordinate;
        /// <summary>
        /// x-Koordinate der rechten oberen Ecke der Bounding Box der Fläche, alter Wert
        /// </summary>
        protected double? m_BBMaxXKoordinateOld;

        /// <summary>
        /// gesetzt, wenn die Fläche im Polygonmodus gezeichnet ist
        /// </summary>
        protected bool? m_IstPolygonalflaecheOld;

        /// <summary>
        /// Zuordnung unabh EZG <=> Fläche Ja/Nein, alter Wert
        /// </summary>
        protected bool m_ZuordnUnabhEZGOld;

        /// <summary>
        /// Zuordnung gesperrt
        /// </summary>
        protected bool m_ZuordnungGesperrt;

        /// <summary>
        /// Zuordnung gesperrt, alter Wert
        /// </summary>
        protected bool m_ZuordnungGesperrtOld;
        /// <summary>
        /// gesetzt, wenn die Fläche im Modus Abflussbildung 2D gezeichnet ist
        /// </summary>
        protected bool m_IstInModusAbflussbildung2D;

        /// <summary>
        /// gesamte Regenhoehe, die auf die Flaeche faellt.
        /// </summary>
        protected double m_RegenhoeheBrutto;

        /// <summary>
        /// wirksame Regenhoehe, die auf die Flaeche faellt.
        /// </summary>
        protected double m_RegenhoeheNetto;

        /// <summary>
        /// Zeigt die Regenwasserbehandlungsart an.
        /// </summary>
        protected string m_Regenwasserbehandlung;
        /// <summary>
        /// Zeigt die Regenwasserbehandlungsart an., alter Wert
        /// </summary>
        protected string m_RegenwasserbehandlungOld;
        /// <summary>
        /// Referenz auf Regenwasserbehandlung
        /// </summary>
        private RegenwasserbehandlungDO m_RegenwasserbehandlungRef;
        /// <summary>
        /// Regeln für die Überprüfung der Referenz RegenwasserbehandlungRef
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheRegenwasserbehandlungRef;

        /// <summary>
        /// Geometriestatus: wird True, wenn Koordinaten der Flaeche angepasst werden, das geht nur bei Flächen
        /// mit der Datenart "Polygon"
        /// </summary>
        protected bool m_GeomChangedOld;

        /// <summary>
        /// Flächentyp, vorher verwendet bevor EigenschaftstypOld und FlaechengruppeOld definiert wurden.
        /// </summary>
        protected EFlaechentyp m_FlaechentypOld;

        /// <summary>
        /// gesetzt, wenn diese neue Fläche als 2-dim Fläche behandelt werden soll, sonst wird hier nur die Geometrie zum Zeichnen festgehalten
        /// </summary>
        protected bool m_Flaeche2D;
        /// <summary>
        /// gesetzt, wenn diese neue Fläche als 2-dim Fläche behandelt werden soll, sonst wird hier nur die Geometrie zum Zeichnen festgehalten, alter Wert
        /// </summary>
        protected bool m_Flaeche2DOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Flaeche2D
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheFlaeche2D;

        /// <summary>
        /// Geometry of type Multipolygon
        /// </summary>
        protected MultiPolygon m_Geometry;
        /// <summary>
        /// Geometry of type Multipolygon, alter Wert
        /// </summary>
        protected MultiPolygon m_GeometryOld;

        /// <summary>
        /// Bezeichnung des Flurstücks, über das die Fläche mit der BebbauungspkunktDO verknüpft ist
        /// </summary>
        protected string m_Flurstueck;
        /// <summary>
        /// Bezeichnung des Flurstücks, über das die Fläche mit der BebbauungspkunktDO verknüpft ist, alter Wert
        /// </summary>
        protected string m_FlurstueckOld;
        /// <summary>
        /// Referenz auf Flurstueck, über das die Fläche mit der BebbauungspkunktDO verknüpft ist
        /// </summary>
        private FlurstueckDO m_FlurstueckRef;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes FlurstueckRef
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheFlurstueckRef;

        /// <summary>
        /// Zusatztext1
        /// </summary>
        protected string m_Zusatztext1;
        /// <summary>
        /// Zusatztext1, alter Wert
        /// </summary>
        protected string m_Zusatztext1Old;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Zusatztext1
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheZusatztext1;

        /// <summary>
        /// Zusatztext2
        /// </summary>
        protected string m_Zusatztext2;
        /// <summary>
        /// Zusatztext2, alter Wert
        /// </summary>
        protected string m_Zusatztext2Old;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Zusatztext2
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheZusatztext2;

        /// <summary>
        /// Belastungskategorie
        /// </summary>
        protected EBelastungskategorie m_Belastungskategorie;
        /// <summary>
        /// Belastungskategorie, alter Wert
        /// </summary>
        protected EBelastungskategorie m_BelastungskategorieOld;
        /// <summary>
        /// Flächengruppe
        /// </summary>
        protected EFlaechengruppe m_Flaechengruppe;
        /// <summary>
        /// Flächengruppe, alter Wert
        /// </summary>
        protected EFlaechengruppe m_FlaechengruppeOld;

        /// <summary>
        /// Name der Einzelfläche, für die bisher definierte Daten gelten
        /// </summary>
        protected string m_Einzelflaeche;
        /// <summary>
        /// Name der Einzelfläche, für die bisher definierte Daten gelten, alter Wert
        /// </summary>
        protected string m_EinzelflaecheOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Einzelflaeche
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheEinzelflaeche;
        /// <summary>
        /// Referenz auf Einzelflaeche
        /// </summary>
        private FlaecheDO m_EinzelflaecheRef;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes EinzelflaecheRef
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheEinzelflaecheRef;

        /// <summary>
        /// Verweis auf ein Abflusshindernis2D, auf das der Abfluss dieser Flaeche aus 2D-Rechnung umgeleitet werden soll
        /// </summary>
        protected string m_Abfluss_2D_an_Gebaeude;
        /// <summary>
        /// Verweis auf ein Abflusshindernis2D, auf das der Abfluss dieser Flaeche aus 2D-Rechnung umgeleitet werden soll, alter Wert
        /// </summary>
        protected string m_Abfluss_2D_an_GebaeudeOld;
        /// <summary>
        /// Referenz auf Gebäude2D, auf das der Abfluss dieser Flaeche aus 2D-Rechnung umgeleitet werden soll
        /// </summary>
        private Abflusshindernis2DDO m_Abfluss_2D_an_GebaeudeRef;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Abfluss_2D_an_GebaeudeRef
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheAbfluss_2D_an_GebaeudeRef;

        /// <summary>
        /// Verweis auf Bodenklasse Min-Sickerrate zum Berechnen des Bodenwasserspeichers bei 2D-Flächen.
        /// </summary>
        protected string m_Bodenklasse2D;
        /// <summary>
        /// Verweis auf Bodenklasse Min-Sickerrate zum Berechnen des Bodenwasserspeichers bei 2D-Flächen., alter Wert
        /// </summary>
        protected string m_Bodenklasse2DOld;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Bodenklasse2D
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheBodenklasse2D;
        /// <summary>
        /// Referenz auf Bodenklasse2D
        /// </summary>
        private Bodenklasse2DDO m_Bodenklasse2DRef;
        /// <summary>
        /// Regeln für die Überprüfung des Attributes Bodenklasse2DRef
        /// </summary>
        public static ValidationRule<FlaecheDO> ruleFlaecheBodenklasse2DRef;

        /// <summary>
        /// Regeln für die Überprüfung von FlaecheDO-Objekten
        /// </summary>
        public new static ValidationRule<FlaecheDO> ruleFlaeche;

        /// <summary>   
        /// Faktor, um die angegebenen Einheiten (m² und m) mit denen im UI (ha und cm) in Einklang zu bringen
        /// </summary>
        public const double FaktorGeometry = 0.0001;

        /// <summary>
        /// Name der AppSetting-Variablen, über die das Initialisieren des Flächentyps beim Initialisieren von Objekten gesteuert werden kann.
        /// Diese AppSetting-Variable ist normalerweise auf false gesetzt.
        /// Für Gips kann sie per Code auf true gesetzt werden (in <see cref="FlaecheDO"/>).
        /// </summary>
        public const string InitFlaechtypByGips_VarName = "InitFlaechentypByGips";

        /// <summary>
        /// Flaechentyp wird mit Default-Wert beim Initialisieren bestimmt, wenn diese Variable auf true steht. Sinnvoll nur für Gips-Erweiterung.
        /// Diese wird per <see cref="Environment"/> gesetzt aus der AppSettingVariable mit dem Wert von <see cref="InitFlaechtypByGips_VarName"/>.
        /// </summary>
        public static bool InitFlaechtypByGips;
        #endregion

        #region nicht-persistente Attribute

        /// <summary>
        /// wird auf True gesetzt, wenn Haltung Parallelhaltungen mit individueller einzelner Fläche zugewiesen werden soll, notwendig für Schwerpunktszeitberechnung
        /// </summary>
        public static bool m_bBerechneHaltungGesamtflaeche;
        /// <summary>
        /// zwischengespeicherte Referenz zum Regenschreiber für die Historisierung, an diesem wird der Flaechen-Status gesetzt
        /// </summary>
        private RegenschreiberDO m_RegenschreiberRefAlt;
        #endregion

        /// <summary>
        /// gesetzt, wenn die Flaeche von der Flaechengruppe die Eigenschaften füllen soll
        /// </summary>
        private bool _bBelastungskatVonFlaechengrp;

        /// <summary>
        /// wenn True, dann besteht das Importpaket auch aus Flurstücken
        /// </summary>
        public static bool FlurstueckInImportListe;

        /// <summary>
        /// nur für den internen Gebrauch zur Bestimmung der Sortierung zum Hinzufügen der Shp-Dateien in den Layoutbereich,
        /// hat keine Speicherung in der Felder des Objektes
        /// </summary>
        public static short GIPSNO;

        /// <summary>
        /// nur für Gips, der Namen wird durch den Präfix dieser Variablen erweitert, zum Beispiel für new Evdania.Extran.Data.DataObjectsFlaecheDO.NewNamePrefix_Gebaeude = "_LUO_";
        /// </summary>
        public static string NewNamePrefix_Gebaeude;
        /// <summary>
        /// nur für Gips, der Namen wird durch den Präfix dieser Variablen erweitert, zum Beispiel für new Evdania.Extran.Data.DataObjectsFlaecheDO.NewNamePrefix_Gewaesser = "_LUO_";
        /// </summary>
        public static string NewNamePrefix_Gewaesser;
        /// <summary>
        /// nur für Gips, der Namen wird durch den Präfix dieser Variablen erweitert, zum Beispiel für new Evdania.Extran.Data.DataObjectsFlaecheDO.NewNamePrefix_Gruenflaeche = "_LUO_";
        /// </summary>
        public static string NewNamePrefix_Gruenflaeche;
        /// <summary>
        /// nur für Gips, der Namen wird durch den Präfix dieser Variablen erweitert, zum Beispiel für new Evdania.Extran.Data.DataObjectsFlaecheDO.NewNamePrefix_Strasse = "_LUO_";
        /// </summary>
        public static string NewNamePrefix_Strasse;

        /// <summary>
        /// Füllt die Eigenschaften der DO-Klasse mit den Werten aus dem DataReader.
        /// </summary>
        /// <param name="myExtTables">Liefert die Datenbankergebnisse die zu den Attributen der Klasse passen.</param>
        public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
        {
            base.FillExtensionsFromDB(myExtTables);

            // The extension is only rebuilt when the table set holds a GipsObjectExt entry for
            // this Id. Otherwise any existing extension stays as it is.
            if (myExtTables.ContainsKey("GipsObjectExt"))
            {
                if (myExtTables["GipsObjectExt"].ContainsKey(Id))
                {
                    DataRow gipsObjectExtExt = myExtTables["GipsObjectExt"][Id];

                    // The previous extension is removed from Extensions before it is replaced, so
                    // the list never holds two GipsObjectExt entries for this area.
                    if (m_GipsObjectExt != null)
                    {
                        Extensions.Remove(m_GipsObjectExt);
                    }

                    // A new extension is created even when the row is null. In that case it keeps
                    // the defaults that GipsObjectExt(this) gives it.
                    m_GipsObjectExt = new GipsObjectExt(this);

                    if (gipsObjectExtExt != null)
                    {
                        m_GipsObjectExt.ReadFromDataRow<DBModelAttribute>(gipsObjectExtExt);
                    }
                }
            }
        }

        /// <summary>
        /// Setter für die Erweiterung zu Gips.
        /// </summary>
        /// <param name="ext">Wert, der gesetzt werden soll</param>
        public void SetGipsObjectExt(GipsObjectExt ext)
        {
            // The old extension is taken out only when it is actually in the list. Passing the
            // same instance again removes it and then re-adds it, so it is not duplicated.
            if (m_GipsObjectExt != null && Extensions.Contains(m_GipsObjectExt))
            {
                Extensions.Remove(m_GipsObjectExt);
            }
            // This guard keeps Extensions from holding the same extension twice.
            if (!Extensions.Contains(ext))
            {
                Extensions.Add(ext);
            }

            // The field is assigned last, so m_GipsObjectExt always points to the entry now in
            // Extensions.
            m_GipsObjectExt = ext;
        }

        /// <summary>
        /// Definierte Handle
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Handle", -1, true, true, true, false, false, -1, false)]
        public long? GipsObjectExt_Handle
        {
            get
            {
                // Only the shared StandardObjekt is swapped for a per-object extension. If the
                // setter wrote to the shared instance, every area still on the default would take
                // the change.
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    // The getter for Handle creates a private extension, while the other getters
                    // fall back to the shared StandardObjekt. Reading Handle therefore detaches
                    // this area from the default.
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                return m_GipsObjectExt.Handle;
            }
            set
            {
                // A value is never written into the shared StandardObjekt. A fresh extension bound
                // to this area is created first, so other objects on the default keep their
                // values.
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                // Nullable.Equals treats two nulls as equal. Setting null over null therefore
                // neither marks the object modified nor raises a notification.
                if (!Nullable.Equals(m_GipsObjectExt.Handle, value))
                {
                    SetModified();
                    m_GipsObjectExt.Handle = value;
                    // The change is reported to listeners only when the system is a Gips
                    // ExtranSystem. When EvdaniaSystem is null or of another type, the value is
                    // still stored and marked modified, but no one is notified.
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_Handle");
                    }
                }
            }
        }

        /// <summary>
        /// Definierte ConfigurationName
        /// </summary>
        [Description("Name der Konfiguration zur Darstellung in GIPS")]
        [EvdaniaMetaData("GipsObjectExt_Configuration", -1, false, true, true, true, false, -1, false)]
        public string GipsObjectExt_Configuration
        {
            get
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    // When no own extension exists, reading returns the shared default's value
                    // without creating an extension. This keeps reads from allocating per-object
                    // extension data.
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.Configuration;
            }
        }

        /// <summary>
        /// Definierte Redraw
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_Redraw", -1, false, true, false, false, false, -1, true)]
        public bool GipsObjectExt_Redraw
        {
            get
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.Redraw;
            }
            set
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.Redraw != value)
                {
                    SetModified();
                    m_GipsObjectExt.Redraw = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_Redraw");
                    }
                }
            }
        }

        /// <summary>
        /// Definierte ConfigurationId
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationId", -1, true, false, true, false, false, -1, false)]
        public int? GipsObjectExt_ConfigurationId
        {
            get
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.ConfigurationId;
            }
            set
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (!Nullable.Equals(m_GipsObjectExt.ConfigurationId, value))
                {
                    SetModified();
                    m_GipsObjectExt.ConfigurationId = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationId");
                    }
                }
            }
        }

        /// <summary>
        /// Definierte ConfigurationObj
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ConfigurationObj", -1, true, false, true, false, false, -1, false)]
        public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj
        {
            get
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.ConfigurationObj;
            }
            set
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                // A new configuration object is detected by reference identity, not by value
                // equality. Assigning an equal but distinct instance still counts as a change.
                if (!ReferenceEquals(m_GipsObjectExt.ConfigurationObj, value))
                {
                    // kein SetModified, hier muss wegen der Sichtbarkeit von der "SBCreate" etc. eine Ausnahme gemacht werden.
                    m_GipsObjectExt.ConfigurationObj = value;
                    // This setter does not call SetModified (see the note above). The change is
                    // therefore not tracked as a modification, and only Gips listeners are told
                    // about it.
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ConfigurationObj");
                    }
                }
            }
        }

        /// <summary>
        /// Definierte ColorIndex
        /// </summary>
        [Description("z.Zt. keine Verwendung, Indexfarbe, AutoCAD ACI Farbindex")]
        [EvdaniaMetaData("GipsObjectExt_ColorIndex", -1, true, false, false, false, false, -1, false)]
        public short? GipsObjectExt_ColorIndex
        {
            get
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.ColorIndex;
            }
            set
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (!Nullable.Equals(m_GipsObjectExt.ColorIndex, value))
                {
                    SetModified();
                    m_GipsObjectExt.ColorIndex = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ColorIndex");
                    }
                }
            }
        }

        /// <summary>
        /// Definierte ZusatzInfo
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo", -1, false, false, false, false, false, -1, false)]
        public bool GipsObjectExt_ZusatzInfo
        {
            get
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.ZusatzInfo;
            }
            set
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.ZusatzInfo != value)
                {
                    SetModified();
                    m_GipsObjectExt.ZusatzInfo = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo");
                    }
                }
            }
        }

        /// <summary>
        /// Definierte ZusatzInfo2
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_ZusatzInfo2", -1, false, false, false, false, false, -1, false)]
        public string GipsObjectExt_ZusatzInfo2
        {
            get
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.ZusatzInfo2;
            }
            set
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (m_GipsObjectExt.ZusatzInfo2 != value)
                {
                    SetModified();
                    m_GipsObjectExt.ZusatzInfo2 = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_ZusatzInfo2");
                    }
                }
            }
        }

        /// <summary>
        /// Definierte LastHandle
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GipsObjectExt_LastHandle", -1, true, false, false, false, false, -1, false)]
        public long? GipsObjectExt_LastHandle
        {
            get
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = GipsObjectExt.StandardObjekt;
                }
                return m_GipsObjectExt.LastHandle;
            }
            set
            {
                if (m_GipsObjectExt == null || ReferenceEquals(m_GipsObjectExt, GipsObjectExt.StandardObjekt))
                {
                    m_GipsObjectExt = new GipsObjectExt(this);
                }
                if (!Nullable.Equals(m_GipsObjectExt.LastHandle, value))
                {
                    // LastHandle is written without SetModified. A change here alone does not mark
                    // the area as modified.
                    m_GipsObjectExt.LastHandle = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("GipsObjectExt_LastHandle");
                    }
                }
            }
        }

        /// <summary>
        /// Liefert die Hilfe-Id des FlaecheDO-Objekts
        /// </summary>
        /// <returns>Die Id in der Hilfe-Datei</returns>
        public override int GetHelpId()
        {
            // 0 is returned as the help id for every area object.
            return 0;
        }

        /// <summary>
        /// Flächengröße
        /// </summary>
        [DescriptionAttribute("Flächengröße")]
        [DBModel("Groesse", 4, false, false)]
        [ResultOutput(PropertyType = "double", Length = 0)]
        [UnitAttribute("ha", "ha", "Hektar ")]
        [EvdaniaMetaData("FlaecheDO_Groesse", 4, false, true, false, false, false, -1, true)]
        public double Groesse
        {
            get
            {
                return m_Groesse;
            }
            set
            {
                // Setter pattern shared by the properties below: SetModified and the field update
                // happen only on a real change. The rule check runs on every assignment, even an
                // unchanged one, so validation state is refreshed. The Started, Changed and
                // Finished notifications bracket the check only when something changed.
                bool changed = false;

                // auf 4 Kommastellen runden!
                value = Math.Round(value, 4);

                // The comparison is made after rounding. Setting 1.23456 when 1.2346 is stored is
                // therefore not a change and marks nothing modified.
                if (value != m_Groesse)
                {
                    this.SetModified();
                    // value was already rounded above, so this second rounding has no further
                    // effect. For example, 1.23456 ha is stored as 1.2346.
                    m_Groesse = Math.Round(value, 4);
                    changed = true;
                }

                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Groesse");
                }
                // Validation runs even when the value did not change. The rule result reflects the
                // current state after every assignment.
                ruleFlaecheGroesse.IsValid(this);

                if (changed)
                {
                    this.NotifyPropertyChanged("Groesse");
                    this.NotifyPropertyChangedFinished("Groesse");
                }
            }
        }

        /// <summary>
        /// Bezeichnung des Regenschreibers
        /// </summary>
        [Description("Bezeichnung des Regenschreibers")]
        [DBModel("Regenschreiber", 30, false, true)]
        [ResultOutput(PropertyType = "string", Length = 30)]
        [EvdaniaMetaData("FlaecheDO_Regenschreiber", -1, true, true, false, false, true, 30, true)]
        public string Regenschreiber
        {
            // !!!METACODE-BEGIN:PropertyBody!!!
            get
            {
                return m_Regenschreiber;
            }
            set
            {
                bool changed = false;

                // einen evtl. angehängten Space am Ende der ID entfernen
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    value = value.TrimEnd();
                }

                if (value != m_Regenschreiber)
                {
                    this.SetModified();
                    m_Regenschreiber = value;
                    changed = true;
                }

                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Regenschreiber");
                }
                // The reference object is re-resolved from the name on every assignment, even when
                // the name is unchanged. This lets a gauge added later still be linked.
                this.SetReferenceName<RegenschreiberDO>(ref m_RegenschreiberRef, m_Regenschreiber);
                // Both the name rule and the reference rule are checked, because changing the name
                // can also change whether the reference resolves.
                ruleFlaecheRegenschreiber.IsValid(this);
                ruleFlaecheRegenschreiberRef.IsValid(this);

                if (changed)
                {
                    this.NotifyPropertyChanged("Regenschreiber");
                    // RegenschreiberRef is raised as well, since the reference may have been
                    // replaced as a side effect of the name change.
                    this.NotifyPropertyChanged("RegenschreiberRef");
                    this.NotifyPropertyChangedFinished("Regenschreiber");
                }
            }
            // !!!METACODE-END:PropertyBody!!!
        }

        /// <summary>
        /// Referenz auf RegenschreiberDO-Objekt
        /// </summary>
        [Description("Referenz")]
        [DBModel("RegenschreiberRef", false, false)]
        [ResultOutput(FlagBrowsable = true, PropertyType = "int?", Length = 0)]
		public RegenschreiberDO RegenschreiberRef
		{
            get
            {
                return m_RegenschreiberRef;
            }
            set
            {
                // Only a different object instance counts as a change. Assigning the same instance
                // does not mark the object modified and raises no notification.
                bool notify = !ReferenceEquals(value, m_RegenschreiberRef);
                if (notify)
                {
                    this.NotifyPropertyChangedStarted("RegenschreiberRef");
                }
                // The name is captured before SetReference, because SetReference may rewrite
                // m_Regenschreiber through the ref parameter.
                string valuePk = m_Regenschreiber;
                this.SetReference<RegenschreiberDO>(ref m_RegenschreiberRef, ref m_Regenschreiber, value);
                ruleFlaecheRegenschreiberRef.IsValid(this);
                if (notify)
                {
                    this.SetModified();
                    this.NotifyPropertyChanged("RegenschreiberRef");
                    this.NotifyPropertyChangedFinished("RegenschreiberRef");
                    // Regenschreiber is reported only when SetReference actually changed the
                    // stored name.
                    if (valuePk != m_Regenschreiber)
                    {
                        this.NotifyPropertyChanged("Regenschreiber");
                    }
                }
            }
        }

        /// <summary>
        /// Name der Haltung, der die Fläche zugeordnet ist
        /// </summary>
        [Description("Name der Haltung, der die Fläche zugeordnet ist")]
        [DBModel("Haltung", 30, false, true)]
        [ResultOutput(PropertyType = "string", Length = 30)]
        [EvdaniaMetaData("FlaecheDO_Haltung", -1, true, true, false, false, true, 30, true)]
        public string Haltung
        {
            // !!!METACODE-BEGIN:PropertyBody!!!
            get
            {
                return m_Haltung;
            }
            set
            {
                bool changed = false;

                // einen evtl. angehängten Space am Ende der ID entfernen
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                {
                    // As with Regenschreiber, trailing blanks are trimmed when the system asks for
                    // it, so "H1 " and "H1" count as the same pipe name.
                    value = value.TrimEnd();
                }

                if (value != m_Haltung)
                {
                    this.SetModified();
                    m_Haltung = value;
                    changed = true;
                }

                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Haltung");
                }
                // The pipe reference is looked up by name on every assignment, so a later-loaded
                // RohrDO can still be linked even when the name is unchanged.
                this.SetReferenceName<RohrDO>(ref m_HaltungRef, m_Haltung);
                ruleFlaecheHaltung.IsValid(this);
                ruleFlaecheHaltungRef.IsValid(this);

                if (changed)
                {
                    this.NotifyPropertyChanged("Haltung");
                    // HaltungRef is raised too, since the name change can replace or clear the
                    // linked pipe.
                    this.NotifyPropertyChanged("HaltungRef");
                    this.NotifyPropertyChangedFinished("Haltung");
                }
            }
            // !!!METACODE-END:PropertyBody!!!
        }

        /// <summary>
        /// Referenz auf RohrDO-Objekt
        /// </summary>
        [Description("Referenz")]
        [DBModel("HaltungRef", false, false)]
        [ResultOutput(PropertyType = "int?", Length = 0)]
		public RohrDO HaltungRef
		{
            get
            {
                return m_HaltungRef;
            }
            set
            {
                // Only a different instance counts as a change. Reassigning the same RohrDO is a
                // no-op apart from the validation.
                bool notify = !ReferenceEquals(value, m_HaltungRef);
                if (notify)
                {
                    this.NotifyPropertyChangedStarted("HaltungRef");
                }
                // The old name is saved before SetReference, because SetReference can overwrite
                // m_Haltung through the ref parameter.
                string valuePk = m_Haltung;
                this.SetReference<RohrDO>(ref m_HaltungRef, ref m_Haltung, value);
                ruleFlaecheHaltungRef.IsValid(this);
                if (notify)
                {
                    this.SetModified();
                    this.NotifyPropertyChanged("HaltungRef");
                    this.NotifyPropertyChangedFinished("HaltungRef");
                    // Haltung is raised only when the new reference actually gave a different
                    // stored name.
                    if (valuePk != m_Haltung)
                    {
                        this.NotifyPropertyChanged("Haltung");
                    }
                }
            }
        }

        /// <summary>
        /// Anzahl der Speicher
        /// </summary>
        [Description("Anzahl der Speicher")]
        [DBModel("AnzahlSpeicher", 0, false, true)]
        [ResultOutput(PropertyType = "int", Length = 0)]
        [EvdaniaMetaData("FlaecheDO_AnzahlSpeicher", -1, false, true, false, false, false, -1, true)]
        public int AnzahlSpeicher
        {
            get
            {
                return m_AnzahlSpeicher;
            }
            set
            {
                bool changed = false;
                // The integer is compared directly, with no rounding or clamping. Whether the
                // value is allowed is left to ruleFlaecheAnzahlSpeicher.
                if (value != m_AnzahlSpeicher)
                {
                    this.SetModified();
                    m_AnzahlSpeicher = value;
                    changed = true;
                }

                if (changed)
                {
                    this.NotifyPropertyChangedStarted("AnzahlSpeicher");
                }
                ruleFlaecheAnzahlSpeicher.IsValid(this);

                if (changed)
                {
                    this.NotifyPropertyChanged("AnzahlSpeicher");
                    this.NotifyPropertyChangedFinished("AnzahlSpeicher");
                }
            }
        }

        /// <summary>
        /// Speicherkonstante
        /// </summary>
        [DescriptionAttribute("Speicherkonstante")]
        [DBModel("Speicherkonstante", 0, false, false)]
        [ResultOutput(PropertyType = "double", Length = 0)]
        [UnitAttribute("min", "min", "Minute")]
        [EvdaniaMetaData("FlaecheDO_Speicherkonstante", -1, false, true, false, false, false, -1, true)]
        public double Speicherkonstante
        {
            get
            {
                return m_Speicherkonstante;
            }
            set
            {
                bool changed = false;

                // Exact double comparison, with no rounding: even a tiny difference marks the
                // object modified. Contrast this with Groesse and Schwerpunktlaufzeit, which round
                // first.
                if (value != m_Speicherkonstante)
                {
                    this.SetModified();
                    m_Speicherkonstante = value;
                    changed = true;
                }

                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Speicherkonstante");
                }
                ruleFlaecheSpeicherkonstante.IsValid(this);

                if (changed)
                {
                    this.NotifyPropertyChanged("Speicherkonstante");
                    this.NotifyPropertyChangedFinished("Speicherkonstante");
                }
            }
        }

        /// <summary>
        /// Schwerpunktlaufzeit
        /// </summary>
        [Description("Schwerpunktlaufzeit")]
        [DBModel("Schwerpunktlaufzeit", 2, false, false)]
        [ResultOutput(PropertyType = "double", Length = 0)]
        [UnitAttribute("min", "min", "Minute")]
        [EvdaniaMetaData("FlaecheDO_Schwerpunktlaufzeit", 2, false, true, false, false, false, -1, true)]
        public double Schwerpunktlaufzeit
        {
            get
            {
                return m_Schwerpunktlaufzeit;
            }
            set
            {
                bool changed = false;

                // The value is rounded to two decimals before comparing. For example, 12.345 min
                // is stored as 12.34 (banker's rounding, the Math.Round default), and 12.3449 as
                // 12.34.
                value = Math.Round(value, 2);
                if (value != m_Schwerpunktlaufzeit)
                {
                    this.SetModified();
                    m_Schwerpunktlaufzeit = Math.Round(value, 2);
                    changed = true;
                }

                if (changed)
                {
                    this.NotifyPropertyChangedStarted("Schwerpunktlaufzeit");
                }
                ruleFlaecheSchwerpunktlaufzeit.IsValid(this);

                if (changed)
                {
                    this.NotifyPropertyChanged("Schwerpunktlaufzeit");
                    this.NotifyPropertyChangedFinished("Schwerpunktlaufzeit");
                }
            }
        }

        /// <summary>
        /// Längste Fließzeit im Kanal
        /// </summary>
        [Description("Längste Fließzeit im Kanal")]
        [DBModel("LaengsteFliesszeitKanal", false, false)]
        [ResultOutput(PropertyType = "double", Length = 0)]
        [UnitAttribute("min", "min", "Minute")]
        [EvdaniaMetaData("FlaecheDO_LaengsteFliesszeitKanal", -1, true, true, false, false, false, -1, true)]
        public double? LaengsteFliesszeitKanal
        {
            get
            {
                return m_LaengsteFliesszeitKanal;
            }
            set
            {
                bool changed = false;

                // Lifted comparison on double?: null and a number always differ, and null equals
                // null. Clearing an already cleared value is not a change.
                if (value != m_LaengsteFliesszeitKanal)
                {
                    this.SetModified();
                    m_LaengsteFliesszeitKanal = value;
                    changed = true;
                }

                if (changed)
                {
                    this.NotifyPropertyChangedStarted("LaengsteFliesszeitKanal");
                }
                ruleFlaecheLaengsteFliesszeitKanal.IsValid(this);

                if (changed)
                {
                    this.NotifyPropertyChanged("LaengsteFliesszeitKanal");
                    this.NotifyPropertyChangedFinished("LaengsteFliesszeitKanal");
                }
            }
        }

        /// <summary>
        /// Fließzeit auf der Oberfläche
        /// </summary>
        [Description("Fließzeit auf der Oberfläche")]
        [DBModel("FliesszeitOberflaeche", false, false)]
        [ResultOutput(PropertyType = "double", Length = 0)]
        [UnitAttribute("min", "min", "Minute")]
        [EvdaniaMetaData("FlaecheDO_FliesszeitOberflaeche", -1, true, true, false, false, false, -1, true)]
        public double? FliesszeitOberflaeche
        {
            get
            {
                return m_FliesszeitOberflaeche;
            }
            set
            {
                bool changed = false;

                // As with LaengsteFliesszeitKanal, null is a distinct value. Setting null over a
                // number counts as a change, while null over null does not.
                if (value != m_FliesszeitOberflaeche)
                {
                    this.SetModified();
                    m_FliesszeitOberflaeche = value;
                    changed = true;
                }

                if (changed)
                {
                    this.NotifyPropertyChangedStarted("FliesszeitOberflaeche");
                }
                ruleFlaecheFliesszeitOberflaeche.IsValid(this);

                if (changed)
                {
                    this.NotifyPropertyChanged("FliesszeitOberflaeche");
                    this.NotifyPropertyChangedFinished("FliesszeitOberflaeche");
                }
            }
        }
    }
}
