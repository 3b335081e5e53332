using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Fiktiver Schacht für Aussengebiete
    /// </summary>
    public class FiktiverAussengebietsschacht
    {
        // Id
        private int id;
        // Name
        private string name;
        // Aussengebiet
        private AussengebietDO aussengebiet;
        /// <summary>
        /// fiktiver Schacht für Aussengebiet 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="aussengebiet"></param>
        public FiktiverAussengebietsschacht(int id, string name, AussengebietDO aussengebiet)
        {
            this.id = id;
            this.name = name;
            this.aussengebiet = aussengebiet;
        }
        /// <summary>
        /// Abfluss des Aussengebietes
        /// </summary>
        public double Abfluss { get; set; }
        /// <summary>
        /// Id
        /// </summary>
        public int Id
        {
            get { return id; }
        }
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return name; }
        }
        /// <summary>
        /// Aussengebiet
        /// </summary>
        public AussengebietDO Aussengebiet { get { return aussengebiet; } }
        /// <summary>
        /// Frachtliste
        /// </summary>
        private List<FrachtAbflussAussengebietDO> m_Frachtliste;
        /// <summary>
        /// Liste der Stofffrachten im Aussengebiet
        /// </summary>
        public List<FrachtAbflussAussengebietDO> Frachtliste
        {
            get { return m_Frachtliste; }
            set { m_Frachtliste = value; }
        }
        /// <summary>
        /// Stofffrachten verteilen
        /// </summary>
        /// <param name="fracht">Fracht</param>
        /// <param name="stoffindex">Stoffindex</param>
        /// <param name="faktor">Faktor bezogen auf Zeitschritt </param>
        public void StoffverteilungOberflaechenzufluss(Double fracht, int stoffindex, double faktor)
        {
            // Stores this step's load rate, adds rate times step factor to the total, and passes
            // the same rate on to the linked manhole.
            Frachtliste[stoffindex].FrachtrateZeitschritt = fracht;
            Frachtliste[stoffindex].Gesamtfracht += fracht * faktor;
            // The manhole's current rate is summed, so several outer catchments on one manhole add
            // up; it must be reset elsewhere before each step.
            aussengebiet.SchachtRef.AktuelleFrachtrate[stoffindex] += fracht;
        }
    }
}
