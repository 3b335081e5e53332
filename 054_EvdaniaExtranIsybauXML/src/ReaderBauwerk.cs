/*
 * Base for readers that turn ISYBAU hydraulic objects such as weirs, pumps, gates and side outlets
 * into EXTRAN edges between an upper and a lower shaft. ImportBauwerk creates the edge, reads its
 * shaft references through ReadSchaechteFromHO and then lets the subclass fill in type-specific
 * values. If the shaft references are missing, the edge is deleted. A hydraulic object with no
 * shaft references at all is instead created as a fictive shaft from its master-data entry. The
 * names of imported edges and fictive shafts are recorded so that TestStammBauwerk, run later over
 * master-data structures, skips them and only reports subordinate structures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.IsybauXML
{
    using Extran = Evdania.Extran.Data.DataObjects;

    /// <summary>
    /// Klasse implementiert den Import von Bauwerks-Daten im ISYBAU-XML-Format:
    /// * AbwassertechnischeAnlage/Knoten/Bauwerk/
    /// </summary>
    abstract class ReaderBauwerk : ReaderAbwTechnAnlage
    {
        /// <summary>
        /// Names of hydraulic objects successfully read as edges; filled by ReadSchaechteFromHO and
        /// consulted by TestStammBauwerk.
        /// </summary>
        protected List<String> m_lstHydrObjekteElemente;
        /// <summary>
        /// Names of hydraulic objects that were created as fictive shafts in ImportBauwerk;
        /// consulted by TestStammBauwerk.
        /// </summary>
        protected List<String> m_lstHydrObjekteKnoten;

        /// <summary>
        /// Called by ImportBauwerk only after both shaft references were accepted, so
        /// implementations can rely on SchachtOben being set.
        /// </summary>
        protected abstract void ImportBauwerkSpezWerte(XmlNode nodHO, Extran.KanteDO kante);

        public ReaderBauwerk(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system, 
            String strStammdaten, String strHydraulikdaten)
            : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {
            m_lstHydrObjekteElemente = new List<string>();
            m_lstHydrObjekteKnoten = new List<string>();
        }

        /// <summary>
        /// Returns true only when the edge could be linked; bIsKnoten is set to true only when the
        /// type element exists but names neither SchachtZulauf nor SchachtAblauf, so callers can
        /// tell that case apart from errors.
        /// </summary>
        protected virtual Boolean ReadSchaechteFromHO(XmlNode nodHO, Extran.KanteDO kante, HydrObjectTyp typ, ref bool bIsKnoten)
        {
            // Suchen nach Knoten-Bauwerk-Typ (WEHR, PUMPE, SCHIEBER...)
            XmlNode nodBauwerkspezifisch = nodHO.SelectSingleNode(String.Format("./def:{0}",NodeNameByType(typ)), m_nsMan);
            if (nodBauwerkspezifisch == null)
            {
                return false;
            }

            XmlNode nodSchachtOben = nodBauwerkspezifisch.SelectSingleNode("./def:SchachtZulauf", m_nsMan);
            XmlNode nodSchachtUnten = nodBauwerkspezifisch.SelectSingleNode("./def:SchachtAblauf", m_nsMan);

            if (nodSchachtOben == null &&
                nodSchachtUnten == null)
            {
                // No shaft references at all means the hydraulic object describes a node, not an
                // edge; no error is logged here and ImportBauwerk handles the node case.
                bIsKnoten = true;
                return false;
            }

            // Falls Schacht oben FEHLT:
            // Bauwerk (Wehr, Schieber etc) gibt es in EXTRAN nicht mehr
            if (nodSchachtOben == null)
            {
                // Without an upper shaft the edge has no start point, so an Error is logged and
                // false makes the caller delete the edge.
                m_system.Validator.AddErrorMessage(ValidationType.Error, kante, "SchachtOben",
                    String.Format(Resources.SchachtObenNichtAngegeben, kante.Name),
                    "IMPORT");

                return false;
            }

            // Assigned before the lower-shaft check, so an edge rejected below still has
            // SchachtOben set, though the caller deletes it anyway.
            kante.SchachtOben = nodSchachtOben.InnerText;

            // Falls Schacht unten FEHLT:
            // Es gibt eine Seenkippe (siehe Dopplung HO-Namen)
            // In diesem Fall generiert isybau zwei HO mit gleichem Namen - ein Knoten und ein Element:
            // * KnotenTyp=Seenkippe KantenTypuntersetzt Knoten KNOTEN_IMPORTIERTEN_NAMEN:SK (Info)
            // * Element KNOTEN_IMPORTIERTEN_NAMEN
            if (nodSchachtUnten == null)
            {
                // Only weirs may lack a lower shaft; they pass with SchachtUnten left unset, while
                // every other type logs an Error and is rejected.
                if (typ != HydrObjectTyp.wehr /*ISY-Wehre haben keine unteren Bezüge*/)
                {
                    m_system.Validator.AddErrorMessage(ValidationType.Error, kante, "SchachtUnten",
                        String.Format(Resources.SchachtUntenNichtAngegeben, kante.Name),
                        "IMPORT");

                    return false;
                }
            }
            else
            {
                kante.SchachtUnten = nodSchachtUnten.InnerText;
            }

            // Recorded only on success, so rejected edges remain subject to the checks in
            // TestStammBauwerk.
            m_lstHydrObjekteElemente.Add(kante.Name);

            return true;
        }


        /// <summary>
        /// Returns the imported edge, or null when the name is missing or the shaft references are
        /// rejected; in the rejected case the edge created here is deleted again.
        /// </summary>
        protected virtual T ImportBauwerk<T>(XmlNode nodHO)
            where T : Extran.KanteDO
        {
            T kante;

            XmlNode nodName = nodHO.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
            if (nodName == null)
            {
                return default(T);
            }

            bool bIsKnoten = false;
            // The edge is requested with the flag true before validation, which is why every
            // failure path below deletes it.
            kante = m_system.GetByName<T>(nodName.InnerText, true);

            // Oberen und unteren Schacht einlesen
            // * Falls oberer Schacht nicht vorhanden
            //   - ist Bezug von Kante verloren
            //   - importiertes HO soll gelöscht werden
            // * Falls unterer Schacht nicht vorhanden hat Kante triviale Lösung (B=infinty)
            if (!ReadSchaechteFromHO(nodHO, kante, GetHydrObjectTypByType<T>(), ref bIsKnoten))
            {
                // Deleted in every failure case, including the node case, where a shaft of the
                // same name takes its place.
                m_system.Delete(kante);

                // Objekt ist laut ISYBAU-XML Knoten:
                // "Es gibt in EXTRAN kein Knoten-Bauwerk vom Typ ... SAKT"
                // => suchen einschlägiger Stammdatenobjekte und Anlegen & Importieren
                if (bIsKnoten)
                {
                    // Stammdatenobjekt suchen
                    XmlNode nodKnotenStamm =
                        GetAbwTechnAnlagenBauwerk(BauwerkTypFromType<T>(), nodName.InnerText);
                    // The node case needs a master-data structure of the matching Bauwerkstyp;
                    // without one only an Error is logged and nothing is created.
                    if (nodKnotenStamm == null)
                    {
                        m_system.Validator.AddErrorMessage(ValidationType.Error, string.Empty, string.Empty,
                            String.Format(Resources.KnotenBauwerkNichtInStammdaten, 
                                nodName.InnerText, BauwerkTypFromType<T>().ToString()),
                            "IMPORT");
                    }
                    // ...SAKT von Typ Knoten in EXTRAN anlegen
                    else
                    {
                        // Einlesen: Wie ein Knoten
                        Extran.SchachtDO schacht = m_system.GetByName<Extran.SchachtDO>(nodName.InnerText, true);
                        // The fictive shaft is filled like an ordinary node from the master-data
                        // entry, not from the hydraulic object.
                        ImportKnotenGeometrie(nodKnotenStamm, schacht);
                        // Nur wenn Strassenflaechenbezug vorhanden wird Strasse zugeordnet
                        Extran.StrasseDO strasseResult = GetStrasseFromATAnlageLage(nodKnotenStamm);
                        if (strasseResult != null)
                        {
                            // A StrasseRef is assigned only when the location yields a street, so
                            // an existing reference is not overwritten with null.
                            schacht.StrasseRef = strasseResult;
                        }

                        ImportATAnlageUmweltparameter(nodKnotenStamm, schacht);

                        // Typ dokumentieren
                        schacht.Planungsstatus = EPlanungsstatus.SichtbarUngeprueft;
                        XmlNode nodType = nodKnotenStamm.SelectSingleNode("./def:Knoten/def:Bauwerk/def:Bauwerkstyp", m_nsMan);
                        // The raw Bauwerkstyp text, or n.A. when absent, is written into the
                        // comment so the original type stays visible on the fictive shaft.
                        string strType = (nodType != null) ? nodType.InnerText : "n.A.";
                        schacht.Kommentar = String.Format(Resources.FiktiveSchachtAusIsy2006Import, strType);

                        m_system.Validator.AddErrorMessage(ValidationType.Information, string.Empty, string.Empty,
                            String.Format(Resources.BauwerkAlsFiktSchachtAngelegt, schacht.Name, BauwerkTypFromType<T>().ToString()),
                            "IMPORT");

                        // Recording the name here keeps TestStammBauwerk from reporting this
                        // structure later.
                        m_lstHydrObjekteKnoten.Add(schacht.Name);
                    }
                }

                // Callers get null here even though a shaft may have been created; the shaft is
                // found only through the system and m_lstHydrObjekteKnoten.
                return default(T);
            }

            // Falls kein Fehler beim Auslesen der Schächte aufgetreten ist
            // weitere Bauwerk-Eigenschaften importieren
            ImportBauwerkSpezWerte(nodHO, kante);

            return kante;
        }

        /// <summary>
        /// Must run after the hydraulic import, since it relies on both name lists to skip
        /// structures already handled as edges or fictive shafts.
        /// </summary>
        protected void TestStammBauwerk(XmlNode nodATA, Bauwerkstyp typ)
        {
            XmlNode nodName = nodATA.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
            if (nodName == null)
            {
                return;
            }

            // TA-Anlage wurde als Hydraulik-Bauwerk importiert - es wird keine Information ausgegeben
            if (m_lstHydrObjekteElemente.Where(n => n == nodName.InnerText).ToList().Count > 0)
            {
                return;
            }

            // TA-Anlage wurde als Hydraulik-Knoten importiert - es wird keine Information ausgegeben
            if (m_lstHydrObjekteKnoten.Where(n => n == nodName.InnerText).ToList().Count > 0)
            {
                return;
            }

            // Both lookups use the element name for the given Bauwerkstyp under Knoten/Bauwerk, so
            // a parent reference counts only under that type's own element.
            string strXPath =
                "./def:Knoten/def:Bauwerk/def:{0}/def:UebergeordnetesBauwerk/def:Objektbezeichnung";
            XmlNode nodRefName = nodATA.SelectSingleNode(String.Format(strXPath, NodeNameByType(typ)), m_nsMan);
            strXPath =
                "./def:Knoten/def:Bauwerk/def:{0}/def:UebergeordnetesBauwerk/def:Anlagentyp";
            XmlNode nodAnlagentyp = nodATA.SelectSingleNode(String.Format(strXPath, NodeNameByType(typ)), m_nsMan);
            // Only the presence of a parent name triggers the message; structures without one
            // produce nothing.
            if (nodRefName != null)
            {
                m_system.Validator.AddErrorMessage(ValidationType.Information, string.Empty, string.Empty,
                    String.Format(Resources.BauwerkIstUntergeordnet,
                                  nodName.InnerText, typ.ToString(), nodRefName.InnerText,
                                  nodAnlagentyp.InnerText));

                return;
            }

            // Bauwerke ohne UebergeordnetesBauwerk sind nicht weiter zu testen 
        }

        /// <summary>
        /// Maps a hydraulic type to the XML element name that holds its type-specific data; any
        /// type not listed, such as Regler, yields an empty string.
        /// </summary>
        string NodeNameByType(HydrObjectTyp typ)
        {
            string strReturn = string.Empty;

            switch (typ)
            {
                case HydrObjectTyp.wehr:
                    strReturn = "Wehr";
                    break;
                case HydrObjectTyp.pumpe:
                    strReturn = "Pumpe";
                    break;
                case HydrObjectTyp.schieber:
                    strReturn = "Schieber";
                    break;
                case HydrObjectTyp.gsauslass:
                    strReturn = "GrundSeitenAuslass";
                    break;
                case HydrObjectTyp.Drossel:
                    strReturn = "Drossel";
                    break;
            }

            return strReturn;
        }

        /// <summary>
        /// Both controller types, QReglerDO and HReglerDO, map to the same Regler hydraulic type;
        /// any other T throws.
        /// </summary>
        protected HydrObjectTyp GetHydrObjectTypByType<T>()
            where T : Extran.KanteDO
        {
            if (typeof (T) == typeof (Extran.WehrDO))
            {
                return HydrObjectTyp.wehr;
            }
            else if (typeof (T) == typeof (Extran.PumpeDO))
            {
                return HydrObjectTyp.pumpe;
            }
            else if (typeof (T) == typeof (Extran.SchieberDO))
            {
                return HydrObjectTyp.schieber;
            }
            else if (typeof (T) == typeof (Extran.GrundSeitenauslassDO))
            {
                return HydrObjectTyp.gsauslass;
            }
            else if (typeof(T) == typeof(Extran.DrosselDO))
            {
                return HydrObjectTyp.Drossel;
            }
            else if (typeof(T) == typeof(Extran.QReglerDO))
            {
                return HydrObjectTyp.Regler;
            }
            else if (typeof(T) == typeof(Extran.HReglerDO))
            {
                return HydrObjectTyp.Regler;
            }

            throw new Exception("Type not implemented in ReaderBauwerk::GetHydrObjectTypByType<T>()");
        }

        /// <summary>
        /// Only four edge types map to a master-data Bauwerkstyp, with GrundSeitenauslassDO mapped
        /// to Drossel; DrosselDO and both controller types reach the exception here although
        /// GetHydrObjectTypByType accepts them.
        /// </summary>
        protected Bauwerkstyp BauwerkTypFromType<T>()
        {
            if (typeof (T) == typeof (Extran.WehrDO))
            {
                return Bauwerkstyp.Wehr_Ueberlauf;
            }
            else if (typeof (T) == typeof (Extran.PumpeDO))
            {
                return Bauwerkstyp.Pumpe;
            }
            else if (typeof (T) == typeof (Extran.SchieberDO))
            {
                return Bauwerkstyp.Schieber;
            }
            else if (typeof (T) == typeof (Extran.GrundSeitenauslassDO))
            {
                return Bauwerkstyp.Drossel;
            }

            throw new Exception("Type not implemented in ReaderBauwerk::BauwerkTypFromType<T>()");
        }
    }
}
