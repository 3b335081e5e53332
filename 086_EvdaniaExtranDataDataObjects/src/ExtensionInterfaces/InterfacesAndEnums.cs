using Evdania.Business.Framework;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using Evdania.Basestructures;
using DotSpatial.Projections;
using System;
using System.Data.Common;
using Evdania.Gis.Base;

namespace Evdania.Extran.Data.DataObjects.ExtensionInterfaces
{
    #region 2D-Laufverlauf

    /// <summary>
    /// Interface zum Bereitstellen von Niederschlagsdaten für 2D-Timeseries-Ausdldedialog
    /// </summary>
    public interface IRainSeries2D
    {
        /// <summary>
        /// liefert die Guid des Modells
        /// </summary>
        string ModelGuid { get; }
    }

    /// <summary>
    /// Interface zum dynamischen Bereitstellen von IRainSeries2D 
    /// </summary>
    public interface IRainSeries2DProvider
    {
        /// <summary>
        /// lädt Parameter für das mit filePath definierte Modell
        /// </summary>
        /// <param name="filePath">der Dateipfad zur mdb</param>
        /// <returns>Parameter für das Modell</returns>
        IRainSeries2D GetRainSeries2D(string filePath);
    }

    #endregion
}

namespace Evdania.Extran.Data.DataObjects
{
    #region Enums

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/StandardVerdunstungsparameter.xsd")]
    public enum ParametersatzVerdunstungZeitreihenZeitreiheTyp
    {

        /// <remarks/>
        Monat,

        /// <remarks/>
        StundeWochenende,

        /// <remarks/>
        Wochentag,

        /// <remarks/>
        Stunde,
    }
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://tempuri.org/StandardAbflussparameter.xsd")]
    public enum ParametersatzAbflussparametersaetzeAbflussparametersatzFlaechenart
    {

        /// <remarks/>
        Befestigt,

        /// <remarks/>
        Unbefestigt,

        /// <remarks/>
        Teilbefestigt,

        /// <remarks/>
        Natuerlich,
    }


    public enum EIsyKnotentyp
    {
        Schacht = 0,
        Anschlusspunkt = 1,
        Bauwerk = 2
    }

    public enum EIsyKantentyp
    {
        Haltung = 0,
        Leitung = 1,
        Rinne = 2,
        Gerinne = 3
    }

    public enum EShowProfile
    {
        keineDarstellung,
        Profilhoehe,
        Profilbreite,
        fixeBreite,
        // Names 118/119's code uses from older schemes
        FixedWidth, NichtZeichnen, WidthFromData, WidthFromHeight
    }

    public enum EArtBestimmungNiederschlagshoehe
    {
        KostraDWD = 1,
        ManuelleEingabe = 2
    }

    public enum EBebauungsklasse
    {
        Unbekannt = -1,
        Benutzerdefiniert = 0,
        Aussengebiete = 1,
        Unterkunftsbereich = 2,
        Werkstattbereich = 3,
        Schutzbeduerftig = 4,
        // the class 056's single event selection gives elements whose frequencies are imported
        ltImport = 5,
        // the class 103's long-term window gives pipes without a frequency before a ZEB-EV series (once a year, dry)
        HaeufigkeitTrocken_1_1mal = 6,
    }

    public enum ETypMofaFlaechenArt
    {
        /// <summary>
        ///   Repräsentiert eine ETypMofaFlaechenArt</summary>
        Natuerlich = 3
    }

    public enum EGipsBeschriftungObject
    {
        AndereKnoten = 0,
        AndereKanten = 1,
        Sonstige = 2,
        Flaeche = 3,
        Gips7Object = 4,
        // Names 118/119's code uses from older schemes
        AnschlussEinzelflaeche = 5, Anschlusspunkt = 6, Hauptobjekt = 7, HE2 = 8, HE5 = 9, HE6 = 10, HE7 = 11,
        nichtNetz = 12, NichtVorhanden = 13
    }

    public enum EGipsGanglinienTyp
    {
        Beide = 0,
        Max = 1,
        Trocken = 2,
        // The time-series kind 055 uses
        Zeitreihe = 3
    }

    public enum EGipsColoringPartsEinstellung
    {
        Kategorien = 0,
        // Names 118/119's code uses from older schemes
        Konfiguration = 1, ObjektFarbe = 2, Standardeinstellung = 3
    }

