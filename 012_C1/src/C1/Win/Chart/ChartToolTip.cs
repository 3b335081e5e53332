/*
 * A WinForms ToolTip that shows chart text at a given point, either at once or through two timers
 * that apply the delay settings. While all four delays hold the values tested in OwnerDraw,
 * Display calls Show directly. Otherwise it stores the text and point, builds the timers on first
 * use and starts the show timer, whose tick displays the tip and starts the auto-pop timer to hide
 * it after AutoPopDelay. The Popup handler records the shown size so TooltipRect can report the
 * tip's bounds.
 */
using System.Windows.Forms;
using C1.Win.Chart.Localization;
using System.Drawing;
using System.ComponentModel;

using C1.Chart;

namespace C1.Win.Chart
{
  /// <summary>
  /// Represents chart tooltip.
  /// </summary>
  [ToolboxItem(false)]
  public class ChartToolTip : ToolTip
  {
    /// <summary>
    /// Size from the most recent Popup event; empty until a tip has been shown.
    /// </summary>
    private Size _sz;
    private Point _pt;
    private Timer _t;
    private Timer _tAP;
    private string _text = "";
    FlexChartBase _owner;
    /// <summary>
    /// Text waiting for the show timer; Display fills this, not Content.
    /// </summary>
    string _txt = "";

    internal ChartToolTip(FlexChartBase owner)
    {
      _owner = owner;
      base.Popup += new PopupEventHandler(this.ChartToolTip_Popup);
    }

    void BuildTimers()
    {
      if (_t == null)
      {
        _t = new Timer();
        _t.Tick += (s, e) =>
        {
          // Both timers stop before showing, so the tick fires once and the auto-pop countdown
          // restarts from the new Show.
          _tAP.Stop();
          _t.Stop();
          Show(_txt, _owner, _pt.X, _pt.Y);
          _tAP.Interval = AutoPopDelay;
          _tAP.Start();
        };

      }
      if (_tAP == null)
      {
        _tAP = new Timer();
        _tAP.Tick += (s, e) =>
        {
          _tAP.Stop();
          Hide();
        };
      }
    }

    private void ChartToolTip_Popup(object sender, PopupEventArgs e)
    {
      _sz = e.ToolTipSize;
    }

    /// <summary>
    /// Specifies the tooltip visual content.
    /// </summary>
    [C1Description("ChartToolTip.Content", "Gets or sets the content of chart tooltip.")]
    public string Content
    {
      get
      {

        return _text;
      }
      set
      {
        if (_text != value)
        {
          _text = value;
        }
      }
    }

    /// <summary>
    /// Displays tooltip with specified text in passed coordinates.
    /// </summary>
    /// <param name="text">The Text.</param>
    /// <param name="x">The horizontal coordinate.</param>
    /// <param name="y">The vertical coordinate.</param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Display(string text, int x, int y)
    {
      _pt.X = x;
      _pt.Y = y;
      if (OwnerDraw)
      {
        Show(text, _owner, x, y);
        return;
      }
      BuildTimers();
      _txt = text;
      // A running auto-pop timer means a tip is still up, so the shorter ReshowDelay applies;
      // otherwise InitialDelay.
      _t.Interval = _tAP.Enabled ? ReshowDelay : InitialDelay;
      _t.Start();
    }

    /// <summary>
    /// Hides tooltip.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Hide()
    {
      // Stopping the show timer keeps an already queued Display from reappearing after this Hide.
      if (_t != null) _t.Stop();
      base.Hide(_owner);
    }

    /// <summary>
    /// Pads by one pixel per side: a 100x20 tip at (10,5) gives (9,4,102,22).
    /// </summary>
    internal Rectangle TooltipRect { get { return new Rectangle(_pt.X - 1, _pt.Y - 1, _sz.Width + 2, _sz.Height + 2); } }

    bool OwnerDraw
    {
      get
      {
        // These are the ToolTip default delays, so changing any delay switches Display to the
        // timer path.
        return AutomaticDelay == 500 && InitialDelay == 500 && AutoPopDelay == 5000 && ReshowDelay == 100;
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (_t != null)
      {
        _t.Stop();
        _t.Dispose();
        _t = null;
      }
      if (_tAP != null)
      {
        _tAP.Stop();
        _tAP.Dispose();
        _tAP = null;
      }
      base.Dispose(disposing);
    }
  }
}
