/*
 * Holds the results of one element, with a name and an id. Its six volume and flow values are
 * nullable auto-properties that stay null until set. Bilanzdaten keys these records by int in
 * listeRegenwasserbehandlung.
 */
using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    public class MaxDatenRegenwasserbehandlung
    {
        public String Bezeichnung {get; set;}
        public Int32 Id {get; set;}
        public Double? AbflussOberflaeche {get; set;}
        public Double? Versickerung {get; set;}
        public Double? Restvolumen {get; set;}
        public Double? MaxVolumen { get; set; }
        public Double? AbflussKanal { get; set; }
        public Double? Zufluss { get; set; }
    }
}