    public enum ERichtung
    {
        Beide = 0,
        Oben = 1,
        Unten = 2,
        Keine = 3
    }

    #endregion

    #region Interfaces

    public delegate void ShowSchachtSchnittDelegate(BusinessEntity be);

    /// <summary>Geometrie vom Typ Multylypolygon</summary>
    public interface IMultiPolygonGeometry
    {

        /// <summary>
        /// Störfallbeckengeometrie
        /// </summary>
        MultiPolygon Geometry { get; set; }
    }	

    public interface IFlurstueckInternal
    {
        /// <summary>
        /// Berechnet die aktuelle Restfläche
        /// </summary>
        double CalcRestflaeche();

        /// <summary>
        /// Benachrichtigt Business, dass sich Properties verändert haben. 
        /// Damit die Observed Werte nachgeführt und angezeigt werden können
        /// </summary>
        void InternalPropertyChanged(string property);

        void BerechneFlaechenwerte();
    }

    /// <summary>Liefert die referenzierten Flächen</summary>
    public interface IGetListRefsFlaechen
    {
        IEntityList<IBusinessEntity> GetListRefsFlaechen();
    }

    /// <summary>Beschreibt eine Geometrie, die punktförmig ist</summary>
    public interface IPunctualGeometry
    {
        /// <summary>Puntkt der Datenmanagement-Geometriebeschreibung</summary>
        Point Geometry { get; set; }

        /// <summary>X-Koordinate des Punkts in der Einheit [m], i.e. [meter]</summary>
        double? XKoordinate { get; set; }

        /// <summary>Y-Koordinate des Punkts in der Einheit [m], i.e. [meter]</summary>
        double? YKoordinate { get; set; }

        void SetCoords(double xCoord, double yCoord);
    }

    /// <summary>Beschreibt eine Geometrie, die eine Linie aus Koordinaten ist</summary>
    public interface ILineGeometry
    {
        /// <summary>Linie der Datenmanagement-Geometriebeschreibung</summary>
        LineString Geometry { get; set; }
    }
    public interface IHeigthTransformer 
    {
       double TransformHeigth(double breite, double laenge, EHbs newHbs, ref string errMsg);
    }

    public interface IHeigthTransformable
    {
        Action TransformHeigth(IHeigthTransformer heigthtransformer, EHbs newHbs, bool ingnoreNullKoords, ref bool errOccured);
    }

    public interface IProjectableGeometry
    {
        Action ReprojectGeometry(DotSpatial.Projections.ProjectionInfo pSource, DotSpatial.Projections.ProjectionInfo pTarget, DotSpatial.Projections.DatumTransform dt, bool ignore0Coords);
    }

    /// <summary>Interface für Tabellenobjekte, die von den IsyBau Kolonnenschlüssel abgeleitete Objekte enthalten.</summary>
    public interface IHierarchicalObject
    {
        /// <summary>Liefert typeof(...) des Kindtyps</summary>
        Type HierarchicalObjectType { get; }

        /// <summary>Liefert eine Liste von IBusinessEntities von HierarchicalObjectType.</summary>
        /// <param name="system">Business System</param>
        /// <returns>Eine Liste von IBusinessEntities von HierarchicalObjectType. Der Listenentyp ist IEntityList<IBusinessEntity></returns>
        object GetListKindTabelle(EvdaniaSystem system);

        /// <summary>Liefert ein ParentEntity mit den zur Bestimmung des Mehrfachzuweisungsitems benötigten Infos.</summary>
        /// <returns>ParentEntity mit den zur Bestimmung des Mehrfachzuweisungsitems benötigten Infos.</returns>
        ParentEntity GetParentEntity();
    }

    public interface IStaticFilterInMehrfachzuweisung
    {
        ///<summary>Filterfunktion für Objekt in Mehrfachzuweisung</summary>
        ///<return>Gibt true wenn Objekt angezeigt werden soll, ansonsten false</return>
        bool StaticFilterInMehrfachzuweisung(EvdaniaObjektDO objekt);

        /// <summary>Liefert eine Meldung für den Fall das welche Elemente nicht mit dem Filter übereinstimmen</summary>
        string Mehrfachzuweisung_MeldungElementeNichtOk { get; }
    }

