/*
 * Declares two plan types; Rechtecke is the default zero value.
 */
namespace Evdania.Gis.Base
{
  public enum EFlaechenplanTyp
  {
    Rechtecke,
    Tortendiagramme,
  }
}
