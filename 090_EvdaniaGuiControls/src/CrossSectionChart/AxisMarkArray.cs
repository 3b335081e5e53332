using System.Collections.Generic;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Массив целочисленных меток оси
    /// </summary>
    internal class AxisMarkArray : IEnumerable<int>, IAxisMarkArray
    {
        /// <summary>
        /// Marks keep their insertion order. Duplicates and unsorted values are allowed.
        /// </summary>
        private readonly List<int> m_points = new List<int>();

        /// <summary>
        /// Свойство, чтобы получить количество элементов в коллекции
        /// </summary>
        /// <value>Свойство только для чтения</value>
        public int Count
        {
            get
            {
                return m_points.Count;
            }
        }

        /// <summary>
        /// Добавить метку в массив
        /// </summary>
        /// <param name="point">Отсчет метки для отображения на оси</param>
        public void Add(int point)
        {
            m_points.Add(point);
        }

        /// <summary>
        /// Добавить несколько меток в массив
        /// </summary>
        /// <param name="points">Добавляемые метки</param>
        public void Add(int[] points)
        {
            if (points != null)
            {
                foreach (var point in points)
                {
                    Add(point);
                }
            }
        }

        /// <summary>
        /// Добавить напрямую метки массива
        /// </summary>
        /// <param name="points">Массив меток оси</param>
        public void Add(IAxisMarkArray points)
        {
            if (points != null)
            {
                for (var i = 0; i < points.Count; i++)
                {
                    Add(points.Get(i));
                }
            }
        }

        /// <summary>
        /// Получить элемент массива
        /// </summary>
        /// <param name="index">Индекс элемента в массиве</param>
        /// <returns>значение элемента - 0, если элемент не найден</returns>
        public int Get(int index)
        {
            // An out-of-range index returns 0, which looks the same as a stored mark of 0.
            if (index < 0 || index >= m_points.Count)
            {
                return 0;
            }

            return m_points[index];
        }

        /// <summary>
        /// Очистить data массив
        /// </summary>
        public void Clear()
        {
            m_points.Clear();
        }

        /// <summary>
        /// Элемент массива по индексу
        /// </summary>
        /// <param name="index">Индекс в массиве</param>
        /// <returns>Элемент массива - вернуть ноль, если индекс неверен</returns>
        public int this[int index]
        {
            get
            {
                return Get(index);
            }
            set
            {
                // Если индекс вне диапазона, метка добавляется
                if (index < 0 || index >= Count)
                {
                    Add(value);
                    return;
                }

                // Назначенный индекс существует
                m_points[index] = value;
            }
        }

        /// <summary>
        /// Получить перечислитель.
        /// </summary>
        /// <returns>Перечислитель меток</returns>
        public IEnumerator<int> GetEnumerator()
        {
            return m_points.GetEnumerator();
        }

        /// <summary>
        /// Получить перечислитель.
        /// </summary>
        /// <returns>Перечислитель</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Enumerates the live list. Adding marks while enumerating throws from List<T>.
            return ((System.Collections.IEnumerable)m_points).GetEnumerator();
        }
    }
}
