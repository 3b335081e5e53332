/*
 * Imports outlet structures from an ISYBAU XML document into the EXTRAN system model. Read first
 * reports screens and rakes that have no hydraulic counterpart. It then imports every master-data
 * structure node with Bauwerkstyp 5 as an AuslassDO, together with its root data, geometry and
 * environment parameters. When a hydraulic collection is configured, each imported outlet also
 * gets its frauslass hydraulic settings. A final pass over the hydraulic frauslass objects
 * converts outlets that were created as shafts, and reports outlets that exist only in the
 * hydraulic data.
 */
using System;
using System.Xml;
using Evdania.Business.Framework;
using Evdania.Extran.Simulation;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Basestructures.Enums;
using System.Collections.Generic;

namespace Evdania.Extran.IsybauXML
{
    using Extran = Evdania.Extran.Data.DataObjects;

    class ReaderAuslaufbauwerk : ReaderKnoten
    {
        /// <summary>
        /// Collects the name of every outlet handed to ImportAuslaufBauwerk, added before any
        /// lookup; duplicates are kept and the list lives as long as the reader instance.
        /// </summary>
        private List<string> m_StillImported;

        public ReaderAuslaufbauwerk(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system,
            String strStammdaten, string strHydraulikdaten) :
            base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {
            m_StillImported = new List<string>();
        }

        /// <summary>
        /// The master-data pass runs before the hydraulic pass, so outlets read from master data
        /// already carry their hydraulic values when the frauslass loop starts.
        /// </summary>
        public override void Read()
        {
            // Test, ob es zu allen sonstigen "Bauwerken" vom Typ Rechen oder Sieb Hydraulik-
            // Objekte vorliegen. Für Rechen und Siebe gibt es in EXTRAN (7.5) aktuell kein
            // Äquivalent)
            TestBauwerke();

            // m_strStammdaten is placed verbatim between single quotes, so only the collection
            // whose Kennung equals it matches; if none matches, Read returns before the hydraulic
            // pass, and no missing-outlet messages are produced either.
            XmlNode nodStammdaten =
                m_doc.SelectSingleNode("/def:Identifikation/def:Datenkollektive/def:Stammdatenkollektiv[def:Kennung='" +
                                       m_strStammdaten + "']", m_nsMan);
            if (nodStammdaten == null)
            {
                return;
            }

            // Auslass (ohne Hydraulik)
            foreach (XmlNode nodATA in
                nodStammdaten.SelectNodes("./def:AbwassertechnischeAnlage[def:Objektart=" +
                                          Enums.ToStr(Objektart.Knoten) + "]/def:Knoten[def:KnotenTyp=" +
                                          Enums.ToStr(KnotenTyp.Bauwerk) + "]", m_nsMan))
            {
                XmlNode nodBauwerk = nodATA.SelectSingleNode("./def:Bauwerk/def:Bauwerkstyp", m_nsMan);
                // Int32.Parse throws a FormatException on non-numeric Bauwerkstyp text, which
                // aborts Read; structure nodes without a Bauwerkstyp child are skipped.
                if (nodBauwerk != null && Int32.Parse(nodBauwerk.InnerText) == 5)
                {
                    // The loop variable is the Knoten child, so ParentNode is the
                    // AbwassertechnischeAnlage element that holds Objektbezeichnung and the root
                    // data ImportAuslaufBauwerk reads.
                    ImportAuslaufBauwerk(nodATA.ParentNode);
                }
            }

            // Auslass mit Hydraulik
            if (m_strHydraulikdaten == string.Empty)
            {
                return;
            }

            // Each frauslass hydraulic object falls into one of three cases: a master-data shaft
            // of the same name is converted, a master-data outlet structure of that name needs
            // nothing more, and any other name is reported.
            foreach (var nodHO in GetHydraulikObjecte(HydrObjectTyp.frauslass))
            {
                XmlNode nodName = ((XmlNode) nodHO).SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
                if (ExistsStammKnotenObject(nodName.InnerText, KnotenTyp.schacht))
                {
                    Extran.SchachtDO schacht = m_system.GetByName<Extran.SchachtDO>(nodName.InnerText, false);
                    // If the name exists as a master-data shaft but no SchachtDO of that name is
                    // in the system, the object is passed over without a message.
                    if (schacht != null)
                    {
                        // Falsch angelegter Auslass upgraden
                        ImportAuslaufSchacht(schacht);
                    }
                }
                    // Nur hydraulische Informationen - Knoten vom Typ Auslassbauwerk wurde nicht aus dem Stammdaten-
                    // Kollektiv importiert
                else if (!ExistsStammBauwerkObject(nodName.InnerText, KnotenTyp.Bauwerk, Bauwerkstyp.Auslaufbauwerk))
                {
                    // The error is attached to no object or property, only the formatted text
                    // carries the outlet name.
                    m_system.Validator.AddErrorMessage(ValidationType.Error, string.Empty, string.Empty,
                        String.Format(Resources.AuslassNichtInStammKollektiv, nodName.InnerText));
                }
            }
        }

        /// <summary>
        /// Reports only and imports nothing: each Rechen or Sieb entry that has an
        /// Objektbezeichnung yields one Information message, and entries without a name are skipped
        /// without a message.
        /// </summary>
        public void TestBauwerke()
        {
            // Liegt zu Rechen oder Siebe ein Hydraulik-Objekt vor
            // -> nicht Unterstützte Bauwerkstypen
            foreach (var nodHO in GetAbwTechnAnlagenBauwerke(Bauwerkstyp.Rechen))
            {
                XmlNode nameHO = ((XmlNode) nodHO).SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
                if (nameHO != null)
                {
                    m_system.Validator.AddErrorMessage(ValidationType.Information, "", "",
                        String.Format(Resources.KeinHydraulBauwerk, nameHO.InnerText,
                            Enums.ToStr(Bauwerkstyp.Rechen)));
                }
            }

            foreach (var nodHO in GetAbwTechnAnlagenBauwerke(Bauwerkstyp.Sieb))
            {
                XmlNode nameHO = ((XmlNode) nodHO).SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
                if (nameHO != null)
                {
                    m_system.Validator.AddErrorMessage(ValidationType.Information, "", "",
                        String.Format(Resources.KeinHydraulBauwerk, nameHO.InnerText,
                            Enums.ToStr(Bauwerkstyp.Sieb)));
                }
            }
        }

