/*
 * Base form that restores its size and position from the settings entry found by its shortened
 * title and saves them back when it closes. Values passed through the SetFenster methods before
 * the form loads override the stored ones. On closing, an entry is created if none exists, but
 * only while the window is in its normal state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Viewer
{
  public class FrmResizeFensterBasis : System.Windows.Forms.Form
  {
    private System.ComponentModel.IContainer components = null;

    public FrmResizeFensterBasis()
    {
      InitializeComponent();
    }

    private void FrmResizeFensterBasis_Load(object sender, EventArgs e)
    {
      if (this.DesignMode) return;

      // Outside the designer, every such window is owned by the main form.
      this.Owner = Program.MainForm;

      // The entry is looked up by TitleSearch, so titles that differ only after " - " or ":" share
      // one entry.
      EinstellungenFenster fenster = Program.Settings.Fenster.Find(delegate (EinstellungenFenster f) { return f.Title == TitleSearch(); });
      if (fenster != null)
      {
        // An explicit height or width from SetFensterHeight or SetFensterWidth wins over the
        // stored value, and the two are handled separately.
        if (fensterHeight != null)
          this.Height = fensterHeight.Value;
        else
          this.Height = fenster.Height;
        if (fensterWidth != null)
          this.Width = fensterWidth.Value;
        else
          this.Width = fenster.Width;

        int x, y;
        // The explicit location is used only when both coordinates were set; otherwise the stored
        // X and Y are used.
        if ((fensterLocX != null) && (fensterLocY != null))
        {
          x = (int)fensterLocX;
          y = (int)fensterLocY;
        }
        else
        {
          x = fenster.X;
          y = fenster.Y;
        }
        // The location is applied only if the coordinates pass
        // HelperClassGeneral.IsCoordinateValid; otherwise the default placement stays.
        if (HelperClassGeneral.IsCoordinateValid(x, y))
          this.SetDesktopLocation(x, y);

      }
    }

    private void FrmResizeFensterBasis_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Minimized or maximized windows save nothing, so the stored values always come from the
      // normal state.
      if (WindowState != FormWindowState.Normal)
        return;

      EinstellungenFenster fenster = Program.Settings.Fenster.Find(delegate (EinstellungenFenster f) { return f.Title == TitleSearch(); });
      if (fenster == null)
      {
        fenster = new EinstellungenFenster();
        fenster.Title = TitleSearch();
        Program.Settings.Fenster.Add(fenster);
      }

      fenster.HeightSpecified = true;
      fenster.Height = this.Height;
      fenster.WidthSpecified = true;
      fenster.Width = this.Width;
      fenster.X = DesktopLocation.X;
      fenster.Y = DesktopLocation.Y;
    }

    /// <summary>
    /// Extrahiert einen (eventuell gekuerzten) Titel fuer diesen Dialog, um ihn in den Fensterpositionen zu finden.
    /// </summary>
    /// <returns>Titel, eventuell gekuerzt bis zum ersten " - " bzw. ":".</returns>
    private string TitleSearch()
    {
      // Cuts at the first " - ", then at the first ":". Example: "Title: Part - Name" becomes
      // "Title: Part", then "Title".
      string res = this.Text;
      if (res.Contains(" - "))
        res = res.Substring(0, res.IndexOf(" - "));
      if (res.Contains(":"))
        res = res.Substring(0, res.IndexOf(":"));
      return res;
    }

    /// <summary>
    /// Die Position des Dialogs beim Öffnen.
    /// </summary>
    /// <param name="x">X-Position.</param>
    /// <param name="y">Y-Position.</param>
    public void SetFensterLocation(int x, int y)
    {
      // The location is kept only when both coordinates are positive and valid; otherwise earlier
      // values stay.
      if (x > 0 && y > 0 && HelperClassGeneral.IsCoordinateValid(x, y))
      {
        fensterLocX = x;
        fensterLocY = y;
      }
    }
    /// <summary>
    /// Die Hoehe des Dialogs beim Öffnen.
    /// </summary>
    /// <param name="height">Hoehe.</param>
    public void SetFensterHeight(int height)
    {
      if (height > 0)
        fensterHeight = height;
    }
    /// <summary>
    /// Die Breite des Dialogs beim Öffnen.
    /// </summary>
    /// <param name="width">Breite.</param>
    public void SetFensterWidth(int width)
    {
      if (width > 0)
        fensterWidth = width;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmResizeFensterBasis));
      this.SuspendLayout();
      // 
      // FrmResizeFensterBasis
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "FrmResizeFensterBasis";
      this.Load += new System.EventHandler(this.FrmResizeFensterBasis_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmResizeFensterBasis_FormClosing);
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Null means not set, so Load falls back to the stored settings.
    /// </summary>
    private System.Nullable<int> fensterLocX = null;
    private System.Nullable<int> fensterLocY = null;
    private System.Nullable<int> fensterHeight = null;
    private System.Nullable<int> fensterWidth = null;
  }
}
