/// <summary>
/// Builds and picks the per-state look of a button element. ApplyStyle copies padding, margins and
/// font from a ButtonStyles theme object. It then uses ButtonKind to choose the Accent, Subtle or
/// base style set, and fills six named styles from it, each scaled to device DPI. At paint time
/// GetActualStyle picks one of those styles from the enabled, pressed, hot and focus-rectangle
/// flags. UpdateStyle copies that style's fill and text colour into the dynamic "Button" style, and
/// takes the border from "FocusedBorder" while a focus cue is visible.
/// </summary>
internal class ButtonElement : FocusablePanelBase, IButtonElement, ButtonElement2, IFocusAware, IAppearanceOwner, System.IDisposable
{
  /// <summary>
  /// Read only inside ApplyStyle, so changing ButtonKind has no visible effect until ApplyStyle
  /// runs again.
  /// </summary>
  private C1.Win.Input.ButtonType _buttonType;

  /// <summary>
  /// Fills the state styles from one kind's style set (Accent or Subtle); the overload below does
  /// the same from the full ButtonStyles object used for the default kind.
  /// </summary>
  private void _ApplyStyle(C1.Win.Input.Styles.ButtonStyle styleType)
  {
    base.Style.Border = styleType.Border;
    base.Style.Corners = styleType.Corners;
    // The border and corners are assigned before scaling so that they are scaled along with the
    // rest of the style.
    ScaleToDeviceDPI(base.Style);

    C1.Framework.Style styleDef = CreateStyle("Default");
    styleType.Default.ApplyToStyle(styleDef);
    styleDef.Border = styleType.Border;
    ScaleToDeviceDPI(styleDef);

    C1.Framework.Style styleHot = CreateStyle("Hot");
    styleType.Hot.ApplyToStyle(styleHot);
    styleHot.Border = styleType.Border;
    ScaleToDeviceDPI(styleHot);

    C1.Framework.Style stylePressed = CreateStyle("Pressed");
    styleType.Pressed.ApplyToStyle(stylePressed);
    stylePressed.Border = styleType.Border;
    ScaleToDeviceDPI(stylePressed);

    C1.Framework.Style styleHotPressed = CreateStyle("HotPressed");
    styleType.HotPressed.ApplyToStyle(styleHotPressed);
    styleHotPressed.Border = styleType.Border;
    ScaleToDeviceDPI(styleHotPressed);

    C1.Framework.Style styleDisabled = CreateStyle("Disabled");
    styleType.Disabled.ApplyToStyle(styleDisabled);
    styleDisabled.Border = styleType.Border;
    ScaleToDeviceDPI(styleDisabled);

    // The default-button style uses the Default colours, but its border thickness comes from the
    // already scaled base style. Its border colour comes from Hot, which therefore has to be
    // filled first.
    C1.Framework.Style styleIsDef = CreateStyle("IsDefault");
    styleType.Default.ApplyToStyle(styleIsDef);
    ScaleToDeviceDPI(styleIsDef);
    styleIsDef.Border = GetBorderThickness(base.Style);
    styleIsDef.BorderColor = styleHot.BorderColor;
  }

