/*
 * Prepares the recent-projects list for the Gips palette. It stores the callbacks for opening,
 * removing, opening in an editor and clearing, prunes the given list, and passes the list with
 * those callbacks to the palette. The palette connection must be set through GipsGuiIntegration
 * before PutListIntoMenue can do anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips.Acad
{
    public class MruList
    {
        string _WorkspaceName;
        GuiIntegration guiIntegration;


        #region Actions

        Action<string> openProjectFile;
        Action<string> removeFromList;
        Action<string> openWithHEEditor;
        Action clearMRUList;

        #endregion

        #region ctor, init


        public GuiIntegration GipsGuiIntegration { set { guiIntegration = value; } }

        public MruList( Action<string> openProject, Action<string> removeFileFromList, Action<string> openWithHEEditor, Action clearMRUList)
        {
            _WorkspaceName = "GIPS";
            openProjectFile = openProject;
            removeFromList = removeFileFromList;
            this.openWithHEEditor = openWithHEEditor;
            this.clearMRUList = clearMRUList;
        }


        #endregion

        public bool PutListIntoMenue(List<string> liste, int maxMru, string activeProject)
        {
            // Without a palette connection the list is left untouched and false is returned.
            if (guiIntegration == null) return false;
            ValidateFileList(liste, maxMru);
            return guiIntegration.GipsPalette.SetLastProjects(liste, activeProject, openProjectFile, removeFromList, openWithHEEditor, clearMRUList);
        }



        private string GetFilenameForMenue(System.IO.FileInfo fi)
        {
            string[] arr = fi.FullName.Split('\\').ToArray();
            if (arr.Length < 7)//Bspw: "C:\Gips-Projekte\" + 4 Unterordner + Dateiname
                return fi.FullName.Replace("\\", "/");

            if (fi.FullName.Length < 50)//bis zu 50 Buchstaben darfst du ruhig passen.
                return fi.FullName.Replace("\\", "/");

            // Long, deep paths keep their first three and last three segments, e.g.
            // C:/Gips-Projekte/Kunde/.../Bau/Plan/a.gip.
            return arr[0] + "/" + arr[1] + "/" + arr[2] + "/.../" + arr[arr.Length - 3] + "/" + arr[arr.Length - 2] + "/" + arr[arr.Length - 1];
        }

        void ValidateFileList(List<string> liste, int maxMru)
        {
            if (liste == null) return;
            //Die Projekte muessen existieren. Dies muss immer nachindizierend geschehen, damit loeschen keine Probleme bereitet.

            for (int i = liste.Count - 1; i >= 0; i--)
            {
                // The list passed in is changed in place: entries that name a directory or a
                // missing file are removed, and a null entry throws.
                System.IO.FileInfo fi = new System.IO.FileInfo(liste[i]);
                if (!fi.Exists) liste.RemoveAt(i);
            }

            // Trims the list to maxMru entries, but i > 0 always keeps the first one. With maxMru
            // 3, a list of five keeps three; with maxMru 0, a list of four keeps one.
            for (int i = liste.Count - 1; i >= maxMru && i > 0; i--)
            {
                liste.RemoveAt(i);
            }
        }
    }
}
