/*
 * Exposes one model element to scripts, with values rounded to six decimals and change detection
 * against a snapshot. The constructor and ResetChangedFlag store the current state, actual value
 * and target value. The Get…Changed methods compare live values with that snapshot until the next
 * reset. Target, online and limit values apply only to matching element subtypes and read as 0
 * otherwise.
 */
using System;
using evdania.Control.Core.Model;
using evdania.Control.Core.Tools;

namespace evdania.Control.Core.ScriptEngine.Wrapper
{
    public class ElementWrapper
    {
        private readonly Element _element;

        private ElementState _oldState;

        private double _oldTargetValue;

        /// <summary>
        /// Converted to and from Element.EElementStatus by numeric value, so each member's position
        /// must match the status with the same number.
        /// </summary>
        public enum ElementState
        {
            Unknown,
            OK,
            Outage,
            Inactive,
            Failure
        }

        public ElementWrapper(Element element)
        {
            _element = element;
            ResetChangedFlag();
        }

        public void ResetChangedFlag()
        {
            _oldState = State;
            OldValue = ActualValue;
            _oldTargetValue = TargetValue;
        }

        public string Name => _element.Name;

        /// <summary>
        /// Holds the actual value captured at the last reset, not the previous write.
        /// </summary>
        [DisplayNameLoc("OldValue")] public double OldValue { get; private set; }

        [DisplayNameLoc("ActualValue")]
        public double ActualValue
        {
            get => Math.Round(_element.AktuellerWert, 6);
            set => _element.AktuellerWert = value;
        }


        [DisplayNameLoc("TargetValue")]
        public double TargetValue
        {
            get => Math.Round((_element as Steuerelement)?.Sollwert ?? 0, 6);
            set
            {
                // Writes to elements of any other type are ignored.
                if (_element is Steuerelement cond)
                    cond.Sollwert = value;
            }
        }

        [DisplayNameLoc("OnlineValue")]
        public double OnlineValue
        {
            get => Math.Round((_element as Messelement)?.OnlineWert ?? 0, 6);
            set
            {
                if (_element is Messelement ctlElem) ctlElem.OnlineWert = value;
            }
        }

        [DisplayNameLoc("ElementState")]
        public ElementState State
        {
            get => (ElementState)_element.Status;
            set => _element.Status = (Element.EElementStatus)value;
        }

        public bool GetStateChanged()
        {
            return _oldState != State;
        }

        public bool GetActualValueChanged()
        {
            // Both sides are rounded to six decimals, so smaller changes do not count.
            return OldValue != ActualValue;
        }

        public bool GetTargetValueChanged()
        {
            return _oldTargetValue != TargetValue;
        }

        [DisplayNameLoc("Minimum")]
        public double Minimum => (_element as ControlElement)?.Minimum ?? 0;

        [DisplayNameLoc("Maximum")]
        public double Maximum => (_element as ControlElement)?.Maximum ?? 0;

        [DisplayNameLoc("IsA")] public string IsA => _element.IsA.GetDescription();
    }
}
