// Plain stand-in for more of the AutoCAD host's application, documents and editor (ApplicationServices,
// EditorInput, Windows), written for this project's code (119's drawing core and its commands): the documents of the
// session, commands sent to a drawing (kept in order in SentCommands; Commands.cs runs those it knows), the
// profile's settings, modal and modeless dialogs, the editor's prompts (answered from its Input queue, as the picks
// and points are) and its selections by window, crossing polygon and fence over the model space's entities; only the
// members it calls. No window is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.Windows
{
    /// <summary>A window of the host; the stand-in has none on screen (no handle).</summary>
    public class Window
    {
        public IntPtr Handle => IntPtr.Zero;
        public System.Drawing.Point Location { get; set; }
        public System.Drawing.Size Size { get; set; } = new System.Drawing.Size(1024, 768);
        public System.Windows.Point DeviceIndependentLocation => new System.Windows.Point(Location.X, Location.Y);
        public System.Windows.Size DeviceIndependentSize => new System.Windows.Size(Size.Width, Size.Height);
        /// <summary>The stand-in has no window on screen to focus.</summary>
        public bool Focus() => false;
    }

    /// <summary>The host's colour dialog: here the Windows Forms colour dialog, its choice as a true colour (an index
    /// colour when it is one of the 255 the index table holds).</summary>
    public class ColorDialog
    {
        public enum ColorTabs { ACITab = 1, TrueColorTab = 2, ColorBookTab = 4 }

        public Autodesk.AutoCAD.Colors.Color Color { get; set; } = Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, 7);
        public bool IncludeByBlockByLayer { get; set; } = true;
        public ColorTabs Tabs { get; private set; } = ColorTabs.ACITab | ColorTabs.TrueColorTab | ColorTabs.ColorBookTab;

        public void SetDialogTabs(ColorTabs tabs) { Tabs = tabs; }

        public System.Windows.Forms.DialogResult ShowDialog()
        {
            using (var dialog = new System.Windows.Forms.ColorDialog { FullOpen = (Tabs & ColorTabs.TrueColorTab) != 0 })
            {
                if (Color != null)
                    dialog.Color = Color.IsByColor ? Color.ColorValue
                        : Color.ColorIndex >= 1 && Color.ColorIndex <= 255 ? Autodesk.AutoCAD.Colors.EntityColor.AciToRgb(Color.ColorIndex) : dialog.Color;
                System.Windows.Forms.DialogResult result = dialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    // With the true-colour tab the colour is taken as chosen; with the index tab only, the nearest index colour.
                    Color = (Tabs & ColorTabs.TrueColorTab) != 0
                        ? Autodesk.AutoCAD.Colors.Color.FromColor(dialog.Color)
                        : Autodesk.AutoCAD.Colors.Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci,
                            Autodesk.AutoCAD.Colors.EntityColor.LookUpAci(dialog.Color.R, dialog.Color.G, dialog.Color.B));
                }
                return result;
            }
        }
    }

    public static class WindowExtension
    {
        public static System.Drawing.Point GetLocation(this Window window) => window.Location;
        public static System.Drawing.Size GetSize(this Window window) => window.Size;
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>A section of the user's profile: named properties and subsections.</summary>
    public interface IConfigurationSection : IDisposable
    {
        IConfigurationSection OpenSubsection(string name);
        IConfigurationSection CreateSubsection(string name);
        object ReadProperty(string name, object defaultValue);
        void WriteProperty(string name, object value);
        bool ContainsSubsection(string name);
        void Close();
    }

    /// <summary>The profile kept in memory: a missing subsection cannot be opened, as in the host.</summary>
    public class ConfigurationSection : IConfigurationSection
    {
        private readonly Dictionary<string, ConfigurationSection> subsections = new Dictionary<string, ConfigurationSection>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        public IConfigurationSection OpenSubsection(string name) =>
            subsections.TryGetValue(name, out ConfigurationSection s) ? s : throw new Autodesk.AutoCAD.Runtime.Exception(Autodesk.AutoCAD.Runtime.ErrorStatus.KeyNotFound, "eKeyNotFound: " + name);
        public IConfigurationSection CreateSubsection(string name)
        {
            if (!subsections.ContainsKey(name))
                subsections[name] = new ConfigurationSection();
            return subsections[name];
        }
        public bool ContainsSubsection(string name) => subsections.ContainsKey(name);
        public object ReadProperty(string name, object defaultValue) => properties.TryGetValue(name, out object v) ? v : defaultValue;
        public void WriteProperty(string name, object value) { properties[name] = value; }
        public void Close() { }
        public void Dispose() { }
    }

    public class UserConfigurationManager
    {
        private readonly ConfigurationSection profile = NewProfile();
        public IConfigurationSection OpenCurrentProfile() => profile;

        /// <summary>A host's profile has its general settings sections from the start; "General" names the folder of the
        /// drawing templates (TemplatePath: the user's local application data, Autodesk/Template; not created here),
        /// "Editor Configuration" the folder of the automatic saves (SaveFilePath: the temp folder, as the host's default).</summary>
        private static ConfigurationSection NewProfile()
        {
            var profile = new ConfigurationSection();
            profile.CreateSubsection("General Configuration");
            profile.CreateSubsection("General").WriteProperty("TemplatePath", System.IO.Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Autodesk", "Template"));
            profile.CreateSubsection("Editor Configuration").WriteProperty("SaveFilePath", System.IO.Path.GetTempPath());
            return profile;
        }
    }

    public partial class Document
    {
        /// <summary>The commands sent to the command line, in order (CommandTable runs the registered ones).</summary>
        public List<string> SentCommands { get; } = new List<string>();
        public Hashtable UserData { get; } = new Hashtable();
        /// <summary>The names of the commands running, separated by apostrophes; empty when none runs.</summary>
        public string CommandInProgress { get; set; } = "";
        public bool IsActive => Core.Application.DocumentManager.MdiActiveDocument == this;
        public bool IsReadOnly { get; internal set; }
        public Windows.Window Window { get; } = new Windows.Window();
        internal bool IsClosed { get; private set; }

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            SentCommands.Add(command);
            toRun.Enqueue(command);
            RunSentCommands();
        }

        /// <summary>Closes the drawing without saving.</summary>
        public void CloseAndDiscard()
        {
            if (!RaiseBeginDocumentClose())
                return;
            Core.Application.DocumentManager.Remove(this);
            IsClosed = true;
        }

        /// <summary>Saves (see Database.SaveAs) and closes.</summary>
        public void CloseAndSave(string fileName)
        {
            Database.SaveAs(fileName, DwgVersion.Current);
            CloseAndDiscard();
        }
    }

    public partial class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();

        public int Count => documents.Count;
        /// <summary>The drawing the current command works in: the active one.</summary>
        public Document CurrentDocument => MdiActiveDocument;
        public bool IsApplicationContext => false;
        public IEnumerator GetEnumerator() => documents.ToList().GetEnumerator();
        /// <summary>The open drawing of a database; null when none shows it.</summary>
        public Document GetDocument(Autodesk.AutoCAD.DatabaseServices.Database db) => documents.FirstOrDefault(d => d.Database == db);

        private void Track(Document doc)
        {
            if (doc != null && !documents.Contains(doc))
                documents.Add(doc);
        }

        /// <summary>A new drawing from a template (the stand-in's drawings start empty); it becomes the active one.</summary>
        public Document Add(string templateFileName)
        {
            Document doc = new Document(new Database());
            OnCreateStarted(doc);
            Track(doc);
            OnCreated(doc);
            MdiActiveDocument = doc;
            OnBecameCurrent(doc);
            return doc;
        }

        /// <summary>Opens a drawing file: a drawing the stand-in saved in this session (Database.SaveAs) is opened as
        /// it was saved; other files the stand-in cannot read (DWG is the host's format), so it refuses (after the
        /// host's checks).</summary>
        public Document Open(string fileName, bool forReadOnly)
        {
            Database db = Database.Saved(fileName);
            if (db == null || !System.IO.File.Exists(fileName))
            {
                db = new Database();
                db.ReadDwgFile(fileName, System.IO.FileShare.Read, false, "");
            }
            Document doc = new Document(db) { IsReadOnly = forReadOnly };
            Track(doc);
            return doc;
        }

        public Document Open(string fileName, bool forReadOnly, string password) => Open(fileName, forReadOnly);

        internal void Remove(Document doc)
        {
            OnToBeDestroyed(doc);
            documents.Remove(doc);
            if (MdiActiveDocument == doc)
                MdiActiveDocument = documents.LastOrDefault();
        }
    }

    public static partial class Application
    {
        public static Windows.Window MainWindow => Core.Application.MainWindow;
        public static DialogResult ShowModalDialog(Form form) => Core.Application.ShowModalDialog(form);
        public static DialogResult ShowModalDialog(IWin32Window owner, Form form) => Core.Application.ShowModalDialog(form);
        public static void ShowModelessDialog(Form form) { Core.Application.ShowModelessDialog(form); }
        public static void ShowModelessDialog(IntPtr owner, Form form) { Core.Application.ShowModelessDialog(form); }
        public static void ShowModelessDialog(IWin32Window owner, Form form) { Core.Application.ShowModelessDialog(form); }
        public static UserConfigurationManager UserConfigurationManager => Core.Application.UserConfigurationManager;
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static partial class Application
    {
        public static Windows.Window MainWindow { get; } = new Windows.Window();
        public static UserConfigurationManager UserConfigurationManager { get; } = new UserConfigurationManager();

        /// <summary>The host is idle (between commands); raised by RaiseIdle.</summary>
        public static event EventHandler Idle;
        public static event EventHandler QuitWillStart;
        public static bool IsQuitting { get; private set; }

        public static void RaiseIdle() { Idle?.Invoke(null, EventArgs.Empty); }

        /// <summary>Ends the session: QuitWillStart, then the drawings are closed.</summary>
        public static void Quit()
        {
            QuitWillStart?.Invoke(null, EventArgs.Empty);
            IsQuitting = true;
            foreach (Document doc in DocumentManager.Cast<Document>().ToList())
                doc.CloseAndDiscard();
        }

        /// <summary>Shows a form as the host's modal dialog.</summary>
        public static DialogResult ShowModalDialog(Form form) => form.ShowDialog();

        public static void ShowModelessDialog(Form form) { form.Show(); }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public partial class SelectionFilter
    {
        /// <summary>Whether an entity passes the filter: entity names (group 0) and layers (8), each a comma list
        /// with * as wildcard, without case; an application's extended data (1001); the groups "&lt;or"…"or&gt;",
        /// "&lt;and"…"and&gt;", "&lt;not"…"not&gt;" (-4). Conditions side by side must all hold.</summary>
        public bool Matches(Entity entity)
        {
            int pos = 0;
            return Group(entity, ref pos, "and");
        }

        private bool Group(Entity entity, ref int pos, string kind)
        {
            List<bool> results = new List<bool>();
            while (pos < values.Length)
            {
                TypedValue v = values[pos++];
                if (v.TypeCode == -4)
                {
                    string op = ((string)v.Value).Trim().ToLowerInvariant();
                    if (op.StartsWith("<"))
                    {
                        results.Add(Group(entity, ref pos, op.Substring(1)));
                        continue;
                    }
                    break;
                }
                results.Add(Leaf(entity, v));
            }
            switch (kind)
            {
                case "or": return results.Any(r => r);
                case "not": return !results.All(r => r);
                case "xor": return results.Count(r => r) == 1;
                default: return results.All(r => r);
            }
        }

        private static bool Leaf(Entity entity, TypedValue v)
        {
            switch (v.TypeCode)
            {
                case 0: return Like(entity.DxfName, v.Value as string);
                case 8: return Like(entity.Layer, v.Value as string);
                case 1001: return entity.GetXDataForApplication(v.Value as string) != null;
                default: return true;
            }
        }

        private static bool Like(string name, string patterns) =>
            patterns == null || patterns.Split(',').Any(p =>
                System.Text.RegularExpressions.Regex.IsMatch(name ?? "", "^" + System.Text.RegularExpressions.Regex.Escape(p.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$",
                    System.Text.RegularExpressions.RegexOptions.IgnoreCase));
    }

    public partial class KeywordCollection
    {
        public string Default { get; set; }
        public void Add(string globalName, string localName) { Add(globalName); }
        public void Add(string globalName, string localName, string displayName) { Add(globalName); }
    }

    public partial class PromptOptions
    {
        public bool AllowNone { get; set; }
        public bool AppendKeywordsToMessage { get; set; } = true;
    }

    public partial class PromptKeywordOptions
    {
        public PromptKeywordOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords)
        {
            foreach (string k in globalKeywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                Keywords.Add(k);
        }
    }

    public class PromptEntityOptions : PromptOptions
    {
        private readonly List<Type> allowed = new List<Type>();
        public PromptEntityOptions(string message) : base(message) { }
        /// <summary>The message with the keywords in brackets, and the keywords' global names (separated by spaces).</summary>
        public PromptEntityOptions(string messageAndKeywords, string globalKeywords) : base(messageAndKeywords)
        {
            foreach (string k in globalKeywords.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                Keywords.Add(k);
        }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
        public string RejectMessage { get; private set; }
        public bool AllowObjectOnLockedLayer { get; set; }
        public void SetRejectMessage(string message) { RejectMessage = message; }
        public void AddAllowedClass(Type type, bool exactMatch) { allowed.Add(type); }
        internal bool Allows(Entity e) => allowed.Count == 0 || allowed.Any(t => t.IsInstanceOfType(e));
    }

    public class PromptSelectionOptions : PromptOptions
    {
        public PromptSelectionOptions() : base("") { }
        public string MessageForAdding { get { return Message; } set { Message = value; } }
        public string MessageForRemoval { get; set; }
        public bool SingleOnly { get; set; }
        public bool SinglePickInSpace { get; set; }
        public bool AllowDuplicates { get; set; }
        public bool RejectObjectsOnLockedLayers { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    public class PromptStringOptions : PromptOptions
    {
        public PromptStringOptions(string message) : base(message) { }
        public bool AllowSpaces { get; set; }
        public string DefaultValue { get; set; } = "";
        public bool UseDefaultValue { get; set; }
    }

    public class PromptDoubleOptions : PromptOptions
    {
        public PromptDoubleOptions(string message) : base(message) { }
        public bool AllowNegative { get; set; } = true;
        public bool AllowZero { get; set; } = true;
        public double DefaultValue { get; set; }
        public bool UseDefaultValue { get; set; }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    public class PromptDoubleResult : PromptResult
    {
        internal PromptDoubleResult(PromptStatus status, double value) : base(status, null) { Value = value; }
        public double Value { get; }
    }

    /// <summary>One object of a selection.</summary>
    public class SelectedObject
    {
        internal SelectedObject(ObjectId id) { ObjectId = id; }
        public ObjectId ObjectId { get; }
    }

    public partial class SelectionSet : IEnumerable, IDisposable
    {
        public static SelectionSet FromObjectIds(ObjectId[] ids) => new SelectionSet((ObjectId[])ids.Clone());
        public SelectedObject this[int index] => new SelectedObject(ids[index]);
        public IEnumerator<SelectedObject> GetEnumerator() => ids.Select(id => new SelectedObject(id)).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }

    public partial class Editor
    {
        private ObjectId lastEntity;

        /// <summary>The model space's entities that are not erased.</summary>
        private List<Entity> ModelEntities()
        {
            Database db = Document.Database;
            Transaction tr = db.TransactionManager.StartTransaction();
            BlockTableRecord model = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);
            List<Entity> list = new List<Entity>();
            foreach (ObjectId id in model)
                if (tr.GetObject(id, OpenMode.ForRead, true) is Entity e && !e.IsErased)
                    list.Add(e);
            return list;
        }

        private static bool Matches(Entity entity, SelectionFilter filter) => filter == null || filter.Matches(entity);

        private PromptSelectionResult Result(IEnumerable<Entity> entities, SelectionFilter filter)
        {
            ObjectId[] ids = entities.Where(e => Matches(e, filter)).Select(e => e.ObjectId).ToArray();
            return new PromptSelectionResult(ids.Length > 0 ? PromptStatus.OK : PromptStatus.Error, new SelectionSet(ids));
        }

        /// <summary>The points that stand for an entity in a selection (a curve's vertices, a text's or block's position).</summary>
        private static List<Point2d> EntityPoints(Entity e)
        {
            IEnumerable<Point3d> pts;
            if (e is Curve c)
                pts = c.Points;
            else if (e is DBText t)
                pts = new[] { t.Position };
            else if (e is MText m)
                pts = new[] { m.Location };
            else if (e is BlockReference b)
                pts = new[] { b.Position };
            else if (e.Bounds is Extents3d x)
                pts = new[] { x.MinPoint, x.MaxPoint };
            else
                pts = new Point3d[0];
            return pts.Select(p => new Point2d(p.X, p.Y)).ToList();
        }

        private static bool Inside(Point2d p, IList<Point2d> poly)
        {
            bool inside = false;
            for (int i = 0, j = poly.Count - 1; i < poly.Count; j = i++)
                if ((poly[i].Y > p.Y) != (poly[j].Y > p.Y) &&
                    p.X < (poly[j].X - poly[i].X) * (p.Y - poly[i].Y) / (poly[j].Y - poly[i].Y) + poly[i].X)
                    inside = !inside;
            return inside;
        }

        private static bool Crosses(IList<Point2d> a, IList<Point2d> b, bool closedB)
        {
            int nb = closedB ? b.Count : b.Count - 1;
            for (int i = 0; i + 1 < a.Count; i++)
                for (int j = 0; j < nb; j++)
                    if (new LineSegment2d(a[i], a[i + 1]).IntersectWith(new LineSegment2d(b[j], b[(j + 1) % b.Count])) != null)
                        return true;
            return false;
        }

        private static List<Point2d> Flat(Point3dCollection points) => points.Select(p => new Point2d(p.X, p.Y)).ToList();

        public PromptSelectionResult SelectAll() => Result(ModelEntities(), null);

        /// <summary>The entities wholly inside the polygon.</summary>
        public PromptSelectionResult SelectWindowPolygon(Point3dCollection polygon) => SelectWindowPolygon(polygon, null);
        public PromptSelectionResult SelectWindowPolygon(Point3dCollection polygon, SelectionFilter filter)
        {
            List<Point2d> poly = Flat(polygon);
            return Result(ModelEntities().Where(e => { var p = EntityPoints(e); return p.Count > 0 && p.All(q => Inside(q, poly)); }), filter);
        }

        /// <summary>The entities inside the polygon or crossing its outline.</summary>
        public PromptSelectionResult SelectCrossingPolygon(Point3dCollection polygon) => SelectCrossingPolygon(polygon, null);
        public PromptSelectionResult SelectCrossingPolygon(Point3dCollection polygon, SelectionFilter filter)
        {
            List<Point2d> poly = Flat(polygon);
            return Result(ModelEntities().Where(e => { var p = EntityPoints(e); return p.Any(q => Inside(q, poly)) || Crosses(p, poly, true); }), filter);
        }

        /// <summary>The entities the fence line crosses.</summary>
        public PromptSelectionResult SelectFence(Point3dCollection fence) => SelectFence(fence, null);
        public PromptSelectionResult SelectFence(Point3dCollection fence, SelectionFilter filter)
        {
            List<Point2d> line = Flat(fence);
            return Result(ModelEntities().Where(e => Crosses(EntityPoints(e), line, false) ||
                (e is Curve c && c.IsClosedCurve && Crosses(line, EntityPoints(e), true))), filter);
        }

        /// <summary>The entity last added to the model space.</summary>
        public PromptSelectionResult SelectLast()
        {
            Entity last = ModelEntities().OrderBy(e => e.ObjectId.Handle.Value).LastOrDefault();
            return new PromptSelectionResult(last != null ? PromptStatus.OK : PromptStatus.Error,
                new SelectionSet(last != null ? new[] { last.ObjectId } : new ObjectId[0]));
        }

        /// <summary>The user's selection: the ObjectId[] (or one ObjectId) next in Input, less what the filter and
        /// options reject; a keyword string next in Input answers with the keyword.</summary>
        public PromptSelectionResult GetSelection(PromptSelectionOptions options, SelectionFilter filter)
        {
            Messages.Append(options?.Message ?? "");
            if (Input.Count > 0 && Input.Peek() is string keyword && options != null && options.Keywords.Contains(keyword))
            {
                Input.Dequeue();
                return new PromptSelectionResult(PromptStatus.Keyword, new SelectionSet(new ObjectId[0]), keyword);
            }
            ObjectId[] picked = Input.Count > 0 && Input.Peek() is ObjectId[] ids ? ids
                : Input.Count > 0 && Input.Peek() is ObjectId id ? new[] { id } : null;
            if (picked == null)
                return new PromptSelectionResult(PromptStatus.Cancel, new SelectionSet(new ObjectId[0]));
            Input.Dequeue();
            Transaction tr = Document.Database.TransactionManager.StartTransaction();
            ObjectId[] kept = picked.Where(i => tr.GetObject(i, OpenMode.ForRead, true) is Entity e && !e.IsErased && Matches(e, filter)).ToArray();
            if (options != null && options.SingleOnly)
                kept = kept.Take(1).ToArray();
            return new PromptSelectionResult(kept.Length > 0 ? PromptStatus.OK : PromptStatus.Error, new SelectionSet(kept));
        }

        public PromptSelectionResult GetSelection(PromptSelectionOptions options) => GetSelection(options, null);
        public PromptSelectionResult GetSelection(SelectionFilter filter) => GetSelection(null, filter);
        public PromptSelectionResult GetSelection() => GetSelection(null, null);

        /// <summary>A picked entity of an allowed class; another class is rejected (its message written) and the prompt ends.</summary>
        public PromptEntityResult GetEntity(PromptEntityOptions options)
        {
            if (Input.Count > 0 && Input.Peek() is string keyword && options.Keywords.Contains(keyword))
            {
                Input.Dequeue();
                return new PromptEntityResult(PromptStatus.Keyword, ObjectId.Null, keyword);
            }
            PromptEntityResult r = GetEntity(options.Message);
            if (r.Status == PromptStatus.OK && !options.Allows((Entity)Document.Database.TransactionManager.StartTransaction().GetObject(r.ObjectId, OpenMode.ForRead)))
            {
                Messages.Append(options.RejectMessage ?? "");
                return new PromptEntityResult(PromptStatus.Error, ObjectId.Null);
            }
            return r;
        }

        /// <summary>A number: the double next in Input (the default value on an empty answer when allowed).</summary>
        public PromptDoubleResult GetDouble(PromptDoubleOptions options)
        {
            Messages.Append(options.Message);
            if (Input.Count > 0 && Input.Peek() is double d)
            {
                Input.Dequeue();
                if ((!options.AllowNegative && d < 0) || (!options.AllowZero && d == 0))
                    return new PromptDoubleResult(PromptStatus.Error, d);
                return new PromptDoubleResult(PromptStatus.OK, d);
            }
            if (Input.Count > 0 && Input.Peek() is string s && s.Length == 0)
            {
                Input.Dequeue();
                return options.UseDefaultValue ? new PromptDoubleResult(PromptStatus.OK, options.DefaultValue)
                    : new PromptDoubleResult(options.AllowNone ? PromptStatus.None : PromptStatus.Error, 0);
            }
            return new PromptDoubleResult(PromptStatus.Cancel, 0);
        }

        public PromptDoubleResult GetDouble(string message) => GetDouble(new PromptDoubleOptions(message));

        /// <summary>A text: the string next in Input (the default value when it is empty and that is asked for).</summary>
        public PromptResult GetString(PromptStringOptions options)
        {
            bool ok = Next(options.Message, out string s);
            if (ok && s.Length == 0 && options.UseDefaultValue)
                s = options.DefaultValue;
            if (ok && !options.AllowSpaces && s.Contains(" "))
                s = s.Substring(0, s.IndexOf(' '));
            return new PromptResult(ok ? PromptStatus.OK : PromptStatus.Cancel, ok ? s : null);
        }

        public PromptResult GetString(string message) => GetString(new PromptStringOptions(message));

        /// <summary>The view of the drawing window from the view variables VIEWCTR and VIEWSIZE (height); the window is 4:3.</summary>
        public ViewTableRecord GetCurrentView()
        {
            Point3d ctr = (Point3d)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("VIEWCTR");
            double size = Convert.ToDouble(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("VIEWSIZE"));
            return new ViewTableRecord { CenterPoint = new Point2d(ctr.X, ctr.Y), Height = size, Width = size * 4.0 / 3.0 };
        }

        public void SetCurrentView(ViewTableRecord view)
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("VIEWCTR", new Point3d(view.CenterPoint.X, view.CenterPoint.Y, 0));
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("VIEWSIZE", view.Height);
        }

        /// <summary>A point of the drawing window (pixels from its top left; the window is Document.Window.Size) in drawing units.</summary>
        public Point3d PointToWorld(System.Drawing.Point pt)
        {
            ViewTableRecord view = GetCurrentView();
            System.Drawing.Size px = Document.Window.Size;
            double scale = view.Height / px.Height;
            return new Point3d(view.CenterPoint.X + (pt.X - px.Width / 2.0) * scale, view.CenterPoint.Y - (pt.Y - px.Height / 2.0) * scale, 0);
        }

        public ObjectId ActiveViewportId { get; internal set; }

        public void SetImpliedSelection(SelectionSet selectionSet) { SetImpliedSelection(selectionSet?.GetObjectIds() ?? new ObjectId[0]); }

        /// <summary>The stand-in draws nothing: regenerating and updating the screen have nothing to do.</summary>
        public void Regen() { }
        public void UpdateScreen() { }
        public void UpdateTiledViewportsFromDatabase() { }

        /// <summary>Runs a command synchronously; the stand-in has no command language: it keeps the command (its
        /// arguments joined) in the document's SentCommands; only the menu commands change the host (see Gui.cs).</summary>
        public void Command(params object[] parameter)
        {
            Document.SentCommands.Add(string.Join(" ", parameter.Select(p => Convert.ToString(p, System.Globalization.CultureInfo.InvariantCulture))));
            Autodesk.AutoCAD.Customization.CustomizationSection.MenuCommand(parameter);
        }
    }
}
