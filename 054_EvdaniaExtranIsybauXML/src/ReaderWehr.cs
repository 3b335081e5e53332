/*
 * Imports weirs (WehrDO) from the hydraulic collective of an ISYBAU XML document. Read passes each
 * hydraulic weir object to the inherited ImportBauwerk<WehrDO>, then passes each Stammdaten
 * structure of type Wehr_Ueberlauf to TestStammBauwerk. ImportBauwerkSpezWerte overrides the base
 * hook to map the ISYBAU weir type onto type, backflow flap and movable sill, and reads the sill
 * length, discharge coefficient and heights.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using System.Xml;

namespace Evdania.Extran.IsybauXML
{
    // Wehre Abw.T.A.
    internal class ReaderWehr : ReaderBauwerk
    {
        /// <summary>
        ///  statischer Konstruktor zum Aufbau aller System-Objekte (bisher noch ohne Tabellen).
        /// </summary>
        /// <param name="doc">Quell-XML-Dokument</param>
        /// <param name="nsMan">Namespace-Manager für das XML-Dokument</param>
        /// <param name="system">Ziel-System</param>
        /// <param name="strStammdaten">Name des Stamm-Kollektivs</param>
        /// <param name="strHydraulikdaten">Name des Hydraulikdaten-Kollektivs</param>
        public ReaderWehr(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system, string strStammdaten, string strHydraulikdaten)
            : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {
        }
        /// <summary>
        /// Lesen die Objekte des in der Kontruktor angegebenen Kollektivs aus dem XML-Dokument und belegt Systemobjekte mit Werten.
        /// </summary>
        public override void Read()
        {
            // Without a hydraulic collective nothing is read, not even the Stammdaten weir
            // structures.
            if (m_strHydraulikdaten == string.Empty)
                return;

            // Bauwerke
            foreach (XmlNode nodHO in GetHydraulikObjecte(HydrObjectTyp.wehr))
                ImportBauwerk<WehrDO>(nodHO);
            // The Stammdaten structures are checked only after every hydraulic weir has been
            // imported.
            foreach (XmlNode nodATA in GetAbwTechnAnlagenBauwerke(Bauwerkstyp.Wehr_Ueberlauf))
                TestStammBauwerk(nodATA, Bauwerkstyp.Wehr_Ueberlauf);
        }

        protected override void ImportBauwerkSpezWerte(XmlNode nodHO, KanteDO kante)
        {
            // The cast throws if the edge handed in is not a WehrDO.
            WehrDO wehr = (WehrDO)kante;
            XmlNode nodWehrtyp = nodHO.SelectSingleNode("./def:Wehr/def:WehrTyp", m_nsMan);
            if (nodWehrtyp != null)
            {
                WehrtypIsy wehrTyp = (WehrtypIsy)int.Parse(nodWehrtyp.InnerText);
                // Codes not listed in the switch leave Typ, Rueckschlagklappe and Verfahrbar
                // unchanged, and int.Parse throws on non-numeric text.
                switch (wehrTyp)
                {
                    case WehrtypIsy.Seiten_2:
                    case WehrtypIsy.InFliessRichtng_7:
                        wehr.Typ = EWehr.Querwehr;
                        wehr.Rueckschlagklappe = false;
                        break;
                    case WehrtypIsy.Quer_1:
                        wehr.Typ = EWehr.Seitenwehr;
                        wehr.Rueckschlagklappe = false;
                        break;
                    case WehrtypIsy.QuerMitRueckKlap_3:
                        wehr.Typ = EWehr.Seitenwehr;
                        wehr.Rueckschlagklappe = true;
                        break;
                    case WehrtypIsy.SeitenMitRueckKlap_4:
                        wehr.Typ = EWehr.Querwehr;
                        wehr.Rueckschlagklappe = true;
                        break;
                    case WehrtypIsy.SeitenMitBewSchwelle_6:
                    case WehrtypIsy.InFliessRichtBewSchwell_8:

                        wehr.Typ = EWehr.Querwehr;
                        wehr.Rueckschlagklappe = false;
                        // Verfahrbar is only ever set to true; the other cases leave any earlier
                        // value as it is.
                        wehr.Verfahrbar = true;
                        break;
                    case WehrtypIsy.QuerMitBewSchwelle_5:

                        wehr.Typ = EWehr.Seitenwehr;
                        wehr.Rueckschlagklappe = false;
                        wehr.Verfahrbar = true;
                        break;
                }
            }

            // The node variable is reused for each optional value; a missing element leaves its
            // property unchanged.
            nodWehrtyp = nodHO.SelectSingleNode("./def:Wehr/def:LaengeWehrschwelle", m_nsMan);
            if (nodWehrtyp != null)
            {
                wehr.Geometrie2 = double.Parse(nodWehrtyp.InnerText, m_ni);
            }
            nodWehrtyp = nodHO.SelectSingleNode("./def:Wehr/def:Ueberfallbeiwert", m_nsMan);
            if (nodWehrtyp != null)
            {
                wehr.Ueberfallbeiwert = double.Parse(nodWehrtyp.InnerText, m_ni);
            }
            nodWehrtyp = nodHO.SelectSingleNode("./def:Wehr/def:Schwellenhoehe", m_nsMan);
            if (nodWehrtyp != null)
            {
                wehr.Schwellenhoehe = double.Parse(nodWehrtyp.InnerText, m_ni);
            }
            // Schwellenhoehe is read first, so the difference uses the imported sill height, e.g.
            // Kammerhoehe 2.5 and Schwellenhoehe 1.8 give 0.7; without a Schwellenhoehe element,
            // the value already on the weir is subtracted.
            nodWehrtyp = nodHO.SelectSingleNode("./def:Wehr/def:Kammerhoehe", m_nsMan);
            if (nodWehrtyp != null)
            {
                // Übfallhöhe wird im Editor als Geo1 geführt
                wehr.Geometrie1 = double.Parse(nodWehrtyp.InnerText, m_ni) - wehr.Schwellenhoehe;
            }
        }
    }
}
