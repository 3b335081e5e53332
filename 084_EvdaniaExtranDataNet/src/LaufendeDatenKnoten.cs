/*
 * Holds one node's values for the current output step. Nullable fields mark missing values,
 * extran2D stays null unless 2D values are attached, and stoffkonzentration starts as an empty
 * list.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    public class LaufendeDatenKnoten
    {
        public string bezeichnung;
        public int id;
        public Double? wasserstand;
        public Double? zufluss;
        public Double? durchfluss;
        public Double? ueberfluss;
        public Double? ueberstauvolumen;
        public Double? volumen;
        public Double? oberflaeche;
        public Double? onlineAnpassung;

        public LaufendeDatenKnoten2D extran2D;

        public List<double> stoffkonzentration = new List<double>();
    }
}
