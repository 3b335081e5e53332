/*
 * Records inflow hydrographs per node as packed binary arrays in a report database. Open(info,
 * dbName) creates a separate report database tagged "WELLE" and copies nodes and substances into
 * it. Open(info) reuses the shared extranSystem database instead. Both overloads write a header
 * with node count, substance count and node IDs. Each time step stores one double per node in
 * SchachtListe order, so readers decode the arrays by the header's ID order. Each substance then
 * gets its own load-rate record. Close releases a separately created database before calling
 * base.Close.
 */
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.Net
{
    public class ReportDBWelle : ReportDBBasis, IErgebnisHystem
    {
        private StartinformationHystem info;
        private DirectDatabase database;
        private ExtranSystem reportSystem;

        /// <summary>
        /// This overload owns reportSystem. Its presence later decides whether WriteHeader clones
        /// nodes and substances, and whether Close shuts the database.
        /// </summary>
        public void Open(StartinformationHystem info, string dbName)
        {
            this.reportSystem = new ExtranSystem();
            this.reportSystem.CreateReportDatabase(dbName, "");
            this.reportSystem.WriteProgrammInfo("WELLE");
            this.database = this.reportSystem.ReportDatabase;
            this.info = info;
            this.WriteHeader();
        }

        public void Open(StartinformationHystem info)
        {
            this.database = extranSystem.ReportDatabase;
            this.info = info;
            this.WriteHeader();
        }

        private void WriteHeader()
        {
            WelleKopf kopf = new WelleKopf();
            kopf.ZeitpunktAnfang = this.info.ZeitpunktAnfang;
            kopf.ZeitpunktEnde = this.info.ZeitpunktEnde;
            kopf.AnzahlKnoten = this.info.SchachtListe.Count;
            if (this.info.StoffListe != null)
            {
                kopf.AnzahlStoffe = this.info.StoffListe.Count;
            }
            else
            {
                kopf.AnzahlStoffe = 0;
            }

            // The buffer is sized for a 4-byte Id per node, so 3 nodes give 12 bytes. A
            // MemoryStream over a fixed array cannot grow, so writing past that size throws.
            kopf.KnotenIDs = new byte[4 * this.info.SchachtListe.Count];

            BinaryWriter writer = new BinaryWriter(new MemoryStream(kopf.KnotenIDs));
            this.info.SchachtListe.ForEach(s => writer.Write(s.Id));
            writer.Close();
            kopf.ExportToResultDB(this.database);

            // Only with a separately created database is each node and substance cloned, attached
            // to reportSystem and exported through it.
            if (this.reportSystem != null)
            {
                foreach (var s in this.info.SchachtListe)
                {
                    var n = s.Clone(this.reportSystem);
                    n.EvdaniaSystem = this.reportSystem;
                    reportSystem.AddCopy(n);
                    n.ExportToResultDB();
                }
                if (info.StoffListe != null)
                {
                    foreach (StoffgroesseDO s in this.info.StoffListe)
                    {
                        var n = s.Clone(this.reportSystem);
                        n.EvdaniaSystem = this.reportSystem;
                        reportSystem.AddCopy(n);
                        n.ExportToResultDB();
                    }
                }
            }
        }

        /// <summary>
        /// The array holds 8 bytes per node, one double each. For example, 4 nodes give 32 bytes,
        /// written in SchachtListe order.
        /// </summary>
        public void Zeitschritt(System.DateTime zeitpunkt)
        {
            WelleZeitschritt h = new WelleZeitschritt
            {
                Zeitpunkt = zeitpunkt,
                Array = new byte[8 * this.info.SchachtListe.Count]
            };
            MemoryStream stream = new MemoryStream(h.Array);
            BinaryWriter writer = new BinaryWriter(stream);

            foreach (var s in this.info.SchachtListe)
            {
                // In Hystem mode the surface inflow is written. Otherwise the node's DTO is
                // refreshed with GetCurrentData before Zufluss is read, so the value belongs to
                // the current step.
                if (this.info.Hystem)
                    writer.Write((s.Oberflaechenzufluss.Value));
                else
                {
                    (s.DTO as Simulation.IKnotenDTO).GetCurrentData();
                    writer.Write((s.DTO as Simulation.IKnotenDTO).Zufluss);
                }
            }

            writer.Close();
            h.ExportToResultDB(this.database);

            if (this.info.StoffListe != null)
            {
                // The counter i pairs the i-th substance with index i of each node's
                // AktuelleFrachtrate. With 2 substances and 3 nodes, two 24-byte records are
                // written, and the first holds AktuelleFrachtrate[0] of every node.
                int i = 0;
                this.info.StoffListe.ForEach(s =>
               {
                   WelleStoffZeitschritt p = new WelleStoffZeitschritt
                   {
                       Zeitpunkt = zeitpunkt,
                       Stoff = s.Name,
                       Frachtrate = new byte[8 * this.info.SchachtListe.Count]
                   };

                   stream = new MemoryStream(p.Frachtrate);
                   writer = new BinaryWriter(stream);

                   foreach (KnotenDO knot in this.info.SchachtListe)
                   {
                       writer.Write(knot.AktuelleFrachtrate[i]);
                   }

                   writer.Close();
                   p.ExportToResultDB(this.database);
                   i++;
               });
            }

        }

        /// <summary>
        /// Writes the same per-substance load-rate records as Zeitschritt, but no inflow record.
        /// </summary>
        public void ZeitschrittNurStoffe(System.DateTime zeitpunkt)
        {

            if (this.info.StoffListe != null)
            {
                int i = 0;
                this.info.StoffListe.ForEach(s =>
                {
                    WelleStoffZeitschritt p = new WelleStoffZeitschritt
                    {
                        Zeitpunkt = zeitpunkt,
                        Stoff = s.Name,
                        Frachtrate = new byte[8 * this.info.SchachtListe.Count]
                    };

                    BinaryWriter writer = new BinaryWriter(new MemoryStream(p.Frachtrate));

                    foreach (KnotenDO knot in this.info.SchachtListe)
                    {
                        writer.Write(knot.AktuelleFrachtrate[i]);
                    }

                    writer.Close();
                    p.ExportToResultDB(this.database);
                    i++;
                });
            }

        }

        /// <summary>
        /// This writer produces no balance output.
        /// </summary>
        public void Bilanz(BilanzdatenHystem daten)
        {

        }

        /// <summary>
        /// Only a reportSystem created by Open(info, dbName) is closed here, first its report
        /// database and then the system itself. When the shared database is used, only base.Close
        /// runs.
        /// </summary>
        public override void Close()
        {
            if (this.reportSystem != null)
            {
                this.reportSystem.CloseReportDatabase();
                this.reportSystem.Close();
            }

            base.Close();
        }
    }
}
