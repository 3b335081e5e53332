// Plain stand-in for the AutoCAD host's application and editor (Autodesk.AutoCAD.ApplicationServices,
// EditorInput), written for this project's code: only the members it calls. AutoCAD is a host
// program and is not rebuilt. The documents are held in memory; the editor reads the user's picks,
// points and keywords from its Input queue (what a script would type) and writes its messages to
// Messages. With no input left a prompt ends as cancelled.
using System;
using System.Collections.Generic;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class Document
    {
        public Document(Database database)
        {
            Database = database;
            Editor = new Editor(this);
        }
        public Database Database { get; }
        public Editor Editor { get; }
        public TransactionManager TransactionManager => Database.TransactionManager;
        public bool IsLocked { get; internal set; }
        public DocumentLock LockDocument() => new DocumentLock(this);
        public DocumentLockMode LockMode() => IsLocked ? DocumentLockMode.Write : DocumentLockMode.NotLocked;
    }

    public enum DocumentLockMode { NotLocked = 0, Write = 4 }

    public class DocumentLock : IDisposable
    {
        private readonly Document doc;
        internal DocumentLock(Document doc) { this.doc = doc; doc.IsLocked = true; }
        public void Dispose() { doc.IsLocked = false; }
    }

    public partial class DocumentCollection
    {
        private Document active;
        /// <summary>The drawing in front; setting it makes its database the working one.</summary>
        public Document MdiActiveDocument
        {
            get { return active; }
            set { active = value; HostApplicationServices.WorkingDatabase = value?.Database; }
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    /// <summary>The host application as acmgd names it: the same documents and system variables as Core.Application.</summary>
    public static partial class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;
        public static Version Version => Core.Application.Version;
        public static object GetSystemVariable(string name) => Core.Application.GetSystemVariable(name);
        public static void SetSystemVariable(string name, object value) { Core.Application.SetSystemVariable(name, value); }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static partial class Application
    {
        private static readonly Dictionary<string, object> sysvars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "ACADVER", "24.0s" }, { "TRUSTEDPATHS", "" },
            // the current workspace and whether file commands open a dialog
            { "WSCURRENT", "Zeichnen und Beschriftung" }, { "FILEDIA", 1 },
            // the view of the drawing window: its centre and height in drawing units
            { "VIEWCTR", new Autodesk.AutoCAD.Geometry.Point3d(0, 0, 0) }, { "VIEWSIZE", 1.0 },
            // the drawing window's size in pixels
            { "SCREENSIZE", new Autodesk.AutoCAD.Geometry.Point2d(800, 600) },
            // the user's writable settings folder of the host (its Support folder holds the menu files), with a closing separator
            { "ROAMABLEROOTPREFIX", System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                typeof(Application).Assembly.GetName().Name) + System.IO.Path.DirectorySeparatorChar },
        };

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static Version Version => new Version(24, 0);
        /// <summary>A variable's value; MENUNAME, unless set, is the main customization file (without its extension) in the
        /// Support folder of the user's settings folder (ROAMABLEROOTPREFIX), as the host answers.</summary>
        public static object GetSystemVariable(string name) =>
            sysvars.TryGetValue(name, out object v) ? v
            : string.Equals(name, "MENUNAME", StringComparison.OrdinalIgnoreCase) ? sysvars["ROAMABLEROOTPREFIX"] + "Support\\acad"
            : throw new ArgumentException("eInvalidInput: " + name);
        public static void SetSystemVariable(string name, object value)
        {
            ApplicationServices.Application.RaiseSystemVariableChanging(name);
            sysvars[name] = value;
            ApplicationServices.Application.RaiseSystemVariableChanged(name, true);
        }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { None = 5000, OK = 5100, Keyword = -5005, Cancel = -5002, Error = -5001 }

    public class PromptResult
    {
        internal PromptResult(PromptStatus status, string s) { Status = status; StringResult = s; }
        public PromptStatus Status { get; }
        public string StringResult { get; }
    }

    public class PromptEntityResult : PromptResult
    {
        internal PromptEntityResult(PromptStatus status, ObjectId id) : base(status, null) { ObjectId = id; }
        internal PromptEntityResult(PromptStatus status, ObjectId id, string keyword) : base(status, keyword) { ObjectId = id; }
        public ObjectId ObjectId { get; }
    }

    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value) : base(status, null) { Value = value; }
        internal PromptPointResult(PromptStatus status, Point3d value, string keyword) : base(status, keyword) { Value = value; }
        public Point3d Value { get; }
    }

    public partial class SelectionSet
    {
        private readonly ObjectId[] ids;
        internal SelectionSet(ObjectId[] ids) { this.ids = ids; }
        public int Count => ids.Length;
        public ObjectId[] GetObjectIds() => (ObjectId[])ids.Clone();
    }

    public class PromptSelectionResult : PromptResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) : base(status, null) { Value = value; }
        internal PromptSelectionResult(PromptStatus status, SelectionSet value, string keyword) : base(status, keyword) { Value = value; }
        public SelectionSet Value { get; }
    }

    public partial class SelectionFilter
    {
        private readonly TypedValue[] values;
        public SelectionFilter(TypedValue[] values) { this.values = values; }
        public TypedValue[] GetFilter() => values;
    }

    public partial class KeywordCollection : List<string> { }

    public partial class PromptOptions
    {
        public PromptOptions(string message) { Message = message; }
        public string Message { get; set; }
    }

    public partial class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    public partial class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
    }

    public partial class Editor
    {
        private ObjectId[] implied = new ObjectId[0];
        internal Editor(Autodesk.AutoCAD.ApplicationServices.Document document) { Document = document; }
        /// <summary>Lets the prompts run while a modeless window (a form) is open; nothing to hide here.</summary>
        public EditorUserInteraction StartUserInteraction(object window) => new EditorUserInteraction();
        public Autodesk.AutoCAD.ApplicationServices.Document Document { get; }
        /// <summary>What the user enters, in order: ObjectId picks, Point3d points, keyword strings.</summary>
        public Queue<object> Input { get; } = new Queue<object>();
        public StringBuilder Messages { get; } = new StringBuilder();

        public void WriteMessage(string message) { Messages.Append(message); }
        public void WriteMessage(string format, params object[] args) { Messages.Append(string.Format(format, args)); }

        private bool Next<T>(string prompt, out T value)
        {
            Messages.Append(prompt);
            value = default(T);
            if (Input.Count == 0 || !(Input.Peek() is T))
                return false;
            value = (T)Input.Dequeue();
            return true;
        }

        public PromptEntityResult GetEntity(string message)
        {
            bool ok = Next(message, out ObjectId id) && id.IsValid && Document.Database.TransactionManager
                .StartTransaction().GetObject(id, OpenMode.ForRead) is Entity;
            return new PromptEntityResult(ok ? PromptStatus.OK : PromptStatus.Cancel, ok ? id : ObjectId.Null);
        }

        public PromptPointResult GetPoint(string message) => GetPoint(new PromptPointOptions(message));

        public PromptPointResult GetPoint(PromptPointOptions options)
        {
            bool ok = Next(options.Message, out Point3d p);
            return new PromptPointResult(ok ? PromptStatus.OK : PromptStatus.Cancel, p);
        }

        /// <summary>Accepts only one of the offered keywords.</summary>
        public PromptResult GetKeywords(PromptKeywordOptions options)
        {
            bool ok = Next(options.Message, out string s) && options.Keywords.Contains(s);
            return new PromptResult(ok ? PromptStatus.OK : PromptStatus.Cancel, ok ? s : null);
        }

        public PromptSelectionResult SelectImplied() =>
            new PromptSelectionResult(implied.Length > 0 ? PromptStatus.OK : PromptStatus.Error, new SelectionSet(implied));

        public void SetImpliedSelection(ObjectId[] ids) { implied = (ObjectId[])ids.Clone(); }

        /// <summary>The model space entities the filter matches (see SelectionFilter.Matches); nothing found is
        /// an error, as in the host.</summary>
        public PromptSelectionResult SelectAll(SelectionFilter filter)
        {
            Database db = Document.Database;
            Transaction tr = db.TransactionManager.StartTransaction();
            BlockTable table = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
            BlockTableRecord model = (BlockTableRecord)tr.GetObject(table[BlockTableRecord.ModelSpace], OpenMode.ForRead);
            List<ObjectId> ids = new List<ObjectId>();
            foreach (ObjectId id in model)
            {
                Entity entity = (Entity)tr.GetObject(id, OpenMode.ForRead, true);
                if (!entity.IsErased && filter.Matches(entity))
                    ids.Add(id);
            }
            return new PromptSelectionResult(ids.Count > 0 ? PromptStatus.OK : PromptStatus.Error, new SelectionSet(ids.ToArray()));
        }
    }

    public class EditorUserInteraction : IDisposable
    {
        public void End() { }
        public void Dispose() { End(); }
    }

    /// <summary>The user interaction started for a window through the editor (Editor.StartUserInteraction).</summary>
    public static class EditorExtension
    {
        public static EditorUserInteraction StartUserInteraction(Editor editor, object window) => editor.StartUserInteraction(window);
    }
}
