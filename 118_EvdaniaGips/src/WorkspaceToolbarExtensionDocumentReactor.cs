/*
 * Saves the GIPS toolbar list to the user settings when a QUIT command starts in an open document.
 * AddDocumentEventHandler hooks CommandWillStart on the documents already open and, through
 * DocumentCreated, on documents opened later. The handler calls GuiIntegration.AddToolbars(false),
 * reads the toolbar names from GetToolbars and stores them in Settings.Default.
 */
using Bricscad.ApplicationServices;
using System.Collections.Specialized;
using Evdania.Gips.Acad;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// a class with a Document reactor, to save the GIPS toolbars when the CAD system quits
    /// </summary>
    class WorkspaceToolbarExtensionDocumentReactor
    {
        public void AddDocumentEventHandler()
        {
            Application.DocumentManager.DocumentCreated += DocumentManager_DocumentCreated;
            foreach (Document doc in Application.DocumentManager)
            {
                doc.CommandWillStart += Doc_CommandWillStart;
            }
        }

        private void DocumentManager_DocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
            Document doc = e.Document;
            doc.CommandWillStart += Doc_CommandWillStart;
        }

        private void Doc_CommandWillStart(object sender, CommandEventArgs e)
        {
            // Uses the global, non-localized command name, so QUIT is matched whatever the
            // interface language.
            if (e.GlobalCommandName == "QUIT")
            {
                GuiIntegration gips = GipsManager.Manager.GuiIntegration;
                gips.AddToolbars(false);
                StringCollection sc = new StringCollection();
                sc.AddRange(gips.GetToolbars());
                Settings.Default.Toolbars = sc;
                Settings.Default.Save();
            }
        }
    }
}
