/*
 * Maps the operator text of a rule clause to a RuleClause.RuleOperand value through a fixed static
 * table of six text/operand pairs. RuleClause.Parse calls GetOperand with the relation token and
 * rejects the result UNKNOWN_OP.
 */
namespace Evdania.Extran.Data.DataObjects.Regeln
{
  using Evdania.Business.Framework;
  using Evdania.Extran.Data.DataObjects;

  /// <summary>
  /// 1. reading rule objects
  /// </summary>
  public class OperandParser
  {
    #region instance data

    /// <summary>
    /// Matching compares whole strings, so "&gt;=" never matches the "&gt;" entry; all six texts
    /// differ, so the table order does not change any result.
    /// </summary>
    private static OperandParser[] operandParser =
    { 
      new OperandParser(RuleClause.RuleOperand.EQ, "="  ),
      new OperandParser(RuleClause.RuleOperand.NE, "<>" ),
      new OperandParser(RuleClause.RuleOperand.LT, "<"  ),
      new OperandParser(RuleClause.RuleOperand.GT, ">"  ),
      new OperandParser(RuleClause.RuleOperand.GE, ">=" ),
      new OperandParser(RuleClause.RuleOperand.LE, "<=" )
    };

    private RuleClause.RuleOperand operand;
    private string                 text;

    #endregion

    #region con-/destructors

    private OperandParser(RuleClause.RuleOperand op, string txt)
    {
      this.operand = op;
      this.text = txt;
    }

    #endregion

    #region public methods

    /// <summary>
    /// Sucht ein Operandenobjekt anhand seines Namens
    /// </summary>
    public static RuleClause.RuleOperand GetOperand(string relationToken)
    {
      // Linear, case-sensitive exact comparison; texts such as "=>" or "==" find no entry and
      // yield UNKNOWN_OP.
      foreach (OperandParser item in OperandParser.operandParser)
      {
        if (item.text == relationToken)
        {
          return item.operand;
        }
      }

      return RuleClause.RuleOperand.UNKNOWN_OP;
    }

    #endregion
  }
}