        /// <summary>
        /// The hydraulic values are applied to the converted AuslassDO, not to the original shaft
        /// object.
        /// </summary>
        void ImportAuslaufSchacht(Extran.SchachtDO schacht)
        {
            Extran.AuslassDO auslass = schacht.Convert<Extran.AuslassDO>();

            if (m_strHydraulikdaten != String.Empty)
            {
                ImportAuslaufHydraulikdaten(auslass);
            }
        }

        /// <summary>
        /// Takes the AbwassertechnischeAnlage element; an element without Objektbezeichnung is
        /// ignored entirely and is not recorded in m_StillImported.
        /// </summary>
        void ImportAuslaufBauwerk(XmlNode nodATA)
        {
            Extran.AuslassDO auslass;

            XmlNode nodName = nodATA.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
            if (nodName == null)
            {
                return;
            }

            m_StillImported.Add(nodName.InnerText);

            // Looked up with the flag false so that an existing node of any kind can be reused: an
            // existing AuslassDO is kept, another node type is converted, and only when the name
            // is unknown is an AuslassDO requested with the flag true.
            Extran.KnotenDO knoten = m_system.GetByName<Extran.KnotenDO>(nodName.InnerText, false);
            if (knoten == null)
            {
                auslass = m_system.GetByName<Extran.AuslassDO>(nodName.InnerText, true);
            }
            else if (knoten is Extran.AuslassDO)
            {
                auslass = (Extran.AuslassDO) knoten;
            }
            else
            {
                auslass = knoten.Convert<Extran.AuslassDO>();
            }

            // Root data, then geometry, then environment parameters, then hydraulics: all are
            // written to the same AuslassDO, so a converted node keeps one object throughout.
            ImportATAnlageRoot(nodATA, auslass);

            // AuslaufBauwerk-Eigenschaften
            foreach (XmlNode nodAttr in nodATA.SelectNodes("./def:Knoten/def:Bauwerk/def:Auslaufbauwerk/*", m_nsMan))
            {
                switch (nodAttr.Name)
                {
                    case "Breite":
                        break;
                    case "Hoehe":
                        break;
                    case "Material":
                        // Nicht im ISYBAU-Format enthalten
                        break;
                }
            }

            // Alle restlichen Geometrien aus TA-Anlage holen
            ImportKnotenGeometrie(nodATA, auslass);

            ImportATAnlageUmweltparameter(nodATA, auslass);

            if (m_strHydraulikdaten != String.Empty)
            {
                ImportAuslaufHydraulikdaten(auslass);
            }
        }

        /// <summary>
        /// Starts from Normal and lets the hydraulic object override it; for example Randbedingung
        /// 2 with konstanterWasserstand 101.5 yields Typ GesteuerterWasserstand and
        /// KonstanterWasserspiegel 101.5.
        /// </summary>
        void ImportAuslaufHydraulikdaten(Extran.AuslassDO auslass)
        {
            // Trotz nachfolgendem Test könnte zum Auslass ein nicht von
            // ISYBAU spezifiziertes HO des Typs "frauslass" vorliegen
            XmlNode nodHO = GetHydraulikObject(auslass.Name, HydrObjectTyp.frauslass);

            // Normal is also the result when no hydraulic object exists, so every call leaves Typ
            // set.
            auslass.Typ = EAuslasstyp.Normal;
            if (nodHO != null)
            {
                XmlNode nodTyp = nodHO.SelectSingleNode("./def:FreierAuslass/def:FreiAuslasstyp", m_nsMan);
                if (nodTyp != null && nodTyp.InnerText == "1")
                {
                    auslass.Typ = EAuslasstyp.Normal;
                }

                XmlNode nodRandb = nodHO.SelectSingleNode("./def:FreierAuslass/def:Randbedingung", m_nsMan);
                if (nodRandb != null)
                {
                    // Only the codes 1 and 2 change the type; 0, any other code or a missing
                    // element keep Normal.
                    if (nodRandb.InnerText != "0" /*Normal*/)
                    {
                        if (nodRandb.InnerText == "1" /*Konstanter Wasserstand*/)
                        {
                            auslass.Typ = EAuslasstyp.Konstant;
                        }
                        else if (nodRandb.InnerText == "2" /*Gesteuerter Wasserstand*/)
                        {
                            auslass.Typ = EAuslasstyp.GesteuerterWasserstand;
                        }
                    }
                }

                XmlNode nodHkonst = nodHO.SelectSingleNode("./def:FreierAuslass/def:konstanterWasserstand", m_nsMan);
                if (nodHkonst != null)
                {
                    // Read whenever present, regardless of the chosen type; parsed with the
                    // reader's number format m_ni, and Double.Parse throws on malformed text.
                    auslass.KonstanterWasserspiegel = Double.Parse(nodHkonst.InnerText, m_ni);
                }
            }
            else
            {
                // Information rather than Error, because the outlet has already been imported from
                // master data and keeps the Normal default.
                m_system.Validator.AddErrorMessage(ValidationType.Information, auslass, "Name",
                    String.Format(Resources.AuslassNichtInHydraulikKollektiv, auslass.Name),
                    "Import");
            }
        }
    }
}
