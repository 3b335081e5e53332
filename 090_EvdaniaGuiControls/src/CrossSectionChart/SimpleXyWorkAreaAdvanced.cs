/*
 * Builds the complete cross-section work area: a background, two axes and a plot area as child
 * areas, laid out by one SingleViewPortResizingStrategy. Assigning Settings gives the axis
 * settings to the axes, the whole object to the strategy and the construct settings to the plot
 * area. The strategy keeps its own ViewPort reference, so ResizeSubArea and
 * GetPhysicalPortWithConstrains refresh it from this area's ViewPort before each use.
 * ZoomToFullExtent fits the view to the data at the plot's aspect ratio.
 */
using System;
using System.Drawing;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal sealed class SimpleXyWorkAreaAdvanced : SimpleXySingleViewPortArea, IDisposable
    {
        private readonly SingleViewPortResizingStrategy m_resizingStrategy = new SingleViewPortResizingStrategy();
        private ICrossSectionWorkAreaSetting m_settings;

        /// <summary>
        /// The strategy receives the same axis and plot instances that are added as children, so
        /// its layout moves exactly the areas registered here.
        /// </summary>
        public SimpleXyWorkAreaAdvanced()
        {
            AxisX = new Axis.Axis(TypeAxis.Horizontal);
            AxisY = new Axis.Axis(TypeAxis.Vertical);
            DrawArea = new SimpleXyDrawAreaAdvanced();
            Backgroung = new BackgroundImageArea();
            AddGraphArea(Backgroung);
            AddGraphArea(AxisX);
            AddGraphArea(AxisY);
            AddGraphArea(DrawArea);
            m_resizeSubAreaBeforeDraw = true;
            m_resizingStrategy.AxisX = AxisX;
            m_resizingStrategy.AxisY = AxisY;
            m_resizingStrategy.DrawArea = DrawArea;
        }

        public void ZoomToFullExtent()
        {
            IDomain2D sceneExtent = CalculateDataExtent();
            // The aspect correction that follows divides by the device port's height, so an empty
            // device port is first given a 100 by 100 rectangle.
            if (ViewPort.DevicePort.IsEmpty)
            {
                NormalizeDeviceViewPort(ViewPort, new Rectangle(0, 0, 100, 100));
            }

            sceneExtent = GetPhysicalPortWithConstrains(sceneExtent);
            ZoomToPhysicalExtent(ViewPort, sceneExtent);
        }

        protected override IDomain2D GetPhysicalPortWithConstrains(IDomain2D physicalPortExtent)
        {
            m_resizingStrategy.ViewPort = ViewPort;
            return m_resizingStrategy.GetPhysicalPortWithConstrains(physicalPortExtent);
        }

        public BackgroundImageArea Backgroung { get; }
        public SimpleXyDrawAreaAdvanced DrawArea { get; }
        public Axis.Axis AxisX { get; }
        public Axis.Axis AxisY { get; }

        public ICrossSectionWorkAreaSetting Settings
        {
            get => m_settings;
            set
            {
                // The previous settings are disposed before being replaced; assigning null
                // disposes them and leaves the axes, strategy and plot area with what they last
                // received.
                m_settings?.Dispose();
                m_settings = value;
                if (m_settings != null)
                {
                    ConstructSettings = m_settings.Construct;
                    TransferSettingsToChildren();
                }
            }
        }

        private void TransferSettingsToChildren()
        {
            AxisX.Settings = Settings.AxisX;
            AxisY.Settings = Settings.AxisY;
            m_resizingStrategy.Settings = Settings;
            TransferConstructSettingsToChildren();
        }

        public override void TransferConstructSettingsToChildren()
        {
            // While Settings is set, the construct settings always come from Settings.Construct,
            // so a value assigned to ConstructSettings directly is overwritten here; writing the
            // field rather than the property avoids re-entering the setter.
            if (m_settings != null)
            {
                m_constructSettings = m_settings.Construct;
            }

            if (DrawArea != null)
            {
                DrawArea.ConstructSettings = ConstructSettings;
            }
        }

        protected override IDomain2D DefaultExtent => new Domain2D(0, 0, 1, 1);
        
        

        protected override void ResizeSubArea(ISimpleDrawer simpleDrawer) 
        {
            m_resizingStrategy.ViewPort = ViewPort;
            m_resizingStrategy.ResizeSubArea(simpleDrawer, AreaBoundary);
            base.ResizeSubArea(simpleDrawer);
        }

        public void Dispose() 
        {
        }
    }
}
