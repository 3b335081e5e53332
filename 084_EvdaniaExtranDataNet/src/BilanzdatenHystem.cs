/*
 * Holds the totals of a Hystem run in non-nullable fields, so a value never set reads as 0, or as
 * DateTime.MinValue for SimulationEnde, not as null. Per-Regenschreiber sums go in
 * listeRegenschreiber and area values in listeFlaechenwerteLFZ.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    public class BilanzdatenHystem
    {
        public Int32 AnzahlSchritte;

        public Int32 AnzahlHaltungen;
        public Double Gesamtflaeche;
        public Double UndurchlaessigeFlaeche;
        public Double DurchlaessigeFlaeche;
        public Double AussengebietsFlaeche;

        public Double Gesamtabfluss;
        public Double AbflussUndurchlaessigeFlaeche;
        public Double AbflussDurchlaessigeFlaeche;
        public Double AbflussAussengebieteFlaeche;

        public Double ZuflussRWBs;
        public Double AbflussRWBs;
        public Double UeberlaufOberflRWBs;
        public Double UeberlaufVolOberflRWBs;
        public Double VersickerungRWBs;

        public Double ZuflussVolRWBs;
        public Double AbflussVolRWBs;
        public Double VersickerungVolRWBs;
        public Double VerdunstungVolRWBs;
        public Double NutzungVolRWBs;

        public Double Bruttoniederschlag;
        public Double VerdunstungBefestigt;
        public Double VerdunstungUnbefestigt;
        public Double VerlusteSonstigeBef;
        public Double VerlusteSonstigeUnbef;
        public Double VerlusteSchneeRaeumung;
        public Double VerlusteSchneeRaeumungN;
        public Double VersickerungUnbef;
        public Double VersickerungRWB;

        public Double Abflussbeiwert;
        public Double StartVolumen;
        public Double RestVolumen;
        public DateTime SimulationEnde;

        /// <summary>
        /// Both lists start empty rather than null, so callers can add entries at once. LangzeitRef
        /// has no initializer and stays null until assigned.
        /// </summary>
        public List<SummendatenRegenschreiber> listeRegenschreiber =
            new List<SummendatenRegenschreiber>();

        public LangzeitParametersatzDO LangzeitRef;

        public List<LFZFlaeche> listeFlaechenwerteLFZ = new List<LFZFlaeche>();
    }
}
