/*
 * Maps colouring categories to their localized display names and derives a category from a stored
 * object type together with the mode. The integer overload translates stored codes into Objecttype
 * and then delegates to the enum overload.
 */
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
  public class Kategorie
  {
    public static string DisplayName()
    {
      return Properties.Resources.Kategorie;
    }

    /// <summary>
    /// Values without a resource entry fall back to the enum member name.
    /// </summary>
    public static string DisplayName(EKategorie kategorie)
    {
      switch (kategorie)
      {
        case EKategorie.Bestand:
          return Properties.Resources.KategorieBestand;
        case EKategorie.Ergebnis:
          return Properties.Resources.KategorieErgebnis;
        case EKategorie.Flaechen:
          return Properties.Resources.KategorieFlaechen;
        case EKategorie.Einzugsflaechen:
          return Properties.Resources.KategorieEinzugsflaechen;
        case EKategorie.Netzverfolgung:
          return Properties.Resources.KategorieNetzverfolgung;
        case EKategorie.Flurstuecke:
          return Properties.Resources.KategorieFlurstuecke;
      }
      return kategorie.ToString();
    }

    /// <summary>
    /// Stored codes map as 0 Flaeche, 1 Kante, 2 Knoten and 3 Gruppe; any other code is treated as
    /// Kante.
    /// </summary>
    public static EKategorie FromObjecttype(int objekttyp, string modus)
    {
      Objecttype oType;
      switch (objekttyp)
      {
        case 1:
          oType = Objecttype.Kante;
          break;
        case 2:
          oType = Objecttype.Knoten;
          break;
        case 0:
          oType = Objecttype.Flaeche;
          break;
        case 3:
          oType = Objecttype.Gruppe;
          break;
        default:
          oType = Objecttype.Kante;
          break;
      }
      return FromObjecttype(oType, modus);
    }

    /// <summary>
    /// Edges, nodes and groups are Bestand only for mode BESTAND or HE-Modell and Ergebnis for any
    /// other mode, e.g. (Knoten, "X") gives Ergebnis. Areas are Flaechen whatever the mode.
    /// </summary>
    public static EKategorie FromObjecttype(Objecttype objekttyp, string modus)
    {
      switch (objekttyp)
      {
        case Objecttype.Kante:
        case Objecttype.Knoten:
        case Objecttype.Gruppe:
          if (modus == "BESTAND" || modus == "HE-Modell")
            return EKategorie.Bestand;
          else
            return EKategorie.Ergebnis;
        case Objecttype.Flaeche:
          return EKategorie.Flaechen;
        default:
          return EKategorie.Bestand;
      }
    }

  }
}
