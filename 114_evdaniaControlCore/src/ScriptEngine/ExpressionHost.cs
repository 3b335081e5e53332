/*
 * Evaluates scripts and formulas with the CodingSeb ExpressionEvaluator. The evaluator is built
 * once, with every element as a named ElementWrapper variable plus _Environment. Before each
 * script run, variables left by earlier scripts are dropped, and region markers and comments are
 * stripped. Formula evaluation writes a double value and a status into the formula element. The
 * static UsedElements scans the three rule interpreter scripts for words that are element names,
 * and GetVariables renders script-created variables as text.
 */
using CodingSeb.ExpressionEvaluator;
using evdania.Control.Core.Interfaces;
using evdania.Control.Core.Model;
using evdania.Control.Core.ScriptEngine.Wrapper;

using System.Text;
using System.Text.RegularExpressions;

namespace evdania.Control.Core.ScriptEngine
{
    public class ExpressionHost : IExpressionHost
    {
        private ExpressionEvaluator _evaluator;
        private ControlEnvironment _environment;
        private ControlParameter _controlParameter;

        /// <summary>
        /// Called only from the constructor, so elements added to ElementListe later get no
        /// variable.
        /// </summary>
        private ExpressionEvaluator CreateEvaluator()
        {
            var evaluator = new ExpressionEvaluator();

            var envVariablen = new Dictionary<string, object?>();

            _environment = new ControlEnvironment(_controlParameter);

            foreach (Element element in _controlParameter.Regelinterpreter.ElementListe)
            {
                // When several elements share a name, the first one is kept.
                if (!envVariablen.ContainsKey(element.Name))
                {
                    envVariablen.Add(element.Name, new ElementWrapper(element));
                }
            }

            // Dictionary.Add throws if an element is itself named _Environment.
            envVariablen.Add("_Environment", _environment);

            // Muss entfernt werden wegen IO.File os.Copy ...
            evaluator.Namespaces.Remove("System.IO");
            // Lets scripts refer to the wrapper types by their short names.
            evaluator.Namespaces.Add("evdania.Control.Core.ScriptEngine.Wrapper");
            evaluator.Variables = envVariablen;

            return evaluator;
        }

        public ExpressionHost(ControlParameter controlParameter)
        {
            _controlParameter = controlParameter;
            _evaluator = CreateEvaluator();
        }

        public object Evaluate(string script)
        {
            // Removes everything except element wrappers and _Environment, which leaves out the
            // variables an earlier script assigned. The ToList copy avoids changing the dictionary
            // while enumerating it.
            _evaluator.Variables.ToList().FindAll(kvp => !(kvp.Value is ElementWrapper) && kvp.Key != "_Environment")
                .ForEach(kvp => _evaluator.Variables.Remove(kvp.Key));
            _Output.Clear();
            // Region lines are removed before RemoveComments runs. The text is then trimmed and
            // evaluated as a script of statements, not as a single expression.
            return _evaluator.ScriptEvaluate(_evaluator.RemoveComments(RemoveRegion(script)).Trim());
        }

        /// <summary>
        /// Deletes #region and #endregion lines together with their line break; '.' stops before
        /// '\n' but takes a '\r'. Example: "#region A\r\nx = 1;\r\n#endregion" becomes "x =
        /// 1;\r\n".
        /// </summary>
        public static string RemoveRegion(string text)
        {
            return Regex.Replace(text, @"#region.*\n|#endregion.*(\n|$)", "");
        }

        public void Evaluate(BerechnetesElementFormel formel)
        {
            try
            {
                if (!string.IsNullOrEmpty(formel.Formeltext))
                {
                    var erg = _evaluator.Evaluate(formel.Formeltext.Trim());
                    formel.AktuellerWert = Convert.ToDouble(erg);
                    formel.Status = Element.EElementStatus.OK;
                }
            }
            catch (Exception)
            {
                formel.Status = Element.EElementStatus.Fehler;
            }
        }

        /// <summary>
        /// Adds each captured word of the script that is a key of map; a null or empty script adds
        /// nothing.
        /// </summary>
        private static void CheckScriptForElements(HashSet<string> liste, string script, Regex regex, Dictionary<string, Element> map)
        {
            if (!string.IsNullOrEmpty(script))
            {
                foreach (Match m in regex.Matches(script))
                {
                    var e = m.Groups[1].Value;
                    if (map.ContainsKey(e))
                    {
                        liste.Add(e);
                    }
                }
            }
        }

