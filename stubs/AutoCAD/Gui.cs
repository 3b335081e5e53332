// Plain stand-in for the AutoCAD host's user interface API, written for 102's palette, ribbon and menu integration
// (GuiIntegration, GipsPalette, GipsMenuGroup, GipsRibbonTooltip, QATandAM): palette sets (Autodesk.AutoCAD.Windows;
// their tabs are kept in order, shown or hidden, no window is drawn), the drawing's default context menu, the ribbon's
// quick access toolbar, application menu and tooltips (Autodesk.Windows), and the customization files (CUI,
// Autodesk.AutoCAD.Customization): the main file and its partial files, held in memory by path, each with the name of
// its menu group (read from the file's CUI XML where the file is there). The command line's _menuload and
// _menuunload (Editor.Command) add and remove a partial file of the main one (MENUNAME). Only the members called.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.AutoCAD.Windows
{
    [Flags]
    public enum PaletteSetStyles
    {
        ShowPropertiesMenu = 0x2, ShowAutoHideButton = 0x4, ShowCloseButton = 0x8, NameEditable = 0x10,
        ShowTabForSingle = 0x40, UsePaletteNameAsTitleForSingle = 0x80, Snappable = 0x100
    }

    [Flags]
    public enum DockSides { None = 0, Left = 0x1000, Right = 0x2000, Top = 0x4000, Bottom = 0x8000 }

    public enum StateEventIndex { Hide = 0, Show = 1, ThemeChange = 2 }

    public class PaletteSetStateEventArgs : EventArgs
    {
        public PaletteSetStateEventArgs(StateEventIndex newState) { NewState = newState; }
        public StateEventIndex NewState { get; }
    }

    public delegate void PaletteSetStateEventHandler(object sender, PaletteSetStateEventArgs e);

    public class PalettePersistEventArgs : EventArgs { }

    public delegate void PalettePersistEventHandler(object sender, PalettePersistEventArgs e);

    /// <summary>A tab of a palette set: its name and what it shows (a Windows Forms control or a WPF element).</summary>
    public class Palette
    {
        internal Palette(string name, object content) { Name = name; Content = content; }
        public string Name { get; set; }
        public object Content { get; }
    }

    /// <summary>A dockable window of tabs; showing and hiding it raises StateChanged.</summary>
    public class PaletteSet
    {
        private readonly List<Palette> palettes = new List<Palette>();
        private bool visible;

        public PaletteSet(string name, Guid toolId) { Name = name; Text = name; Id = toolId; }

        public Guid Id { get; }
        public string Name { get; set; }
        public string Text { get; set; }
        public PaletteSetStyles Style { get; set; }
        public System.Drawing.Size MinimumSize { get; set; }
        public System.Drawing.Size Size { get; set; }
        public System.Drawing.Point Location { get; set; }
        public DockSides DockEnabled { get; set; }
        public DockSides Dock { get; set; }
        /// <summary>The index of the tab in front (-1 without tabs).</summary>
        public int ActiveIndex { get; private set; } = -1;
        public int Count => palettes.Count;
        public Palette this[int index] => palettes[index];

        public event PaletteSetStateEventHandler StateChanged;
        public event PalettePersistEventHandler Load;
        public event PalettePersistEventHandler Save;

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value)
                    return;
                visible = value;
                StateChanged?.Invoke(this, new PaletteSetStateEventArgs(value ? StateEventIndex.Show : StateEventIndex.Hide));
            }
        }

        public Palette Add(string name, System.Windows.Forms.Control control) => AddTab(name, control);
        public Palette AddVisual(string name, System.Windows.UIElement element) => AddTab(name, element);

        private Palette AddTab(string name, object content)
        {
            Palette p = new Palette(name, content);
            palettes.Add(p);
            return p;
        }

        public void Remove(int index)
        {
            palettes.RemoveAt(index);
            if (ActiveIndex >= palettes.Count)
                ActiveIndex = palettes.Count - 1;
        }

        public void Activate(int index)
        {
            if (index < 0 || index >= palettes.Count)
                throw new ArgumentOutOfRangeException(nameof(index));
            ActiveIndex = index;
        }
    }

    /// <summary>An entry of a context menu the plug-in adds to the host's.</summary>
    public class MenuItem
    {
        public MenuItem(string text) { Text = text; }
        public MenuItem(string text, System.Drawing.Icon icon) { Text = text; Icon = icon; }
        public string Text { get; set; }
        public System.Drawing.Icon Icon { get; set; }
        public bool Enabled { get; set; } = true;
        public event EventHandler Click;
        /// <summary>What choosing the entry does.</summary>
        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class MenuItemCollection : List<MenuItem> { }

    public class ContextMenuExtension
    {
        public string Title { get; set; }
        public MenuItemCollection MenuItems { get; } = new MenuItemCollection();
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static partial class Application
    {
        /// <summary>The extensions of the drawing's default context menu, in the order added.</summary>
        public static List<Windows.ContextMenuExtension> DefaultContextMenuExtensions { get; } = new List<Windows.ContextMenuExtension>();
        public static void AddDefaultContextMenuExtension(Windows.ContextMenuExtension extension) { DefaultContextMenuExtensions.Add(extension); }
        public static void RemoveDefaultContextMenuExtension(Windows.ContextMenuExtension extension) { DefaultContextMenuExtensions.Remove(extension); }
    }

    public static class DocumentCollectionExtension
    {
        /// <summary>A new drawing from a template; it becomes the active one.</summary>
        public static Document Add(DocumentCollection documents, string templateFileName) => documents.Add(templateFileName);
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public partial class BlockTableRecord
    {
        /// <summary>The block of a layout: the model space or a paper space (the stand-in's drawings have no layouts
        /// of their own, so this goes by the reserved names).</summary>
        public bool IsLayout => Name != null && (Name.Equals(ModelSpace, StringComparison.OrdinalIgnoreCase)
            || Name.StartsWith("*Paper_Space", StringComparison.OrdinalIgnoreCase));
    }
}

namespace Autodesk.Windows
{
    /// <summary>An item of the ribbon, the quick access toolbar or the application menu.</summary>
    public class RibbonItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool ShowText { get; set; }
        public bool ShowImage { get; set; } = true;
        public object ToolTip { get; set; }
        public System.Windows.Media.ImageSource Image { get; set; }
        public System.Windows.Media.ImageSource LargeImage { get; set; }
    }

    public class RibbonItemCollection : Collection<RibbonItem> { }

    public class RibbonButton : RibbonItem
    {
        public System.Windows.Input.ICommand CommandHandler { get; set; }
        public object CommandParameter { get; set; }
        /// <summary>What a click does: the command handler is run with the command parameter.</summary>
        public void PerformClick()
        {
            if (CommandHandler != null && CommandHandler.CanExecute(CommandParameter))
                CommandHandler.Execute(CommandParameter);
        }
    }

    public class QuickAccessToolBarSource
    {
        public RibbonItemCollection Items { get; } = new RibbonItemCollection();
        public void AddStandardItem(RibbonItem item) { Items.Add(item); }
    }

    public class ApplicationMenuItem : RibbonButton { }

    public class ApplicationMenu
    {
        public RibbonItemCollection MenuContent { get; } = new RibbonItemCollection();
    }

    public class RibbonToolTip
    {
        public string Title { get; set; }
        public string Command { get; set; }
        public object Content { get; set; }
        public object ExpandedContent { get; set; }
    }

    public static class ComponentManager
    {
        public static QuickAccessToolBarSource QuickAccessToolBar { get; } = new QuickAccessToolBarSource();
        public static ApplicationMenu ApplicationMenu { get; } = new ApplicationMenu();
        public static event EventHandler ToolTipOpened;
        /// <summary>A tooltip of the ribbon opens (the host raises this; sender is the tooltip).</summary>
        public static void RaiseToolTipOpened(Autodesk.Internal.Windows.ToolTip toolTip) { ToolTipOpened?.Invoke(toolTip, EventArgs.Empty); }
    }
}

namespace Autodesk.Internal.Windows
{
    /// <summary>The host's tooltip window: its content is a RibbonToolTip or a text.</summary>
    public class ToolTip
    {
        public object Content { get; set; }
    }
}

namespace Autodesk.AutoCAD.Customization
{
    public class MenuGroup
    {
        public string Name { get; set; }
    }

    /// <summary>The partial files of a customization file, by path.</summary>
    public class PartialCuiFileCollection : List<string>
    {
        public new bool Contains(string fileName) => this.Any(f => CustomizationSection.SamePath(f, fileName));
        public new bool Remove(string fileName)
        {
            int i = FindIndex(f => CustomizationSection.SamePath(f, fileName));
            if (i < 0)
                return false;
            RemoveAt(i);
            return true;
        }
    }

    /// <summary>A customization file as the host holds it: its menu group and its partial files. The host keeps one
    /// state per file (by path): the menu group's name is read from the file's CUI XML (a .cuix is a zip of CUI
    /// files) when it is there, else it is the file's name without extension, upper case.</summary>
    public class CustomizationSection
    {
        private static readonly Dictionary<string, CustomizationSection> loaded = new Dictionary<string, CustomizationSection>(StringComparer.OrdinalIgnoreCase);

        private readonly CustomizationSection state;
        private readonly MenuGroup menuGroup;
        private readonly PartialCuiFileCollection partials;

        public CustomizationSection(string fileName)
        {
            string key = Key(fileName);
            lock (loaded)
            {
                if (!loaded.TryGetValue(key, out state))
                {
                    menuGroup = new MenuGroup { Name = ReadMenuGroupName(fileName) };
                    partials = new PartialCuiFileCollection();
                    loaded[key] = this;
                    state = this;
                }
            }
            CUIFileName = fileName;
        }

        public string CUIFileName { get; }
        public MenuGroup MenuGroup => state.menuGroup;
        public PartialCuiFileCollection PartialCuiFiles => state.partials;

        /// <summary>The state is kept in memory; saving writes nothing.</summary>
        public bool Save() => true;

        internal static bool SamePath(string a, string b) => string.Equals(Key(a), Key(b), StringComparison.OrdinalIgnoreCase);

        private static string Key(string fileName)
        {
            string f = (fileName ?? "").Trim().Trim('"').Replace('\\', Path.DirectorySeparatorChar);
            try { return Path.GetFullPath(f); } catch (Exception) { return f; }
        }

        private static string ReadMenuGroupName(string fileName)
        {
            string path = (fileName ?? "").Trim().Trim('"').Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                if (File.Exists(path))
                {
                    XDocument xml = null;
                    try
                    {
                        using (ZipArchive zip = ZipFile.OpenRead(path))
                        {
                            ZipArchiveEntry entry = zip.Entries.FirstOrDefault(e => e.Name.EndsWith(".cui", StringComparison.OrdinalIgnoreCase));
                            if (entry != null)
                                using (Stream s = entry.Open())
                                    xml = XDocument.Load(s);
                        }
                    }
                    catch (InvalidDataException)
                    {
                        xml = XDocument.Load(path);
                    }
                    string name = xml?.Descendants().FirstOrDefault(e => e.Name.LocalName == "MenuGroup")?.Attribute("Name")?.Value;
                    if (!string.IsNullOrEmpty(name))
                        return name;
                }
            }
            catch (Exception)
            {
            }
            return Path.GetFileNameWithoutExtension(path.Replace('\\', '/').Split('/').Last()).ToUpperInvariant();
        }

        /// <summary>The command line's menu commands: "_menuload file" adds the file to the main customization file's
        /// partial files (MENUNAME + ".cuix"), "_menuunload group" removes the partial file of that menu group.</summary>
        internal static void MenuCommand(object[] parameter)
        {
            if (parameter.Length < 2)
                return;
            string command = Convert.ToString(parameter[0]).Trim().TrimStart('_').ToLowerInvariant();
            string argument = Convert.ToString(parameter[1]).Trim().Trim('"');
            if (command != "menuload" && command != "menuunload")
                return;
            CustomizationSection main = new CustomizationSection(Convert.ToString(ApplicationServices.Core.Application.GetSystemVariable("MENUNAME")) + ".cuix");
            if (command == "menuload")
            {
                // A file loaded anew is read anew.
                lock (loaded)
                    loaded.Remove(Key(argument));
                if (!main.PartialCuiFiles.Contains(argument))
                    main.PartialCuiFiles.Add(argument);
                return;
            }
            foreach (string partial in main.PartialCuiFiles.ToList())
                if (string.Equals(new CustomizationSection(partial).MenuGroup.Name, argument, StringComparison.OrdinalIgnoreCase))
                    main.PartialCuiFiles.Remove(partial);
        }
    }
}
