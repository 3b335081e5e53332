namespace Evdania.Extran.Data.DataObjects.Regeln
{
  /// <summary>
  /// Reading rule objects: separate Premise from Clause
  /// </summary>
  public class RulePremise : RuleClause
  {
    /// <summary>
    /// Available premise
    /// </summary>
    public enum RuleTypePremise
    { 
      /// <summary>
      /// AND is also the type given to the first premise that follows IF.
      /// </summary>
      AND,
      OR
    };

    #region contructors

    public RulePremise( RegelParser rule ) : base( rule )
    {
    }

    /// <summary>
    /// Type of premise (condition of the rule)
    /// </summary>
    public RuleTypePremise Typ
    {
      get;
      set;
    }
    #endregion
  }
}