        public static HashSet<string> UsedElements(ControlParameter controlPar)
        {
            var liste = new HashSet<string>();
            var map = controlPar.Regelinterpreter.ElementMap;

            // In ECMAScript mode \w matches only ASCII letters, digits and underscore, so an
            // element name containing other characters never matches as a whole.
            Regex r = new("(\\w+)", RegexOptions.ECMAScript);

            // The HashSet keeps each name once, even when it appears in several scripts.
            CheckScriptForElements(liste, controlPar.Regelinterpreter.Scripte.Before, r, map);
            CheckScriptForElements(liste, controlPar.Regelinterpreter.Scripte.After, r, map);
            CheckScriptForElements(liste, controlPar.Regelinterpreter.Scripte.Simulation, r, map);

            return liste;
        }

        /// <summary>
        /// Returns the wrapper, the environment or the script variable with that name, or null when
        /// none exists.
        /// </summary>
        public object? Variable(string name)
        {
            if (_evaluator.Variables.ContainsKey(name))
            {
                return _evaluator.Variables[name];
            }
            return null;
        }

        public List<KeyValuePair<string, string>> GetVariables()
        {
            var res = new List<KeyValuePair<string, string>>();

            foreach (KeyValuePair<string, object?> kvp in _evaluator.Variables)
            {
                object? variable = kvp.Value;
                // Element wrappers are left out, so the list holds the variables scripts created
                // plus _Environment, shown through its ToString.
                if (kvp.Value is not ElementWrapper)
                {
                    // Typed variables are shown by their stored value, not by the wrapper object.
                    if (kvp.Value is StronglyTypedVariable st)
                    {
                        variable = st.Value;
                    }

                    // Prüfe ob der Typ ein Array ist und gib dann die Elemente bis zur zweiten Ebene aus
                    if (variable != null && variable.GetType().IsArray)
                    {
                        // Formats up to two levels: each item is followed by "; " and element
                        // wrappers show their Name. Example: object[] { 1, new[] { 2, 3 } }
                        // becomes "{ 1; {2; 3; }; }". A third level shows the inner array's
                        // ToString.
                        StringBuilder sb = new StringBuilder();
                        sb.Append("{ ");
                        if (variable is Array variable1)
                        {
                            foreach (var v in variable1)
                            {
                                if (v != null && v.GetType().IsArray)
                                {
                                    sb.Append("{");
                                    if (v is Array variable2)
                                    {
                                        foreach (var v2 in variable2)
                                        {
                                            if (v2 is ElementWrapper ew1)
                                            {
                                                sb.Append(ew1.Name);
                                            }
                                            else
                                            {
                                                sb.Append(v2?.ToString());
                                            }
                                            sb.Append("; ");
                                        }
                                    }
                                    sb.Append("}");
                                }
                                else
                                {
                                    if (v is ElementWrapper ew2)
                                    {
                                        sb.Append(ew2.Name);
                                    }
                                    else
                                    {
                                        sb.Append(v?.ToString());
                                    }
                                }
                                sb.Append("; ");
                            }
                        }
                        sb.Append("}");
                        variable = sb.ToString();
                    }

                    // Null values appear as an empty string.
                    res.Add(new KeyValuePair<string, string>(kvp.Key, variable?.ToString() ?? ""));
                }
            }
            return res;
        }

        public string GetOutput()
        {
            return _Output.Get();
        }

        /// <summary>
        /// The environment that scripts see as _Environment; its properties read the
        /// ControlParameter on every access.
        /// </summary>
        private class ControlEnvironment
        {
            private readonly ControlParameter _controlParameter;

            public ControlEnvironment(ControlParameter controlParameter)
            {
                _controlParameter = controlParameter;
            }

            public int Step => _controlParameter.Regelinterpreter.Step;

            public bool IsSimulation => _controlParameter.IsSimulation;

            public DateTime CurrentTime => _controlParameter.Regelinterpreter.AktuellerZeitpunkt;

            public override string ToString()
            {
                return string.Format("IsSimulation={0}  CurrentTime={1} Step={2}", IsSimulation, CurrentTime, Step);
            }
        }
    }
}
