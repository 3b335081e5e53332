using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
// ReSharper disable LocalizableElement

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// График поперечного сечения с поиском точек вблизи курсора и выделением.
    /// </summary>
    public class AdvancedCrossSectionChart : SimpleXyChart
    {
        /// <summary>
        /// Draws the zoom selection rectangle on DrawSurface; created once in the constructor and
        /// never replaced.
        /// </summary>
        private readonly SurfaceSelectionDrawer m_selectionDrawer;

        /// <summary>
        /// Конструктор 
        /// </summary>
        public AdvancedCrossSectionChart()
        {
            m_selectionDrawer = new SurfaceSelectionDrawer(DrawSurface);
        }
        
        /// <summary>
        /// Получить или установить единицу измерения для управления масштабом и отсчетами оси x
        /// </summary>
        /// <value>Строковое значение единицы измерения</value>
        public string AxisXUnit
        {
            get { return WorkArea.AxisX.Unit; }
            set { WorkArea.AxisX.Unit = value; }
        }

        /// <summary>
        /// Получить или установить единицу измерения для управления масштабом и отсчетами оси y
        /// </summary>
        /// <value>Строковое значение единицы измерения</value>
        public string AxisYUnit
        {
            get { return WorkArea.AxisY.Unit; }
            set { WorkArea.AxisY.Unit = value; }
        }

        /// <summary>
        /// Получить пересечение как IFogCrossSection для работы с 2d точками.
        /// </summary>
        /// <value>Свойство для чтения</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFogCrossSection CrossingSection
        {
            get { return ObjectToVisualize?.VisualizableObject as IFogCrossSection; }
        }

        /// <summary>
        /// Получить или установить режим выбора области для зума
        /// </summary>
        /// <value>Свойство чтения \ записи</value>
        [Browsable(true)]
        public bool AllowDrawSelectionRectangle
        {
            get { return m_selectionDrawer.AllowDrawSelectionRectangle; }
            set { m_selectionDrawer.AllowDrawSelectionRectangle = value; }
        }

        /// <summary>
        /// Получить положение фонового рисунка на графике.
        /// </summary>
        /// <value>Прямоугольник IExtent2D в мировых координатах</value>
        public IExtent2D CrossingSectionImageRectangle
        {
            get { return WorkArea?.Backgroung.ImageRectangle; }
        }

        /// <summary>
        /// Получить или установить фоновый рисунок графика.
        /// </summary>
        /// <value>Фоновый рисунок</value>
        public Image CrossingSectionImage
        {
            get { return WorkArea?.Backgroung.Image; }
            set
            {
                if (WorkArea != null)
                {
                    WorkArea.Backgroung.Image = value;
                }
            }
        }

        /// <summary>
        /// Получить первую точку пересечения с близостью по расстоянию.
        /// </summary>
        /// <param name="center">точка, вблизи которой ищется вершина</param>
        /// <returns>индекс первой точки в пределах радиуса близости или -1</returns>
        public int GetFirstProximatePoint(IPoint2D center)
        {
            if (CanNotVisualize)
            {
                return -1;
            }
            // The radius is recomputed on every call, so it follows the current zoom and the
            // screen DPI.
            double radius = CalculateProximityRadius();
            return GetFirstPointWithinProximityRadius(center, radius);
        }

        /// <summary>
        /// Получить первую точку в рамках близости по радиусу.
        /// </summary>
        /// <param name="center">центральная точка</param>
        /// <param name="radius">радиус области вокруг точки</param>
        /// <returns>индекс первой точки внутри круга с таким радиусом и центром</returns>
        private int GetFirstPointWithinProximityRadius(IPoint2D center, double radius)
        {
            // Returns the first vertex in index order that lies within the radius, not the nearest
            // one. Comparing squared distances avoids a square root.
            for (int i = 0; i < CrossingSection.VisualRepresentation.Count; i++)
            {
                IPoint2D point = CrossingSection.VisualRepresentation[i];
                double dx = point.X - center.X;
                double dy = point.Y - center.Y;
                if (dx * dx + dy * dy <= radius * radius)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Рассчет близости по радиусу.
        /// </summary>
        /// <returns>Радиус близости в физических единицах, зависящий от масштаба и разрешения экрана</returns>
        private double CalculateProximityRadius()
        {
            double radius;
            using (Graphics devGr = CreateGraphics())
            {
                // World units per device pixel times DpiX/25, so the radius is a fixed number of
                // pixels scaled by DPI. Example: 100 units over 500 px at 96 DPI gives 0.2 * 3.84
                // = 0.768 units.
                radius = WorkArea.ViewPort.PhysicalPort.SizeX / WorkArea.ViewPort.DevicePort.Width * (devGr.DpiX / 25);
            }
            return radius;
        }

        /// <summary>
        /// Получить точку на линии пересечения, лежащую по нормали от заданной точки в пределах радиуса близости.
        /// </summary>
        /// <param name="center">точка, от которой ищется нормаль к отрезкам линии</param>
        /// <param name="previousVertexIndex">индекс вершины, с которой начинается найденный отрезок, или -1</param>
        /// <returns>точка на линии или null</returns>
        public IPoint2D GetPointOnLineByLocation(IPoint2D center, out int previousVertexIndex)
        {
            previousVertexIndex = -1;
            if (CanNotVisualize)
            {
                return null;
            }
            double radius = CalculateProximityRadius();

            // Count - 1 segments, one for each pair of neighbouring vertices. With fewer than two
            // vertices the loop does not run and null is returned.
            for (int i = 0; i < CrossingSection.VisualRepresentation.Count - 1; i++)
            {
                IPoint2D fromPoint = CrossingSection.VisualRepresentation[i];
                IPoint2D toPoint = CrossingSection.VisualRepresentation[i + 1];
                GeometryLine geomLine = new GeometryLine(fromPoint.X, fromPoint.Y, toPoint.X, toPoint.Y);
                // параметры для возможной точки, лежащей по нормали на линии
                double normalPointX;
                double normalPointY;
                // получить параметры нормали, если она есть
                double distance = geomLine.GetNormalParametersIfAny(
                    center.X, center.Y, out normalPointX, out normalPointY);
                // Для точки в допуске расстояния
                if (0 <= distance && distance <= radius)
                {                   
                    Point2D normalPoint = new Point2D(normalPointX, normalPointY);
                    // The index of the segment's start vertex, so the caller can insert the new
                    // point after it.
                    previousVertexIndex = i;
                    return normalPoint;
                }
            }
            return null;
        }

        /// <summary>
        /// Проверьте наличие видимых выбранных точек.
        /// </summary>
        /// <param name="upperLeft">верхний левый угол проверенного прямоугольника</param>
        /// <param name="bottomRight">правый нижний угол прямоугольника проверки</param>
        /// <returns>Да, если в данном прямоугольнике есть выбранная видимая точка</returns>
        public bool HasSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
        {
            if (CanNotVisualize)
            {
                return false;
            }
            return CrossingSection.HasSelectedPoints(upperLeft, bottomRight);
        }

        /// <summary>
        /// Получить выбранные точки
        /// </summary>
        /// <param name="upperLeft">верхний левый угол целевого прямоугольника</param>
        /// <param name="bottomRight">Нижний правый угол целевого прямоугольника</param>
        /// <returns>список выделенного видимого представления</returns>
        public List<int> GetSelectedPoints(IPoint2D upperLeft, IPoint2D bottomRight)
        {
            if (CanNotVisualize)
            {
                return new List<int>();
            }

            return CrossingSection.GetSelectedPoints(upperLeft, bottomRight);
        }

        /// <summary>
        /// Можно ли не визуализировать?
        /// </summary>
        private bool CanNotVisualize
        {
            get
            {
                // view port может быть установлен на Null в WorkArea, не вызывая неустранимую
                // ошибку и DrawSurface не Nullable, поэтому он не может быть проверен вручную.
                if (WorkArea.ViewPort != null)
                {
                    return CrossingSection?.VisualRepresentation == null;
                }
                return true;
            }
        }
    }
}
