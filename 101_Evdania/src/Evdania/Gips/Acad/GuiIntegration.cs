/*
 * Sets up the plug-in's user interface inside the CAD host and keeps the plug-in's support files
 * in the user's roamable support folder in step with those shipped in the start-up path. The
 * constructor runs a fixed sequence: copy the menu file, help file, drawing template and icons;
 * remember the current workspace; load the GIPS menu group; then create the toolbar extension, the
 * dockable palette and the default context-menu entries. Later calls either forward to the palette
 * or toolbar extension, or drive host commands and system variables (FILEDIA, WSCURRENT, MENUNAME,
 * ROAMABLEROOTPREFIX). Those calls switch workspaces or reload menus when the licence scope or
 * language changes. The static start-up path, set by the constructor, is shared by every static
 * helper, so the helpers must not be used before one instance has been built.
 */
using System;
using System.Xml.Serialization;
using Teigha.Colors;
using Bricscad.Windows;
using Teigha.DatabaseServices;
using System.Windows.Input;
using System.Reflection;
using System.IO;
using System.IO.Compression;
using Bricscad.ApplicationServices;
using Evdania.Gips.Acad.Properties;

namespace Evdania.Gips.Acad
{
    /// <summary>
    /// Owns the palette, the toolbar extension and the floating menu palette for one plug-in
    /// session, and keeps the menu edition (full or light) chosen by IsGipsAdvanced in step with
    /// the files copied and the menu group loaded.
    /// </summary>
    public class GuiIntegration
    {
        /// <summary>
        /// File name of the drawing template, used both in the start-up Template folder and in the
        /// host's template folder.
        /// </summary>
        private static string TemplateName = "gips7.dwt";
        /// <summary>
        /// Base name of the menu file for the light edition; the file copied and loaded is this
        /// name plus ".cuix".
        /// </summary>
        private static string GipsLightPartial = "gipsLightPartial";
        /// <summary>
        /// Base name of the menu file for the full edition; GipsPartial chooses between this and
        /// the light name.
        /// </summary>
        private static string GipsVollPartial = "gipsPartial";

        #region Fields
        /// <summary>
        /// Created at the end of the constructor, so members that forward to it throw if it is
        /// reached before construction has finished.
        /// </summary>
        private GipsPalette _gipsPalette;
        /// <summary>
        /// Refers to the same object as _extensionBRX and is used only to switch the status image,
        /// so SetErrorImage does nothing while it is null.
        /// </summary>
        private IMessageButton _messageButton;
        /// <summary>
        /// Toolbar extension built from the toolbar names handed to the constructor; the toolbar
        /// methods and palette-state updates go through it.
        /// </summary>
        private WorkspaceToolbarExtension _extensionBRX;

        /// <summary>
        /// the workspace name to switch to when GIPS is started and to cleanup GIPS ui on close
        /// </summary>
        public const string WorkspaceName = "GIPS";

        // the description of the workspace as shown on the tools menu.
        private const string WorkspaceDescription = "GIPS 8.5.1";

        /// <summary>
        /// Stored from the constructor argument.
        /// </summary>
        private ICommand _helpMenuCommandHandler;

        #endregion

        #region Properties

        /// <summary>
        /// Retrieve the DockablePalette instance for Platform.
        /// </summary>


        internal GipsPalette GipsPalette
        {
            get { return _gipsPalette; }
        }

        /// <summary>
        /// Status levels passed on to the toolbar's message button; CloseProject resets the button
        /// with keineAngabe.
        /// </summary>
        public enum eError
        {
            Ok = 0,
            Warnings = 1,
            Errors = 2,
            keineAngabe = 3
        }

        /// <summary>
        /// Base name of the menu file for the current edition, e.g. "gipsPartial" when
        /// IsGipsAdvanced is true, so it changes as soon as the flag is changed.
        /// </summary>
        string GipsPartial
        {
            get
            {
                return IsGipsAdvanced ? GipsVollPartial : GipsLightPartial;
            }
        }

        /// <summary>
        /// Menu group name of the full edition: the workspace name followed by the version digits,
        /// e.g. "GIPS234" for an assembly version 2.3.4.
        /// </summary>
        public string MenuGroupGipsVoll
        {
            get { return WorkspaceName + MenuGroupVersionString; }
        }

        /// <summary>
        /// Menu group name of the light edition, built the same way from "GIPSLIGHT" and the
        /// version digits.
        /// </summary>
        public string MenuGroupGipsLight
        {
            get { return "GIPSLIGHT" + MenuGroupVersionString; }
        }

        /// <summary>
        /// Name of the menu group expected for the current edition; it carries no language suffix.
        /// </summary>
        public string MenuGroupGips
        {
            get
            {
                return IsGipsAdvanced ? MenuGroupGipsVoll : MenuGroupGipsLight;
            }
        }

        /// <summary>
        /// Set by the constructor and by LizenzumfangGeaendert; it selects the menu file name and
        /// the menu group name.
        /// </summary>
        private bool IsGipsAdvanced { get; set; }

        /// <summary>
        /// Joins the major, minor and build numbers of the executing assembly with no separator,
        /// e.g. 2.3.4 gives "234", so the menu group name changes with each build number.
        /// </summary>
        private string MenuGroupVersionString
        {
            get
            {
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return version.Major + "" + version.Minor + "" + version.Build;
            }
        }

