/*
 * Handles a plot whose areas are entered by hand. The remaining area is the geometric size minus
 * the plot's Groesse, and CreateRestflaeche turns it into a new area with a given runoff parameter
 * set. BerechneFlaechenwerte refreshes the size, raises the area notifications and decides whether
 * a remaining area can be created.
 */
using System;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    public class FlaecheFlurstueck : IFlurstueckInternal
    {
        FlurstueckDO flurstueck;
        EvdaniaSystem evdaniaSystem;

        public FlaecheFlurstueck(FlurstueckDO flaecheAgg, EvdaniaSystem evdaniaSystem)
        {
            this.flurstueck = flaecheAgg;
            this.evdaniaSystem = evdaniaSystem;
        }

        public bool CheckFlaechen()
        {
            return true;
        }

        /// <summary>
        /// Example: GroesseGeom 1000 and Groesse 850 give 150; a negative result means the areas
        /// exceed the geometry.
        /// </summary>
        public double CalcRestflaeche()
        {
            double ret = 0;
            ret = flurstueck.GroesseGeom - flurstueck.Groesse;
            return ret;
        }

        /// <summary>
        /// Uses Flurstuecknummer when it is set, otherwise Name, for example 12/3_7_Rest.
        /// </summary>
        string NameRestflaeche
        {
            get
            {
                return
                    (string.IsNullOrEmpty(flurstueck.Flurstuecknummer)
                          ? flurstueck.Name
                          : flurstueck.Flurstuecknummer)
                    +"_" +flurstueck.Id+ "_Rest";
            }
        }

        public void CreateRestflaeche(AbflussParameterDO parameter)
        {
            // Remaining areas below 0.0001 are not created.
            if (flurstueck.Restflaeche < 0.0001)
                return;

            var temp = 
            new FlaecheDO()
                {
                    Groesse = flurstueck.Restflaeche,
                    Name = NameRestflaeche,
                    ParametersatzRef = parameter,
                    Kommentar = flurstueck.GetDisplayName("Restflaeche") + " " + flurstueck.GetDisplayName("") + " " + flurstueck.Name + " " + flurstueck.GetDisplayName("Flurstuecknummer") + " " + flurstueck.Flurstuecknummer
                };

            evdaniaSystem.AddNew(temp);
            flurstueck.AddFlaeche(temp);
        }

        public bool RestflaecheCreatable { get; private set; }

        public void BerechneFlaechenwerte()
        {
            flurstueck.CalcGroesse();
            flurstueck.NotifyPropertyChanged("GroesseGeom");
            flurstueck.NotifyPropertyChanged("BefestigteFlaeche");
            flurstueck.NotifyPropertyChanged("UnbefestigteFlaeche");
            // Rounded to four decimals first, so 0.00004 becomes 0 and counts as not creatable.
            RestflaecheCreatable = Math.Round(flurstueck.Restflaeche,4)>= 0.0001;
            flurstueck.NotifyPropertyChanged("Restflaeche");
            flurstueck.NotifyPropertyChanged("RestflaecheCreatable");
        }

        public void InternalPropertyChanged(string property)
        {
        }
    }
}
