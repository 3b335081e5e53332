using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Auswahl einer Linienstärke in Pixeln, jeder Eintrag als Linie seiner Stärke gezeichnet.
    /// </summary>
    public class ComboLineThickness : ComboBox
    {
        public ComboLineThickness()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>Füllt die Liste mit den Stärken 1 bis anzahl.</summary>
        public void Fill(int anzahl)
        {
            Items.Clear();
            for (int staerke = 1; staerke <= anzahl; staerke++)
            {
                Items.Add(staerke);
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                int staerke = e.Index + 1;
                using (Pen pen = new Pen(e.ForeColor, staerke))
                {
                    int y = e.Bounds.Top + e.Bounds.Height / 2;
                    e.Graphics.DrawLine(pen, e.Bounds.Left + 4, y, e.Bounds.Right - 4, y);
                }
            }

            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
