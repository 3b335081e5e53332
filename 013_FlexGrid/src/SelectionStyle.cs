/*
 * Style whose back and fore colors ApplyHighlight switches between a highlight pair and the last
 * colors set from outside.
 */
using System;
using System.Drawing;
using C1.Framework;

#nullable disable

internal class SelectionStyle : Style
{
  internal Color HighlightBackColor{ get; private set; } = SystemColors.Highlight;

  internal Color HighlightForeColor{ get; private set; } = SystemColors.HighlightText;

  private Color normalBackColor;
  private Color normalForeColor;
  private bool applyingHighlight;
  /// <summary>
  /// Set only in the constructor body, so style changes raised while the base style is being built
  /// are not recorded as normal colors.
  /// </summary>
  private bool initialized;

  internal SelectionStyle() => this.initialized = true;

  /// <summary>
  /// The new colors take effect on the next ApplyHighlight(true).
  /// </summary>
  internal void SetHighlightColors(Color backColor, Color foreColor)
  {
    HighlightBackColor = backColor;
    HighlightForeColor = foreColor;
  }

  protected override void OnStyleChanged(EventArgs e)
  {
    // Records the normal colors on outside changes; applyingHighlight keeps ApplyHighlight's own
    // writes from being recorded.
    if (!this.applyingHighlight & this.initialized)
    {
      this.normalBackColor = this.BackColor;
      this.normalForeColor = this.ForeColor;
    }
    base.OnStyleChanged(e);
  }

  internal void ApplyHighlight(bool highlighted)
  {
    this.applyingHighlight = true;
    if (highlighted)
    {
      this.BackColor = HighlightBackColor;
      this.ForeColor = HighlightForeColor;
    }
    else
    {
      // Restores the last recorded colors, which stay at their default until an outside change has
      // been recorded.
      this.BackColor = this.normalBackColor;
      this.ForeColor = this.normalForeColor;
    }
    this.applyingHighlight = false;
  }
}
