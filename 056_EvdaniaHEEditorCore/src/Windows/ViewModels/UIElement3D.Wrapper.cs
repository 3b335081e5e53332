/*
 * Wraps a pipe mesh from a shaft cross-section view model as a hit-testable 3D element. The
 * constructor takes the mesh's content and material as its own model and material, stores the edge
 * and its distal node, and builds a box around the pipe. Pressing the mouse on the pipe registers
 * it with the view model through SetLastCone. Leaving the pipe clears that registration and puts
 * the stored material back on the model. ShowOtherManhole opens the cross-section dialog for the
 * distal node.
 */
namespace Evdania.HE_Editor.Core.Windows.ViewModels
{
  using System.Windows.Input;
  using System.Windows.Media.Media3D;

  using HelixToolkit.Wpf;

  using Evdania.Business.Framework;
  using Evdania.Extran.Data.DataObjects;
  using Evdania.HE_Editor.Core.Windows.ViewModels._3D;

  internal class UIElement3DPipeWrapper : EvdaniaUIElement3D
  {
    public UIElement3DPipeWrapper(SchachtSchnittViewModel.SchachtSchnittPipeInfo pipeInfo, SchachtSchnittViewModel viewModel, KanteDO kante, KnotenDO knotenDistal)
    {
      _viewModel = viewModel;
      _kante = kante;
      // The edge object also serves as the business entity, so the base class and Entity refer to
      // the same instance.
      BusinessEntity = _kante;
      _knotenDistal = knotenDistal;
      PipeInfo = pipeInfo;
      InternalUIElement = pipeInfo.Mesh;

      Visual3DModel = pipeInfo.Mesh.Content;
      // The cast throws InvalidCastException if the mesh carries any material other than a
      // DiffuseMaterial.
      Material = (DiffuseMaterial) pipeInfo.Mesh.Material;

      // Must run after PipeInfo is assigned, because the box is computed from its length, profile
      // height and origin.
      CreateBoundingBox();
    }

    public SchachtSchnittViewModel.SchachtSchnittPipeInfo PipeInfo { get; private set; }

    public MeshElement3D InternalUIElement { get; private set; }

    private SchachtSchnittViewModel _viewModel;

    private KanteDO _kante;

    public KanteDO Entity
    {
      get
      {
        return _kante;
      }
      private set
      {
        _kante = value;
      }
    }

    private KnotenDO _knotenDistal;

    public KnotenDO KnotenDistal
    {
      get
      {
        return _knotenDistal;
      }
      private set
      {
        _knotenDistal = value;
      }
    }

    private void CreateBoundingBox()
    {
      // X spans the pipe length, and Y and Z span the profile height. For Origin (0, 2, 0), Length
      // 10 and ProfileHeight 1, the box covers x 0 to 10, y 1.5 to 2.5 and z 0 to 1.
      var size = new Size3D(PipeInfo.Length, PipeInfo.ProfileHeight, PipeInfo.ProfileHeight);
      // Only Y is shifted down by half the profile height, which centres the box vertically on the
      // origin. X and Z start at the origin.
      var position = new Point3D(PipeInfo.Origin.X, PipeInfo.Origin.Y - PipeInfo.ProfileHeight / 2, PipeInfo.Origin.Z);

      BoundingBox = new Rect3D(position, size);
    }

    public void ShowOtherManhole(double? width, double? heigth)
    {
      // If GetInstance returns null, nothing is opened. A null width or height is passed through
      // unchanged.
      EditorManager.GetInstance()?.ShowSchachtschnittDialog(_knotenDistal, width, heigth);
    }

    protected override void OnMouseMove(MouseEventArgs e) => base.OnMouseMove(e);

    protected override void OnMouseLeave(System.Windows.Input.MouseEventArgs e)
    {
      base.OnMouseLeave(e);
      _viewModel.SetLastCone(null);
      var b = Visual3DModel as GeometryModel3D;
      if (b != null)
      {
        // Restores the material captured in the constructor, which removes any colour another
        // component put on the model while the pointer was over it.
        b.Material = Material;
      }
    }

    protected override void OnMouseDown(System.Windows.Input.MouseButtonEventArgs e)
    {
      base.OnMouseDown(e);
      _viewModel.SetLastCone(this);
      // Left unhandled so the routed event keeps travelling to parent elements after this pipe has
      // registered itself.
      e.Handled = false;
    }
  }
}
