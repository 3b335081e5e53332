/*
 * Draws a small light gray grid node at real coordinates: the constructor keeps the view, and Init
 * then sizes the node from the view's node-size setting and converts the coordinates to view
 * coordinates.
 */
using Northwoods.Go;
using System.Drawing;

namespace Evdania.HE_Editor
{
    public class EvdaniaRasterNode : GoBasicNode, IEvdaniaKoordinatenObj
    {
        /// <summary>
        /// Shared by every raster node; a pen of empty color draws no visible outline.
        /// </summary>
        private static readonly Pen emptyPen = new Pen(Color.Empty);
        private readonly EvdaniaView netzansicht;

        public EvdaniaRasterNode(EvdaniaView netzansicht)
        {
            this.netzansicht = netzansicht;
        }

        /// <summary>
        /// initialisiert in lat/lon
        /// </summary>
        internal void Init(double xKoordinate, double yKoordinate)
        {
            AutoRescales = true;
            // no border
            Shape.BrushForeColor = Color.LightGray;
            Shape.BrushColor = Color.LightGray;
            // for snapping
            Port.Style = GoPortStyle.Ellipse;
            Pen = emptyPen;
            // Resizing keeps the current location, and Location is set afterwards, so the
            // converted coordinates decide the final position.
            SetSizeKeepingLocation(new SizeF(netzansicht.Einstellungen.KnotenSize, netzansicht.Einstellungen.KnotenSize));
            // location
            Location = EvdaniaView.ConvertRealCoord2FakeCoord(new PointF((float)xKoordinate, (float)yKoordinate));
        }

        #region IDisposable member

        public void Dispose()
        {}
        #endregion

    }
}