    public interface ISegmentklasse
    {
        /// <summary>Dynamischer Festzuweisungsschlüssel</summary>
		string Segmentklasse { get; }
    }

	/// <summary>IMesdaten</summary>
    public interface IMessdaten
    {
        void ExecuteDbCommand(DbCommand command);

        string Name { get; set; }

        System.DateTime Zeitpunkt { get; set; }

        int Id { get; set; }
    }

    public interface ITabelle
    {
        /// <summary>Name der Tabelle</summary>
        string NameTabelle { get; set; }

        /// <summary>Eigentliche Tabelle</summary>
        FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle { get; set; }
    }


    /// <summary>
    ///   Repräsentiert eine Fläche, die mit einem Stoff belegt sein kann, z.B. einem Rechengebiet oder einem Kanal in L+R-Datenhaltung</summary>
    public interface IFlaeche
    {
        /// <summary>
        ///   Gibt die Kennung des Objekts zurück</summary>
        short GipsNo { get; }

        /// <summary>
        ///   Repräsentiert eine Id</summary>
        int Id { get; set; }

        /// <summary>
        ///   Repräsentiert einen Name</summary>
        string Name { get; set; }

        /// <summary>
        ///   Repräsentiert einen Kommentar</summary>
        string Kommentar { get; set; }

        /// <summary>
        ///   Repräsentiert den Namen der Haltung:</summary>
        /// <remarks>
        ///   Einzige Quelle der Information in der DB ist das FlaecheKanalIds-Feld</remarks>
        string Haltung { get; set; }

        /// <summary>
        ///   Repräsentiert den Bezug auf das Haltung:</summary>
        RohrDO HaltungRef { get; set; }

        /// <summary>
        ///   Repräsentiert eine Groesse in qm</summary>
        double Groesse { get; set; }

        /// <summary>
        ///   Repräsentiert ein Handle</summary>
        long? Handle { get; set; }

        /// <summary>
        ///   Repräsentiert ein Redraw</summary>
        bool Redraw { get; set; }

        /// <summary>
        ///   Repräsentiert die KoordinatenFlaeche (Polygon)</summary>
        MultiPolygon Geometry { get; set; }

        /// <summary>
        ///   Zeigt an, dass die Geometrie geändert wurde
        ///   Die Berechnung der Fläche wird nicht angestossen.</summary>
        bool GeomChanged { get; set; }

        /// <summary>
        /// Konfigurierbarer Text 
        /// </summary>
        string Zusatztext1 { get; set; }

        /// <summary>
        /// Konfigurierbarer Text 
        /// </summary>
        string Zusatztext2 { get; set; }
    }

    /// <summary>
    /// Interface 
    /// </summary>
    public interface IGipsObjectExt : IExtendedObject
    {
        /// <summary>Gets or sets the GipsObjectExt_Handle</summary>
        long? GipsObjectExt_Handle { get; set; }

        /// <summary>Gets the GipsObjectExt_Configuration</summary>
        string GipsObjectExt_Configuration { get; }

        /// <summary>Gets or sets the GipsObjectExt_Redraw</summary>
        bool GipsObjectExt_Redraw { get; set; }

        /// <summary>Gets or sets the GipsObjectExt_ConfigurationId</summary>
        int? GipsObjectExt_ConfigurationId { get; set; }

        /// <summary>Gets or sets the GipsObjectExt_Configuration</summary>
        GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj { get; set; }

        /// <summary>Gets or sets the GipsObjectExt_ColorIndex</summary>
        short? GipsObjectExt_ColorIndex { get; set; }

        /// <summary>Gets or sets the GipsObjectExt_ZusatzInfo</summary>
        bool GipsObjectExt_ZusatzInfo { get; set; }

        /// <summary>Gets or sets the GipsObjectExt_ZusatzInfo2</summary>
        string GipsObjectExt_ZusatzInfo2 { get; set; }

        /// <summary>Gets or sets the GipsObjectExt_LastHandle</summary>
        long? GipsObjectExt_LastHandle { get; set; }

        /// <summary>Data is changed and should be stored on the next save.</summary>
        void SetGipsObjectExt(GipsObjectExt ext);
    }

    public interface IGipsObjectExt2
    {
        void SetConfiguration(string name);
        void SetConfiguration(GipsObjectConfigurationDO config);
    }