  private void _ApplyStyle(C1.Win.Input.Styles.ButtonStyles styleType)
  {
    base.Style.Border = styleType.Border;
    base.Style.Corners = styleType.Corners;
    ScaleToDeviceDPI(base.Style);

    C1.Framework.Style styleDef = CreateStyle("Default");
    styleType.Default.ApplyToStyle(styleDef);
    styleDef.Border = styleType.Border;
    ScaleToDeviceDPI(styleDef);

    C1.Framework.Style styleHot = CreateStyle("Hot");
    styleType.Hot.ApplyToStyle(styleHot);
    styleHot.Border = styleType.Border;
    ScaleToDeviceDPI(styleHot);

    C1.Framework.Style stylePressed = CreateStyle("Pressed");
    styleType.Pressed.ApplyToStyle(stylePressed);
    stylePressed.Border = styleType.Border;
    ScaleToDeviceDPI(stylePressed);

    C1.Framework.Style styleHotPressed = CreateStyle("HotPressed");
    styleType.HotPressed.ApplyToStyle(styleHotPressed);
    styleHotPressed.Border = styleType.Border;
    ScaleToDeviceDPI(styleHotPressed);

    C1.Framework.Style styleDisabled = CreateStyle("Disabled");
    styleType.Disabled.ApplyToStyle(styleDisabled);
    styleDisabled.Border = styleType.Border;
    ScaleToDeviceDPI(styleDisabled);

    C1.Framework.Style styleIsDef = CreateStyle("IsDefault");
    styleType.Default.ApplyToStyle(styleIsDef);
    ScaleToDeviceDPI(styleIsDef);
    styleIsDef.Border = GetBorderThickness(base.Style);
    styleIsDef.BorderColor = styleHot.BorderColor;
  }

  public override void ApplyStyle(C1.Win.Themes.BaseStyle style)
  {
    base.ApplyStyle(style);

    // Expects a ButtonStyles instance; any other theme type leaves st null, and the property reads
    // below then fail.
    C1.Win.Input.Styles.ButtonStyles st = style as C1.Win.Input.Styles.ButtonStyles;

    // "Button" is the name that GetActualStyle and UpdateStyle match on to use the state styles.
    base.Style.Name = "Button";
    base.Style.Padding = st.Padding;
    base.Style.Margins = st.Margins;
    base.Style.Font = st.Font;

    switch (_buttonType)
    {
      case C1.Win.Input.ButtonType.Accent:
        _ApplyStyle(st.Accent);
        break;

      case C1.Win.Input.ButtonType.Subtle:
        _ApplyStyle(st.Subtle);
        break;

      default:
        _ApplyStyle(st);
        break;
    }

    // Runs after the state styles are in place.
    ApplyFocusedStyle(style);
  }

  /// <summary>
  /// The checks run in a fixed order: Disabled, then Pressed, then Hot, then the focus rectangle,
  /// then Default. For example, an enabled button that is pressed while the mouse has left it (not
  /// hot) gets "Pressed", and a disabled button gets "Disabled" even while hot. Any name other than
  /// "Button" yields null.
  /// </summary>
  protected override C1.Framework.Style GetActualStyle(string name)
  {
    if (name == "Button")
    {
      if (!IsEnabled)
      {
        return GetStyle("Disabled");
      }
      else if (IsPressed)
      {
        return GetStyle(IsHot ? "HotPressed" : "Pressed");
      }
      else if (IsHot)
      {
        return GetStyle("Hot");
      }
      else if (ShowFocusRectangle)
      {
        return GetStyle("IsDefault");
      }
      else
      {
        return GetStyle("Default");
      }
    }
    return null;
  }

  protected override bool UpdateStyle(C1.Framework.DynamicStyle theStyle, C1.Framework.Element element)
  {
    if (theStyle.Name == "Button")
    {
      C1.Framework.Style style = GetActualStyle(theStyle.Name);
      // While a focus cue shows, only the border thickness and brush come from "FocusedBorder";
      // the fill and text colour still follow the current state.
      C1.Framework.Style focusedStyle = HasVisibleFocusCue ? GetStyle("FocusedBorder") : style;
      theStyle.BackBrushProvider = style.BackBrushProvider;
      theStyle.Border = focusedStyle.Border;
      theStyle.BorderBrush = focusedStyle.BorderBrush;
      theStyle.ForeColor = style.ForeColor;
      // Null when the element has no host control.
      theStyle.BackImage = HostControl?.BackgroundImage;
      return true;
    }

    return base.UpdateStyle(theStyle, element);
  }

  // public properties
  public C1.Win.Input.ButtonType ButtonKind
  {
    get { return _buttonType; }
    set { _buttonType = value; }
  }

  /// <summary>
  /// Explicit interface members map straight onto the base element's pressed and hot flags.
  /// </summary>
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
