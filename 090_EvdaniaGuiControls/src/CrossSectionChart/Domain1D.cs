using System;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Одномерный интервал на мировой оси
    /// </summary>
    internal sealed class Domain1D : IDomain1D
    {
        private readonly Point1D m_pointX;
        private readonly Size1D m_sizeX;

        /// <summary>
        /// Конструктор без параметров. Все параметры равны нулю
        /// </summary>
        public Domain1D()
        {
            m_pointX = new Point1D();
            m_sizeX = new Size1D();            
        }

        ///<summary>
        /// Конструктор 
        /// </summary>
        ///<param name="point">Начальная координата интервала</param>
        /// <param name="size">размер</param> 
        public Domain1D(double point, double size)
        {
            m_pointX = new Point1D(point);
            m_sizeX = new Size1D(size);
        }

        /// <summary>
        /// Минимум по Х. Минимальное значение координаты X области.
        /// </summary>
        public double MinX
        {
            get
            {
                return m_pointX.X;
            }
            set
            {
                m_pointX.X = value;
            }
        }

        /// <summary>
        /// Размер по Х
        /// </summary>
        public double SizeX
        {
            get
            {
                return m_sizeX.SizeX;
            }
            set
            {
                m_sizeX.SizeX = value;
            }
        }

        /// <summary>
        /// максимум по Х
        /// </summary>
        public double MaxX
        {
            get
            {
                return m_pointX.X + m_sizeX.SizeX;
            }
            set
            {
                // Setting MaxX keeps MinX and changes the size. A value below MinX leaves a
                // negative size.
                m_sizeX.SizeX = value - m_pointX.X;
            }
        }

        /// <summary>
        /// Середина Х
        /// </summary>
        public double MiddleX
        {
            get 
            {
                return m_pointX.X + m_sizeX.SizeX/2; 
            }

            set 
            {
                // Keeps the size and moves the start point.
                m_pointX.X = value - m_sizeX.SizeX/2; 
            }
        }


        /// <summary>
        /// Содержит ли интервал координату
        /// </summary>
        /// <param name="x">Значение координаты</param>
        /// <returns>Содержит ли интервал координату</returns>
        public bool Contains(double x)
        {
            // Both ends are inclusive here, unlike Domain2D.Contains.
            return x >= MinX && x <= MaxX;
        }

        /// <summary>
        /// Содержит ли объект интервал domain1D
        /// </summary>
        /// <param name="domain1D">проверяемый интервал</param>
        /// <returns>Содержит ли объект интервал domain1D</returns>
        public bool Contains(IDomain1D domain1D)
        {
            return domain1D != null && Contains(domain1D.MinX) && Contains(domain1D.MaxX);
        }

        /// <summary>
        /// Пересекается ли?
        /// </summary>
        /// <param name="domain1D">Проверяемый интервал</param>
        /// <returns>Пересекается ли объект с интервалом</returns>
        public bool IsIntersected(IDomain1D domain1D)
        {
            // Strict comparison, so intervals that only touch at one end do not count as
            // intersecting.
            return domain1D != null && Math.Min(MaxX, domain1D.MaxX) > Math.Max(MinX, domain1D.MinX);
        }

        /// <summary>
        /// Объединить с интервалом domain1D
        /// </summary>
        /// <param name="domain1D">Домен интервала</param>
        /// <returns>новый объединенный интервал</returns>
        public IDomain1D UnionWith(IDomain1D domain1D)
        {
            // UnionWith does not check for null and throws if the argument is null.
            double minX = Math.Min(MinX, domain1D.MinX);
            double maxX = Math.Max(MaxX, domain1D.MaxX);
            return new Domain1D(minX, maxX - minX);
        }

        /// <summary>
        /// Объединить с числом X
        /// </summary>
        /// <param name="x">координаты</param>
        /// <returns>новый объединенный интервал</returns>
        public IDomain1D UnionWith(double x)
        {
            double minX = Math.Min(MinX, x);
            double maxX = Math.Max(MaxX, x);
            return new Domain1D(minX, maxX - minX);
        }

        /// <inheritdoc />
        public static bool operator ==(Domain1D domain1, Domain1D domain2)
        {
            return Equals(domain1, domain2);
        }

        /// <inheritdoc />
        public static bool operator !=(Domain1D domain1, Domain1D domain2)
        {
            return !(domain1 == domain2);
        }

        #region IZoomable members

        /// <summary>
        /// Масштабирует интервал относительно его середины.
        /// </summary>
        /// <param name="alpha">коэффициент масштабирования. Если он больше 1,
        /// интервал будет увеличен, если между нулем и 1 - уменьшен
        /// </param>
        /// <returns>Если True, масштаб будет осуществляться; в противном случае это не так.</returns>
        public bool Zoom(double alpha)
        {
            // Math.Abs means a negative factor zooms the same as a positive one.
            var sizeX = SizeX * Math.Abs(alpha);
            return ZoomToSize(sizeX);
        }
        

        /// <summary>
        /// Увеличить
        /// </summary>
        /// <param name="size">новый размер</param>
        /// <returns>результат увеличения</returns>
        public bool ZoomToSize(double size)
        {
            // MiddleX is read before SizeX changes, so the centre stays fixed. Example: [0,10]
            // zoomed to 4 becomes [3,7].
            MinX = MiddleX - size / 2;
            SizeX = size;
            
            return true;
        }

        /// <summary>
        /// Зумировать 
        /// </summary>
        /// <param name="domain1D">Интервал востребован</param>
        /// <returns>Возвращает True, если увеличение выполнено (если domain1D не является нулевым),
        /// и False, если масштаб не выполняется</returns>
        public bool ZoomIn(IDomain1D domain1D)
        {
            if (domain1D != null)
            {
                MinX = domain1D.MinX;
                SizeX = domain1D.SizeX;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Зумировать 
        /// </summary>
        /// <param name="domain1D">Запрашиваемый интервал</param>
        /// <returns>True, если уменьшение выполнено, иначе False</returns>
        public bool ZoomOut(IDomain1D domain1D)
        {
            if (domain1D != null)
            {
                // The view grows by the ratio of current size to requested size, and the requested
                // start maps back to the old start. Example: current [0,10], request [2,7]: k = 2,
                // so the result is [-4,16].
                double kSizeX = SizeX/domain1D.SizeX;
                double resSizeX = kSizeX*SizeX;
                double resMinX = MinX - kSizeX * (domain1D.MinX - MinX);
                MinX = resMinX; SizeX = resSizeX;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Сдвиг интервала
        /// </summary>
        /// <param name="from">начальная координата</param>
        /// <param name="to">Конечная координата</param>
        /// <returns>Всегда True</returns>
        public bool Scale(double @from, double to)
        {
            // calculate interval
            double diff = to - @from;
            // Shifts MinX by to - from and keeps the size.
            MinX += diff;
            return true;
        }

        #endregion IZoomable members

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (!(obj is Domain1D)) return false;
            var intervalObj = (Domain1D) obj;
            // Exact double comparison; the hash code does not follow this equality.
            return MinX == intervalObj.MinX && SizeX == intervalObj.SizeX;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return $"Location:{m_pointX} Size:{m_sizeX}";
        }
    }
}
