/*
 * Defines two event data types that each carry a hyperlink. The second also copies the mouse
 * button, click count, position and wheel delta from an existing MouseEventArgs.
 */
using System;
using System.Windows.Forms;

namespace C1.Win.FenleVel
{
  public class HyperlinkEventArgs : EventArgs
  {
    private C1.FenleVel.C1Hyperlink _hyperlink;
    public HyperlinkEventArgs(C1.FenleVel.C1Hyperlink hyperlink)
	{
     _hyperlink = hyperlink;
	}
    public C1.FenleVel.C1Hyperlink Hyperlink
    {
      get { return _hyperlink; }
    }
  }

  public class HyperlinkMouseEventArgs : MouseEventArgs
  {
    private C1.FenleVel.C1Hyperlink _hyperlink;
    /// <summary>
    /// Reads the fields of e before the body runs, so e must not be null.
    /// </summary>
    public HyperlinkMouseEventArgs( MouseEventArgs e, C1.FenleVel.C1Hyperlink hyperlink) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
	{
      _hyperlink = hyperlink;
	}
    public C1.FenleVel.C1Hyperlink Hyperlink
    {
      get { return _hyperlink; }
    }

  }

}
