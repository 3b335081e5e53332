using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Coloring
{
    /// <summary>
    /// Farbauswahl für die Farbspalte einer Einfärbetabelle (Editor der Spalte): zeigt die Farbe
    /// und öffnet beim Klick den Farbdialog.
    /// </summary>
    public class GridColorPicker : Button
    {
        public GridColorPicker()
        {
            FlatStyle = FlatStyle.Flat;
        }

        /// <summary>Die gewählte Farbe</summary>
        public Color Value
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog { AnyColor = true, AllowFullOpen = true, Color = Value })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    Value = dlg.Color;
            }
            base.OnClick(e);
        }
    }
}
