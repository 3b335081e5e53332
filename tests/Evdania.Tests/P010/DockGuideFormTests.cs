using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.Command;
using Xunit;

namespace Evdania.Tests.P010
{
    public class DockGuideFormTests
    {
        // During a drag the pane guide is shown again and again for the same tab; for a tab in
        // a floating window it stays over the floating window each time.
        [Fact]
        public void RepeatedShowForFloatingTabKeepsGuideOverFloatingWindow()
        {
            Assembly asm = typeof(C1CommandDock).Assembly;
            var from = new C1CommandDock();
            var tab = new C1DockingTab { Dock = DockStyle.None, Location = new Point(20, 20), Size = new Size(100, 80) };
            using (var floating = (Form)Activator.CreateInstance(asm.GetType("FloatingDockForm"), tab, from, tab, Point.Empty))
            using (var guide = (Form)Activator.CreateInstance(asm.GetType("DockGuideForm")))
            {
                var inner = new C1CommandDock { Dock = DockStyle.Fill };
                floating.Controls.Add(inner);
                inner.Controls.Add(tab);
                floating.Bounds = new Rectangle(100, 100, 400, 300);
                floating.Show();
                Application.DoEvents();
                MethodInfo showForTab = guide.GetType().GetMethod("ShowForTab", BindingFlags.Instance | BindingFlags.NonPublic);

                showForTab.Invoke(guide, new object[] { tab });
                Rectangle first = guide.Bounds;
                showForTab.Invoke(guide, new object[] { tab });

                Assert.Equal(floating.RectangleToScreen(floating.ClientRectangle), first);
                Assert.Equal(first, guide.Bounds);
            }
        }
    }
}
