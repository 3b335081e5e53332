/*
 * Opens, creates, saves and closes BricsCAD drawings, partly through the COM application objects
 * and partly through the command line. The command-line path for a new drawing relies on
 * document-manager events: a handler stores the document whose creation starts in a static field
 * and then unsubscribes itself, and NewDocument or TheNewDocument hand out that stored value.
 */
using Bricscad.ApplicationServices;
using Evdania.Basestructures;
using Evdania.Gips.UI.Dialogs.Base;
using System.IO;
using System.Windows;

namespace Evdania.Gips
{
    /// <summary>
    /// Hilfsmethoden für den Umgang mit Bricscad Dokumenten
    /// </summary>
    internal static class GipsDocument
    {
        #region Methods

        public static void CloseAndDiscard(Bricscad.ApplicationServices.Document document)
        {
            BricscadApp.AcadDocument Document = document.AcadDocument as BricscadApp.AcadDocument;
            // With no COM document behind the document nothing happens; false closes without
            // saving changes.
            Document?.Close(false);
        }

        public static void CloseAndSave(Bricscad.ApplicationServices.Document document, string name)
        {
            BricscadApp.AcadDocument Document = document.AcadDocument as BricscadApp.AcadDocument;
            // Paths are compared after FileInfo resolves them to full paths, so a relative and an
            // absolute spelling of the same file count as equal and need no SaveAs.
            if (new FileInfo(Document.Name).FullName != new FileInfo(name).FullName)
            {
                if (Document != null) Document.SaveAs(name);
            }
            Document?.Close(true,name);
        }

        /// <summary>
        /// Returns null when no COM application is available; otherwise the opened file is made
        /// active so that MdiActiveDocument returns it.
        /// </summary>
        public static Bricscad.ApplicationServices.Document Open(string fileName, bool readOnly = false)
        {
            BricscadApp.AcadApplication a = Bricscad.ApplicationServices.Application.AcadApplication as BricscadApp.AcadApplication;
            if (a == null)
            {
                return null;
            }
            BricscadApp.AcadDocument doc = a.Documents.Open(fileName, readOnly);
            a.ActiveDocument = doc;

            return Drawing.MdiActiveDocument;
        }
        /// <summary>
        /// Shared by both NewDocument overloads' event path and TheNewDocument; it is reset on each
        /// call of NewDocument.
        /// </summary>
        private static Bricscad.ApplicationServices.Document aNewDocument = null;
        public static Bricscad.ApplicationServices.Document NewDocument(string templateName, string fullFilePath, Bricscad.ApplicationServices.DocumentCollectionEventHandler documentCreated = null)
        {
            aNewDocument = null;
            if (documentCreated == null)
            {
                // The default handler does nothing but unsubscribe itself once a document has been
                // created.
                Bricscad.ApplicationServices.Application.DocumentManager.DocumentCreated += new Bricscad.ApplicationServices.DocumentCollectionEventHandler(DocumentManager_DocumentCreated);
            }
            else
            {
                Bricscad.ApplicationServices.Application.DocumentManager.DocumentCreated += documentCreated;
            }
            Bricscad.ApplicationServices.Application.DocumentManager.DocumentCreateStarted += new Bricscad.ApplicationServices.DocumentCollectionEventHandler(DocumentManager_DocumentCreateStarted);
            // FILEDIA 0 turns off file dialogs so that _NEW takes the template name from the
            // command line; the last string sets it back to 1.
            Drawing.MdiActiveDocument.SendStringToExecute("FILEDIA 0 ", true, true, true);
            Drawing.MdiActiveDocument.SendStringToExecute("_NEW \"" + templateName + "\" ", true, true, true);
            Drawing.MdiActiveDocument.SendStringToExecute("FILEDIA 1 ", true, true, true);


            // Returns whatever the create-started handler has stored by this time, null otherwise.
            return aNewDocument;
        }
        public static Bricscad.ApplicationServices.Document TheNewDocument
        {
            get
            {
                return aNewDocument;
            }
        }
        private static void DocumentManager_DocumentCreateStarted(object sender, Bricscad.ApplicationServices.DocumentCollectionEventArgs e)
        {
            aNewDocument = e.Document;
            // Removing a new delegate works because delegates for the same static method compare
            // equal, so the handler runs for one document creation only.
            Bricscad.ApplicationServices.Application.DocumentManager.DocumentCreateStarted -= new Bricscad.ApplicationServices.DocumentCollectionEventHandler(DocumentManager_DocumentCreateStarted);
        }

        private static void DocumentManager_DocumentCreated(object sender, Bricscad.ApplicationServices.DocumentCollectionEventArgs e)
        {
            Bricscad.ApplicationServices.Application.DocumentManager.DocumentCreated -= new Bricscad.ApplicationServices.DocumentCollectionEventHandler(DocumentManager_DocumentCreated);
        }


        /// <summary>
        /// Creates the drawing directly through the COM Documents collection and makes it active,
        /// with no events or command strings involved.
        /// </summary>
        public static Bricscad.ApplicationServices.Document NewDocument(string templateName)
        {
            BricscadApp.AcadApplication a = Bricscad.ApplicationServices.Application.AcadApplication as BricscadApp.AcadApplication;
            BricscadApp.AcadDocument doc = a.Documents.Add(templateName);
            a.ActiveDocument = doc;

            return Drawing.MdiActiveDocument;
        }
        #endregion
    }
}
