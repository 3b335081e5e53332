/*
 * Holds a free formula as text in either UPN or algebraic notation and turns it into TokenListe
 * whenever Formeltext is set. ParseFormel clears the list and picks a parser from
 * FormeleingabeArt. UPN text is split into words, and each word becomes an operator, a number or
 * an element found through the rule interpreter. Algebraic text yields only one token per distinct
 * "Name.Member" reference. GetAlgebraicText replays UPN tokens on a string stack to build infix
 * text, and ConvertToAlgebraic stores that text and switches the mode. Changing FormeleingabeArt
 * alone does not reparse, so callers that change it must call ParseFormel afterwards, as Clone
 * does.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using evdania.Control.Core.Tools;
using evdania.Control.Core.Validatoren;

namespace evdania.Control.Core.Model;

public class BerechnetesElementFormel : BerechnetesElement
{
    /// <summary>
    /// The setter reparses on every assignment, even an unchanged one, using the FormeleingabeArt
    /// in effect at that moment. PropertyChanged fires before parsing, so handlers still see the
    /// old TokenListe.
    /// </summary>
    [XmlAttribute]
    public string Formeltext
    {
        get => _formelText;
        set
        {
            _formelText = value;
            OnPropertyChanged("Formeltext");
            ParseFormel();
        }
    }

    [XmlAttribute]
    public string Einheit
    {
        get => _einheit;
        set
        {
            if (value == _einheit)
            {
                return;
            }

            _einheit = value;
            OnPropertyChanged("Einheit");
        }
    }

    /// <summary>
    /// DefaultValue makes XmlSerializer omit Algebraisch, which also matches the field initializer.
    /// Setting this property does not reparse, so TokenListe keeps the previous mode's tokens until
    /// ParseFormel runs.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(EFormeleingabeArt.Algebraisch)]
    public EFormeleingabeArt FormeleingabeArt
    {
        get => _formeleingabeArt;
        set
        {
            if (value.Equals(_formeleingabeArt))
            {
                return;
            }

            _formeleingabeArt = value;
            OnPropertyChanged("FormeleingabeArt");
        }
    }

    /// <summary>
    /// Replacing the list is compared by reference. ParseFormel refills the existing list in place,
    /// so a reparse raises no TokenListe notification.
    /// </summary>
    [Browsable(false)]
    public List<FreieFormelToken> TokenListe
    {
        get => _tokenListe;
        set
        {
            if (Equals(value, _tokenListe))
            {
                return;
            }

            _tokenListe = value;
            OnPropertyChanged("TokenListe");
        }
    }

    /// <summary>
    /// Resets every slot of the four-element Store to zero. The array reference itself is fixed,
    /// and only its contents change.
    /// </summary>
    public void InitStore()
    {
        for (var i = 0; i < Store.Length; i++)
        {
            Store[i] = 0;
        }
    }

    public override string GetTyp() => "Freie Formel";

    /// <summary>
    /// In algebraic mode the stored text is returned untouched. Otherwise the tokens are rebuilt
    /// first, so the result always reflects the current Formeltext. For example, "A SIN" becomes
    /// "Sin(A.ActualValue)".
    /// </summary>
    public string GetAlgebraicText()
    {
        if (FormeleingabeArt == EFormeleingabeArt.Algebraisch)
        {
            return _formelText;
        }

        ParseFormel();

        // Rebuilds infix text from the UPN tokens. Each operator pops its operands and pushes one
        // fully parenthesized string, so "A 2 +" becomes "(A.ActualValue + 2)". Binary operators
        // pop the right operand first. A formula with too few operands makes Pop throw, and an
        // empty formula throws at the final Pop. Tokens with no case here (CLEAR, CLX,
        // STO_n, RCL_n) push nothing.
        var stack = new Stack<string>();
        foreach (var item in TokenListe)
        {
            string operand1, operand2;

            switch (item.Typ)
            {
                // An Undefined token is a UPN word that matched no keyword, number or element. Its
                // Text is already uppercased, so "foo" renders as "FOO.ActualValue".
                case FreieFormelToken.EToken.Undefined:
                    stack.Push(item.Text + ".ActualValue");
                    break;
                case FreieFormelToken.EToken.ZAHL:
                    // InvariantCulture keeps the decimal point independent of locale, so 2.5
                    // always renders as "2.5".
                    stack.Push(item.Zahl.ToString(CultureInfo.InvariantCulture));
                    break;
                case FreieFormelToken.EToken.ELEMENT:
                    // The found element's own Name is preferred over Text, because Text holds the
                    // uppercased word.
                    if (item.Element != null)
                    {
                        stack.Push(item.Element.Name + ".ActualValue");
                    }
                    else
                    {
                        stack.Push(item.Text + ".ActualValue");
                    }

                    break;
                case FreieFormelToken.EToken.PI:
                    stack.Push("Pi");
                    break;
                case FreieFormelToken.EToken.E:
                    stack.Push("E");
                    break;
                case FreieFormelToken.EToken.ADD:
                    operand2 = stack.Pop();
                    operand1 = stack.Pop();
                    stack.Push("(" + operand1 + " + " + operand2 + ")");
                    break;
                case FreieFormelToken.EToken.SUB:
                    operand2 = stack.Pop();
                    operand1 = stack.Pop();
                    stack.Push("(" + operand1 + " - " + operand2 + ")");
                    break;
                case FreieFormelToken.EToken.MUL:
                    operand2 = stack.Pop();
                    operand1 = stack.Pop();
                    stack.Push("(" + operand1 + " * " + operand2 + ")");
                    break;
                case FreieFormelToken.EToken.DIV:
                    operand2 = stack.Pop();
                    operand1 = stack.Pop();
                    stack.Push("(" + operand1 + " / " + operand2 + ")");
                    break;
                case FreieFormelToken.EToken.ABS:
                    operand1 = stack.Pop();
                    stack.Push("Abs(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.ARCCOS:
                    operand1 = stack.Pop();
                    stack.Push("Acos(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.ARCSIN:
                    operand1 = stack.Pop();
                    stack.Push("Asin(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.ARCTAN:
                    operand1 = stack.Pop();
                    stack.Push("Atan(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.COS:
                    operand1 = stack.Pop();
                    stack.Push("Cos(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.SIN:
                    operand1 = stack.Pop();
                    stack.Push("Sin(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.TAN:
                    operand1 = stack.Pop();
                    stack.Push("Tan(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.LN:
                    operand1 = stack.Pop();
                    // Natural log is rendered as a two-argument Log with base E.
                    stack.Push("Log(" + operand1 + ", E)");
                    break;
                case FreieFormelToken.EToken.LOG10:
                    operand1 = stack.Pop();
                    stack.Push("Log10(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.EXP:
                    operand1 = stack.Pop();
                    stack.Push("Exp(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.POW:
                    operand2 = stack.Pop();
                    operand1 = stack.Pop();
                    stack.Push("Pow(" + operand1 + ", " + operand2 + ")");
                    break;
                case FreieFormelToken.EToken.MIN:
                    operand2 = stack.Pop();
                    operand1 = stack.Pop();
                    stack.Push("Min(" + operand1 + ", " + operand2 + ")");
                    break;
                case FreieFormelToken.EToken.MAX:
                    operand2 = stack.Pop();
                    operand1 = stack.Pop();
                    stack.Push("Max(" + operand1 + ", " + operand2 + ")");
                    break;
                case FreieFormelToken.EToken.CEIL:
                    operand1 = stack.Pop();
                    stack.Push("Ceiling(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.FLOOR:
                    operand1 = stack.Pop();
                    stack.Push("Floor(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.SQR:
                    operand1 = stack.Pop();
                    // The operand text is duplicated, so "A SQR" gives "(A.ActualValue *
                    // A.ActualValue)".
                    stack.Push("(" + operand1 + " * " + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.SQRT:
                    operand1 = stack.Pop();
                    stack.Push("Sqrt(" + operand1 + ")");
                    break;
                case FreieFormelToken.EToken.MOD:
                    operand2 = stack.Pop();
                    operand1 = stack.Pop();
                    // The operands appear in the opposite order to the other binary operators: "A
                    // B MOD" gives "(B.ActualValue % A.ActualValue)".
                    stack.Push("(" + operand2 + " % " + operand1 + ")");
                    break;
                // This exchanges the top two entries without producing text, so "A B SWAP -" gives
                // "(B.ActualValue - A.ActualValue)".
                case FreieFormelToken.EToken.SWAP:
                    operand2 = stack.Pop();
                    operand1 = stack.Pop();
                    stack.Push(operand2);
                    stack.Push(operand1);
                    break;
            }
        }

        // Only the top entry is returned, and anything left below it is dropped. For example, "A
        // B" returns "B.ActualValue".
        return stack.Pop();
    }

    /// <summary>
    /// The field is written directly, which avoids a reparse in the old UPN mode. The mode change
    /// then notifies listeners, and the final ParseFormel builds algebraic tokens from the
    /// generated "X.ActualValue" references.
    /// </summary>
    public string ConvertToAlgebraic()
    {
        if (FormeleingabeArt == EFormeleingabeArt.Algebraisch)
        {
            return _formelText;
        }

        _formelText = GetAlgebraicText();
        FormeleingabeArt = EFormeleingabeArt.Algebraisch;
        ParseFormel();
        return _formelText;
    }

    /// <summary>
    ///     Parsed die Formel
    /// </summary>
    public void ParseFormel()
    {
        // Clearing first keeps tokens from piling up across repeated parses.
        TokenListe.Clear();
        if (FormeleingabeArt == EFormeleingabeArt.UPN)
        {
            ParseFormelUpn();
        }
        else
        {
            ParseFormelAlgebraic();
        }
    }

    /// <summary>
    /// Only "Name.Member" references become tokens; operators and functions produce none here. The
    /// set keeps one token per distinct name, compared case-sensitively, so "a.X" and "A.X" are two
    /// tokens. Text holds the whole match, for example "Pumpe.ActualValue".
    /// </summary>
    public void ParseFormelAlgebraic()
    {
        var einbezogeneElemente = new HashSet<string>();
        var ri = Elementgruppe.Regelinterpreter;
        var elementRegEx = new Regex(@"(\w+)\.\w+");
        var matchCollection = elementRegEx.Matches(_formelText);
        foreach (Match match in matchCollection)
        {
            var token = new FreieFormelToken();
            token.Text = match.Value;
            token.BerechnetesElement = this;
            var elementName = match.Groups[1].Value;
            double zahl;
            // Number literals also match the pattern: "2.5" captures "2", which parses as a number
            // and is skipped.
            if (!einbezogeneElemente.Contains(elementName) && 
                !double.TryParse(elementName, NumberStyles.Any, CultureInfo.InvariantCulture,
                                 out zahl))
            {
                // The token is listed before lookup, so an unresolved name still appears as an
                // Undefined token.
                TokenListe.Add(token);
                token.Element = ri.FindElement(elementName);
                token.Typ = token.Element != null ?
                    FreieFormelToken.EToken.ELEMENT :
                    FreieFormelToken.EToken.Undefined;
                einbezogeneElemente.Add(elementName);
            }
        }
    }

    public void ParseFormelUpn()
    {
        var tn = Elementgruppe.Regelinterpreter;
        // Splitting uses single spaces only; runs of spaces give empty words, which are skipped
        // below.
        var items = _formelText.Split(' ');
        foreach (var item in items)
        {
            // The uppercased form is used only for keyword matching. The element lookup below uses
            // the trimmed original casing.
            var uItem = item.Trim().ToUpper();
            if (string.IsNullOrEmpty(uItem))
            {
                continue;
            }

            var formelToken = new FreieFormelToken();
            TokenListe.Add(formelToken);
            formelToken.Text = uItem;
            formelToken.BerechnetesElement = this;
            var elementName = item.Trim();
            // Every word is looked up, including operators. The result decides the type only when
            // nothing else matches, so an element named "SIN" still yields the SIN operator.
            formelToken.Element = tn.FindElement(elementName);
            switch (uItem)
            {
                case "+":
                    formelToken.Typ = FreieFormelToken.EToken.ADD;
                    break;
                case "-":
                    formelToken.Typ = FreieFormelToken.EToken.SUB;
                    break;
                case "*":
                    formelToken.Typ = FreieFormelToken.EToken.MUL;
                    break;
                case "/":
                    formelToken.Typ = FreieFormelToken.EToken.DIV;
                    break;
                case "EXP": //e hoch x
                    formelToken.Typ = FreieFormelToken.EToken.EXP;
                    break;
                case "LN":
                    formelToken.Typ = FreieFormelToken.EToken.LN;
                    break;
                case "LOG10":
                    formelToken.Typ = FreieFormelToken.EToken.LOG10;
                    break;

                case "SIN": //Sinus
                    formelToken.Typ = FreieFormelToken.EToken.SIN;
                    break;

                case "COS":
                    formelToken.Typ = FreieFormelToken.EToken.COS;
                    break;
                case "TAN":
                    formelToken.Typ = FreieFormelToken.EToken.TAN;
                    break;

                //ArcusFunktionen
                case "ARCTAN":
                    formelToken.Typ = FreieFormelToken.EToken.ARCTAN;
                    break;

                case "ARCSIN":
                    formelToken.Typ = FreieFormelToken.EToken.ARCSIN;
                    break;

                case "ARCCOS":
                    formelToken.Typ = FreieFormelToken.EToken.ARCCOS;
                    break;

                case "SQRT": //wurzel(x)
                    formelToken.Typ = FreieFormelToken.EToken.SQRT;
                    break;

                case "SQR":
                    formelToken.Typ = FreieFormelToken.EToken.SQR;
                    break;

                case "CLEAR":
                    formelToken.Typ = FreieFormelToken.EToken.CLEAR;
                    break;
                case "CLX":
                    formelToken.Typ = FreieFormelToken.EToken.CLX;
                    break;
                case "SWAP":
                    formelToken.Typ = FreieFormelToken.EToken.SWAP;
                    break;

                //Zahl Pi
                case "PI":
                    formelToken.Typ = FreieFormelToken.EToken.PI;
                    break;
                case "E":
                    formelToken.Typ = FreieFormelToken.EToken.E;
                    break;
                // Register words accept a one- or two-digit suffix, so "STO_1" and "STO_01" both
                // give STO_1.
                case "STO_0":
                case "STO_00":
                    formelToken.Typ = FreieFormelToken.EToken.STO_0;
                    break;
                case "STO_1":
                case "STO_01":
                    formelToken.Typ = FreieFormelToken.EToken.STO_1;
                    break;
                case "STO_2":
                case "STO_02":
                    formelToken.Typ = FreieFormelToken.EToken.STO_2;
                    break;

                case "STO_3":
                case "STO_03":
                    formelToken.Typ = FreieFormelToken.EToken.STO_3;
                    break;

                case "RCL_0":
                case "RCL_00":
                    formelToken.Typ = FreieFormelToken.EToken.RCL_0;
                    break;
                case "RCL_1":
                case "RCL_01":
                    formelToken.Typ = FreieFormelToken.EToken.RCL_1;
                    break;
                case "RCL_2":
                case "RCL_02":
                    formelToken.Typ = FreieFormelToken.EToken.RCL_2;
                    break;

                case "RCL_3":
                case "RCL_03":
                    formelToken.Typ = FreieFormelToken.EToken.RCL_3;
                    break;

                case "POW":
                    formelToken.Typ = FreieFormelToken.EToken.POW;
                    break;

                case "ABS":
                    formelToken.Typ = FreieFormelToken.EToken.ABS;
                    break;

                case "MOD":
                    formelToken.Typ = FreieFormelToken.EToken.MOD;
                    break;

                case "FLOOR":
                    formelToken.Typ = FreieFormelToken.EToken.FLOOR;
                    break;

                case "MIN":
                    formelToken.Typ = FreieFormelToken.EToken.MIN;
                    break;

                case "MAX":
                    formelToken.Typ = FreieFormelToken.EToken.MAX;
                    break;

                case "CEIL":
                    formelToken.Typ = FreieFormelToken.EToken.CEIL;
                    break;

                default:
                    double wert;
                    // The untrimmed original word is parsed with invariant rules and any number
                    // style. For example, "1E3" is not a keyword and parses as 1000.
                    if (double.TryParse(item, NumberStyles.Any, CultureInfo.InvariantCulture, out wert))
                    {
                        formelToken.Typ = FreieFormelToken.EToken.ZAHL;
                        formelToken.Zahl = wert;
                    }

                    break;
            }

            // Only a word that is neither a keyword nor a number becomes ELEMENT. Keyword tokens
            // may still carry a found Element, but they keep their operator type.
            if (formelToken.Typ == FreieFormelToken.EToken.Undefined && formelToken.Element != null)
            {
                formelToken.Typ = FreieFormelToken.EToken.ELEMENT;
            }
        }
    }

    /// <summary>
    ///     Liefert alle Elemente, die in der Formel vorkommen
    /// </summary>
    public List<Element> GetElementListe()
    {
        // Entries follow token order. In UPN mode every occurrence is a token, so an element used
        // twice is listed twice, while algebraic parsing yields each name at most once.
        var result = new List<Element>();
        foreach (var item in TokenListe)
        {
            if (item.Typ == FreieFormelToken.EToken.ELEMENT && item.Element != null)
            {
                result.Add(item.Element);
            }
        }

        return result;
    }

    /// <summary>
    /// The element list is rebuilt from TokenListe on every call, and matching uses Element.Equals.
    /// </summary>
    public bool ContainsElement(Element element)
    {
        foreach (var item in GetElementListe())
        {
            if (item.Equals(element))
            {
                return true;
            }
        }

        return false;
    }

    public override void Validate()
    {
        // The validator's result is handed to the inherited ValidateInternal.
        var v = new BerechnetesElementFormelValidator();
        ValidateInternal(v.Validate(this));
    }

    #region Eingabeart zwischen UPN-Notation und algebraisch unterscheiden

    /// <summary>
    /// UPN is explicitly 0 and Algebraisch is implicitly 1. Fields default to Algebraisch rather
    /// than the zero value.
    /// </summary>
    public enum EFormeleingabeArt
    {
        [DescriptionLoc("UPN")]
        UPN = 0,

        [DescriptionLoc("Algebraisch")]
        Algebraisch
    }

    #endregion

    #region Felder

    private string _einheit;
    /// <summary>
    /// Starting with empty text means a new element parses to an empty TokenListe.
    /// </summary>
    private string _formelText = string.Empty;
    private EFormeleingabeArt _formeleingabeArt = EFormeleingabeArt.Algebraisch;
    private List<FreieFormelToken> _tokenListe = new();

    #endregion

    #region Clone

    /// <summary>
    /// The as-cast yields null if the base clone is of another type, and null is then returned.
    /// Formeltext parses in the clone's initial algebraic mode, and FormeleingabeArt does not
    /// reparse. The explicit ParseFormel is therefore needed to rebuild tokens in the copied mode,
    /// with each token pointing at the clone.
    /// </summary>
    public override Element Clone(string newName)
    {
        var b = base.Clone(newName) as BerechnetesElementFormel;
        if (b != null)
        {
            b.Formeltext = Formeltext;
            b.Einheit = Einheit;
            b.FormeleingabeArt = FormeleingabeArt;
            b.ParseFormel();
        }

        return b;
    }

    #endregion

    #region interne Store

    /// <summary>
    /// Holds four double slots, and InitStore is what sets them to zero.
    /// </summary>
    [Browsable(false)]
    public double[] Store { get; } = new double[4];

    #endregion
}
