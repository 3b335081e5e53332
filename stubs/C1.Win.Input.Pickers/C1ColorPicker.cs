// Stand-in for the ComponentOne colour picker (C1.Win.Input.Pickers, not served): a button that
// shows the colour and its name and picks a new one in the Windows Forms colour dialog. Only the
// members the program calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Input.Pickers
{
    public class C1ColorPicker : Button, ISupportInitialize
    {
        private Color _color = Color.Empty;

        /// <summary>The colour chosen; the text shows its name (empty for no colour).</summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                if (_color == value)
                    return;
                _color = value;
                BackColor = value.IsEmpty ? SystemColors.Control : value;
                Text = value.IsEmpty ? string.Empty : NameOf(value);
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler ValueChanged;

        /// <summary>The name of the web colour with the same value, else its hex value.</summary>
        private static string NameOf(Color color)
        {
            if (color.IsNamedColor)
                return color.Name;
            foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
            {
                Color named = Color.FromKnownColor(known);
                if (!named.IsSystemColor && named.ToArgb() == color.ToArgb())
                    return named.Name;
            }
            return color.Name;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog { Color = _color })
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                    Color = dialog.Color;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
