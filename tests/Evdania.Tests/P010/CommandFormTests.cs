using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.Command;
using Xunit;

namespace Evdania.Tests.P010
{
    public class CommandFormTests
    {
        // A form built as the program's designers build theirs (110's docks and docking tabs,
        // 051's toolbar with holder, commands and links).
        private sealed class DockForm : Form
        {
            public readonly C1CommandDock DockSide = new C1CommandDock();
            public readonly C1DockingTab DockTab = new C1DockingTab();
            public readonly C1DockingTabPage PageTree = new C1DockingTabPage();
            public readonly C1DockingTabPage PageLegend = new C1DockingTabPage();
            public readonly C1ToolBar ToolBar = new C1ToolBar();
            public readonly C1CommandHolder Holder = new C1CommandHolder();
            public readonly C1Command CmRemove = new C1Command();
            public readonly C1CommandLink LinkRemove = new C1CommandLink();
            public int Clicks;

            public DockForm()
            {
                ((ISupportInitialize)DockSide).BeginInit();
                DockSide.SuspendLayout();
                ((ISupportInitialize)DockTab).BeginInit();
                DockTab.SuspendLayout();
                PageTree.SuspendLayout();
                ((ISupportInitialize)Holder).BeginInit();
                SuspendLayout();
                DockSide.AllowFloat = false;
                DockSide.CentralTabMinimumSize = new CentralTabMinimumSize { Width = 20, WidthType = SizeType.Absolute };
                DockSide.Controls.Add(DockTab);
                DockSide.Dock = DockStyle.Left;
                DockSide.Id = 5;
                DockSide.Name = "dockSide";
                DockTab.Alignment = TabAlignment.Bottom;
                DockTab.BorderStyle = BorderStyle.None;
                DockTab.CanAutoHide = true;
                DockTab.Controls.Add(PageTree);
                DockTab.Controls.Add(PageLegend);
                DockTab.Name = "dockTabTree";
                DockTab.ShowCaption = true;
                DockTab.ShowSingleTab = false;
                DockTab.Size = new Size(200, 300);
                DockTab.TabSizeMode = TabSizeModeEnum.HotTrack;
                PageTree.CaptionVisible = true;
                PageTree.Controls.Add(new TreeView { Dock = DockStyle.Fill });
                PageTree.Name = "pageTree";
                PageTree.Text = "Baum";
                PageLegend.Name = "pageLegend";
                PageLegend.Text = "Legende";
                ToolBar.CommandHolder = Holder;
                ToolBar.CommandLinks.AddRange(new[] { LinkRemove });
                ToolBar.Movable = false;
                ToolBar.Name = "c1ToolBar1";
                Holder.Commands.Add(CmRemove);
                Holder.Owner = this;
                CmRemove.Name = "cmRemoveMachine";
                CmRemove.Text = "Entfernen";
                CmRemove.Click += (s, e) => Clicks++;
                LinkRemove.Command = CmRemove;
                ClientSize = new Size(600, 400);
                Controls.Add(ToolBar);
                Controls.Add(DockSide);
                Name = "FrmTest";
                ((ISupportInitialize)DockSide).EndInit();
                DockSide.ResumeLayout(false);
                ((ISupportInitialize)DockTab).EndInit();
                DockTab.ResumeLayout(false);
                PageTree.ResumeLayout(false);
                ((ISupportInitialize)Holder).EndInit();
                ResumeLayout(false);
            }
        }

