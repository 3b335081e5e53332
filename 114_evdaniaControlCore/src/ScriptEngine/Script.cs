using evdania.Control.Core.Interfaces;
using evdania.Control.Core.Model;

namespace evdania.Control.Core.ScriptEngine
{
    /// <summary>
    ///     A user script of the rule interpreter, run before the rules, after them, or once per
    ///     simulation step.
    /// </summary>
    public class Script
    {
        public enum ScriptTyp
        {
            Before,
            After,
            Simulation
        }

        private readonly ControlParameter _controlParameter;

        public Script(ScriptTyp typ, string text, ControlParameter controlParameter)
        {
            Typ = typ;
            Text = text;
            _controlParameter = controlParameter;
        }

        public ScriptTyp Typ { get; }

        public string Text { get; }

        /// <summary>
        ///     The host of the last run; its output holds what the script printed.
        /// </summary>
        public IExpressionHost Host { get; private set; }

        public object Evaluate()
        {
            Host ??= new ExpressionHost(_controlParameter);
            return Host.Evaluate(Text);
        }
    }

    /// <summary>
    ///     The three scripts of a rule interpreter, as written in the file's Script section.
    /// </summary>
    public class Scripte
    {
        private readonly Regelinterpreter _regelinterpreter;
        private readonly Dictionary<Script.ScriptTyp, Script> _scripte = new Dictionary<Script.ScriptTyp, Script>();

        public Scripte(Regelinterpreter regelinterpreter)
        {
            _regelinterpreter = regelinterpreter;
        }

        public string Before { get; set; }

        public string After { get; set; }

        public string Simulation { get; set; }

        public bool HasScript => !string.IsNullOrWhiteSpace(Before) || !string.IsNullOrWhiteSpace(After) ||
                                 !string.IsNullOrWhiteSpace(Simulation);

        /// <summary>
        ///     The script, and with it its host, is kept while its text stays the same.
        /// </summary>
        public Script GetScript(Script.ScriptTyp typ)
        {
            var text = typ switch
            {
                Script.ScriptTyp.Before => Before,
                Script.ScriptTyp.After => After,
                _ => Simulation
            };
            if (!_scripte.TryGetValue(typ, out var script) || script.Text != text)
            {
                script = new Script(typ, text, _regelinterpreter.ControlParameter);
                _scripte[typ] = script;
            }
            return script;
        }
    }
}
