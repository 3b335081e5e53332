/*
 * Exports a weir twice: as a Wehr_Ueberlauf structure node in the master data, and as a Wehr
 * element in the hydraulic data. Each part uses its own weir type enum.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
    internal class WriterWehr : WriterBauwerk
    {
        public WriterWehr(EvdaniaSystem system, Isy06XmlWriter xw, IsyBauNorm norm) : 
            base(system, xw, norm)
        { }

        protected override void WriteObjectDependendHydDaten(EvdaniaObjektDO ent)
        {
            WehrDO wehr = ent as WehrDO;
            m_xw.WriteStartElement("Wehr");

            // The hydraulic type comes from HydrWehrtypIsy, whose values differ from the
            // WehrtypIsy used in the master data. For example, Seitenwehr is 3 there, while
            // Seiten_2 is 2.
            m_xw.WriteValueWithTag("WehrTyp", (int)Enums.GetHydWehrtypIsy(wehr));
            m_xw.WriteValueWithTag("ArtModellierung", 2);
            m_xw.WriteValueWithTag("SchachtZulauf", wehr.SchachtOben);
            m_xw.WriteValueWithTag("SchachtAblauf", wehr.SchachtUnten);
            m_xw.WriteValueWithTag("LaengeWehrschwelle", wehr.Schwellenlaenge, 6, 2, false);
            m_xw.WriteValueWithTag("Schwellenhoehe", wehr.Schwellenhoehe, 7, 3, false);
            // The chamber height is the threshold height plus Geometrie1, e.g. 102.50 + 0.80 gives
            // 103.30.
            m_xw.WriteValueWithTag("Kammerhoehe", wehr.Schwellenhoehe+ wehr.Geometrie1, 7, 3, false);
            m_xw.WriteValueWithTag("Ueberfallbeiwert", wehr.Ueberfallbeiwert, 4, 3, false);

            m_xw.WriteEndElement();
        }

        protected override void WriteObjectDependendStammDaten(EvdaniaObjektDO ent)
        {
            m_xw.WriteStartElement("Knoten");
            m_xw.WriteValueWithTag("KnotenTyp", 2);   // Bauwerk
            m_xw.WriteStartElement("Bauwerk");
            // 7 is Bauwerkstyp.Wehr_Ueberlauf, which matches the element name opened next.
            m_xw.WriteValueWithTag("Bauwerkstyp", 7);
            m_xw.WriteStartElement("Wehr_Ueberlauf");
            m_xw.WriteValueWithTag("Wehrtyp", (int)Enums.GetWehrtypIsy(ent as WehrDO));
            // Geometrie1 serves as the opening width here and as the height added to the threshold
            // for Kammerhoehe in the hydraulic data.
            m_xw.WriteValueWithTag("Oeffnungsweite", (ent as WehrDO).Geometrie1, 4, 2, false);
            m_xw.WriteValueWithTag("LaengeWehrschwelle", (ent as WehrDO).Schwellenlaenge, 6, 2, false);
            m_xw.WriteValueWithTag("Verfahrgeschwindigkeit", (ent as WehrDO).Verfahrgeschwindigkeit, 4, 2);
            m_xw.WriteEndElement();
            m_xw.WriteEndElement();
            m_xw.WriteEndElement();
        }
    }
}
