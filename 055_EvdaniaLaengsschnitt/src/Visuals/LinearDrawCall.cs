using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Laengsschnitt.Visuals
{
    /// <summary>
    /// Base for line-like calls. A null line type leaves the choice of style to the adapter.
    /// </summary>
    internal class LinearDrawCall : DrawCall
    {

        //returns the linestyle for the line.
        public EEvdaniaLaengsschnittLinientyp? LaengsschnittLinientyp;
    }

    //A Drawcall which draws a single line.
    //it does not know about any objects beside its start and end point.
    internal class LineDrawCall : LinearDrawCall
    {
        /// <summary>
        /// Start and End are slots 0 and 1 of DefiningGeometry, so a transform moves them as well.
        /// </summary>
        public Vector3D Start
        {
            get => DefiningGeometry[0];
            set => DefiningGeometry[0] = value;
        }

        public Vector3D End
        {
            get => DefiningGeometry[1];
            set => DefiningGeometry[1] = value;
        }

        public int Thickness { get; set; }=1;

        public LineDrawCall() 
        {

            // Both slots are filled up front, so the Start and End setters can index into them
            // without an out-of-range error.
            DefiningGeometry = new List<Vector3D>(2)
            {
                new Vector3D(),
                new Vector3D()
            };
        }
        public LineDrawCall(Vector3D start, Vector3D end) : this()
        {
            Start = start;
            End = end;
        }
    }

    //A Drawcall which draws a polyline
    //it does not know about any objects beside the overall points it contains.
    internal class PolylineDrawCall : LinearDrawCall
    {

        public PolylineDrawCall()
        {
            DefiningGeometry= new List<Vector3D>();
        }
        public PolylineDrawCall(List<Vector3D> vertices) : this()
        {
            // The vertices are copied into a new list, so later changes to the caller's list do
            // not affect this call.
            DefiningGeometry.AddRange(vertices);
        }
    }
}
