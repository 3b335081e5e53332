namespace Evdania.Extran.Data.DataObjects.Regeln
{
  using System;

  /// <summary>
  /// 2. reading rule objects due to missing grammar
  /// 4. Format in case of reading error to check rules
  /// </summary>
  public class RuleException : Exception
  {
    #region con-/destructors

    /// <summary>
    /// All parse and validation errors use this type, so callers can catch it to report rule-text
    /// errors.
    /// </summary>
    public RuleException(string msg)
      : base(msg)
    {
    }

    public RuleException(string msg, Exception innerException)
      : base(msg, innerException)
    {
    }

    #endregion
  }
}
