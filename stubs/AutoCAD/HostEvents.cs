// Plain stand-in for the AutoCAD host's events (documents, commands, the drawing database, the editor's point monitor
// and dragging), written for this project's code: the events 119's drawing core and its reactors subscribe to, with
// their arguments. The stand-in host raises them only where it does the thing they tell of (see Database.cs); the
// others are raised by the Raise… methods, as the host would, so that a test can act as the user.
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);
    public delegate void DocumentLockModeChangedEventHandler(object sender, DocumentLockModeChangedEventArgs e);
    public delegate void DocumentLockModeWillChangeEventHandler(object sender, DocumentLockModeWillChangeEventArgs e);
    public delegate void DocumentLockModeChangeVetoedEventHandler(object sender, DocumentLockModeChangeVetoedEventArgs e);
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
    public delegate void DocumentBeginCloseEventHandler(object sender, DocumentBeginCloseEventArgs e);

    public class DocumentLockModeWillChangeEventArgs : EventArgs
    {
        public DocumentLockModeWillChangeEventArgs(Document document, DocumentLockMode currentMode, DocumentLockMode myNewMode, string globalCommandName)
        {
            Document = document;
            CurrentMode = currentMode;
            MyNewMode = myNewMode;
            GlobalCommandName = globalCommandName;
        }
        public Document Document { get; }
        public DocumentLockMode CurrentMode { get; }
        public DocumentLockMode MyNewMode { get; }
        public string GlobalCommandName { get; }
        public void Veto() { Vetoed = true; }
        internal bool Vetoed { get; private set; }
    }

    public class DocumentLockModeChangeVetoedEventArgs : EventArgs
    {
        public DocumentLockModeChangeVetoedEventArgs(Document document, string globalCommandName)
        {
            Document = document;
            GlobalCommandName = globalCommandName;
        }
        public Document Document { get; }
        public string GlobalCommandName { get; }
    }

    /// <summary>A drawing is about to close; Veto keeps it open.</summary>
    public class DocumentBeginCloseEventArgs : EventArgs
    {
        public void Veto() { Vetoed = true; }
        public bool Vetoed { get; private set; }
    }

    public partial class Document
    {
        public event CommandEventHandler CommandWillStart;
        public event CommandEventHandler CommandEnded;
        public event CommandEventHandler CommandCancelled;
        public event CommandEventHandler CommandFailed;
        public event DocumentBeginCloseEventHandler BeginDocumentClose;

        /// <summary>The drawing's file name (the database's file name; the stand-in's new drawings have none).</summary>
        public string Name => Database.Filename;

        /// <summary>What the host does around a command of this name: CommandWillStart, then CommandEnded (or
        /// CommandCancelled when it returns false, CommandFailed when it throws).</summary>
        public void RunCommand(string globalCommandName, Func<bool> command)
        {
            CommandEventArgs e = new CommandEventArgs(globalCommandName);
            CommandWillStart?.Invoke(this, e);
            bool done;
            try
            {
                done = command();
            }
            catch
            {
                CommandFailed?.Invoke(this, e);
                throw;
            }
            (done ? CommandEnded : CommandCancelled)?.Invoke(this, e);
        }

        /// <summary>What the host does before it closes the drawing: true when no handler vetoed.</summary>
        public bool RaiseBeginDocumentClose()
        {
            DocumentBeginCloseEventArgs e = new DocumentBeginCloseEventArgs();
            BeginDocumentClose?.Invoke(this, e);
            return !e.Vetoed;
        }
    }

    public partial class DocumentCollection
    {
        public event DocumentCollectionEventHandler DocumentCreateStarted;
        public event DocumentCollectionEventHandler DocumentCreated;
        public event DocumentCollectionEventHandler DocumentToBeDestroyed;
        public event DocumentCollectionEventHandler DocumentBecameCurrent;
        public event DocumentLockModeChangedEventHandler DocumentLockModeChanged;
        public event DocumentLockModeWillChangeEventHandler DocumentLockModeWillChange;
        public event DocumentLockModeChangeVetoedEventHandler DocumentLockModeChangeVetoed;

        internal void OnCreateStarted(Document doc) { DocumentCreateStarted?.Invoke(this, new DocumentCollectionEventArgs(doc)); }
        internal void OnCreated(Document doc) { DocumentCreated?.Invoke(this, new DocumentCollectionEventArgs(doc)); }
        internal void OnToBeDestroyed(Document doc) { DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(doc)); }
        internal void OnBecameCurrent(Document doc) { DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(doc)); }

        /// <summary>What the host does when a command locks or unlocks a drawing: asks (a handler may veto), then tells.</summary>
        internal bool OnLockModeChange(Document doc, DocumentLockMode from, DocumentLockMode to, string command)
        {
            DocumentLockModeWillChangeEventArgs ask = new DocumentLockModeWillChangeEventArgs(doc, from, to, command);
            DocumentLockModeWillChange?.Invoke(this, ask);
            if (ask.Vetoed)
            {
                DocumentLockModeChangeVetoed?.Invoke(this, new DocumentLockModeChangeVetoedEventArgs(doc, command));
                return false;
            }
            DocumentLockModeChanged?.Invoke(this, new DocumentLockModeChangedEventArgs(doc, command, to));
            return true;
        }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public delegate void ObjectEventHandler(object sender, ObjectEventArgs e);
    public delegate void ObjectErasedEventHandler(object sender, ObjectErasedEventArgs e);
    public delegate void DatabaseIOEventHandler(object sender, DatabaseIOEventArgs e);

    public class ObjectErasedEventArgs : ObjectEventArgs
    {
        public ObjectErasedEventArgs(DBObject dbObject, bool erased) : base(dbObject) { Erased = erased; }
        public bool Erased { get; }
    }

    /// <summary>The path to a picked (sub)entity: the entity and the blocks it is nested in.</summary>
    public struct FullSubentityPath
    {
        private readonly ObjectId[] ids;
        public FullSubentityPath(ObjectId[] objectIds) { ids = objectIds; }
        public ObjectId[] GetObjectIds() => ids ?? new ObjectId[0];
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public delegate void PointMonitorEventHandler(object sender, PointMonitorEventArgs e);
    public delegate void DraggingEventHandler(object sender, DraggingEventArgs e);
    public delegate void DraggingEndedEventHandler(object sender, DraggingEndedEventArgs e);

    /// <summary>Where the cursor is: the point computed (snapped), the last point, a gripped point and the entities under it.</summary>
    public class InputPointContext
    {
        private readonly FullSubentityPath[] picked;
        public InputPointContext(Autodesk.AutoCAD.ApplicationServices.Document document, Point3d computedPoint, Point3d lastPoint,
            Point3d grippedPoint, FullSubentityPath[] picked)
        {
            Document = document;
            ComputedPoint = computedPoint;
            LastPoint = lastPoint;
            GrippedPoint = grippedPoint;
            RawPoint = computedPoint;
            this.picked = picked ?? new FullSubentityPath[0];
        }
        public Autodesk.AutoCAD.ApplicationServices.Document Document { get; }
        public Point3d ComputedPoint { get; }
        public Point3d RawPoint { get; }
        public Point3d LastPoint { get; }
        public Point3d GrippedPoint { get; }
        public FullSubentityPath[] GetPickedEntities() => picked;
    }

    public class PointMonitorEventArgs : EventArgs
    {
        public PointMonitorEventArgs(InputPointContext context) { Context = context; }
        public InputPointContext Context { get; }
        /// <summary>The tooltip text the handlers added, in order.</summary>
        public string ToolTipText { get; private set; } = "";
        public void AppendToolTipText(string text) { ToolTipText += text; }
    }

    public class DraggingEventArgs : EventArgs
    {
        public DraggingEventArgs(string prompt) { Prompt = prompt; }
        public string Prompt { get; }
    }

    public class DraggingEndedEventArgs : EventArgs
    {
        public DraggingEndedEventArgs(PromptStatus status, Point3d pickPoint, Vector3d offset)
        {
            Status = status;
            PickPoint = pickPoint;
            Offset = offset;
        }
        public PromptStatus Status { get; }
        public Point3d PickPoint { get; }
        public Vector3d Offset { get; }
    }

    public partial class Editor
    {
        public event PointMonitorEventHandler PointMonitor;
        public event DraggingEventHandler Dragging;
        public event DraggingEndedEventHandler DraggingEnded;

        public bool IsDragging { get; private set; }

        /// <summary>What the host does when the cursor moves: the point monitor handlers; the tooltip they made.</summary>
        public string MovePointer(InputPointContext context)
        {
            PointMonitorEventArgs e = new PointMonitorEventArgs(context);
            PointMonitor?.Invoke(this, e);
            return e.ToolTipText;
        }

        /// <summary>What the host does when the user drags the selection from pickPoint by offset.</summary>
        public void Drag(string prompt, Point3d pickPoint, Vector3d offset, PromptStatus status)
        {
            IsDragging = true;
            Dragging?.Invoke(this, new DraggingEventArgs(prompt));
            IsDragging = false;
            DraggingEnded?.Invoke(this, new DraggingEndedEventArgs(status, pickPoint, offset));
        }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class Database
    {
        /// <summary>An object was erased or unerased (DBObject.Erase).</summary>
        public event ObjectErasedEventHandler ObjectErased;
        /// <summary>An object opened for write was closed (its transaction committed).</summary>
        public event ObjectEventHandler ObjectModified;
        /// <summary>An object is opened for write.</summary>
        public event ObjectEventHandler ObjectOpenedForModify;
        /// <summary>The drawing was saved (SaveAs, or RaiseSaveComplete).</summary>
        public event DatabaseIOEventHandler SaveComplete;

        /// <summary>The drawing's file, empty for a new drawing.</summary>
        public string Filename { get; set; } = "";

        internal void OnErased(DBObject obj, bool erased) { ObjectErased?.Invoke(this, new ObjectErasedEventArgs(obj, erased)); }
        internal void OnModified(DBObject obj) { ObjectModified?.Invoke(this, new ObjectEventArgs(obj)); }
        internal void OnOpenedForModify(DBObject obj) { ObjectOpenedForModify?.Invoke(this, new ObjectEventArgs(obj)); }
        public void RaiseSaveComplete(string fileName) { SaveComplete?.Invoke(this, new DatabaseIOEventArgs(fileName)); }
    }
}

// The system variables' events (101's GipsWorkspaceBRX follows the current workspace, WSCURRENT, with them): setting a
// system variable raises SystemVariableChanging before and SystemVariableChanged after.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void SystemVariableChangingEventHandler(object sender, SystemVariableChangingEventArgs e);
    public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);

    public class SystemVariableChangingEventArgs : EventArgs
    {
        public SystemVariableChangingEventArgs(string name) { Name = name; }
        public string Name { get; }
    }

    public class SystemVariableChangedEventArgs : EventArgs
    {
        public SystemVariableChangedEventArgs(string name, bool changed) { Name = name; Changed = changed; }
        public string Name { get; }
        /// <summary>Whether the variable was set (false when setting it failed).</summary>
        public bool Changed { get; }
    }

    public static partial class Application
    {
        public static event SystemVariableChangingEventHandler SystemVariableChanging;
        public static event SystemVariableChangedEventHandler SystemVariableChanged;

        internal static void RaiseSystemVariableChanging(string name) { SystemVariableChanging?.Invoke(null, new SystemVariableChangingEventArgs(name)); }
        internal static void RaiseSystemVariableChanged(string name, bool changed) { SystemVariableChanged?.Invoke(null, new SystemVariableChangedEventArgs(name, changed)); }
    }
}
