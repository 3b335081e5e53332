using Autodesk.AutoCAD.ApplicationServices;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Gips
{
    /// <summary>
    /// Methods to handle documents (FileDia problem)
    /// </summary>
    internal static class GipsDocument
    {
        // field for new document
        private static Document aNewDocument;

        /// <summary>
        /// Close document
        /// </summary>
        public static void CloseAndDiscard(Document document)
        {
            document.CloseAndDiscard();
        }

        /// <summary>
        /// Close document and save. Document must be active.
        /// </summary>
        public static void CloseAndSave(Document document, string name)
        {
            document.CloseAndSave(name);
        }

        /// <summary>
        /// Open document and make it the active document
        /// </summary>
        public static Document Open(string fileName, bool readOnly = false)
        {
            // The opened drawing becomes the active one for later calls that use
            // Drawing.MdiActiveDocument.
            var theDocument = Application.DocumentManager.Open(fileName, readOnly);
            Drawing.MdiActiveDocument = theDocument;
            return theDocument;
        }

        /// <summary>
        /// Create a new document. To open with FILEDIA 0. To save the document with 'SaveAs'
        /// </summary>
        /// <param name="templateName">Template-File</param>
        /// <param name="fullFilePath">Path and name for new document.</param>
        /// <param name="documentCreated">Callback, when the document is created.</param>
        /// <returns>New document</returns>
        public static Document NewDocument(string templateName, string fullFilePath,
            DocumentCollectionEventHandler documentCreated = null)
        {
            // SendStringToExecute only queues the commands, so this value may still be null when
            // the method returns. Read TheNewDocument once creation has started.
            aNewDocument = null;
            if (documentCreated is not null)
            {
                // A caller-supplied handler is never unsubscribed here.
                Application.DocumentManager.DocumentCreated += documentCreated;
            }
            else
            {
                Application.DocumentManager.DocumentCreated += new(DocumentManager_DocumentCreated);
            }
            Application.DocumentManager.DocumentCreateStarted += new(DocumentManager_DocumentCreateStarted);
            // With FILEDIA 0, _NEW reads the template name from the command line instead of
            // opening a dialog. FILEDIA 1 then restores the dialog setting.
            Drawing.MdiActiveDocument.SendStringToExecute("FILEDIA 0 ", true, true, true);
            Drawing.MdiActiveDocument.SendStringToExecute("_NEW \"" + templateName + "\" ", true, true, true);
            Drawing.MdiActiveDocument.SendStringToExecute("FILEDIA 1 ", true, true, true);
            return aNewDocument;
        }

        public static Document TheNewDocument { get { return aNewDocument; } }

        private static void DocumentManager_DocumentCreateStarted(object sender, DocumentCollectionEventArgs e)
        {
            aNewDocument = e.Document;
            // Removing a new delegate works because delegate equality compares target and method.
            // This makes the handler fire only once.
            Application.DocumentManager.DocumentCreateStarted -= new(DocumentManager_DocumentCreateStarted);
        }

        private static void DocumentManager_DocumentCreated(object? sender, DocumentCollectionEventArgs e)
        {
            Application.DocumentManager.DocumentCreated -= new(DocumentManager_DocumentCreated);
        }

        public static Document NewDocument(string templateName)
        {
            var document = Application.DocumentManager.Add(templateName);
            Drawing.MdiActiveDocument = document;
            return document;
        }
    }
}