        public string Language
        {
            get
            {
                return language;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new instance of GuiIntegration and initializes the CAD workspace for Platform.
        /// </summary>

        private string _PalettenName = "GIPS";
        /// <summary>
        /// Language code given to the constructor, and reused by LizenzumfangGeaendert when menus
        /// are reloaded.
        /// </summary>
        private string language;
        /// <summary>
        /// Workspace that was current before MenuLoad could switch workspaces, so callers can
        /// return the user to it.
        /// </summary>
        public string LastWorkspace = "";

        /// <summary>
        /// Reports through isFirstGipsStart whether MenuLoad had to load the GIPS menu file, which
        /// happens when no current-edition menu group was already present.
        /// </summary>
        public GuiIntegration(string startUpPath, ICommand helpMenuCommandHandler, HEManagerInterface.GetUcManager getUcManagerDel,
                              bool isGipsAdvanced, bool isSchulungslizenz, string lang, string[] gipsToolbars, out bool isFirstGipsStart)
        {
            // Must be set before CopyFiles, because the copied menu file name depends on the
            // edition.
            IsGipsAdvanced = isGipsAdvanced;

            if (isSchulungslizenz)
            {
                _PalettenName = "GIPS " + Properties.Resources.Schulungsversion;
            }

            // Stored in the static field read by StartUpPath, CopyFiles, GetIcon and CopyIcons; it
            // is concatenated without a separator, so it has to end with a backslash.
            GuiIntegration.startUpPath = startUpPath;

            this.language = lang;

            // Copies only missing files here; the forced copy happens in MenuLoad once an older
            // GIPS menu group has been unloaded.
            CopyFiles(false, lang);
            CopyStandardTemplate(false);

            // Read before MenuLoad, whose DeleteWorkspace call changes WSCURRENT.
            LastWorkspace = Bricscad.ApplicationServices.Application.GetSystemVariable("WSCURRENT") as string;

            CopyIcons(false);

            // MenuLoad runs after CopyFiles and CopyIcons so the .cuix file and the icons it
            // refers to are already in the support folders.
            isFirstGipsStart = this.MenuLoad(lang);


            _helpMenuCommandHandler = helpMenuCommandHandler;

            // The extension also serves as the message button, so both fields point at one object.
            _extensionBRX = new WorkspaceToolbarExtension(gipsToolbars);
            _extensionBRX.AddExtensions();
            _messageButton = _extensionBRX;

            // The palette title carries the training suffix when isSchulungslizenz was true.
            _gipsPalette = new GipsPalette(_PalettenName, getUcManagerDel);
           
            // Runs after CopyIcons, because the context-menu icons are loaded from the icon
            // support folder.
            ContextMenuExtTest();
        }

        public void CreateNewQAT()
        {
        }

        /// <summary>
        /// Switches to the "Konstruieren" workspace; any failure, such as the workspace not
        /// existing, is swallowed and the current workspace stays.
        /// </summary>
        public void SetWorkspace()
        {
            try
            {
                Bricscad.ApplicationServices.Application.SetSystemVariable("WSCURRENT", "Konstruieren");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Changes the workspace only when WSCURRENT is empty or not a string; any named workspace
        /// is left as it is.
        /// </summary>
        public void CheckWorkspace()
        {
            string work = "";

            work = (Bricscad.ApplicationServices.Application.GetSystemVariable("WSCURRENT")) as string;

            if (!String.IsNullOrEmpty(work))
                return;

            SetWorkspace();
            return;
        }

        #endregion

        #region toolbars

        /// <summary>
        /// Forwards to the toolbar extension, which decides what force changes.
        /// </summary>
        public void AddToolbars(bool force)
        {
            _extensionBRX.AddToolbars(force);
        }

        public string[] GetToolbars()
        {
            return _extensionBRX.GetToolbars();
        }
       
        #endregion

        #region Kontextmenü
        /// <summary>
        /// Adds SchachtNeu and HaltungNeu entries under the "GIPS" title to the host's default
        /// right-click menu; any failure, such as a missing icon file, is logged and the menu is
        /// left unchanged.
        /// </summary>
        public static void ContextMenuExtTest()
        {
            try
            {
                // The PNG files are read from the icon folder filled by CopyIcons and turned into
                // Icon objects through a GDI icon handle.
                System.Drawing.Icon schachtNeuIcon = System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(System.IO.Path.Combine(
                                                        AcadIconSupportPath, "schacht_new-16px.png")).GetHicon());
                System.Drawing.Icon haltungNeuIcon = System.Drawing.Icon.FromHandle(new System.Drawing.Bitmap(System.IO.Path.Combine(
                                                        AcadIconSupportPath, "haltung_new-16px.png")).GetHicon());

                ContextMenuExtension ctxMenuExt = new ContextMenuExtension();
                ctxMenuExt.Title = GuiIntegration.WorkspaceName;

                MenuItem hmiSchachtNeu = new MenuItem(Properties.Resources.SchachtNeu, schachtNeuIcon);
                hmiSchachtNeu.Click += SchachtNeu_Click;
                ctxMenuExt.MenuItems.Add(hmiSchachtNeu);

                MenuItem hmiHaltungNeu = new MenuItem(Properties.Resources.HaltungNeu, haltungNeuIcon);
                hmiHaltungNeu.Click += HaltungNeu_Click;
                ctxMenuExt.MenuItems.Add(hmiHaltungNeu);

                // Registered for the default context menu, so the entries appear when the user
                // right-clicks with nothing selected.
                Bricscad.ApplicationServices.Application.AddDefaultContextMenuExtension(ctxMenuExt);
            }
            catch (Exception e)
            {
                // The exception is logged first, followed by a fixed text saying the context-menu
                // extension could not be set up.
                IO.Logger.Log.Message(e);
                IO.Logger.Log.Message("Erweiterung des Defeult-Kontextmenüs konnte nicht initialisiert werden.");
            }
        }

        /// <summary>
        /// Both click handlers go through the editor manager's current network view, so they depend
        /// on that view having been set up.
        /// </summary>
        private static void SchachtNeu_Click(Object sender, System.EventArgs e)
        {
            HE_Editor.Core.EditorManager.Manager.NetzansichtOwner.NewSchacht();
        }

        private static void HaltungNeu_Click(Object sender, System.EventArgs e)
        {
            HE_Editor.Core.EditorManager.Manager.NetzansichtOwner.NewHaltung();
        }
        #endregion

        /// <summary>
        /// Does nothing when no message button exists.
        /// </summary>
        public void SetErrorImage(eError aError)
        {
            _messageButton?.SetErrorImage(aError);
        }

        /// <summary>
        /// Start-up folder stored by the most recent constructor call; it ends with a backslash
        /// when the caller passed one.
        /// </summary>
        public static string StartUpPath
        {
            get { return startUpPath; }
        }

        public void ShowCommandReference()
        {
            Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.Befehlsreferenz);
        }

        public UCResult ResultUc
        {
            get { return _gipsPalette.ResultUc; }
        }

        /// <summary>
        /// Keeps the tooltip helper in a field and attaches the tooltips to the given ribbon
        /// commands at once.
        /// </summary>
        public void InitRibbon(GipsRibbonCommands cmds)
        {
            ribbon = new GipsRibbonTooltip(cmds, startUpPath);
            ribbon.AppendToolTip();
        }

        public System.Windows.Forms.ListView listView
        {
            get { return _gipsPalette.listView; }
        }
        public System.Windows.Forms.TreeView treeView
        {
            get { return _gipsPalette.treeView; }
        }
        public Evdania.Viewer.ManagerInterface.IUcTreeView ucViewer
        {
            get { return _gipsPalette.ucViewer; }
        }

        #region Menü

        private Bricscad.Windows.PaletteSet paletteMenu;
        private UCMenue ucMenu;

        /// <summary>
        /// The first call builds the floating menu palette; later calls reuse it, bring it back
        /// undocked at 300×150, and place its top-left corner in the middle of the main window.
        /// </summary>
        public void ShowMenuPalette()
        {
            ucMenu = new UCMenue(AcadIconSupportPath);

            // Docking sides and style are set only when the palette set is created, so they are
            // not reset by later calls.
            if (paletteMenu == null)
            {
                Guid guid = new Guid("05BA5ACD-304A-4E57-99C5-673245BE775C");
                ucMenu.Init(UCMenue.EDirection.Horizontal270);

                paletteMenu = new Bricscad.Windows.PaletteSet("GIPS Menue", guid);
                paletteMenu.Style = Bricscad.Windows.PaletteSetStyles.ShowPropertiesMenu |
                                    Bricscad.Windows.PaletteSetStyles.ShowAutoHideButton |
                                    Bricscad.Windows.PaletteSetStyles.ShowCloseButton;
                paletteMenu.MinimumSize = new System.Drawing.Size(10, 10);

                paletteMenu.Add("Menu", ucMenu);

                paletteMenu.DockEnabled = Bricscad.Windows.DockSides.Left |
                                          Bricscad.Windows.DockSides.Right |
                                          Bricscad.Windows.DockSides.Top;
            }
            else
            {
                // remove event handler to set new size only for default usage of menu-palettenset
                paletteMenu.StateChanged -= PaletteMenu_StateChanged;
                // Both handlers are removed before being added again at the end of the method, so
                // a repeated call leaves each attached exactly once.
                paletteMenu.Save -= PaletteMenu_Save;
            }

            // The previous visibility is read but no branch below depends on it.
            Boolean visible = paletteMenu.Visible;

            // Undocking and resizing happen while the handlers are detached, so this default
            // layout is not replaced by PaletteMenu_StateChanged.
            paletteMenu.Dock = Bricscad.Windows.DockSides.None;
            paletteMenu.Size = new System.Drawing.Size(300, 150);

            // Made visible before placing it, so that the main window's size can be read.
            paletteMenu.Visible = true;

            // Set location after setting visibility, so we can read size of mainwindow
            paletteMenu.Location = new System.Drawing.Point(Bricscad.ApplicationServices.Application.MainWindow.GetLocation().X +
                                                Bricscad.ApplicationServices.Application.MainWindow.GetSize().Width / 2,
                                                Bricscad.ApplicationServices.Application.MainWindow.GetLocation().Y +
                                                Bricscad.ApplicationServices.Application.MainWindow.GetSize().Height / 2);

            // Attached only after the default layout is set, so the next show event chooses the
            // layout from the dock state.
            paletteMenu.StateChanged += PaletteMenu_StateChanged;
            paletteMenu.Save += PaletteMenu_Save;
        }

        private void PaletteMenu_Save(object sender, PalettePersistEventArgs e)
        {
        }

        /// <summary>
        /// On each show event, picks size and button layout from the dock state: floating gives
        /// 350×150 with Horizontal270; docked with a top edge above 30 pixels gives a 400×30 bar
        /// with Horizontal; any other docked position gives a 140×295 column with Vertical.
        /// </summary>
        private void PaletteMenu_StateChanged(Object sender, PaletteSetStateEventArgs e)
        {
            if (e.NewState == StateEventIndex.Show)
            {
                Bricscad.Windows.PaletteSet ps = sender as Bricscad.Windows.PaletteSet;

                if (ps != null)
                {
                    if (ps.Dock == DockSides.None)
                    {
                        paletteMenu.Size = new System.Drawing.Size(350, 150);
                        ucMenu.Init(UCMenue.EDirection.Horizontal270);
                    }
                    else
                    {
                        // A docked palette whose top is at Y below 30, e.g. 0, is taken to be
                        // docked along the top edge, so it gets the horizontal bar.
                        if (ps.Location.Y < 30)
                        {
                            paletteMenu.Size = new System.Drawing.Size(400, 30);
                            ucMenu.Init(UCMenue.EDirection.Horizontal);
                        }
                        else
                        {
                            paletteMenu.Size = new System.Drawing.Size(140, 295);
                            ucMenu.Init(UCMenue.EDirection.Vertical);
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Resets the status image to keineAngabe before closing the project in the palette; an
        /// exception is shown to the user in a message box and is not passed on.
        /// </summary>
        public void CloseProject()
        {
            try
            {
                // Runs first, so the image is reset even if the palette then throws while closing.
                SetErrorImage(eError.keineAngabe);
                _gipsPalette.CloseProject();
                if (paletteMenu != null)
                    paletteMenu.Visible = false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Opens the project in the palette and shows the menu palette again, but only if
        /// ShowMenuPalette has created it; errors go to a message box.
        /// </summary>
        public void OpenProject()
        {
            try
            {
                _gipsPalette.OpenProject();
                if (paletteMenu != null)
                    paletteMenu.Visible = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        #region Palette

        /// <summary>
        /// After showing the palette, calls the state handler by hand with Show or Hide from the
        /// current visibility, so the toolbar image matches before any real state change is raised.
        /// </summary>
        public void OpenPalette()
        {
            _gipsPalette.ShowPalette();

            // Subscribes on each call, so every call adds one more subscription to the same event.
            _gipsPalette.GipsPalleteSet.StateChanged += paletteSet_StateChanged;

            var state = _gipsPalette.GipsPalleteSet.Visible ? StateEventIndex.Show : StateEventIndex.Hide;
            paletteSet_StateChanged(this._gipsPalette.GipsPalleteSet, new PaletteSetStateEventArgs(state));
        }

        public void ClosePalette()
        {
            _gipsPalette.ClosePalette();
        }

        public void ShowPalette_ResultTab(UCResult.InitMe initResult)
        {
            _gipsPalette.ShowPalette_ResultTab(initResult);
        }

        public void ShowPalette_LetzteProjekteTab()
        {
            _gipsPalette.ShowPalette_LetzteProjekeTab();
        }

        public void ShowPalette_ProjectTab()
        {
            _gipsPalette.ShowPalette_ProjectTab();
        }

        #endregion

        #region Icons

        /// <summary>
        /// Turns a GDI bitmap into a WPF image source through an HBITMAP, covering the whole bitmap
        /// with default sizing.
        /// </summary>
        public static System.Windows.Media.ImageSource GetBitmap(System.Drawing.Bitmap bitmap)
        {
            return System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                bitmap.GetHbitmap(),
                IntPtr.Zero,
                System.Windows.Int32Rect.Empty,
                System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// Builds a WPF image from the icon handle, using only the square from (0,0) whose side is
        /// iPixelWidth, e.g. 16 gives a 16×16 area.
        /// </summary>
        public static System.Windows.Media.ImageSource GetIcon(System.Drawing.Icon ico, int iPixelWidth)
        {
            return System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                  ico.Handle,
                  new System.Windows.Int32Rect(0, 0, iPixelWidth, iPixelWidth),
                  System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
        }

        /// <summary>
        /// Loads an .ico file from the start-up Icons folder and returns the frame whose pixel
        /// width equals iPixelWidth, or the first frame if no width matches; a missing file shows a
        /// message and returns null.
        /// </summary>
        public static System.Windows.Media.ImageSource GetIcon(string ico, int iPixelWidth)
        {
            // Plain concatenation, so startUpPath must end with a backslash, e.g. "C:\App\" plus
            // "a.ico" gives "C:\App\Icons\a.ico".
            string strPath = startUpPath + "Icons\\" + ico;

            if (System.IO.File.Exists(strPath))
            {
                using (System.IO.Stream iconStream = new System.IO.FileStream(
                                                         strPath,
                                                         System.IO.FileMode.Open,
                                                         System.IO.FileAccess.Read,
                                                         System.IO.FileShare.Read))
                {
                    // OnLoad decodes every frame while the stream is still open, so the returned
                    // frame stays usable after the using block closes the file.
                    System.Windows.Media.Imaging.IconBitmapDecoder iconDecoder = new System.Windows.Media.Imaging.IconBitmapDecoder(
                                                                                     iconStream,
                                                                                     System.Windows.Media.Imaging.BitmapCreateOptions.PreservePixelFormat,
                                                                                     System.Windows.Media.Imaging.BitmapCacheOption.OnLoad);

                    System.Windows.Media.Imaging.BitmapFrame iconBitmapFrame = null;
                    // Takes the first frame of matching width in file order; for frames 32, 16, 16
                    // and a request for 16, the second frame is returned.
                    foreach (System.Windows.Media.Imaging.BitmapFrame iconBitmapFrameCandidate in iconDecoder.Frames)
                    {
                        if (iconBitmapFrameCandidate.PixelWidth == iPixelWidth)
                        {
                            iconBitmapFrame = iconBitmapFrameCandidate;
                            break;
                        }
                    }

                    // Fallback for a file with no frame of the requested width, e.g. a request for
                    // 24 when only 16 and 32 exist.
                    iconBitmapFrame ??= iconDecoder.Frames[0];

                    return iconBitmapFrame;
                }
            }
            else
            {
                System.Windows.MessageBox.Show("File " + strPath + " doesn't exist.");
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Queues the unload of the current edition's menu group, with file dialogs switched off
        /// around it and FILEDIA put back afterwards; nothing is queued when the group is not
        /// loaded.
        /// </summary>
        public void MenuUnload()
        {
            if (GipsMenuGroup.HasMenuGroup(MenuGroupGips))
            {
                // FILEDIA is checked as a nullable int, so a value of any other type also counts
                // as non-zero and gets turned off and restored.
                var fileDiaVal = Application.GetSystemVariable("FILEDIA");

                if (fileDiaVal as int? != 0)
                    Application.DocumentManager.CurrentDocument.SendStringToExecute("filedia 0 ", false, true, false);

                // SendStringToExecute queues these strings in the order sent, and the trailing
                // space acts as Enter, ending each command's input.
                Application.DocumentManager.CurrentDocument.SendStringToExecute("_menuunload " + MenuGroupGips + " ", false, true, false);

                // Restores the cached FILEDIA value, e.g. "filedia 1 ", after the unload in the
                // same command queue.
                if (fileDiaVal as int? != 0)
                    Application.DocumentManager.CurrentDocument.SendStringToExecute("filedia " + fileDiaVal + " ", false, true, false);
            }
        }

        /// <summary>
        /// Returns true only when the current edition's menu group was missing and _menuload was
        /// issued; with unload true every GIPS menu group is unloaded first, including the one
        /// matching the language.
        /// </summary>
        public bool MenuLoad(string language, bool unload = false)
        {
            // return true, wenn das Gips Menü neu aufgebaut wurde (also beim ersten Start von Gips im Acad)

            bool bJetztGeladen = false;

            try
            {
                // MENUNAME holds the path of the main customization file, from which the base name
                // is taken.
                string menuName = Application.GetSystemVariable("MENUNAME").ToString();

                FileInfo fi = new FileInfo(menuName);
                // Reduces the path to a lower-case name without extension, e.g.
                // "C:\X\GipsPartial.cuix" becomes "gipspartial", which matches the full-edition
                // name below.
                menuName = fi.Name.ToLower().Replace(".cuix", "").Replace(".cui", "");

                // wenn das Vollmenü in der cui referenziert ist, dann nichts tun!
                if (menuName == "gips" || menuName == GipsVollPartial.ToLower() || menuName == GipsLightPartial.ToLower())
                {
                    return false;
                }

                // Builds the quoted path of the copied menu file in the folder of the main
                // customization file, e.g. "\"C:\S\gipsPartial.cuix\"", so spaces in the path
                // survive the command line.
                string strCui = "\"" + SupportPath + GipsPartial + ".cuix\"";

                // Editor.Command runs at once, so file dialogs are off before DeleteWorkspace and
                // the menu commands that follow.
                Application.DocumentManager.CurrentDocument.Editor.Command("filedia", "0");
                // Switches workspaces and unloads a menu group named "GIPS" before the
                // edition-specific groups are checked.
                DeleteWorkspace();

                bool bMenuUnloaded = false;

                // The group to keep gets a language suffix except for German, e.g. language "en"
                // gives "GIPS234_EN" while "de" or "DE" gives "GIPS234".
                string gipsmenuGroup = IsGipsAdvanced ? MenuGroupGipsVoll : MenuGroupGipsLight;
                // Empty or null language is treated like German and keeps the plain group name.
                if (!string.IsNullOrEmpty(language) && !language.ToUpper().Equals("DE"))
                    gipsmenuGroup = gipsmenuGroup + "_" + language.ToUpper();

                // alle Gips Menüs entladen
                try
                {
                    // Any GIPS menu group whose name differs from the one to keep is unloaded,
                    // e.g. the light group after an upgrade to the full edition.
                    foreach (string gipsMenuGroup in GipsMenuGroup.GetGipsMenuGroups())
                    {
                        // With unload true every GIPS group is unloaded, including the matching
                        // one, which forces a reload below.
                        if (gipsMenuGroup != gipsmenuGroup || unload)
                        {
                            Application.DocumentManager.CurrentDocument.Editor.Command("_menuunload", gipsMenuGroup);
                            bMenuUnloaded = true;
                        }
                    }

                    // Once a group has been unloaded, the menu file and icons are copied again
                    // with force, so the reload picks up the current edition and language files.
                    if (bMenuUnloaded)
                    {
                        CopyFiles(true, language);
                        CopyIcons(true);
                    }

                    // Looks up the group name without language suffix, so this decides whether the
                    // menu file is loaded.
                    if (!GipsMenuGroup.HasMenuGroup(MenuGroupGips))
                    {
                        Application.DocumentManager.CurrentDocument.Editor.Command("_menuload", strCui ?? "");

                        bJetztGeladen = true;
                    }
                }
                catch (Exception) { }
            }
            catch (Exception ex)
            {
                Application.DocumentManager.CurrentDocument.Editor.WriteMessage(ex.Message);
            }

            // These three queued commands run whenever the method gets past the early return, even
            // after an exception; they show the menu bar, run the ribbon command and put FILEDIA
            // back to 1.
            Application.DocumentManager.CurrentDocument.SendStringToExecute("_menubar 1 ", false, true, false);
            Application.DocumentManager.CurrentDocument.SendStringToExecute("_ribbon ", false, true, false);
            Application.DocumentManager.CurrentDocument.SendStringToExecute("filedia 1 ", false, true, false);

            return bJetztGeladen;
        }

        /// <summary>
        /// Checks whether the full edition's menu group is loaded, using the plain name for "de"
        /// and the upper-cased language suffix otherwise, e.g. "fr" checks "GIPS234_FR"; only
        /// lower-case "de" counts as German here.
        /// </summary>
        public bool IsGipsAdvancedWorkspace(string language)
        {
            return language == "de" ? GipsMenuGroup.HasMenuGroup(MenuGroupGipsVoll)
                                    : GipsMenuGroup.HasMenuGroup(MenuGroupGipsVoll + "_" + language.ToUpper());
        }

        /// <summary>
        /// Registers the GIPS palette with the host's docking tools (its machine key, so it needs
        /// write access there), with the commands that open and close it; an existing entry is
        /// kept and any failure is ignored. Written after the AutoCAD twin, on the host's own
        /// product key.
        /// </summary>
        public void CreatePaletteRegistryKey()
        {
            try
            {
                string productRootKey = HostApplicationServices.Current.MachineRegistryProductRootKey;
                if (string.IsNullOrEmpty(productRootKey))
                    return;

                // The palette GUID is wrapped in braces to form the registry subkey name under
                // DockingTools.
                string guid = "{" + paletteGuid + "}";
                string regPathBase = productRootKey + @"\DockingTools\";
                // An entry that already exists is closed and left untouched, so values are written
                // only on first registration.
                Microsoft.Win32.RegistryKey checkReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPathBase + guid);
                if (checkReg != null)
                {
                    checkReg.Close();
                    return;
                }

                // Opened writable; null means the DockingTools key is missing or could not be
                // opened, and nothing is created.
                Microsoft.Win32.RegistryKey baseReg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(regPathBase, true);
                if (baseReg == null)
                    return;

                // The parent key is closed right after the subkey is created; the new subkey stays
                // open until its three values are written.
                checkReg = baseReg.CreateSubKey(guid);
                baseReg.Close();
                if (checkReg == null)
                    return;
                checkReg.SetValue("Command", "GIPS_PALETTE");
                checkReg.SetValue("CommandClose", "GIPS_PALETTECLOSE");
                checkReg.SetValue("Name", "GIPS-Palette");
                checkReg.Close();
            }
            catch (Exception)
            {
            }
        }

        #region Helper-Funktionen

        /// <summary>
        /// Folder of the main customization file, ending in a backslash, e.g. "C:\S\gips.cuix"
        /// gives "C:\S\"; a name without a backslash gives an empty string.
        /// </summary>
        public static string SupportPath
        {
            get
            {
                string s = Application.GetSystemVariable("MENUNAME").ToString();
                // LastIndexOf returns -1 when there is no backslash, and adding 1 turns that into
                // a zero-length substring.
                return s.Substring(0, s.LastIndexOf("\\") + 1);
            }
        }

        /// <summary>
        /// Copies the edition's menu file and the help file from the start-up folder into the
        /// user's Support folder, replacing them only when force is true; errors are logged and the
        /// method returns normally.
        /// </summary>
        public void CopyFiles(bool force, string lang)
        {
            // German uses the unsuffixed source file, so "de" is handled the same as null.
            if (lang == "de")
                lang = null;

            string startUpSupportPath = GuiIntegration.StartUpPath + "support\\";

            string writableSupportSource = this.GipsPartial + ".cuix";
            // The source name carries the language code as given, but the target keeps the plain
            // name, e.g. lang "en" copies "gipsPartialen.cuix" to "gipsPartial.cuix".
            string writableSupportSourceLoc = string.IsNullOrEmpty(lang) ? writableSupportSource : this.GipsPartial + lang + ".cuix";

            try
            {
                // The per-user Support folder under the roamable root; ROAMABLEROOTPREFIX is
                // expected to end with a separator.
                string userSupportPath = (Application.GetSystemVariable("ROAMABLEROOTPREFIX") as string) + "Support\\";

                string writableSupportCui = this.GipsPartial + ".cui";
                string writableSupportResz = this.GipsPartial + ".resz";

                // With force the target is deleted first, so the copy below always runs.
                if (force && System.IO.File.Exists(userSupportPath + writableSupportSource))
                    System.IO.File.Delete(userSupportPath + writableSupportSource);

                // File.Copy is called without overwrite, so it relies on the target having been
                // removed or never existing.
                if (!System.IO.File.Exists(userSupportPath + writableSupportSource))
                {
                    // The .cui and .resz files of the same base name are removed so only the newly
                    // copied .cuix of that name is left.
                    if (System.IO.File.Exists(userSupportPath + writableSupportCui))
                        System.IO.File.Delete(userSupportPath + writableSupportCui);

                    if (System.IO.File.Exists(userSupportPath + writableSupportResz))
                        System.IO.File.Delete(userSupportPath + writableSupportResz);

                    // A missing localized source file throws here and is logged by the catch; the
                    // help file step is then skipped.
                    System.IO.File.Copy(startUpSupportPath + writableSupportSourceLoc, userSupportPath + writableSupportSource);
                }

                // die Hilfedatei kommt aus dem root-verzeichniss, da geht es auch ohne Schreibrechte

                string helpFile = "Gips.chm";

                // The help file follows the same rule as the menu file: deleted with force, copied
                // when missing.
                if (force && System.IO.File.Exists(userSupportPath + helpFile))
                    System.IO.File.Delete(userSupportPath + helpFile);

                if (!System.IO.File.Exists(userSupportPath + helpFile))
                {
                    if (System.IO.File.Exists(userSupportPath + helpFile))
                        System.IO.File.Delete(userSupportPath + helpFile);

                    // The help file is taken from the start-up root, not its support subfolder.
                    System.IO.File.Copy(startUpPath + helpFile, userSupportPath + helpFile);
                }
            }
            catch (Exception ex)
            {
                IO.Logger.Log.Message("Fehler beim Kopieren (CopyFiles).");
                IO.Logger.Log.Message(ex);
            }
        }


        /// <summary>
        /// Der Vorlagen-Pfad (TemplatePath) aus dem aktuellen Profil
        /// </summary>
        public static string AcadTemplatePath
        {
            get
            {
                object value = null;

                const string conSection = "Config";

                // Reads TemplatePath from the Config subsection of the current profile; when the
                // profile or subsection can't be opened a message is shown and value stays null.
                IConfigurationSection profileConfigurationSection = Application.UserConfigurationManager.OpenCurrentProfile();

                if (profileConfigurationSection != null)
                    profileConfigurationSection = profileConfigurationSection.OpenSubsection(conSection);

                if (profileConfigurationSection != null)
                    value = profileConfigurationSection.ReadProperty("TemplatePath", "");

                if (profileConfigurationSection == null)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.CantReadCurrentProfile);
                }
                var retVal = value as string;

                // A trailing backslash is stripped so callers can add "\\" themselves, e.g.
                // "C:\T\" becomes "C:\T".
                if (retVal.EndsWith("\\"))
                    retVal = retVal.Substring(0, retVal.Length - 1);

                return retVal;
            }
        }

        /// <summary>
        /// Per-user icon folder under the roamable root, created on first use; null is returned
        /// only if the folder still does not exist after the create call.
        /// </summary>
        public static string AcadIconSupportPath
        {
            get
            {
                string result = (Application.GetSystemVariable("ROAMABLEROOTPREFIX") as string) + "Support\\Icons";

                if (!Directory.Exists(result))
                {
                    Directory.CreateDirectory(result);
                }
                if (Directory.Exists(result))
                    return result;
                else
                    return null;
            }
        }

        /// <summary>
        /// Folder of the shipped template: the start-up path followed by "Template", e.g.
        /// "C:\App\Template".
        /// </summary>
        protected string GipsTemplatePath
        {
            get
            {
                return GuiIntegration.StartUpPath + "Template";
            }
        }

        /// <summary>
        /// Kopiert die Standard-Vorlage 'GIPS7.DWT' in das Template-Verzeichnis der CAD-Applikation
        /// </summary>
        /// <param name="bOverwrite">true = überschreiben, super für Updates geeignet</param>
        public void CopyStandardTemplate(bool bOverwrite)
        {
            try
            {
                if (!System.IO.File.Exists(GipsTemplatePath + "\\" + GuiIntegration.TemplateName))
                {
                    System.Windows.Forms.MessageBox.Show("Fehlende Vorlagendatei " + GuiIntegration.TemplateName);
                    return;
                }

                // Copies when the host template folder has no such file or when bOverwrite is
                // true; File.Copy gets the same flag, so an existing file is replaced only when
                // overwriting was asked for.
                if (!System.IO.File.Exists(AcadTemplatePath + "\\" + GuiIntegration.TemplateName) | bOverwrite)
                    System.IO.File.Copy(GipsTemplatePath + "\\" + GuiIntegration.TemplateName,
                                        AcadTemplatePath + "\\" + GuiIntegration.TemplateName, bOverwrite);
            }
            catch (Exception e)
            {
                IO.Logger.Log.Message(e);
            }
        }

        /// <summary>
        /// Icon archive path relative to the start-up folder.
        /// </summary>
        string iconFilePath = Path.Combine("Support", "Icons.zip");
        string paletteGuid = "3859BECF-265C-4AEA-971F-3528A970C4E0";
        /// <summary>
        /// Shared by all instances and static helpers; written by the constructor.
        /// </summary>
        private static string startUpPath;
        private GipsRibbonTooltip ribbon;

        /// <summary>
        /// Extracts each entry of the shipped icon archive into the icon support folder; existing
        /// files are kept unless force is true, and one entry failing does not stop the others.
        /// </summary>
        public void CopyIcons(bool force)
        {
            string supportFolder = AcadIconSupportPath;

            if (string.IsNullOrEmpty(supportFolder))
            {
                IO.Logger.Log.Message(Properties.Resources.CopyIconsIconSupportPathUnknown);
                return;
            }
            else if (!HasWriteAccessToFolder(supportFolder))
            {
                IO.Logger.Log.Message(string.Format(Properties.Resources.CopyIconsCouldNotWriteToIconSupportPath, supportFolder));
                return;
            }

            // Each entry is written under its bare file name, so entries from subfolders land
            // directly in the icon folder.
            foreach (ZipArchiveEntry entry in ZipFile.OpenRead(Path.Combine(StartUpPath, iconFilePath)).Entries)
            {
                try
                {
                    var targetPath = Path.Combine(AcadIconSupportPath, entry.Name);

                    // Without force, an icon already present is skipped, so icons that exist are
                    // not refreshed.
                    if (force == false && System.IO.File.Exists(targetPath))
                        continue;

                    if (System.IO.File.Exists(targetPath))
                        System.IO.File.Delete(targetPath);

                    // ExtractToFile does not overwrite here, which is why an existing file is
                    // deleted just before.
                    entry.ExtractToFile(targetPath);
                }
                catch (Exception e)
                {
                    IO.Logger.Log.Message(e);
                }
            }
        }

        private bool HasWriteAccessToFolder(string folderPath)
        {
            try
            {
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }


        /// <summary>
        /// the block definition in the current document are checked against the block definition in the GIPS template
        /// and all blocks not in the document are copied. called to update old documents when opening them
        /// </summary>
        public bool CheckStandardBlockDefinitions()
        {
            // Reads the shipped template into a separate database, collects its non-layout block
            // definitions and clones them into the active drawing, replacing definitions of the
            // same name; returns true only after the clone ran.
            try
            {
                Document actDoc = Application.DocumentManager.MdiActiveDocument;

                // A database with no default objects and no document, used only as the source of
                // the block definitions.
                using (Database db = new Database(false, true))
                {
                    try
                    {
                        db.ReadDwgFile(Path.Combine(GipsTemplatePath, TemplateName), FileShare.ReadWrite, true, "");
                    }
                    catch (System.Exception e)
                    {
                        System.Windows.Forms.MessageBox.Show("Can't read template file.");
                        IO.Logger.Log.Message("Fehler in GuiIntegration.CheckStandardBlockDefinitions");
                        IO.Logger.Log.Message(e);
                        return false;
                    }

                    ObjectIdCollection blockIds = new ObjectIdCollection();

                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        // The transaction only reads; it is committed before the clone so the
                        // source objects are no longer open.
                        foreach (ObjectId id in (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))
                        {
                            DBObject dbObject = tr.GetObject(id, OpenMode.ForRead);

                            // Because && binds tighter than ||, this adds every entry that is not
                            // a block record, plus block records that are not layouts and not
                            // named *MODEL_SPACE; paper-space and model-space layouts are left
                            // out.
                            if (!(dbObject is BlockTableRecord) || !((BlockTableRecord)dbObject).IsLayout
                                                           && !((BlockTableRecord)dbObject).Name.ToUpper().Equals("*MODEL_SPACE"))
                            {
                                blockIds.Add(id);
                            }
                        }
                        tr.Commit();
                    }

                    // Zero collected blocks means nothing is cloned and the drawing stays
                    // unchanged.
                    if (blockIds.Count == 0)
                    {
                        // keine Blöcke verfügbar => Template wurde nicht gelesen => Block-Copy nicht erforderlich
                        return false;
                    }

                    Database destdb = actDoc.Database;
                    IdMapping mapping = new IdMapping();

                    using (DocumentLock doclock = actDoc.LockDocument())
                    {
                        // Replace overwrites same-named block definitions in the active drawing,
                        // so definitions there are brought in line with the template; the document
                        // lock is held for the clone.
                        destdb.WblockCloneObjects(blockIds,
                                                  destdb.BlockTableId,
                                                  mapping,
                                                  DuplicateRecordCloning.Replace,
                                                  false);
                    }
                    return true;
                }
            }
            catch (Exception)
            {
                IO.Logger.Log.Message(Properties.Resources.GuiIntegrationFehlerBeimBlockAbgleich);
            }
            return false;
        }
        /// <summary>
        /// Delete and reload the Gips workspace
        /// </summary>
        /// <returns></returns>
        public bool DeleteWorkspace()
        {
            // Set to true once switching to the GIPS workspace has succeeded, even if later steps
            // fail.
            bool worked = false;

            // Cache the variable
            var fileDiaVal = Application.GetSystemVariable("FILEDIA");

            // Here FILEDIA is turned off through the command queue, but the restore at the end
            // sets the system variable directly.
            if (fileDiaVal.ToString() != "0")
                Application.DocumentManager.CurrentDocument.SendStringToExecute("filedia 0 ", false, true, false);

            try
            {
                // An exception here, e.g. when no GIPS workspace exists, skips every step below
                // and worked stays false.
                Application.SetSystemVariable("WSCURRENT", GuiIntegration.WorkspaceName);
                worked = true;

                // Switches away to "Konstruieren" after GIPS was current.
                SetWorkspace();
                // Runs the host command with these literal arguments for the GIPS workspace.
                Application.DocumentManager.CurrentDocument.Editor.Command("arbeitsber", "l", GuiIntegration.WorkspaceName, "j");

                // Only a menu group named exactly "GIPS" is unloaded here; versioned groups are
                // handled by MenuLoad.
                if (GipsMenuGroup.HasMenuGroup(WorkspaceName))
                {
                    Application.DocumentManager.CurrentDocument.Editor.Command("_menuunload", GuiIntegration.WorkspaceName);
                }
            }
            catch (Exception)
            {
            }


            // Restores the cached value only if it was non-zero, matching the condition under
            // which it was turned off.
            if (fileDiaVal.ToString() != "0")
                Application.SetSystemVariable("FILEDIA", fileDiaVal);

            return worked;
        }

        // unload menu and reload support files
        public void LizenzumfangGeaendert(bool isGipsAdvanced)
        {
            // Set first, because CopyFiles and MenuLoad pick the menu file and group names from
            // the edition flag.
            IsGipsAdvanced = isGipsAdvanced;
            // Forced, so the menu file for the new edition replaces the copied one even when a
            // file is already there.
            CopyFiles(true, language);
            // unload is true, so every GIPS menu group is unloaded and the current edition's menu
            // is loaded again.
            MenuLoad(language, true);
        }
        #endregion

        /// <summary>
        /// Forwards each palette show or hide to the toolbar extension, which sets the palette
        /// button image; does nothing while the extension is null.
        /// </summary>
        public void paletteSet_StateChanged(object sender, PaletteSetStateEventArgs e)
        {
            _extensionBRX?.SetPaletteImage(e.NewState);
        }
    }
}
