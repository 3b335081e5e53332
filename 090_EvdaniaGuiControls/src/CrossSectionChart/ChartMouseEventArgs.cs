using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Расширенные аргументы события мыши для графика
    /// </summary>
    public class ChartMouseEventArgs : MouseEventArgs
    {
        /// <summary>
        /// Физическая точка
        /// </summary>
        public IPoint2D PhysicalPoint { get; private set; }

        /// <summary>
        /// Инициализация нового экземпляра класса <see cref="ChartMouseEventArgs" />.
        /// </summary>
        /// <param name="mouseEventArgs">Оригинальные аргументы мыши</param>
        /// <param name="physicalPoint"> Физическая точка, ссылающаяся на этот конкретный экземпляр графика </param>
        public ChartMouseEventArgs(MouseEventArgs mouseEventArgs, IPoint2D physicalPoint)
            : base(mouseEventArgs.Button, mouseEventArgs.Clicks, mouseEventArgs.X, mouseEventArgs.Y, mouseEventArgs.Delta)
        {
            // Copies the point so later changes to the caller's point do not affect the event.
            PhysicalPoint = new Point2D(physicalPoint);
        }
    }
}
