/*
 * Writes snow depth per area to the shared report database as packed binary arrays. Open stores
 * the database and start information, and it must come first, because SetListFlaecheRS immediately
 * writes the header from both. The header holds the area count and a 4-byte Id per area. Each
 * Zeitschritt stores one 8-byte SchneeHoeheStep per area, in the same order as the header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.Net
{
    public class ReportDbSchnee : ReportDBBasis, IErgebnisHystem
    {
        /// <summary>
        /// Snow output has no balance record, so nothing is written.
        /// </summary>
        public void Bilanz(BilanzdatenHystem daten)
        {

        }

        private StartinformationHystem info;
        private DirectDatabase database;
        private List<FlaecheDO> m_listFlaechen;

        public void Open(StartinformationHystem info)
        {
            this.database = extranSystem.ReportDatabase;
            this.info = info;
        }

        public void SetListFlaecheRS(List<FlaecheDO> listFlaecheApRs)
        {
            this.m_listFlaechen = listFlaecheApRs;
            this.WriteHeader();
        }

        private void WriteHeader()
        {
            SchneeKopf kopf = new SchneeKopf();
            kopf.ZeitpunktAnfang = this.info.ZeitpunktAnfang;
            kopf.ZeitpunktEnde = this.info.ZeitpunktEnde;
            kopf.AnzahlParameter = this.m_listFlaechen.Count;

            kopf.IDs = new byte[4 * this.m_listFlaechen.Count];

            using (MemoryStream mem = new MemoryStream(kopf.IDs))
            {
                BinaryWriter writer = new BinaryWriter(mem);
                this.m_listFlaechen.ForEach(s => writer.Write(s.Id));
                writer.Close();
                kopf.ExportToResultDB(this.database);
            }
        }

        public void Zeitschritt(DateTime zeitpunkt)
        {
            SchneeZeitschritt h = new SchneeZeitschritt
                { Zeitpunkt = zeitpunkt };

            // Eight bytes per area, so 5 areas give 40 bytes.
            h.Array = new byte[8*this.m_listFlaechen.Count];

            using (MemoryStream mem = new MemoryStream(h.Array))
            {
                BinaryWriter writer = new BinaryWriter(mem);
                this.m_listFlaechen.ForEach(s => writer.Write(s.SchneeHoeheStep));
                writer.Close();
                h.ExportToResultDB(this.database);
            }
        }
    }
}
