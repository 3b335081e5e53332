/*
 * Parses the text of a RegelDO into a list of premises, a list of THEN actions and a list of ELSE
 * actions. Parse reads uppercased keywords from one shared Tokenizer and runs a small state
 * machine (empty, IF, THEN, ELSE). After each keyword it hands the same Tokenizer to a new
 * RulePremise or RuleAction, whose Parse consumes that clause's tokens, so the next token read
 * here is the keyword after the clause. Clauses receive the parser itself so their variables can
 * resolve object names against the system returned by GetSystem. Grammar and value errors surface
 * as RuleException.
 */
namespace Evdania.Extran.Data.DataObjects.Regeln
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Text;

  using Evdania.Business.Framework;
  using Evdania.Extran.Data.DataObjects;
  using Evdania.Extran.Data.DataObjects.Properties;

  /// <summary>
  /// Reading rule objects
  /// </summary>
  public class RegelParser
  {
    #region instance data

    /// <summary>
    /// Model system in which clause variables look up named objects; taken from the RegelDO.
    /// </summary>
    private EvdaniaSystem system;
    private string     text;
    private Tokenizer  tokens;

    /// <summary>
    /// Premises in text order; the last entry is the one TestPremiseInCaseOfPidRule checks.
    /// </summary>
    private List<RulePremise> listPremise = new List<RulePremise>();
    private List<RuleAction> listThenAction = new List<RuleAction>();
    private List<RuleAction> listElseAction = new List<RuleAction>();

    #endregion

    #region con-/destructors

    public RegelParser(RegelDO regel)
    {
      if (regel != null)
      {
        this.system = regel.EvdaniaSystem;

        this.text = regel.Inhalt;
        this.tokens = new Tokenizer(text);
        // Null or empty rule text is rejected here, after the Tokenizer has been built.
        if (string.IsNullOrEmpty(text))
        {
          throw new RuleException(Resources.RegelLeer);
        }
      }
    }

    #endregion

    #region public methods

    public EvdaniaSystem GetSystem()
    {
      return this.system;
    }

    /// <summary>
    /// Example: "IF NODE N1 DEPTH &gt; 2 AND PUMP P1 STATUS = OFF THEN PUMP P2 STATUS = ON". IF
    /// parses the first premise as AND, AND in state IF parses a second premise, THEN switches
    /// state and parses one action, and the next token is empty, so the loop ends.
    /// </summary>
    public void Parse()
    {
      RuleState state = RuleState.state_empty;

      string token = this.tokens.NextUpperToken();

      // The Tokenizer returns an empty string once the text is used up, which ends the loop.
      while (token.Length > 0)
      {
        if (token == "IF")
        {
          if (state != RuleState.state_empty)
          {
            throw new RuleException(Resources.RegelIF);
          }

          state = RuleState.state_IF;
          this.ParseCondition(RulePremise.RuleTypePremise.AND);
        }
        else if (token == "OR")
        {
          // OR is only allowed while premises are being read.
          if (state != RuleState.state_IF)
          {
            throw new RuleException(Resources.RegelOR);
          }

          this.ParseCondition(RulePremise.RuleTypePremise.OR);
        }
        else if (token == "AND")
        {
          // AND continues whichever section is open: another premise after IF, another action
          // after THEN or ELSE.
          if (state != RuleState.state_empty)
          {
            if (state == RuleState.state_IF)
            {
              this.ParseCondition(RulePremise.RuleTypePremise.AND);
            }
            else
            {
              this.ParseAction(state);
            }
          }
          else
          {
            throw new RuleException(Resources.RegelAND);
          }
        }
        else if (token == "THEN")
        {
          if (state != RuleState.state_IF)
          {
            throw new RuleException(Resources.RegelIFTHEN);
          }
          else
          {
            state = RuleState.state_THEN;
            this.ParseAction(state);
          }
        }
        else if (token == "ELSE")
        {
          // ELSE is accepted only in THEN state, so a rule needs a THEN section before ELSE, and a
          // second ELSE is rejected.
          if (state != RuleState.state_THEN)
          {
            throw new RuleException(Resources.RegelThenElse);
          }
          else
          {
            state = RuleState.state_ELSE;
            this.ParseAction(state);
          }
        }
        else
        {
          throw new RuleException(string.Format(Resources.RegelUnknownToken, token));
        }

        token = this.tokens.NextUpperToken();
      }

      // A rule that ends inside its premises, or has no IF at all, is rejected; a rule without
      // ELSE passes.
      if (state == RuleState.state_IF)
      {
        throw new RuleException(Resources.RegelMissingThen); // Schlüsselwort 'THEN' fehlt.
      }

      if (state == RuleState.state_empty)
      {
        throw new RuleException(Resources.RegelMissingIf); //"Schlüsselwort 'IF' fehlt."
      }

      // Runs only after the whole text is read, so both action lists are complete when checked for
      // PID.
      this.TestPremiseInCaseOfPidRule();
    }


    private void ParseCondition(RulePremise.RuleTypePremise t)
    {
      RulePremise newClause = new RulePremise(this);
      newClause.Typ = t;

      // Added before Parse runs, so a clause whose parsing throws is already in the list when the
      // exception leaves.
      this.listPremise.Add(newClause);
      newClause.Parse(this.tokens);
    }

    /// <summary>
    /// state is state_THEN or state_ELSE here; anything other than state_THEN goes to the ELSE
    /// list.
    /// </summary>
    private void ParseAction(RuleState state)
    {
      RuleAction newAction = new RuleAction(this);

      if (state == RuleState.state_THEN)
      {
        this.listThenAction.Add(newAction);
      }
      else
      {
        this.listElseAction.Add(newAction);
      }

      newAction.Parse(this.tokens);

      // Actions are assignments, so only "=" is allowed; the check runs after parsing, once
      // Operand is known.
      if (newAction.Operand != RuleClause.RuleOperand.EQ)
      {
        throw new RuleException(string.Format(Resources.RegelActionOperator, newAction.ToString()));
      }

      // A LINK target may only have its STATUS set.
      if (newAction.LeftVar.ObjectType == RuleVariable.RuleObject.LINK && newAction.LeftVar.Attribute != RuleVariable.RuleAttrib.STATUS)
      {
        throw new RuleException(string.Format(Resources.RegelLinkStatus, newAction.ToString()));
      }
    }

    private void TestPremiseInCaseOfPidRule()
    {
      // The premise checks below apply only when at least one THEN or ELSE action uses a PID
      // controller.
      bool anyaction = this.listThenAction.Any(r => r.IsPid) || this.listElseAction.Any(r => r.IsPid);

      if (!anyaction)
      {
        return;
      }

      RulePremise item = this.listPremise.LastOrDefault();
      // Collects every violated condition, one per line, so that a single exception reports all of
      // them.
      StringBuilder sb = new StringBuilder();
      if (item != null)
      {
        // letztes Vergleichselement muss ungleich sein
        if (item.Operand != RuleClause.RuleOperand.NE)
        {
          sb.AppendLine(Properties.Resources.PidRegelMussVergleichsoperatorUngleichVerwenden);
        }

        // wenn Knoten dann nur Head oder Depth
        if (item.LeftVar.ObjectType == RuleVariable.RuleObject.NODE)
        {
          if (item.LeftVar.Attribute != RuleVariable.RuleAttrib.DEPTH && item.LeftVar.Attribute != RuleVariable.RuleAttrib.HEAD)
          {
            sb.AppendLine(Properties.Resources.PidRegelNodeNurMitDepthOderHeadAttribut);
          }
        }
        else if (item.LeftVar.ObjectType == RuleVariable.RuleObject.CONDUIT)
        {
          if (item.LeftVar.Attribute != RuleVariable.RuleAttrib.FLOW)
          {
            sb.AppendLine(Properties.Resources.PidRegelMitConduidNurMitFlow);
          }
        }
        else
        {
          ////wenn weder Knoten noch Haltung dann Fehler
          sb.AppendLine(Properties.Resources.PidRegelBedingungMussNodeOderConduitVerwenden);
        }
      }
      else
      {
        sb.AppendLine(Properties.Resources.PidRegelOhneBedingung);  
      }

      if (sb.Length > 0)
      {
        throw new RuleException(sb.ToString());
      }
    }

    #endregion

    private enum RuleState
    {
      state_empty,
      state_IF,
      state_THEN,
      state_ELSE
    }
  }
}
