/*
 * Integrates the add-in into the AutoCAD user interface. The constructor copies the partial CUIX
 * menu, help file, drawing template and icons from the installation folder into AutoCAD's support,
 * template and icon folders. It then loads the matching menu group and builds the quick-access
 * helper, the main palette and a default context-menu extension. IsGipsAdvanced chooses between
 * the full and light file and menu-group names, and LizenzumfangGeaendert switches it, then
 * recopies and reloads. Other members forward project and palette actions to GipsPalette, run a
 * floating menu palette, and import block definitions from the template.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Media;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.Windows;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;

using Microsoft.Win32;

using Evdania.Gips.Acad.Properties;
using Evdania.IO;
using Evdania.IO.Logger;
using HEManagerInterface;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;
using Autodesk.AutoCAD.EditorInput;
using System.Linq;
using System.IO.Compression;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Exception = System.Exception;
using MessageBox = System.Windows.Forms.MessageBox;
using Rectangle = System.Drawing.Rectangle;
using Evdania.Viewer.ManagerInterface;
using ListView = System.Windows.Forms.ListView;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;
using TreeView = System.Windows.Forms.TreeView;
using System.Runtime.InteropServices;
using System.Reflection;
using MenuItem = Autodesk.AutoCAD.Windows.MenuItem;

namespace Evdania.Gips.Acad
{
	/// <summary>
	/// Holds the AutoCAD-side state of the add-in; the static startUpPath it sets is also read by
	/// the static path and icon helpers.
	/// </summary>
	public class GuiIntegration
	{
		/// <summary>
		/// Status levels passed to the message button; CloseProject resets it with keineAngabe.
		/// </summary>
		public enum eError : int
		{
			Ok = 0,
			Warnings = 1,
			Errors = 2,
			keineAngabe = 3
		}

		private GipsPalette _gipsPalette;
		private IMessageButton _messageButton;
		/// <summary>
		/// Created in the constructor and also stored as _messageButton, so error images and the
		/// ribbon palette button go through the same object.
		/// </summary>
		private QATandAM _quatAndAm = null;
		public const string WorkspaceName = "GIPS";
		/// <summary>
		/// Replaced by "GIPS " plus the training-version text when the constructor is told a
		/// training licence is in use.
		/// </summary>
		private string _PalettenName = "GIPS"; // Bezeichnung der Palette

		/// <summary>
		/// WSCURRENT as read in the constructor, before MenuLoad and DeleteWorkspace switch
		/// workspaces.
		/// </summary>
		public string LastWorkspace = "";

		private const string WorkspaceDescription = "GIPS 8.5.1";

		private ICommand _helpMenuCommandHandler;

		private string language;

		internal GipsPalette GipsPalette
		{
			get { return _gipsPalette; }
		}

		public QATandAM QATAndAM
		{
			get { return _quatAndAm; }
		}

		/// <summary>
		/// Base file name of the partial menu. It is read after IsGipsAdvanced is set, so CopyFiles
		/// and MenuLoad follow a licence change.
		/// </summary>
		private string GipsPartial {

			get {
				return IsGipsAdvanced ? GipsVollPartial : GipsLightPartial;
			}
		}

		private static string TemplateName = "gips7.dwt";
		private static string GipsLightPartial = "gipsLightPartial";
		private static string GipsVollPartial = "gipsPartial";

		public string MenuGroupGipsVoll
		{
			get {
				return WorkspaceName + MenuGroupVersionString;
			}
		}

		public string MenuGroupGipsLight
		{
			get
			{
				return "GIPSLIGHT" + MenuGroupVersionString;
			}
		}

		public string MenuGroupGips
		{
			get
			{
				return IsGipsAdvanced ? MenuGroupGipsVoll : MenuGroupGipsLight;
			}
		}


		/// <summary>
		/// Joins major, minor and build without separators; for assembly version 8.5.1 this gives
		/// "851", so MenuGroupGipsVoll becomes "GIPS851".
		/// </summary>
		private string MenuGroupVersionString
		{
			get
			{
				var v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				return v.Major.ToString() + v.Minor.ToString() + v.Build.ToString();
			}
		}

		/// <summary>
		/// Written in braces as a DockingTools subkey name by CreatePaletteRegistryKey.
		/// </summary>
		private string paletteGuid = "3859BECF-265C-4AEA-971F-3528A970C4E0";

		public string Language
		{
			get {
				return language;
			}
		}

		
        private bool IsGipsAdvanced { get; set; }

		/// <summary>
		/// IsGipsAdvanced and startUpPath must be set before CopyFiles, because both the file names
		/// and the source folder depend on them. LastWorkspace is read before MenuLoad, because
		/// MenuLoad changes the current workspace through DeleteWorkspace. isFirstGipsStart is true
		/// only when MenuLoad actually issued _menuload.
		/// </summary>
		public GuiIntegration(string startUpPath, ICommand helpMenuCommandHandler, GetUcManager getUcManagerDel, bool isGipsAdvanced, bool isSchulungslizenz, string lang, string[] gipsToolbars, out bool isFirstGipsStart)
		{
			IsGipsAdvanced = isGipsAdvanced;
			if (isSchulungslizenz)
				_PalettenName = "GIPS " + Resources.Schulungsversion;

			GuiIntegration.startUpPath = startUpPath;
			this.language = lang;
			CopyFiles(false, lang);
			CopyStandardTemplate(false);
			LastWorkspace = Application.GetSystemVariable("WSCURRENT") as string;
			CopyIcons(false);
			isFirstGipsStart = this.MenuLoad(lang, false);
			_helpMenuCommandHandler = helpMenuCommandHandler;
			_quatAndAm = new QATandAM(this, _helpMenuCommandHandler);
			_messageButton = _quatAndAm;
			_gipsPalette = new GipsPalette(_PalettenName, getUcManagerDel);
			ContextMenuExtTest();
		}

		/// <summary>
		/// The existence check runs before Init. The palette is closed and reopened only when no
		/// QAT item with the id "gips_qat_palette" was present before, and reopening also refreshes
		/// the ribbon button image.
		/// </summary>
		public void CreateNewQAT()
		{
			bool bAlreadyExists = Autodesk.Windows.ComponentManager.QuickAccessToolBar.Items.Any(ent => ent.Id == "gips_qat_palette");

			_quatAndAm.Init();

			if (!bAlreadyExists)
			{
				ClosePalette();
				OpenPalette();
			}
		}

		/// <summary>
		/// Tries two localized standard workspace names in turn; if neither can be set, the current
		/// workspace stays as it is.
		/// </summary>
		public void SetWorkspace()
		{
			try
			{
				Application.SetSystemVariable("WSCURRENT", "Zeichnen und Beschriftung");
			}
			catch (Exception)
			{
				try
				{
					Application.SetSystemVariable("WSCURRENT", "Arbeitsbereich 2D-Zeichnen");
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Switches to a standard workspace only when WSCURRENT is empty or not a string.
		/// </summary>
		public void CheckWorkspace()
		{
			if (!string.IsNullOrEmpty(Application.GetSystemVariable("WSCURRENT") as string)) { return;  }
			SetWorkspace();
		}

		/// <summary>
		/// Loads the two 16-pixel PNGs from AutoCAD's icon folder, which CopyIcons fills, and adds
		/// a "GIPS" context menu with new-manhole and new-pipe items. A missing icon or any other
		/// failure is only logged, and the context menu is then left out.
		/// </summary>
		public static void ContextMenuExtTest()
		{
			try
			{
				Icon icoSchacht = Icon.FromHandle(new Bitmap(Path.Combine(AcadIconSupportPath, "schacht_new-16px.png")).GetHicon());
				Icon icoHaltung = Icon.FromHandle(new Bitmap(Path.Combine(AcadIconSupportPath, "haltung_new-16px.png")).GetHicon());
				ContextMenuExtension menu = new ContextMenuExtension();
				menu.Title = WorkspaceName;
				MenuItem menuItemSchachtNeu = new MenuItem(Resources.SchachtNeu, icoSchacht);
				menuItemSchachtNeu.Click += new System.EventHandler(SchachtNeu_Click);
				menu.MenuItems.Add(menuItemSchachtNeu);
				MenuItem menuItemHaltungNeu = new MenuItem(Resources.HaltungNeu, icoHaltung);
				menuItemHaltungNeu.Click += new System.EventHandler(HaltungNeu_Click);
				menu.MenuItems.Add(menuItemHaltungNeu);
				Application.AddDefaultContextMenuExtension(menu);
			}
			catch (Exception ex)
			{
				Logger.Log.Message(ex);
				Logger.Log.Message("Erweiterung des Defeult-Kontextmenüs konnte nicht initialisiert werden.");
			}
		}
		/// <summary>
		/// Forwards to the editor manager's network view; the same pattern is used by
		/// HaltungNeu_Click.
		/// </summary>
		private static void SchachtNeu_Click(object sender, System.EventArgs e)
		{
			HE_Editor.Core.EditorManager.Manager.NetzansichtOwner.NewSchacht();
		}
		private static void HaltungNeu_Click(object sender, System.EventArgs e)
		{
			HE_Editor.Core.EditorManager.Manager.NetzansichtOwner.NewHaltung();
		}

		/// <summary>
		/// _messageButton is null only if construction did not reach the QAT setup.
		/// </summary>
		public void SetErrorImage(eError aError)
		{
			if (_messageButton != null)
				_messageButton.SetErrorImage(aError);
		}

		/// <summary>
		/// Concatenated directly with relative names such as "Icons\\" and "support\\", so it has
		/// to end with a path separator.
		/// </summary>
		private static string startUpPath;
		public static string StartUpPath
		{
			get { return startUpPath; }
		}

		public void ShowCommandReference()
		{
			AcadApp.DocumentManager.MdiActiveDocument.Editor.WriteMessage(Resources.Befehlsreferenz);
		}

		public UCResult ResultUc
		{
			get { return _gipsPalette.ResultUc; }
		}

		private GipsRibbonTooltip ribbon;
		/// <summary>
		/// Keeps the tooltip object in a field so it lives as long as this instance.
		/// </summary>
		public void InitRibbon(GipsRibbonCommands cmds)
		{
			ribbon = new GipsRibbonTooltip(cmds, startUpPath);
			ribbon.AppendToolTip();
		}

		public ListView listView
		{
			get { return _gipsPalette.listView; }
		}
		public TreeView treeView
		{
			get { return _gipsPalette.treeView; }
		}

		public IUcTreeView ucViewer
		{
			get { return _gipsPalette.ucViewer; }
		}
		#region MenuePalette
		private UCMenue ucMenu;
		private Autodesk.AutoCAD.Windows.PaletteSet paletteMenu;
		/// <summary>
		/// A new UCMenue is built on every call, but the palette set with its fixed GUID is created
		/// only once. On later calls the two handlers are removed first so they are not attached
		/// twice. The palette is then undocked at 300x150 with its top-left corner at the centre of
		/// the main window; a window at (100,50) sized 1600x900 gives (900,500).
		/// </summary>
		public void ShowMenuPalette()
		{
			ucMenu = new UCMenue(GuiIntegration.AcadIconSupportPath);
			if (paletteMenu == null)
			{
				ucMenu.Init(UCMenue.EDirection.Horizontal270);
				paletteMenu = new Autodesk.AutoCAD.Windows.PaletteSet("GIPS Menue", new System.Guid("05BA5ACD-304A-4E57-99C5-673245BE775C"));
				paletteMenu.Style = Autodesk.AutoCAD.Windows.PaletteSetStyles.ShowPropertiesMenu |
				Autodesk.AutoCAD.Windows.PaletteSetStyles.ShowAutoHideButton |
				Autodesk.AutoCAD.Windows.PaletteSetStyles.ShowCloseButton;
				paletteMenu.MinimumSize = new System.Drawing.Size(10, 10);
				paletteMenu.Add("Menu", ucMenu);
				paletteMenu.DockEnabled = (Autodesk.AutoCAD.Windows.DockSides)(
				Autodesk.AutoCAD.Windows.DockSides.Left |
				Autodesk.AutoCAD.Windows.DockSides.Top |
				Autodesk.AutoCAD.Windows.DockSides.Right);
			}
			else
			{
				paletteMenu.StateChanged -= new Autodesk.AutoCAD.Windows.PaletteSetStateEventHandler(PaletteMenu_StateChanged);
				paletteMenu.Save -= new Autodesk.AutoCAD.Windows.PalettePersistEventHandler(PaletteMenu_Save);
			}
			paletteMenu.Dock = Autodesk.AutoCAD.Windows.DockSides.None;
			paletteMenu.Size = new System.Drawing.Size(300, 150);
			paletteMenu.Visible = true;
			paletteMenu.Location = new System.Drawing.Point(
				AcadApp.MainWindow.GetLocation().X + AcadApp.MainWindow.GetSize().Width / 2,
				AcadApp.MainWindow.GetLocation().Y + AcadApp.MainWindow.GetSize().Height / 2
			);
			paletteMenu.StateChanged += new Autodesk.AutoCAD.Windows.PaletteSetStateEventHandler(PaletteMenu_StateChanged);
			paletteMenu.Save += new Autodesk.AutoCAD.Windows.PalettePersistEventHandler(PaletteMenu_Save);
		}
		private void PaletteMenu_Save(object sender, Autodesk.AutoCAD.Windows.PalettePersistEventArgs e)
		{
		}

		/// <summary>
		/// On Show, size and layout follow the dock state: floating gives 350x150 and
		/// Horizontal270. Docked with Y below 30 is treated as a top dock and gives a 400x30
		/// horizontal strip. Any other docked position gives a 140x295 vertical panel.
		/// </summary>
		private void PaletteMenu_StateChanged(object sender, Autodesk.AutoCAD.Windows.PaletteSetStateEventArgs e)
		{
			if (e.NewState == Autodesk.AutoCAD.Windows.StateEventIndex.Show)
			{
				Autodesk.AutoCAD.Windows.PaletteSet p = sender as Autodesk.AutoCAD.Windows.PaletteSet;
				if (p != null)
				{
					if (p.Dock == Autodesk.AutoCAD.Windows.DockSides.None)
					{
						paletteMenu.Size = new System.Drawing.Size(350, 150);
						ucMenu.Init(UCMenue.EDirection.Horizontal270);
					}
					else
					{
						if (p.Location.Y < 30)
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
		#region Projekte

		/// <summary>
		/// Resets the error image to keineAngabe and hides the menu palette after the palette
		/// closes the project; an exception is shown to the user, not rethrown.
		/// </summary>
		public void CloseProject()
		{
			try
			{
				SetErrorImage(eError.keineAngabe);
				_gipsPalette.CloseProject();
				if (paletteMenu != null)
				{
					paletteMenu.Visible = false;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Shows the menu palette again, if it was ever created, after the palette opens the
		/// project.
		/// </summary>
		public void OpenProject()
		{
			try
			{
				_gipsPalette.OpenProject();
				if (paletteMenu != null)
				{
					paletteMenu.Visible = true;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region GIPS-Palette
		/// <summary>
		/// Subscribes after showing the palette, then calls the handler once with the current
		/// visibility, so the ribbon button image is right even if no StateChanged event follows.
		/// </summary>
		public void OpenPalette()
		{
			_gipsPalette.ShowPalette();
			_gipsPalette.GipsPalleteSet.StateChanged +=
				new Autodesk.AutoCAD.Windows.PaletteSetStateEventHandler(paletteSet_StateChanged);
			var state = _gipsPalette.GipsPalleteSet.Visible
				? Autodesk.AutoCAD.Windows.StateEventIndex.Show
				: Autodesk.AutoCAD.Windows.StateEventIndex.Hide;
			paletteSet_StateChanged
				(_gipsPalette.GipsPalleteSet, new Autodesk.AutoCAD.Windows.PaletteSetStateEventArgs(state));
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

		#region Operations
		/// <summary>
		/// Converts a GDI+ bitmap to a WPF image through its HBITMAP handle.
		/// </summary>
		public static ImageSource GetBitmap(Bitmap bitmap)
		{
			return Imaging.CreateBitmapSourceFromHBitmap(bitmap.GetHbitmap(), IntPtr.Zero, System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
		}

		/// <summary>
		/// Takes a square of iPixelWidth from the icon's top-left corner.
		/// </summary>
		public static ImageSource GetIcon(Icon ico, int iPixelWidth)
		{
			ImageSource img = Imaging.CreateBitmapSourceFromHIcon(ico.Handle, new System.Windows.Int32Rect(0, 0, iPixelWidth, iPixelWidth), BitmapSizeOptions.FromEmptyOptions());
			return img;
		}

		/// <summary>
		/// Reads startUpPath\Icons\ico and returns the frame whose width equals iPixelWidth, or the
		/// first frame if none matches. BitmapCacheOption.OnLoad decodes everything before the
		/// stream is disposed. A missing file shows a message box and returns null.
		/// </summary>
		public static ImageSource GetIcon(string ico, int iPixelWidth)
		{
			string iconPath = GuiIntegration.startUpPath + "Icons\\" + ico;
			if (File.Exists(iconPath))
			{
				using (Stream iconStream = new FileStream(iconPath, FileMode.Open, FileAccess.Read, FileShare.Read))
				{
					IconBitmapDecoder bitmapDecoder = new IconBitmapDecoder(iconStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
					BitmapFrame f = null;
					foreach (var bf in bitmapDecoder.Frames)
					{
						if (bf.PixelWidth == iPixelWidth)
						{
							f = bf;
							break;
						}
					}
					if (f == null)
					{
						f = bitmapDecoder.Frames[0];
					}
					return f;
				}
			}
			else
			{
				System.Windows.MessageBox.Show("File " + iconPath + " doesn't exist.");
				return null;
			}
		}

		/// <summary>
		/// Every step is queued with SendStringToExecute and runs after the current command ends.
		/// FILEDIA is set to 0 first so the unload opens no dialog.
		/// </summary>
		public void MenuUnload()
		{
			if (GipsMenuGroup.HasMenuGroup(MenuGroupGips))
			{
				var filedia = Application.GetSystemVariable("FILEDIA");
				if (filedia as Int32? != 0)
				{
					Application.DocumentManager.CurrentDocument.SendStringToExecute("filedia 0 ", false, true, false);
				}
				Application.DocumentManager.CurrentDocument.SendStringToExecute("_menuunload " + MenuGroupGips + " ", false, true, false);
				if (filedia as Int32? != 0)
				{
					// The restore is queued as well, so it runs after "filedia 0" and the unload.
					Application.DocumentManager.CurrentDocument.SendStringToExecute("filedia " + filedia + " ", false, true, false);
				}
			}
		}

		/// <summary>
		/// Returns true only when _menuload was issued. Returns false without any loading when the
		/// main menu is already a GIPS file; for example, MENUNAME "C:\S\gipsPartial.cuix" reduces
		/// to "gipspartial". That early return also skips the queued menubar, ribbon and filedia
		/// commands at the end.
		/// </summary>
		public bool MenuLoad(string language, bool unload = false)
		{
			var bDidload = false;
			CreatePaletteRegistryKey();
			try
			{
				// Erst prüfen, ob es schon vorhanden ist.
				var currentCui = Application.GetSystemVariable("MENUNAME").ToString();
				// Takes only the file name of the loaded main menu, lowercased and without its
				// extension, so it can be compared with the GIPS partial names. ".cuix" is stripped
				// before ".cui".
				currentCui = new FileInfo(currentCui).Name.ToLower().Replace(".cuix", "").Replace(".cui", "");
				if (currentCui == "gips" || currentCui == GipsVollPartial.ToLower() ||  currentCui == GipsLightPartial.ToLower())
				{
					//Kein neuer Menüload, alles wichtige läuft über die Gips Referenz und Zeichnungs-Datei
					return false;
				}
				// Quoted because the support folder path may contain spaces; CopyFiles placed the
				// partial file in this folder.
				string gipsCuix = "\"" + GuiIntegration.SupportPath + GipsPartial + ".cuix\"";

				// Editor.Command runs synchronously, so FILEDIA is already 0 when the unload and
				// load commands below run.
				Application.DocumentManager.CurrentDocument.Editor.Command("filedia", "0");

				bool unloadedGipsToolbar = false;

				// ########## DANGER ##########
				// NO JIG's ALLOWED IN Menuload or Menunload!!
				// ########## DANGER ##########

				string gipsMenuGroup = IsGipsAdvanced ? MenuGroupGipsVoll : MenuGroupGipsLight;
				// Non-German languages get an upper-case suffix; for example, the full version
				// with assembly version 8.5.1 and language "en" expects "GIPS851_EN", while "de"
				// keeps "GIPS851".
				if (!string.IsNullOrEmpty(language)) {
					if (!language.ToUpper().Equals("DE"))
						gipsMenuGroup += "_" + language.ToUpper();
                }
				try
				{
					// Unloads every GIPS menu group except the expected one, or all of them when
					// unload is true. After any unload, files and icons are recopied with force so
					// the next load reads fresh copies.
					foreach (string gipsMenuName in GipsMenuGroup.GetGipsMenuGroups())
					{
						if (gipsMenuName != gipsMenuGroup || unload)
						{
							Application.DocumentManager.CurrentDocument.Editor.Command("_menuunload", gipsMenuName);
							unloadedGipsToolbar = true;
						}
					}
					if (unloadedGipsToolbar)
					{
						CopyFiles(true, language);
						CopyIcons(true);
					}

					//Erst prüfen, ob es schon vorhanden ist.
					if (!GipsMenuGroup.HasMenuGroup(MenuGroupGips))
					{
						Application.DocumentManager.CurrentDocument.Editor.Command("_menuload", gipsCuix ?? "");
						bDidload = true;
					}
					// Runs even when no load happened; failures here and above fall into the empty
					// catch, so the queued commands at the end still run.
					DeleteWorkspace();
				}
				catch (Exception)
				{
				}

				// ########## DANGER ##########
				// NO JIG's ALLOWED IN Menuload or Menunload!!
				// ########## DANGER ##########
			}
			catch (Exception ex)
			{
				// Only failures outside the inner try, such as reading MENUNAME, reach this
				// message.
				Application.DocumentManager.CurrentDocument.Editor.WriteMessage(ex.Message);
			}

			// These run after the command in progress. FILEDIA ends as 1 whatever its value was
			// before.
			Application.DocumentManager.CurrentDocument.SendStringToExecute("_menubar 1 ", false, true, false);
			Application.DocumentManager.CurrentDocument.SendStringToExecute("_ribbon ", false, true, false);
			Application.DocumentManager.CurrentDocument.SendStringToExecute("filedia 1 ", false, true, false);
			return bDidload;
		}


		/// <summary>
		/// Only the exact lower-case "de" checks the unsuffixed group; any other value checks
		/// MenuGroupGipsVoll plus "_" and the upper-case language.
		/// </summary>
		public bool IsGipsAdvancedWorkspace(string language)
		{
			if (language == "de")
				return GipsMenuGroup.HasMenuGroup(MenuGroupGipsVoll);
			else
				return GipsMenuGroup.HasMenuGroup(MenuGroupGipsVoll + "_" + language.ToUpper());
		}


		/// <summary>
		/// Registers the palette as a docking tool with the open and close commands GIPS_PALETTE
		/// and GIPS_PALETTECLOSE. It reads the profile under HKCU, for example
		/// Software\Autodesk\AutoCAD\R24.1, then writes under HKLM. Any missing key, existing entry
		/// or exception, such as lacking write rights to HKLM, ends the method without a change.
		/// </summary>
		public void CreatePaletteRegistryKey()
		{
			try
			{
				Version v = Application.Version;
				string AutoCADRegBasePath =
					string.Format(@"Software\Autodesk\AutoCAD\R{0}.{1}", v.Major, v.Minor);
				RegistryKey autocadReg = Registry.CurrentUser.OpenSubKey(AutoCADRegBasePath);
				if (autocadReg == null)
					return;
				var currVer = autocadReg.GetValue("CurVer") as string;
				autocadReg.Close();
				if (string.IsNullOrEmpty(currVer))
					return;


				string guid = "{" + paletteGuid + "}";
				string RegPathToCheck = AutoCADRegBasePath + @"\" + currVer + @"\DockingTools\" + guid;
				RegistryKey checkReg = Registry.LocalMachine.OpenSubKey(RegPathToCheck);
				if (checkReg != null)
				{
					checkReg.Close();
					return;
				}
				string RegPathBase = AutoCADRegBasePath + @"\" + currVer + @"\DockingTools\";
				RegistryKey baseReg = Registry.LocalMachine.OpenSubKey(RegPathBase, true);
				if (baseReg == null)
					return;


				checkReg = baseReg.CreateSubKey(guid);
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


		/// <summary>
		/// Folder of the loaded main menu, including the trailing backslash; "C:\S\acad.cuix" gives
		/// "C:\S\". A name without a backslash gives an empty string.
		/// </summary>
		public static string SupportPath
		{
			get
			{
				string s = Application.GetSystemVariable("MENUNAME").ToString();
				int i = s.LastIndexOf(@"\") + 1;
				return s.Substring(0, i);
			}
		}

		/// <summary>
		/// "de" counts as no language. A localized file such as gipsPartialen.cuix falls back to
		/// the base name if it is absent from the installation support folder, and the copy always
		/// lands under the base name. With force, existing targets are deleted first; the .mnr of
		/// the same base name is removed whenever a new CUIX is copied. The first failure is logged
		/// and the remaining copies are skipped.
		/// </summary>
		public void CopyFiles(bool force, string lang)
		{

			string folderSupportPath = GuiIntegration.StartUpPath + @"support\";

			if (lang == "de")
				lang = null;

			string sFilenameAmdCuix = GipsPartial + ".cuix";
			string sFilenameCuix = String.IsNullOrEmpty(lang) ? sFilenameAmdCuix : GipsPartial + lang + ".cuix";

			try
			{
				string supportPath = GuiIntegration.SupportPath;
				if (!File.Exists(folderSupportPath + sFilenameCuix))
				{
					sFilenameCuix = sFilenameAmdCuix;
				}
				string fileNameMnr = GipsPartial + ".mnr";
				if (force && File.Exists(supportPath + sFilenameAmdCuix))
					File.Delete(supportPath + sFilenameAmdCuix);
				if (!(File.Exists(supportPath + sFilenameAmdCuix)))
				{
					if (File.Exists(supportPath + fileNameMnr))
						File.Delete(supportPath + fileNameMnr);
					File.Copy(folderSupportPath + sFilenameCuix, supportPath + sFilenameAmdCuix);
				}

				string sFilenameChw = "Gips.chm";
				if (force && File.Exists(supportPath + sFilenameChw))
					File.Delete(supportPath + sFilenameChw);
				if (!(File.Exists(supportPath + sFilenameChw)))
				{
					if (File.Exists(supportPath + sFilenameChw))
						File.Delete(supportPath + sFilenameChw);
					File.Copy(GuiIntegration.StartUpPath + sFilenameChw, supportPath + sFilenameChw);
				}


			}
			catch (Exception ex)
			{
				Logger.Log.Message("Fehler beim Kopieren (CopyFiles).");
				Logger.Log.Message(ex);
			}
		}

		/// <summary>
		/// TemplatePath from the profile's General section, with any trailing backslash removed
		/// because callers append "\" themselves.
		/// </summary>
		public static string AcadTemplatePath
		{
			get
			{
				object path = null;
				string s = "General";
				var o = AcadApp.UserConfigurationManager.OpenCurrentProfile();
				if (o != null)
					o = o.OpenSubsection(s);
				if (o != null)
					path = o.ReadProperty("TemplatePath", "");

				string ret = path as string;
				if (ret.EndsWith(@"\"))
					ret = ret.Substring(0, ret.Length - 1);
				return ret;
			}
		}

		/// <summary>
		/// IconFilePath from the profile's "General Configuration" section; null when that section
		/// cannot be opened.
		/// </summary>
		public static string AcadIconSupportPath
		{
			get
			{
				object path = null;
				string s = "General Configuration";
				var o = AcadApp.UserConfigurationManager.OpenCurrentProfile();
				if (o != null)
					o = o.OpenSubsection(s);
				if (o != null)
					path = o.ReadProperty("IconFilePath", "");
				else
					return null;

				return path as string;
			}
		}

		protected string GipsTemplatePath
		{
			get { return StartUpPath + @"Template"; }
		}
		/// <summary>
		/// Copies the template only when it is missing in AutoCAD's template folder or bOverwrite
		/// is set. The non-short-circuit | still evaluates the File.Exists check. A missing source
		/// template is reported in a message box, and copy errors are logged.
		/// </summary>
		public void CopyStandardTemplate(bool bOverwrite)
		{
			try
			{
				if (!File.Exists(GipsTemplatePath + @"\" + TemplateName))
				{
					MessageBox.Show("Fehlende Vorlagendatei " + TemplateName);
					return;
				}

				if (!File.Exists(AcadTemplatePath + @"\" + TemplateName) | bOverwrite)
				{
					File.Copy(GipsTemplatePath + @"\" + TemplateName, AcadTemplatePath + @"\" + TemplateName, bOverwrite);
				}
			}
			catch (Exception ex)
			{
				Logger.Log.Message(ex);
			}
		}
		
		/// <summary>
		/// Relative to StartUpPath.
		/// </summary>
		private string iconFilePath = Path.Combine("Support", "Icons.zip");
		/// <summary>
		/// Extracts each archive entry flat into the icon folder under entry.Name, so folders
		/// inside the archive are ignored. Existing files are kept unless force is set. A failure
		/// on one entry is logged and the next entry is still tried.
		/// </summary>
		public void CopyIcons(bool force)
		{
			string iconSupportPath = GuiIntegration.AcadIconSupportPath;

			if (string.IsNullOrEmpty(iconSupportPath))
			{
				Logger.Log.Message(Resources.CopyIconsIconSupportPathUnknown);
				return;
			}
			if (!HasWriteAccessToFolder(iconSupportPath))
			{
				Logger.Log.Message(string.Format(Resources.CopyIconsCouldNotWriteToIconSupportPath, iconSupportPath));
				return;
			}

			using (var archive = ZipFile.OpenRead(Path.Combine(StartUpPath, iconFilePath)))
			{
				foreach (var entry in archive.Entries)
				{

					try
					{
						string drawingIconPath = Path.Combine(AcadIconSupportPath, entry.Name);
						if (!force && File.Exists(drawingIconPath))
							continue;

						if (File.Exists(drawingIconPath))
							File.Delete(drawingIconPath);

						entry.ExtractToFile(drawingIconPath);

					}
					catch (Exception ex)
					{
						Logger.Log.Message(ex);
					}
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

		//Vollständigen Bock-Block-Abgleich durchführen, wenn auch die Template Datei geändert wurde.
		public bool CheckStandardBlockDefinitions()
		{
			try
			{
				Document doc = AcadApp.DocumentManager.MdiActiveDocument;
				using (Database db = new Database(false, true))
				{
					try
					{
						db.ReadDwgFile(Path.Combine(GipsTemplatePath, TemplateName), FileShare.ReadWrite, true, "");
					}
					catch (Exception ex)
					{
						MessageBox.Show("Can't read template file.");
						Logger.Log.Message("Fehler in GuiIntegration.CheckStandardBlockDefinitions");
						Logger.Log.Message(ex);
						return false;
					}

					ObjectIdCollection idsToClone = new ObjectIdCollection();
					using (Transaction tr = db.TransactionManager.StartTransaction())
					{
						BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
						foreach (var entry in bt)
						{
							ObjectId btrId = entry;
							DBObject dbObj = tr.GetObject(btrId, OpenMode.ForRead);
							if (!(dbObj is BlockTableRecord && ((dbObj as BlockTableRecord).IsLayout || ((dbObj as BlockTableRecord).Name.ToUpper() == "*MODEL_SPACE"))))
							{
								idsToClone.Add(btrId);
							}
						}
						tr.Commit();
					}
					if (idsToClone.Count == 0)
					{
						return false;
					}

					// The active document must be locked before its database is written from
					// outside a command.
					using (doc.LockDocument())
					{
						// Import Block-Definitionen
						Database destDb = doc.Database;
						using (IdMapping map = new IdMapping())
						{
							destDb.WblockCloneObjects(idsToClone, destDb.BlockTableId, map, DuplicateRecordCloning.Replace, false);
						}
					}
					return true;
				}
			}
			catch (Exception)
			{
				Logger.Log.Message(Resources.GuiIntegrationFehlerBeimBlockAbgleich);
			}
			return false;
		}

		/// <summary>
		/// Switching to the GIPS workspace throws if it does not exist. In that case bRet stays
		/// false and the rest of the block is skipped. Otherwise a standard workspace is made
		/// current, so the GIPS one is not active when the localized workspace command removes it.
		/// A menu group named GIPS is unloaded as well. FILEDIA is then set back to the value read
		/// at the start.
		/// </summary>
		public bool DeleteWorkspace()
		{
			bool bRet = false;

			var filedia = Application.GetSystemVariable("FILEDIA");

			if (filedia.ToString() != "0")
			{
				Application.DocumentManager.CurrentDocument.SendStringToExecute("filedia 0 ", false, true, false);
			}


			try
			{
				Application.SetSystemVariable("WSCURRENT", WorkspaceName);
				bRet = true;
				SetWorkspace();
				Application.DocumentManager.CurrentDocument.Editor.Command("arbeitsber", "l", WorkspaceName, "j");
				if (GipsMenuGroup.HasMenuGroup(WorkspaceName)) //Wenn Standard Arbeitsbereich GIPS benannt wurde.
					Application.DocumentManager.CurrentDocument.Editor.Command("_menuunload", WorkspaceName);
			}
			catch (Exception)
			{
			}

			if (filedia.ToString() != "0")
			{
				Application.SetSystemVariable("FILEDIA", filedia);
			}

			return bRet;
		}


		/// <summary>
		/// The flag is set first so GipsPartial and MenuGroupGips name the new variant. MenuLoad
		/// with unload true then removes every GIPS menu group before loading.
		/// </summary>
		public void LizenzumfangGeaendert(bool isGipsAdvanced)
		{
			IsGipsAdvanced = isGipsAdvanced;
			CopyFiles(true, language);
			MenuLoad(language, true);
		}

		/// <summary>
		/// Shows an orange plus when the palette is hidden and a grey one when it is shown, both at
		/// 16 pixels. Does nothing until the ribbon button exists.
		/// </summary>
		public void paletteSet_StateChanged(object sender, Autodesk.AutoCAD.Windows.PaletteSetStateEventArgs e)
		{
			if (_quatAndAm.RibbonButtonPalette != null)
			{
				if (e.NewState == Autodesk.AutoCAD.Windows.StateEventIndex.Hide)
				{
					_quatAndAm.RibbonButtonPalette.Image = GetIcon(Resources.PlusOrange, 16);
				}
				else if (e.NewState == Autodesk.AutoCAD.Windows.StateEventIndex.Show)
				{
					_quatAndAm.RibbonButtonPalette.Image = GetIcon(Resources.PlusGrey, 16);
				}
			}
		}


		#endregion
	}
}
