/*
 * Imports manholes from one master data collection of an ISYBAU XML document into the
 * EvdaniaSystem model. Read picks the collection by its identifier and imports each node of type
 * schacht through ImportSchachtKnoten. When the flag is set, it also imports connection points
 * whose names GetAPsAnHaltungen returns. It then creates fictitious manholes for several structure
 * types and warns when connection points exist. ImportSchachtKnoten fills one SchachtDO from the
 * plant element: base data, shaft details, geometry, a derived cover or invert height, street,
 * environment parameters and, when a hydraulic collection is set, hydraulic details.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Business.Framework;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Klasse zum Einlesen von Schachtobjekten
    /// </summary>
    internal class ReaderSchacht : ReaderKnoten
    {
        /// <summary>
        /// Ap als Schacht behandeln wenn an einer Haltung angeschlossen
        /// </summary>
        private bool m_bApAlsSchachtWennAnHaltung;

        #region Öffentliche Schnittstelle

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ReaderSchacht"/>-Klasse.
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="nsMan"></param>
        /// <param name="system"></param>
        /// <param name="strStammdaten"></param>
        /// <param name="strHydraulikdaten"></param>
        /// <param name="bApAlsSchachtWennAnHaltung"></param>
        public ReaderSchacht(XmlDocument doc, XmlNamespaceManager nsMan,
           EvdaniaSystem system, string strStammdaten, string strHydraulikdaten, bool bApAlsSchachtWennAnHaltung)
            : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {
            // Read checks this flag to decide whether connection points attached to pipes are
            // imported as manholes too.
            m_bApAlsSchachtWennAnHaltung = bApAlsSchachtWennAnHaltung;
        }

        /// <summary>
        /// Einlesen der Schachtobjekte
        /// </summary>
        public override void Read()
        {
            XmlNode STARootnode = m_doc.SelectSingleNode("/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='"
              + m_strStammdaten + "']", m_nsMan);
            // Without a master data collection of that identifier nothing is imported: no
            // manholes, no fictitious manholes and no connection-point warning.
            if (STARootnode == null) return;

            // The query selects the Knoten child, so its ParentNode, the AbwassertechnischeAnlage
            // element, is what ImportSchachtKnoten reads from.
            foreach (XmlNode nodATA in STARootnode.SelectNodes("./def:AbwassertechnischeAnlage[def:Objektart="
              + Enums.ToStr(Objektart.Knoten) + "]/def:Knoten[def:KnotenTyp="
              + Enums.ToStr(KnotenTyp.schacht) + "]", m_nsMan))
            {
                ImportSchachtKnoten(nodATA.ParentNode);
            }

            if (m_bApAlsSchachtWennAnHaltung)
            {
                // A connection point is imported only when its Objektbezeichnung appears in this
                // name list; an empty list skips the second query entirely.
                List<string> lstAPs = GetAPsAnHaltungen();
                if (lstAPs.Count > 0)
                {
                    foreach (XmlNode nodATA in STARootnode.SelectNodes("./def:AbwassertechnischeAnlage[def:Objektart="
                      + Enums.ToStr(Objektart.Knoten) + "]/def:Knoten[def:KnotenTyp="
                      + Enums.ToStr(KnotenTyp.AnschlPunkt) + "]", m_nsMan))
                    {
                        XmlNode nodName = nodATA.ParentNode.SelectSingleNode("def:Objektbezeichnung", m_nsMan);
                        if (nodName != null && lstAPs.Contains(nodName.InnerText))
                        {
                            // Unlike ordinary manholes, these get a resource text appended to
                            // their comment.
                            ImportSchachtKnoten(nodATA.ParentNode, Properties.Resources.ApAlsSchachtImportiert);
                        }
                    }
                }
            }

            #region Behandlung fiktiver Schächte
            // Each call creates one fictitious manhole for every structure of that type that has
            // an Objektbezeichnung.
            ImportFiktiveSchaechte(Bauwerkstyp.Klaeranlage);
            ImportFiktiveSchaechte(Bauwerkstyp.Behandlungsanlage);
            ImportFiktiveSchaechte(Bauwerkstyp.Zisterne);

            //die werden in kanten ausgelesen
            if (String.IsNullOrEmpty(m_strHydraulikdaten))
            {
                // These four types become manholes here only when no hydraulic collection
                // identifier is given.
                ImportFiktiveSchaechte(Bauwerkstyp.Wehr_Ueberlauf);
                ImportFiktiveSchaechte(Bauwerkstyp.Pumpwerk);
                ImportFiktiveSchaechte(Bauwerkstyp.Pumpe);
                ImportFiktiveSchaechte(Bauwerkstyp.Drossel);
            }
            #endregion

            #region Importwarnung für APs
            XmlNodeList lstAPNodes = STARootnode.SelectNodes("./def:AbwassertechnischeAnlage[def:Objektart="
              + Enums.ToStr(Objektart.Knoten) + "]/def:Knoten[def:KnotenTyp="
              + Enums.ToStr(KnotenTyp.AnschlPunkt) + "]", m_nsMan);

            bool bAPsVorhanden = false;

            // The loop only sets the flag when the list has at least one entry, so the warning is
            // added once, however many connection points exist.
            foreach (XmlNode nodATA in lstAPNodes)
            {
                bAPsVorhanden = true;
            }

            if (bAPsVorhanden)
            {
                m_system.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Warning, String.Empty, String.Empty, Properties.Resources.APsVorhanden);
            }
            #endregion

        }

        /// <summary>
        /// Legt für die Bauwerke des angegebenen Typs fiktive Schächte an
        /// </summary>
        /// <param name="typ"></param>
        private void ImportFiktiveSchaechte(Bauwerkstyp typ)
        {
            // Structures without an Objektbezeichnung are skipped silently; each other structure
            // gets an information message naming the structure and its type before its manhole is
            // fetched.
            foreach (XmlNode nodATA in GetAbwTechnAnlagenBauwerke(typ))
            {
                XmlNode nodName = nodATA.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
                if (nodName == null) continue;

                m_system.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Information, "", "",
                    String.Format(Properties.Resources.BauwerkAlsFiktSchachtAngelegt, nodName.InnerText, typ));

                SchachtDO cSchacht = m_system.GetByName<SchachtDO>(nodName.InnerText, true);
                // Only status, comment and geometry are set, so these manholes get no shaft
                // details, street, environment parameters or hydraulic data.
                cSchacht.Planungsstatus = EPlanungsstatus.GEAENDERT;
                cSchacht.Kommentar = String.Format(Properties.Resources.FiktiveSchachtAusIsy2006Import, typ);
                ImportKnotenGeometrie(nodATA, cSchacht);
            }
        }

        /// <summary>
        /// Importiert einen Schacht aus einer abwassertechnischen Anlage des Stammdatenkollektivs
        /// </summary>
        /// <param name="nodATA"></param>
        /// <param name="kommentar"></param>
        private void ImportSchachtKnoten(XmlNode nodATA, string kommentar = "")
        {
            // Objektbezeichnung: Pflichtangabe
            XmlNode nodName = nodATA.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
            // Without an Objektbezeichnung the element cannot be matched to a system object, so it
            // is skipped.
            if (nodName == null) return;

            SchachtDO cSchacht =
                m_system.GetByName<SchachtDO>(nodName.InnerText, true);

            ImportATAnlageRoot(nodATA, cSchacht);

            // double.MinValue marks a missing Schachttiefe, so the height derivation below runs
            // only when a depth was read.
            double tiefe = double.MinValue;
            XmlNode nodBF2006 = nodATA.SelectSingleNode("./def:Knoten/def:Schacht", m_nsMan);
            if (nodBF2006 != null)
            {
                // Children are matched by Name, which is the qualified name, so only the
                // unprefixed element names listed in the cases take effect and all other children
                // are ignored.
                foreach (XmlNode node in nodBF2006.ChildNodes)
                {
                    switch (node.Name)
                    {
                        case "SchachtFunktion":
                            int iVal;
                            // A non-numeric SchachtFunktion leaves Sonderschacht unchanged; the
                            // value 2 sets it to true and any other number sets it to false.
                            if (!int.TryParse(node.InnerText, out iVal)) break;
                            cSchacht.Sonderschacht = iVal == 2;
                            break;
                        case "Schachttiefe":
                            // Unlike SchachtFunktion, a depth that cannot be parsed raises an
                            // exception instead of being skipped.
                            tiefe = double.Parse(node.InnerText, m_ni);
                            break;
                        case "Innenschutz":
                            // wird mom HG-Beton sein, wird nicht in ISYBAU unterschieden
                            break;
                    }
                }
                // Runs only when a Schacht element exists.
                ImportSchachtKonstruktion(nodBF2006, cSchacht);
            }

            // The new text is joined to an existing comment with a line break; when the existing
            // comment is empty, the text is set without a separator.
            if (!String.IsNullOrEmpty(kommentar))
                cSchacht.Kommentar = cSchacht.Kommentar + (String.IsNullOrEmpty(cSchacht.Kommentar) == true ? String.Empty : Environment.NewLine) + kommentar;

            // The derivation below reads Deckelhoehe0 and Sohlhoehe0 after the geometry import, so
            // it only fills heights that are still unset at that point.
            ImportKnotenGeometrie(nodATA, cSchacht);

            // Sohlhöhe oder Deckelhöhe ermitteln
            if (!cSchacht.Deckelhoehe0.HasValue && tiefe != double.MinValue)
            {
                //Deckel ist unbekannt, Sohle liegt an, berechne Deckel
                if (cSchacht.Sohlhoehe0.HasValue)
                {
                    // Example: an invert of 100.20 and a depth of 2.50 give a cover and ground
                    // height of 102.70.
                    cSchacht.Gelaendehoehe = cSchacht.Deckelhoehe = cSchacht.Sohlhoehe + tiefe;
                }
            }
            // This block requires an unknown invert, while the one above requires a known invert,
            // so at most one of the two derivations changes a value.
            if (!cSchacht.Sohlhoehe0.HasValue && tiefe != double.MinValue)
            {
                //Sohle ist unbekannt, Deckel liegt an, berechne Sohle
                if (cSchacht.Deckelhoehe0.HasValue)
                {
                    // Example: a cover of 102.70 and a depth of 2.50 give an invert of 100.20.
                    cSchacht.Sohlhoehe = cSchacht.Deckelhoehe - tiefe;
                }
            }

            StrasseDO strasse = GetStrasseFromATAnlageLage(nodATA);
            // When no street is found, StrasseRef stays as it was.
            if (strasse != null) cSchacht.StrasseRef = strasse;

            ImportATAnlageUmweltparameter(nodATA, cSchacht);

            // Hydraulic details are read for every manhole imported here whenever the hydraulic
            // collection identifier is not the empty string.
            if (m_strHydraulikdaten != String.Empty)
                ImportSchachtHydraulikdaten(cSchacht);

        }

        /// <summary>
        /// Importiert den Detailreiter Schacht
        /// </summary>
        /// <param name="schacht"></param>
        protected void ImportSchachtHydraulikdaten(SchachtDO schacht)
        {
            // Erst HO holen
            XmlNode nodHO = GetHydraulikObject(schacht.Name, HydrObjectTyp.schacht);

            // Without a matching hydraulic object of type schacht, the manhole keeps its current
            // hydraulic values.
            if (nodHO != null)
            {
                //DruckdichterDeckel
                XmlNode nodDD = nodHO.SelectSingleNode("./def:Schacht/def:DruckdichterDeckel", m_nsMan);
                if (nodDD != null)
                {
                    try
                    {
                        // bool.Parse accepts the words true or false; the catch falls back to an
                        // integer, where 0 gives false and any other number gives true, and any
                        // other text leaves the value unchanged.
                        schacht.DruckdichterDeckel = bool.Parse(nodDD.InnerText);
                    }
                    catch (FormatException)
                    {
                        int val;
                        if (int.TryParse(nodDD.InnerText, out val))
                            schacht.DruckdichterDeckel = Convert.ToBoolean(val);

                    }
                }

                //SchachtLangzeitExt_Bagatellgrenze
                XmlNode nodGU = nodHO.SelectSingleNode("./def:Schacht/def:GrenzeUeberstauUnschaedlich", m_nsMan);
                if (nodGU != null)
                {

                    try
                    {
                        // Any parse failure is swallowed, so the Bagatellgrenze keeps its previous
                        // value.
                        schacht.SchachtLangzeitExt_Bagatellgrenze = double.Parse(nodGU.InnerText, m_ni);
                    }
                    catch { };
                }
            }
        }

        /// <summary>
        /// Importiert die Konstruktionsdetails vom zugehörigen Schachtobjekt.
        /// Der Durchmesser der Schächte ist Pflichtangabe in den STAs und muss nicht aus dem Volumen abgeleitet werden.
        /// </summary>
        /// <param name="nodSchacht"></param>
        /// <param name="schacht"></param>
        protected void ImportSchachtKonstruktion(XmlNode nodSchacht, SchachtDO schacht)
        {
            XmlNode nodSchachtKInnen = nodSchacht.SelectSingleNode("./def:Unterteil/def:LaengeUnterteil", m_nsMan);

            if (nodSchachtKInnen != null)
            {
                // The value is multiplied by 1000 and truncated to int; for example, 1.25 becomes
                // 1250 and 0.8004 becomes 800.
                schacht.Durchmesser = (int)(double.Parse(nodSchachtKInnen.InnerText, m_ni) * 1000);
            }


        }

        #endregion
    }
}
