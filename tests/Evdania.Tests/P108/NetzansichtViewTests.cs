using System;
using System.IO;
using System.Reflection;
using Evdania.Viewer.Core;
using Evdania.Viewer.KosimViewer;
using Xunit;

namespace Evdania.Tests.P108
{
    /// <summary>
    /// The net view that the viewer's main form creates in its InitializeComponent (FrmViewerMain.netzansicht), on the
    /// viewer manager that HE-Viewer's Main makes first. The form itself stops earlier, at its tree view's tooltip,
    /// whose component licence refuses (P098).
    /// </summary>
    public class NetzansichtViewTests : IDisposable
    {
        public void Dispose()
        {
            typeof(ViewerManager).GetField("manager", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        }

        // The view reads its two image lists from NetzansichtView.resources, which Viewer.dll lacked.
        [Fact]
        public void TheMainFormsNetViewIsBuilt()
        {
            ViewerManager.GetInstance(Path.GetDirectoryName(typeof(ViewerManager).Assembly.Location), null);
            using (var view = new NetzansichtView())
            {
                Assert.Equal(5, view.ImageListEinzeleinleiterIcons.Images.Count);
                Assert.Same(view.ImageListEinzeleinleiterIcons, view.ImageList);
                Assert.NotNull(view.Einstellungen);
            }
        }
    }
}
