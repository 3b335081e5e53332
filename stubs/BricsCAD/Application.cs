// Plain stand-in for the BricsCAD host's application and editor (Bricscad.ApplicationServices,
// EditorInput), written for this project's code: only the members it calls. BricsCAD is a host
// program and is not rebuilt. The documents are held in memory; the editor reads the user's picks,
// points and keywords from its Input queue (what a script would type) and writes its messages to
// Messages. With no input left a prompt ends as cancelled.
using System;
using System.Collections.Generic;
using System.Text;
using Teigha.DatabaseServices;
using Bricscad.EditorInput;
using Teigha.Geometry;

namespace Bricscad.ApplicationServices
{
    public class Document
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
        public string Name { get; set; } = "Drawing1.dwg";
        /// <summary>The drawing window; the stand-in opens none, so its handle is zero.</summary>
        public Window Window { get; } = new Window();
        /// <summary>Hands a command line to the host's command line; the stand-in has none to run it.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) { }
    }

    public class Window
    {
        public IntPtr Handle => IntPtr.Zero;
        public bool Focus() => false;
    }

    public class DocumentLock : IDisposable
    {
        private readonly Document doc;
        internal DocumentLock(Document doc) { this.doc = doc; doc.IsLocked = true; }
        public void Dispose() { doc.IsLocked = false; }
    }

    public class DocumentCollection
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

namespace Bricscad.ApplicationServices
{
    public static class Application
    {
        private static readonly Dictionary<string, object> sysvars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "ACADVER", "24.0s" }, { "TRUSTEDPATHS", "" }, { "MENUNAME", "" },
            // the view of the drawing window: its centre and height in drawing units
            { "VIEWCTR", new Teigha.Geometry.Point3d(0, 0, 0) }, { "VIEWSIZE", 1.0 },
        };

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();
        public static Window MainWindow { get; } = new Window();
        public static object GetSystemVariable(string name) =>
            sysvars.TryGetValue(name, out object v) ? v : throw new ArgumentException("eInvalidInput: " + name);
    }
}

namespace Bricscad.EditorInput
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
        public ObjectId ObjectId { get; }
    }

    public class PromptPointResult : PromptResult
    {
        internal PromptPointResult(PromptStatus status, Point3d value) : base(status, null) { Value = value; }
        public Point3d Value { get; }
    }

    public class SelectionSet
    {
        private readonly ObjectId[] ids;
        internal SelectionSet(ObjectId[] ids) { this.ids = ids; }
        public int Count => ids.Length;
        public ObjectId[] GetObjectIds() => (ObjectId[])ids.Clone();
    }

    public class PromptSelectionResult : PromptResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value) : base(status, null) { Value = value; }
        public SelectionSet Value { get; }
    }

    public class KeywordCollection : List<string> { }

    public class PromptOptions
    {
        public PromptOptions(string message) { Message = message; }
        public string Message { get; set; }
    }

    public class PromptKeywordOptions : PromptOptions
    {
        public PromptKeywordOptions(string message) : base(message) { }
        public KeywordCollection Keywords { get; } = new KeywordCollection();
    }

    public class PromptPointOptions : PromptOptions
    {
        public PromptPointOptions(string message) : base(message) { }
        public Point3d BasePoint { get; set; }
        public bool UseBasePoint { get; set; }
    }

    public class Editor
    {
        private ObjectId[] implied = new ObjectId[0];
        internal Editor(Bricscad.ApplicationServices.Document document) { Document = document; }
        public Bricscad.ApplicationServices.Document Document { get; }
        /// <summary>What the user enters, in order: ObjectId picks, Point3d points, keyword strings.</summary>
        public Queue<object> Input { get; } = new Queue<object>();
        public StringBuilder Messages { get; } = new StringBuilder();

        public void WriteMessage(string message) { Messages.Append(message); }
        /// <summary>Redraws the screen; the stand-in has none.</summary>
        public void UpdateScreen() { }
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

        /// <summary>Lets the prompts run while a modeless window (a form) is open; nothing to hide here.</summary>
        public EditorUserInteraction StartUserInteraction(object window) => new EditorUserInteraction();
    }

    public class EditorUserInteraction : IDisposable
    {
        public void End() { }
        public void Dispose() { End(); }
    }
}
