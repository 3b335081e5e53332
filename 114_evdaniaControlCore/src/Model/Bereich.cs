/*
 * Models one named value range of an element: four X points and a kind, plus figures computed or
 * counted for it at run time. Property setters raise change notifications only when the value
 * really changes. Renaming keeps the owning element's BereichMap in step. Validate first
 * recomputes the range through BereichBerechnen and then runs a shared static validator.
 * CreateAusfall builds the failure range that ControlElement adds in Init.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using FluentValidation;
using evdania.Control.Core.Calculation;
using evdania.Control.Core.Tools;
using evdania.Control.Core.Validatoren;

namespace evdania.Control.Core.Model
{
    public class Bereich : UniqueName
    {
        public enum BereichArt
        {
            /// <summary>
            /// EreignisBerechnung nach angegebenen X-Werten
            /// </summary>
            Normal,
            /// <summary>
            /// Ereignis = Ausfall/Quittieren
            /// </summary>
            Ausfall,
            Manuell
        }

        private double _x1;
        private double _x2;
        private double _x3;
        private double _x4;
        private double _erfuellt;
        private double _schwerpunkt;
        private double _flaeche;

        private BereichArt _art;
        private Element _element;
        private int _treffer;
        private double _summeErfuellt;
        /// <summary>
        /// Shared by all instances and created once with the class, so Validate does not build a
        /// validator on each call.
        /// </summary>
        private static readonly BereichValidator _validator = new BereichValidator();

        [XmlAttribute]
        public double X1
        {
            get => _x1;
            set
            {
                // Equals rather than == on double means NaN counts as equal to NaN, so assigning
                // NaN again raises no event; 0.0 and -0.0 also count as equal.
                if (value.Equals(_x1)) return;
                _x1 = value;
                OnPropertyChanged("X1");
            }
        }

        [XmlAttribute]
        public double X2
        {
            get => _x2;
            set
            {
                if (value.Equals(_x2)) return;
                _x2 = value;
                OnPropertyChanged("X2");
            }
        }

        [XmlAttribute]
        public double X3
        {
            get => _x3;
            set
            {
                if (value.Equals(_x3)) return;
                _x3 = value;
                OnPropertyChanged("X3");
            }
        }

        [XmlAttribute]
        public double X4
        {
            get => _x4;
            set
            {
                if (value.Equals(_x4)) return;
                _x4 = value;
                OnPropertyChanged("X4");
            }
        }

        [Browsable(false)]
        public double Erfuellt
        {
            get => _erfuellt;
            set
            {
                if (value.Equals(_erfuellt)) return;
                _erfuellt = value;
                OnPropertyChanged("Erfuellt");
            }
        }

        public double Schwerpunkt
        {
            get => _schwerpunkt;
            set
            {
                if (value.Equals(_schwerpunkt)) return;
                _schwerpunkt = value;
                OnPropertyChanged("Schwerpunkt");
            }
        }

        public double Flaeche
        {
            get => _flaeche;
            set
            {
                if (value.Equals(_flaeche)) return;
                _flaeche = value;
                OnPropertyChanged("Flaeche");
            }
        }

        /// <summary>
        /// A range counts as valid only while it is attached to an element, which is why the
        /// Element setter also announces IsValid.
        /// </summary>
        public bool IsValid => Element != null;

        public BereichArt Art
        {
            get => _art;
            set
            {
                if (value == _art) return;
                _art = value;
                OnPropertyChanged("Art");
            }
        }

        public Element Element
        {
            get => _element;
            set
            {
                if (Equals(value, _element)) return;
                _element = value;
                OnPropertyChanged("Element");
                OnPropertyChanged("IsValid");
            }
        }

        /// <summary>
        /// Clears Treffer and SummeErfuellt; each setter skips the event when its value is already
        /// zero.
        /// </summary>
        public void ResetProtokoll()
        {
            Treffer = 0;
            SummeErfuellt = 0;
        }

        [Browsable(false)]
        public int Treffer
        {
            get => _treffer;
            set
            {
                if (value == _treffer) return;
                _treffer = value;
                OnPropertyChanged("Treffer");
            }
        }

        [Browsable(false)]
        public double SummeErfuellt
        {
            get => _summeErfuellt;
            set
            {
                if (value.Equals(_summeErfuellt)) return;
                _summeErfuellt = value;
                OnPropertyChanged("SummeErfuellt");
            }
        }

        /// <summary>
        /// Every failure range created here carries the same name, the Ausfall kind and all four X
        /// points at zero.
        /// </summary>
        public static Bereich CreateAusfall()
        {
            return new Bereich
            {
                Name = "~Ausfall~",
                Art = BereichArt.Ausfall,
                X1 = 0,
                X2 = 0,
                X3 = 0,
                X4 = 0,
            };
        }

        /// <summary>
        /// Copies only the name, the four X points and the kind. The clone has no Element, so
        /// IsValid is false, and the computed and counted values keep their defaults until it is
        /// attached and validated.
        /// </summary>
        public Bereich Clone()
        {
            return new Bereich
            {
                Name = Name,
                X1 = X1,
                X2 = X2,
                X3 = X3,
                X4 = X4,
                Art = this.Art,
            };
        }

        /// <summary>
        /// Keeps the owning element's BereichMap keyed by the current name: the new key is added
        /// and the old one removed before the name itself changes.
        /// </summary>
        protected override void Rename(string newName)
        {
            // Renaming to the current name returns before BereichMap is touched and before
            // base.Rename runs.
            if (newName == _name)
            {
                return;
            }

            try
            {
                if (Element == null)
                {
                    // Wird gerade aufgebaut...
                    return;
                }

                if (!string.IsNullOrEmpty(newName))
                {
                    // Add throws if another range of the element already uses newName; it runs
                    // before the old key is removed, and the catch keeps the old name, so the map
                    // and Name stay as they were.
                    Element.BereichMap.Add(newName, this);
                }

                if (!string.IsNullOrEmpty(_name))
                {
                    // The old key is removed only after the new one was added, so during a rename
                    // the range can always be found under one of the two keys. An empty new name
                    // removes the entry without adding one.
                    Element.BereichMap.Remove(_name);
                }
            }
            catch
            {
                newName = _name;
                throw;
            }
            finally
            {
                // Runs on every path, including the early return while Element is still null, so
                // the name is always stored (the old one again after a failed map update).
                base.Rename(newName);
            }
        }

        public override void Validate()
        {
            // If no rule interpreter can be reached through Element and its Elementgruppe,
            // validation is skipped and the previous errors stay as they were.
            if (Element?.Elementgruppe?.Regelinterpreter == null)
            {
                return;
            }
            // BereichBerechnen runs before the validator, so whatever it updates on this range is
            // in place when the rules are checked.
            var t = new BereichBerechnen(this);
            t.SchwerpunktBerechnen();

            ValidateInternal(_validator.Validate(this));
            // Raised after the error lists were rebuilt, so listeners that read Error or the
            // indexer see the new results.
            OnPropertyChanged("Validate");
        }
    }
}
