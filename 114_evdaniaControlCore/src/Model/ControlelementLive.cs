/*
 * Wraps a ControlElement for live display and passes its name, value, limits and status through
 * read-only properties that always read the wrapped element. Each AktuellerWert change adds a
 * point with the value and the rule interpreter's current time to the History list before the base
 * handler runs.
 */
namespace evdania.Control.Core.Model
{
    public class ControlelementLive : ElementLive
    {
        private ControlElement _messelement;

        public ControlelementLive(ControlElement messelement)
            : base(messelement)
        {
            _messelement = messelement;
        }

        protected override void ElementOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AktuellerWert")
            {
                _werte.Add(new ElementLive.ChartData() { Wert = _messelement.AktuellerWert, Zeit = _messelement.Elementgruppe.Regelinterpreter.AktuellerZeitpunkt });
            }
            base.ElementOnPropertyChanged(sender, e);
        }

        public string Name { get { return _messelement.Name; } }
        public double AktuellerWert { get { return _messelement.AktuellerWert; } }
        public double Minimum { get { return _messelement.Minimum; } }
        public double Maximum { get { return _messelement.Maximum; } }
        public Element.EElementStatus Status { get { return _messelement.Status; } }

        /// <summary>
        /// Returns the same list the points are added to, so bindings see new points as they
        /// arrive.
        /// </summary>
        public System.ComponentModel.BindingList<ElementLive.ChartData> History { get { return _werte; } }
    }
}
