/*
 * Sets up a GIPS workspace in BricsCAD by loading a partial menu file named after the workspace
 * and editing the main CUI XML file. The constructor builds the file paths from ROAMABLEROOTPREFIX
 * and picks the main CUI by ACADVER. MenuLoad runs Customize, which backs up the main CUI and
 * loads the partial menu through queued command strings. If that workspace is not current,
 * Customize rewrites the main CUI so that it holds a copy of a template workspace and then reloads
 * it. MenuLoad also subscribes to system variable events, so later WSCURRENT switches queue a GIPS
 * command, and DeleteWorkspace strips the workspace from the main CUI, deletes its files and
 * queues a quit.
 */
using Bricscad.ApplicationServices;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Evdania.IO.Logger;
using Application = Bricscad.ApplicationServices.Application;

namespace Evdania.Gips.Acad
{
    public class GipsWorkspaceBRX : IGipsWorkspaceBRX
    {
        /// <summary>
        /// Cleared by DeleteWorkspace so the WSCURRENT handler stops queuing commands; nothing in
        /// this class sets it back to true.
        /// </summary>
        private bool active = true;

        /// <summary>
        /// Main CUI path: default.cui for the V17, V20, V21 and V22 checks, otherwise a V18- or
        /// V19-specific file name.
        /// </summary>
        private string Defaultcui;

        private string GipsPartialCui;

        /// <summary>
        /// Backup of the main CUI, refreshed by SaveCuiFile at the start of every Customize and
        /// loaded as the menu while the main CUI is rewritten or stripped.
        /// </summary>
        private string SaveCui;

        /// <summary>
        /// Static, so every constructor call overwrites the value for all instances and for the
        /// static XML helpers ChangeCui and ReadPopIdsFromFile.
        /// </summary>
        private static string WorkspaceName;
        private static string WorkspaceDescription;

        private GuiIntegration _guiIntegration;
        /// <summary>
        /// Template workspace names that ChangeCui tries, in its fallback order, when it builds the
        /// GIPS workspace.
        /// </summary>
        private const string WorkspaceTemplateV21 = "Konstruieren";
        private const string WorkspaceTemplateEngl = "2D Drafting";
        private const string WorkspaceTemplateV21Engl = "Drafting";

        /// <summary>
        /// First template ChangeCui looks for; being static, once a V21 or V22 instance replaces
        /// it, the change also holds for instances created later.
        /// </summary>
        private static string WorkspaceTemplate = "2D Konstruieren";

        // Pop-ups im Original ('mnGips' und 'mnMap' fehlen absichtlich)
        private static string[] Menues = new string[] { "PMU_0001", "PMU_0003", "PMU_0007", "PMU_0013", "PM_0157", "PM_0158", "PM_0159", "PMU_0009", "PMU_190_B7CC8", "PMU_0011", "PMU_0018" };

        /// <summary>
        /// The Support paths are built by plain concatenation, so ROAMABLEROOTPREFIX must end with
        /// a backslash; for a prefix P and the name GIPS, GipsPartialCui becomes P +
        /// Support\GIPS.cuix.
        /// </summary>
        public GipsWorkspaceBRX(GuiIntegration guiIntegration, string name, string description)
        {
            _guiIntegration = guiIntegration;
            WorkspaceName = name;
            WorkspaceDescription = description;

            // V21 and V22 use WorkspaceTemplateV21 instead of the default template name.
            if (IsBRXV21 || IsBRXV22)
            {
                WorkspaceTemplate = WorkspaceTemplateV21;
            }

            var roamingPath = Application.GetSystemVariable("ROAMABLEROOTPREFIX") as string;
            var gipsMenu = WorkspaceName + ".cuix";
            GipsPartialCui = roamingPath + "Support\\" + gipsMenu;
            // Version choice: if IsBRXV18 is the only check that holds, the result is
            // default_GIPS_V18.cui; if none of the checks holds, it is default_GIPS_V19.cui.
            Defaultcui = IsBRXV17 || IsBRXV20 || IsBRXV21 || IsBRXV22 ? roamingPath + "Support\\default.cui" : IsBRXV18 ? roamingPath + "Support\\default_GIPS_V18.cui" : roamingPath + "Support\\default_GIPS_V19.cui";
            SaveCui = roamingPath + "Support\\default.sav.cui";
        }

        /// <summary>
        /// Each IsBRXV* property reads ACADVER again on every call and tests its prefix; more than
        /// one can hold at once, as "20" matches any version string starting with those two digits.
        /// </summary>
        public static bool IsBRXV17 => Application.GetSystemVariable("ACADVER").ToString().StartsWith("20");

        public static bool IsBRXV18 => Application.GetSystemVariable("ACADVER").ToString().StartsWith("21.0");

