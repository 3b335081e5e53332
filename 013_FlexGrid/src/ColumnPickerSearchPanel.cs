/*
 * Builds the search row of the column picker: a bordered, padded dock panel holding a search icon,
 * a clear button that starts hidden, and a text box that fills the remaining space. Edits in the
 * text box switch which of the two icons is shown, and the clear button empties the text.
 * InitializeLayout must run before the handlers or DPI rescaling touch the style and buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;

#nullable disable

internal class ColumnPickerSearchPanel : DockPanel
{
  internal SearchTextBox SearchBox{ get; private set; }

  private readonly int borderWidth = 1;

  private readonly int marginWidth = 5;

  private IconButton searchIcon;
  private IconButton clearButton;

  internal void InitializeLayout()
  {
    base.Style = new Style()
    {
      Margins = new Thickness(this.marginWidth),
      Border = new Thickness(this.borderWidth)
    };
    this.searchIcon = new IconButton(C1IconTemplate.ColumnPickerSearchIcon, new Size());
    // The search icon and the clear button share the left edge, and only one of them is visible at
    // a time.
    AddChild(searchIcon, DockStyle.Left);
    this.clearButton = new IconButton(C1IconTemplate.ColumnPickerClearIcon, new Size())
    {
      Visible = false
    };
    AddChild(clearButton, DockStyle.Left);
    clearButton.Click += new EventHandler(OnClearClick);
    SearchBox = new SearchTextBox()
    {
      Style = new Style() { WordWrap = false },
      AutoHeight = true,
      Focusable = true
    };
    AddChild(SearchBox, DockStyle.Fill);
    SearchBox.TextEdited += new EventHandler(OnSearchTextChanged);
    return;
  }

  private void OnClearClick(object sender, EventArgs e) => SearchBox.TextBox.Clear();

  private void OnSearchTextChanged(object sender, EventArgs e)
  {
    // Whitespace-only text counts as empty, so typing spaces keeps the search icon and hides the
    // clear button.
    if (SearchBox.Text.Trim().Length == 0)
    {
      this.searchIcon.Visible = true;
      this.clearButton.Visible = false;
    }
    else
    {
      this.searchIcon.Visible = false;
      this.clearButton.Visible = true;
    }
  }

  protected override void RescaleConstantsForDpi(int deviceDpiOld, int deviceDpiNew)
  {
    base.RescaleConstantsForDpi(deviceDpiOld, deviceDpiNew);
    // Scaled from the fixed logical values rather than the current ones, so repeated DPI changes
    // don't compound.
    base.Style.Margins = (Thickness) this.ScaleToDeviceDPI(this.marginWidth);
    base.Style.Border = (Thickness) this.ScaleToDeviceDPI(this.borderWidth);
  }
}
