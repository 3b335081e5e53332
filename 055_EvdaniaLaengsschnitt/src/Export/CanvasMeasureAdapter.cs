using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Evdania.Laengsschnitt.Export
{
    public class CanvasMeasureAdapter : IEvdaniaLaengsschnittMeasureAdapter
    {
        /// <summary>
        /// messure the width and height of a given string in a given font
        /// </summary>
        /// <param name="content">the content of an text element</param>
        /// <param name="font">the Font to be used to measure the element</param>
        /// <returns>a <see cref="Size"/> struct which dimensions the Text element.
        /// </returns>
        public Size MeasureText(string content, System.Drawing.Font font)
        {
            // Font size is BaseFontSize times the font size. For example, a font size of 1.5 gives
            // 8 × 1.5 = 12 WPF units.
            var textBlock = new TextBlock()
            {
                Text = content,
                TextWrapping = TextWrapping.NoWrap,
                FontFamily = new FontFamily(font.Name),
                FontSize = BaseFontSize * font.Size
            };
            // Measuring with infinite space and no wrapping gives the width of the text on a
            // single line.
            textBlock.Measure(new Size(double.PositiveInfinity,double.PositiveInfinity));
            //resets the size for correct estimation.
            textBlock.Arrange(new Rect(textBlock.DesiredSize));

            var size = new Size(textBlock.ActualWidth,textBlock.ActualHeight);
            return size;
        }

        /// <summary>
        /// Static and shared by all measurements, so changing it rescales every measured text.
        /// </summary>
        public static double BaseFontSize=8;
    }
}