        public static bool IsBRXV20 => Application.GetSystemVariable("ACADVER").ToString().StartsWith("22.0");

        public static bool IsBRXV21 => Application.GetSystemVariable("ACADVER").ToString().StartsWith("22.1");

        public static bool IsBRXV22 => Application.GetSystemVariable("ACADVER").ToString().StartsWith("22.2");

        #region IGipsWorkspace Members

        /// <summary>
        /// Acts only when IsBRXV17 holds; on every other version the call does nothing.
        /// </summary>
        public void Workspace_SetGips()
        {
            if (IsBRXV17) SetGipsWSItems();
        }

        public void Workspace_RemoveGips()
        {
            if (IsBRXV17) RemoveGipsWSItems();
        }

        #endregion

        #region IGipsWorkspaceBRX Members

        /// <summary>
        /// Returns the Customize result: true means the partial menu was just loaded and the user
        /// was told to quit. Each call adds another pair of event subscriptions on the listed
        /// versions.
        /// </summary>
        public bool MenuLoad(bool isGipsAdvanced, string language)
        {
            var res = Customize(isGipsAdvanced, language);

            if (IsBRXV17 || IsBRXV20 || IsBRXV21 || IsBRXV22)
            {
                Application.SystemVariableChanged += Application_SystemVariableChanged;
                Application.SystemVariableChanging += Application_SystemVariableChanging;
            }
            return res;
        }

        /// <summary>
        /// Deletes any old backup first. If the main CUI is missing, no backup exists afterwards,
        /// so a later SetMenuFile(SaveCui) would point at a file that is absent.
        /// </summary>
        private void SaveCuiFile()
        {
            var fiGipsPartialCui = new FileInfo(SaveCui);
            if (fiGipsPartialCui.Exists)
            {
                File.Delete(SaveCui);
            }

            var fiOrgCui = new FileInfo(Defaultcui);
            if (fiOrgCui.Exists)
            {
                File.Copy(Defaultcui, SaveCui, true);
            }
        }

        /// <summary>
        /// The order matters: back up first, make sure both CUI files exist, then either load the
        /// partial menu for the first time or rewrite the main CUI.
        /// </summary>
        private bool Customize(bool isGipsAdvanced, string language)
        {
            SaveCuiFile();

            var fiGipsPartialCui = new FileInfo(GipsPartialCui);
            var fiOrgCui = new FileInfo(Defaultcui);
            // If either file is missing, both are copied again through GuiIntegration before any
            // menu command uses them.
            if (!fiGipsPartialCui.Exists || !fiOrgCui.Exists)
            {
                _guiIntegration.CopyFiles(false, _guiIntegration.Language);
            }

            // True when no menu group named WorkspaceName was found, so the partial menu is loaded
            // now. The CUI edit below is skipped for this run, and the user is asked to quit.
            if (AddPartialMenuFile(GipsPartialCui, Defaultcui))  // Workspace not yet exists and not already sure that quit is necessary
            {
                if (!isGipsAdvanced) CuiLicenceChanged(false);

                MessageBox.Show(Properties.Resources.QuitAfterWorkspaceGeneration, "GIPS");

                return true;
            }

            // SetMenuFile only queues commands through SendStringToExecute, which runs them after
            // this code returns. As a result, ChangeCui edits the XML before the queued switch to
            // the backup and the forced reload of the main CUI take effect.
            if (!CheckWorkspace(WorkspaceName))
            {
                SetMenuFile(SaveCui, false);
                ChangeCui(Defaultcui, GipsPartialCui);

                if (!isGipsAdvanced)
                    GipsLightCuiBRX.ChangeGipsCui2GipsLight(GipsPartialCui.Replace(".cuix", ".cui"));

                SetMenuFile(Defaultcui, true);
            }
            return false;
        }

        /// <summary>
        /// Exact, case-sensitive comparison; a null WSCURRENT never matches a non-null name.
        /// </summary>
        private bool CheckWorkspace(string workspaceName)
        {
            return Application.GetSystemVariable("WSCURRENT") as string == workspaceName;
        }

