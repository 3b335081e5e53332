/*
 * Writes catchment areas as ISYBAU Gebiet elements, plus their dry-weather discharge elements,
 * under a generated key. One instance keeps the key counter and the name-to-key map across all the
 * areas it writes. WriteGebiet must therefore run for an area before WriteSpende or
 * GetGebietskennung can use that area's key.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;

namespace Evdania.Extran.IsybauXML.ExportStamm
{
    internal class WriterTezg
    {
        protected Isy06XmlWriter m_xw;
        /// <summary>
        /// Area names must be unique, because Add throws on a second area with the same name.
        /// </summary>
        protected Dictionary<string, string> lstGebietNameKennungZO = new Dictionary<string, string>();
        protected int IndexGebiet = 1;

        public WriterTezg(Isy06XmlWriter xw)
        {
            this.m_xw = xw;
        }

        public string GetGebietskennung(TeileinzugsgebietDO tezg)
        {
            try
            {
                // A null area, or a name that has no key yet, yields an empty string, because the
                // failed lookup is caught.
                if (tezg == null)
                    return string.Empty;
                return this.lstGebietNameKennungZO[tezg.Name];
            }
            catch { }
            return string.Empty;
        }

        public void WriteGebiet(TeileinzugsgebietDO tezg)
        {
            string sGebKennung;

            // Numbers 1 to 99 give G01 to G99; from 100 on, the number is written as three hex
            // digits, so 100 gives 064.
            if (IndexGebiet <= 99)
                sGebKennung = string.Format("G{0:00}",IndexGebiet++);
            else
                sGebKennung = string.Format("{0:x3}", this.IndexGebiet++);

            m_xw.WriteStartElement("Gebiet");
            lstGebietNameKennungZO.Add(tezg.Name, sGebKennung);
            m_xw.WriteValueWithTag("Gebietskennung", sGebKennung);
            m_xw.WriteValueWithTag("Gebietsname", tezg.Name);
            m_xw.WriteValueWithTag("Kommentar", tezg.Kommentar);
            m_xw.WriteValueWithTag("Einwohnerdichte", tezg.Einwohnerdichte, 5, 2, false);
            // Reusing the area key links this Gebiet to the discharge element that WriteSpende
            // writes for it.
            m_xw.WriteValueWithTag("Trockenwetterkennung", sGebKennung);
            m_xw.WriteEndElement();
        }

        public void WriteSpende(TeileinzugsgebietDO tezg)
        {
            m_xw.WriteStartElement("Trockenwetterabflussspende");
            m_xw.WriteValueWithTag("Trockenwetterkennung", lstGebietNameKennungZO[tezg.Name]);
            m_xw.WriteValueWithTag("Kommentar", tezg.Kommentar);
            m_xw.WriteValueWithTag("Wasserverbrauch", tezg.Wasserverbrauch, 5, 2, false);
            m_xw.WriteValueWithTag("TagesspitzeX", tezg.Stundenmittel, 4, 2, false);
            m_xw.WriteValueWithTag("Fremdwasseranteil", tezg.Fremdwasseranteil, 6, 2, false);
            m_xw.WriteEndElement();
        }
    }
}
