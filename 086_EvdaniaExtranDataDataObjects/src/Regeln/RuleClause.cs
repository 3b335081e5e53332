/*
 * Parses one clause of the form OBJECT [name] ATTRIBUTE operator right-side from the Tokenizer it
 * is given, and leaves the Tokenizer positioned after the clause. The left side becomes a
 * RuleVariable whose object is looked up by name, and the operator goes through OperandParser. The
 * right side is either a second object variable, a literal checked against the left attribute
 * (numbers, times, dates, calendar ranges, status words), or one of the controller keywords PID,
 * CURVE and TIMESERIES. The tokens read are collected in text, which ToString returns for error
 * messages. Subclasses hook into the PID case through AddSpecialInformation.
 */
namespace Evdania.Extran.Data.DataObjects.Regeln
{
  using System;
  using System.Globalization;
  using Evdania.Extran.Data.DataObjects;
  using Evdania.Extran.Data.DataObjects.Properties;

  /// <summary>
  /// Reading rule objects
  /// </summary>
  public class RuleClause
  {
    /// <summary>
    /// Available operations (mathematical operators)
    /// </summary>
    public enum RuleOperand
    {
      /// <summary>
      /// Returned by OperandParser.GetOperand for operator text it does not know; Parse rejects it.
      /// </summary>
      UNKNOWN_OP,
      EQ,
      NE,
      LT,
      LE,
      GT,
      GE
    };

    #region instance data

    /// <summary>
    /// Passed to RuleVariable.ParseObject, which takes the model system from it to resolve object
    /// names.
    /// </summary>
    protected RegelParser rule;
    /// <summary>
    /// Grows token by token during Parse; it starts empty, so ToString on an unparsed clause yields
    /// an empty string.
    /// </summary>
    private string        text = string.Empty;

    #endregion

    #region con-/destructors

    public RuleClause(RegelParser rule)
    {
      this.rule = rule;
    }

    #endregion

    /// <summary>
    /// Ruleset check
    /// </summary>
    public override string ToString()
    {
      return this.text;
    }

    #region public properties

    /// <summary>
    /// Left value (object of the simulated rule)
    /// </summary>
    public RuleVariable LeftVar
    {
      get;
      set;
    }

    /// <summary>
    /// Right value (condition for the simulated rule)
    /// </summary>
    public RuleVariable RightVar
    {
      get;
      set;
    }

    /// <summary>
    /// Arithmetic operanden
    /// </summary>
    public RuleOperand Operand
    {
      get; 
      set;
    }

    /// <summary>
    /// Is the speciefied number (double) is correct. Result of read data.
    /// </summary>
    public double Value
    {
      get;
      set;
    }

    #endregion

    #region private methods

    /// <summary>
    /// Accepts only invariant-culture floating point text: "2.5" and "1e3" parse, but "2,5" fails.
    /// An empty token gets its own message, so a missing value is reported separately from a
    /// malformed one.
    /// </summary>
    private double ParseDouble(string token)
    {
      double value = 0.0;

      if(!string.IsNullOrEmpty(token) && double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out value))
      {
        return value;
      }
      else if(string.IsNullOrEmpty(token))
      {
        throw new RuleException( string.Format(Resources.RegelZahlMissing) );
      }
      else
      {
        throw new RuleException( string.Format(Resources.RegelZahl, token) ); //Falscher Zahlenwert in der Regel:
      }
    }

    /// <summary>
    /// Returns a plain number unchanged when the token parses as one. Otherwise it reads H, H:M or
    /// H:M:S and returns the time as a fraction of a day.
    /// </summary>
    private double ParseTime(string token)
    {
      double value = 0.0;

      try
      {
        return ParseDouble(token);
      }
      catch(RuleException)
      {
        // Only the RuleException from ParseDouble leads here; the token is then split at colons.
        token = token.Trim();
        string[] times = token.Split(':');

        int hours  = 0;
        int minutes = 0;
        int seconds = 0;

        // Hours have no upper limit, so "30:00" is accepted as 1.25 days; minutes and seconds must
        // lie between 0 and 59.
        if(times.Length > 0)
        {
          // NumberStyles.Any allows a sign, so the hours in "-1:30" parse as -1 and are then
          // rejected by the negative check.
          if(!int.TryParse(times[0], NumberStyles.Any, CultureInfo.InvariantCulture, out hours))
          {
            throw new RuleException( string.Format(Resources.RegelZeitformat, token) );
          }
          else if(hours < 0)
          {
            throw new RuleException( string.Format(Resources.RegelZeitformat, token) );
          }
        }

        if(times.Length > 1)
        {
          if(!int.TryParse(times[1], NumberStyles.Any, CultureInfo.InvariantCulture, out minutes))
          {
            throw new RuleException( string.Format(Resources.RegelZeitformat, token) );
          }
          else if(minutes < 0 || minutes > 59)
          {
            throw new RuleException( string.Format(Resources.RegelZeitformat, token) );
          }
        }

        if(times.Length > 2)
        {
          if(!int.TryParse(times[2], NumberStyles.Any, CultureInfo.InvariantCulture, out seconds))
          {
            throw new RuleException( string.Format(Resources.RegelZeitformat, token) );
          }
          else if(seconds < 0 || seconds > 59)
          {
            throw new RuleException( string.Format(Resources.RegelZeitformat, token) );
          }
        }

        // Example: "1:30" gives (3600 + 1800) / 86400 = 0.0625; parts after the third are not
        // read.
        value = (hours * 3600 + minutes * 60 + seconds) / 86400.0;

        return value;
      }
    }

