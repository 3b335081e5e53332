using System.Collections.Generic;
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>
    /// Область рисования фонового изображения
    /// </summary>
    internal class BackgroundImageArea : ISingleViewPortGraphArea
    {
        private IViewPort2D m_viewPort;
        private bool m_isNeedResize;
        private bool m_isNeedRedraw;

        /// <summary>
        /// конструктор фоновой области
        /// </summary>
        public BackgroundImageArea()
            : this(new Domain2D(0,0,0.1,0.1), null)
        {
        }

        /// <summary>
        /// конструктор фоновой области
        /// </summary>
        /// <param name="rectangle">Область реального мира, в которой нужно рисовать изображение</param>
        /// <param name="image">Изображения</param>
        BackgroundImageArea(IDomain2D rectangle, Image image)
        {
            ImageRectangle = rectangle;
            Image = image;
        }

        #region IResizableArea members

        /// <summary>
        /// Нужно ли выполнить изменение размера
        /// </summary>
        public bool IsNeedResize
        {
            get { return m_isNeedResize; }
            set
            {
                m_isNeedResize = value;
                // A resize always implies a redraw. Clearing the flag does not clear the pending
                // redraw.
                if (m_isNeedResize)
                {
                    m_isNeedRedraw = true;
                }
            }
        }

        /// <summary>
        /// Нужно ли выполнить перерисовку
        /// </summary>
        public bool IsNeedRedraw
        {
            get { return m_isNeedRedraw; }
            set
            {
                m_isNeedRedraw = value;
                // Tells the parent so it can recompute its aggregate redraw state.
                ParentArea?.CheckIfChildrenNeedRedraw();
            }
        }

        /// <summary>
        /// Проверьте, нуждается ли какое-либо дочернее дерево в перерисовке.
        /// </summary>
        public bool IsChildNeedRedraw
        {
            get { return false; }
        }

        /// <summary>
        /// Проверьте, нуждается ли какое-либо дочернее дерево в перерисовке.
        /// </summary>
        public void CheckIfChildrenNeedRedraw()
        {
        }

        /// <summary>
        /// Дети площади графа
        /// </summary>
        public List<IGraphArea> ChildAreas
        {
            // A leaf area: it returns null rather than an empty list, so callers must check for
            // null.
            get { return null; }
        }

        /// <summary>
        /// Родительская площадь графа
        /// </summary>
        public IGraphArea ParentArea { get; set; }

        /// <summary>
        /// Нарисовать область
        /// </summary>
        /// <param name="simpleDrawer">Простой рисовальщик</param>
        public void Draw(ISimpleDrawer simpleDrawer)
        {
            // The image rectangle is converted from world to device coordinates on every draw, so
            // the image follows zoom and pan. Both flags are cleared even when nothing is drawn.
            if (Image != null && m_viewPort != null)
            {
                simpleDrawer.DrawImage(Image, m_viewPort.ConvertToDevice(ImageRectangle));
            }
            m_isNeedRedraw = false;
            m_isNeedResize = false;
        }

        /// <summary>
        /// Изменить размер области
        /// </summary>
        /// <param name="rect">Размер графического окна</param>
        /// <param name="simpleDrawer">Простой рисовальщик</param>
        public void Resize(System.Drawing.Rectangle rect, ISimpleDrawer simpleDrawer)
        {
            m_isNeedResize = false;
            m_isNeedRedraw = true;
        }

        /// <summary>
        /// Границы области рисования изображений
        /// </summary>
        public System.Drawing.Rectangle AreaBoundary
        {
            get
            {
                // This area has no device bounds of its own.
                return Rectangle.Empty;
            }
        }

        #endregion IResizableArea members

        /// <summary>
        /// Область мира, в которой рисуется изображение
        /// </summary>
        public IDomain2D ImageRectangle { get; }

        /// <summary>
        /// Рисунок фона
        /// </summary>
        public Image Image { get; set; }

        /// <summary>
        /// Указывает, рисуется ли изображение из левого нижнего угла.
        /// по умолчанию: Значение False
        /// </summary>
        public bool DrawFromLeftBottomCorner { get; set; }

        /// <summary>
        /// Видимый порт для связывания мира с устройством
        /// </summary>
        public IViewPort2D ViewPort 
        {
            get
            {
                return m_viewPort;
            }
            set
            {
                m_viewPort = value;
                // Changing the view port forces a resize, and through that a redraw.
                IsNeedResize = true;
            }
        }
    }
}
