// Plain stand-in for the AutoCAD host's jigs (Autodesk.AutoCAD.EditorInput: EntityJig, JigPrompts, Editor.Drag), written
// for this project's code (102's polyline jigs, which 119's drawing core runs to let the user draw an outline): only
// the members it calls. The host samples the cursor while the user moves it; the stand-in takes the user's next
// answer from the editor's Input queue (a Point3d, a keyword string, "" for Enter), hands it to the jig's Sampler
// and, when the sampler takes it, lets the jig update its entity.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum SamplerStatus { OK = 0, NoChange = 1, Cancel = 2 }

    [Flags]
    public enum UserInputControls
    {
        GovernedByUCSDetect = 1, NullResponseAccepted = 2, DontEchoCancelForCtrlC = 4, DontUpdateLastPoint = 8,
        NoDwgLimitsChecking = 16, NoZeroResponseAccepted = 32, NoNegativeResponseAccepted = 64,
        Accept3dCoordinates = 128, AcceptMouseUpAsPoint = 256, AnyBlankTerminatesInput = 512,
        InitialBlankTerminatesInput = 1024, AcceptOtherInputString = 2048, GovernedByOrthoMode = 4096,
        NoZDirectionOrtho = 8192, UseBasePointElevation = 16384
    }

    public class JigPromptOptions
    {
        public string Message { get; set; } = "";
        public UserInputControls UserInputControls { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();

        /// <summary>The message with the keywords in brackets, and the keywords' global names (separated by spaces).</summary>
        public void SetMessageAndKeywords(string messageAndKeywords, string globalKeywords)
        {
            Message = messageAndKeywords;
            Keywords.Clear();
            foreach (string k in globalKeywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                Keywords.Add(k);
        }
    }

    public class JigPromptPointOptions : JigPromptOptions
    {
        public JigPromptPointOptions() { }
        public JigPromptPointOptions(string message) { Message = message; }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
    }

    /// <summary>What the jig's sampler asks the user for.</summary>
    public class JigPrompts
    {
        private readonly Editor editor;
        internal JigPrompts(Editor editor) { this.editor = editor; }
        internal PromptResult Last { get; private set; }

        /// <summary>The user's next point; a keyword of the options (without case) answers with the keyword, an empty
        /// answer with None when the options accept it; anything else cancels.</summary>
        public PromptPointResult AcquirePoint(JigPromptPointOptions options)
        {
            editor.Messages.Append(options.Message);
            PromptPointResult r;
            object next = editor.Input.Count > 0 ? editor.Input.Peek() : null;
            if (next is Point3d p)
                r = new PromptPointResult(PromptStatus.OK, p);
            else if (next is string s && s.Length == 0 && (options.UserInputControls & UserInputControls.NullResponseAccepted) != 0)
                r = new PromptPointResult(PromptStatus.None, default(Point3d));
            else if (next is string k && options.Keywords.Exists(x => string.Equals(x, k, StringComparison.OrdinalIgnoreCase)))
                r = new PromptPointResult(PromptStatus.Keyword, default(Point3d), options.Keywords.Find(x => string.Equals(x, k, StringComparison.OrdinalIgnoreCase)));
            else
                r = new PromptPointResult(PromptStatus.Cancel, default(Point3d));
            if (next != null && r.Status != PromptStatus.Cancel)
                editor.Input.Dequeue();
            Last = r;
            return r;
        }
    }

    public abstract class Jig
    {
        protected abstract SamplerStatus Sampler(JigPrompts prompts);
        protected abstract bool Update();
        internal SamplerStatus RunSampler(JigPrompts prompts) => Sampler(prompts);
        internal bool RunUpdate() => Update();
    }

    /// <summary>A jig that shapes one entity as the user answers.</summary>
    public abstract class EntityJig : Jig
    {
        protected EntityJig(Entity entity) { Entity = entity; }
        public Entity Entity { get; }
    }

    /// <summary>What a drag of a selection asks for each cursor point: the transformation that shows the selection there.</summary>
    public delegate SamplerStatus DragCallback(Point3d current, ref Matrix3d transformation);

    public partial class Editor
    {
        /// <summary>Drags a selection: the user's next point (from Input) goes to the callback, which gives the
        /// transformation the host would show the selection with (the stand-in shows nothing and moves nothing); the
        /// point is the result. Anything else in Input cancels, as Esc does.</summary>
        public PromptPointResult Drag(SelectionSet selection, string message, DragCallback callback)
        {
            Messages.Append(message);
            if (Input.Count == 0 || !(Input.Peek() is Point3d point))
                return new PromptPointResult(PromptStatus.Cancel, default(Point3d));
            Input.Dequeue();
            Matrix3d transformation = Matrix3d.Identity;
            IsDragging = true;
            SamplerStatus status = callback(point, ref transformation);
            IsDragging = false;
            return new PromptPointResult(status == SamplerStatus.Cancel ? PromptStatus.Cancel : PromptStatus.OK, point);
        }

        /// <summary>The user coordinate system; the stand-in's is the world's.</summary>
        public Matrix3d CurrentUserCoordinateSystem { get; set; } = Matrix3d.Identity;

        /// <summary>One answer of the user to a jig: its sampler gets it, and the jig updates its entity unless the
        /// sampler cancels. The result is the answer's status (and keyword).</summary>
        public PromptResult Drag(Jig jig)
        {
            JigPrompts prompts = new JigPrompts(this);
            SamplerStatus status = jig.RunSampler(prompts);
            PromptResult answer = prompts.Last ?? new PromptResult(PromptStatus.Cancel, null);
            if (status == SamplerStatus.Cancel)
                return new PromptResult(answer.Status == PromptStatus.OK ? PromptStatus.Cancel : answer.Status, answer.StringResult);
            if (status == SamplerStatus.OK)
                jig.RunUpdate();
            return new PromptResult(answer.Status, answer.StringResult);
        }
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>A coordinate system: origin and axes.</summary>
    public struct CoordinateSystem3d
    {
        public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis)
        {
            Origin = origin;
            Xaxis = xAxis;
            Yaxis = yAxis;
            Zaxis = xAxis.CrossProduct(yAxis);
        }
        public Point3d Origin { get; }
        public Vector3d Xaxis { get; }
        public Vector3d Yaxis { get; }
        public Vector3d Zaxis { get; }
    }

    public partial struct Matrix3d
    {
        /// <summary>The coordinate system the matrix maps the world's onto.</summary>
        public CoordinateSystem3d CoordinateSystem3d =>
            new CoordinateSystem3d(Point3d.Origin.TransformBy(this), Vector3d.XAxis.TransformBy(this), Vector3d.YAxis.TransformBy(this));
    }

    public partial struct Point3d
    {
        /// <summary>The point moved along a direction onto a plane.</summary>
        public Point3d Project(Plane plane, Vector3d direction)
        {
            double den = direction.DotProduct(plane.Normal);
            if (Math.Abs(den) <= Tolerance.Global.EqualVector)
                throw new ArgumentException("eInvalidInput: the direction is parallel to the plane");
            double t = (plane.PointOnPlane - this).DotProduct(plane.Normal) / den;
            return this + direction * t;
        }
    }

    public partial struct Vector3d
    {
        public bool IsCodirectionalTo(Vector3d v) => Length > 0 && v.Length > 0 && GetNormal().DotProduct(v.GetNormal()) >= 1 - 1e-10;
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Entity
    {
        /// <summary>The working drawing's current layer (layer "0" here), colour and line type by layer.</summary>
        public void SetDatabaseDefaults()
        {
            Layer = "0";
            ColorIndex = 256;
            Linetype = "ByLayer";
        }
    }
}
