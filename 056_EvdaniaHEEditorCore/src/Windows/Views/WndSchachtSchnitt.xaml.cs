/*
 * Window around a Helix viewport whose DataContext must be a SchachtSchnittViewModel. Mouse
 * movement hit-tests the viewport and passes the first hit visual, or null, to the view model's
 * Select. Closing the window disposes the view model.
 */
using HelixToolkit.Wpf;
using Evdania.HE_Editor.Core.Windows.ViewModels;
using System;
using System.Linq;
using System.Windows.Input;

namespace Evdania.HE_Editor.Core.Windows.Views
{
    public partial class WndSchachtSchnitt
    {
        public WndSchachtSchnitt()
        {
            InitializeComponent();
        }

        private void viewport_MouseMove(object sender, MouseEventArgs e)
        {
            HelixViewport3D hv3d = (HelixViewport3D)sender;
            SchachtSchnittViewModel vm = (SchachtSchnittViewModel)DataContext;
            // FirstOrDefault keeps only the first hit that FindHits returns, so overlapping
            // visuals behind it are ignored.
            Viewport3DHelper.HitResult? HitResult = Viewport3DHelper.FindHits(hv3d.Viewport, e.GetPosition(hv3d)).FirstOrDefault();
            if (HitResult != null)
            {
                vm.Select(HitResult.Visual);
            }
            else
            {
                vm.Select(null);

            }
        }

        private void wnd_Closed(object sender, EventArgs e)
        {
            ((SchachtSchnittViewModel)DataContext).Dispose();
        }

        public void ZoomExtends()
        {
            this.viewport.ZoomExtents();
        }
    }
}
