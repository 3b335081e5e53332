using System.Windows;
using System.Windows.Controls;
using evdania.Gui.Wpf.ViewModels.Objects;

namespace evdania.Gui.Wpf.Views.Objects
{
  /// <summary>
  /// Interaction logic for SchachtMitHaltungenGonView.xaml
  /// </summary>
  public partial class SchachtMitHaltungenGonView : UserControl
  {
    public SchachtMitHaltungenGonView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// SetCanvas, don't delete!
    /// </summary>
    private void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      // Each new view model gets MainCanvas; a data context of any other type leaves the canvas
      // unassigned.
      if (DataContext is SchachtMitHaltungenGonViewModel item)
        item.SetCanvas(MainCanvas);
    }

    /// <summary>
    /// Reorders an existing child of the canvas; a drop that carries no Border, or a Border not
    /// already on this canvas, changes nothing.
    /// </summary>
    private void MainCanvas_Drop(object sender, DragEventArgs e)
    {
      if (sender is not Canvas canvas) return;

      // Das gedroppte Element holen
      if (e.Data.GetData(typeof(Border)) is not Border droppedElement) return;

      // Zielposition im Canvas
      var dropPosition = e.GetPosition(canvas);

      // Ziel-Index ermitteln
      int targetIndex = canvas.Children.Count; // Standard: am Ende einfügen
      // The first child whose vertical midpoint lies below the drop point becomes the target; if
      // none does, the element goes to the end.
      for (int i = 0; i < canvas.Children.Count; i++)
      {
        if (canvas.Children[i] is not { } child) continue;

        var childPosition = child.TranslatePoint(new Point(0, 0), canvas);
        // Example: a child at Y 40 with height 20 has its midpoint at 50, so a drop at Y 45 lands
        // before it.
        if (dropPosition.Y < childPosition.Y + child.RenderSize.Height / 2)
        {
          targetIndex = i;
          break;
        }
      }

      // Aktuellen Index des gedroppten Elements ermitteln
      int currentIndex = canvas.Children.IndexOf(droppedElement);
      // Only elements already on this canvas are moved; a Border from elsewhere is ignored.
      if (currentIndex == -1) return;

      canvas.Children.RemoveAt(currentIndex); // Entferne das gedroppte Element
      // Removing the element first shifts every later child up by one, so a target after it must
      // drop by one too. Example: moving index 1 to target 4 inserts at 3.
      if (currentIndex < targetIndex) targetIndex--; // Ziel-Index anpassen
      canvas.Children.Insert(targetIndex, droppedElement); // Füge es an der Zielposition ein
    }
  }
}
