// Plain stand-in for the AutoCAD host's event arguments, written for this project's code: the ones the handlers of
// 119's Drawing and EinzelFlaechenManager take. The stand-in host raises none of these events itself.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentCollectionEventArgs : EventArgs
    {
        public DocumentCollectionEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(string globalCommandName) { GlobalCommandName = globalCommandName; }
        public string GlobalCommandName { get; }
    }

    public class DocumentLockModeChangedEventArgs : EventArgs
    {
        public DocumentLockModeChangedEventArgs(Document document, string globalCommandName, DocumentLockMode currentMode)
        {
            Document = document;
            GlobalCommandName = globalCommandName;
            CurrentMode = currentMode;
        }
        public Document Document { get; }
        public string GlobalCommandName { get; }
        public DocumentLockMode CurrentMode { get; }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DatabaseIOEventArgs : EventArgs
    {
        public DatabaseIOEventArgs(string fileName) { FileName = fileName; }
        public string FileName { get; }
    }

    public class ObjectEventArgs : EventArgs
    {
        public ObjectEventArgs(DBObject dbObject) { DBObject = dbObject; }
        public DBObject DBObject { get; }
    }
}
