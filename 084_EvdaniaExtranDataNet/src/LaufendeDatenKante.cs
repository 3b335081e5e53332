/*
 * Holds one edge's values for the current output step. The nullable hydraulic fields separate a
 * missing value from zero. stoffkonzentration starts empty, and ereignisbilanz and
 * ereignisbilanzstoff start null until assigned.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    public class LaufendeDatenKante
    {
        public bool nurBilanz;
        public string bezeichnung;
        public int id;
        public Double? durchfluss;
        public Double? geschwindigkeit;
        public Double? wasserstandOben;
        public Double? wasserstandUnten;
        public Double? wasserstand;
        public Double? froude;
        public Double? auslastung;
        public Double? status;
        public Int32? flowClass;
        public Double? rueckstauVerhaeltnis;

        public List<Double> stoffkonzentration = new List<double>();

        public Double? grundwasser;

        public EreignisBilanz ereignisbilanz;

        public List<EreignisBilanzStoff> ereignisbilanzstoff;
    }
}
