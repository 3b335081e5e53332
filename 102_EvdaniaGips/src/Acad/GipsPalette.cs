/*
 * Manages the single AutoCAD PaletteSet that holds the GIPS tabs: recent projects
 * (UCLastProjectsView), project tree (UCListView) and results (UCResult). ShowPalette must run
 * first, since it builds the controls and the palette set; most other methods do nothing while
 * paletteSet is null, and CloseProject and SetLastProjects use the recent-projects view that
 * ShowPalette creates. The set starts with only the recent-projects tab, and ShowPalette_ResultTab
 * rebuilds it once into project, result and recent-projects tabs. The remaining methods switch the
 * active tab, toggle visibility or feed the recent-projects view model with icons, callbacks and
 * project paths.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Autodesk.AutoCAD.Windows;
using Evdania.Gips.UI.ViewModels;
using Evdania.HE_Editor.Core;
using Evdania.HE_Viewer.Controls;
using Evdania.Viewer.ManagerInterface;
using Evdania.Gips.UI.Views;
using HEManagerInterface;
using Evdania.Gips.Acad.Properties;
using Evdania.Gui.Controls;


namespace Evdania.Gips.Acad
{
    class GipsPalette
    {
        private PaletteSet paletteSet;
        private UCListView ucListView = null;
        private UCLastProjectsView ucLetzteProjekte = null;

        private static bool HelpMenuItemAdded = false;
        private UcTreeView ucViewerTree = null;
        /// <summary>
        /// Handed to the result tree view in ShowPalette_ResultTab.
        /// </summary>
        private GetUcManager _getUcManager;
        
        private UCResult ucResult;
        public UCResult ResultUc { get { return ucResult; } }

        /// <summary>
        /// Default name, replaced by the constructor argument.
        /// </summary>
        private string _PalettenName = "GIPS";
       private string LastWorkspace = "";
       /// <summary>
       /// A fixed GUID, so AutoCAD sees the same palette set identity on every run.
       /// </summary>
       private string paletteGuid = "3859BECF-265C-4AEA-971F-3528A970C4E0";


        /// <summary>
        /// Both the list view and the tree view come from ucListView and stay null until
        /// ShowPalette has created it.
        /// </summary>
        public System.Windows.Forms.ListView listView
        {
            get
            {
                if (ucListView == null)
                    return null;
                else
                    return ucListView.getListView();
            }
        }

        public System.Windows.Forms.TreeView treeView
        {
            get
            {
                if (ucListView == null)
                    return null;
                else
                    return ucListView.getTreeView();
            }
        }
        public IUcTreeView ucViewer
        {
            get
            {
                if (ucViewerTree == null)
                    return null;
                else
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

        /// <summary>
        /// Konstruktor merkt sich den Palettennamen und den UcManager-Delegate
        /// </summary>
        /// <param name="palettenName">Name der Palette</param>
        /// <param name="getUcManager">Wird für den manager benutzt um das ID Dokument auf aktiv zu setzen um anschlißend eine Anzeige von 3dDaten im GIps Dokument zu erzwingen</param>
        public GipsPalette(string palettenName,GetUcManager getUcManager)
        {
            _PalettenName = palettenName;
            _getUcManager = getUcManager;
        }


        /// <summary>
        /// Zeigt die Palette an.
        /// </summary>
        public void ShowPalette()
        {
            // Both controls are constructed inside the ResourceSwitcherGips scope, which ends
            // before the palette set is built.
            using (new ResourceSwitcherGips())
            {
                if (ucListView == null)
                    ucListView = new UCListView();
                if (ucLetzteProjekte == null)
                    ucLetzteProjekte = new UCLastProjectsView();
            }
            // The palette set is built only on the first call; later calls just reapply the name
            // and make it visible.
            if (paletteSet == null)
            {
                paletteSet = new PaletteSet(_PalettenName, new Guid(paletteGuid));
                paletteSet.Style = (PaletteSetStyles.ShowAutoHideButton | PaletteSetStyles.ShowCloseButton);

                paletteSet.Text = Resources.GIPSPalette;
                // At first the set holds one tab, the recent-projects view, titled by its view
                // model.
                paletteSet.AddVisual(ucLetzteProjekte.ViewModel.TitleTab, ucLetzteProjekte);

                paletteSet.MinimumSize = new Size(10, 10);
                paletteSet.Visible = true;
                paletteSet.DockEnabled = (DockSides.Left | DockSides.Right);
                paletteSet.Dock = DockSides.Left;
                paletteSet.Activate(0);
            }
            paletteSet.Name = _PalettenName;

            paletteSet.Visible = true;
        }

        /// <summary>
        /// Schließt die Palette
        /// </summary>
        public void ClosePalette()
        {
            try
            {
                if (paletteSet != null)
                {
                    paletteSet.Visible = false;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Zeigt die Palette mit dem Ergebnisstab an und legt die an
        /// </summary>
        /// <param name="initResult">Initialisierungsvariable</param>
        public void ShowPalette_ResultTab(UCResult.InitMe initResult)
        {
            if (paletteSet != null)
            {
                // A count of 1 means only the initial recent-projects tab exists, so the tabs are
                // rebuilt: after ShowPalette the count goes from 1 to 3 (Projekt, Ergebnis, recent
                // projects). Later calls see 3 and only activate tab 0, so initResult is used only
                // once.
                if (paletteSet.Count == 1)
                {

                    ucResult = new UCResult(initResult);
                    ucResult.TreeViewResult.UcManagerDelegate = _getUcManager;
                    // Tabs are removed from the last index down so the remaining indices stay
                    // valid during removal.
                    for (int i = paletteSet.Count - 1; i >= 0; i--)
                    {
                        paletteSet.Remove(i);
                    }
                    paletteSet.Add(Resources.Projekt, ucListView);
                    paletteSet.Add(Resources.Ergebnis, ucResult);
                    // A new recent-projects view replaces the one created in ShowPalette and is
                    // added as the third tab.
                    ucLetzteProjekte = new UCLastProjectsView();
                    paletteSet.AddVisual(ucLetzteProjekte.ViewModel.TitleTab, ucLetzteProjekte);
                }
                paletteSet.Activate(0);
            }
        }
        /// <summary>
        /// Zeigt die Palette mit dem Projektansichtstab an
        /// </summary>
        public void ShowPalette_ProjectTab()
        {
            if (paletteSet != null)
            {
                for (int i = 0; i < paletteSet.Count; i++)
                {
                    // The project tab is found by its resource-string name; if none matches,
                    // nothing is activated.
                    if (paletteSet[i].Name == Resources.Projekt)
                    {
                        paletteSet.Activate(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Zeigt den Tab der zuletzt benutzten Projekte an und legt ihn bei Bedarf an
        /// </summary>
        public void ShowPalette_LetzteProjekeTab()
        {
            if (paletteSet != null)
            {
                for (int i = 0; i < paletteSet.Count; i++)
                {
                    // If no tab carries the recent-projects title, the view is added at the end
                    // and that last index is activated.
                    if (paletteSet[i].Name == ucLetzteProjekte.ViewModel.TitleTab)
                    {
                        paletteSet.Activate(i);
                        return;
                    }
                }
                paletteSet.AddVisual(ucLetzteProjekte.ViewModel.TitleTab, ucLetzteProjekte);
                paletteSet.Activate(paletteSet.Count - 1);
            }
        }

        /// <summary>
        /// Schließt das Projekt in der Projektanzeige.
        /// </summary>
        public void CloseProject()
        {
            // Clears only the active-project marker in the recent-projects view; the list itself
            // is kept.
            ucLetzteProjekte.ViewModel.ActiveProject = null;
        }

        /// <summary>
        /// Öffnet das Projekt in der Projektanzeige.
        /// </summary>
        public void OpenProject()
        {
            if (paletteSet != null)
            {
                paletteSet.Visible = true;
            }
        }

        /// <summary>
        /// Setzt die Anzeige für die zuletzt benutzen Projekte.
        /// </summary>
        /// <param name="lastProjects">Projekttabelle</param>
        /// <param name="activeProject">aktuell aktives Projekt</param>
        /// <param name="openProjectFile">Öffnet das Projekt</param>
        /// <param name="removeFromList">Entfernt es von der MRU Liste</param>
        /// <param name="openWithHeEditor">Öffnet mit dem HE Editor</param>
        /// <param name="clearMRUList">Project MRUliste löschen</param>
        /// <returns>true falls die Operation fehlerfrei abläuft</returns>
        public bool SetLastProjects(List<string> lastProjects, string activeProject, Action<string> openProjectFile,
            Action<string> removeFromList, Action<string> openWithHeEditor, Action clearMRUList)
        {
            try
            {

                // Both icons are looked up in AcadIconSupportPath; a missing file leaves the
                // earlier image values unchanged. The open icon is used for both OpenImage and
                // DirectoryImage.
                string openImage = Path.Combine(GuiIntegration.AcadIconSupportPath, "load-16px.png");
                if(new FileInfo(openImage).Exists)
                {
                    LastProjectsViewModel.OpenImage = new Uri (openImage);
                    LastProjectsViewModel.DirectoryImage = new Uri(openImage);
                }
                string closeImage = Path.Combine(GuiIntegration.AcadIconSupportPath, "close-16px.png");
                if (new FileInfo(closeImage).Exists)
                {
                    LastProjectsViewModel.ClearImage = new Uri(closeImage);
                }
                // The image and action properties are static on LastProjectsViewModel, so they
                // apply across instances, while ActiveProject and ProjectPaths below are set on
                // this view's own model.
                LastProjectsViewModel.OpenProjectFile = openProjectFile;
                LastProjectsViewModel.RemoveFromRecentFileList = removeFromList;
                LastProjectsViewModel.OpenWithHEEditor = openWithHeEditor;
                LastProjectsViewModel.ClearRecentFileListAction = clearMRUList;
                ucLetzteProjekte.ViewModel.ActiveProject = activeProject;
                ucLetzteProjekte.ViewModel.ProjectPaths = lastProjects;
            }
            catch (Exception e)
            {
                // Any exception, including a missing recent-projects view, ends with false instead
                // of being passed on.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Liefert das Icon der ausführbaren Datei der Anwendung
        /// </summary>
        public Icon GetIcon()
        {
            // ExecutablePath is that of the host process, so the icon is the host executable's.
            return  Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

    }
}
