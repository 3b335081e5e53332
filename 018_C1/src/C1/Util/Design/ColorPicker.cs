/*
 * Drop-down field that edits a single Color value through a hosted type editor and paints that
 * value as a swatch followed by text. The editor style decides which editor is plugged into the
 * base control: Classic uses the standard color editor, and any other style uses the Office-style
 * picker form. The combo box is locked to DropDownList. Value narrows the base value to Color and
 * returns Color.Empty when the stored value is not a color.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Design;

namespace C1.Util.Design
{
  internal class ColorPicker : UITypeEditorControl
  {
    /// <summary>
    /// Shared by every instance for drawing item text. It is set once in the static constructor so
    /// the text is vertically centred beside the swatch.
    /// </summary>
    private static readonly StringFormat s_sf;
    /// <summary>
    /// Maximum swatch width in pixels; item bounds narrower than this shrink the swatch to fit.
    /// </summary>
    private const int c_swatchWidth = 18;

    static ColorPicker()
    {
      s_sf = new StringFormat();
      s_sf.LineAlignment = StringAlignment.Center;
    }
    public ColorPicker() :
      base(null, true)
    {
      // Called directly rather than through EditorStyle. The field starts as Classic, so this
      // switches it to Office and installs the Office editor.
      _setEditorStyle(EditorStyleEnum.Office);
      base.DropDownStyle = ComboBoxStyle.DropDownList;
    }
    public enum EditorStyleEnum
    {
      Office = 0,
      Classic = 1,
      Chart = 2
    }

    private EditorStyleEnum _editorStyle = EditorStyleEnum.Classic;

    void _setEditorStyle(EditorStyleEnum editorStyle)
    {
      _editorStyle = editorStyle;

      switch (_editorStyle)
      {
        case EditorStyleEnum.Classic:
          Editor = new System.Drawing.Design.ColorEditor();
          break;
        default:
          // Office and Chart both land here and get the same Office picker form.
          Editor = new C1.Design.ColorPickerUITypeEditor();
          ((C1.Design.ColorPickerUITypeEditor)Editor).FormType = typeof(C1.Design.ColorPickerOfficeForm);
          break;
      }
    }

    #region Object Model

    /// <summary>
    /// Gets or sets whether the Editor appears classic style or Office style.
    /// </summary>
    public EditorStyleEnum EditorStyle
    {
      get
      {
        return _editorStyle;
      }
      set
      {
        // Assigning the current style again keeps the existing editor instance.
        if (value != _editorStyle)
        {
          _setEditorStyle(value);
        }
      }
    }

    /// <summary>
    /// Gets or sets the color.
    /// </summary>
    public new Color Value
    {
      get
      {
        return (base.Value is Color) ? (Color)base.Value : Color.Empty;
      }
      set
      {
        base.Value = value;
      }
    }

    /// <summary>
    /// Gets whether the value should be serialized.
    /// </summary>
    /// <returns>True if the color is not empty.</returns>
    public override bool ShouldSerializeValue()
    {
      return !Value.IsEmpty;
    }

    /// <summary>
    /// Resets the display value when the user resets value.
    /// </summary>
    public override void ResetValue()
    {
      Value = Color.Empty;
    }
    #endregion

    [Browsable(false)]
    public new ComboBoxStyle DropDownStyle
    {
      get
      {
        // Always reports DropDownList and ignores assignments, so a property grid cannot switch
        // the box into an editable style.
        return ComboBoxStyle.DropDownList;
      }
      set
      {
      }
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      // Paints the current Value rather than an item chosen by e.Index, so the closed box always
      // shows the selected color.
      var c = Value;
      // Named colors show their name and other colors show their RGB values; for example, an
      // unnamed (255,128,0) reads "255, 128, 0". Alpha is not shown.
      var txt = c.IsNamedColor ? c.Name : string.Format("{0}, {1}, {2}", c.R, c.G, c.B);
      // The swatch is one pixel shorter than the item because DrawRectangle paints an outline one
      // pixel wider and taller than its rectangle. For example, 100x16 bounds give an 18x15 swatch
      // whose outline ends on the item's last row.
      var r = new Rectangle(e.Bounds.X, e.Bounds.Y, Math.Min(e.Bounds.Width, c_swatchWidth), e.Bounds.Height - 1);
      var rto = new RectangleF(r.Right + 1, e.Bounds.Y, e.Bounds.Width - r.Width, e.Bounds.Height);
      using (var brushBackground = new SolidBrush(e.BackColor))
      using (var brushForeground = new SolidBrush(e.ForeColor))
      using (var brushColor = new SolidBrush(c))
      using (var penBorder = new Pen(e.ForeColor))
      {
        // background
        e.Graphics.FillRectangle(brushBackground, e.Bounds);

        // color swatch
        e.Graphics.FillRectangle(brushColor, r);
        e.Graphics.DrawRectangle(penBorder, r);

        // text
        e.Graphics.DrawString(txt, Font, brushForeground, rto, s_sf);
      }
    }
  }
}
