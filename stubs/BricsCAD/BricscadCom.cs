// Plain stand-in for the BricsCAD host's COM automation types (type libraries BricscadApp and BricscadDb), which the
// AutoCAD stand-in does not have: written for 101's toolbar extension (WorkspaceToolbarExtension, GipsToolbar). The
// application object (Application.AcadApplication) lists the menu groups the host has loaded: the main customization
// file's (MENUNAME) and its partial files' (what _menuload added), as the customization stand-in holds them; each
// menu group keeps its toolbars, each toolbar its buttons and separators, in memory. BricsCAD is a host program and is
// not rebuilt. Only the members called.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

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
            var names = new List<string> { main.MenuGroup.Name };
            names.AddRange(main.PartialCuiFiles.Select(f => new Bricscad.Customization.CustomizationSection(f).MenuGroup.Name));
            lock (groups)
            {
                foreach (string gone in groups.Keys.Where(k => !names.Contains(k, StringComparer.OrdinalIgnoreCase)).ToList())
                    groups.Remove(gone);
                var result = new List<AcadMenuGroup>();
                foreach (string name in names.Where(n => !string.IsNullOrEmpty(n)))
                {
                    if (!groups.TryGetValue(name, out AcadMenuGroup g))
                        groups[name] = g = new AcadMenuGroup(name);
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
        internal AcadMenuGroup(string name) { Name = name; Toolbars = new AcadToolbars(this); }

        public string Name { get; }
        public AcadToolbars Toolbars { get; }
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
        public AcadToolbar Add(string ToolbarName)
        {
            var toolbar = new AcadToolbar(ToolbarName, "tb" + ToolbarName.Replace(" ", ""));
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
