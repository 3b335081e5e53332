// The MDI part of the main menu, which the tree holds no file of, written from its callers (the
// main menu and the holder that merges a maximized MDI child's menu into it): while the active
// child is maximized, the main menu shows a system menu link for that child (restore, minimize,
// close).
using System.Windows.Forms;

namespace C1.Win.Command
{
    internal class MdiMenuHelper
    {
        private readonly C1MainMenu _menu;
        private C1CommandMenu _systemMenu;
        private C1CommandLink _systemLink;

        public MdiMenuHelper(C1MainMenu menu)
        {
            _menu = menu;
        }

        /// <summary>The menu may merge MDI children's menus.</summary>
        public bool CanMerge => _menu.CanMerge;

        /// <summary>The system menu link of a maximized child is on the main menu.</summary>
        public bool IsMerged { get; private set; }

        /// <summary>Links the helper put on the main menu (the system menu link while merged).</summary>
        public int RecordsCount => IsMerged ? 1 : 0;

        /// <summary>The main menu's form is an MDI container, so a child's system menu can be shown.</summary>
        public bool ShowsSystemMenu => (_menu.FindForm()?.IsMdiContainer ?? false) && CanMerge;

        /// <summary>The link that opens the maximized child's system menu.</summary>
        public C1CommandLink SystemMenuLink
        {
            get
            {
                if (_systemLink == null)
                {
                    _systemMenu = new C1CommandMenu { Text = "-" };
                    _systemMenu.CommandLinks.Add(new C1CommandLink(NewCommand("Restore", f => f.WindowState = FormWindowState.Normal)));
                    _systemMenu.CommandLinks.Add(new C1CommandLink(NewCommand("Minimize", f => f.WindowState = FormWindowState.Minimized)));
                    _systemMenu.CommandLinks.Add(new C1CommandLink(NewCommand("Close", f => f.Close())));
                    _systemLink = new C1CommandLink(_systemMenu);
                }
                return _systemLink;
            }
        }

        public C1CommandLink BarParent => _systemLink;

        public C1CommandMenu BarMerged => _systemMenu;

        private C1Command NewCommand(string text, System.Action<Form> action)
        {
            C1Command command = new C1Command { Text = text };
            command.Click += (s, e) =>
            {
                Form child = _menu.FindForm()?.ActiveMdiChild;
                if (child != null)
                    action(child);
            };
            return command;
        }

        /// <summary>The child is maximized: the system menu link shows.</summary>
        public void RecreateSystemTearOffs()
        {
            IsMerged = true;
            RecreatePanel();
        }

        /// <summary>The child is no longer maximized: the system menu link goes.</summary>
        public void ResetSystemTears()
        {
            if (IsMerged && _systemLink != null && _menu.CommandLinks.Contains(_systemLink))
                _menu.CommandLinks.Remove(_systemLink);
            IsMerged = false;
            RecreatePanel();
        }

        public void RecreatePanel()
        {
            _menu.PerformLayout();
            _menu.Invalidate();
        }
    }
}
