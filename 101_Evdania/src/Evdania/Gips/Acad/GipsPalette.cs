/*
 * Builds and manages a BricsCAD palette set that hosts the GIPS project list, a result view and a
 * recent-projects view. ShowPalette has to run first: it creates the list and recent-projects
 * controls and the palette set, and the tab methods do nothing while the set is still null.
 * ShowPalette_ResultTab switches the single-tab layout to Project, Result and recent projects.
 * SetLastProjects passes icon paths and callbacks to static members of LastProjectsViewModel, and
 * passes the project paths to the recent-projects control's own view model.
 */
using Bricscad.Windows;
using Evdania.Gips.UI.Views;
using Evdania.Gips.UI.ViewModels;
using HEManagerInterface;
using Evdania.HE_Editor.Core;
using Evdania.HE_Viewer.Controls;
using Evdania.Viewer.ManagerInterface;
using System;
using System.Windows.Forms;
using System.Windows.Media;

using Evdania.Gips.Acad.Properties;

namespace Evdania.Gips.Acad
{
    internal class GipsPalette
    {
        PaletteSet paletteSet;
        UCListView ucListView;
        UCLastProjectsView ucLetzteProjekte;
        private static bool HelpMenuItemAdded;

        UcTreeView ucViewerTree;
        GetUcManager _getUcManager;

        private UCResult ucResult;
        public UCResult ResultUc
        {
            get { return ucResult; }
        }

        /// <summary>
        /// Default name only; the constructor always overwrites it with the caller's value.
        /// </summary>
        private string _PalettenName = "GIPS";
        private string LastWorkspace = "";
        
        /// <summary>
        /// Fixed Guid passed to the PaletteSet constructor in ShowPalette, so the same value is
        /// used on every call.
        /// </summary>
        private string paletteGuid = "3859BECF-265C-4AEA-971F-3528A970C4E0";
        /// <summary>
        /// Null until ShowPalette has created ucListView.
        /// </summary>
        public ListView? listView
        {
            get
            {
                if (ucListView == null) return null;
                return ucListView.getListView();
            }
        }

        /// <summary>
        /// Taken from ucListView like listView, not from ucViewerTree.
        /// </summary>
        public TreeView? treeView
        {
            get
            {
                if (ucListView == null) return null;
                return ucListView.getTreeView();
            }
        }

        /// <summary>
        /// The null check returns the same value as returning the field directly, so this is null
        /// while ucViewerTree is unassigned.
        /// </summary>
        public IUcTreeView? ucViewer
        {
            get
            {
                if (ucViewerTree == null) return null;
                return ucViewerTree;
            }
        }

        public PaletteSet GipsPalleteSet
        {
            get
            {
                return paletteSet;
            }
        }

        // Konstruktor

        public GipsPalette(string palettenName, HEManagerInterface.GetUcManager getUcManager)
        {
            // Only stores the values; no control or palette set is built until ShowPalette.
            _PalettenName = palettenName;
            _getUcManager = getUcManager;
        }

        public void ShowPalette()
        {
            // Both controls are constructed while the ResourceSwitcherGips scope is open; the
            // palette set below is created after the scope has been disposed.
            using (new Evdania.HE_Editor.Core.ResourceSwitcherGips())
            {
                if (ucListView == null)
                {
                    ucListView = new UCListView();
                }

                if (ucLetzteProjekte == null)
                {
                    ucLetzteProjekte = new UCLastProjectsView();
                }
            }

            // The set is created on the first call only; later calls reuse it and just reset Name
            // and Visible.
            if (paletteSet == null)
            {
                paletteSet = new PaletteSet(_PalettenName, new System.Guid(paletteGuid));
                paletteSet.Style = PaletteSetStyles.ShowPropertiesMenu | PaletteSetStyles.ShowCloseButton;
                paletteSet.Text = Evdania.Gips.Acad.Properties.Resources.GIPSPalette;
                // The new set holds only the recent-projects tab, so Count is 1, which
                // ShowPalette_ResultTab uses to detect this layout.
                paletteSet.AddVisual(ucLetzteProjekte.ViewModel.TitleTab, ucLetzteProjekte);
                paletteSet.MinimumSize = new System.Drawing.Size(10, 10);
                paletteSet.Visible = true;
                paletteSet.DockEnabled = DockSides.Left | DockSides.Top;
                paletteSet.Dock = DockSides.Left;
                paletteSet.Activate(0);
            }
            paletteSet.Name = _PalettenName;

            paletteSet.Visible = true;
        }

