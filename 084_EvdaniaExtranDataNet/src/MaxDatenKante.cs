/*
 * Holds the extreme and summary values of one edge over a run. It adds nullable times, two
 * substance lists and a reference to the edge's KanteDO. Identity is based on id alone, so these
 * records act as keys in hash-based collections.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    public class MaxDatenKante
    {
        public string bezeichnung;
        public int id;
        public double durchfluss;
        public double durchflussTrocken;
        public double geschwindigkeit;
        public double wasserstandOben;
        public double wasserstandUnten;
        public double wasserstand;
        public double froude;
        public double wandschubspannung;
        public double wandschubspannungMin;
        public double zeitMitAblagerung;
        public double zeitOhneAblagerung;
        public double zeitMitAblagerungProzent;
        public double auslastungOben;
        public double auslastungUnten;

        public List<double> stoffkonzentration = new List<double>();
        public List<double> stoffracht = new List<double>();

        public Int32 flowClass;

        public double? ganglinienvolumen; 
        public double? gangliniendauer; 

        public DateTime? zeitpunktDurchfluss;
        public DateTime? zeitpunktGeschwindigkeit;
        public DateTime? zeitpunktWasserstandOben;
        public DateTime? zeitpunktWasserstandUnten;

        public bool istSonderbauwerk;

        public double anzahlZeitkritisch;

        public double rueckstauverhaeltnisMin;

        public double? laengeSimulation;

        public int stabilitaetsindex;

        public KanteDO kante;

        public EreignisBilanzHaeufigkeit ereignisbilanz;
        
        /// <summary>
        /// Matches Equals, which also compares only id. Changing id after the object has been put
        /// into a HashSet or used as a dictionary key leaves it in the wrong bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return id;
        }

        public override bool Equals(object obj)
        {
            // A null argument or another type gives false. Two records with the same id are equal
            // even if every other field differs.
            return (obj is MaxDatenKante) && (obj as MaxDatenKante).id == id;
        }
    }
}
