namespace Evdania.Extran.Data.DataObjects.Regeln
{
  using System;

  /// <summary>
  /// Liest die Objektart einer Regel (NODE, LINK, PUMP …); das Schlüsselwort ist der Name der Objektart.
  /// </summary>
  public static class ObjectParser
  {
    /// <summary>
    /// Sucht die Objektart anhand ihres Schlüsselworts; UNKNOWN_OBJ, wenn es keines ist.
    /// </summary>
    public static RuleVariable.RuleObject GetObject(string objectToken)
    {
      foreach (RuleVariable.RuleObject item in Enum.GetValues(typeof(RuleVariable.RuleObject)))
      {
        if (item != RuleVariable.RuleObject.UNKNOWN_OBJ && item.ToString() == objectToken)
        {
          return item;
        }
      }
      return RuleVariable.RuleObject.UNKNOWN_OBJ;
    }
  }
}
