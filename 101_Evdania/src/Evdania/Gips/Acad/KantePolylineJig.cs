/*
 * Lets the user draw an edge polyline that starts at a given start point and ends at a given end
 * point, using the base jig's prompt loop and the placeholder vertex that follows the cursor. The
 * constructor puts the start point in front of the base class's placeholder, so sampling never
 * asks for a start point. RunPolylineJig calls Drag again and again and passes the result to
 * Ending, which drops the placeholder, merges near-duplicate vertices and appends the end point if
 * it is missing. The returned polyline is not added to any database.
 */
using Bricscad.EditorInput;

namespace Evdania.Gips.Acad;

public class KantePolylineJig : PolylineJig
{
    private Teigha.Geometry.Point2d start;
    private Teigha.Geometry.Point2d end;

    public KantePolylineJig(Teigha.Geometry.Point2d start, Teigha.Geometry.Point2d end, Teigha.Geometry.Matrix3d ucs) : base(ucs)
    {
        // The base constructor has already added one placeholder vertex, so inserting start at
        // index 0 below leaves two vertices, and Sampler shows these keywords instead of the
        // start-point prompt.
        msgAndKwds = "\n" + Properties.Resources.NaechstenPunktAngeben + " " + Properties.Resources.oder + " ["
                     + Properties.Resources.Endpunkt + "/" + Properties.Resources.Zurueck + "]";
        kwds = Properties.Resources.Endpunkt + " " + Properties.Resources.Zurueck;
        this.start = start;
        this.end = end;
        ((Teigha.DatabaseServices.Polyline)base.Entity).AddVertexAt(0, start, 0, 0, 0);
    }

    protected override SamplerStatus EvaluatePromptPointResult(ref Teigha.Geometry.Point3d tempPoint, PromptPointResult res)
    {
        if (res.Status == PromptStatus.Keyword)
        {
            if (res.StringResult.ToUpper() == Properties.Resources.Schliessen.ToUpper())
            {
                IsClosing = true;
            }
            else if (res.StringResult.ToUpper() == Properties.Resources.Zurueck.ToUpper())
            {
                IsUndoing = true;
            }
            else if (res.StringResult.ToUpper() == Properties.Resources.Endpunkt.ToUpper())
            {
                IsEnding = true;
            }

            return SamplerStatus.OK;
        }
        if (res.Status == PromptStatus.OK)
        {
            if (tempPoint == res.Value)
            {
                return SamplerStatus.NoChange;
            }

            tempPoint = res.Value;
            return SamplerStatus.OK;
        }

        return SamplerStatus.Cancel;
    }

    public Teigha.DatabaseServices.Polyline Ending()
    {
        // The last vertex is the placeholder following the cursor, so removing it leaves only the
        // picked points.
        RemoveLastVertex();
        var polyline = (Teigha.DatabaseServices.Polyline)base.Entity;
        if (polyline == null)
        {
            return polyline;
        }

        // Walking backwards keeps lower indices valid after a removal. For example, vertices A, B,
        // B2 with B2 0.0005 from B lose B2.
        for (int i = polyline.NumberOfVertices - 1; i >= 1; i--)
        {
            if (polyline.GetPoint2dAt(i).GetDistanceTo(polyline.GetPoint2dAt(i - 1)) < 0.001)
            {
                polyline.RemoveVertexAt(i);
            }
        }

        // The 0.001 tolerance avoids a zero-length final segment when the last kept vertex already
        // lies on end.
        if (polyline.EndPoint.Convert2d(_plane).GetVectorTo(end).Length > 0.001)
        {
            polyline.AddVertexAt(polyline.NumberOfVertices, end, 0, 0, 0);
        }

        return polyline;
    }

    public static Teigha.DatabaseServices.Polyline RunPolylineJig(Teigha.Geometry.Point2d start, Teigha.Geometry.Point2d end)
    {
        var doc = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
        var database = doc.Database;
        var editor = doc.Editor;
        var jig = new KantePolylineJig(start, end, editor.CurrentUserCoordinateSystem);
        while (true)
        {
            var status = editor.Drag(jig).Status;
            switch (status)
            {
                case PromptStatus.None:
                    return jig.Ending();
                case PromptStatus.Keyword:
                    if (jig.IsUndoing)
                    {
                        jig.RemoveLastVertex();
                        continue;
                    }

                    if (jig.IsEnding)
                    {
                        return jig.Ending();
                    }
                    continue;
                case PromptStatus.OK:
                    // A pick within 0.001 of end finishes the polyline. Ending then drops that
                    // pick and appends end itself, unless the previous vertex is already within
                    // 0.001 of it.
                    if (end.GetDistanceTo(jig.EndPoint) < 0.001)
                    {
                        return jig.Ending();
                    }
                    jig.AddDummyVertex();
                    continue;
                default:
                    jig.Entity.Dispose();
                    return null;
            }
        }
    }
}
