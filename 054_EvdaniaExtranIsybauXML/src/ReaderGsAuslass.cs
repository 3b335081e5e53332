/*
 * Imports bottom and side outlets from the hydraulic data collective of an ISYBAU XML document
 * into GrundSeitenauslassDO edges, and runs TestStammBauwerk over the throttle structures. Read
 * drives both loops. ImportBauwerkSpezWerte overrides the base hook for type-specific values: it
 * fills the outlet fields from the GrundSeitenAuslass element and needs the upper manhole to exist
 * in m_system before it can set the bottom edge height.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Business.Framework.System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjects.ExtranTypes.Constants;
using Evdania.Extran.Data.DataObjects.Topology;
using Evdania.Extran.IsybauXML.Properties;
using Evdania.Extran.Simulation;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;
using System;
using System.Xml;

namespace Evdania.Extran.IsybauXML
{
    internal class ReaderGsAuslass : ReaderBauwerk
    {
        public ReaderGsAuslass(XmlDocument doc, XmlNamespaceManager nsMan, EvdaniaSystem system, string strStammdaten, string strHydraulikdaten)
            : base(doc, nsMan, system, strStammdaten, strHydraulikdaten)
        {
        }

        public override void Read()
        {
            // Without a hydraulic data key nothing is read, and the throttle check is skipped as
            // well.
            if (m_strHydraulikdaten == string.Empty) return;

            // Alle Grundseitenauslässe
            foreach (XmlNode nodHO in GetHydraulikObjecte(HydrObjectTyp.gsauslass))
            {
                ImportBauwerk<GrundSeitenauslassDO>(nodHO);
            }
            // Alle Drosseln
            foreach (XmlNode nodATA in GetAbwTechnAnlagenBauwerke(Bauwerkstyp.Drossel))
            {
                TestStammBauwerk(nodATA, Bauwerkstyp.Drossel);
            }
        }

        protected override void ImportBauwerkSpezWerte(XmlNode nodHO, KanteDO kante)
        {
            GrundSeitenauslassDO gsa = (GrundSeitenauslassDO)kante;
            XmlNode nod;

            nod = nodHO.SelectSingleNode("./def:GrundSeitenAuslass/def:GSAuslassTyp", m_nsMan);
            if (nod != null)
                gsa.Typ = (EGrundSeitenauslass)int.Parse(nod.InnerText);
            nod = nodHO.SelectSingleNode("./def:GrundSeitenAuslass/def:Querschnittsflaeche", m_nsMan);
            // The area becomes the diameter of a circle of equal area, d = 2·sqrt(A/π). For
            // example, A = 0.785398 gives sqrt(0.25) = 0.5, so d = 1.0. An empty element leaves
            // Geometrie1 unchanged.
            if (nod != null && !string.IsNullOrEmpty(nod.InnerText))
                gsa.Geometrie1 = Math.Sqrt((double.Parse(nod.InnerText, m_ni) / Math.PI)) * 2;
            nod = nodHO.SelectSingleNode("./def:GrundSeitenAuslass/def:Auslassbeiwert", m_nsMan);
            if (nod != null)
                gsa.Auslassbeiwert = double.Parse(nod.InnerText, m_ni);

            KnotenDO knoten = m_system.GetByName<KnotenDO>(kante.SchachtOben, false);
            // If no manhole is found under the name in SchachtOben, HoeheUnterkante keeps its
            // previous value.
            if (knoten != null)
            {
                nod = nodHO.SelectSingleNode("./def:GrundSeitenAuslass/def:AbstandSohle", m_nsMan);
                // Every type but the line type is placed the given distance above the invert (the
                // export writes that distance). The line type, and an outlet without a distance,
                // sits directly on the manhole invert.
                if (gsa.Typ != EGrundSeitenauslass.Strang && nod != null)
                    gsa.HoeheUnterkante = double.Parse(nod.InnerText, m_ni) + knoten.Sohlhoehe;
                else
                    gsa.HoeheUnterkante = knoten.Sohlhoehe;
            }

            // Every outlet gets these fixed values: no backflow flap and a circular profile, which
            // fits the circle-equivalent diameter set above.
            gsa.Rueckschlagklappe = false;
            gsa.Profiltyp = EProfiltyp.Kreis;
        }
    }
}
