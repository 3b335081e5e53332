/*
 * Shows a check box as an icon that matches its check state. Each state can have a custom icon,
 * and the built-in ButtonIcons icon is used when that icon is null. Replacing any icon calls
 * SetCheckState again with the stored state, so the displayed icon updates at once.
 */
using System;

internal class CheckIconElement : CheckBoxBase, ICheckIconSet, ICheckIconHost, ButtonElement2, IFocusAware, IAppearanceOwner, IDisposable
{
  private System.Windows.Forms.CheckState _checkState;
  private C1.Framework.C1Icon _checkedIcon;
  private C1.Framework.C1Icon _uncheckedIcon;
  private C1.Framework.C1Icon _indeterminateIcon;

  /// <summary>
  /// Starts with the built-in unchecked icon at the default size, which matches _checkState's
  /// default value of Unchecked.
  /// </summary>
  public CheckIconElement()
  {
    C1.Framework.C1Icon icon = ButtonIcons.Unchecked;
    icon.Size = LayoutDefaults.CheckBoxSize;
    SetIcon(icon);
  }

  public C1.Framework.C1Icon CheckedIcon
  {
    get { return _checkedIcon; }
    set
    {
      // Assigning the same icon does nothing, so no redundant refresh happens.
      if (_checkedIcon != value)
      {
        _checkedIcon = value;
        SetCheckState(_checkState);
      }
    }
  }

  public C1.Framework.C1Icon UncheckedIcon
  {
    get { return _uncheckedIcon; }
    set
    {
      if (_uncheckedIcon != value)
      {
        _uncheckedIcon = value;
        SetCheckState(_checkState);
      }
    }
  }

  public C1.Framework.C1Icon IndeterminateIcon
  {
    get { return _indeterminateIcon; }
    set
    {
      if (_indeterminateIcon != value)
      {
        _indeterminateIcon = value;
        SetCheckState(_checkState);
      }
    }
  }

  public void SetCheckState(System.Windows.Forms.CheckState state)
  {
    // Checked is the fallback, so any state other than Unchecked or Indeterminate shows the
    // checked icon.
    C1.Framework.C1Icon img = CheckedIcon == null ? ButtonIcons.Checked : CheckedIcon;

    switch (state)
    {
      case System.Windows.Forms.CheckState.Unchecked:
        img = UncheckedIcon == null ? ButtonIcons.Unchecked : UncheckedIcon;
        break;
      case System.Windows.Forms.CheckState.Indeterminate:
        img = IndeterminateIcon == null ? ButtonIcons.Indeterminate : IndeterminateIcon;
        break;
    }

    if (img.Size.IsEmpty)
      img.Size = LayoutDefaults.CheckBoxSize; // default size in case if Size isn't set

    SetIcon(img);
    // The state is stored only after the icon is set; the icon setters reuse this value.
    _checkState = state;
    Invalidate();
  }

  /// <summary>
  /// Indeterminate counts as checked here.
  /// </summary>
  protected override bool IsChecked => _checkState != System.Windows.Forms.CheckState.Unchecked;

  bool ButtonElement2.IsPressed
  {
    get { return IsPressed; }
    set { IsPressed = value; }
  }

  bool ButtonElement2.IsHot
  {
    get { return IsHot; }
    set { IsHot = value; }
  }

  void ButtonElement2.InvalidateElement()
  {
    Invalidate();
  }
}
