using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Gui.Controls.CrossSectionChart;
using Evdania.Gui.Controls.CrossSectionChart.CrossSection;
using Xunit;

namespace Evdania.Tests.P090
{
    [Collection("P090")]
    public class CrossSectionChartTests
    {
        /// <summary>The circular profile of a pipe as the profile editor hands it to the chart: its outline in metres.</summary>
        private class Kreisprofil : IFogCrossSection
        {
            public Kreisprofil(double durchmesser, int punkte)
            {
                for (int i = 0; i <= punkte; i++)
                {
                    double winkel = Math.PI / 2 + 2 * Math.PI * i / punkte;
                    VisualRepresentation.Add(new Point2D(durchmesser / 2 * Math.Cos(winkel), durchmesser / 2 * (1 + Math.Sin(winkel))));
                }
            }

            public string Name => "DN 1000";
            public ITableValues TableValues { get; } = new CrossSectionTableValues();
            public IVisualizablePoints VisualRepresentation { get; } = new FogVisualizablePoints();
            public List<int> GetSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight) => new List<int>();
            public bool HasSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight) => false;
        }

        /// <summary>The two-by-three split keeps each column at the width given for it, also when the first is the wider.</summary>
        [Fact]
        public void TwoByThreeLayoutKeepsTheGivenColumnWidths()
        {
            MethodInfo split = typeof(AdvancedCrossSectionChart).Assembly.GetType("Evdania.Gui.Controls.CrossSectionChart.SubAreaUtils").GetMethod("GetSubArea2X3");
            var areas = (Rectangle[,])split.Invoke(null, new object[] { new Rectangle(0, 0, 100, 50), 30, 20, 10 });
            Assert.Equal(new[] { 30, 20, 50 }, new[] { areas[1, 0].Width, areas[1, 1].Width, areas[1, 2].Width });
        }

        [Fact]
        public void TheChartShowsTheCircularProfileOfAPipeRoundAndAtItsSize()
        {
            var profil = new Kreisprofil(1.0, 36);
            using (var form = new Form { ClientSize = new Size(420, 380), StartPosition = FormStartPosition.Manual })
            {
                var chart = new AdvancedCrossSectionChart { Dock = DockStyle.Fill, BackColor = Color.White, AxisXUnit = "B [m]", AxisYUnit = "H [m]" };
                form.Controls.Add(chart);
                form.Show();
                Application.DoEvents();
                chart.ObjectToVisualize = new FogVisualizableSpecialObject(profil);

                // Where the mouse points on the chart, in metres (as the chart reports it to its tools).
                IPoint2D physical = null;
                chart.ChartMouseMove += (sender, e) => physical = e.PhysicalPoint;
                MethodInfo onMouseMove = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
                Func<int, int, IPoint2D> at = (x, y) =>
                {
                    onMouseMove.Invoke(chart.DrawSurface, new object[] { new MouseEventArgs(MouseButtons.None, 0, x, y, 0) });
                    return physical;
                };
                IPoint2D p0 = at(100, 300), p1 = at(300, 100);
                double metresPerPixelX = (p1.X - p0.X) / 200, metresPerPixelY = (p1.Y - p0.Y) / 200;
                Func<IPoint2D, Point> pixel = p => new Point((int)Math.Round(100 + (p.X - p0.X) / metresPerPixelX), (int)Math.Round(300 - (p.Y - p0.Y) / metresPerPixelY));

                // Round: one pixel is as wide as it is high, and the whole profile is shown.
                Assert.InRange(metresPerPixelY / metresPerPixelX, 0.98, 1.02);
                Assert.InRange(1.0 / metresPerPixelX, 150, 380);

                using (var bild = new Bitmap(chart.DrawSurface.Width, chart.DrawSurface.Height))
                {
                    chart.DrawSurface.DrawToBitmap(bild, new Rectangle(Point.Empty, bild.Size));
                    Func<double, double, bool> gezeichnet = (x, y) =>
                    {
                        Point p = pixel(new Point2D(x, y));
                        return bild.GetPixel(p.X, p.Y).ToArgb() != Color.White.ToArgb();
                    };
                    foreach (IPoint2D punkt in profil.VisualRepresentation)
                        Assert.True(gezeichnet(punkt.X, punkt.Y), "Profilpunkt " + punkt);
                    // Nothing inside the pipe, nothing just outside it.
                    for (int i = 0; i < 8; i++)
                    {
                        double winkel = Math.PI * i / 4 + 0.1;
                        Assert.False(gezeichnet(0.35 * Math.Cos(winkel), 0.5 + 0.35 * Math.Sin(winkel)), "innen " + i);
                        Assert.False(gezeichnet(0.54 * Math.Cos(winkel), 0.5 + 0.54 * Math.Sin(winkel)), "aussen " + i);
                    }
                }

                // The editor's tools find the crown point of the profile, and none at its centre.
                Assert.Equal(0, chart.GetFirstProximatePoint(new Point2D(0.0, 1.0)));
                Assert.Equal(-1, chart.GetFirstProximatePoint(new Point2D(0.0, 0.5)));
            }
        }
    }
}
