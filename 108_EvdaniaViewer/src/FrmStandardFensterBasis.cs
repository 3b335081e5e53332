using System;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Viewer
{
  public partial class FrmStandardFensterBasis : Form
  {
    /// <summary>
    /// Konstruktor im Rahmen der automatisch aud Elementen der Toolbox generierten Ereignisbehandlungsroutinen
    /// </summary>
    public FrmStandardFensterBasis()
      : base()
    {
      InitializeComponent();
    }

    private void FrmFensterBasis_Load(object sender, EventArgs e)
    {
      // The designer also runs Load, and the program settings must not be read there.
      if (DesignMode)
      {
        return;
      }

      // Fensterposition vom letzten Schließen wieder herstellen
      EinstellungenFenster settings = Core.ViewerManager.Settings.Fenster.Find(f => f.Title == Text);
      if (settings != null && HelperClassGeneral.IsCoordinateValid(settings.X, settings.Y))
      {
        SetDesktopLocation(settings.X, settings.Y);
      }
    }

    private void FrmFensterBasis_FormClosing(object sender, FormClosingEventArgs e)
    {
      // When minimized or maximized, DesktopLocation is not the normal-size position.
      if (WindowState != FormWindowState.Normal)
      {
        // Wenn das Fenster nicht in der Standardgröße ist, dann Koordinaten nicht aktualisieren, sondern alte behalten
        return;
      }

      // The entry is keyed by the window title, so windows with the same title share one saved
      // position, and changing Text while the window is open saves under a new entry.
      EinstellungenFenster settings = Core.ViewerManager.Settings.Fenster.Find(f => f.Title == Text);
      if (settings == null)
      {
        settings = new EinstellungenFenster { Title = Text };
        Core.ViewerManager.Settings.Fenster.Add(settings);
      }

      settings.X = DesktopLocation.X;
      settings.Y = DesktopLocation.Y;
    }
  }
}
