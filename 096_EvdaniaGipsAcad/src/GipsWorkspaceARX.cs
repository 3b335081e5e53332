/*
 * Builds and removes the GIPS workspace in the main AutoCAD customization file named by the
 * MENUNAME system variable. MenuLoad picks a template workspace and drops GIPS workspaces marked
 * as migrated, along with any existing one it rebuilds. It then creates a copy named WorkspaceName
 * with a fixed toolbar set and window settings, and attaches the partial file WorkspaceName.cuix
 * from the same folder. For the non-advanced variant it also strips extended features from
 * gips.cuix. DeleteWorkspace reverses this: it switches away from the workspace, removes it and
 * its partial menu, deletes the partial .cuix and .mnr files, and queues the quit command.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Customization;
using Evdania.Gips.Acad.Properties;
using Evdania.IO.Logger;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Gips.Acad
{
    internal class GipsWorkspaceARX : IGipsWorkspace
    {
        /// <summary>
        /// WorkspaceName is used both as the workspace's name and as the base name of the GIPS
        /// partial .cuix file.
        /// </summary>
        private string WorkspaceName;
        private string WorkspaceDescription;
        private GuiIntegration _guiIntegration;

        public GipsWorkspaceARX(GuiIntegration guiIntegration, string name, string description)
        {
            _guiIntegration = guiIntegration;
            WorkspaceName = name;
            WorkspaceDescription = description;
        }

        /// <summary>
        /// Returns false when nothing is built: when the main menu already is the GIPS file, when
        /// the existing GIPS workspace already has its partial file attached, or when
        /// WorkspaceName.cuix is missing beside the main file. Otherwise it returns true, including
        /// when the probe save fails and no workspace is built.
        /// </summary>
        public bool MenuLoad(bool isGipsAdvanced, string language)
        {
            // The UI culture is switched to one made from the regional culture's LCID, so resource
            // lookups follow the regional settings. tmpCulture holds the value restored before
            // returning true.
            System.Globalization.CultureInfo tmpCulture = Thread.CurrentThread.CurrentUICulture;
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo(Thread.CurrentThread.CurrentCulture.LCID);
            Thread.CurrentThread.CurrentUICulture = ci;

            // MENUNAME holds the main menu path without an extension, hence the ".cuix" appended
            // below. ACADVER is only tested by substring.
            string menu1 = Application.GetSystemVariable("MENUNAME").ToString();
            string vers = Application.GetSystemVariable("ACADVER").ToString();

            // Compares file names case-insensitively. If the loaded main menu is itself named
            // WorkspaceName, there is no separate main file to build into.
            if (new FileInfo(menu1).Name.ToUpper() == WorkspaceName.ToUpper())
            {
                return false;
            }
            CustomizationSection cs2 = new CustomizationSection(menu1 + ".cuix");

            Workspace gipsWorkspace = null;
            List<Workspace> workspacesToDelete = new List<Workspace>();
            foreach (object o in cs2.Workspaces)
            {
                var workspaceName = (o as Workspace).Name;
                // Contains is case-sensitive here, so a workspace counts as a GIPS one when
                // WorkspaceName appears anywhere in its name with the same casing.
                if (workspaceName.Contains(WorkspaceName))
                {
                    // A GIPS workspace marked as migrated, by the German or English word in any
                    // casing, triggers three steps. The GIPS partial file is detached, the GUI
                    // files are copied again, and the workspace is queued for deletion. The
                    // continue statement keeps it from being chosen as the template.
                    if (workspaceName.ToLower().Contains("migriert") || workspaceName.ToLower().Contains("migrated"))
                    {
                        cs2.PartialCuiFiles.Remove(GetGipsPartialCuixFileName());
                        _guiIntegration.CopyFiles(copyLT: true, language: language);
                        workspacesToDelete.Add(o as Workspace);
                        continue; // The workspace should be deleted and must not be searched for leading workspace
                    }
                }

                // Only one template is chosen: the first workspace, in collection order, that
                // passes the test below.
                if (gipsWorkspace == null)
                {
                    // The German and English drafting workspace names count only together with one
                    // of the listed ACADVER substrings. The resource name, Classic and the other
                    // localized names count for any version. Names marked as migrated are never
                    // chosen.
                    if (!workspaceName.ToLower().Contains("migriert") &&
                        !workspaceName.ToLower().Contains("migrated") &&
                        (workspaceName.Contains(Resources.PartOfWorkspaceNameVorlage) ||
                         ((workspaceName.Contains("Zeichnen und Beschriftung") && vers.Contains("20.0")) ||
                          (workspaceName.Contains("Zeichnen und Beschriftung") && vers.Contains("20.1")) || 
                          (workspaceName.Contains("Zeichnen und Beschriftung") && vers.Contains("21.0")) ||
                          (workspaceName.Contains("Zeichnen und Beschriftung") && vers.Contains("22.0")) ||
                          (workspaceName.Contains("Zeichnen und Beschriftung") && vers.Contains("23.0")) ||
                          (workspaceName.Contains("Zeichnen und Beschriftung") && vers.Contains("23.1")) ||
                          (workspaceName.Contains("Zeichnen und Beschriftung") && vers.Contains("24.0")) ||
                          (workspaceName.Contains("Zeichnen und Beschriftung") && vers.Contains("24.1")) ||
                          (workspaceName.Contains("Zeichnen und Beschriftung") && vers.Contains("24.2")) ||
                          (workspaceName.Contains("Drafting & Annotation") && vers.Contains("20.0")) ||
                          (workspaceName.Contains("Drafting & Annotation") && vers.Contains("20.1")) ||
                          (workspaceName.Contains("Drafting & Annotation") && vers.Contains("21.0")) ||
                          (workspaceName.Contains("Drafting & Annotation") && vers.Contains("22.0")) ||
                          (workspaceName.Contains("Drafting & Annotation") && vers.Contains("23.0")) ||
                          (workspaceName.Contains("Drafting & Annotation") && vers.Contains("23.1")) ||
                          (workspaceName.Contains("Drafting & Annotation") && vers.Contains("24.0")) ||
                          (workspaceName.Contains("Drafting & Annotation") && vers.Contains("24.1")) ||
                          (workspaceName.Contains("Drafting & Annotation") && vers.Contains("24.2")) ||
                          workspaceName.Contains("Classic") || workspaceName.Contains("Dessin et annotation") ||
                          workspaceName.Contains("草图与注释") || workspaceName.Contains("製圖與註解") ||
                          workspaceName.Contains("Rysowanie i opis"))))
                    {
                        gipsWorkspace = o as Workspace;
                    }
                }
                else if (workspaceName == WorkspaceName)
                {
                    // Reached only once a template has been found, so a workspace named exactly
                    // WorkspaceName is recognised only if it comes after the template in the
                    // collection. It is made current first, if it is not already.
                    if ((Application.GetSystemVariable("WSCURRENT") as string) != WorkspaceName)
                    {
                        Autodesk.AutoCAD.ApplicationServices.Application.SetCurrentWorkspace(WorkspaceName);
                    }
                    // With the partial file already attached, the existing workspace is kept and
                    // nothing else changes. Without it, the workspace is queued for deletion and
                    // rebuilt from the template.
                    if (cs2.PartialCuiFiles.Contains(GetGipsPartialCuixFileName()))
                    {
                        // Bereits ein vorhandener Workspace wird verwendet
                        return false;
                    }

                    workspacesToDelete.Add(o as Workspace);
                }
            }

            //Problem. Unter Civil3D gibt es keine entsprechenden Toolbars
            //Also Toolbar aus map.cuix holen
            bool is2021 = vers.Contains("21.0"); //Civil 3d 2021
            // is2021 and isC3d together enable the map.cuix fallback for toolbars the main file
            // lacks. isC3d is true when the main menu path contains "c3d" in any casing.
            bool isC3d = menu1.ToLower().Contains("c3d");

            //Neuer Workspace?
            if (CheckCuixIsSavable(cs2))
            {
                # region NEW

                // Erst am Schluss holen, da die Änderung sonst überschrieben wird
                foreach (object w in workspacesToDelete)
                {
                    // Only reached when the probe save succeeded. If that save failed, the queued
                    // workspaces stay in the file and nothing is rebuilt.
                    cs2.Workspaces.Remove(w as Workspace);
                }

                if (gipsWorkspace != null)
                {
                    // The new workspace is constructed from the template and then renamed; the
                    // template itself remains in the file.
                    Workspace gipsActiveDraw = new Workspace(cs2, gipsWorkspace);
                    gipsActiveDraw.Name = WorkspaceName;
                    gipsActiveDraw.Description = WorkspaceDescription;

                    // Toolbars definieren
                    Dictionary<string, ToolbarOrient> dictToolbars = new Dictionary<string, ToolbarOrient>();
                    // Only the toolbars listed here get an explicit orientation. The others from
                    // arrToolbars keep whatever orientation WorkspaceToolbar gives them.
                    dictToolbars.Add("ID_TbModify", ToolbarOrient.floating);
                    dictToolbars.Add("ID_TbWorkspaces", ToolbarOrient.top);
                    dictToolbars.Add("ID_TbObjectP", ToolbarOrient.top);
                    dictToolbars.Add("ID_TbLayer", ToolbarOrient.top);
                    dictToolbars.Add("ID_TbStandar", ToolbarOrient.top);
                    dictToolbars.Add("ID_TbStyles", ToolbarOrient.top);
                    dictToolbars.Add("ID_TbDrawOrd", ToolbarOrient.floating);
                    dictToolbars.Add("ID_TbDraw", ToolbarOrient.left);

                    // List of Toolbars available in AutoCAD Classic Workspace
                    string[] arrToolbars = new string[] {
                        "ID_TbModify", // "Bearbeiten"
                        "ID_TbViewpoi", // "3D ausblenden"
                        "ID_TbVpCreat", // "Ansichtsfenster in der Ansicht"
                        "ID_TbWorkspaces", // "Arbeitsbereiche"
                        "ID_TbObjectP", // "Eigenschaften übertragen"
                        "ID_TbLayer", // "Eigenschaften"
                        "ID_TbLayouts", // "Layouts"
                        "TB_0012", // "Absenkfilter"
                        "ID_TbOsnap", // "Objektfang"
                        "TB_0004", // "Objektfangflyout"
                        "ID_TbReferen", // "Referenzieren"
                        "ID_TbStandar", // "Standard"
                        "ID_TbStyles", // "Stile"
                        "ID_TbText", // "Text"
                        "ID_TbDraw", // "Zeichnen"
                        "ID_TbDrawOrd", // "Zeichnungsreihenfolge"
                        "TB_0002",
                        "TB_0010"
                    };

                    // cs is loaded only when some partial file path contains "map.cuix". The file
                    // is then opened from the main menu's folder, not from that partial path.
                    CustomizationSection cs = null;
                    foreach (string spc in (StringCollection)cs2.PartialCuiFiles)
                    {
                        if (spc.Contains("map.cuix")) cs = new CustomizationSection(Path.Combine(Path.GetDirectoryName(menu1), "map.cuix"));
                    }
                    foreach (string tbName in arrToolbars)
                    {
                        // Toolbars missing from the main file, and from map.cuix in the fallback
                        // case, are skipped without error.
                        Toolbar aktuelleToolbar = cs2.getToolbar(tbName);
                        if (aktuelleToolbar == null && is2021 && isC3d && cs != null)
                        {
                            aktuelleToolbar = cs.getToolbar(tbName);
                        }
                        if (aktuelleToolbar != null)
                        {
                            WorkspaceToolbar toolbarfreigeben = new WorkspaceToolbar(gipsActiveDraw, aktuelleToolbar);

                            // Rows and both coordinates are reset to 0 for every added toolbar.
                            toolbarfreigeben.Rows = 0;
                            toolbarfreigeben.XCoordinate = 0;
                            toolbarfreigeben.YCoordinate = 0;

                            if (dictToolbars.ContainsKey(tbName))
                            {
                                toolbarfreigeben.ToolbarOrient = dictToolbars[tbName];
                            }

                            gipsActiveDraw.WorkspaceToolbars.Add(toolbarfreigeben);
                        }
                    }

                    //Dockables (Visibility, Size), TPs hinzufügen
                    foreach (object o in gipsActiveDraw.DockableWindows)
                    {
                        WorkspaceDockableWindow tdw = o as WorkspaceDockableWindow;
                        if (tdw != null)
                        {
                            // FindDockableWindow searches the new workspace's own collection by
                            // name, and the layout properties of the entry it returns are copied
                            // onto tdw.
                            WorkspaceDockableWindow aktuellesDockableWindow = gipsActiveDraw.DockableWindows.FindDockableWindow(tdw.Name);

                            if (aktuellesDockableWindow != null)
                            {
                                tdw.AllowDock = aktuellesDockableWindow.AllowDock;
                                tdw.AutoHide = aktuellesDockableWindow.AutoHide;
                                tdw.Display = aktuellesDockableWindow.Display;
                                tdw.DockColumn = aktuellesDockableWindow.DockColumn;
                                tdw.DockFloat = aktuellesDockableWindow.DockFloat;
                                tdw.DockHeight = aktuellesDockableWindow.DockHeight;
                                tdw.DockRow = aktuellesDockableWindow.DockRow;
                                tdw.DockWidth = aktuellesDockableWindow.DockWidth;
                                tdw.Height = aktuellesDockableWindow.Height;
                                tdw.Orientation = aktuellesDockableWindow.Orientation;
                                tdw.TransparencyAmount = aktuellesDockableWindow.TransparencyAmount;
                                tdw.UseTransparency = aktuellesDockableWindow.UseTransparency;
                                tdw.Width = aktuellesDockableWindow.Width;
                                tdw.XCoordinate = aktuellesDockableWindow.XCoordinate;
                                tdw.YCoordinate = aktuellesDockableWindow.YCoordinate;
                            }

                            // Undocked Tool Pallette should not be displayed (8.2 and later)
                            string[] arrtoolpaletteUndocked = new string[] { "Tool Palette", "Ribbon", "Werkzeugpalette" }; // Include English and German Names
                            // The three name lists share no entry, so at most one of the Display
                            // settings below applies to a given window. Names are matched exactly
                            // against the listed English and German names.
                            string[] arrCommandLineUndocked = new string[] { "Command Line", "Befehlszeile" }; // Include English and German Names
                            string[] arrPropertiesUndocked = new string[] { "Properties", "Eigenschaften" }; // Include English and German Names
                            if (arrtoolpaletteUndocked.ToList().Contains(tdw.Name))
                            {
                                tdw.Display = YesNoIgnoreToggle.no;
                            }

                            // Undocked Befehlszeile Should Displayed
                            if (arrCommandLineUndocked.ToList().Contains(tdw.Name))
                            {
                                tdw.Display = YesNoIgnoreToggle.yes;
                            }
                            if (arrPropertiesUndocked.ToList().Contains(tdw.Name))
                            {
                                tdw.Display = YesNoIgnoreToggle.ignore;
                            }
                        }
                    }

                    // Setting Further Properties of GIPS Workspace
                    gipsActiveDraw.ScreenMenus = gipsWorkspace.ScreenMenus;
                    // Screen menus, layout tabs, scroll bars, status bar, StartOn and the quick
                    // access toolbar are taken from the template. The menu bar is forced on
                    // regardless of the template.
                    gipsActiveDraw.LayoutModelTabs = gipsWorkspace.LayoutModelTabs;
                    gipsActiveDraw.ScrollBars = gipsWorkspace.ScrollBars;
                    gipsActiveDraw.StatusBar = gipsWorkspace.StatusBar;
                    gipsActiveDraw.StartOn = gipsWorkspace.StartOn;
                    gipsActiveDraw.WorkspaceQuickAccessToolbar = gipsWorkspace.WorkspaceQuickAccessToolbar;
                    gipsActiveDraw.MenuBar = MenuBarToggle.on;

                    gipsActiveDraw.SetIsModified();

                    cs2.Workspaces.Add(gipsActiveDraw);

                    #endregion //NEW

                    //Jetzt das Zusatzmenü hinzufügen
                    string PfadHomeCUIX;
                    // Keeps the folder part of the main file name by cutting at the last
                    // occurrence of its base name, then appends WorkspaceName.cuix. Example: for a
                    // main file ending in acad.cuix with base name acad, everything before acad is
                    // kept. The partial file is therefore expected beside the main file.
                    PfadHomeCUIX = cs2.CUIFileName.Substring(0, cs2.CUIFileName.LastIndexOf(cs2.CUIFileBaseName)) + WorkspaceName + ".cuix";

                    // If the partial file is missing, the method returns before the final save, so
                    // the workspace built in memory is not written.
                    if (!File.Exists(PfadHomeCUIX))
                    {
                        return false;
                    }
                    cs2.AddPartialMenu(PfadHomeCUIX);

                    // After the partial file is attached, every other workspace loses the pop
                    // menus and toolbars whose menu group contains WorkspaceName. The loops run
                    // backwards because RemoveAt shifts later indexes.
                    foreach (object o in cs2.Workspaces)
                    {
                        Workspace ws = o as Workspace;
                        if (ws != null)
                        {
                            for (int i = ws.WorkspacePopMenus.Count - 1; i >= 0; i--)
                            {
                                if (ws.Name != WorkspaceName && ws.WorkspacePopMenus[i].MenuGroup.Contains(WorkspaceName))
                                {
                                    ws.WorkspacePopMenus.RemoveAt(i);
                                }
                            }
                            for (int i = ws.WorkspaceToolbars.Count - 1; i >= 0; i--)
                            {
                                if (ws.Name != WorkspaceName && ws.WorkspaceToolbars[i].MenuGroup.Contains(WorkspaceName))
                                {
                                    ws.WorkspaceToolbars.RemoveAt(i);
                                }
                            }
                        }
                    }

                    foreach (object o in gipsWorkspace.WorkspacePopMenus)
                    {
                        WorkspacePopMenu wsp = o as WorkspacePopMenu;
                        if (wsp != null)
                        {
                            PopMenu currentPopMenu = cs2.getPopMenu((o as WorkspacePopMenu).PopMenuID);

                            if (currentPopMenu != null && currentPopMenu.ElementID == "ID_MnWindow")
                            {
                                // The template's Window menu entry is inserted before the last pop
                                // menu of the new workspace. Example: with 5 entries it goes to
                                // index 4; with 0 or 1 entries it goes to index 0.
                                gipsActiveDraw.WorkspacePopMenus.Insert(gipsActiveDraw.WorkspacePopMenus.Count - 1 > 0 ? gipsActiveDraw.WorkspacePopMenus.Count - 1 : 0, wsp);
                            }
                        }
                    }
                }

                cs2.Workspaces.EndUpdate();

                // cs2 is saved before gips.cuix is edited, because
                // RemoveGips7ExtendedFeatureSetFunctionsInGipsLight opens and saves that file
                // through its own CustomizationSection.
                SaveCustomizationSection(cs2);

                if (!isGipsAdvanced)
                {
                    RemoveGips7ExtendedFeatureSetFunctionsInGipsLight();
                }

                // The UI culture is restored before the closing message is read from the
                // resources, so that text appears in the original UI culture.
                Thread.CurrentThread.CurrentUICulture = tmpCulture;
                MessageBox.Show(Resources.QuitAfterWorkspaceGeneration, "GIPS");
            }
            // This also restores the culture on the path where the probe save failed and nothing
            // was built.
            Thread.CurrentThread.CurrentUICulture = tmpCulture;
            return true;
        }

        /// <summary>
        /// Opens the main customization file fresh from MENUNAME on every call.
        /// </summary>
        private CustomizationSection GetMainCustomizationSection()
        {
            var menu1 = Application.GetSystemVariable("MENUNAME").ToString();
            return new CustomizationSection(menu1 + ".cuix");
        }

        /// <summary>
        /// Builds the GIPS partial file path from the MENUNAME folder, cut at the last backslash,
        /// followed by WorkspaceName.cuix.
        /// </summary>
        private string GetGipsPartialCuixFileName()
        {
            var mainCuixFileName = Application.GetSystemVariable("MENUNAME").ToString();
            return mainCuixFileName.Substring(0, mainCuixFileName.LastIndexOf("\\")) + "\\" + WorkspaceName + ".cuix";
        }

        /// <summary>
        /// Returns false instead of throwing on any save failure. A FileSaveException is logged and
        /// shown to the user; any other exception is only logged together with the file name.
        /// </summary>
        private bool SaveCustomizationSection(CustomizationSection cs)
        {
            try
            {
                cs.Save();
            }
            catch (Autodesk.AutoCAD.Customization.FileSaveException ex)
            {
                Log.Message(Resources.MeldungFehlerAnpassungsdateiSpeichern);
                Log.Message(ex);
                MessageBox.Show(Resources.MeldungFehlerAnpassungsdateiSpeichern + " " + ex.Message);
                return false;
            }
            catch (Exception ex)
            {
                Log.Message(Resources.MeldungFehlerAnpassungsdateiSpeichern + " " + cs.CUIFileName);
                Log.Message(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Performs a real save of cs as a writability test. On failure it shows the FrmCuixMeldung
        /// dialog modally and returns false, which makes MenuLoad skip building the workspace.
        /// </summary>
        private bool CheckCuixIsSavable(CustomizationSection cs)
        {

            bool ret = true;
            if (!SaveCustomizationSection(cs))
            {
                ret = false;
                var locked = new FrmCuixMeldung();
                locked.ShowDialog();
            }
            return ret;
        }

        /// <summary>
        /// Removes the extended feature set from gips.cuix in the main menu folder, using the same
        /// feature list as GipsLightCuiBRX but through the customization API with DisplayName
        /// matching. Entries without the separator name whole top-level menus. Separator-joined
        /// paths name an item or submenu one level down, or an item or submenu inside such a
        /// submenu two levels down.
        /// </summary>
        private void RemoveGips7ExtendedFeatureSetFunctionsInGipsLight()
        {
            var fullPathMenuFile = Application.GetSystemVariable("MENUNAME").ToString();
            // The file name gips.cuix is fixed here, independent of WorkspaceName.
            fullPathMenuFile = fullPathMenuFile.Substring(0, fullPathMenuFile.LastIndexOf("\\") + 1) + "gips.cuix";
            CustomizationSection cs = new CustomizationSection(fullPathMenuFile);

            cs.Workspaces.BeginUpdate();

            var gipsExtendedFeatures = Gips7ExtendedFeatureSet.GetExtendedFeatureSet();
            var menusFirstLevel = gipsExtendedFeatures.Where(str => !str.Contains(Gips7ExtendedFeatureSet.LevelSeperator));
            var menusDeeperLevels = gipsExtendedFeatures.Except(menusFirstLevel);

            List<PopMenuItemBase> itemsToDelete = new List<PopMenuItemBase>();
            List<PopMenu> topLevelMenusToDelete = new List<PopMenu>();
            foreach (PopMenu menu in cs.MenuGroup.PopMenus)
            {
                itemsToDelete.Clear();
                // A top-level match is collected without examining its items. Collected menus are
                // removed after the loop, so PopMenus is not modified while it is being
                // enumerated.
                if (menusFirstLevel.Contains(menu.DisplayName))
                {
                    topLevelMenusToDelete.Add(menu);
                    continue;
                }
                foreach (var item in menu.PopMenuItems)
                {
                    // itemName starts as the menu's display name plus the separator, then gets the
                    // item's or submenu's display name appended. This gives a path in the same
                    // form as the feature list entries.
                    string itemName = menu.DisplayName + Gips7ExtendedFeatureSet.LevelSeperator;
                    if (item is PopMenuItemBase)
                    {
                        if (item is PopMenuRef)
                        {
                            PopMenu subMenu = cs.getPopMenu((item as PopMenuRef).MenuReference);
                            itemName += subMenu.DisplayName;

                            // Items inside a submenu are checked only when the submenu as a whole
                            // is not listed. A listed submenu has its reference removed below
                            // instead.
                            if (!menusDeeperLevels.Contains(itemName))
                            {
                                var itemsInSubMenuToDelete = new List<PopMenuItemBase>();
                                foreach (var subMenuItem in subMenu.PopMenuItems)
                                {
                                    string subItemName = itemName + Gips7ExtendedFeatureSet.LevelSeperator;
                                    if (subMenuItem is PopMenuRef)
                                    {
                                        subItemName += (cs.getPopMenu((subMenuItem as PopMenuRef).MenuReference)).DisplayName;
                                    }
                                    else if (subMenuItem is PopMenuItem)
                                    {
                                        subItemName += (subMenuItem as PopMenuItem).DisplayName;
                                    }

                                    // Paths here have three parts, top menu, submenu and item,
                                    // joined by the separator.
                                    if (menusDeeperLevels.Contains(subItemName))
                                    {
                                        itemsInSubMenuToDelete.Add(subMenuItem as PopMenuItemBase);
                                    }
                                }
                                foreach (var itemToDelete in itemsInSubMenuToDelete)
                                {
                                    subMenu.PopMenuItems.Remove((itemToDelete as PopMenuItemBase));
                                }
                            }
                        }
                        else if (item is PopMenuItem)
                        {
                            itemName += (item as PopMenuItem).DisplayName;
                        }

                        // A listed item or submenu reference is collected and removed only after
                        // the item loop, since PopMenuItems is being enumerated.
                        if (menusDeeperLevels.Contains(itemName))
                        {
                            itemsToDelete.Add(item as PopMenuItemBase);
                        }
                    }
                }
                foreach (var itemToDelete in itemsToDelete)
                {
                    menu.PopMenuItems.Remove(itemToDelete);
                }
            }
            foreach (var menu in topLevelMenusToDelete)
            {
                cs.MenuGroup.PopMenus.Remove(menu);
            }
            // EndUpdate closes the BeginUpdate above before the save.
            cs.Workspaces.EndUpdate();
            SaveCustomizationSection(cs);
        }

        /// <summary>
        /// Delete complete workspace and related resource-files in the appdata/roaming profile..
        /// </summary>
        /// <param name="messagebox"></param>
        /// <param name="language"></param>
        public void DeleteWorkspace(bool messagebox, string language, bool noCancelAllowed = false)
        {
            // tmpCultureInfo is the UI culture to restore, and error messages are shown after
            // switching back to it. The deletion itself runs under the culture derived from the
            // regional LCID.
            var tmpCultureInfo = System.Globalization.CultureInfo.CurrentUICulture;
            var targetCultureInfo = new System.Globalization.CultureInfo(Thread.CurrentThread.CurrentCulture.LCID);

            if (messagebox)
            {
                // With noCancelAllowed set, only an OK button is offered. Any result other than OK
                // aborts without changes.
                if (MessageBox.Show(Resources.gips_deleteworkspace_Meldung, "GIPS", noCancelAllowed ? MessageBoxButtons.OK : MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
            }
            Log.Message(string.Empty);
            try
            {
                Thread.CurrentThread.CurrentUICulture = targetCultureInfo;
                var partialMenuFile = GetGipsPartialCuixFileName();
                var cs = GetMainCustomizationSection();
                // The current workspace is switched away before deletion: to the first workspace,
                // or to the second if the first is the GIPS one. Workspaces[1] requires at least
                // two workspaces in that case.
                var newWorkspace = cs.Workspaces[0].Name;

                if (newWorkspace == WorkspaceName)
                {
                    newWorkspace = cs.Workspaces[1].Name;
                }
                Autodesk.AutoCAD.ApplicationServices.Application.SetCurrentWorkspace(newWorkspace);

                // Removes the workspace and detaches the partial menu registered under the group
                // name WorkspaceName. It then saves, before the menus are reloaded and the files
                // deleted.
                cs.deleteWorkspace(WorkspaceName);
                cs.RemovePartialMenu(WorkspaceName, partialMenuFile);
                SaveCustomizationSection(cs);
                try
                {
                    // A reload failure is shown to the user but does not stop the file deletion.
                    Autodesk.AutoCAD.ApplicationServices.Application.ReloadAllMenus();
                }
                catch (System.Exception ex2)
                {
                    MessageBox.Show(ex2.Message);
                }

                // The .mnr file sits beside the partial file and shares its name, with only the
                // extension replaced.
                var partialMenuFileMnr = partialMenuFile.Replace(".cuix", ".mnr");

                try
                {
                    // File.Delete does not throw for a file that does not exist, so a missing
                    // .cuix or .mnr is not reported as an error here.
                    System.IO.File.Delete(partialMenuFile);
                    System.IO.File.Delete(partialMenuFileMnr);
                }
                catch (Exception exDeleteWorkspaceAndFiles)
                {
                    System.Globalization.CultureInfo.CurrentUICulture = tmpCultureInfo;
                    var errorMsg = $"{Resources.FehlerBeimLoeschenDerAnpassungsdatei} {partialMenuFile} {Resources.oder} {partialMenuFileMnr}";
                    MessageBox.Show(errorMsg, "GIPS");
                    Log.Message(errorMsg);
                    Log.Message(exDeleteWorkspaceAndFiles);
                }
                System.Globalization.CultureInfo.CurrentUICulture = targetCultureInfo;
                // After cleanup, AutoCAD is told to quit through the active document's command
                // queue; the trailing space submits the command.
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_quit ", false, false, true);
            }
            catch (Exception ex)
            {
                // Any earlier failure, including in the workspace switch or the save, lands here,
                // and the quit command is not sent.
                System.Globalization.CultureInfo.CurrentUICulture = tmpCultureInfo;
                string msg = Resources.FehlerBeimLoeschenDesWorkspaces;
                MessageBox.Show(msg, "GIPS");
                Log.Message(msg);
                Log.Message(ex);
            }
            System.Globalization.CultureInfo.CurrentUICulture = tmpCultureInfo;
            return;
        }

        /// <summary>
        /// Shows the licence-change notice and then runs DeleteWorkspace with its confirmation
        /// dialog. Because noCancelAllowed defaults to false, the user may still cancel.
        /// </summary>
        public void CuiLicenceChanged(bool isGipsAdvanced)
        {
            MessageBox.Show(Resources.LizenzumfangGeaendert);
            this.DeleteWorkspace(true, null);
        }

        /// <summary>
        /// Treats the GIPS file as the advanced variant when gips.cuix in the main menu folder has
        /// a top-level menu whose display name exactly equals one of these two names, German or
        /// English.
        /// </summary>
        public bool IsGipsAdvancedWorkspace()
        {
            var fullPathMenuFile = Application.GetSystemVariable("MENUNAME").ToString();
            fullPathMenuFile = fullPathMenuFile.Substring(0, fullPathMenuFile.LastIndexOf("\\") + 1) + "gips.cuix";
            CustomizationSection cs = new CustomizationSection(fullPathMenuFile);

            return cs.MenuGroup.PopMenus.Cast<PopMenu>().Any(menu => (menu.DisplayName.Equals("Flächenobjekte")||menu.DisplayName.Equals("Area objects")));
        }
    }
}