        /// <summary>
        /// Returns true without writing if the workspace is already current, and false if setting
        /// WSCURRENT throws.
        /// </summary>
        private bool SetWorkspace(string workspaceName)
        {
            var isOk = true;
            if (Application.GetSystemVariable("WSCURRENT") as string == workspaceName)
            {
                return true;
            }
            try
            {
                Application.SetSystemVariable("WSCURRENT", workspaceName);
            }
            catch (System.Exception)
            {
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// Written on every SystemVariableChanging event, whichever variable is changing, so it
        /// holds the WSCURRENT value from just before the change.
        /// </summary>
        private string oldWks;

        private void Application_SystemVariableChanging(object sender, Bricscad.ApplicationServices.SystemVariableChangingEventArgs e)
        {
            oldWks = Application.GetSystemVariable("WSCURRENT") as string;
        }

        /// <summary>
        /// Reacts only while active is true, only to a real change of WSCURRENT, and only when the
        /// value differs from oldWks. It queues the set command when the GIPS workspace becomes
        /// current and the remove command for any other workspace.
        /// </summary>
        private void Application_SystemVariableChanged(object sender, Bricscad.ApplicationServices.SystemVariableChangedEventArgs e)
        {
            if (!active) return;

            if (e.Name != "WSCURRENT") return;
            if (!e.Changed) return;

            var curWs = Application.GetSystemVariable("WSCURRENT") as string;
            if (curWs == oldWks) return;

            if (curWs == WorkspaceName)
            {
                // The trailing space submits the command string on the command line.
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("gips_workspacesetgips ", true, true, false);
                return;
            }

            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("gips_workspaceremovegips ", true, true, false);
        }

        /// <summary>
        /// Removes the GIPS menu-bar items unless the given name is the GIPS workspace itself.
        /// </summary>
        public void RemoveGipsWSItems1(string xxx)
        {
            if (xxx != WorkspaceName)
            {
                RemoveGipsWSItems();
            }
        }

        /// <summary>
        /// Finds the menu group named WorkspaceName, then removes every menu-bar pop-up whose
        /// TagString matches one of that group's menus. Any exception ends the method silently and
        /// keeps the removals made so far.
        /// </summary>
        private void RemoveGipsWSItems()
        {
            var brxApp = Application.AcadApplication as BricscadApp.AcadApplication;

            try
            {
                var mnuGps = brxApp.MenuGroups.GetEnumerator();
                mnuGps.Reset();

                BricscadApp.AcadMenuGroup gipsMenuGroup = null;
                while (mnuGps.MoveNext())
                {
                    var mnuGp = (BricscadApp.AcadMenuGroup)mnuGps.Current;
                    if (mnuGp.Name == WorkspaceName) gipsMenuGroup = mnuGp;
                    DebugDisplayMenuGroup(mnuGp);
                }

                // Walks backward because removing an item shifts the indices of the items after
                // it.
                for (int i = brxApp.MenuBar.Count - 1; i >= 0; --i)
                {
                    if (!IsMenuGroupItem(brxApp.MenuBar.Item(i), gipsMenuGroup)) continue;

                    brxApp.MenuBar.Item(i).RemoveFromMenuBar();
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Clears the GIPS pop-ups from the menu bar and inserts them again at the front. If the
        /// group is not loaded, it leaves the menu bar untouched.
        /// </summary>
        private void SetGipsWSItems()
        {
            var brxApp = Application.AcadApplication as BricscadApp.AcadApplication;

            try
            {
                var mnuGps = brxApp.MenuGroups.GetEnumerator();
                mnuGps.Reset();

                BricscadApp.AcadMenuGroup gipsMenuGroup = null;
                while (mnuGps.MoveNext())
                {
                    var mnuGp = (BricscadApp.AcadMenuGroup)mnuGps.Current;
                    if (mnuGp.Name == WorkspaceName) gipsMenuGroup = mnuGp;
                    DebugDisplayMenuGroup(mnuGp);
                }
                DebugDisplayMenu(brxApp);

                if (null == gipsMenuGroup)
                {
                    return;
                }

                for (int i = brxApp.MenuBar.Count - 1; i >= 0; --i)
                {
                    if (!IsMenuGroupItem(brxApp.MenuBar.Item(i), gipsMenuGroup)) continue;

                    brxApp.MenuBar.Item(i).RemoveFromMenuBar();
                }

                // Reversed insertion order will result in Gips-Menus being placed at the beginning of the menu 'MenuBar'
                for (int i = gipsMenuGroup.Menus.Count - 1; i >= 0; --i)
                {
                    var pmu = gipsMenuGroup.Menus.Item(i);
                    // Shortcut (context) menus never go on the menu bar.
                    if (!pmu.ShortcutMenu)
                        pmu.InsertInMenuBar(0);
                }
                DebugDisplayMenu(brxApp);
            }
            catch (System.Exception)
            {
            }
        }

        private static void DebugDisplayMenu(BricscadApp.AcadApplication acadApp)
        {
            var mnus = acadApp.MenuBar.GetEnumerator();
            mnus.Reset();
            while (mnus.MoveNext())
            {
                var mnu = (BricscadApp.AcadPopupMenu)mnus.Current;
            }
        }

        private static void DebugDisplayMenuGroup(BricscadApp.AcadMenuGroup mnuGroup)
        {
            for (var i = 0; i < mnuGroup.Menus.Count; ++i)
            {
                var mnu = mnuGroup.Menus.Item(i);
            }
        }

        /// <summary>
        /// Matches by TagString only; the menu bar item counts as a group item if any menu in the
        /// group has the same tag.
        /// </summary>
        private static bool IsMenuGroupItem(BricscadApp.AcadPopupMenu item, BricscadApp.AcadMenuGroup menuGroup)
        {
            for (var i = 0; i < menuGroup.Menus.Count; ++i)
            {
                if (menuGroup.Menus.Item(i).TagString == item.TagString) return true;
            }
            return false;
        }

        /// <summary>
        /// On V17, V20, V21 and V22, strips the workspace from the main CUI and reloads it. On
        /// other versions, loads the backup, starts the profile manager and deletes the main CUI.
        /// Both paths then delete the workspace's own files and queue a quit.
        /// </summary>
        public void DeleteWorkspace(bool messagebox, string language, bool noCancelAllowed = false)
        {
            var roamingPath = Application.GetSystemVariable("ROAMABLEROOTPREFIX") as string;
            roamingPath = roamingPath + "Support\\";

            if (IsBRXV17 || IsBRXV20 || IsBRXV21 || IsBRXV22)
            {
                //Benutzer fragen, ob er den GIPS-Workspace wirklich entfernen möchte.

                if (messagebox)
                {
                    // With noCancelAllowed only an OK button is shown, so the user cannot back
                    // out; otherwise Cancel returns before anything changes.
                    if (MessageBox.Show(Properties.Resources.gips_deleteworkspace_Meldung, "GIPS", noCancelAllowed ? MessageBoxButtons.OK : MessageBoxButtons.OKCancel) != DialogResult.OK)
                        return;
                }

                // Cleared before the menu switches so that the WSCURRENT changes they cause do not
                // queue GIPS commands.
                active = false;

                Application.SetSystemVariable("FILEDIA", 0);

                var fi = new FileInfo(Application.GetSystemVariable("MENUNAME").ToString());
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("FILEDIA 0 ", true, true, true); //filedia aus, wenn Workspace nicht geladen werden kann.
                // The backup is made the active menu, the main CUI is stripped on disk right away,
                // and then the forced reload of the main CUI is queued.
                SetMenuFile(SaveCui, false);
                ChangeCui_Delete(Defaultcui);
                SetMenuFile(Defaultcui, true);

                Application.SetSystemVariable("FILEDIA", 1);
            }
            else
            {
                // The profile manager is started from the host's startup folder with UserDataCache
                // as its working directory. A failure to start it is only logged, and the deletion
                // goes on.
                SetMenuFile(SaveCui, false);

                MessageBox.Show(Properties.Resources.DeleteWorkspaceBRX_Message, "GIPS");

                try
                {
                    var processStartInfo = new System.Diagnostics.ProcessStartInfo();
                    processStartInfo.FileName = System.Windows.Forms.Application.StartupPath + "\\profilemanager_app.exe";
                    processStartInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath + "\\UserDataCache";
                    System.Diagnostics.Process.Start(processStartInfo);
                }
                catch (System.Exception raseException)
                {
                    Logger.Log.Message("Error starting profilemanager");
                    Logger.Log.Message(raseException);
                }

                if (new FileInfo(Defaultcui).Exists)
                    File.Delete(Defaultcui);
            }
            // File.Delete does not throw for a missing file, so these deletions also work when
            // some of the three files were never created.
            File.Delete(roamingPath + WorkspaceName + ".cui");
            File.Delete(roamingPath + WorkspaceName + ".cuix");
            File.Delete(roamingPath + WorkspaceName + ".resz");

            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_quit ", false, false, true); //workaround - default.cui wird in Bricscad 19 x86 nicht gelöscht,	solange noch ein Dokument offen ist.
        }

        /// <summary>
        /// Removes the WorkspaceConfig and Workspace entries named WorkspaceName and saves the
        /// file. With onlyIfNotOk it leaves the file untouched when both entries are present. The
        /// name goes straight into the XPath literal, so it must not contain a single quote.
        /// </summary>
        private void RemoveGipsWorkspaceFromDefaultCui(string fullPathMenuFile, bool onlyIfNotOk)
        {
            var doc = new XmlDocument();
            doc.Load(fullPathMenuFile);
            var nodeGips = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/WorkspaceConfigRoot/WorkspaceConfig[Name='" + WorkspaceName +
                                            "']");

            var node = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/Workspace[Name='" + WorkspaceName +
                                            "']");

            if (onlyIfNotOk && nodeGips != null && node != null) return; //nicht zurücksetzen, wenn in default.cui vorhanden.

            if (nodeGips != null)
            {
                var node4Delete = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/WorkspaceConfigRoot");
                node4Delete?.RemoveChild(nodeGips);
            }
            if (node != null)
            {
                var node4Delete = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot");
                node4Delete?.RemoveChild(node);
            }
            doc.Save(fullPathMenuFile);
        }

        /// <summary>
        /// Returns true when no menu group named WorkspaceName is loaded, and also when the search
        /// throws. The group search runs at once, before the queued _menu command, so it sees the
        /// menu groups loaded at call time.
        /// </summary>
        private bool AddPartialMenuFile(string partialMenuFile, string fullPathMenuFile)
        {
            var isNotCreated = true;
            var currentMenu = new FileInfo(Application.GetSystemVariable("MENUNAME").ToString());
            var fiFullPathMenuFile = new FileInfo(fullPathMenuFile);
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("FILEDIA 0 ", true, true, true); //filedia aus, wenn Workspace nicht geladen werden kann.
            if (currentMenu.FullName != fiFullPathMenuFile.FullName)
            {
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_menu \"" + fullPathMenuFile + "\" ", true, true, true);
            }
            var brxApp = Application.AcadApplication as BricscadApp.AcadApplication;

            try
            {
                var menuGroups = brxApp.MenuGroups.GetEnumerator();
                menuGroups.Reset();
                BricscadApp.AcadMenuGroup gipsMenuGroup = null;
                // Stops at the first group whose name matches.
                while (menuGroups.MoveNext() && null == gipsMenuGroup)
                {
                    var menuGroup = (BricscadApp.AcadMenuGroup)menuGroups.Current;
                    if (menuGroup.Name == WorkspaceName) gipsMenuGroup = menuGroup;
                }
                isNotCreated = null == gipsMenuGroup;
            }
            catch (System.Exception)
            {
            }

            if (isNotCreated)
            {
                File.Delete(fiFullPathMenuFile.DirectoryName + WorkspaceName + ".cui");
                File.Delete(fiFullPathMenuFile.DirectoryName + WorkspaceName + ".resz");
                // The newline ends the _menuload command after the quoted file name.
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_menuload \"" + partialMenuFile + "\"\n", true, true, true);
            }
            //filedia wieder einschalten.
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("FILEDIA 1 ", true, true, true);

            return isNotCreated;
        }

        /// <summary>
        /// For the light licence, the partial .cui is converted, the group named GIPS is unloaded
        /// and loaded again, and gips_setlastfiles is queued. For the advanced licence, the user is
        /// told and DeleteWorkspace runs with its confirmation prompt.
        /// </summary>
        public void CuiLicenceChanged(bool isGipsAdvanced)
        {
            if (!isGipsAdvanced)
            {
                var doc = Application.DocumentManager.MdiActiveDocument;
                var partialCui = GipsPartialCui.Replace(".cuix", ".cui");
                GipsLightCuiBRX.ChangeGipsCui2GipsLight(partialCui);
                doc.SendStringToExecute("FILEDIA 0 ", true, true, true);
                doc.SendStringToExecute("_menuunload \"GIPS\"\n", true, true, true);
                doc.SendStringToExecute("_menuload \"" + partialCui + "\"\n", true, true, true);
                doc.SendStringToExecute("FILEDIA 1 ", true, true, true);
                doc.SendStringToExecute("gips_setlastfiles ", true, true, true);
                return;
            }
            MessageBox.Show(Properties.Resources.LizenzumfangGeaendert);
            DeleteWorkspace(true, null, false);
        }

        /// <summary>
        /// Queues _menu only when the requested file differs from MENUNAME or force is set. The
        /// comparison uses FileInfo full paths and is case-sensitive. The FILEDIA 0 and 1 commands
        /// surround it so no file dialog appears.
        /// </summary>
        private void SetMenuFile(string fullPathMenuFile, bool force = false)
        {
            var currentMenu = new FileInfo(Application.GetSystemVariable("MENUNAME").ToString());
            var fiFullPathMenuFile = new FileInfo(fullPathMenuFile);
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("FILEDIA 0 ", true, true, true); //filedia aus, wenn Menudatei nicht geladen werden kann.
            if (currentMenu.FullName != fiFullPathMenuFile.FullName | force)
            {
                Application.DocumentManager.MdiActiveDocument.SendStringToExecute("_menu \"" + fullPathMenuFile + "\" ", true, true, true);
            }
            Application.DocumentManager.MdiActiveDocument.SendStringToExecute("FILEDIA 1 ", true, true, true);
        }

        /// <summary>
        /// Leaves the file as it is if both the config entry and the workspace entry already exist.
        /// Otherwise it removes whichever one exists, adds a config entry, and clones a template
        /// workspace under WorkspaceName with its description. It then adds pop-up entries and
        /// cleans the pop-up lists, and saves. Errors inside the try block are shown in a message
        /// box, and the in-memory changes are not saved.
        /// </summary>
        private static void ChangeCui(string fullPathMenuFile, string partialCui)
        {
            var doc = new XmlDocument();
            doc.Load(fullPathMenuFile);
            var nodeGips = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/WorkspaceConfigRoot/WorkspaceConfig[Name='" + WorkspaceName +
                                            "']");

            var node = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/Workspace[Name='" + WorkspaceName +
                                            "']");

            if (nodeGips != null && node != null) return; //nicht zurücksetzen, wenn in default.cui vorhanden.

            // Only one of the two entries can exist here; removing it and saving right away means
            // a half-present workspace is rebuilt from scratch.
            if (nodeGips != null)
            {
                var node4Delete = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/WorkspaceConfigRoot");
                node4Delete?.RemoveChild(nodeGips);
                doc.Save(fullPathMenuFile);
            }
            else if (node != null)
            {
                var node4Delete = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot");
                node4Delete?.RemoveChild(node);
                doc.Save(fullPathMenuFile);
            }

            try
            {
                // Gips-Arbeitsbereich hinzufügen
                var workspaceRootConfig = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/WorkspaceConfigRoot");
                var newElementWs = doc.CreateElement("WorkspaceConfig");
                var newElementName = doc.CreateElement("Name");
                newElementName.InnerText = WorkspaceName;
                var newElementUserDefined = doc.CreateAttribute("Display");
                newElementUserDefined.Value = "true";

                newElementWs.Attributes.Append(newElementUserDefined);
                newElementWs.AppendChild(newElementName);

                if (workspaceRootConfig != null)
                    workspaceRootConfig.AppendChild(newElementWs);

                // Workspace bearbeiten.

                var nodeDefaultWs = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/Workspace[Name='" + WorkspaceTemplate +
                                            "']");                        //Bricscad 19
                // Fallback order: WorkspaceTemplate, then 2D Drafting, then Drafting. If none is
                // found, the method returns without saving the additions, and only the removal
                // saved above stays on disk.
                if (nodeDefaultWs == null)
                    nodeDefaultWs = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/Workspace[Name='2D Drafting']"); //Bricscad 21
                if (nodeDefaultWs == null)
                    nodeDefaultWs = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/Workspace[Name='" + WorkspaceTemplateV21Engl + "']");
                if (nodeDefaultWs == null)
                {
                    var err = "Fehlender Arbeitsbereich! (" + WorkspaceTemplate + ")";
                    Logger.Log.Message(err);
                    MessageBox.Show(err);
                    return;
                }

                var gipsWs = doc.CreateElement("Workspace");

                // Copies only the children of the template; the new Workspace element gets none of
                // the template's attributes.
                gipsWs.InnerXml = (nodeDefaultWs as XmlElement)?.InnerXml;  //Namesräume bleiben erhalten

                // The template must have a Name child; without one this throws and the catch shows
                // the message.
                gipsWs.SelectSingleNode("Name").InnerText = WorkspaceName;
                if (gipsWs.SelectSingleNode("Description") == null)
                    gipsWs.AppendChild(doc.CreateElement("Description")); //evtl. Fehler im CADwork Export fixen
                gipsWs.SelectSingleNode("Description").InnerText = WorkspaceDescription;

                var workSpaceRoot = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot");
                if (workSpaceRoot != null)
                {
                    workSpaceRoot.AppendChild(gipsWs);
                }
                var nodeWorkspaceWSPopRoot = gipsWs.SelectSingleNode("WSPopRoot");

                // Needs the partial file's .cui sibling and a MenuGroup named WorkspaceName in it;
                // otherwise the read throws into the catch below.
                var pmuIds = ReadPopIdsFromFile(partialCui, WorkspaceName);

                // filter nach vorhandenen PMUs
                for (int i = pmuIds.Count - 1; i >= 0; i--)
                {
                    if (!Menues.Contains<string>(pmuIds[i]))
                        pmuIds.RemoveAt(i);
                }
                // Adds a WSPop for each id in Menues; AppendPopNode skips an id that already has
                // an entry.
                foreach (var pmuId in Menues)
                {
                    AppendPopNode(doc, nodeWorkspaceWSPopRoot, pmuId); 
                }

                //Window-Menü in der GIPS-Workspace ans Ende verschieben (BricsCAD-Bug)
                var nodeMnWindow = nodeWorkspaceWSPopRoot.SelectSingleNode("WSPop[@pUID='mnWindow']");
                // The window menu entry is moved to the end of the new workspace's pop-up list.
                if(nodeMnWindow != null)
                {
                    if (nodeMnWindow?.Attributes.GetNamedItem("pUID").Value == "mnWindow")
                    {
                        nodeWorkspaceWSPopRoot.RemoveChild(nodeMnWindow);
                        nodeWorkspaceWSPopRoot.AppendChild(nodeMnWindow);         // ans Ende verschieben
                    }
                }

                var gipsWsToolbarRoot = gipsWs.SelectSingleNode("WSPopRoot");
                if (gipsWsToolbarRoot != null)
                {
                    // Walks backward because ChildNodes is live and removing a node shifts the
                    // later indices. Any child without a MenuGroup attribute throws into the
                    // catch.
                    for (var i = gipsWsToolbarRoot.ChildNodes.Count - 1; i >= 0; --i)
                    {
                        var xmlNode = gipsWsToolbarRoot.ChildNodes[i];
                        if (xmlNode.Attributes["MenuGroup"].Value != WorkspaceName)
                        {
                            gipsWsToolbarRoot.RemoveChild(xmlNode);
                        }
                    }
                }


                // Removes pop-up entries of this menu group from every other workspace, so GIPS
                // menus appear only in the GIPS workspace.
                foreach (XmlNode gipsWsNode in workSpaceRoot.SelectNodes("Workspace"))
                {
                    if (gipsWsNode.SelectSingleNode("Name")?.InnerText != WorkspaceName)
                    {
                        var nodeWSToolbarRoot = gipsWsNode.SelectSingleNode("WSPopRoot");
                        if (nodeWSToolbarRoot != null)
                        {
                            for (var i = nodeWSToolbarRoot.ChildNodes.Count - 1; i >= 0; --i)
                            {
                                var xmlNode = nodeWSToolbarRoot.ChildNodes[i];

                                if (xmlNode.Attributes != null && xmlNode.Attributes["MenuGroup"].Value == WorkspaceName)
                                    nodeWSToolbarRoot.RemoveChild(xmlNode);
                            }
                        }
                    }
                }

                doc.Save(fullPathMenuFile);
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Collects the UIDs of the group's PopMenus, then checks only the first Workspace in the
        /// header. If that workspace is the GIPS one, it returns the pUIDs of its WSPops for this
        /// group whose first child has a UserVersion other than 0 (a missing value counts as 0) and
        /// that name an existing PopMenu.
        /// </summary>
        private static List<string> ReadPopIdsFromFile(string partialCui, string workspaceName)
        {
            var pmuIds = new List<string>();
            partialCui = partialCui.Replace(".cuix", ".cui");
            var doc = new XmlDocument();
            doc.Load(partialCui);
            var pmUsNodes = doc.SelectSingleNode("/CustSection/MenuGroup[@Name='" + workspaceName + "']")
                .SelectSingleNode("MenuRoot/PopMenuRoot").SelectNodes("PopMenu");
            var allPmUs = new List<string>();
            foreach (XmlNode pmuNode in pmUsNodes)
            {
                allPmUs.Add(pmuNode.Attributes.GetNamedItem("UID").Value);
            }

            var oWs = doc.SelectSingleNode("/CustSection/Header/WorkspaceRoot/Workspace");
            if (oWs.SelectSingleNode("Name").InnerText == workspaceName)
            {
                var oWsPops = oWs.SelectSingleNode("WSPopRoot").SelectNodes("WSPop");
                foreach (XmlNode oWsPop in oWsPops)
                {
                    if (oWsPop.Attributes.GetNamedItem("MenuGroup").Value == workspaceName)
                    {
                        var pUid = oWsPop.Attributes.GetNamedItem("pUID").Value;
                        if ((oWsPop.FirstChild.Attributes.GetNamedItem("UserVersion")?.Value ?? "0") != "0")
                        {
                            //keine alten PMUs (AllUserVersions == 0) einlesen. (ACC Menus wurden nur übernommen wenn ursprünglich in WS vorhanden)
                            if (allPmUs.Contains(pUid))
                                pmuIds.Add(pUid);
                        }

                    }
                }
            }
            return pmuIds;
        }

        /// <summary>
        /// Adds a WSPop with Display 1, MenuGroup GIPS and the given pUID, unless an entry with
        /// that pUID is already present.
        /// </summary>
        private static void AppendPopNode(XmlDocument doc, XmlNode nodeWorkspaceWSPopRoot, string pUID)
        {
            if (nodeWorkspaceWSPopRoot.SelectSingleNode("WSPop[@pUID = '" + pUID + "']") == null)
            {
                var newWsPOPnode = nodeWorkspaceWSPopRoot.AppendChild(doc.CreateElement("WSPop"));
                var newElementDisplay = doc.CreateAttribute("Display");
                newElementDisplay.Value = "1";
                newWsPOPnode?.Attributes.Append(newElementDisplay);
                var newElementMenuGroup = doc.CreateAttribute("MenuGroup");
                newElementMenuGroup.Value = "GIPS";
                newWsPOPnode?.Attributes.Append(newElementMenuGroup);
                var newElementuPUID = doc.CreateAttribute("pUID");
                newElementuPUID.Value = pUID;
                if (newWsPOPnode == null) return;
                newWsPOPnode.Attributes.Append(newElementuPUID);
            }
        }

        /// <summary>
        /// Removes the PartialMenuFile entries whose path contains WorkspaceName + ".cui", a test
        /// that also matches ".cuix". It then removes the config and workspace named GIPS and
        /// strips GIPS pop-up and toolbar entries from the workspaces before saving.
        /// </summary>
        private void ChangeCui_Delete(string fullPathMenuFile)
        {
            var doc = new XmlDocument();
            doc.Load(fullPathMenuFile);
            var nodePartialMenuFileList = doc.SelectNodes("CustSection/Header/CommonConfiguration/CommonItems/PartialMenuFile");
            if (nodePartialMenuFileList != null)
            {
                for (var i = nodePartialMenuFileList.Count - 1; i >= 0; --i)
                {
                    if (nodePartialMenuFileList[i].InnerText.Contains(WorkspaceName + ".cui"))
                    {
                        nodePartialMenuFileList[i].ParentNode?.RemoveChild(nodePartialMenuFileList[i]);
                    }
                }
            }

            var nodeGips = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/WorkspaceConfigRoot/WorkspaceConfig[Name='GIPS']");

            var node = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/Workspace[Name='GIPS']");

            if (nodeGips != null)
            {
                var node4Delete = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/WorkspaceConfigRoot");
                node4Delete?.RemoveChild(nodeGips);
                doc.Save(fullPathMenuFile);
            }
            if (node != null)
            {
                var node4Delete = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot");
                node4Delete?.RemoveChild(node);
                doc.Save(fullPathMenuFile);
            }

            try
            {
                var nodeWorkspaceRoot = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot");
                if (nodeWorkspaceRoot != null)
                {
                    var workspaceNodeList = nodeWorkspaceRoot.ChildNodes;
                    for (var i = workspaceNodeList.Count - 1; i >= 0; --i)
                    {
                        var workspaceNode = workspaceNodeList[i];
                        if (workspaceNode.SelectSingleNode("Name")?.Value != "GIPS")
                        {
                            var nodeWorkspaceWSPopRoot = workspaceNode.SelectSingleNode("WSPopRoot");
                            if (nodeWorkspaceWSPopRoot != null)
                            {
                                // Backward because ChildNodes is live; entries without attributes
                                // are skipped, but an element lacking MenuGroup throws into the
                                // catch.
                                for (var j = nodeWorkspaceWSPopRoot.ChildNodes.Count - 1; j >= 0; --j)
                                {
                                    var xmlNode = nodeWorkspaceWSPopRoot.ChildNodes[j];
                                    if (xmlNode.Attributes != null && xmlNode.Attributes["MenuGroup"].Value == "GIPS")
                                    {
                                        nodeWorkspaceWSPopRoot.RemoveChild(xmlNode);
                                    }
                                }
                            }
                            var nodeWSToolbarRoot = workspaceNode.SelectSingleNode("WSToolbarRoot");
                            if (nodeWSToolbarRoot != null)
                            {
                                for (var j = nodeWSToolbarRoot.ChildNodes.Count - 1; j >= 0; --j)
                                {
                                    var xmlNode = nodeWSToolbarRoot.ChildNodes[j];
                                    if (xmlNode.Attributes != null && xmlNode.Attributes["MenuGroup"].Value == "GIPS")
                                        nodeWSToolbarRoot.RemoveChild(xmlNode);
                                }
                            }
                        }
                    }
                }


                doc.Save(fullPathMenuFile);
            }
            catch (System.Exception e2)
            {
                MessageBox.Show(e2.Message);
            }
        }

        /// <summary>
        /// Returns the first loaded menu group with exactly this name, or null if there is none.
        /// </summary>
        private static BricscadApp.AcadMenuGroup GetMenuGroup(string name)
        {
            var mnuGps = (Application.AcadApplication as BricscadApp.AcadApplication).MenuGroups;

            foreach (BricscadApp.AcadMenuGroup mnu in mnuGps)
            {
                if (mnu.Name == name) return mnu;
            }
            return null;
        }

        /// <summary>
        /// True when the group has a menu whose caption without mnemonic is one of the two
        /// advanced-only captions. The group must be loaded, because a null group makes the foreach
        /// throw.
        /// </summary>
        public bool IsGipsAdvancedWorkspace()
        {
            var menuGroup = GetMenuGroup(WorkspaceName);
            foreach (BricscadApp.AcadPopupMenu menu in menuGroup.Menus)
            {
                if (menu.NameNoMnemonic.Equals("Flächenobjekte") || menu.NameNoMnemonic.Equals("Area objects"))
                    return true;
            }

            return false;
        }
        #endregion
    }
}
