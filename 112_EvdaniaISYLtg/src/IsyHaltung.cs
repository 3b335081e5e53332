using Evdania.Extran.Data.DataObjects;

namespace Evdania.ISYLtg
{
  /// <summary>
  /// Die Klasse Haltung stellt das Haltung-Bauwerk in Objektdarstellung dar
  /// </summary>
  public class IsyHaltung : IsyStammKanteTypeDO
  {
    /// <summary>
    /// All data and behaviour come from the base type.
    /// </summary>
    public IsyHaltung()
    {
    }
  }
}
