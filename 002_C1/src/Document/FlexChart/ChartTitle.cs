/*
 * A plain holder for a chart title's text, border flag, horizontal alignment and two ChartStyle
 * objects, one for the text and one for the border; it does no layout or validation of its own, so
 * whatever is assigned is what later readers get.
 */
namespace C1.Document.FlexChart
{
    public class ChartTitle
    {
        private const bool DefaultBorder = false;
        private const HorizontalAlignment DefaultHorizontalAlignment = HorizontalAlignment.Center;

        private string m_Content;
        private bool m_Border;
        private HorizontalAlignment m_HorizontalAlignment = HorizontalAlignment.Center;
        ChartStyle m_Style = new ChartStyle();
        ChartStyle m_BorderStyle = new ChartStyle();

        public string Content
        {
            get
            {
                return m_Content;
            }
            set
            {
                m_Content = value;
            }
        }

        public bool Border
        {
            get
            {
                return m_Border;
            }
            set
            {
                m_Border = value;
            }
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get
            {
                return m_HorizontalAlignment;
            }
            set
            {
                m_HorizontalAlignment = value;
            }
        }
        
        /// <summary>
        /// Style and BorderStyle have no setters: each title owns one ChartStyle created with it,
        /// and callers change appearance by mutating that instance, for example Style.FillColor, or
        /// by calling its AssignFrom.
        /// </summary>
        public ChartStyle Style { get { return m_Style; } }
        public ChartStyle BorderStyle { get { return m_BorderStyle; } }
    }
}
