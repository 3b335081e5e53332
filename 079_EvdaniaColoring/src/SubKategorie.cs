/*
 * Maps sub-categories to localized display names and derives the sub-category from an object type,
 * given either as a stored integer or as an Objecttype.
 */
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
  public class SubKategorie
  {
    public static string DisplayName()
    {
      return Properties.Resources.SubKategorie;
    }

    /// <summary>
    /// Values without a resource entry fall back to the enum member name. Netzverfolgung, Menge and
    /// Fracht have display names but are never produced by FromObjecttype.
    /// </summary>
    public static string DisplayName(ESubKategorie subKategorie)
    {
      switch (subKategorie)
      {
        case ESubKategorie.Kante:
          return Properties.Resources.SubKategorieKanten;
        case ESubKategorie.Knoten:
          return Properties.Resources.SubKategorieKnoten;
        case ESubKategorie.Flaeche:
          return Properties.Resources.SubKategorieFlaeche;
        case ESubKategorie.Gruppe:
          return Properties.Resources.SubKategorieGruppe;
        case ESubKategorie.Netzverfolgung:
          return Properties.Resources.SubKategorieNetzverfolgung;
        case ESubKategorie.Menge:
          return Properties.Resources.SubKategorieMenge;
        case ESubKategorie.Fracht:
          return Properties.Resources.SubKategorieFracht;
      }
      return subKategorie.ToString();
    }

    /// <summary>
    /// Codes map as 0 Flaeche, 1 Kante, 2 Knoten and 3 Gruppe, as in Kategorie.FromObjecttype; any
    /// other code falls back to Kante, so 7 gives ESubKategorie.Kante.
    /// </summary>
    public static ESubKategorie FromObjecttype(int objecttype)
    {
      Objecttype oType;
      switch (objecttype)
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

      return FromObjecttype(oType);
    }
    
    /// <summary>
    /// Each object type maps to the sub-category of the same name, and unknown values become Kante.
    /// </summary>
    public static ESubKategorie FromObjecttype(Objecttype objecttype)
    {
      ESubKategorie subKategorie;
      switch (objecttype)
      {
        case Objecttype.Kante:
          subKategorie = ESubKategorie.Kante;
          break;
        case Objecttype.Knoten:
          subKategorie = ESubKategorie.Knoten;
          break;
        case Objecttype.Flaeche:
          subKategorie = ESubKategorie.Flaeche;
          break;
        case Objecttype.Gruppe:
          subKategorie = ESubKategorie.Gruppe;
          break;
        default:
          subKategorie = ESubKategorie.Kante;
          break;
      }

      return subKategorie;
    }
  }
}
