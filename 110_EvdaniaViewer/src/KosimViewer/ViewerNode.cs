/*
 * Diagram node that holds a name, art, element type number and attached IDiagramNode data. The
 * context menu and child layout are handed to that data when it is present, and the node color is
 * read and written on the shape's brush.
 */
using System.Drawing;
using Northwoods.Go;

namespace Evdania.Viewer.KosimViewer
{
  public class ViewerNode : GoBasicNode, IViewerNode, IDiagramVisibleElement
  {
    public ViewerNode(int elementtypNummer, string art, string name, IDiagramNode diagramNode)
    {
      Art = art;
      Name = name;
      ElementtypNummer = elementtypNummer;
      NodeDaten = diagramNode;
    }

    public string Art { get; set; }

    public string Name { get; set; }

    public IDiagramNode NodeDaten { get; set; }
    public int ElementtypNummer { get; set; }

    public override GoContextMenu GetContextMenu(GoView view)
    {
      // Only data of type DiagramNode<ViewerNode> supplies the menu; other data falls back to the
      // base menu.
      DiagramNode<ViewerNode> node = NodeDaten as DiagramNode<ViewerNode>;
      if (node != null)
      {
        return node.GetContextMenu(view);
      }
      return base.GetContextMenu(view);
    }
    public override void LayoutChildren(GoObject childchanged)
    {
      if (NodeDaten == null)
      {
        base.LayoutChildren(childchanged);
        return;
      }
      // The data decides whether the base layout runs; when it returns false, the children are not
      // laid out again.
      if (NodeDaten.LayoutChilds(childchanged))
      {
        base.LayoutChildren(childchanged);
      }
    }

    public void SetColor(Color color)
    {
      this.Shape.BrushColor = color;
    }

    public void ResetColor(Color color)
    {
      // Does the same as SetColor; the color to reset to comes from the caller.
      this.Shape.BrushColor = color;
    }

    public Color GetColor()
    {
      return this.Shape.BrushColor;
    }

    public void SetLocation(double x, double y)
    {
      // The double coordinates are narrowed to float.
      this.Location = new PointF((float)x, (float)y);
    }
  }
}
