using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace evdania.Gui.Wpf.ViewModels.Objects;

public static class GipsLaengsschnittPfad_Ext
{
  public static Boolean FromNetzPfad(this GipsLaengsschnittPfad gipsLaengsschnittPfad, Netzpfad pfad)
  {
    // A chain of n edges (at least one) needs n+1 nodes; otherwise the path stays unchanged and
    // false is returned.
    Boolean canSet = pfad.listeKanten.Count > 0 && pfad.listeKnoten.Count == pfad.listeKanten.Count + 1;
    if (canSet)
    {
      gipsLaengsschnittPfad.RemoveAllLinks();
      gipsLaengsschnittPfad.AddFirstLink(pfad.listeKnoten[0], pfad.listeKanten[0], pfad.listeKnoten[1]);
      for (Int32 i = 1; i < pfad.listeKanten.Count; i++)
      {
        // Edge i ends at node i+1, e.g. edge 2 joins nodes 2 and 3.
        gipsLaengsschnittPfad.AddLink(false, pfad.listeKnoten[i + 1], pfad.listeKanten[i]);
      }
    }
    return canSet;
  }
}
