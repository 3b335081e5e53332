/*
 * Imports infiltration elements (VersickerungselementDO) from an ISYBAU XML document in two
 * passes. The first pass walks the Stammdaten collective for nodes whose Bauwerkstyp is
 * Versickerungsanlage. For each one it creates, reuses or converts the matching system node and
 * fills its type, dimensions and general node data. It also fills hydraulic data when a
 * Speicherbauwerk hydraulic object of the same name exists. The second pass goes over all
 * Speicherbauwerk hydraulic objects and fills only elements that already exist and were not
 * handled in the first pass, with m_StillImported carrying the names between the passes.
 */
using System;
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using System.Text;
using System.Xml;
using System.Linq;

namespace Evdania.Extran.IsybauXML
{
    internal class ReaderVersickerungselement : ReaderKnoten
    {
        /// <summary>
        /// Holds the name of every structure met in the Stammdaten pass, so that ImportSpeicher
        /// does not import hydraulic data for it a second time.
        /// </summary>
        private List<string> m_StillImported;

        /// <summary>
        ///  statischer Konstruktor zum Aufbau aller System-Objekte (bisher noch ohne Tabellen).
        /// </summary>
        /// <param name="doc">Quell-XML-Dokument</param>
        /// <param name="nsMan">Namespace-Manager für das XML-Dokument</param>
        /// <param name="system">Ziel-System</param>
        /// <param name="strStammdaten">Name des Stamm-Kollektivs</param>
        /// <param name="strHydraulikdaten">Name des Hydraulikdaten-Kollektivs</param>
        public ReaderVersickerungselement(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system, string strStammdaten, string strHydraulikdaten)
            : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {
            m_StillImported = new List<string>();
        }

        /// <summary>
        /// Lesen die Objekte des in der Kontruktor angegebenen Kollektivs aus dem XML-Dokument und belegt Systemobjekte mit Werten.
        /// </summary>
        public override void Read()
        {
            // Only the Stammdaten collective whose Kennung equals the name given to the
            // constructor is read; without it neither pass runs, not even the hydraulic one.
            XmlNode nodStammKollBwAnlage = m_doc.SelectSingleNode("/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='" + m_strStammdaten + "']", m_nsMan);
            if (nodStammKollBwAnlage == null)
                return;
            // Each match is the Knoten element itself; its parent, the AbwassertechnischeAnlage,
            // is what gets passed on, so the paths in ImportSpeicherBauwerk and
            // ImportSpecificValuesSD start from there.
            foreach (XmlNode nodATA in nodStammKollBwAnlage.SelectNodes("./def:AbwassertechnischeAnlage[def:Objektart=" + Enums.ToStr(Objektart.Knoten) + "]/def:Knoten[def:KnotenTyp=" + Enums.ToStr(KnotenTyp.Bauwerk) + "]", m_nsMan))
            {
                XmlNode nodBwTyp = nodATA.SelectSingleNode("./def:Bauwerk/def:Bauwerkstyp", m_nsMan);
                if (nodBwTyp != null)
                {
                    // int.Parse throws on non-numeric text, which stops the whole read.
                    Bauwerkstyp bwtyp = (Bauwerkstyp)int.Parse(nodBwTyp.InnerText);
                    if (bwtyp == Bauwerkstyp.Versickerungsanlage)
                        ImportSpeicherBauwerk(nodATA.ParentNode, bwtyp);
                }
            }

            // An empty hydraulic collective name means a Stammdaten-only import, so no hydraulic
            // objects are looked at.
            if (m_strHydraulikdaten == string.Empty)
                return;
            foreach (XmlNode nodHO in GetHydraulikObjecte(HydrObjectTyp.Speicherbauwerk))
                ImportSpeicher(nodHO);
        }


        private void ImportSpeicher(XmlNode nodHO)
        {
            XmlNode nodName = nodHO.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
            if (nodName == null)
                return;
            // Names already handled by ImportSpeicherBauwerk are skipped, since that pass has
            // already applied any hydraulic data for them.
            if (m_StillImported.Where(n => n == nodName.InnerText).ToList().Count > 0)
                return;

            // Unlike the element creation in the first pass, this lookup passes false and the
            // method returns when nothing is found, so this pass only adds hydraulic data to
            // elements that already exist under the object's name.
            VersickerungselementDO versickerungselement = m_system.GetByName<VersickerungselementDO>(nodName.InnerText, false);
            if (versickerungselement == null)
                return;
            ImportSpeicherHydraulikdaten(versickerungselement, nodHO);
        }


