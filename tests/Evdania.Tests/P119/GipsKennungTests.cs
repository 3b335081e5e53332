using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// A drawing's GIPS identifier (kept in its named objects dictionary) ties the last view stored in the
    /// project to that drawing: the next session finds it and restores the zoom.
    /// </summary>
    public class GipsKennungTests
    {
        [Fact]
        public void Letzter_Zoom_wird_in_der_naechsten_Sitzung_der_Zeichnung_wiederhergestellt()
        {
            object center = AcadApp.GetSystemVariable("VIEWCTR");
            object size = AcadApp.GetSystemVariable("VIEWSIZE");
            try
            {
                var zeichnung = new Database();
                var projekt = new ExtranSystem();

                var ersteSitzung = new GipsKennung(zeichnung, projekt);
                Assert.Equal("", ersteSitzung.Kennung);
                Assert.False(ersteSitzung.HasZoom);
                Assert.Equal("", ersteSitzung.GetZoomString());

                AcadApp.SetSystemVariable("VIEWCTR", new Point3d(100, 50, 0));
                AcadApp.SetSystemVariable("VIEWSIZE", 40.0);
                ersteSitzung.WriteLastZoom();

                var zweiteSitzung = new GipsKennung(zeichnung, projekt);
                Assert.Equal(ersteSitzung.KennungNeu, zweiteSitzung.Kennung);
                Assert.NotEqual(ersteSitzung.KennungNeu, zweiteSitzung.KennungNeu);
                Assert.True(zweiteSitzung.HasZoom);
                Assert.Equal("_zoom 110,70,0 90,30,0 ", zweiteSitzung.GetZoomString());

                // Another drawing with the same project does not take the view over.
                Assert.False(new GipsKennung(new Database(), projekt).HasZoom);
            }
            finally
            {
                AcadApp.SetSystemVariable("VIEWCTR", center);
                AcadApp.SetSystemVariable("VIEWSIZE", size);
            }
        }
    }
}
