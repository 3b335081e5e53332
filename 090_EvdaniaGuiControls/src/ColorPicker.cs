/*
 * Wraps a color editor in a drop-down control. Callers seed it with a color, which is also passed
 * on as the drop-down's background and foreground. Each time the drop-down opens, the current
 * value, if it is a Color, becomes the control's BackColor and MyColorChanged fires.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;

namespace Evdania.Gui.Controls
{
    public class ColorPicker : UITypeEditorControl
    {
        public event MyColorChangedEventHandler MyColorChanged;
        public ColorPicker()
            : base(new ColorEditor(), true)
        {           
        }

        #region Public Methods

        /// <summary>
        /// Transparent is replaced by White only for the BackColor entry. ForeColor keeps the given
        /// color, so Transparent still reaches C1EditorInitialize as both the value and the
        /// foreground.
        /// </summary>
        public void ColorPickerInitialize(Color color)
        {
            Dictionary<string, object> reserved = new Dictionary<string, object>();

            // Set some defalut color of background in drop down pad.
            if (color == Color.Transparent)
                reserved.Add("BackColor", Color.White);
            else
                reserved.Add("BackColor", color);

            reserved.Add("ForeColor", color);
            C1EditorInitialize(color, reserved);
        }

        public void ColorPickerUpdateBounds(Rectangle rc)
        {
            _bounds = this.Parent.RectangleToScreen(rc);
        }

        #endregion

        #region Overrides

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);

            // Set drop down color.
            if (_value != null && _value is Color)
            {
                // An opened drop-down with a Transparent value stores White as the value itself,
                // not just as the displayed background.
                if ((Color)_value == Color.Transparent)
                    _value = Color.White;

                Color c = (Color)_value;
                BackColor = c;
                OnMyColorChanged();
            }
        }

        #endregion
        private void OnMyColorChanged()
        {
            if (MyColorChanged != null)
                this.MyColorChanged(this, new EventArgs());
        }

        /// <summary>
        /// Falls back to Black whenever the value is not a Color, including when it is null.
        /// </summary>
        public Color getColor()
        {
            if (_value is Color)
            {
                return (Color)_value;
            }
            return Color.Black;
        }
    }
}
