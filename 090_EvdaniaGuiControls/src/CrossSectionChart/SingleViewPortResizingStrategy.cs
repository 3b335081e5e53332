/*
 * Lays out the Y axis, X axis and plot area of a single-viewport chart and keeps the viewport's
 * physical extent at the plot's aspect ratio. ResizeSubArea works in a fixed order: size the
 * areas, copy the plot boundary into the viewport's device port, refit the physical port to that
 * shape, then generate axis marks from the final ports.
 */
using System.Drawing;
using Evdania.Gui.Controls.CrossSectionChart.Axis;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    internal class SingleViewPortResizingStrategy
    {
        public SimpleXyDrawAreaAdvanced DrawArea { get; set; }
        public Axis.Axis AxisX { get; set; }
        public Axis.Axis AxisY { get; set; }
        public IViewPort2D ViewPort { get; set; }
        public ICrossSectionWorkAreaSetting Settings { get; set; }

        public void ResizeSubArea(ISimpleDrawer simpleDrawer, Rectangle areaBoundary)
        {
            // The Y axis's required width sets the left column, and the X axis's GetRequiredWidth
            // result is used as the bottom row's height; a 400 by 300 boundary with 40 and 30
            // gives AxisY (0, 0, 40, 270), the plot (40, 0, 360, 270) and AxisX (40, 270, 360,
            // 30), leaving the bottom-left cell unused.
            int widthAxisY = AxisY.GetRequiredWidth(simpleDrawer);
            int heightAxisX = AxisX.GetRequiredWidth(simpleDrawer);

            Rectangle[,] placementPattern = SubAreaUtils.GetSubArea2X2(
                areaBoundary, 
                widthAxisY, 
                areaBoundary.Height - heightAxisX
            );
            
            ResizeAreasByMatrix(simpleDrawer, placementPattern);
            if (ViewPort != null) 
            {
                ViewPort.DevicePort = DrawArea.AreaBoundary;
                ViewPort.PhysicalPort = GetPhysicalPortWithConstrains(ViewPort.PhysicalPort);
            }

            if (Settings != null) 
            {
                SetAxises(simpleDrawer, Settings.AxisX.Text.Font, Settings.AxisY.Text.Font);
            }
        }

        protected virtual void ResizeAreasByMatrix(ISimpleDrawer simpleDrawer, Rectangle[,] placementPattern)
        {
            AxisX.Resize(placementPattern[1, 1], simpleDrawer);
            AxisY.Resize(placementPattern[0, 0], simpleDrawer);
            DrawArea.Resize(placementPattern[0, 1], simpleDrawer);
        }
        
        public virtual IDomain2D GetPhysicalPortWithConstrains(IDomain2D physicalPortExtent)
        {
            // Widens or heightens the domain about its centre until width over height equals the
            // device ratio: a 200 by 100 device with a 10 by 10 domain at (0, 0) gives MinX -5 and
            // width 20, while a 100 by 200 device gives MinY -5 and height 20.
            Rectangle devicePortNormalized = ViewPort.DevicePort;
            double deviceRatio = (double) devicePortNormalized.Width / devicePortNormalized.Height;
            double ratioDomain = (physicalPortExtent.SizeX / physicalPortExtent.SizeY);
            if (deviceRatio == ratioDomain) return physicalPortExtent;
            if (deviceRatio > ratioDomain)
            {
                double newSizeX = physicalPortExtent.SizeY * deviceRatio;
                return new Domain2D(physicalPortExtent.MinX - (newSizeX - physicalPortExtent.SizeX) / 2,
                    physicalPortExtent.MinY, newSizeX, physicalPortExtent.SizeY);
            }
            else
            {
                double newSizeY = physicalPortExtent.SizeX / deviceRatio;
                double newMinY = physicalPortExtent.MinY - (newSizeY - physicalPortExtent.SizeY) / 2;
                return new Domain2D(physicalPortExtent.MinX, newMinY, physicalPortExtent.SizeX, newSizeY);
            }
        }

        private void SetAxises(ISimpleDrawer simpleDrawer, Font fontX, Font fontY)
        {
            if (ViewPort == null)
            {
                return;
            }

            ViewPort.GenerateMarks(simpleDrawer, fontX, fontY, AxisX.Unit, AxisY.Unit);

            if (AxisX != null)
            {
                AxisX.ArrayMarks = ViewPort.AxisMarkX;
            }

            if (AxisY != null)
            {
                AxisY.ArrayMarks = ViewPort.AxisMarkY;
            }

            if (AxisX != null)
            {
                AxisX.ArraySignedMarks = ViewPort.SignedAxisMarkX;
            }

            if (AxisY != null)
            {
                AxisY.ArraySignedMarks = ViewPort.SignedAxisMarkY;
            }
        }
    }
}