        private static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        private static void ClickAt(Control c, Point p)
        {
            Raise(c, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
            Raise(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
            Raise(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
        }

        private static Point Center(Rectangle r) => new Point(r.X + r.Width / 2, r.Y + r.Height / 2);

        // The docking tab shows its first page; clicking the second tab selects it. Clicking the
        // toolbar's button runs its command's Click. The components' licence check (TypeGuard in
        // the holder, dock and toolbar) refuses, as no key exists; it only records a success, so
        // the form is built and works after the refusal.
        [Fact]
        public void DockingTabSelectsByTabAndToolbarButtonRaisesClick()
        {
            using (var form = new DockForm())
            {
                form.Show();
                Application.DoEvents();

                Assert.Equal(2, form.DockTab.TabPages.Count);
                Assert.Same(form.PageTree, form.DockTab.SelectedTab);
                Assert.True(form.PageTree.Visible);

                ClickAt(form.DockTab, Center(form.PageLegend.TabBounds));
                Application.DoEvents();
                Assert.Same(form.PageLegend, form.DockTab.SelectedTab);
                Assert.True(form.PageLegend.Visible);
                Assert.False(form.PageTree.Visible);

                Rectangle button = form.LinkRemove.Bounds;
                Assert.False(button.IsEmpty);
                ClickAt(form.ToolBar, Center(button));
                Application.DoEvents();
                Assert.Equal(1, form.Clicks);
            }
        }

        // The designers keep the default text direction: their tabs get the size of horizontal ones.
        [Fact]
        public void DefaultTextDirectionSizesTabsAsHorizontalText()
        {
            using (var form = new DockForm())
            using (var horizontal = new DockForm())
            {
                horizontal.DockTab.TextDirection = TabTextDirectionEnum.Horizontal;
                form.Show();
                horizontal.Show();
                Application.DoEvents();
                Assert.Equal(horizontal.PageLegend.TabBounds.Size, form.PageLegend.TabBounds.Size);
            }
        }

        // 108 reads and sets AutoHiding on its tree tab: auto-hidden, the tab shrinks to its strip
        // of tab buttons and its dock with it; pinned again, both take their docked size back.
        [Fact]
        public void AutoHidingCollapsesTabAndDockAndPinningRestoresThem()
        {
            using (var form = new DockForm())
            {
                form.Show();
                Application.DoEvents();
                Size docked = form.DockTab.Size;

                form.DockTab.AutoHiding = true;
                Application.DoEvents();
                Assert.True(form.DockTab.AutoHiding);
                Assert.True(form.DockTab.Width < docked.Width);
                Assert.Equal(form.DockTab.Width, form.DockSide.Width);

                form.DockTab.AutoHiding = false;
                Application.DoEvents();
                Assert.False(form.DockTab.AutoHiding);
                Assert.Equal(docked, form.DockTab.Size);
                Assert.Same(form.PageTree, form.DockTab.SelectedTab);
            }
        }

        // 090's DockPageManager moves a page into another docking tab with TabPages.Add and clears
        // the others with RemoveAt: the page leaves its old tab, which selects what is left.
        [Fact]
        public void PageAddedToAnotherTabLeavesItsOldTab()
        {
            using (var form = new DockForm())
            {
                var other = new C1DockingTab { Dock = DockStyle.Fill };
                form.Controls.Add(other);
                form.Show();
                form.DockTab.SelectedIndex = 1;
                Application.DoEvents();

                other.TabPages.Add(form.PageLegend);
                Application.DoEvents();

                Assert.Same(other, form.PageLegend.Parent);
                Assert.Equal(1, other.TabPages.Count);
                Assert.Equal(1, form.DockTab.TabPages.Count);
                Assert.Same(form.PageTree, form.DockTab.SelectedTab);

                other.TabPages.RemoveAt(0);
                Assert.Equal(0, other.TabPages.Count);
                Assert.Null(form.PageLegend.Parent);
            }
        }

        // A control given another command at runtime runs only the new one, once per click.
        [Fact]
        public void ReassignedExtenderCommandRunsOncePerClick()
        {
            using (var holder = new C1CommandHolder())
            using (var button = new Button())
            {
                var first = new C1Command();
                var second = new C1Command();
                int firstClicks = 0, secondClicks = 0;
                first.Click += (s, e) => firstClicks++;
                second.Click += (s, e) => secondClicks++;
                holder.SetC1Command(button, first);
                holder.SetC1Command(button, second);
                Raise(button, "OnClick", EventArgs.Empty);
                Assert.Equal(0, firstClicks);
                Assert.Equal(1, secondClicks);
            }
        }

        // The image store crops and centres the rectangle to the image on every call, also when
        // it hands out the image it made on an earlier call.
        [Fact]
        public void ImageStoreCropsRectangleAlsoForCachedImage()
        {
            using (var image = new Bitmap(8, 8))
            {
                for (int call = 0; call < 2; call++)
                {
                    Rectangle rect = new Rectangle(0, 0, 20, 20);
                    ImageStore.GetImage(image, Color.Transparent, Color.Empty, ref rect);
                    Assert.Equal(new Rectangle(6, 6, 8, 8), rect);
                }
            }
        }

        // A layout saved with unnamed pages in two docking tabs names each page after its tab,
        // so restoring finds each page for its own tab.
        [Fact]
        public void UnnamedPagesOfTwoTabsGetDistinctLayoutNames()
        {
            using (var left = new C1DockingTab { Name = "dockTabLeft" })
            using (var right = new C1DockingTab { Name = "dockTabRight" })
            {
                left.TabPages.Add(new C1DockingTabPage());
                right.TabPages.Add(new C1DockingTabPage());
                foreach (C1DockingTab tab in new[] { left, right })
                    Activator.CreateInstance(typeof(C1DockingTabReflector), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { tab, null }, null);
                Assert.NotEqual(left.TabPages[0].Name, right.TabPages[0].Name);
            }
        }

        // A page colour saved in a layout comes back as the same colour.
        [Fact]
        public void SavedPageColorIsRestored()
        {
            using (var page = new C1DockingTabPage { TabBackColor = Color.FromArgb(255, 10, 20, 30) })
            using (var restored = new C1DockingTabPage())
            {
                object reflector = Activator.CreateInstance(typeof(C1DockingTabPageReflector), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { page, new[] { "TabBackColor" } }, null);
                typeof(C1DockingTabPageReflector).GetMethod("ApplyProperties", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(reflector, new object[] { restored });
                Assert.Equal(page.TabBackColor.ToArgb(), restored.TabBackColor.ToArgb());
            }
        }
    }
}
