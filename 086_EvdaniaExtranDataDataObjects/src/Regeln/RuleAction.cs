/*
 * Action clause of a rule. It parses exactly like RuleClause and only adds the IsPid flag, which
 * RegelParser reads to decide whether the PID premise checks run.
 */
namespace Evdania.Extran.Data.DataObjects.Regeln
{

  /// <summary>
  /// 1. reading rule objects
  /// </summary>
  public class RuleAction : RuleClause
  {
    #region instance data

    public RuleAction(RegelParser rule)
      : base(rule)
    {
    }

    public bool IsPid
    {
      get;
      private set;
    }

    #endregion

    #region public methods

    protected override void AddSpecialInformation(string info)
    {
      if (info == "PID")
      {
        this.IsPid = true;
      }
    }

    #endregion
  }
}
