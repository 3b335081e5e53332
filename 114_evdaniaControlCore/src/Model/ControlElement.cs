/*
 * Extends Element with a value range given by Minimum and Maximum and with a link to an element of
 * an external Simba model. Init adds the failure range. BerechneMinMaxAusBereichen can fill the
 * limits from the element's Bereich entries when none were set. Cloning copies the two limits on
 * top of the base clone.
 */
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.Model
{
    public class ControlElement : Element
    {
        private double _minimum;
        private double _maximum;

        /// <summary>
        /// The default of 0.0 lets XmlSerializer leave the attribute out when the value is zero.
        /// Zero in both limits is also what BerechneMinMaxAusBereichen reads as not yet set.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(0.0)]
        [DisplayNameLoc("Minimum")]
        public double Minimum
        {
            get => _minimum;
            set
            {
                if (value.Equals(_minimum)) return;
                _minimum = value;
                OnPropertyChanged("Minimum");
            }
        }

        [XmlAttribute]
        [DefaultValue(0.0)]
        [DisplayNameLoc("Maximum")]
        public double Maximum
        {
            get => _maximum;
            set
            {
                if (value.Equals(_maximum)) return;
                _maximum = value;
                OnPropertyChanged("Maximum");
            }
        }

        public void BerechneMinMaxAusBereichen()
        {
            // Only fills the limits when both are still zero, so limits that were set explicitly
            // are kept.
            if (Minimum != 0.0 || Maximum != 0.0)
            {
                return;
            }

            var normKlassen = BereichMap.Values.Where(b => b.Art == Bereich.BereichArt.Normal).ToList();
            if (!normKlassen.Any())
            {
                // Without any Normal range, a BerechnetesElementFormel gets the widest double
                // range, and other elements keep zero limits.
                if (this is BerechnetesElementFormel)
                {
                    Minimum = double.MinValue;
                    Maximum = double.MaxValue;
                }
                return;
            }
            // min starts at 0 and max at double.MinValue, and every range is scanned, including
            // the failure range. For example, a Normal range with X1=5 and X4=20 plus the failure
            // range at zero gives min 0 and max 20, so Minimum becomes -1 and Maximum becomes 21.
            double min = 0, max = double.MinValue;
            foreach (Bereich b in BereichMap.Values)
            {
                if (min > b.X1)
                {
                    min = b.X1;
                }
                if (max < b.X4)
                {
                    max = b.X4;
                }
            }

            Minimum = min - 1;
            Maximum = max + 1;
        }
        /// <summary>
        /// Every control element has the failure range, so rules can react to a failed value.
        /// </summary>
        public override void Init()
        {
            Add(Bereich.CreateAusfall());
        }

        /// <summary>
        /// Name of the element in the Simba model: the external Simba name, else the own name.
        /// </summary>
        public string GetSimbaName() => string.IsNullOrEmpty(ExternerSimbaName) ? Name : ExternerSimbaName;

        /// <summary>
        /// The Simba model element this element exchanges data with, or null without a Simba model.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public INamedElement ExternalSimbaElement =>
            Elementgruppe?.Regelinterpreter?.ControlParameter?.SimbaModel?.FindElement(GetSimbaName());

        public override Element Clone(string newName)
        {
            var clone = base.Clone(newName) as ControlElement;
            if (clone != null)
            {
                clone.Minimum = Minimum;
                clone.Maximum = Maximum;
            }
            return clone;
        }
    }
}