    /// <summary>
    /// Hook called with "PID" when the right side is a PID controller; the base class ignores it
    /// and RuleAction overrides it.
    /// </summary>
    protected virtual void AddSpecialInformation(string info)
    {
    }

    /// <summary>
    /// Expects day, month and year in that order, separated by '-', '/' or '.', as in "24.12.2020"
    /// or "1/2/99".
    /// </summary>
    private double ParseDate(string token)
    {
      double value = 0.0;
      token = token.Trim();
      string[] days = token.Split(new char [] { '-', '/', '.' });

      // The last format argument names the expected part (D, M, Y or all three) or, for impossible
      // dates, carries the DateTime message.
      if(days.Length < 3)
      {
        throw new RuleException( string.Format(Resources.RegelDatum,token,"D.M.Y") );
      }

      int day;
      if(!int.TryParse(days[0], out day))
      {
        throw new RuleException(string.Format(Resources.RegelDatum, token, "D"));
      }

      int month;
      if(!int.TryParse(days[1], out month))
      {
        throw new RuleException(string.Format(Resources.RegelDatum, token, "M"));
      }

      int year;
      if(!int.TryParse(days[2], out year))
      {
        throw new RuleException(string.Format(Resources.RegelDatum, token, "Y")); 
      }

      // Ranges are checked only after all three parts parse; day 31 passes here even for short
      // months and is caught when the DateTime is built below.
      if(day < 1 || day > 31)
      {
        throw new RuleException(string.Format(Resources.RegelDatum, token, "D"));
      }

      if(month < 1 || month > 12)
      {
        throw new RuleException(string.Format(Resources.RegelDatum, token, "M"));
      }

      if(year < 0)
      {
        throw new RuleException(string.Format(Resources.RegelDatum, token, "Y"));
      }

      // Two-digit years are widened: 0 to 49 become 2000 to 2049, and 50 to 99 become 1950 to
      // 1999. Once 2000 has been added the next check cannot fire, and years of 100 or more stay
      // as written.
      if(year < 50)
      {
        year += 2000;
      }

      if(year < 100)
      {
        year += 1900;
      }

      // Building a DateTime rejects dates such as 31.2.2021 or 29.2.2023 and years above 9999; the
      // exception text is wrapped in a RuleException.
      try
      {
        DateTime date = new DateTime(year, month, day);
      }
      catch(Exception ex)
      {
        throw new RuleException(string.Format(Resources.RegelDatum, token, ex.Message));
      }

      return value;
    }

    #endregion

    #region public methods

