/*
 * Wraps a Helix truncated cone as a clickable 3D element tied to a KnotenDO, copying the cone's
 * content, diffuse material and bounds into the base element when it is built. On mouse down it
 * reports itself to the SchachtSchnittViewModel through SetLastCone and leaves the event
 * unhandled, so the event keeps routing.
 */
using HelixToolkit.Wpf;
using Evdania.Extran.Data.DataObjects;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using Evdania.HE_Editor.Core.Windows.ViewModels._3D;

namespace Evdania.HE_Editor.Core.Windows.ViewModels
{
    internal class UIElement3DManholeWrapper : EvdaniaUIElement3D
    {
        private KnotenDO _knoten;
        public KnotenDO Entity
        {
            get
            {
                return _knoten;
            }
            private set
            {
                _knoten = value;
            }
        }

        private TruncatedConeVisual3D _cone;
        private SchachtSchnittViewModel _viewModel;

        public UIElement3DManholeWrapper(TruncatedConeVisual3D truncCone, SchachtSchnittViewModel viewModel, KnotenDO knoten)
        {
            _viewModel = viewModel;

            _cone = truncCone;
            Visual3DModel = truncCone.Content;

            _knoten = knoten;

            // The same KnotenDO is kept both as Entity and as the base element's BusinessEntity.
            BusinessEntity = _knoten;

            // The cast throws InvalidCastException if the cone's material is not a
            // DiffuseMaterial.
            Material = (DiffuseMaterial)truncCone.Material;

            // The bounds are computed once here with the identity transform, so later changes to
            // the cone do not update them.
            BoundingBox = Visual3DHelper.FindBounds(_cone, Transform3D.Identity);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }


        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            _viewModel.SetLastCone(this);
            e.Handled = false;
        }
    }
}
