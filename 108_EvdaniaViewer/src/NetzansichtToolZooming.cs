using Evdania.Gui.Controls;
using Northwoods.Go;
using System;
using System.Windows.Forms;

namespace Evdania.Viewer
{
  /// <summary>
  /// Betrifft Datei GoViewZooming.cs
  /// </summary>
  [Serializable]
  public class NetzansichtToolZooming : GoToolZooming
  {

    public NetzansichtToolZooming(GoView v)
      : base(v)
    {
    }

    /// <summary>
    /// rechte Maustaste suspendiert das Zoom-Tool
    /// </summary>
    /// <param name="sender">Sender Object</param>
    /// <param name="e">MouseEventArgs</param>
    private void v_MouseDown(object sender, MouseEventArgs e)
    {
      // Changed aus DoMouseMove() hierher verschoben, da sonst immer
      // das suspendedZoomTool resetted wurde.
      // Regel: wenn rechte Maustaste gedrueckt ist, 
      // dann suspende Pantool und rufe Kontextmenu!
      if (e.Button == MouseButtons.Right)
      {
        // moved from DoMouseMove
        this.StopTool();
        (View as NetzansichtView).suspendedNetzansichtTool =
          ESuspendedViewTool.Zoom;
      }
    }

    /// <summary>
    /// aus Go geaendert
    /// </summary>
    public override void Start()
    {
      base.Start();

      // Start adds the right-button handler, and the full path of Stop removes it. Starting again
      // without that full Stop attaches a second handler.
      this.View.MouseDown += v_MouseDown;
      (View as NetzansichtView).suspendedNetzansichtTool = 
        ESuspendedViewTool.None;

      if ((View as NetzansichtView).ViewToolStartedEvent != null)
        (View as NetzansichtView).ViewToolStartedEvent(this, new EventArgs());
    }

    /// <summary>
    /// aus Go geaendert
    /// </summary>
    public override void Stop()
    {
      // ist das doppelt gemoppelt ???
      (View as NetzansichtView).RememberZoomScaleStatus(true);
      
        // geändert zwecks Suspend Tools (rightkey im Netzansichtseditor)
        if (this.Active)
          return;
      

      this.View.MouseDown -= v_MouseDown;

      // The stopped event is raised once before base.Stop and once after it, so handlers have to
      // tolerate being called twice.
      if ((View as NetzansichtView).ViewToolStoppedEvent != null)
        (View as NetzansichtView).ViewToolStoppedEvent(this, new EventArgs());

      // Achtung: komische stack overflow Exception bei doppeltem Aufruf 
      // der base-Methode!!
      base.Stop();

      if ((View as NetzansichtView).ViewToolStoppedEvent != null)
        (View as NetzansichtView).ViewToolStoppedEvent(this, new EventArgs());
    }
  }
}
