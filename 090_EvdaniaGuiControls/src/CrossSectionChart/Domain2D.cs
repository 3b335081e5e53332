using System;
using System.Xml.Serialization;
using Evdania.Gui.Controls.Properties;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Представляет прямоугольник на мировой плоскости.
    /// </summary>
    internal sealed class Domain2D : IDomain2D
    {
        /// <summary>
        /// масштаб по умолчанию
        /// </summary>
        const double DEFAULT_ZOOM_RATIO = 2;

        readonly IPoint2D m_point;
        readonly ISize2D m_size;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="pointX">X-координата прямоугольника</param>
        /// <param name="pointY">Y-координата прямоугольника</param>
        /// <param name="sizeX">Ширина прямоугольника</param>
        /// <param name="sizeY">Высота прямоугольника</param>
        public Domain2D(double pointX, double pointY, double sizeX, double sizeY)
        {
            m_point = new Point2D(pointX, pointY);
            m_size = new Size2D(sizeX, sizeY);
            // Every constructor normalises, so the sizes start non-negative.
            AdjustSizesToBePositive();
        }

        /// <summary>
        /// Конструктор по точке и размеру
        /// </summary>
        /// <param name="point">Минимальная точка прямоугольника</param>
        /// <param name="size">Ширина и высота прямоугольника</param>
        public Domain2D(IPoint2D point, ISize2D size)
        {
            m_point = new Point2D(point.X, point.Y);
            m_size = new Size2D(size.SizeX, size.SizeY);
            AdjustSizesToBePositive();              
        }

        /// <summary>
        /// конструктор домена
        /// </summary>
        /// <param name="domain2D">Исходный домен</param>
        public Domain2D(IDomain2D domain2D)
        {
            m_point = new Point2D(domain2D.MinX, domain2D.MinY);
            m_size = new Size2D(domain2D.SizeX, domain2D.SizeY);
            AdjustSizesToBePositive();
        }

        /// <summary>
        /// Минимальная координата Х
        /// </summary>
        public double MinX
        {
            get
            {
                return m_point.X;
            }
            set
            {
                m_point.X = value;
            }
        }

        /// <summary>
        /// Minimum coordinate Y.
        /// </summary>
        public double MinY
        {
            get
            {
                return m_point.Y;
            }
            set
            {
                m_point.Y = value;
            }
        }

        /// <summary>
        /// Минимальная точка
        /// </summary>
        public IPoint2D Min
        {
            get
            {
                return new Point2D(MinX, MinY);
            }
            set
            {
                if (value != null)
                {
                    MinX = value.X;
                    MinY = value.Y;
                }
            }
        }

        /// <summary>
        /// Ширина прямоугольника Размер по X
        /// </summary>
        public double SizeX
        {
            set
            {
                // SizeX and SizeY normalise after setting, but the Size, MaxX and MaxY setters do
                // not.
                m_size.SizeX = value;
                AdjustSizesToBePositive();
            }
            get
            {
                return m_size.SizeX;
            }
        }

        /// <summary>
        /// Размер по Y
        /// </summary>
        public double SizeY
        {
            set
            {
                m_size.SizeY = value;
                AdjustSizesToBePositive();
            }
            get
            {
                return m_size.SizeY;
            }
        }

        /// <summary>
        /// Ширина и высота прямоугольника
        /// </summary>
        public ISize2D Size
        {
            get
            {
                return new Size2D(m_size.SizeX, m_size.SizeY);
            }
            set
            {
                if (value != null)
                {
                    m_size.SizeX = value.SizeX;
                    m_size.SizeY = value.SizeY;
                }
            }
        }


        /// <summary>
        /// Является ли X пустым
        /// </summary>
        private bool IsEmptyX
        {
            get
            {
                return SizeX == 0;
            }
        }

        /// <summary>
        /// Является ли Y пустым
        /// </summary>
        private bool IsEmptyY
        {
            get
            {
                return SizeY == 0;
            }
        }

        /// <summary>
        /// Является ли прямоугольник пустым
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return IsEmptyX || IsEmptyY;
            }
        }

        /// <summary>
        /// Максимум по Х
        /// </summary>
        public double MaxX
        {
            get
            {
                return m_point.X + m_size.SizeX;
            }
            set
            {
                m_size.SizeX = value - m_point.X;
            }
        }

        /// <summary>
        /// Максимум по Y
        /// </summary>
        public double MaxY
        {
            get
            {
                return m_point.Y + m_size.SizeY;
            }
            set
            {
                m_size.SizeY = value - m_point.Y;
            }
        }

        /// <summary>
        /// Максимальная точка
        /// </summary>
        public IPoint2D Max
        {
            get
            {
                return new Point2D(MaxX, MaxY);
            }
            set
            {
                if (value != null)
                {
                    MaxX = value.X;
                    MaxY =value.Y;
                }
            }
        }

        /// <summary>
        /// Средний X
        /// </summary>
        public double MiddleX
        {
            set
            {
                m_point.X = value - m_size.SizeX / 2;
            }
            get
            {
                return m_point.X + m_size.SizeX / 2;
            }
        }

        /// <summary>
        /// Середина Y
        /// </summary>
        public double MiddleY
        {
            set
            {
                m_point.Y = value - m_size.SizeY / 2;
            }
            get
            {
                return m_point.Y + m_size.SizeY / 2;
            }
        }

        /// <summary>
        /// Centered point
        /// </summary>
        public IPoint2D Middle
        {
            get
            {
                return new Point2D(MiddleX, MiddleY);
            }
            set
            {
                if (value != null)
                {
                    MiddleX = value.X;
                    MiddleY = value.Y;
                }
            }            
        }

        /// <summary>
        /// Максимум по X; при установке значения меньше минимума
        /// дополнительно меняет координату X
        /// </summary>
        public double MaxSizeX
        {
            set
            {
                // A value at or below the minimum mirrors the rectangle. Example: MinX 5, value 2
                // gives size 3 and MinX 2.
                if (value > m_point.X)
                {
                    m_size.SizeX = value - m_point.X;
                }
                else
                {
                    m_size.SizeX = m_point.X - value;
                    m_point.X = m_point.X - m_size.SizeX;
                }

                AdjustSizesToBePositive();
            }
            get
            {
                return m_point.X + m_size.SizeX;
            }
        }

        /// <summary>
        /// Максимум по Y; при установке значения меньше минимума
        /// дополнительно меняет координату Y
        /// </summary>
        public double MaxSizeY
        {
            set
            {
                if (value > m_point.Y)
                {
                    m_size.SizeY = value - m_point.Y;
                }
                else
                {
                    m_size.SizeY = m_point.Y - value;
                    m_point.Y = m_point.Y - m_size.SizeY;
                }

                AdjustSizesToBePositive();
            }
            get
            {
                return m_point.Y + m_size.SizeY;
            }
        }

        /// <summary>
        /// Макс. размер
        /// </summary>
        public IPoint2D MaxSize
        {
            get
            {
                return new Point2D(MaxSizeX, MaxSizeY);
            }
            set
            {
                if (value != null)
                {
                    MaxSizeX = value.X;
                    MaxSizeY = value.Y;
                }
            }
        }

        /// <summary>
        /// Домен X
        /// </summary>
        public IDomain1D DomainX
        {
            get
            {
                return new Domain1D(MinX, SizeX);
            }
            set
            {
                if (value != null)
                {
                    MinX = value.MinX;
                    SizeX = value.SizeX;

                    // DomainX is a copy, so changing the returned domain has no effect until it is
                    // assigned back.
                    AdjustSizesToBePositive();
                }
            }
        }

        /// <summary>
        /// Домен Y
        /// </summary>
        public IDomain1D DomainY
        {
            get
            {
                return new Domain1D(MinY, SizeY);
            }
            set
            {
                if (value != null)
                {
                    MinY = value.MinX;
                    SizeY = value.SizeX;

                    AdjustSizesToBePositive();
                }
            }
        }

        /// <summary>
        /// Установка прямоугольника по координатам и размерам
        /// </summary>
        /// <param name="pointX">координата x минимальной точки</param>
        /// <param name="pointY">координата y минимальной точки</param>
        /// <param name="sizeX">Ширина прямоугольника</param>
        /// <param name="sizeY">Высота прямоугольника</param>
        public void Set(double pointX, double pointY, double sizeX, double sizeY)
        {
            m_point.X = pointX;
            m_point.Y = pointY;
            m_size.SizeX = sizeX;
            m_size.SizeY = sizeY;

            AdjustSizesToBePositive();
        }

        /// <summary>
        /// Установить прямоугольник по точке и размеру
        /// </summary>
        /// <param name="location">Минимальная точка прямоугольника</param>
        /// <param name="size">Размер прямоугольника</param>
        public void Set(IPoint2D location, ISize2D size)
        {
            Set(location.X, location.Y, size.SizeX, size.SizeY);
        }

        /// <summary>
        /// Установите прямоугольник на основе другого домена.
        /// </summary>
        /// <param name="domain2D">Исходный домен</param>
        public void Set(IDomain2D domain2D)
        {
            Set(domain2D.Min, domain2D.Size);
        }

        /// <summary>
        /// Приводит отрицательные размеры к положительным, смещая минимальную точку.
        /// </summary>
        public void AdjustSizesToBePositive()
        {
            if (m_size.SizeX < 0)
            {
                m_size.SizeX = -m_size.SizeX;
                // Flipping keeps the same extent. For example, Min 5 with size -3 becomes Min 2
                // with size 3.
                m_point.X = m_point.X - m_size.SizeX;
            }

            if (m_size.SizeY < 0)
            {
                m_size.SizeY = -m_size.SizeY;
                m_point.Y = m_point.Y - m_size.SizeY;
            }
        }

        /// <summary>
        /// Проверка, содержит ли прямоугольник: x, y
        /// </summary>
        /// <param name="x">координата x этой точки</param>
        /// <param name="y">координата y этой точки</param>
        /// <returns>Содержит ли прямоугольник такую точку (x, y)</returns>
        public bool Contains(double x, double y)
        {
            // Strict on all sides, so points on the border are outside.
            return x > MinX && y > MinY && x < MaxX && y < MaxY;
        }

        /// <summary>
        /// Проверка, содержит ли прямоугольник переданную точку
        /// </summary>
        /// <param name="point">Точка</param>
        /// <returns>Содержит ли прямоугольник такую точку</returns>
        public bool Contains(IPoint2D point)
        {
            return Contains(point.X,point.Y);
        }


        /// <summary>
        /// Содержит ли прямоугольник переданный домен
        /// </summary>
        /// <param name="testr">domain2d</param>
        /// <returns>Содержит ли прямоугольник переданный домен</returns>
        public bool Contains(IDomain2D testr)
        {
            // The four corners are tested with strict bounds, so a domain that touches an edge is
            // not contained.
            if (Contains(testr.Min) && Contains(testr.Max) && Contains(testr.MinX, testr.MaxY) && Contains(testr.MaxX, testr.MinY))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Объединить с Доменом 2D
        /// </summary>
        /// <param name="domain">Домен</param>
        public void UnionWith(IDomain2D domain)
        {
            if (domain != null)
            {
                UnionWith(domain.MinX, domain.MinY, domain.MaxX, domain.MaxY);
            }
        }

        /// <summary>
        /// Объединить с координатами, противоположными прямоугольным углам
        /// </summary>
        /// <param name="minX">x-координата одного угла</param>
        /// <param name="minY">y-координата одного угла</param>
        /// <param name="maxX">x-координата противоположного угла</param>
        /// <param name="maxY">y-координата противоположного угла</param>
        public void UnionWith(double minX, double minY, double maxX, double maxY)
        {
            minX = Math.Min(MinX, minX);
            maxX = Math.Max(MaxX, maxX);
            minY = Math.Min(MinY, minY);
            maxY = Math.Max(MaxY, maxY);

            // Goes through Set, so the result is normalised.
            Set(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Объединить с точкой {x, y}
        /// </summary>
        /// <param name="x">координата x точки</param>
        /// <param name="y">координата y точки</param>
        public void UnionWith(double x, double y)
        {
            double minX = Math.Min(MinX, x);
            double maxX = Math.Max(MaxX, x);
            double minY = Math.Min(MinY, y);
            double maxY = Math.Max(MaxY, y);

            Set(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// Объединить с точкой
        /// </summary>
        /// <param name="point">the интерфейс Point</param>
        public void UnionWith(IPoint2D point)
        {
            if (point != null)
            {
                UnionWith(point.X, point.Y);
            }
        }

        /// <summary>
        /// Пересекается ли текущий прямоугольник с domain2d
        /// </summary>
        /// <param name="domain2D">Проверяемый домен</param>
        /// <returns>Пересекается ли прямоугольник с domain2d</returns>
        public bool IsIntersected(IDomain2D domain2D)
        {
            // Both axes must overlap with positive length.
            if (DomainX.IsIntersected(domain2D.DomainX) && DomainY.IsIntersected(domain2D .DomainY))
            {
                return true;
            }
            return false;
        }

        #region IZoomable

        /// <summary>
        /// Масштаб. alpha * текущий размер
        /// </summary>
        /// <param name="alpha">коэффициент масштабирования</param>
        /// <returns>Всегда True</returns>
        public bool Zoom(double alpha)
        {
            ZoomX(alpha);
            ZoomY(alpha);

            return true;
        }

        /// <summary>
        /// Масштаб по оси X
        /// </summary>
        /// <param name="alpha">коэффициент масштабирования</param>
        private void ZoomX(double alpha)
        {
            var domain1D = DomainX;
            domain1D.Zoom(alpha);
            DomainX = domain1D;
        }

        /// <summary>
        /// Масштаб по оси Y
        /// </summary>
        /// <param name="alpha">коэффициент масштабирования</param>
        private void ZoomY(double alpha)
        {
            var domain1D = DomainY;
            domain1D.Zoom(alpha);
            DomainY = domain1D;
        }

        /// <summary>
        /// Зум Увеличить
        /// </summary>
        /// <param name="domain2D">Домен, для зумирования</param>
        /// <returns>Успех</returns>
        public bool ZoomIn(IDomain2D domain2D)

        {
            if (domain2D.SizeX == 0)
            {
                // A zero-width request, such as a click, becomes half the current width centred on
                // the clicked MinX. This changes the caller's domain.
                domain2D.SizeX = SizeX / DEFAULT_ZOOM_RATIO;
                // Must come after the size is set, because MiddleX centres using the new size.
                domain2D.MiddleX = domain2D.MinX;
            }

            if (domain2D.SizeY == 0)
            {
                domain2D.SizeY = SizeY / DEFAULT_ZOOM_RATIO;
                domain2D.MiddleY = domain2D.MinY;
            }

            var domain = DomainX;
            domain.ZoomIn(domain2D.DomainX);
            DomainX = domain;

            domain = DomainY;
            domain.ZoomIn(domain2D.DomainY);
            DomainY = domain;

            return true;
        }

        /// <summary>
        /// ZOOM out
        /// </summary>
        /// <param name="domain2D">Домен, для уменьшения</param>
        /// <returns>Успешно ли изменение</returns>
        public bool ZoomOut(IDomain2D domain2D)
        {
            if (domain2D.SizeX == 0)
            {
                domain2D.SizeX = SizeX / DEFAULT_ZOOM_RATIO;
                domain2D.MiddleX = domain2D.MinX;
            }

            if (domain2D.SizeY == 0)
            {
                domain2D.SizeY = SizeY / DEFAULT_ZOOM_RATIO;
                domain2D.MiddleY = domain2D.MinY;
            }

            var domain = DomainX;
            domain.ZoomOut(domain2D.DomainX);
            DomainX = domain;

            domain = DomainY;
            domain.ZoomOut(domain2D.DomainY);
            DomainY = domain;

            return true;
        }
        /// <summary>
        /// Сдвиг на разницу между двумя точками
        /// </summary>
        /// <param name="fromPoint">Исходная точка</param>
        /// <param name="toPoint">Конечная точка</param>
        /// <returns>Всегда True</returns>
        public bool Translate(IPoint2D fromPoint, IPoint2D toPoint)
        {
            // The view moves by from - to, opposite to the drag, so the content follows the
            // cursor.
            double intervalX = fromPoint.X - toPoint.X;
            double intervalY = fromPoint.Y - toPoint.Y;

            MinX += intervalX;

            MinY += intervalY;

            return true;
        }

        /// <summary>
        /// Скользить с интервалом
        /// </summary>
        /// <param name="intervalX">Интервал в направлении X</param>
        /// <param name="intervalY">Интервал в направлении Y</param>
        /// <returns>Всегда True</returns>
        public bool Translate(double intervalX, double intervalY)
        {
            MinX += intervalX;

            MinY += intervalY;

            return true;
        }

        #endregion IZoomable

        /// <summary>
        /// Оператор == (равно)
        /// </summary>
        /// <param name="domain2D1"> первый</param>
        /// <param name="domain2D2"> второй</param>
        public static bool operator ==(Domain2D domain2D1, Domain2D domain2D2)
        {
            return Equals(domain2D1, domain2D2);
        }

        /// <summary>
        /// Оператор !=
        /// </summary>
        /// <param name="domain2D1"> first</param>
        /// <param name="domain2D2"> second</param>
        public static bool operator !=(Domain2D domain2D1, Domain2D domain2D2)
        {
            return !(domain2D1 == domain2D2);
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (!(obj is IDomain2D)) return false;
            // The cast throws InvalidCastException for an IDomain2D that is not a Domain2D.
            var d = (Domain2D)obj;

            // Reference equality of the inner objects, which are never shared between instances,
            // so in effect only an instance equals itself.
            return ReferenceEquals(d.m_point, m_point) && ReferenceEquals(d.m_size, m_size);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $@"({m_point},{m_size})";
        }
    }
}
