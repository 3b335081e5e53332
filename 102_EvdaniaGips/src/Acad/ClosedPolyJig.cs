using Autodesk.AutoCAD.Geometry;
using Evdania.Gips.Acad.Properties;

namespace Evdania.Gips.Acad
{
    /// <summary>
    /// The polyline jig for a closed outline (an area), as PolylineJig.RunPolylineJig(true) creates it: after the
    /// start point it offers, besides "Zurueck", the keyword "Schliessen", which closes the outline and ends the jig.
    /// Written from its caller; the class was in no file.
    /// </summary>
    public class ClosedPolyJig : PolylineJig
    {
        public ClosedPolyJig(Matrix3d ucs) : base(ucs)
        {
            this.msgAndKwds = "\n" + Resources.NaechstenPunktAngeben + " " + Resources.oder + " [" + Resources.Schliessen + "/" + Resources.Zurueck + "]";
            this.kwds = Resources.Schliessen + " " + Resources.Zurueck;
        }
    }
}
