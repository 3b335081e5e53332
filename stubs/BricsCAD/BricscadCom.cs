// Plain stand-in for the BricsCAD host's COM automation types (type libraries BricscadApp and BricscadDb), which the
// AutoCAD stand-in does not have: written for 101's toolbar extension (WorkspaceToolbarExtension, GipsToolbar) and
// workspace (GipsWorkspaceBRX). The application object (Application.AcadApplication) lists the menu groups the host
// has loaded: the main customization file's (MENUNAME) and its partial files' (what _menuload added), as the
// customization stand-in holds them; each menu group has the toolbars (Toolbar) and pull-down menus (PopMenu) of its
// file's CUI XML and keeps the toolbars added to it, each toolbar its buttons and separators, in memory; a menu can be
// put on and taken off the menu bar. BricsCAD is a host program and is not rebuilt. Only the members called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Bricscad.ApplicationServices
{
    public static partial class Application
    {
        /// <summary>The host's COM application object (a BricscadApp.AcadApplication).</summary>
        public static object AcadApplication => BricscadApp.AcadApplication.Instance;
    }
}

namespace BricscadDb
{
    public enum AcToolbarDockStatus
    {
        acToolbarDockTop,
        acToolbarDockBottom,
        acToolbarDockLeft,
        acToolbarDockRight,
        acToolbarFloating
    }
}

namespace BricscadApp
{
    public class AcadApplication
    {
        internal static readonly AcadApplication Instance = new AcadApplication();

        private AcadApplication() { }

        public AcadMenuGroups MenuGroups { get; } = new AcadMenuGroups();
        public AcadMenuBar MenuBar { get; } = new AcadMenuBar();
    }

    /// <summary>The pull-down menus on the host's menu bar, in order.</summary>
    public class AcadMenuBar : IEnumerable
    {
        internal readonly List<AcadPopupMenu> menus = new List<AcadPopupMenu>();

        public int Count => menus.Count;
        public AcadPopupMenu Item(object Index) => Index is string name ? menus.First(m => m.Name == name) : menus[Convert.ToInt32(Index)];
        public IEnumerator GetEnumerator() => menus.ToList().GetEnumerator();
    }

    /// <summary>The pull-down and shortcut menus of a menu group.</summary>
    public class AcadPopupMenus : IEnumerable
    {
        private readonly List<AcadPopupMenu> menus;

        internal AcadPopupMenus(List<AcadPopupMenu> menus) { this.menus = menus; }

        public int Count => menus.Count;
        public AcadPopupMenu Item(object Index) => Index is string name ? menus.First(m => m.Name == name) : menus[Convert.ToInt32(Index)];
        public IEnumerator GetEnumerator() => menus.ToList().GetEnumerator();
    }

    public class AcadPopupMenu
    {
        internal AcadPopupMenu(string name, string tagString, bool shortcutMenu)
        {
            Name = name;
            TagString = tagString;
            ShortcutMenu = shortcutMenu;
        }

        public string Name { get; set; }
        /// <summary>The name without the mnemonic marks (&amp;).</summary>
        public string NameNoMnemonic => (Name ?? "").Replace("&", "");
        public string TagString { get; }
        public bool ShortcutMenu { get; }
        public bool OnMenuBar => AcadApplication.Instance.MenuBar.menus.Contains(this);

        public void InsertInMenuBar(object Index)
        {
            List<AcadPopupMenu> bar = AcadApplication.Instance.MenuBar.menus;
            if (bar.Contains(this))
                return;
            int i = Convert.ToInt32(Index);
            bar.Insert(i < 0 || i > bar.Count ? bar.Count : i, this);
        }

        public void RemoveFromMenuBar()
        {
            if (!AcadApplication.Instance.MenuBar.menus.Remove(this))
                throw new InvalidOperationException("E_FAIL: the menu is not on the menu bar");
        }
    }

    /// <summary>The loaded menu groups: the main customization file's and its partial files', by name; a group keeps
    /// its toolbars while it stays loaded.</summary>
    public class AcadMenuGroups : IEnumerable
    {
        private readonly Dictionary<string, AcadMenuGroup> groups = new Dictionary<string, AcadMenuGroup>(StringComparer.OrdinalIgnoreCase);

