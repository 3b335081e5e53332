/*
 * Builds one raster cell's rain gauge setup. It ensures that a temporary gauge named after the
 * cell's row and column, and a matching rain series, exist in the system. A newly created gauge is
 * linked to the given parameter set, and the given areas and outer regions are redirected to that
 * gauge. The series is prepared for adding records and exposed through the public regenreihe
 * field.
 */
using Evdania.Business.Framework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Klasse zum Kompilieren einer Regenrasterzelle
    /// </summary>
    public sealed class Regenrasterzelle
    {
        private List<FlaecheDO> flaechen = null;
        private List<AussengebietDO> aussengebiete = null;
        private RegenschreiberDO regenschreiber = null;
        public RegenreiheDO regenreihe = null;

        /// <summary>
        /// The counter is static, so numbering continues across all cells in the process and is
        /// never reset here. Each new gauge takes the next value: for example, the seventh gets
        /// Nummer 7 and Station "0007".
        /// </summary>
        private static int station_number = 0;

        public Regenrasterzelle(EvdaniaSystem system, 
            DateTime beginTime, DateTime endTime, int interval,
            List<FlaecheDO> fl,
            List<AussengebietDO> ag,
            Double x, Double y, int spalte, int reihe, HystemParametersatzDO hyspar)
        {
            flaechen = fl;
            aussengebiete = ag;
            // Set only when a new gauge is created, so the assignment linking gauge, parameter set
            // and series is made once per gauge.
            bool flaggedForChange = false;

            string text = RegenrasterDO.GetLabelText(reihe, spalte);

            regenschreiber = system.GetByName<RegenschreiberDO>(text);
            // A permanent gauge with the cell label is deleted and replaced. A temporary one left
            // from an earlier run is reused and gets no new assignment.
            if ((regenschreiber != null) && (!regenschreiber.Temporaer))
            {
                regenschreiber.Delete();
                regenschreiber = null;
            }

            if (regenschreiber == null)
            {
                regenschreiber = system.CreateEntity<RegenschreiberDO>();
                regenschreiber.Name = text;
                regenschreiber.XKoordinate = x;
                regenschreiber.YKoordinate = y;
                regenschreiber.Nummer = (short)(++station_number);
                regenschreiber.Station = String.Format("{0:0000}", station_number);
                regenschreiber.RegenBeginn = beginTime;
                regenschreiber.RegenEnde = endTime;
                regenschreiber.Intervallbreite = interval;
                regenschreiber.Temporaer = true;
                flaggedForChange = true;
            }

            // The series is found by the gauge's name, so an existing series is reused with its
            // own interval and dates.
            regenreihe = system.GetByName<RegenreiheDO>(regenschreiber.Name);
            if (regenreihe == null)
            {
                regenreihe = system.CreateEntity<RegenreiheDO>();
                regenreihe.Name = regenschreiber.Name;
                regenreihe.Intervallbreite = interval;
                regenreihe.RegenschreiberRef = regenschreiber;
                regenreihe.Station = regenschreiber.Station;
                regenreihe.Regenbeginn = beginTime;
                regenreihe.Regenende = endTime;
                regenreihe.Temporaer = true;
            }

            if (regenreihe.Niederschlag == null)
            {
                regenreihe.Niederschlag = new List<Basestructures.EvdaniaKeyValuePair<DateTime, double?>>();
            }
            regenreihe.PrepareAddDatensatz(); // darf erst aufgerufen werden, nachdem sicher ist, dass regenreihe.Niederschlag nicht null ist
            
            //loeschen verhindern
            if (flaggedForChange)
            {
                // Verknüpfung Regenschreiber - Zuordnung - Hystempar - Regenreihe
                RegenschreiberZuordnungDO zuordnung = system.CreateEntity<RegenschreiberZuordnungDO>();
                zuordnung.Nummer = regenschreiber.Nummer;
                zuordnung.Name = RegenschreiberZuordnungDO.GenerateName();
                zuordnung.HystemParametersatzRef = hyspar;
                zuordnung.RegenschreiberRef = regenschreiber;
                zuordnung.RegenBeginn = beginTime;
                zuordnung.RegenEnde = endTime;
                zuordnung.RegenreiheRef = regenreihe;
            }

            VerbindeFlaechenobjekte();
        }

        public double Flaechengroesse
        {
            get
            {
                // Sums Groesse of the assigned areas only. Outer regions are not counted, and an
                // empty list gives 0.
                return flaechen.Sum(f => f.Groesse);
            }
        }

        private void VerbindeFlaechenobjekte()
        {
            foreach (FlaecheDO fl in flaechen)
            {
                // The previous gauge is kept in RegenschreiberRefSave before being overwritten,
                // and each object is then validated against the new reference.
                fl.RegenschreiberRefSave = fl.RegenschreiberRef;
                fl.RegenschreiberRef = regenschreiber;
                fl.Validate();
            }
            foreach (AussengebietDO ag in aussengebiete)
            {
                ag.RegenschreiberRefSave = ag.RegenschreiberRef;
                ag.RegenschreiberRef = regenschreiber;
                ag.Validate();
            }
        }
    }
}
