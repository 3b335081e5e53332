// Small classes of C1.Win.Command that no file declares, written from their callers: the "More"
// link, accessibility objects of links, tabs and the main menu, link drag state in customize and
// design mode, border lines of the bar renderer, DPI helpers of floating forms and docks, the dock
// guide themes, theme thickness reading, menu scrolling steps, type lookup by name, the floating
// host form of a page, the customizer dialog and the MDI window list command.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.Command
{
    /// <summary>The link a bar shows for the links that don't fit ("More" chevron).</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    internal class MoreCommandLink : C1CommandLink
    {
    }

    /// <summary>A command that lists the MDI child windows in its menu.</summary>
    [ToolboxItem(false), DesignTimeVisible(false)]
    public class C1CommandMdiList : C1Command
    {
    }

    public class OwnerChangedEventArgs : EventArgs
    {
        public OwnerChangedEventArgs(object oldOwner, object newOwner)
        {
        }
    }

    /// <summary>The accessible object of a command link: a menu item named after its text.</summary>
    internal class LinkAccessibleObject : AccessibleObject
    {
        private readonly C1CommandLink _link;
        private AccessibleStates _state = AccessibleStates.None;

        public LinkAccessibleObject(C1CommandLink link)
        {
            _link = link;
        }

        public override string Name => _link.Text ?? _link.Command?.Text;
        public override AccessibleRole Role => AccessibleRole.MenuItem;
        public override AccessibleStates State => _state | (_link.Enabled ? AccessibleStates.None : AccessibleStates.Unavailable);

        internal void NotifyStateChanged(ItemStateEnum state)
        {
            _state = state == ItemStateEnum.Hot || state == ItemStateEnum.Pressed || state == ItemStateEnum.Open
                ? AccessibleStates.HotTracked | AccessibleStates.Focused
                : AccessibleStates.None;
        }
    }

    internal class TabAccessibleObject : Control.ControlAccessibleObject
    {
        public TabAccessibleObject(C1DockingTab tab) : base(tab) { }

        public override AccessibleRole Role => AccessibleRole.PageTabList;
    }

    internal class MainMenuAccessibleObject : Control.ControlAccessibleObject
    {
        public MainMenuAccessibleObject(C1MainMenu menu) : base(menu) { }

        public override AccessibleRole Role => AccessibleRole.MenuBar;
    }

    /// <summary>The link being dragged in customize or design mode, and the link it would be inserted before.</summary>
    internal static class DragDropHelper
    {
        private static C1CommandLink s_dragged;
        private static C1CommandLink s_insertTarget;

        internal static bool IsActive => s_dragged != null;

        internal static void Begin(C1CommandLink link)
        {
            s_dragged = link;
            s_insertTarget = null;
        }

        internal static bool IsInsertLink(C1CommandLink link) => link != null && link == s_insertTarget;

        /// <summary>Any link but the "More" link may be dragged.</summary>
        internal static bool CanDragLink(C1CommandLink link) => link != null && !(link is MoreCommandLink);

        internal static void Cancel()
        {
            s_dragged = null;
            s_insertTarget = null;
        }

        /// <summary>In the designer a clicked link's command is selected, so the property grid shows it.</summary>
        internal static void m_b(C1CommandLink link)
        {
            ISite site = link?.Command?.Site ?? link?.Site;
            ISelectionService selection = site?.GetService(typeof(ISelectionService)) as ISelectionService;
            if (selection != null && link.Command != null)
                selection.SetSelectedComponents(new object[] { link.Command });
        }
    }

    internal static class DesignLinkDragHandler
    {
        internal static void BeginDrag(C1CommandLink link) => DragDropHelper.Begin(link);

        internal static void StartDrag(C1CommandLink link) => DragDropHelper.Begin(link);

        internal static void Reset() => DragDropHelper.Cancel();
    }

    /// <summary>Lines and frames of highlighted menu items.</summary>
    internal static class BorderRenderer
    {
        internal static void DrawRightLine(Graphics g, Rectangle r, Pen pen) => g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);

        internal static void DrawLeftLine(Graphics g, Rectangle r, Pen pen) => g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);

        /// <summary>A frame without its bottom edge (an open item whose submenu hangs below).</summary>
        internal static void DrawOpenBottomBorder(Graphics g, Rectangle r, Pen pen)
        {
            g.DrawLines(pen, new[] { new Point(r.Left, r.Bottom), new Point(r.Left, r.Top), new Point(r.Right - 1, r.Top), new Point(r.Right - 1, r.Bottom) });
        }

        /// <summary>A frame whose corners are cut by one pixel (drawn in the softer colour when asked).</summary>
        internal static void DrawSoftBorder(Graphics g, Rectangle r, Pen pen, Color cornerColor, bool softCorners)
        {
            if (r.Width < 3 || r.Height < 3)
            {
                g.DrawRectangle(pen, r.X, r.Y, Math.Max(0, r.Width - 1), Math.Max(0, r.Height - 1));
                return;
            }
            g.DrawLine(pen, r.Left + 1, r.Top, r.Right - 2, r.Top);
            g.DrawLine(pen, r.Left + 1, r.Bottom - 1, r.Right - 2, r.Bottom - 1);
            g.DrawLine(pen, r.Left, r.Top + 1, r.Left, r.Bottom - 2);
            g.DrawLine(pen, r.Right - 1, r.Top + 1, r.Right - 1, r.Bottom - 2);
            if (softCorners)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(128, cornerColor)))
                {
                    g.FillRectangle(brush, r.Left, r.Top, 1, 1);
                    g.FillRectangle(brush, r.Right - 1, r.Top, 1, 1);
                    g.FillRectangle(brush, r.Left, r.Bottom - 1, 1, 1);
                    g.FillRectangle(brush, r.Right - 1, r.Bottom - 1, 1, 1);
                }
            }
        }
    }

    internal static class ScaleHelper
    {
        /// <summary>A floating form keeps its client area in proportion when its DPI scale changes.</summary>
        internal static void ScaleClientSize(Form form, SizeF factor)
        {
            if (factor.Width > 0 && factor.Height > 0 && factor != new SizeF(1f, 1f))
                form.ClientSize = new Size((int)Math.Round(form.ClientSize.Width * factor.Width), (int)Math.Round(form.ClientSize.Height * factor.Height));
        }

        /// <summary>A dock's remembered sizes were measured at the old scale: they are dropped and measured again.</summary>
        internal static void InvalidateCachedSize(C1CommandDock dock, SizeF factor)
        {
            dock.ControlScaleFactors.Clear();
            dock.PerformLayout();
        }
    }

    /// <summary>Where the arrows of a dock guide image are, to tint the ones not offered.</summary>
    internal class GuideTheme
    {
        public Color ArrowColor;
        public int ArrowLeftTop, MoveLeft, MoveTop, MoveRight, MoveBottom;
    }

    /// <summary>The guide themes by docking style. The guide images here are blank placeholders, so no style has arrow positions.</summary>
    internal static class GuideThemes
    {
        internal static readonly Dictionary<DockingStyle, GuideTheme> ByStyle = new Dictionary<DockingStyle, GuideTheme>();
    }

    internal static class ThemeReader
    {
        /// <summary>A thickness of the theme; all sides -1 when the theme has none.</summary>
        internal static Padding GetThickness(MappedSettings theme, string path) => theme.GetThickness(path, new Padding(-1));
    }

    /// <summary>Lines a menu scrolls by when its scroll arrows are used.</summary>
    internal static class ScrollMenuDirect
    {
        public const int Up = -1;
        public const int Down = 1;
    }

    internal static class FindTypeByName
    {
        /// <summary>The type of that full name in the loaded assemblies (null when none has it).</summary>
        internal static Type Find(string typeName)
        {
            Type type = Type.GetType(typeName, false);
            if (type != null)
                return type;
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName, false);
                if (type != null)
                    return type;
            }
            return null;
        }
    }

    /// <summary>The window a page floats in when it is dragged out of its docking tab alone.</summary>
    internal class FloatingHostForm : Form
    {
        public FloatingHostForm()
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
        }
    }

    /// <summary>
    /// The customize dialog: the toolbars of the holder, each shown or hidden by its check box,
    /// and a button that ends customizing.
    /// </summary>
    public class C1CustomizerForm : Form
    {
        private readonly CheckedListBox _toolBars = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private readonly Button _close = new Button { Dock = DockStyle.Bottom, Text = Localization.Strings.UisCustomizeCustomize };
        private CustomizeManager _manager;

        public C1CustomizerForm()
        {
            Text = Localization.Strings.UisCustomizeCustomize;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Size = new Size(260, 300);
            Controls.Add(_toolBars);
            Controls.Add(_close);
            _close.Click += (s, e) => Close();
            _toolBars.ItemCheck += (s, e) => _manager?.SetToolBarVisible(e.Index, e.NewValue == CheckState.Checked);
        }

        internal void CompleteInit(CustomizeManager manager)
        {
            _manager = manager;
            _manager.NotifyCustomizeStarted();
            _toolBars.Items.Clear();
            for (int i = 0; i < manager.ToolBarCount; i++)
            {
                C1ToolBar bar = manager.GetToolBar(i);
                _toolBars.Items.Add(string.IsNullOrEmpty(bar.Text) ? bar.Name : bar.Text, bar.Visible);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_manager != null)
            {
                _manager.SetCustomizeMode(false);
                _manager.NotifyCustomizeEnded();
            }
            base.OnFormClosed(e);
        }
    }
}