        private List<AcadMenuGroup> Loaded()
        {
            var main = new Bricscad.Customization.CustomizationSection(
                Convert.ToString(Bricscad.ApplicationServices.Core.Application.GetSystemVariable("MENUNAME")) + ".cuix");
            var files = new List<string> { main.CUIFileName };
            files.AddRange(main.PartialCuiFiles);
            var names = files.Select(f => new Bricscad.Customization.CustomizationSection(f).MenuGroup.Name).ToList();
            lock (groups)
            {
                foreach (string gone in groups.Keys.Where(k => !names.Contains(k, StringComparer.OrdinalIgnoreCase)).ToList())
                    groups.Remove(gone);
                var result = new List<AcadMenuGroup>();
                for (int i = 0; i < names.Count; i++)
                {
                    string name = names[i];
                    if (string.IsNullOrEmpty(name))
                        continue;
                    if (!groups.TryGetValue(name, out AcadMenuGroup g))
                        groups[name] = g = new AcadMenuGroup(name, files[i]);
                    if (!result.Contains(g))
                        result.Add(g);
                }
                return result;
            }
        }

        public int Count => Loaded().Count;

        /// <summary>A menu group by position or name.</summary>
        public AcadMenuGroup Item(object Index)
        {
            List<AcadMenuGroup> loaded = Loaded();
            if (Index is string name)
                return loaded.FirstOrDefault(g => string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase))
                       ?? throw new ArgumentException("E_INVALIDARG: " + name);
            return loaded[Convert.ToInt32(Index)];
        }

