using Northwoods.Go;
using System;
using System.Windows.Forms;

namespace Evdania.Viewer
{

  /// <summary>
  /// Betrifft Datei GoViewPanning.cs
  /// erstellt in 
  /// iWG V7.3.4
  /// </summary>
  [Serializable]
  public class NetzansichtToolPanning : GoToolPanning
  {
    public NetzansichtToolPanning(GoView v)
      : base(v)
    {
      // This tool is modal with AutoPan off, so it stays active until it is replaced explicitly.
      this.AutoPan = false;
      this.Modal = true;
    }

    /// <summary>
    /// rechte Maustaste suspendiert das Pan-Tool
    /// </summary>
    /// <param name="sender">Sender Object</param>
    /// <param name="e">MouseEventArgs</param>
    private void v_MouseDown(object sender, MouseEventArgs e)
    {
      // rechte Maustaste fuer Kontextmenu wird suspened
      if (e.Button == MouseButtons.Right)
      {
        // soll nur ein Suspend-Modus beim Ticket sein
        this.StopTool();
        (View as NetzansichtView).suspendedNetzansichtTool =
          ESuspendedViewTool.Pan;
      }
    }
    
    /// <summary>
    /// aus Go geaendert
    /// </summary>
    public override void Start()
    {
      base.Start();

      // sorgt dafuer, dass das richtige Cursor-Symbol angezeigt wird
      this.View.Cursor = Cursors.Hand;

      // Start adds the right-button handler and Stop removes it, so each start/stop pair leaves
      // exactly one handler attached.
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
      this.View.MouseDown -= v_MouseDown;
      base.Stop();

      if ((View as NetzansichtView).ViewToolStoppedEvent != null)
        (View as NetzansichtView).ViewToolStoppedEvent(this, new EventArgs());
    }

    /// <summary>
    /// aus Go geaendert
    /// </summary>
    public override void DoMouseDown()
    {
      // sorgt dafuer, dass das richtige Cursor-Symbol angezeigt wird
      View.Cursor = Cursors.SizeAll ;
      base.DoMouseDown();
    }

    /// <summary>
    /// aus Go geaendert
    /// </summary>
    public override void DoMouseMove()
    {
      // setzen des Cursor-Icons ermoeglicht das Pan immerwieder neu...
      // und birgt andere Risiken hinsichltich der anderen Events, 
      // da wird nix geloescht, die machen nur den elseif-Mist der sonst auch 
      // reagiert und das Koennen wir aber nicht verwenden.
      base.DoMouseMove();
    }

    /// <summary>
    /// aus Go geaendert
    /// </summary>
    public override void DoMouseUp()
    {
      // sorgt dafuer, dass das richtige Cursor-Symbol angezeigt wird
      View.Cursor = Cursors.Hand;
      // Every finished drag pushes a history entry and clears forward history, so each pan step
      // can be undone on its own.
      base.DoMouseUp();

      // save past states to ZoomVerlauf

      // Achtung: sorgt dafuer, dass auch Zwischenschritte 
      // per F5 zurueckgesetzt werden.
      (this.View as NetzansichtView).
        RememberZoomScaleStatus(true);
    }
  }
}
