/*
 * Derives the kind of condition a colouring uses from its stored parameter type, taking an integer
 * code first and then a SpecifiedParameter.
 */
using System;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
  public class TypBedingung
  {
    /// <summary>
    /// Codes map as 0 Gruppe, 1 Auswahl, 2 Intervall, 3 String30 and 4 Boolean; unknown codes count
    /// as Intervall, so 9 gives Wertebereich.
    /// </summary>
    public static ETypBedingung FromSpecifiedParameter(int specParms)
    {
      SpecifiedParameter sp;
      switch (specParms)
      {
        case 2:
          sp = SpecifiedParameter.Intervall;
          break;
        case 0:
          sp = SpecifiedParameter.Gruppe;
          break;
        case 1:
          sp = SpecifiedParameter.Auswahl;
          break;
        case 4:
          sp = SpecifiedParameter.Boolean;
          break;
        case 3:
          sp = SpecifiedParameter.String30;
          break;
        default:
          sp = SpecifiedParameter.Intervall;
          break;
      }
      return FromSpecifiedParameter(sp);
    }

    /// <summary>
    /// Gruppe and String30 both become String, and Auswahl becomes Enum; any unlisted value is
    /// treated as Wertebereich.
    /// </summary>
    public static ETypBedingung FromSpecifiedParameter(SpecifiedParameter specParms)
    {
      switch (specParms)
      {
        case SpecifiedParameter.Intervall:
          return ETypBedingung.Wertebereich;
        case SpecifiedParameter.Auswahl:
          return ETypBedingung.Enum;
        case SpecifiedParameter.Boolean:
          return ETypBedingung.Boolean;
        case SpecifiedParameter.Gruppe:
          return ETypBedingung.String;
        case SpecifiedParameter.String30:
          return ETypBedingung.String;
      }
      return ETypBedingung.Wertebereich;
    }
  }
}
