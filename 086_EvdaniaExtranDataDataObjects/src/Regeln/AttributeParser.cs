namespace Evdania.Extran.Data.DataObjects.Regeln
{
  using System;

  /// <summary>
  /// Liest das Attribut einer Regel (DEPTH, FLOW, SETTING …); das Schlüsselwort ist der Name des Attributs.
  /// </summary>
  public static class AttributeParser
  {
    /// <summary>
    /// Sucht das Attribut anhand seines Schlüsselworts; UNKNOWN_ATTRIB, wenn es keines ist.
    /// </summary>
    public static RuleVariable.RuleAttrib GetAttribute(string token)
    {
      foreach (RuleVariable.RuleAttrib item in Enum.GetValues(typeof(RuleVariable.RuleAttrib)))
      {
        if (item != RuleVariable.RuleAttrib.UNKNOWN_ATTRIB && item.ToString() == token)
        {
          return item;
        }
      }
      return RuleVariable.RuleAttrib.UNKNOWN_ATTRIB;
    }
  }
}