        private void ImportSpeicherBauwerk(XmlNode nodATA, Bauwerkstyp bwtyp)
        {
            XmlNode nodName = nodATA.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
            if (nodName == null)
                return;
            // The name is recorded before any lookup, so it is skipped in the second pass even
            // when no element is made for it below.
            m_StillImported.Add(nodName.InnerText);
            KnotenDO knoten = m_system.GetByName<KnotenDO>(nodName.InnerText, false);
            XmlNode nodHO = GetHydraulikObject(nodName.InnerText, HydrObjectTyp.Speicherbauwerk);
            VersickerungselementDO bauwerk = null;
            // With a matching Speicherbauwerk hydraulic object, or when no hydraulic collective is
            // read, the node becomes a VersickerungselementDO: an existing one is reused, a node
            // of another type is converted, and a missing one is fetched by name with true.
            if (nodHO != null || m_strHydraulikdaten == string.Empty)
            {
                if (knoten == null)
                    bauwerk = m_system.GetByName<VersickerungselementDO>(nodName.InnerText, true);
                else if (knoten is VersickerungselementDO)
                    bauwerk = (VersickerungselementDO)knoten;
                else
                    bauwerk = knoten.Convert<VersickerungselementDO>();
                knoten = bauwerk;
            }
            // hier ist ein AP in eine Rigole umgewandelt worden
            else
            {
                // Only a missing node gets a new element here; an existing node of another type is
                // kept, bauwerk stays null, and the type-specific and hydraulic values below are
                // skipped for it.
                if (knoten == null)
                {
                    bauwerk = m_system.GetByName<VersickerungselementDO>(nodName.InnerText, true);
                    knoten = bauwerk;
                }
            }

            if (bauwerk != null)
                ImportSpecificValuesSD(nodATA, bauwerk);
            ImportATAnlageRoot(nodATA, knoten);
            ImportKnotenGeometrie(nodATA, knoten);
            ImportATAnlageUmweltparameter(nodATA, knoten);

            // nur wenn es schon ein Schacht ist werden die hydraulischen Parameter gesetzt
            if (nodHO != null && bauwerk != null)
                ImportSpeicherHydraulikdaten(bauwerk, nodHO);
        }

