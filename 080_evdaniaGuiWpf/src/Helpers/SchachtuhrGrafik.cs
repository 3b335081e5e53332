using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.ViewModels.Objects;

namespace evdania.Gui.Wpf.Helpers
{
    /// <summary>
    /// Draws the manhole clock on a canvas: the manhole as a circle with the 400 gon scale (0 gon
    /// at the top, clockwise), and each connected pipe (up to four) as a line from the centre at
    /// its angle in gon, labelled with name, type, nominal width, height above the bottom and the
    /// angle.
    /// </summary>
    internal class SchachtuhrGrafik
    {
        private readonly SchachtMitHaltungenGonViewModel _viewModel;
        private Canvas _canvas;

        public SchachtuhrGrafik(SchachtMitHaltungenGonViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        public void SetCanvas(Canvas canvas)
        {
            _canvas = canvas;
        }

        public void CreateGrafic()
        {
            if (_canvas == null)
            {
                return;
            }

            _canvas.Children.Clear();
            double width = _canvas.ActualWidth > 0 ? _canvas.ActualWidth : 600;
            double height = _canvas.ActualHeight > 0 ? _canvas.ActualHeight : 600;
            var centre = new Point(width / 2, height / 2);
            double radius = Math.Min(width, height) * 0.2;

            var circle = new Ellipse { Width = 2 * radius, Height = 2 * radius, Stroke = Brushes.Black, StrokeThickness = 2 };
            Canvas.SetLeft(circle, centre.X - radius);
            Canvas.SetTop(circle, centre.Y - radius);
            _canvas.Children.Add(circle);

            // Scale marks every 50 gon, labelled every 100 gon.
            for (int gon = 0; gon < 400; gon += 50)
            {
                Point inner = PointAt(centre, radius * 0.9, gon);
                Point outer = PointAt(centre, radius, gon);
                _canvas.Children.Add(new Line { X1 = inner.X, Y1 = inner.Y, X2 = outer.X, Y2 = outer.Y, Stroke = Brushes.Gray });
                if (gon % 100 == 0)
                {
                    AddText(gon.ToString(CultureInfo.CurrentCulture), PointAt(centre, radius * 0.75, gon), Brushes.Gray);
                }
            }

            AddText(_viewModel.Schacht ?? _viewModel.Name, new Point(centre.X, centre.Y), Brushes.Black);

            AddHaltung(centre, radius, _viewModel.Haltung1, _viewModel.H1_Neugrad, _viewModel.H1_Typ, _viewModel.H1_Nennweite, _viewModel.H1_UeberSohle);
            AddHaltung(centre, radius, _viewModel.Haltung2, _viewModel.H2_Neugrad, _viewModel.H2_Typ, _viewModel.H2_Nennweite, _viewModel.H2_UeberSohle);
            AddHaltung(centre, radius, _viewModel.Haltung3, _viewModel.H3_Neugrad, _viewModel.H3_Typ, _viewModel.H3_Nennweite, _viewModel.H3_UeberSohle);
            AddHaltung(centre, radius, _viewModel.Haltung4, _viewModel.H4_Neugrad, _viewModel.H4_Typ, _viewModel.H4_Nennweite, _viewModel.H4_UeberSohle);
        }

        private void AddHaltung(Point centre, double radius, string name, double? gon, EAuslaufZulauf typ, string nennweite, double? ueberSohle)
        {
            if (string.IsNullOrEmpty(name) || !gon.HasValue)
            {
                return;
            }

            Point end = PointAt(centre, radius * 2, gon.Value);
            Brush brush = typ == EAuslaufZulauf.Auslauf ? Brushes.Red : Brushes.Blue;
            _canvas.Children.Add(new Line { X1 = centre.X, Y1 = centre.Y, X2 = end.X, Y2 = end.Y, Stroke = brush, StrokeThickness = 3 });

            string text = $"{name} ({typ})\n{nennweite}\n{(ueberSohle.HasValue ? ueberSohle.Value.ToString("0.00", CultureInfo.CurrentCulture) + " m" : "")}\n{gon.Value.ToString("0.00", CultureInfo.CurrentCulture)} gon";
            AddText(text, PointAt(centre, radius * 2.3, gon.Value), brush);
        }

        private void AddText(string text, Point at, Brush brush)
        {
            var block = new TextBlock { Text = text, Foreground = brush, TextAlignment = TextAlignment.Center };
            block.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Canvas.SetLeft(block, at.X - block.DesiredSize.Width / 2);
            Canvas.SetTop(block, at.Y - block.DesiredSize.Height / 2);
            _canvas.Children.Add(block);
        }

        /// <summary>The point at the distance from the centre in the direction of the angle (gon, 0 at the top, clockwise).</summary>
        internal static Point PointAt(Point centre, double distance, double gon)
        {
            double rad = gon * Math.PI / 200.0;
            return new Point(centre.X + distance * Math.Sin(rad), centre.Y - distance * Math.Cos(rad));
        }
    }
}
