/*
 * Builds a centered stack that holds a single localized Apply button and restyles that button from
 * the color picker's drop-down theme at a given DPI. The button is a nested element type that
 * reports itself to accessibility clients as a push button. It derives its focusable, focused,
 * pressed and hot-tracked states from the element, and its default action becomes a click.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Framework;
using C1.Framework.Accessibility;
using C1.Win.Input.Pickers.ColorPicker.Styles;
using C1.Win.Input.Pickers.Localization;
using C1.Win.Themes;
using C1.Win.Util;

internal class ColorPickerPanel : StackPanel, IStyledElement, IFontPickerHost
{
  private readonly ButtonElement _applyButton;

  #region ctor
  public ColorPickerPanel()
  {
    Style = new Style
    {
      VerticalAlignment = Alignment.Center,
      HorizontalAlignment = Alignment.Center
    };
    var label = new TextLabel(Strings.ColorPicker.Apply, Alignment.Far);
    _applyButton = new ApplyButtonElement(label);
    // Each visual state gets its own clone of the label style, so theming and DPI scaling can
    // change the button states without affecting the label's style or one another.
    ApplyButton.Style = label.Style.Clone();
    ApplyButton.Style.Hot = label.Style.Clone();
    ApplyButton.Style.Pressed = label.Style.Clone();
    ApplyButton.Style.HotPressed = label.Style.Clone();
    ApplyButton.Style.Disabled = label.Style.Clone();
    ApplyButton.Focusable = true;
    Children.Add(ApplyButton);
  }
  #endregion
  public ButtonElement ApplyButton
  {
    get { return _applyButton; }
  }
  public void ApplyStyle(BaseStyle style, int dpi)
  {
    ColorPickerStyles cpStyle = style as ColorPickerStyles;
    if (cpStyle != null)
    {
      Style btnStyle = ApplyButton.Style;
      // Only the bottom padding of the drop-down editor is used, scaled to dpi, and it leaves a
      // gap below the button.
      Style.Padding = new Thickness(0, 0, 0, DpiHelper.ScaleToDPI(cpStyle.DropDown.Editor.Padding.Bottom, dpi));
      // Theme values are written into the base button style first. The base style and each of its
      // four state styles are then passed separately to DpiHelper for scaling. A style that is not
      // ColorPickerStyles leaves the panel unchanged.
      cpStyle.DropDown.Button.ApplyToStyle(btnStyle);
      DpiHelper.ScaleToDPI(btnStyle, dpi);
      DpiHelper.ScaleToDPI(btnStyle.Hot, dpi);
      DpiHelper.ScaleToDPI(btnStyle.Pressed, dpi);
      DpiHelper.ScaleToDPI(btnStyle.HotPressed, dpi);
      DpiHelper.ScaleToDPI(btnStyle.Disabled, dpi);
    }
  }
  #region IStyledElement
  Style IStyledElement.ElementStyle
  {
    get
    {
      return Style;
    }
    set
    {
      Style = value;
    }
  }
  #endregion
  private class ApplyButtonElement : ButtonElement, IAccessibleElement
  {
    public ApplyButtonElement(params object[] items): base(items)
    {
      // The accessible object wraps this element, so accessibility clients see the role, states
      // and actions defined by the explicit interface members below.
      AccessibleObject = new ElementAccessibleObject(this);
    }

    Element IAccessibleElement.Element
    {
      get
      {
        return this;
      }
    }

    public AccessibleObject AccessibleObject
    {
      get;
    }

    AccessibleRole IAccessibleElement.Role
    {
      get
      {
        return AccessibleRole.PushButton;
      }
    }

    string IAccessibleElement.Name
    {
      get { return Text; }
    }

    string IAccessibleElement.Value
    {
      get;
      set;
    }

    AccessibleStates IAccessibleElement.State
    {
      get
      {
        // Focused is reported only for a focusable button. Example: a focused, hot, unpressed
        // button yields Focusable | Focused | HotTracked.
        AccessibleStates state = AccessibleStates.None;
        if (this.Focusable)
        {
          state |= AccessibleStates.Focusable;
          if (this.Focused)
          {
            state |= AccessibleStates.Focused;
          }
        }
        if (IsPressed)
        {
          state |= AccessibleStates.Pressed;
        }
        if (IsHot)
        {
          state |= AccessibleStates.HotTracked;
        }
        return state;
      }
    }

    List<IAccessibleElement> IAccessibleElement.Children
    {
      // The button exposes no child elements.
      get { return null; }
    }

    string IAccessibleElement.DefaultAction
    {
      get { return "Click"; }
    }

    void IAccessibleElement.DoDefaultAction()
    {
      // The accessibility default action, named "Click" above, runs the button's OnClick.
      OnClick();
    }

    void IAccessibleElement.Focus()
    {
      Focus();
    }
  }
}