        public void ClosePalette()
        {
            try
            {
                if (paletteSet != null)
                {
                    // Hides the set without removing tabs, so ShowPalette can show it again
                    // unchanged.
                    paletteSet.Visible = false;
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the host is shown in a message box instead of propagating.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        public void ShowPalette_ResultTab(UCResult.InitMe initResult)
        {
            if (paletteSet != null)
            {
                // The rebuild runs only from the one-tab layout: the first call takes Count from 1
                // to 3, and a second call sees 3, so it only activates tab 0, keeps the existing
                // ucResult and ignores initResult.
                if (paletteSet.Count == 1)
                {
                    ucResult = new UCResult(initResult);
                    ucResult.TreeViewResult.UcManagerDelegate = _getUcManager;
                    // Removing from the last index down keeps the remaining indices valid while
                    // the loop runs.
                    for (int i = paletteSet.Count - 1; i >= 0; i--)
                    {
                        paletteSet.Remove(i);
                    }
                    paletteSet.Add(Evdania.Gips.Acad.Properties.Resources.Projekt, ucListView);
                    paletteSet.Add(Evdania.Gips.Acad.Properties.Resources.Ergebnis, ucResult);
                    // A fresh control is created for the re-added tab, so its view model starts
                    // from its own defaults rather than from the removed instance.
                    ucLetzteProjekte = new UCLastProjectsView();
                    paletteSet.AddVisual(ucLetzteProjekte.ViewModel.TitleTab, ucLetzteProjekte);
                }

                // After a rebuild, index 0 is the Project tab.
                paletteSet.Activate(0);
            }
        }

        public void ShowPalette_ProjectTab()
        {
            if (paletteSet != null)
            {
                for (int i = 0; i < paletteSet.Count; i++)
                {
                    // Tabs are matched by their localized resource name; if none matches, no tab
                    // is activated.
                    if (paletteSet[i].Name == Evdania.Gips.Acad.Properties.Resources.Projekt)
                    {
                        paletteSet.Activate(i);
                        break;
                    }
                }
            }
        }

        public void ShowPalette_LetzteProjekeTab()
        {
            if (paletteSet != null)
            {
                for (int i = 0; i < paletteSet.Count; i++)
                {
                    if (paletteSet[i].Name == ucLetzteProjekte.ViewModel.TitleTab)
                    {
                        paletteSet.Activate(i);
                        return;
                    }
                }

                // This runs only when no tab carries the recent-projects title, so the tab is
                // appended and activated at the last index.
                paletteSet.AddVisual(ucLetzteProjekte.ViewModel.TitleTab, ucLetzteProjekte);
                paletteSet.Activate(paletteSet.Count - 1);
            }
        }

        public void CloseProject()
        {
            // Requires ShowPalette to have run, since ucLetzteProjekte is created there.
            ucLetzteProjekte.ViewModel.ActiveProject = null;
        }

        public void OpenProject()
        {
            if (paletteSet != null)
            {
                // Only shows an existing set; it never creates one.
                paletteSet.Visible = true;
            }
        }

        /// <summary>
        /// Returns false on any exception, including when ucLetzteProjekte has not been created
        /// yet.
        /// </summary>
        public bool SetLastProjects(System.Collections.Generic.List<string> lastProjects, string activeProject, Action<string> openProjectFile, Action<string> removeFromList, Action<string> openWithHeEditor, Action clearMRUList)
        {
            try
            {
                var openImageFile = System.IO.Path.Combine(GuiIntegration.AcadIconSupportPath, "load-16px.png");
                var openImageInfo = new System.IO.FileInfo(openImageFile);
                // The icon Uris are set only when the file exists; otherwise the static properties
                // keep their earlier values. The load icon is used for both open and directory.
                if(openImageInfo.Exists)
                {
                    LastProjectsViewModel.OpenImage = new Uri(openImageFile);
                    LastProjectsViewModel.DirectoryImage = new Uri(openImageFile);
                }
                    
                var clearImageFile = System.IO.Path.Combine(GuiIntegration.AcadIconSupportPath, "close-16px.png");
                var clearImageInfo = new System.IO.FileInfo(clearImageFile);
                if(clearImageInfo.Exists)
                    LastProjectsViewModel.ClearImage = new Uri(clearImageFile);

                // The callbacks are assigned to static members, so every LastProjectsViewModel
                // instance shares them.
                LastProjectsViewModel.OpenProjectFile = openProjectFile;
                LastProjectsViewModel.RemoveFromRecentFileList = removeFromList;
                LastProjectsViewModel.OpenWithHEEditor = openWithHeEditor;
                LastProjectsViewModel.ClearRecentFileListAction = clearMRUList;

                ucLetzteProjekte.ViewModel.ActiveProject = activeProject;
                ucLetzteProjekte.ViewModel.ProjectPaths = lastProjects;

            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public System.Drawing.Icon GetIcon()
        {
            // Returns the icon associated with the running process's executable.
            System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            return icon;
        }
    }
}
