/*
 * Describes a calculated element that derives its value from one other control element by a chosen
 * formula kind. The base element is stored by name for XML and resolved to a ControlElement
 * through the rule interpreter whenever that name is set. FormelArt decides whether a rolling
 * value queue is needed, and InitWerteListe creates that queue lazily with
 * SchritteInDieVergangenheit as its starting size. Validation and cloning extend the base
 * element's versions.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using FluentValidation;
using evdania.Control.Core.Calculation;
using evdania.Control.Core.Tools;
using evdania.Control.Core.Validatoren;

namespace evdania.Control.Core.Model
{
    public class BerechnetesElementStandard : BerechnetesElement
    {
        /// <summary>
        /// The formula kinds; the member name is what GetTyp returns and what the XML attribute for
        /// FormelArt holds.
        /// </summary>
        public enum EFormelArt
        {
            [DescriptionLoc("ArithmetischesMittel")]
            ArithmetischesMittel,
            [DescriptionLoc("Differenz")]
            Differenz,
            [DescriptionLoc("Old")]
            Old,
            [DescriptionLoc("Summe")]
            Summe,
            [DescriptionLoc("SummeTag")]
            SummeTag,
            [DescriptionLoc("SummeMonat")]
            SummeMonat,
            [DescriptionLoc("SummeJahr")]
            SummeJahr,
            [DescriptionLoc("Steigung")]
            Steigung,
            [DescriptionLoc("Maximum")]
            Maximum,
            [DescriptionLoc("Minimum")]
            Minimum,
            [DescriptionLoc("AusfallEreignis")]
            AusfallEreignis,
            [DescriptionLoc("OKEreignis")]
            OKEreignis
        }

        private string _elementName;
        private EFormelArt _formelArt;
        private ControlElement _element;
        private int _schritteInDieVergangenheit;
        /// <summary>
        /// Starts at -1 rather than 0, so the first real entry written, including 0, counts as a
        /// change and raises the event.
        /// </summary>
        private int _lastDmyEntry = -1;
        private Queue<double> _werteListe;

        [XmlAttribute]
        public EFormelArt FormelArt
        {
            get => _formelArt;
            set
            {
                if (value == _formelArt) return;
                _formelArt = value;
                OnPropertyChanged("FormelArt");
                // NeedListe is computed from FormelArt, so bindings on it are told to read it
                // again as well.
                OnPropertyChanged("NeedListe");
            }
        }

        public ControlElement Element
        {
            get => _element;
            set
            {
                if (Equals(value, _element))
                {
                    return;
                }
                _element = value;
                OnPropertyChanged("Element");
            }
        }

        [XmlAttribute("Basiselement")]
        public string ElementName
        {
            get => _elementName;
            set
            {
                _elementName = value;
                OnPropertyChanged("ElementName");
                // There is no equality check here, so every assignment raises the event and looks
                // the element up again. The lookup needs Elementgruppe and its Regelinterpreter to
                // be set, and a found element that is not a ControlElement leaves Element null.
                Element = Elementgruppe.Regelinterpreter.FindElement(value) as ControlElement;
            }
        }

        [XmlAttribute]
        public int SchritteInDieVergangenheit
        {
            get => _schritteInDieVergangenheit;
            set
            {
                if (value == _schritteInDieVergangenheit) return;
                _schritteInDieVergangenheit = value;
                OnPropertyChanged("SchritteInDieVergangenheit");
            }
        }

        /// <summary>
        /// True for every formula kind except SummeTag, SummeMonat, SummeJahr, AusfallEreignis and
        /// OKEreignis; for example, Summe needs a list and SummeTag does not.
        /// </summary>
        public bool NeedListe => FormelArt != EFormelArt.SummeJahr
            && FormelArt != EFormelArt.SummeMonat
            && FormelArt != EFormelArt.SummeTag
            && FormelArt != EFormelArt.AusfallEreignis
            && FormelArt != EFormelArt.OKEreignis;

        public Queue<double> WerteListe
        {
            get => _werteListe;
            private set
            {
                if (Equals(value, _werteListe)) return;
                _werteListe = value;
                OnPropertyChanged("WerteListe");
            }
        }

        public int LastDMYEntry
        {
            get => _lastDmyEntry;
            set
            {
                if (value == _lastDmyEntry) return;
                _lastDmyEntry = value;
                OnPropertyChanged("LastDMYEntry");
            }
        }

        public override string GetTyp()
        {
            return FormelArt.ToString();
        }

        public Queue<double> InitWerteListe()
        {
            // The queue is created once, and later calls return that same queue even if
            // SchritteInDieVergangenheit or FormelArt change. The call returns null while the
            // formula kind needs no list and none was made. The step count is only the initial
            // capacity, so a negative value throws here.
            if (NeedListe && WerteListe == null)
            {
                WerteListe = new Queue<double>(SchritteInDieVergangenheit);
            }
            return WerteListe;
        }

        public override void Validate()
        {
            var v = new BerechnetesElementStandardValidator();
            
            ValidateInternal(v.Validate(this));
        }

        public override Element Clone(string newName)
        {
            var clone = base.Clone(newName) as BerechnetesElementStandard;
            if (clone != null)
            {
                // Assigning ElementName makes the clone look up its base element by name instead
                // of copying the Element reference.
                clone.ElementName = ElementName;
                clone.FormelArt = FormelArt;
                clone.SchritteInDieVergangenheit = SchritteInDieVergangenheit;
            }
            return clone;
        }
    }
}
