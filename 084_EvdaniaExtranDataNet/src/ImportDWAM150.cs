/*
 * Reads an XML sewer-network document and turns its records into the system's street, manhole and
 * pipe data objects. The constant classes hold the element names and code values the reader
 * matches against. ReadFile loads the file, and ReadFromXmlDocument handles RT street records,
 * then KG node records, then HG pipe records, in that order. Street keys collected from RT records
 * in m_DictStrasse are resolved later by the KG and HG readers. Numeric fields go through
 * ReadNodeValueNullable, which accepts point or comma decimals and logs unparsable values as
 * warnings instead of aborting the import.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using NetTopologySuite.Geometries;
using Evdania.Business.Framework;
using Evdania.Extran.Simulation;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.Gis.Base;

namespace Evdania.Extran.Data.Net
{
    #region Konstanten

    /// <summary>
    /// Child element names inside a KG node record; ReadSchacht and ErmittleSchachtsohle use them
    /// as relative XPath names, so each value must match the element name in the file exactly.
    /// </summary>
    public class KG
    {
        public const string Knotenbezeichnung = "KG001";
        public const string AlternativeKnotenbezeichnung = "KG002";
        public const string Straßenschluessel = "KG101";
        public const string Strassenname = "KG102";
        public const string Ortsteilschluessel = "KG103";
        public const string Ortteilname = "KG104"; 
        public const string Gemeindeschluessel = "KG105";
        public const string Gebietsschluessel = "KG106";
        public const string Einzugsgebietschluessel = "KG107";
        public const string NummerDerKlaeranlage = "KG108";
        public const string Schachttiefe = "KG211";
        public const string Kanalart = "KG301";
        public const string Kanalnutzung = "KG302";
        public const string Baujahr = "KG303";
        public const string Materialart = "KG304";
        public const string Knotenart = "KG305";
        public const string Bauwerksart = "KG306";
        public const string Schachtform = "KG307";
        public const string Schachtlaenge = "KG308";
        public const string Schachtbreite = "KG309";
        public const string Deckelform = "KG310";
        public const string Deckelmaterial = "KG311";
        public const string Deckelklasse = "KG312";
        public const string Deckelbreite = "KG313";
        public const string Deckellaenge = "KG314";
        public const string Deckelverschraubt = "KG315";
        public const string Gerinneform = "KG316";
        public const string Gerinnematerial = "KG317";
        public const string Gerinnebreite = "KG318";
        public const string Gerinnelaenge = "KG319";
        public const string Bermematerial = "KG320";
        public const string Innenschutz = "KG321";
        public const string Innenschutzmaterial = "KG322";
        public const string Steighilfe = "KG323";
        public const string AnzahlSteigeisen = "KG324";
        public const string Steighilfenwerkstoff = "KG325";
        public const string Messtechnik = "KG326";
        public const string Funktionszustand = "KG401";
        public const string Eigentum = "KG402";
        public const string Wasserschutzzone = "KG403";
        public const string LageImaeVerkehrsraum = "KG404";
        public const string Grundwasserstand = "KG405";
        public const string Überschwemmungsgebiet = "KG406";
        public const string StatusDaten = "KG407";
        public const string Einstauhaeufigkeit = "KG408";
        public const string Bodengruppe = "KG409";
        public const string Dokument = "KG998";
        public const string Bemerkung = "KG999";
    }

    /// <summary>
    /// Child element names inside an HG pipe record; ReadHaltung passes them to SelectSingleNode or
    /// compares them with child node names in its switch.
    /// </summary>
    public class HG
    {
        public const string Haltungsbezeichnung = "HG001";
        public const string AlternativeHaltungsbezeichnung = "HG002";
        public const string Schachtoben = "HG003";
        public const string Schachtunten = "HG004";
        public const string BezeichnungEndpunkt = "HG005";
        public const string ObjekttypbeiAnschlussleitung = "HG006";
        public const string StationierungdesAnschlussleitung = "HG007";
        public const string StationierungsrichtungdesAnschlusses = "HG008";
        public const string LageangabedesAnschlusses = "HG009";
        public const string TypEndpunkt = "HG010";
        public const string Leitungsbezeichnung = "HG011";
        public const string Kindvon = "HG012";
        public const string Strassenschluessel = "HG101";
        public const string Strassenname = "HG102";
        public const string Ortsteilschluessel = "HG103";
        public const string Ortsteilname = "HG104";
        public const string Gemeindeschluessel = "HG105";
        public const string Gebietsschluessel = "HG106";
        public const string Einzugsgebietschluessel = "HG107";
        public const string NummerderKlaeranlage = "HG108";
        public const string Kanalart = "HG301";
        public const string Kanalnutzung = "HG302";
        public const string Baujahr = "HG303";
        public const string Materialart = "HG304";
        public const string Profilart = "HG305";
        public const string Profilbreite = "HG306";
        public const string Profilhoehe = "HG307";
        public const string Profilauskleidung = "HG308";
        public const string Profilauskleidungsmaterial = "HG309";
        public const string Haltungslaenge = "HG310";
        public const string Haltungsgefaelle = "HG311";
        public const string MittlereTiefe = "HG312";
        public const string Haltungsart = "HG313";
        public const string Rohrlaenge = "HG314";
        public const string StatusProfilangaben = "HG315";
        public const string Profilauskleidungselbsttragend = "HG316";
        public const string Funktionszustand = "HG401";
        public const string Eigentum = "HG402";
        public const string Wasserschutzzone = "HG403";
        public const string LageimVerkehrsraum = "HG404";
        public const string Grundwasserstand = "HG405";
        public const string ueberschwemmungsgebiet = "HG406";
        public const string StatusDaten = "HG407";
        public const string Einstauhaeufigkeit = "HG408";
        public const string Bodengruppe = "HG409";
        public const string Wanddicke = "HG410";
        public const string Lagerungsart = "HG411";
        public const string Dokument = "HG998";
        public const string Bemerkung = "HG999";
    }

    /// <summary>
    /// Child element names of an RT record; ReadStrasse only handles records whose RT001 text is
    /// exactly "001".
    /// </summary>
    public class RT
    {
        public const string Tabelle = "RT001";
        public const string Schluessel = "RT002";
        public const string Kurztext = "RT003";
        public const string Langtext = "RT004";
        public const string Bemerkung = "RT999";
    }
    /// <summary>
    /// Child element names of a GO geometry block, which can appear under both KG and HG records.
    /// </summary>
    public class GO
    {
        public const string Geometrieobjektbezeichnung = "GO001";
        public const string Geometrieobjektkennung = "GO002";
        public const string Geometrieobjekttyp = "GO003";
        public const string Flaechenmuster = "GO997";
        public const string Dokument = "GO998";
        public const string Bemerkung = "GO999";
    }

    /// <summary>
    /// Values of GO003 that ImportGeometrie compares against; only Pkt, L and Poly lead to an
    /// import, and FL and KR match no case, so they are skipped.
    /// </summary>
    public class Geometrieobjekttyp
    {
        public const string Flaeche = "FL";
        public const string Kreis = "KR";
        public const string Linie = "L";
        public const string Punkt = "Pkt";
        public const string Polylinie = "Poly";
    }
    /// <summary>
    /// Values of KG305; ReadSchacht imports only A, B, F and S and ignores records with any other
    /// value.
    /// </summary>
    public class KnotenArt
    {
        public const string Auslass = "A";
        public const string Bauwerk = "B";
        public const string Strassenablauf = "E";
        public const string FiktiverSchacht = "F";
        public const string Gebauedeanschluss = "G";
        public const string Inspektionsoeffnung = "I";
        public const string Lampenschacht = "L";
        public const string Reinigungsöffnung = "R";
        public const string Schacht = "S";
        public const string Sanitärgegenstand = "W";
        public const string Sonstige = "Z";
    }
    /// <summary>
    /// Values of HG313; ReadHaltung imports only A and C and uses A when the element is missing or
    /// empty.
    /// </summary>
    public class Haltungsart
    {
        public const string Kanal = "A";
        public const string Anschlussleitung = "B";
        public const string Entlastungsleitung = "C";
        public const string Sonstige = "Z";
    }
    /// <summary>
    /// Values of GO002 that choose which height and coordinate rules apply to a GO block.
    /// </summary>
    public class Geometrieobjektkennung
    {
        public const string Bauwerk = "B";
        public const string Deckel = "D";
        public const string Gerinne = "G";
        public const string Haltung = "H";
    }
    /// <summary>
    /// Child element names of a GP point inside a GO block; GP003/GP004 are read before GP005/GP006
    /// as the fallback coordinate pair.
    /// </summary>
    public class GP
    {
        public const string Punktbezeichnung = "GP001";
        public const string AngabeDesKoordinatensystems = "GP002";
        public const string Rechtswert = "GP003";
        public const string Hochwert = "GP004";
        public const string Ostkoordinate = "GP005";
        public const string Nordkooridinate = "GP006";
        public const string Hoehe = "GP007";
        public const string Lagegenauigkeit = "GP008";
        public const string Höhengenauigkeit = "GP009";
        public const string AngabeDesHoehensystems = "GP010";
    }


    #endregion

    /// <summary>
    /// Importer that fills the inherited extranSystem from one XML document, one record type at a
    /// time.
    /// </summary>
    public class ImportDWAM150 : ImportBasis, IDisposable
    {
        /// <summary>
        /// Number format with a comma decimal separator, used only when parsing with m_ni_en fails.
        /// </summary>
        protected NumberFormatInfo m_ni;
        /// <summary>
        /// Number format with a point decimal separator, tried first for every numeric field.
        /// </summary>
        protected NumberFormatInfo m_ni_en;
        /// <summary>
        /// Maps an RT002 street key to its StrasseDO; filled by ReadStrasse and read by
        /// GetStrassenname, and on duplicate keys the first record stays.
        /// </summary>
        protected Dictionary<string, StrasseDO> m_DictStrasse = new Dictionary<string, StrasseDO>();

        /// <summary>
        /// Initialisiert eine neue Instanz der ImportDWAM150 Klasse.
        /// </summary>  
        /// <param name="dateiname"></param> 
        /// <param name="system"></param> 
        public ImportDWAM150(string dateiname, EvdaniaSystem system) : base(dateiname, system)
        {
            // Both formats start from invariant-culture copies, so parsing does not depend on the
            // machine's culture.
            CultureInfo ci = CultureInfo.InvariantCulture;

            // Clone is needed because the invariant culture's NumberFormatInfo is read-only and
            // cannot take a new separator.
            m_ni = (NumberFormatInfo)ci.NumberFormat.Clone();
            m_ni.NumberDecimalSeparator = ",";
            m_ni_en = (NumberFormatInfo)ci.NumberFormat.Clone();
            m_ni_en.NumberDecimalSeparator = ".";
        }

        /// <summary>
        /// Einlesen der Datei
        /// </summary>
        protected override void ReadFile()
        {
            // When the path does not exist, UseDirectoryHint gets one chance to change Dateiname
            // before the second check.
            if (!File.Exists(Dateiname))
            {
                UseDirectoryHint();
            }

            // Still missing after the hint, the import stops here before any XML is read.
            if (!File.Exists(Dateiname)) throw new FileNotFoundException();

            XmlDocument doc = new XmlDocument();

            doc.Load(Dateiname);

            // Loading and handling are split so a caller that already holds an XmlDocument can
            // call ReadFromXmlDocument directly.
            ReadFromXmlDocument(doc);
        }

        public void ReadFromXmlDocument(XmlDocument doc)
        {
            // Only direct children of the root element are read, because each XPath is relative to
            // the root and has no descendant axis.
            XmlElement ele = doc.DocumentElement;
            // Street records have to come first: ReadSchacht and ReadHaltung look up street keys
            // in m_DictStrasse, which only this loop fills.
            foreach (XmlNode nodeRT in ele.SelectNodes("RT"))
            {
                ReadStrasse(nodeRT);
            }
            foreach (XmlNode nodeKG in ele.SelectNodes("KG"))
            {
                ReadSchacht(nodeKG);
            }

            foreach (XmlNode nodeHG in ele.SelectNodes("HG"))
            {
                ReadHaltung(nodeHG);
            }
        }

        /// <summary>
        /// Imports one KG node record as a SchachtDO, or as an outlet via Convert, provided it
        /// names a supported node type and has a non-empty KG001.
        /// </summary>
        protected void ReadSchacht(XmlNode nodeKG)
        {
            string knottenArt = ReadNodeText(nodeKG, KG.Knotenart);

            XmlNode nodeName = nodeKG.SelectSingleNode(KG.Knotenbezeichnung);
            // A missing or empty node type is logged as an error and treated as S, so such records
            // are still imported as plain manholes.
            if (string.IsNullOrEmpty(knottenArt))
            {
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, nodeName.InnerText, Resources.Knoten, Resources.KnotenTypNichtVorhandenSetzeSchacht, "Import");
                knottenArt = KnotenArt.Schacht;
            }

            // Every other type (for example E or G) is left out without any message.
            if (knottenArt != KnotenArt.FiktiverSchacht
                && knottenArt != KnotenArt.Auslass
                && knottenArt != KnotenArt.Schacht
                && knottenArt != KnotenArt.Bauwerk)
                return;

            if (nodeName == null) return;
            if (string.IsNullOrEmpty(nodeName.InnerText)) return;



            // All following fields are written to the object obtained under this name, so a second
            // KG record with the same KG001 writes to the same object again.
            SchachtDO schacht = extranSystem.GetByName<SchachtDO>(nodeName.InnerText, true);
            schacht.Kommentar = ReadNodeText(nodeKG, KG.Bemerkung);
            // The bottom height is worked out before the child loop runs, so it rests only on GO
            // heights and KG211, not on anything set by ImportGeometrie.
            schacht.Sohlhoehe0 = ErmittleSchachtsohle(schacht.Name, nodeKG);

            string strSkl = ReadNodeText(nodeKG, KG.Strassenname);
            // A street key found in m_DictStrasse takes priority; otherwise the plain street name
            // from KG102 is used, which may be empty.
            schacht.Strasse = GetStrassenname(ReadNodeText(nodeKG, KG.Straßenschluessel), strSkl);
            extranSystem.GetByName<StrasseDO>(schacht.Strasse, true);

            // Planungsstatus setzen
            foreach (XmlNode node in nodeKG.ChildNodes)
            {
                // Child elements are handled in document order, so with several GO blocks the
                // later ones can overwrite coordinates set by earlier ones, within the rules of
                // ImportGeometrieKnoten.
                switch (node.Name)
                {
                    case KG.Funktionszustand:
                        schacht.Planungsstatus = GetPlanungStatus(node.InnerText);
                        break;
                    case KG.Kanalnutzung:
                        bool bolKanalnutzung = true;
                        // An unknown usage code clears bolKanalnutzung, and the earlier Kanalart
                        // value stays.
                        EKanalart kanalart = GetKanalart(node.InnerText, ref bolKanalnutzung);
                        if (bolKanalnutzung)
                            schacht.Kanalart = kanalart;
                        break;
                    case "GO":
                        // A geometry error, such as a line definition under a node, only adds a
                        // warning, and the rest of the record is still imported.
                        try
                        {
                            ImportGeometrie(node, schacht);
                        }
                        catch (Exception ex)
                        {
                            extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Warning, schacht, "", ex.Message, "Import");

                        }
                        break;
                }
            }

            // This runs after the child loop, so the type-specific changes override the values set
            // there.
            switch (knottenArt)
            {
                case KnotenArt.Auslass:
                    // The conversion runs last, so every field set above is already on the object
                    // when it is converted.
                    schacht.Convert<AuslassDO>();
                    break;
                case KnotenArt.FiktiverSchacht:
                    // A fictitious manhole is always marked Vorhanden, whatever KG401 said.
                    schacht.Planungsstatus = EPlanungsstatus.Vorhanden;
                    break;
                case KnotenArt.Schacht:
                    break;
                case KnotenArt.Bauwerk:
                    // The note is put in front of the existing comment and separated by a line
                    // break, so the KG999 text is kept.
                    schacht.Kommentar = Evdania.Extran.Data.Net.Properties.Resources.M150BauwerkAlsSchachtImportiert + Environment.NewLine + schacht.Kommentar;
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// For each GO003 child of the GO block, hands the whole block to the point or line
        /// importer that fits the type; a mismatch between geometry type and element type throws,
        /// and callers catch this and log it.
        /// </summary>
        private void ImportGeometrie(XmlNode nodeGEO, EvdaniaObjektDO element)
        {
            foreach (XmlNode node in nodeGEO.ChildNodes)
            {
                if (node.Name != GO.Geometrieobjekttyp)
                    continue;

                switch (node.InnerText)
                {
                    case Geometrieobjekttyp.Punkt:
                        if (!(element is KnotenDO))
                        {
                            throw new Exception(Resources.PunktdefinitionNurKnoten);
                        }
                        // The whole GO block is passed, not just the GO003 node, because the
                        // importers read GO002 and the GP children from it.
                        ImportGeometrieKnoten(nodeGEO, element as KnotenDO);
                        break;
                    case Geometrieobjekttyp.Linie:
                        if (!(element is KanteDO))
                        {
                            throw new Exception(Resources.LiniendefinitionNurKante);
                        }
                        ImportGeometrieKanten(nodeGEO, element as KanteDO);
                        break;
                    case Geometrieobjekttyp.Polylinie:
                        if (!(element is KanteDO))
                        {
                            throw new Exception(Resources.PolyliniendefinitionNurKante);
                        }
                        ImportGeometrieKanten(nodeGEO, element as KanteDO);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Works out a manhole bottom height from three sources in order: the first GP007 in a GO
        /// block marked G, then the GP007 of a block marked D minus KG211, then the GP007 of a
        /// block marked B. It returns null if none of them gives a value.
        /// </summary>
        private double? ErmittleSchachtsohle(string name, XmlNode nodeKG)
        {
            double? val = this.ReadNodeValueNullable(name, nodeKG, "./GO[" + GO.Geometrieobjektkennung + "='" + Geometrieobjektkennung.Gerinne +  "']/GP" + "/" + GP.Hoehe, Resources.Schacht);

            // A direct bottom height takes priority over any derived value.
            if (val != null) return val;

            double? sohl_weg = this.ReadNodeValueNullable(name, nodeKG, KG.Schachttiefe, Resources.Schacht);
            double? deckel = this.ReadNodeValueNullable(name, nodeKG, "./GO[" + GO.Geometrieobjektkennung + "='" + Geometrieobjektkennung.Deckel + "']/GP" + "/" + GP.Hoehe, Resources.Schacht);

            // Example: D height 105.20 and KG211 depth 3.10 give a bottom height of 102.10; if
            // either value is missing, this step is skipped completely.
            if(sohl_weg != null && deckel != null)
            {
                return deckel - sohl_weg;
            }

            return this.ReadNodeValueNullable(name, nodeKG, "./GO[" + GO.Geometrieobjektkennung + "='" + Geometrieobjektkennung.Bauwerk + "']/GP" + "/" + GP.Hoehe, Resources.Schacht);
        }

        /// <summary>
        /// Returns the inner text of the first matching child, or an empty string when there is
        /// none, so callers never see null.
        /// </summary>
        private string ReadNodeText(XmlNode nod , string fieldname)
        {
            XmlNode node = nod.SelectSingleNode(fieldname);
            if (node != null)
                return node.InnerText;
            else return "";
        }
        /// <summary>
        /// Same as the nullable reader, but a missing, empty or unparsable value becomes 0, so the
        /// caller cannot tell a missing value from a real zero.
        /// </summary>
        private double ReadNodeValue(string NameObj, XmlNode nod, string fieldname , string objekttyp)
        {
            double? val = ReadNodeValueNullable(NameObj, nod, fieldname, objekttyp);
            if (val != null)
                return (double)val;
            return 0;
        }

        private string ReadNodeString(string NameObj, XmlNode nod, string fieldname)
        {
            XmlNode node = nod.SelectSingleNode(fieldname);
            if (node != null)
                return node.InnerText;

            return string.Empty;
        }
        
        /// <summary>
        /// Wraps the format-specific parse: the outer catch turns a failure under both formats into
        /// a validation warning for NameObj and returns null, so one bad field never stops the
        /// import.
        /// </summary>
        private double? ReadNodeValueNullable(string NameObj, XmlNode nod, string fieldname, string objecttype)
        {
            try
            {
                double? val;
                // The point-separated format is tried first and the comma format only if that
                // fails, so both "12.5" and "12,5" read as 12.5; a value that fits neither
                // throws from the comma attempt.
                try
                {
                    val = ReadNodeValueNullable(NameObj, nod, fieldname, m_ni_en);
                }
                catch (Exception)
                {
                    val = ReadNodeValueNullable(NameObj, nod, fieldname, m_ni);
                }

                return val;
            }
            catch (Exception ex)
            {
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Warning, NameObj, objecttype, ex.Message, "", "Import");
            }

            return null;
        }

        /// <summary>
        /// Returns null when the element is missing or has empty text; otherwise it parses with
        /// NumberStyles.Float, which allows no group separator, so "1,5" fails under the point
        /// format.
        /// </summary>
        private double? ReadNodeValueNullable(string NameObj , XmlNode nod , string fieldname ,NumberFormatInfo mi)
        {
            XmlNode node = nod.SelectSingleNode(fieldname);
            if(node != null && !string.IsNullOrEmpty(node.InnerText))
            {
                try
                {
                    return double.Parse(node.InnerText, NumberStyles.Float, mi);
                }
                catch (Exception ex)
                {
                    // The field name is added to the parser message, so the warning logged by the
                    // caller shows which element could not be read.
                    throw new Exception(ex.Message + " (" + Resources.Feld + " " + fieldname + ")");
                }
            }
            return null;
        }

        /// <summary>
        /// Sets pipe invert heights and line geometry from the GP points of a GO block; missing
        /// heights become 0 through ReadNodeValue.
        /// </summary>
        private void ImportGeometrieKanten(XmlNode nodeGEO , KanteDO kante)
        {
            XmlNodeList li = nodeGEO.SelectNodes("GP");
            // Example: with three GP points, the GP007 of the first point becomes SohlhoeheOben
            // and the GP007 of the third becomes SohlhoeheUnten; the middle point's height is not
            // used.
            if (li.Count >= 2 && kante is RohrDO)
            {
                (kante as RohrDO).SohlhoeheOben = ReadNodeValue(kante.Name, li[0], GP.Hoehe, Resources.Haltung);
                (kante as RohrDO).SohlhoeheUnten = ReadNodeValue(kante.Name, li[li.Count - 1], GP.Hoehe, Resources.Haltung);
            }
            // Geometry is only built from three or more points; a block with exactly two points
            // sets heights but leaves Geometry as it was.
            if (li.Count > 2)
            {
                List<Coordinate> li_coorden = new List<Coordinate>();
                foreach (XmlNode node in li)
                {
                    // SelectNodes("GP") already returns only GP elements, so this check never
                    // skips anything.
                    if (node.Name != "GP")
                        continue;

                   
                    // GP003/GP004 are preferred, and GP005/GP006 are read only when the first of
                    // the pair is missing or unparsable.
                    double? dNumberDE = ReadNodeValueNullable(kante.Name, node, GP.Rechtswert, Resources.Haltung);
                    if (dNumberDE == null)
                         dNumberDE = ReadNodeValueNullable(kante.Name, node, GP.Ostkoordinate, Resources.Haltung);

                    double? dNumberDN = ReadNodeValueNullable(kante.Name, node, GP.Hochwert, Resources.Haltung);
                    if (dNumberDN == null)
                        dNumberDN = ReadNodeValueNullable(kante.Name, node, GP.Nordkooridinate, Resources.Haltung);

                    // A coordinate missing in both systems becomes 0, so the point is still added
                    // at that axis value instead of being dropped.
                    li_coorden.Add(new Coordinate(dNumberDE.GetValueOrDefault(), dNumberDN.GetValueOrDefault()));
                }
                kante.Geometry = GeometryUtils.CreateLineString(li_coorden.ToArray());
            }
        }

        /// <summary>
        /// Sets node coordinates and, for manholes, the cover height from the GP points of one GO
        /// block, with rules that depend on its GO002 value; other GO002 values change nothing.
        /// </summary>
        private void ImportGeometrieKnoten(XmlNode nodeGEO, KnotenDO knot)
        {
            string GoKennung = ReadNodeString(knot.Name , nodeGEO, GO.Geometrieobjektkennung);

            foreach (XmlNode node in nodeGEO.ChildNodes)
            {
                if (node.Name != "GP")
                    continue;

                // For D blocks, coordinates are only filled while still null, so values already
                // set by an earlier block are kept.
                if (GoKennung == Geometrieobjektkennung.Deckel)
                {
                    if (knot is SchachtDO)
                    {
                        (knot as SchachtDO).Deckelhoehe0 = ReadNodeValueNullable(knot.Name, node, GP.Hoehe, Resources.Schacht);
                    }

                    // Each axis first tries GP003/GP004 and then GP005/GP006, but only for an axis
                    // still null.
                    if (knot.XKoordinate == null)
                        knot.XKoordinate = ReadNodeValueNullable(knot.Name, node, GP.Rechtswert, Resources.Schacht);
                    if (knot.YKoordinate == null)
                        knot.YKoordinate = ReadNodeValueNullable(knot.Name, node, GP.Hochwert, Resources.Schacht);

                    if (knot.XKoordinate == null)
                        knot.XKoordinate = ReadNodeValueNullable(knot.Name, node, GP.Ostkoordinate, Resources.Schacht);
                    if (knot.YKoordinate == null)
                        knot.YKoordinate = ReadNodeValueNullable(knot.Name, node, GP.Nordkooridinate, Resources.Schacht);
                }
                else if (GoKennung == Geometrieobjektkennung.Gerinne)
                {
                    // If neither GP003 nor GP005 holds a value, X is set to null here, clearing an
                    // earlier value.
                    knot.XKoordinate = ReadNodeValueNullable(knot.Name,node, GP.Rechtswert ,Resources.Schacht);
                    if (knot.XKoordinate == null)
                        knot.XKoordinate = ReadNodeValueNullable(knot.Name, node, GP.Ostkoordinate, Resources.Schacht);
                    knot.YKoordinate = ReadNodeValueNullable(knot.Name, node, GP.Hochwert, Resources.Schacht);
                    if (knot.YKoordinate == null)
                        knot.YKoordinate = ReadNodeValueNullable(knot.Name, node, GP.Nordkooridinate, Resources.Schacht);
                }
            }
        }
        /// <summary>
        /// Creates or updates a StrasseDO from an RT record whose RT001 is "001", named after its
        /// RT004 text, and records its RT002 key for later lookups.
        /// </summary>
        protected void ReadStrasse(XmlNode nodeRT)
        {
            string strSKL = string.Empty;

            XmlNode nodeName = nodeRT.SelectSingleNode(RT.Langtext);
            if (nodeName == null) return;
            if (string.IsNullOrEmpty(nodeName.InnerText)) return;

            XmlNode nodeRT001 = nodeRT.SelectSingleNode(RT.Tabelle);
            if (nodeRT001 == null) return;

            // The comparison is exact and ordinal, so a value like "1" or " 001" excludes the
            // record.
            if (!nodeRT001.InnerText.Equals("001")) return;


            // RT004 is the street's name, so two records with the same long text share one
            // StrasseDO.
            StrasseDO strasse = extranSystem.GetByName<StrasseDO>(nodeName.InnerText, true);

            foreach (XmlNode node in nodeRT.ChildNodes)
            {
                // Child elements are scanned in document order; RT004 is skipped because it
                // already served as the name.
                switch (node.Name)
                {
                    case RT.Schluessel:
                        strSKL = node.InnerText;
                        break;
                    case RT.Kurztext:
                        strasse.Kuerzel = node.InnerText;
                        break;
                    case RT.Bemerkung:
                        strasse.Kommentar = node.InnerText;
                        break;
                    case RT.Langtext:
                        break;
                }
            }

            // Records without a key can only be found by name, and a repeated key keeps its first
            // street.
            if (!string.IsNullOrEmpty(strSKL) && !m_DictStrasse.ContainsKey(strSKL))
                m_DictStrasse.Add(strSKL, strasse);
        }

        /// <summary>
        /// Returns the name of the street stored under strKey; otherwise returns strName unchanged
        /// after passing it to GetByName as well.
        /// </summary>
        private string GetStrassenname(string strKey, string strName)
        {
            if (m_DictStrasse.ContainsKey(strKey))
                return m_DictStrasse[strKey].Name;
            extranSystem.GetByName<StrasseDO>(strName, true);
            return strName;
        }

        /// <summary>
        /// Imports one HG record as a RohrDO if its HG313 is A or C, including its profile size,
        /// connected manholes, street, length, geometry and the code-mapped properties.
        /// </summary>
        protected void ReadHaltung(XmlNode nodeHG)
        {
            string name = string.Empty;
            XmlNode nodeName = nodeHG.SelectSingleNode(HG.Haltungsbezeichnung);
            if (nodeName == null)
            {
                // A GUID has 32 hex digits after the dashes are removed; the first 30 serve as the
                // name, so the record can still be imported and found by that name in the logged
                // error.
                name = Guid.NewGuid().ToString().Replace("-","").Substring(0,30);
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error,name , Resources.Haltung,Resources.HaltungNameNichtVorhandenSetzeZufall,"Import");
            }
            else
            {
               name = nodeName.InnerText;
            }

            string strHF = ReadNodeText(nodeHG, HG.Haltungsart);

            if (string.IsNullOrEmpty(strHF))
            {
                strHF = Haltungsart.Kanal;
                extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, name, Resources.Haltung, Resources.HaltungsartNichtVorhandenSetzeKanal, "Import");
            }

            // Pipes of type B and Z, and any unknown type, are skipped without a message.
            if (strHF != Haltungsart.Kanal && strHF != Haltungsart.Entlastungsleitung)
            {
                return;
            }   
                
            RohrDO haltung = extranSystem.GetByName<RohrDO>(name, true);

            // A missing profile height or width is stored as 0, not left empty.
            haltung.Geometrie1MM = ReadNodeValue(haltung.Name, nodeHG, HG.Profilhoehe, Resources.Haltung);
            haltung.Geometrie2MM = ReadNodeValue(haltung.Name, nodeHG, HG.Profilbreite, Resources.Haltung);
            // Manhole references are stored as the raw KG001 text, an empty string when the
            // element is missing; they are not checked against imported manholes here.
            haltung.SchachtUnten = ReadNodeText(nodeHG, HG.Schachtunten);
            haltung.SchachtOben = ReadNodeText(nodeHG, HG.Schachtoben);
            haltung.Kommentar = ReadNodeText(nodeHG, HG.Bemerkung);

            string strSkl = ReadNodeText(nodeHG, HG.Strassenname);
            haltung.Strasse = GetStrassenname(ReadNodeText(nodeHG, HG.Strassenschluessel), strSkl);
            haltung.Laenge = ReadNodeValue(haltung.Name , nodeHG, HG.Haltungslaenge , Resources.Haltung);
            extranSystem.GetByName<StrasseDO>(haltung.Strasse, true);
            
            // Only the first GO child is read, so with several GO blocks the later ones are
            // ignored, unlike in ReadSchacht.
            XmlNode nodeGEO = nodeHG.SelectSingleNode("GO");
            if (nodeGEO != null)
            {
                try
                {
                    // The GO block is imported before the child loop, so an error there is logged
                    // and the code-mapped fields below are still set.
                    ImportGeometrie(nodeGEO, haltung);
                }
                catch (Exception ex)
                {
                    extranSystem.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Warning, haltung, "", ex.Message, "Import");

                }
            }
            // Planungsstatus setzen
            foreach (XmlNode node in nodeHG.ChildNodes)
            {
                switch (node.Name)
                {
                    case HG.Funktionszustand:
                        haltung.Planungsstatus = GetPlanungStatus(node.InnerText);
                        break;
                    case HG.Materialart:
                        haltung.Materialart = GetMaterialart(node.InnerText);
                        break;
                    case HG.Profilart:
                        haltung.Profiltyp = GetProfiltyp(node.InnerText);
                        break;
                    case HG.Kanalnutzung:
                        bool bolKanalnutzung = true;
                        // An unknown usage code leaves Kanalart unchanged, as with manholes.
                        EKanalart kanalart = GetKanalart(node.InnerText, ref bolKanalnutzung);
                        if (bolKanalnutzung)
                            haltung.Kanalart = kanalart;
                        break;
                    case HG.Haltungsbezeichnung:
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Maps a channel usage code: R and B give Regenwasser, M gives Mischwasser, S gives
        /// Schmutzwasser; any other code clears b, and the Schmutzwasser returned then is only a
        /// placeholder the callers ignore.
        /// </summary>
        public EKanalart GetKanalart(string strPT, ref bool b)
        {
            b = true;
            switch (strPT)
            {
                case "R":
                case "B":
                    return EKanalart.Regenwasser;
                case "M":
                    return EKanalart.Mischwasser;
                case "S":
                    return EKanalart.Schmutzwasser;
                default:
                    b = false;
                    return EKanalart.Schmutzwasser;
            }
        }

        /// <summary>
        /// Maps an HG305 profile code; DN and RE both give Kreis, OV and U both give Maul, RI and
        /// GR give Rechteck, and BO or any unknown code gives Unbekannt.
        /// </summary>
        public EProfiltyp GetProfiltyp(string strPT)
        {
            switch (strPT)
            {
                case "BO":
                    return EProfiltyp.Unbekannt;
                case "DN":
                    return EProfiltyp.Kreis;
                case "EI":
                    return EProfiltyp.Ei;
                case "RI":
                case "GR":
                    return EProfiltyp.Rechteck;
                case "MA":
                    return EProfiltyp.MaulUsa;
                case "OV":
                    return EProfiltyp.Maul;
                case "RE":
                    return EProfiltyp.Kreis;
                case "U":
                    return EProfiltyp.Maul;
                default:
                    return EProfiltyp.Unbekannt;
            }
        }

        /// <summary>
        /// Maps an HG304 material code: CN, PVCM, PVCU and SZBK are handled first, and any other
        /// code is matched case-insensitively against the EMaterialart names.
        /// </summary>
        private EMaterialart GetMaterialart(string strKA)
        {
            EMaterialart kan = EMaterialart.Unbekannt;

            if (strKA == "CN")
                return EMaterialart.STZ;
            if (strKA == "PVCM" || strKA == "PVCU")
                return EMaterialart.PVC;
            if (strKA == "SZBK")
                return EMaterialart.SZB;

            try
            {
                // Enum.Parse throws on a name with no match, and the empty catch then leaves
                // Unbekannt as the result.
                kan = (EMaterialart)Enum.Parse(typeof(EMaterialart), strKA.ToUpper());
            }
            catch
            {
            }

            return kan;
        }

        /// <summary>
        /// Maps a KG401/HG401 state code: B, N and P give Geplant, V gives AusserBetrieb, and any
        /// other value, empty included, gives Vorhanden.
        /// </summary>
        private EPlanungsstatus GetPlanungStatus(string str)
        {
            switch (str)
            {
                case "B":
                    return EPlanungsstatus.Geplant;
                case "N":
                    return EPlanungsstatus.Geplant;
                case "P":
                    return EPlanungsstatus.Geplant;
                case "V":
                    return EPlanungsstatus.AusserBetrieb;
                default:
                    return EPlanungsstatus.Vorhanden;
            }
        }
    }
}
