/*
 * Writes hydrology results into the report database: for each time step, one outflow record per
 * fictitious outer-area manhole, and at the end one balance record followed by network statistics,
 * long-term events and area values. SetListAussengebiete must run before Zeitschritt, because it
 * supplies both the manhole list and the database handle that Zeitschritt writes to. Bilanz does
 * not use that cached handle and writes through extranSystem.ReportDatabase directly.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.Net
{
    public class ReportDBHystem : ReportDBBasis, IErgebnisHystem
    {
        public void Open(StartinformationHystem info)
        {
            this.info = info;
        }

        private StartinformationHystem info;
        private DirectDatabase database;
        private List<FiktiverAussengebietsschacht> m_listFiktAussengeb;

        /// <summary>
        /// When IsHEOnlineSim is set, nothing is written. Otherwise each manhole yields one record
        /// with its current Abfluss and its outer area's name, stamped with zeitpunkt. If
        /// SetListAussengebiete has not run yet, m_listFiktAussengeb is null and the loop throws.
        /// </summary>
        public void Zeitschritt(DateTime zeitpunkt)
        {
            if (this.IsHEOnlineSim)
                return;

            foreach (FiktiverAussengebietsschacht fiktSchacht in m_listFiktAussengeb)
            {
                AussengebGanglZeitschritt aussengebailuss = new AussengebGanglZeitschritt
                    { Zeitpunkt = zeitpunkt, Abfluss = fiktSchacht.Abfluss, Name = fiktSchacht.Aussengebiet.Name };

                aussengebailuss.ExportToResultDB(database);
            }
        }

        public void SetListAussengebiete(List<FiktiverAussengebietsschacht> aussengebietSchachtListe)
        {
            this.m_listFiktAussengeb = aussengebietSchachtListe;
            // The database handle is fetched here rather than in Open. Zeitschritt therefore
            // depends on this call for both of its inputs.
            database = this.extranSystem.ReportDatabase;
        }
        /// <summary>
        /// Schließt die Simulation ab.
        /// </summary>
        public void Bilanz(BilanzdatenHystem daten)
        {
            // nur einmal am Ende ausgeführt
            HystemBilanz h = new HystemBilanz
            {
                Gesamtabfluss = daten.Gesamtabfluss,
                Gesamtflaeche = daten.Gesamtflaeche,
                AbflussDurchlaessigeFlaeche = daten.AbflussDurchlaessigeFlaeche,
                AbflussUndurchlaessigeFlaeche = daten.AbflussUndurchlaessigeFlaeche,
                DurchlaessigeFlaeche = daten.DurchlaessigeFlaeche,
                UndurchlaessigeFlaeche = daten.UndurchlaessigeFlaeche,
                SimulationEnde = daten.SimulationEnde,

                // neue Werte
                AbflussAussengebiete = daten.AbflussAussengebieteFlaeche,
                ZuflussRWBs = daten.ZuflussRWBs,
                AbflussRWBs = daten.AbflussRWBs,
                UeberlaufOberflRWBs = daten.UeberlaufOberflRWBs,
                UeberlaufOberflVolRWBs = daten.UeberlaufVolOberflRWBs,
                ZuflussVolRWBs = daten.ZuflussVolRWBs,
                AbflussVolRWBs = daten.AbflussVolRWBs,
                VersickerungVolRWBs = daten.VersickerungVolRWBs,
                VerdunstungRWB = daten.VerdunstungVolRWBs,
                NutzungRWB = daten.NutzungVolRWBs,

                // alte Werte
                Aussengebietsflaeche = daten.AussengebietsFlaeche,
                Bruttoniederschlag = daten.Bruttoniederschlag,
                VersickerungUnbef = daten.VersickerungUnbef,
                VersickerungRWB = daten.VersickerungRWB,
                VerdunstungBef = daten.VerdunstungBefestigt,
                VerlusteSchneeRaeumung = daten.VerlusteSchneeRaeumungN,
                VerlusteVolSchneeRaeumung = daten.VerlusteSchneeRaeumung,
                VerdunstungUnbef = daten.VerdunstungUnbefestigt,
                VerlusteSonstigBef = daten.VerlusteSonstigeBef,
                VerlusteSonstigUnbef = daten.VerlusteSonstigeUnbef,
                AbflussbeiwertKanalnetz = daten.Abflussbeiwert,

                Startvolumen = daten.StartVolumen,
                Restvolumen = daten.RestVolumen
            };
            // The balance record is exported first. It copies each field of daten one to one,
            // apart from a few renamed properties.
            h.ExportToResultDB(extranSystem.ReportDatabase);
            var statistik = extranSystem.GetByName<NetzStatistik>("Statistik", true);
            // The statistics are filled from the system data and exported only while their
            // report-database state is still Created. In any other state nothing is written for
            // them.
            if (statistik.StateReportDB == Evdania.Business.Framework.BaseEntity.ERecordState.Created)
            {
                statistik.CreateFromData(extranSystem, null);
                statistik.ExportToResultDB(extranSystem.ReportDatabase);
            }
            // The long-term reference is optional. When it is present, it is exported first,
            // followed by each of its events that is not marked deleted.
            if (daten.LangzeitRef != null)
            {
                daten.LangzeitRef.ExportToResultDB(extranSystem.ReportDatabase);
                foreach (LangzeitEreignisseDO ereignis in daten.LangzeitRef.GetSimpleEreignisListe())
                {
                    if (!ereignis.IsDeleted())
                        ereignis.ExportToResultDB(extranSystem.ReportDatabase);
                }
            }
            // The LFZ area values are exported whatever the outcome of the steps above. A null
            // list would throw here.
            foreach (LFZFlaeche listenEintrag in daten.listeFlaechenwerteLFZ)
            { listenEintrag.ExportToResultDB(this.extranSystem.ReportDatabase); }
        }
    }
}
