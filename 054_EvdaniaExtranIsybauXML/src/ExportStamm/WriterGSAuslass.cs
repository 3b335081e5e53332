/*
 * Writes a bottom or side outlet (GrundSeitenauslassDO) by overriding two WriterBauwerk methods.
 * One writes the "GrundSeitenAuslass" hydraulic block with type, shafts, cross-section area,
 * coefficient and height above the invert. The other writes the "Knoten" master data as a
 * structure of type Drossel.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using System;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
    class WriterGSAuslass : WriterBauwerk
    {
        public WriterGSAuslass(Business.Framework.EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm) :
            base(system, xw, norm)
        { 
        
        }

        protected override void WriteObjectDependendHydDaten(EvdaniaObjektDO ent)
        {
            // Precondition: ent is a GrundSeitenauslassDO, because gsa is used without a null
            // check.
            GrundSeitenauslassDO gsa = ent as GrundSeitenauslassDO;
            m_xw.WriteStartElement("GrundSeitenAuslass");
            m_xw.WriteValueWithTag("GSAuslassTyp", (int)gsa.Typ);
            m_xw.WriteValueWithTag("ArtModellierung", 2);
            m_xw.WriteValueWithTag("SchachtZulauf", gsa.SchachtOben);
            m_xw.WriteValueWithTag("SchachtAblauf", gsa.SchachtUnten);
            // Circle: Geometrie1 is the diameter, e.g. 0.4 gives π·0.2² ≈ 0.1257. Rectangle:
            // Geometrie1 × Geometrie2, only if Geometrie2 is set. In every other case the area
            // stays null.
            double? flaeche = null;
            if (gsa.Profiltyp == EProfiltyp.Kreis)
            {
                flaeche = (Math.Pow(gsa.Geometrie1 / 2, 2) * Math.PI);
            }
            else if (gsa.Profiltyp == EProfiltyp.Rechteck)
            {
                if (gsa.Geometrie2.HasValue)
                {
                    flaeche = gsa.Geometrie1 * gsa.Geometrie2.Value;
                }
            }
            m_xw.WriteValueWithTag("Querschnittsflaeche",flaeche, 4, 2);
            m_xw.WriteValueWithTag("Auslassbeiwert", gsa.Auslassbeiwert, 4, 3, false);

            // A Strang outlet sits at the invert, so 0 is written. Otherwise the value is the
            // lower edge minus the upstream shaft invert, e.g. 101.30 − 100.80 = 0.50. Without an
            // upstream shaft the value is omitted.
            if (gsa.Typ == EGrundSeitenauslass.Strang)
            {
                m_xw.WriteValueWithTag("AbstandSohle", 0.0, 4, 2, false);
            }
            else if(gsa.SchachtObenRef!=null)
            {
                var abstand = gsa.HoeheUnterkante - gsa.SchachtObenRef.Sohlhoehe;
                m_xw.WriteValueWithTag("AbstandSohle", abstand, 4, 2, false);
            }
            m_xw.WriteEndElement();
        }

        protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
        {
            m_xw.WriteStartElement("Knoten");
            m_xw.WriteValueWithTag("KnotenTyp", 2); //2 -> Bauwerk
            m_xw.WriteStartElement("Bauwerk");
            m_xw.WriteValueWithTag("Bauwerkstyp", 8);//8 -> Drossel
            m_xw.WriteStartElement("Drossel");
            m_xw.WriteValueWithTag("Ablaufart", 2);
            m_xw.WriteEndElement();//Drossel
            m_xw.WriteEndElement();//Bauwerk
            m_xw.WriteEndElement();//Knoten

        }
    }
}
