/*
 * Imports gate valves from an ISYBAU XML document. Read first creates SchieberDO objects from the
 * hydraulic objects of type schieber through the base ImportBauwerk. It then walks the master data
 * structures of type Schieber. A gate whose superordinate structure is of the edge type turns the
 * existing edge of that name into a SchieberDO. A gate not listed in m_lstHydrObjekteKnoten
 * becomes a fictitious manhole. ImportBauwerkSpezWerte reads speed, loss coefficient, width, lift
 * height and start position from a hydraulic object into an edge cast to SchieberDO.
 */
using System;
using System.Linq;
using System.Xml;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Business.Framework;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Klasse zum Einlesen von Schiebern
    /// </summary>
    internal class ReaderSchieber : ReaderBauwerk
    {
        #region Öffentliche Schnittstelle

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ReaderSchieber"/>-Klasse
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="nsMan"></param>
        /// <param name="system"></param>
        /// <param name="strStammdaten"></param>
        /// <param name="strHydraulikdaten"></param>
        public ReaderSchieber(XmlDocument doc, XmlNamespaceManager nsMan,
           EvdaniaSystem system, string strStammdaten, string strHydraulikdaten)
            : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {

        }

        /// <summary>
        /// Einlesen der Schieber
        /// </summary>
        public override void Read()
        {
            foreach (XmlNode nodHO in GetHydraulikObjecte(HydrObjectTyp.schieber))
            {
                ImportBauwerk<SchieberDO>(nodHO);
            }

            // Schieber Teil 2 .. NUR in Schächte AAA umwandeln, wenn keine Kante drauf ist
            foreach (XmlNode nodATA in GetAbwTechnAnlagenBauwerke(Bauwerkstyp.Schieber))
            {
                XmlNode nodName = nodATA.SelectSingleNode("./def:Objektbezeichnung", m_nsMan);
                if (nodName == null) continue;

                // The placeholder is filled with the element name NodeNameByType returns for
                // Schieber, so both queries read the superordinate structure inside that gate
                // element.
                string selektString = "./def:Knoten/def:Bauwerk/def:{0}/def:UebergeordnetesBauwerk/def:Objektbezeichnung";

                XmlNode nodKnoten = nodATA.SelectSingleNode(
                   String.Format(selektString, NodeNameByType(Bauwerkstyp.Schieber)), m_nsMan);

                selektString = "./def:Knoten/def:Bauwerk/def:{0}/def:UebergeordnetesBauwerk/def:Anlagentyp";

                XmlNode nodKnAnlTyp = nodATA.SelectSingleNode(
                   String.Format(selektString, NodeNameByType(Bauwerkstyp.Schieber)), m_nsMan);

                // Both the name and the plant type of the superordinate structure must be present;
                // with only one of them, the gate is handled as if it had no superordinate
                // structure.
                if (nodKnoten != null && nodKnAnlTyp != null)
                {
                    // Schieber liegt auf HG/RW Leitung, hat also übergeordnetes Bauwerk
                    // Annahme: Schieber liegt auf Kante (Anlagentyp 1)
                    if (nodKnAnlTyp.InnerText == (int)(WirkortTyp.Kante) + "")
                    {
                        // The plant type text is compared with the decimal text of
                        // WirkortTyp.Kante's integer value; a null lookup result is reported as an
                        // error naming both the superordinate structure and the gate.
                        KanteDO kante =
                          m_system.GetByName<KanteDO>(nodKnoten.InnerText, false);
                        if (kante != null)
                        {
                            // The result of Convert is not kept, and the gate's own master data
                            // element creates no further object.
                            kante.Convert<SchieberDO>();
                        }
                        else
                        {
                            // bw gibt es nicht
                            m_system.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, "", "",
                                String.Format(Properties.Resources.SchieberUebergeordnetesBWNotExist, nodKnoten.InnerText, nodName.InnerText), "IMPORT");
                        }
                    }
                    else
                    {
                        // Fehler - Bauwerk kann nicht um den übergeordneten Schieber herum gebaut werden
                        m_system.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Error, "", "",
                            String.Format(Properties.Resources.SchieberUbergeordnetesBWKeineKante, nodName.InnerText), "IMPORT");
                    }

                    // A gate with a superordinate structure never becomes a fictitious manhole,
                    // whatever the outcome above.
                    continue;
                }

                // liegt schieber im netz?
                if (m_lstHydrObjekteKnoten.Count(n => n == nodName.InnerText) == 0)
                {
                    //Schacht aus Schieber anlegen
                    SchachtDO cSchacht = m_system.GetByName<SchachtDO>(nodName.InnerText, true);
                    ImportKnotenGeometrie(nodATA, cSchacht);
                    StrasseDO strasse = GetStrasseFromATAnlageLage(nodATA);
                    if (strasse != null) cSchacht.StrasseRef = strasse;

                    ImportATAnlageUmweltparameter(nodATA, cSchacht);

                    // ist fiktiv
                    cSchacht.Planungsstatus = EPlanungsstatus.GEAENDERT;

                    //Der Name des Konstruktionsteils, in dem das Leitungsbauwerk eingebaut ist.
                    XmlNode nodKonstruktionsteil = nodATA.SelectSingleNode("./def:Knoten/def:Bauwerk/def:Bauwerkstyp", m_nsMan);
                    // Without a Bauwerkstyp element, the comment uses the text n.A.
                    String _bauwerkstyp = nodKonstruktionsteil != null ? nodKonstruktionsteil.InnerText : "n.A.";

                    cSchacht.Kommentar = String.Format(Properties.Resources.FiktiveSchachtAusIsy2006Import, _bauwerkstyp);
                    // Unlike the fictitious manholes in ReaderSchacht, this one is reported as a
                    // warning rather than as information.
                    m_system.Validator.AddErrorMessage(Evdania.Basestructures.Enums.ValidationType.Warning, string.Empty, string.Empty,
                        String.Format(Properties.Resources.BauwerkAlsFiktSchachtAngelegt, cSchacht.Name, BauwerkTypFromType<SchieberDO>().ToString()));
                }
            }
        }

        #endregion

        #region Überschreibungen

        /// <summary>
        /// Schieber-spezifische Werte
        /// </summary>
        /// <param name="nodHO"></param>
        /// <param name="kante"></param>
        protected override void ImportBauwerkSpezWerte(XmlNode nodHO, KanteDO kante)
        {
            // The cast throws InvalidCastException when the edge is not a SchieberDO.
            SchieberDO schieber = (SchieberDO)kante;

            XmlNode nodSA = nodHO.SelectSingleNode("./def:Schieber/def:Schieberverfahrgeschwindigkeit", m_nsMan);

            if (nodSA != null)
            {
                // Each value in this method is optional: a missing element leaves the property
                // unchanged, while non-numeric text makes double.Parse throw.
                schieber.Verfahrgeschwindigkeit =
                     double.Parse(nodSA.InnerText, m_ni);
            }

            nodSA = nodHO.SelectSingleNode("./def:Schieber/def:Verlustbeiwert", m_nsMan);

            if (nodSA != null)
            {
                schieber.Auslassbeiwert =
                     double.Parse(nodSA.InnerText, m_ni);
            }

            //Schieber Durchmesser / Breite

            nodSA = nodHO.SelectSingleNode("./def:Schieber/def:Schieberbreite", m_nsMan);

            if (nodSA != null)
            {
                // Geometrie1 is read before the lift height because the profile choice below
                // compares the two.
                schieber.Geometrie1 = double.Parse(nodSA.InnerText, m_ni);
            }


            //Hubhöhe hier wieder Schieberhöhe mit Profiltyp Rechteck daraus gemacht
            nodSA = nodHO.SelectSingleNode("./def:Schieber/def:maximaleHubhoehe", m_nsMan);

            if (nodSA != null)
            {
                schieber.MaximaleHubhoehe
                     = double.Parse(nodSA.InnerText, m_ni);

                // Exact equality decides: a width of 0.8 and a lift of 0.8 give a rectangle, while
                // 0.8 and 1.0 give a rectangle topped by a semicircle; without a Schieberbreite
                // element, the earlier Geometrie1 is compared.
                if (schieber.Geometrie1 == schieber.MaximaleHubhoehe)
                {
                    schieber.Profiltyp = EProfiltyp.Rechteck;
                }
                else
                {
                    schieber.Profiltyp = EProfiltyp.RECHTECK_OBEN_HALBKREIS;
                }
            }

            //Schieberanfangsstellung
            nodSA = nodHO.SelectSingleNode("./def:Schieber/def:Schieberanfang", m_nsMan);
            if (nodSA != null)
            {
                schieber.Anfangsstellung = double.Parse(nodSA.InnerText, m_ni);
            }


        }

        #endregion

    }
}