    /// <summary>
    /// Interface 
    /// </summary>
    public interface IHaltungLangzeitExt : IExtendedObject
    {
        /// <summary>Gets or sets the HaltungLangzeitExt_Bebauungsklasse</summary>
        EBebauungsklasse HaltungLangzeitExt_Bebauungsklasse { get; set; }

        /// <summary>Gets or sets the HaltungLangzeitExt_RegenspendeHaeufigkeit</summary>
        double? HaltungLangzeitExt_RegenspendeHaeufigkeit { get; set; }

        /// <summary>Gets or sets the HaltungLangzeitExt_HydrZustandsklasse</summary>
        int HaltungLangzeitExt_HydrZustandsklasse { get; set; }

        /// <summary>Data is changed and should be stored on the next save.</summary>
        void SetHaltungLangzeitExt(HaltungLangzeitExt ext);
    }

    /// <summary>
    /// Interface 
    /// </summary>
    public interface IHaltungVerlustExt : IExtendedObject
    {
        /// <summary>Gets or sets the HaltungVerlustExt_FaktorVoll</summary>
        double HaltungVerlustExt_FaktorVoll { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_EinzelrohrLaenge</summary>
        double HaltungVerlustExt_EinzelrohrLaenge { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_EinzelrohrAnzahl</summary>
        int HaltungVerlustExt_EinzelrohrAnzahl { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_VerlBeiwEinzelrohr</summary>
        double HaltungVerlustExt_VerlBeiwEinzelrohr { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_RohrverbAnzahl</summary>
        int HaltungVerlustExt_RohrverbAnzahl { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_VerlBeiwertRohrverb</summary>
        double HaltungVerlustExt_VerlBeiwertRohrverb { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_HausAnschlDurchmesser</summary>
        int HaltungVerlustExt_HausAnschlDurchmesser { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_VerlBeiwertHausAnschl</summary>
        double HaltungVerlustExt_VerlBeiwertHausAnschl { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_StrassenEinlDurchmesser</summary>
        int HaltungVerlustExt_StrassenEinlDurchmesser { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_StrassenEinlAnzahl</summary>
        int HaltungVerlustExt_StrassenEinlAnzahl { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_VerlBeiWertStrEinlauf</summary>
        double HaltungVerlustExt_VerlBeiWertStrEinlauf { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_VerlBeiwertRohr</summary>
        double HaltungVerlustExt_VerlBeiwertRohr { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_Regelschacht</summary>
        bool HaltungVerlustExt_Regelschacht { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_WinkelSchacht</summary>
        double HaltungVerlustExt_WinkelSchacht { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_VerlBeiwertSchacht</summary>
        double HaltungVerlustExt_VerlBeiwertSchacht { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_SummeRaubeiwert</summary>
        double HaltungVerlustExt_SummeRaubeiwert { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_Rauheit_Alt</summary>
        double HaltungVerlustExt_Rauheit_Alt { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_RauheitRohr</summary>
        double HaltungVerlustExt_RauheitRohr { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_HausAnschlAnzahl</summary>
        int HaltungVerlustExt_HausAnschlAnzahl { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_VerlBeiwStroemZusammenfrng</summary>
        double HaltungVerlustExt_VerlBeiwStroemZusammenfrng { get; set; }

        /// <summary>Gets or sets the HaltungVerlustExt_VerwendeVBWStroemungsZF</summary>
        bool HaltungVerlustExt_VerwendeVBWStroemungsZF { get; set; }

        /// <summary>Data is changed and should be stored on the next save.</summary>
        void SetHaltungVerlustExt(HaltungVerlustExt ext);
    }

    /// <summary>
    /// Interface 
    /// </summary>
    public interface ISchachtLangzeitExt : IExtendedObject
    {
        /// <summary>Gets or sets the SchachtLangzeitExt_ZulUeberstauvolumen</summary>
        double? SchachtLangzeitExt_ZulUeberstauvolumen { get; set; }

        /// <summary>Gets or sets the SchachtLangzeitExt_ZulUeberflutungshaeufigkeit</summary>
        double? SchachtLangzeitExt_ZulUeberflutungshaeufigkeit { get; set; }

        /// <summary>Gets or sets the SchachtLangzeitExt_ZulUeberstauhaeufigkeit</summary>
        double? SchachtLangzeitExt_ZulUeberstauhaeufigkeit { get; set; }

        /// <summary>Gets or sets the SchachtLangzeitExt_Bebauungsklasse</summary>
        EBebauungsklasse SchachtLangzeitExt_Bebauungsklasse { get; set; }

        /// <summary>Gets or sets the SchachtLangzeitExt_HydrZustandsklasse</summary>
        int SchachtLangzeitExt_HydrZustandsklasse { get; set; }

        /// <summary>Gets or sets the SchachtLangzeitExt_Bezugsniveau</summary>
        double? SchachtLangzeitExt_Bezugsniveau { get; set; }

        /// <summary>Gets or sets the SchachtLangzeitExt_Bagatellgrenze</summary>
        double? SchachtLangzeitExt_Bagatellgrenze { get; set; }

        /// <summary>Gets or sets the SchachtLangzeitExt_Risikoklasse</summary>
        string SchachtLangzeitExt_Risikoklasse { get; set; }

        /// <summary>Data is changed and should be stored on the next save.</summary>
        void SetSchachtLangzeitExt(SchachtLangzeitExt ext);
    }

    ///<summary>Eigenschaften eines festgelegten Regelablaufs</summary>
    ///<remarks>Die Klasse stellt die Eigenschaften eines festgelegten Regelablaufs zur Verfügung.</remarks>
    public interface IRechenlaufParametersatz
    {
        /// <summary>Repräsentiert den Wert ErgebnisAusgabedatei aus der Datenbank</summary>
        string ErgebnisAusgabedatei { get; }
    }

    /// <summary>Methoden für die Dauerüberstau Berechnung</summary>
    public interface IRegenutilKostra
    {
        /// <summary>Liefert den Wert der Regehöhe bzw. der Regendauerlinie für die angegebene Wiederholungszeit und Dauerstufe an der im KOSTRA-Atlas bestimmten Position bezogen auf den Nachweisort.</summary>
        /// <returns>Das Ergebnis enthält den aus dem KOSTRA-Atlas ermittelten Wert der Regehöhe bzw. der Regendauerlinie für die angegebene Wiederholungszeit und Dauerstufe. Teile des Ergebnisses sind bezogen auf den Nachweisort:
        /// DauerstufeIndex, SuchradiusIndex, LageindexWert
        /// </returns>
        /// <param name="dJahr">Wiederholungszeit in Jahren</param>
        /// <param name="dDauer"></param>
        /// <param name="spalte">Die durch Längengradsumme und Breitengradsumme des KOSTRA übliche Spalte</param>
        /// <param name="zeile">Die durch Längengradsumme und Breitengradsumme des KOSTRA übliche Zeile</param>		
        double GetRegenKostra2020(double dJahr, int dDauer, int spalte, int zeile);

        /// <summary>Liefert den Wert der Regenspende für die angegebene Jährlichkeit und Dauer an der in der Datei angegebenen Position in [l/(s·ha)].</summary>
        /// <returns>Liefert den Wert der Regenspende für die angegebene Jährlichkeit und Dauer an der im Wert übergebenen Position.</returns>
        /// <param name="dJahr">Die-Jährlichkeit</param>
        /// <param name="dDauer">Dauer in Sekunden</param>
        /// <param name="spalte">Die durch Längengradsumme und Breitengradsumme des KOSTRA übliche Spalte</param>
        /// <param name="zeile">Die durch Längengradsumme und Breitengradsumme des KOSTRA übliche Zeile</param>
        double GetSpendeKostra2020(double dJahr, int dDauer, int spalte, int zeile);

        /// <summary>Überprüft ob KOSTRA 2020 Daten an der angegebenen Stelle gültig sind.</summary>
        /// <returns>Liefert true, wenn der Eintrag gültig ist, ansonsten false.</returns>
        /// <param name="typ">The typ.</param>
        /// <param name="Zeile">Zeilenindex</param>
        /// <param name="Spalte">Spaltenindex</param>
        bool IsValidRastefeld(EKostraTyp typ, int Zeile, int Spalte); 
    }

    /// <summary>Respräsentiert eine Rohrgeometrie mit Breite, Höhe, Profilart</summary>
    public interface IRohrFullCalculator
    {
        /// <summary>Berechnet Breite, Höhe und Profilart auf Basis der Kanalliste</summary>
        /// <param name="rohr">Rohr</param>
        void CalcFull(RohrDO rohr);
    }

    #endregion
}
