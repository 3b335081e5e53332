/*
 * Rebuilds a GipsLaengsschnittPfad from a Netzpfad's nodes and edges, returning false and leaving
 * it unchanged when the counts don't match.
 */
using System;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    public static class GipsLaengsschnittPfad_Ext
    {
        public static Boolean FromNetzPfad(this GipsLaengsschnittPfad gipsLaengsschnittPfad,
            Netzpfad pfad)
        {
            // n edges need n+1 nodes, e.g. 2 edges with 3 nodes; an empty path fails.
            Boolean ok = pfad.listeKanten.Count > 0 && pfad.listeKnoten.Count == pfad.listeKanten.Count + 1;

            if (ok)
            {
                gipsLaengsschnittPfad.RemoveAllLinks();
                gipsLaengsschnittPfad.AddFirstLink(pfad.listeKnoten[0], 
                    pfad.listeKanten[0], pfad.listeKnoten[1]);

                for (int e = 1; e < pfad.listeKanten.Count; e++)
                {
                    // Edge e ends at node e+1; the first link already added node 0.
                    gipsLaengsschnittPfad.AddLink(false, pfad.listeKnoten[e + 1], pfad.listeKanten[e]);
                }
            }

            return ok;
        }
    }
}
