#if DSDOCUMENTS

using System;
using System.ComponentModel;
using C1.Chart;

namespace C1.Document.FlexChart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Legend : OwnedObject, ILegend
    {
        #region fields
        const global::C1.Chart.Position DefaultPosition = global::C1.Chart.Position.Left;
        const global::C1.Chart.Orientation DefaultOrientation = C1.Chart.Orientation.Auto;
        private global::C1.Chart.Position p_Position = DefaultPosition;
        private ChartStyle p_Style = new ChartStyle();
        private ChartStyle p_TitleStyle = new ChartStyle();
        private string p_Title;
        private C1.Chart.Orientation p_Orientation;

        private LegendRenderer p_Renderer;
        internal LegendRenderer Renderer
        {
            get
            {
                if (p_Renderer == null)
                    p_Renderer =
                        Owner.CreateLegendRenderer(this);
                return p_Renderer;
            }
        }
        #endregion fields

        #region properties
        public ChartBase Owner
        {
            get
            {
                return (ChartBase)base.Owner;
            }
            internal set
            {
                base.Owner = value;
            }
        }
        public global::C1.Chart.Position Position
        {
            get
            {
                return p_Position;
            }
            set
            {
                p_Position = value;
            }
        }
        public ChartStyle Style { get { return p_Style; } }
        public ChartStyle TitleStyle { get { return p_TitleStyle; } }
        public string Title
        {
            get
            {
                return p_Title;
            }
            set
            {
                p_Title = value;
            }
        }
        public global::C1.Chart.Orientation Orientation { get { return p_Orientation; } set { p_Orientation = value; } }
        #endregion properties

        #region public methods
        public override void AssignFrom(object source)
        {
            Legend srcObj = source as Legend;
            if (srcObj == null) return;
            p_Position = srcObj.p_Position;
            p_Orientation = srcObj.p_Orientation;
            p_Title = srcObj.p_Title;
            p_TitleStyle.AssignFrom(srcObj.p_TitleStyle);
            p_Style.AssignFrom(srcObj.p_Style);
        }
        public override object CreateSame()
        {
            return new Legend();
        }

        #endregion public methods
        #region interface implementation
        bool ILegend.Reversed { get { return false; } }

        global::C1.Chart.Position ILegend.GetPosition(double x, double y)
        {
            return Renderer.GetPosition(x, y);
        }
        _Size ILegend.GetDesiredSize(IRenderEngine engine, double w, double h)
        {
            return Renderer.GetDesiredSize(engine, w, h);
        }
        void ILegend.Render(IRenderEngine engine, global::C1.Chart.Position rect, _Rect ar)
        {
            Renderer.Render(engine, rect, ar);
        }

        int ILegend.HitTest(double x, double y)
        {
            return Renderer.HitTest(new C1.Chart._Point(x, y));
        }

        global::C1.Chart._Style IStyleProvider.GetStyle(string name)
        {
            _Style parent = ((IStyleProvider)Owner).GetStyle(null);
            if (name == "Title")
            {
                return p_TitleStyle.ToLibraryStyle().Combine(Style.ToLibraryStyle(), false).Combine(parent, false);
            }
            return Style.ToLibraryStyle().Combine(parent, false);
        }
        void IStyleProvider.SetStyle(global::C1.Chart._Style style, string name)
        {
            throw new NotImplementedException();
        }

        global::C1.Chart.Position ILegend.Position
        {
            get { return p_Position; }
            set { p_Position = value; }
        }
        string ILegend.Title
        {
            get { return p_Title; }
        }

        global::C1.Chart.Orientation ILegend.Orientation
        {
            get { return p_Orientation; }
        }

        int ILegend.ItemMaxWidth { get { return 0; } set { } }

        global::C1.Chart.TextWrapping ILegend.TextWrapping
        {
            get
            {
                return global::C1.Chart.TextWrapping.NoWrap;
            }
            set
            {
            }
        }

        #endregion
    }


}
#endif