        /// <summary>
        /// Reads type and dimensions from the Versickerungsanlage element below the Knoten, with
        /// the path relative to the AbwassertechnischeAnlage node; a missing or non-numeric
        /// Versickerungsanlagetyp leaves the element unchanged.
        /// </summary>
        private void ImportSpecificValuesSD(XmlNode nodATA, VersickerungselementDO versickerungselement)
        {
            XmlNode nodVersAnlage = nodATA.SelectSingleNode("./def:Knoten/def:Bauwerk/def:Versickerungsanlage", m_nsMan);
            if (nodVersAnlage != null)
            {
                XmlNode nodVersTyp = nodVersAnlage.SelectSingleNode("./def:Versickerungsanlagetyp", m_nsMan);
                int AnlTyp;
                if (nodVersTyp != null && int.TryParse(nodVersTyp.InnerText, out AnlTyp))
                {
                    IsyVersickerungAnlTyp VersAnlTyp = (IsyVersickerungAnlTyp)AnlTyp;
                    EVersickerungselement he = Enums.GetVersAnlTypHE(VersAnlTyp);
                    versickerungselement.Typ = he;

                    // Only Kanal and Schacht carry dimensions here; any other mapped type sets
                    // just Typ.
                    switch (he)
                    {
                        case EVersickerungselement.Kanal:
                            {
                                XmlNode nodBreite = nodVersAnlage.SelectSingleNode("./def:Rohr_Rigole/def:Breite", m_nsMan);
                                if (nodBreite != null)
                                    versickerungselement.Breite = double.Parse(nodBreite.InnerText, m_ni);
                                XmlNode nodLaenge = nodVersAnlage.SelectSingleNode("./def:Rohr_Rigole/def:Laenge", m_nsMan);
                                if (nodLaenge != null)
                                    versickerungselement.Laenge = double.Parse(nodLaenge.InnerText, m_ni);
                                XmlNode nodTiefe = nodVersAnlage.SelectSingleNode("./def:Rohr_Rigole/def:Tiefe", m_nsMan);
                                if (nodTiefe != null)
                                    versickerungselement.Hoehe = double.Parse(nodTiefe.InnerText, m_ni);
                                XmlNode nodSKoeff = nodVersAnlage.SelectSingleNode("./def:Rohr_Rigole/def:Speicherkoeffizient", m_nsMan);
                                if (nodSKoeff != null)
                                    versickerungselement.Speicherkoeffizient = double.Parse(nodSKoeff.InnerText, m_ni);
                                break;
                            }
                        case EVersickerungselement.Schacht:
                            {
                                XmlNode nodBreite = nodVersAnlage.SelectSingleNode("./def:Versickerungsschacht/def:Breite", m_nsMan);
                                // Breite is multiplied by 1000 and truncated to an int, e.g. 1.25
                                // gives 1250; Laenge is used only when Breite is missing.
                                if (nodBreite != null)
                                    versickerungselement.Durchmesser = (int)(double.Parse(nodBreite.InnerText, m_ni) * 1000);
                                else
                                {
                                    XmlNode nodLaenge = nodVersAnlage.SelectSingleNode("./def:Versickerungsschacht/def:Laenge", m_nsMan);
                                    if (nodLaenge != null)
                                        versickerungselement.Durchmesser = (int)(double.Parse(nodLaenge.InnerText, m_ni) * 1000);
                                }
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Fills conductivity, storage table, full-filling height and initial water level from the
        /// Speicherbauwerk element; it reads the element's Sohlhoehe and Gelaendehoehe, so these
        /// must already hold their values when it runs.
        /// </summary>
        private void ImportSpeicherHydraulikdaten(VersickerungselementDO versickerungselement, XmlNode nodHO)
        {
            XmlNode nodSpeicher = nodHO.SelectSingleNode("./def:Speicherbauwerk", m_nsMan);
            if (nodSpeicher == null)
                return;
            XmlNode nodKfWert = nodSpeicher.SelectSingleNode("./def:KfWertSohle", m_nsMan);
            if (nodKfWert != null)
                versickerungselement.HydrLeitfaehigkeit = double.Parse(nodKfWert.InnerText, m_ni);

            XmlNode nodVLK = nodSpeicher.SelectSingleNode("./def:Volumenkennlinie", m_nsMan);
            XmlNode nodAnfvol;
            if (nodVLK != null)
            {
                // A volume curve makes the element a Speicher, overriding the type taken from the
                // Stammdaten.
                versickerungselement.Typ = EVersickerungselement.Speicher;
                XmlNodeList nodWerte = nodVLK.SelectNodes("./def:Werte", m_nsMan);
                // Arrays are sized by the number of Werte entries; an entry lacking Wasserstand or
                // Volumen keeps zeros at its index, because the index still advances.
                double[] arrVol = new double[nodWerte.Count];
                double[] arrH = new double[nodWerte.Count];
                int idxKanten = 0;
                double hMax = double.MinValue;
                foreach (XmlNode nodValues in nodWerte)
                {
                    XmlNode h = nodValues.SelectSingleNode("./def:Wasserstand", m_nsMan);
                    XmlNode vol = nodValues.SelectSingleNode("./def:Volumen", m_nsMan);
                    if (h != null && vol != null)
                    {
                        arrVol[idxKanten] = double.Parse(vol.InnerText, m_ni);
                        // Water levels are stored relative to Sohlhoehe, so the table keys are
                        // heights above the bottom.
                        arrH[idxKanten] = double.Parse(h.InnerText, m_ni) - versickerungselement.Sohlhoehe;
                        hMax = Math.Max(arrH[idxKanten], hMax);
                    }
                    idxKanten++;
                }

                if (versickerungselement.Tabelle == null)
                    versickerungselement.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
                else
                    versickerungselement.Tabelle.Clear();
                // Converts the highest relative level back to an absolute one, e.g. Sohlhoehe
                // 100.0 and top relative level 2.5 give 102.5.
                versickerungselement.HoeheVollfuellung = hMax + versickerungselement.Sohlhoehe;
                double steigung = 0;
                // Table values are volume per height. The first interval writes its secant slope
                // at both ends. Each later value is chosen so that the mean of the previous and
                // new value equals the secant slope, which makes a linear profile hold exactly the
                // volume difference. For (h, V) = (0, 0), (1, 2), (2, 6): i=1 gives 2 at h=0 and
                // h=1; i=2 gives secant 4, then (4 - 2) * 2 + 2 = 6 at h=2, and (2 + 6) / 2 * 1 =
                // 4 matches. Fewer than two entries leave the table empty.
                for (int i = 1; i < nodWerte.Count; i++)
                {
                    double dh = arrH[i] - arrH[i - 1];
                    double zwisGef = steigung;
                    // With a zero height step no division is made: the first interval then writes
                    // 0, and later ones repeat the previous value.
                    if (i == 1)
                    {
                        if (dh != 0.0)
                            zwisGef = (arrVol[i] - arrVol[i - 1]) / dh;
                        versickerungselement.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(arrH[i - 1], zwisGef));
                    }
                    else if (dh != 0.0)
                    {
                        zwisGef = (arrVol[i] - arrVol[i - 1]) / dh;
                        zwisGef = (zwisGef - steigung) * 2 + steigung;
                    }
                    versickerungselement.Tabelle.Add(new EvdaniaKeyValuePair<double, double>(arrH[i], zwisGef));
                    steigung = zwisGef;
                }
            }
            else
            {
                // Without a volume curve the full-filling height is the ground level.
                versickerungselement.HoeheVollfuellung = versickerungselement.Gelaendehoehe;
            }
            // This runs after the table and full-filling height are set, so CalcAnfangswasserstand
            // sees the values of this import.
            nodAnfvol = nodSpeicher.SelectSingleNode("./def:Anfangsvolumen", m_nsMan);
            if (nodAnfvol != null)
            {
                double anfVol = double.Parse(nodAnfvol.InnerText, m_ni);
                CalcAnfangswasserstand(versickerungselement, anfVol);
            }
        }
    }
}
