/*
 * Three z-order choices: ForceBackground, ForceForeground and Unspecified.
 */
namespace Evdania.Laengsschnitt.Visuals
{
  public enum EZIndex
  {
    ForceBackground,
    ForceForeground,
    Unspecified,
  }
}
