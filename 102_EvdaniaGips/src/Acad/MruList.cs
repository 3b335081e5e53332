/*
 * Pushes a list of recently used project files into the palette, together with callbacks for
 * opening, removing, opening in another editor and clearing the list. GipsGuiIntegration must be
 * set before PutListIntoMenue; otherwise that method returns false without touching the list.
 * Before display the list is filtered in place: missing files are removed and the list is cut to
 * the allowed length.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;


namespace Evdania.Gips.Acad
{
    public class MruList
    {
        private string _WorkspaceName;

        private GuiIntegration guiIntegration;
        private Action<string> openProjectFile;
        private Action<string> removeFromList;
        private Action<string> openWithHEEditor;
        private Action clearMRUList;

        public GuiIntegration GipsGuiIntegration
        {
            set { guiIntegration = value; }
        }

        public MruList(Action<string> openProject, Action<string> removeFileFromList, Action<string> openWithHEEditor, Action clearMRUList)
        {
            _WorkspaceName = "GIPS";
            this.openProjectFile = openProject;
            this.removeFromList = removeFileFromList;
            this.openWithHEEditor = openWithHEEditor;
            this.clearMRUList = clearMRUList;
        }

        /// <summary>
        /// Modifies the caller's list in place and returns whatever the palette reports from
        /// SetLastProjects.
        /// </summary>
        public bool PutListIntoMenue(List<string> liste, int maxMru, string activeProject)
        {
            if (guiIntegration == null)
                return false;
            
            ValidateFileList(liste, maxMru);
            return guiIntegration.GipsPalette.SetLastProjects(
                liste, 
                activeProject, 
                openProjectFile,
                removeFromList, 
                openWithHEEditor, 
                clearMRUList);
        }

        /// <summary>
        /// Below application major version 20 only the file name is shown. Otherwise the path is
        /// shown with forward slashes, shortened when it is long and deep.
        /// </summary>
        private string GetFilenameForMenue(FileInfo fi)
        {
            if (Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.Major < 20)
                return fi.Name;
            else
            {
                string[] files = fi.FullName.Split('\\').ToArray();
                if (files.Length < 7)
                    return fi.FullName.Replace("\\", "/");

                if (fi.FullName.Length < 50)
                    return fi.FullName.Replace("\\", "/");

                // Example: C:\Projects\Customer\Building\Level\Plans\house.dwg has seven segments
                // and 51 characters, so it becomes C:/Projects/Customer/.../Level/Plans/house.dwg.
                return files[0] + "/" + files[1] + "/" + files[2] + "/.../" + files[files.Length - 3] +
                        "/" + files[files.Length - 2] + "/" + files[files.Length - 1];
            }
        }

        private void ValidateFileList(List<string> liste, int maxMru)
        {
            if (liste == null)
                return;

            // Iterates backward so that removals do not skip entries.
            for (int i = liste.Count - 1; i >= 0; i--)
            {
                if (!new FileInfo(liste[i]).Exists)
                    liste.RemoveAt(i);
            }

            // Keeps at most maxMru entries but never fewer than one, so maxMru 0 still leaves the
            // first entry. With five entries and maxMru 3, indices 4 and 3 are removed.
            for (int i = liste.Count - 1; i >= maxMru && i > 0; i--)
            {
                liste.RemoveAt(i);
            }
        }
    }
}
