// Part of the DotSpatial.Controls stand-in: the legend control. It lists the layers of the map it is set on
// (Map.Legend), one line each with its legend text, and follows the map when the map is drawn anew.
using System.Drawing;
using System.Windows.Forms;
using DotSpatial.Symbology;

namespace DotSpatial.Controls
{
    public class Legend : Control
    {
        private Map map;

        public Legend()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        /// <summary>The map whose layers are listed.</summary>
        public Map Map
        {
            get => map;
            internal set
            {
                if (map != null) map.Paint -= MapPainted;
                map = value;
                if (map != null) map.Paint += MapPainted;
                Invalidate();
            }
        }

        // Designer settings of the legend that this stand-in keeps without acting on them.
        public Rectangle ControlRectangle { get; set; }
        public Rectangle DocumentRectangle { get; set; }
        public bool HorizontalScrollEnabled { get; set; }
        public bool VerticalScrollEnabled { get; set; }
        public int Indentation { get; set; } = 30;
        public bool IsInitialized { get; set; }
        public object ProgressHandler { get; set; }
        public bool ResetOnResize { get; set; }
        public Color SelectionFontColor { get; set; } = Color.Black;
        public Color SelectionHighlight { get; set; } = Color.LightBlue;
        public bool UseLegendForSelection { get; set; }

        private void MapPainted(object sender, PaintEventArgs e) => Invalidate();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (map == null) return;
            float y = 2;
            using (var brush = new SolidBrush(ForeColor))
            {
                foreach (ILayer layer in map.Layers)
                {
                    e.Graphics.DrawString(layer.LegendText ?? string.Empty, Font, brush, 4, y);
                    y += Font.Height + 2;
                }
            }
        }
    }
}
