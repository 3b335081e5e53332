/*
 * A menu that copies a FlexChart as an image or exports it to PNG, JPG or SVG through
 * ChartUtilities. Its items are built once in the constructor and never rebuilt, because the base
 * IsDirty only reports an empty dropdown.
 */
using C1.Chart;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Chart.Toolbar
{
    public class ExportMenuItem : ChartMenuItemBase
    {
        public ExportMenuItem() : base(null, "Export")
        {
            InitItems();
        }
        public ExportMenuItem(FlexChart chart = null, string text = "Export") : base(chart, text)
        {
            InitItems();
        }

        void InitItems()
        {
            DropDownItems.Add(new ToolStripLabel(Text) { Font = LabelFont });
            // Each handler reads Chart at click time, so a chart found later through the owner
            // chain is the one used.
            DropDownItems.Add("Copy", GetImage("Copy"), (e, a) =>
            {
                Chart?.SaveImage();
            });
            DropDownItems.Add(new ToolStripSeparator());
            DropDownItems.Add("PNG..", GetImage("ExportPNG"), (e, a) =>
              {
                  ChartUtilities.ExportChart(Chart, ImageFormat.Png);
              });
            DropDownItems.Add("JPG..", GetImage("ExportJPG"), (e, a) =>
            {
              
                ChartUtilities.ExportChart(Chart, ImageFormat.Jpg);
            });
            DropDownItems.Add("SVG..", GetImage("ExportSVG"), (e, a) =>
                  {
                      ChartUtilities.ExportChart(Chart, ImageFormat.Svg);
                  });
            Image = GetImage("Export");
        }
    }


}
