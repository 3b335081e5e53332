/*
 * Evaluates a user-defined formula element and writes the result into the formula's AktuellerWert
 * and Status. In UPN mode it runs the token list in reverse Polish notation on a stack of doubles;
 * in the other mode it hands the formula to the ExpressionHost. Berechnen is the entry point: it
 * picks the evaluator, then makes status and value agree. During the UPN run an error does not
 * stop the loop; it only sets Status to Fehler while the remaining tokens still run. The memory
 * slots in _store keep their values from one run to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using evdania.Control.Core.Model;
using evdania.Control.Core.ScriptEngine;

namespace evdania.Control.Core.Calculation
{
    public class FreieFormelBerechnen : IFormelBerechnen
    {
        public BerechnetesElementFormel Formel { get; }
        public string Name => Formel.Name;
        public Element Element => Formel;
        /// <summary>
        /// Memory slots 0 to 3 for the STO and RCL tokens, taken from Formel.Store after InitStore.
        /// BerechnenUpn never resets them, so an RCL that comes before the matching STO in a run
        /// yields the value left by an earlier run or by InitStore.
        /// </summary>
        private readonly double[] _store;
        private readonly ExpressionHost _expressionHost;
        /// <summary>
        /// Replaced by a fresh stack at the start of each UPN run, so no values carry over between
        /// runs.
        /// </summary>
        private Stack<double> _stack = new Stack<double>();

        /// <summary>
        /// formel must really be a BerechnetesElementFormel; otherwise the as-cast gives null and
        /// the InitStore call throws a NullReferenceException. InitStore runs before Store is read
        /// so that _store picks up the initialized slots.
        /// </summary>
        public FreieFormelBerechnen(BerechnetesElement formel, ExpressionHost expressionHost)
        {
            Formel = formel as BerechnetesElementFormel;
            Formel.InitStore();
            _store = Formel.Store;
            _expressionHost = expressionHost;
        }

        /// <summary>
        /// Walks the tokens left to right: operands push a value, and operators replace the top
        /// values with their result.
        /// </summary>
        private void BerechnenUpn()
        {
            Formel.AktuellerWert = 0.0;
            // An empty token list counts as an error; the value was reset first, so no stale
            // result survives.
            if (Formel.TokenListe.Count == 0)
            {
                Formel.Status = Element.EElementStatus.Fehler;
                return;
            }

            // Status starts as OK and the loop only ever lowers it to Fehler, so one bad token
            // marks the whole formula even though the later tokens are still processed.
            Formel.Status = Element.EElementStatus.OK;
            _stack = new Stack<double>();
            foreach (var token in Formel.TokenListe)
            {
                switch (token.Typ)
                {
                    case FreieFormelToken.EToken.ELEMENT:
                        // A token whose element is unresolved pushes nothing, so a following
                        // operator may also find too few operands.
                        if (token.Element == null)
                        {
                            Formel.Status = Element.EElementStatus.Fehler;
                            break;
                        }

                        // The input's value is pushed even when its status is bad, which keeps the
                        // stack shaped as the formula expects. Inputs that are Inaktiv count as
                        // valid.
                        _stack.Push(token.Element.AktuellerWert);
                        if (token.Element.Status != Element.EElementStatus.OK &&
                            token.Element.Status != Element.EElementStatus.Inaktiv)
                        {
                            Formel.Status = Element.EElementStatus.Fehler;
                        }
                        break;
                    case FreieFormelToken.EToken.ZAHL:
                        _stack.Push(token.Zahl);
                        break;
                    case FreieFormelToken.EToken.ADD:
                        StackOperation((x, y) => x + y);
                        break;
                    case FreieFormelToken.EToken.MIN:
                        StackOperation(Math.Min);
                        break;
                    case FreieFormelToken.EToken.MAX:
                        StackOperation(Math.Max);
                        break;
                    case FreieFormelToken.EToken.SUB:
                        // A binary operator gets x as the former top and y as the value below it,
                        // so SUB and DIV compute below minus top and below over top. Tokens 5, 3,
                        // SUB give 2, and tokens 6, 3, DIV give 2.
                        StackOperation((x, y) => y - x);
                        break;
                    case FreieFormelToken.EToken.MUL:
                        StackOperation((x, y) => x * y);
                        break;
                    case FreieFormelToken.EToken.DIV:
                        StackOperation((x, y) => y / x);
                        break;
                    case FreieFormelToken.EToken.SQRT:
                        StackOperation((x) => Math.Sqrt(x));
                        break;
                    case FreieFormelToken.EToken.SQR:
                        StackOperation((x) => x * x);
                        break;
                    case FreieFormelToken.EToken.SIN:
                        StackOperation((x) => Math.Sin(x));
                        break;
                    case FreieFormelToken.EToken.COS:
                        StackOperation((x) => Math.Cos(x));
                        break;
                    case FreieFormelToken.EToken.TAN:
                        StackOperation((x) => Math.Tan(x));
                        break;
                    case FreieFormelToken.EToken.ARCSIN:
                        StackOperation((x) => Math.Asin(x));
                        break;
                    case FreieFormelToken.EToken.ARCCOS:
                        StackOperation((x) => Math.Acos(x));
                        break;
                    case FreieFormelToken.EToken.ARCTAN:
                        StackOperation((x) => Math.Atan(x));
                        break;
                    case FreieFormelToken.EToken.EXP:
                        StackOperation((x) => Math.Exp(x));
                        break;
                    case FreieFormelToken.EToken.LN:
                        StackOperation((x) => Math.Log(x));
                        break;
                    case FreieFormelToken.EToken.FLOOR:
                        StackOperation((x) => Math.Floor(x));
                        break;
                    case FreieFormelToken.EToken.LOG10:
                        StackOperation((x) => Math.Log10(x));
                        break;
                    case FreieFormelToken.EToken.ABS:
                        StackOperation((x) => Math.Abs(x));
                        break;
                    case FreieFormelToken.EToken.CEIL:
                        StackOperation((x) => Math.Ceiling(x));
                        break;
                    case FreieFormelToken.EToken.MOD:
                        StackOperation((x, y) => x % y);
                        break;
                    case FreieFormelToken.EToken.POW:
                        // POW raises the lower value to the power of the top one: tokens 2, 3, POW
                        // give 8.
                        StackOperation((x, y) => Math.Pow(y, x));
                        break;
                    case FreieFormelToken.EToken.SWAP:
                        // SWAP needs two values; with fewer it marks an error and leaves the stack
                        // unchanged.
                        if (_stack.Count <= 1)
                        {
                            Formel.Status = Element.EElementStatus.Fehler;
                            break;
                        }

                        var v = _stack.Pop();
                        var w = _stack.Pop();
                        _stack.Push(v);
                        _stack.Push(w);
                        break;
                    case FreieFormelToken.EToken.E:
                        _stack.Push(Math.E);
                        break;
                    case FreieFormelToken.EToken.PI:
                        _stack.Push(Math.PI);
                        break;
                    case FreieFormelToken.EToken.CLEAR:
                        _stack.Clear();
                        _stack.Push(0.0); // X-Register ist immer belegt
                        break;
                    case FreieFormelToken.EToken.CLX:
                        _stack.Pop();
                        if (_stack.Count == 0)
                        {
                            _stack.Push(0.0);
                        }

                        break;
                    case FreieFormelToken.EToken.STO_0:
                        // STO copies the top into a slot without removing it, so the value stays
                        // available for the operators that follow.
                        StoreSave(0);
                        break;
                    case FreieFormelToken.EToken.STO_1:
                        StoreSave(1);
                        break;
                    case FreieFormelToken.EToken.STO_2:
                        StoreSave(2);
                        break;
                    case FreieFormelToken.EToken.STO_3:
                        StoreSave(3);
                        break;
                    case FreieFormelToken.EToken.RCL_0:
                        _stack.Push(_store[0]);
                        break;
                    case FreieFormelToken.EToken.RCL_1:
                        _stack.Push(_store[1]);
                        break;
                    case FreieFormelToken.EToken.RCL_2:
                        _stack.Push(_store[2]);
                        break;
                    case FreieFormelToken.EToken.RCL_3:
                        _stack.Push(_store[3]);
                        break;
                    case FreieFormelToken.EToken.Undefined:
                        Formel.Status = Element.EElementStatus.Fehler;
                        break;
                }
            }

            // While the status is still OK, every token has left at least one value on the stack,
            // so this Pop always finds one. Any values below the top are discarded.
            if (Formel.Status == Element.EElementStatus.OK)
            {
                Formel.AktuellerWert = _stack.Pop();
            }
        }

        /// <summary>
        /// The expression host works on the Formel object itself; Berechnen reads the outcome back
        /// from Formel.Status and Formel.AktuellerWert.
        /// </summary>
        private void BerechnenAlgebraic()
        {
            _expressionHost.Evaluate(Formel);
        }

        /// <summary>
        /// After either evaluator runs, Status is Fehler exactly when AktuellerWert is NaN. An
        /// error status forces the value to NaN, and a NaN result, for example Sqrt of -1 as the
        /// final value, turns an OK run into Fehler.
        /// </summary>
        public void Berechnen(int durchlauf)
        {
            if (Formel.FormeleingabeArt == BerechnetesElementFormel.EFormeleingabeArt.UPN)
            {
                BerechnenUpn();
            }
            else
            {
                BerechnenAlgebraic();
            }

            if (Formel.Status == Element.EElementStatus.Fehler)
            {
                Formel.AktuellerWert = double.NaN;
            }
            else if (double.IsNaN(Formel.AktuellerWert))
            {
                Formel.Status = Element.EElementStatus.Fehler;
            }
        }

        /// <summary>
        /// Pops the top as x and the next value as y, applies the function and pushes the result.
        /// With fewer than two values it marks an error and leaves the stack untouched. An infinite
        /// result such as 1 divided by 0 is still pushed but marks the formula as Fehler. The NaN
        /// from 0 divided by 0 is not an infinity; Berechnen checks for NaN only on the final
        /// value.
        /// </summary>
        private void StackOperation(Func<double, double, double> function)
        {
            if (_stack.Count <= 1)
            {
                Formel.Status = Element.EElementStatus.Fehler;
                return;
            }

            var x = _stack.Pop();
            var y = _stack.Pop();
            try
            {
                var result = function(x, y);
                _stack.Push(result);
                if (double.IsInfinity(result))
                {
                    Formel.Status = Element.EElementStatus.Fehler;
                }
            }
            catch (Exception)
            {
                Formel.Status = Element.EElementStatus.Fehler;
            }
        }

        /// <summary>
        /// Replaces the top value with the function result. Results are not checked here, so the
        /// negative infinity from LN of 0 stays on the stack and the status is unchanged.
        /// </summary>
        private void StackOperation(Func<double, double> function)
        {
            if (_stack.Count == 0)
            {
                Formel.Status = Element.EElementStatus.Fehler;
                return;
            }

            _stack.Push(function(_stack.Pop()));
        }

        /// <summary>
        /// number indexes _store directly; the STO tokens pass only 0 to 3.
        /// </summary>
        private void StoreSave(int number)
        {
            if (_stack.Count == 0)
            {
                Formel.Status = Element.EElementStatus.Fehler;
                return;
            }

            _store[number] = _stack.Peek();
        }

    }
}