        public IEnumerator GetEnumerator() => Loaded().GetEnumerator();
    }

    public class AcadMenuGroup
    {
        private readonly string fileName;
        private AcadPopupMenus menus;

        internal AcadMenuGroup(string name, string fileName)
        {
            Name = name;
            this.fileName = fileName;
            Toolbars = new AcadToolbars(this);
            // the toolbars of the group's file (hidden until shown): UID as tag
            XDocument xml = ReadCui(fileName);
            if (xml != null)
                foreach (XElement tb in xml.Descendants().Where(e => e.Name.LocalName == "Toolbar" && e.Parent?.Name.LocalName == "ToolbarRoot"))
                    Toolbars.Add(tb.Elements().FirstOrDefault(e => e.Name.LocalName == "Name")?.Value ?? "", (string)tb.Attribute("UID")).Visible = false;
        }

        public string Name { get; }
        public AcadToolbars Toolbars { get; }

        /// <summary>The PopMenu entries of the group's file (read once): name, UID as tag, and whether it is a shortcut
        /// menu (its alias POP0, GRIPS or CM…).</summary>
        public AcadPopupMenus Menus => menus ?? (menus = new AcadPopupMenus(ReadMenus()));

        private List<AcadPopupMenu> ReadMenus()
        {
            var result = new List<AcadPopupMenu>();
            XDocument xml = ReadCui(fileName);
            if (xml == null)
                return result;
            foreach (XElement pop in xml.Descendants().Where(e => e.Name.LocalName == "PopMenu" && e.Parent?.Name.LocalName == "PopMenuRoot"))
            {
                string name = pop.Elements().FirstOrDefault(e => e.Name.LocalName == "Name")?.Value ?? "";
                var aliases = pop.Descendants().Where(e => e.Name.LocalName == "Alias").Select(e => e.Value.Trim().ToUpperInvariant());
                bool shortcut = aliases.Any(a => a == "POP0" || a == "GRIPS" || a.StartsWith("CM"));
                result.Add(new AcadPopupMenu(name, (string)pop.Attribute("UID") ?? "", shortcut));
            }
            return result;
        }

        /// <summary>A customization file's XML: a .cuix is a zip holding .cui files, a .cui is the XML itself.</summary>
        private static XDocument ReadCui(string fileName)
        {
            string path = (fileName ?? "").Trim().Trim('"').Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                if (!File.Exists(path))
                    return null;
                try
                {
                    using (ZipArchive zip = ZipFile.OpenRead(path))
                    {
                        ZipArchiveEntry entry = zip.Entries.FirstOrDefault(e => e.Name.EndsWith(".cui", StringComparison.OrdinalIgnoreCase));
                        if (entry == null)
                            return null;
                        using (Stream s = entry.Open())
                            return XDocument.Load(s);
                    }
                }
                catch (InvalidDataException)
                {
                    return XDocument.Load(path);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public class AcadToolbars : IEnumerable
    {
        private readonly List<AcadToolbar> toolbars = new List<AcadToolbar>();

        internal AcadToolbars(AcadMenuGroup parent) { Parent = parent; }

        public AcadMenuGroup Parent { get; }
        public int Count => toolbars.Count;

        /// <summary>A toolbar by position or name.</summary>
        public AcadToolbar Item(object Index)
        {
            if (Index is string name)
                return toolbars.FirstOrDefault(t => t.Name == name) ?? throw new ArgumentException("E_INVALIDARG: " + name);
            return toolbars[Convert.ToInt32(Index)];
        }

        /// <summary>A new, visible, empty toolbar; its tag is made from the name.</summary>
        public AcadToolbar Add(string ToolbarName) => Add(ToolbarName, null);

        internal AcadToolbar Add(string name, string tagString)
        {
            var toolbar = new AcadToolbar(name, tagString ?? "tb" + name.Replace(" ", ""));
            toolbars.Add(toolbar);
            return toolbar;
        }

        public IEnumerator GetEnumerator() => toolbars.ToList().GetEnumerator();
    }

    public interface IAcadToolbar : IEnumerable
    {
        string Name { get; set; }
        bool Visible { get; set; }
        string TagString { get; }
        int Count { get; }
        AcadToolbarItem Item(object Index);
        AcadToolbarItem AddToolbarButton(object Index, string Name, string HelpString, string Macro, object FlyoutButton = null);
        AcadToolbarItem AddSeparator(object Index);
        void Dock(BricscadDb.AcToolbarDockStatus Side);
    }

    public class AcadToolbar : IAcadToolbar
    {
        private readonly List<AcadToolbarItem> items = new List<AcadToolbarItem>();

        internal AcadToolbar(string name, string tagString) { Name = name; TagString = tagString; Visible = true; }

        public string Name { get; set; }
        public bool Visible { get; set; }
        public string TagString { get; }
        public int Count => items.Count;
        /// <summary>Where the toolbar is docked (floating until Dock is called).</summary>
        public BricscadDb.AcToolbarDockStatus DockStatus { get; private set; } = BricscadDb.AcToolbarDockStatus.acToolbarFloating;

        public AcadToolbarItem Item(object Index)
        {
            if (Index is string name)
                return items.FirstOrDefault(i => i.Name == name) ?? throw new ArgumentException("E_INVALIDARG: " + name);
            return items[Convert.ToInt32(Index)];
        }

        public AcadToolbarItem AddToolbarButton(object Index, string Name, string HelpString, string Macro, object FlyoutButton = null)
        {
            return Insert(Index, new AcadToolbarItem(Name, HelpString, Macro));
        }

        public AcadToolbarItem AddSeparator(object Index) => Insert(Index, new AcadToolbarItem("", "", null));

        private AcadToolbarItem Insert(object index, AcadToolbarItem item)
        {
            int i = Convert.ToInt32(index);
            if (i < 0 || i > items.Count)
                i = items.Count;
            items.Insert(i, item);
            return item;
        }

        public void Dock(BricscadDb.AcToolbarDockStatus Side) { DockStatus = Side; }

        public IEnumerator GetEnumerator() => items.ToList().GetEnumerator();
    }

    public interface IAcadToolbarItem
    {
        string Name { get; set; }
        string HelpString { get; set; }
        void SetBitmaps(string SmallIconName, string LargeIconName);
    }

    public class AcadToolbarItem : IAcadToolbarItem
    {
        internal AcadToolbarItem(string name, string helpString, string macro) { Name = name; HelpString = helpString; Macro = macro; }

        public string Name { get; set; }
        public string HelpString { get; set; }
        public string Macro { get; set; }
        public string SmallIconName { get; private set; }
        public string LargeIconName { get; private set; }

        public void SetBitmaps(string SmallIconName, string LargeIconName)
        {
            this.SmallIconName = SmallIconName;
            this.LargeIconName = LargeIconName;
        }
    }
}