    /// <summary>
    /// Reads the clause tokens in this order: object type, name (except for SIMULATION and
    /// DRYWEATHER), attribute, operator and right side, then either a name and attribute or
    /// controller parameters. Keywords are read with NextUpperToken and names with NextToken, so
    /// names keep their case while keywords match regardless of case.
    /// </summary>
    public void Parse(Tokenizer tokens)
    {
      //Angabe des Objektes bzw. der Variablen in der linken Seite der Regel...
      string left_token = tokens.NextUpperToken();
      this.text = left_token;
      this.LeftVar = new RuleVariable();
      // ParseObjectType returns true when the type is not recognised; an empty token, as at the
      // end of the text, gets a separate message.
      if (this.LeftVar.ParseObjectType(left_token))
      {
        if (string.IsNullOrEmpty(left_token))
        {
          throw new RuleException(string.Format(Resources.RegelEmptyType));
        }
        else
        {

          throw new RuleException(string.Format(Resources.RegelUnknownType, left_token));
        }
      }

      string left_id = "";

      // SIMULATION und DRYWEATHER haben keine Namen!
      if ((this.LeftVar.ObjectType != RuleVariable.RuleObject.SIMULATION) && (this.LeftVar.ObjectType != RuleVariable.RuleObject.DRYWEATHER))
      {
        left_id = tokens.NextToken();
      }

      //Angabe des (Atrributs der) Variablen in der linken Seite der Regel...
      string left_attribut = tokens.NextUpperToken();
      //Angabe der Gleich- bzw. Vergleichsart
      string relation_token = tokens.NextToken();
      // Angabe der rechten Seite/Variablen
      string right_token = tokens.NextUpperToken();

      // take total token for comprehensive error message
      this.text = this.text + " " + left_attribut + " " + relation_token + " " + right_token;

      // now we can check easily
      if (left_token.Length == 0 || left_attribut.Length == 0 || relation_token.Length == 0 || right_token.Length == 0)
      {
        throw new RuleException(string.Format(Resources.RegelClause, left_token, left_id, left_attribut, relation_token, right_token));
      }

      // Vergleichsoperator prüfen
      this.Operand = OperandParser.GetOperand(relation_token);
      if (this.Operand == RuleOperand.UNKNOWN_OP)
      {
        throw new RuleException(string.Format(Resources.RegelUnknownOperation, relation_token));
      }

      // Attribut der linken Seite prüfen
      if (this.LeftVar.ParseAttribute(left_attribut))
      {
        throw new RuleException(string.Format(Resources.RegelUnknownAttribute, left_attribut));
      }

      // Throws if no object of the parsed type has this name in the system.
      this.LeftVar.ParseObject(left_id, rule);

      this.RightVar = new RuleVariable();

      // Ist die rechte Seite ein Objekt, werden dessen Name und Attribut eingelesen
      if (!this.RightVar.ParseObjectType(right_token))
      {
        string right_id = "";

        if ((this.RightVar.ObjectType != RuleVariable.RuleObject.SIMULATION) && (this.RightVar.ObjectType != RuleVariable.RuleObject.DRYWEATHER))
        {
          right_id = tokens.NextToken();
        }

        string right_attribut = tokens.NextUpperToken();
        this.text = this.text + " " + right_id + " " + right_attribut;

        // Attribut der rechten Seite prüfen
        if (this.RightVar.ParseAttribute(right_attribut))
        {
          throw new RuleException(string.Format(Resources.RegelUnknownAttribute, right_attribut));
        }

        this.RightVar.ParseObject(right_id, rule);
      }
      else
      {
        // Regler immer mit einer Zahlenangabe
        this.RightVar = null;

        // Each of PID, CURVE and TIMESERIES requires the left attribute SETTING.
        if (right_token == "PID")
        {
          // PID Regler
          if (this.LeftVar.Attribute != RuleVariable.RuleAttrib.SETTING)
          {
            throw new RuleException(Resources.RegelPID);
          }

          string propValue;
          double valuedouble;

          // Each of the three tokens after PID must parse as an invariant-culture number, or
          // ParseDouble throws.
          propValue = tokens.NextToken();
          text = text + " " + propValue;
          valuedouble = ParseDouble(propValue);

          propValue = tokens.NextToken();
          text = text + " " + propValue;
          valuedouble = ParseDouble(propValue);  

          propValue = tokens.NextToken();
          text = text + " " + propValue;
          valuedouble = ParseDouble(propValue);

          // Lets RuleAction mark itself as a PID action; for premises the call has no effect.
          AddSpecialInformation("PID");
        }
        else if (right_token == "CURVE")
        {
          // Regler Kennlinie: CURVE ReglerKennlinieID
          if (this.LeftVar.Attribute != RuleVariable.RuleAttrib.SETTING)
          {
            throw new RuleException(Resources.RegelCURVE);
          }

          // Reads the curve identifier token so that the Tokenizer moves past it.
          string propValue = tokens.NextToken();
        }
        else if (right_token == "TIMESERIES")
        {
          // Regler Zeitreihe: TIMESERIES ZeitreihenID
          if (this.LeftVar.Attribute != RuleVariable.RuleAttrib.SETTING)
          {
            throw new RuleException(Resources.RegelPID); 
          }

          string v2 = tokens.NextToken();
        }
        else
        {
          double value;

          // The literal is validated by the left attribute: quantities must be numbers, SETTING
          // must also be non-negative, calendar attributes must fall into ranges, time attributes
          // go through ParseTime, DATE goes through ParseDate, and STATUS must be a status word.
          switch (this.LeftVar.Attribute)
          {
            case RuleVariable.RuleAttrib.DEPTH: value = ParseDouble(right_token);
              break;

            case RuleVariable.RuleAttrib.HEAD: value = ParseDouble(right_token);
              break;

            case RuleVariable.RuleAttrib.FLOW: value = ParseDouble(right_token);
              break;

            case RuleVariable.RuleAttrib.SETTING:
              {
                value = ParseDouble(right_token);
                // A setting of 0 is allowed; only negative values are rejected.
                if (value < 0)
                {
                  throw new RuleException(Resources.RegelSettingNegativ);
                }
              }
              break;

            case RuleVariable.RuleAttrib.INFLOW: value = ParseDouble(right_token);
              break;

            case RuleVariable.RuleAttrib.VOLUME: value = ParseDouble(right_token);
              break;

            case RuleVariable.RuleAttrib.DAY:
              {
                value = ParseDouble(right_token);

                // Weekday numbers run from 1 to 7, so "0" and "8" are rejected.
                if (value < 1 || value > 7)
                {
                  throw new RuleException( string.Format(Resources.RegelWochentag, right_token) );
                }
              }
              break;

            case RuleVariable.RuleAttrib.MONTH:
              {
                value = ParseDouble(right_token);

                if (value < 1 || value > 12)
                {
                  throw new RuleException( string.Format(Resources.RegelMonat, right_token) );
                }
              }
              break;

            case RuleVariable.RuleAttrib.DAYOFYEAR:
              {
                value = ParseDouble(right_token);

                // The upper limit is 365, so 366 is rejected.
                if (value < 1 || value > 365)
                {
                  throw new RuleException( string.Format(Resources.RegelTagImJahr, right_token));
                }
              }
              break;

            case RuleVariable.RuleAttrib.TIME: value = ParseTime(right_token);
              break;

            case RuleVariable.RuleAttrib.DATE: value = ParseDate(right_token);
              break;

            case RuleVariable.RuleAttrib.CLOCKTIME: value = ParseTime(right_token);
              break;

            // Accepted for every object type except NODE, SIMULATION and DRYWEATHER.
            case RuleVariable.RuleAttrib.TIMECLOSED:
              // Haltung,Pumpe,Wehr,Regler,Schieber,(Slot),Drossel,Blende,Strang
              if ((this.LeftVar.ObjectType != RuleVariable.RuleObject.CONDUIT)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.PUMP)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.WEIR)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.HREGLER)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.QREGLER)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.SLIDE)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.OUTLET)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.ORIFICE)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.LINK))
              {
                throw new RuleException(Resources.RegelTimeClosed);
              }

              value = ParseTime(right_token);
              break;

            // Same object-type restriction as TIMECLOSED, but with its own message.
            case RuleVariable.RuleAttrib.TIMEOPEN:
              // Haltung,Pumpe,Wehr,Regler,Schieber,(Slot),Drossel,Blende,Strang
              if ((this.LeftVar.ObjectType != RuleVariable.RuleObject.CONDUIT)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.PUMP)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.WEIR)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.HREGLER)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.QREGLER)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.SLIDE)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.OUTLET)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.ORIFICE)
                && (this.LeftVar.ObjectType != RuleVariable.RuleObject.LINK))
              {
                throw new RuleException(Resources.RegelTimeOpen);
              }

              value = ParseTime(right_token);
              break;

            case RuleVariable.RuleAttrib.STATUS:
              // right_token is already uppercase, so "off" or "Open" in the rule text match here
              // too.
              switch (right_token)
              {
                case "OFF":
                case "CLOSED":
                case "CLOSE":

                  // OK, nichts speziell zu tun
                  break;

                // ON is refused for CONDUIT, which accepts OPEN instead; OPEN in turn is refused
                // for every other type.
                case "ON":

                  // Knoten, Strang, Elemente
                  if (this.LeftVar.ObjectType == RuleVariable.RuleObject.CONDUIT)
                  {
                    throw new RuleException(Resources.RegelStatusOn);
                  }

                  break;

                case "OPEN":

                  // Haltungen nur
                  if (this.LeftVar.ObjectType != RuleVariable.RuleObject.CONDUIT)
                  {
                    throw new RuleException(Resources.RegelStatusOpen);
                  }

                  break;

                default:
                  throw new RuleException(string.Format(Resources.RegelStatus, right_token));
              }

              break;
          }
        }
      }
    }

    #endregion
  }
}
