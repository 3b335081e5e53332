using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.Input;
using C1.Win.Input.Pickers.ColorPicker.Styles;
using C1.Win.Input.Pickers.Styles;
using C1.Win.Util;

/// <summary>
/// Container for <see cref="C1NumericEdit"/> child.
/// </summary>
internal class NumericEditHost : ControlHostElement, IStyledElement, IFontPickerHost
{
    /// <summary>
    /// Text box for R,G,B value.
    /// </summary>
    private class ColorNumericEdit : C1NumericEdit
    {
        /// <summary>
        /// Scales the default width so the box fits about three digits.
        /// </summary>
        private float widthFactor = 0.66f; // This is a hack to have only 3 digits width (esp. for the zoom != 100%)

        /// <summary>
        /// Initializes an instance of the <see cref="ColorNumericEdit"/> class.
        /// </summary>
        public ColorNumericEdit()
            : base()
        {
            // Three characters is enough for 0 to 255.
            this.MaxLength = 3;
            this.DataType = typeof(int);
            // Range checking happens in OnPostValidated.
            this.PostValidation.Validation = PostValidationType.PostValidatingEvent;
        }

        /// <summary>Gets default size for the C1NumericEdit.</summary>
        protected override Size DefaultSize
        {
            get
            {
                var size = base.DefaultSize;
                size.Width = (int)(size.Width * widthFactor);

                return size;
            }
        }

        /// <summary>Gets/sets foreground color for the C1NumericEdit.</summary>
        public override Color ForeColor
        {
            get => base.ForeColor;
            set
            {
                // Keep the fore color of the default style unchanged.
                if (base.ForeColor == value)
                {
                    return;
                }

                // The default style's fore color is saved and put back, so setting ForeColor on
                // the control leaves that style unchanged.
                Color oldFor = Styles.Default.ForeColor;
                base.ForeColor = value;
                Styles.Default.ForeColor = oldFor;
            }
        }

        /// <summary>Fires after user input is checked and the data is validated.</summary>
        /// <param name="e">PostValidationEventArgs eventsArgs instance containing event data.</param>
        protected override void OnPostValidated(PostValidationEventArgs e)
        {
            // Out-of-range input is clamped silently: -5 becomes 0 and 300 becomes 255, with no
            // error message.
            int value = (int)e.Value;
            if (value < 0)
            {
                e.Succeeded = false;
                e.ErrorInfo.ValueOnError = 0;
                e.ErrorInfo.ShowErrorMessage = false;
                e.ErrorInfo.ErrorAction = ErrorAction.SetValueOnError;
            }
            else if (value > 255)
            {
                e.Succeeded = false;
                e.ErrorInfo.ValueOnError = 255;
                e.ErrorInfo.ShowErrorMessage = false;
                e.ErrorInfo.ErrorAction = ErrorAction.SetValueOnError;
            }

            // The base runs after the clamp settings are set so it acts on them.
            base.OnPostValidated(e);
        }

        /// <summary>Applies passed style to the Edit part of the <see cref="C1NumericEdit"/> object.</summary>
        /// <param name="value"><see cref="PickerEditorStyle"/> instance contains style data.</param>
        public void ApplyPickerStyle(PickerEditorStyle value)
        {
            // The style fields are set inside one update so the control applies them once.
            base.BeginUpdate();

            var styles = base.Styles;
            styles.Font = value.Font;
            styles.Border = value.Border;
            styles.Padding = value.Padding;
            styles.Margins = value.Margins;

            styles.Default = value.Default;
            styles.Hot = value.Hot;
            styles.Focused = value.Focused;
            styles.Disabled = value.Disabled;
            styles.Readonly = value.Readonly;

            styles.Button = value.Button;

            // Applied before EndUpdate so the new styles show together.
            base.ApplyStyle();
            base.EndUpdate();
        }

        /// <summary>
        /// Not call any style application.
        /// </summary>
        /// <param name="e">An object containing the theme information.</param>
        public override void ThemeChanged(object e)
        {
            // Don't do anything for inner editor.
        }

        /// <summary>Defines whether a key is being handled by business logic or not.</summary>
        /// <param name="keys"><see cref="Keys"/> instance containing information about the key being checked.</param>
        /// <returns>True if a key is being handled by business logic, otherwise False.</returns>
        protected override bool IsInputKey(Keys keys)
        {
            // Inside a view that handles element focus, Tab and Shift+Tab are left to the view to
            // move focus instead of going into the editor.
            if (this.Parent is IView view && view.HandleElementFocus)
            {
                if ((keys == Keys.Tab)
                    || (keys == (Keys.Tab | Keys.Shift)))
                {
                    if (this.AcceptsTab == false) // Tab key must be used for focus move(as docked view element) only.
                    {
                        return view.IsInputKey(this, keys);
                    }
                }
            }

            return base.IsInputKey(keys);
        }
    }

    private ColorNumericEdit editor;
    private bool isValueDirty;

    /// <summary>Initializes an instance of the <see cref="NumericEditHost"/> class.</summary>
    public NumericEditHost()
        : base()
    {
        this.Focusable = true;
        // The host owns the editor and exposes it as its hosted control.
        base.Control = this.editor = new ColorNumericEdit();
        base.Style = new Style();
    }

    /// <summary>Gets/sets value.</summary>
    public int Value
    {
        // The editor value is cast straight to int, so it must hold an int at that point.
        get => (int)this.editor.Value;
        set
        {
            // Assigned only on change, to avoid re-setting the editor to the same value.
            if ((int)this.editor.Value != value)
            {
                this.editor.Value = value;
            }
        }
    }

    /// <summary>Gets value shows whether the value has been changed.</summary>
    public bool IsValueDirty
    {
        get => this.isValueDirty;
        private set => this.isValueDirty = value;
    }

    /// <summary>Gets inner control (C1NumericEdit) instance.</summary>
    public C1NumericEdit Editor => this.editor;

    /// <summary>Applies passed style data to the <see cref="NumericEditHost"/> instance.</summary>
    /// <param name="style"><see cref="C1.Win.Themes.BaseStyle"/> instance with style data.</param>
    /// <param name="dpi">The DPI.</param>
    public void ApplyStyle(C1.Win.Themes.BaseStyle style, int dpi)
    {
        if (style is ColorPickerStyles colorStyle)
        {
            // Margins come from the theme and are scaled to DPI; the editor's own style is not
            // scaled here.
            base.Style.Margins = DpiHelper.ScaleToDPI(colorStyle.Margins, dpi);

            this.editor.ApplyPickerStyle(colorStyle.DropDown.Editor);
            // So, convert AutoSize = false to AutoSize = true and get size.
            this.editor.AutoSize = true;
            var controlSize = this.editor.GetPreferredSize(Size.Empty);
            this.editor.AutoSize = false;
            this.editor.Size = controlSize;

            // The host's size is the editor's size plus the host's own margins.
            base.Size = base.Style.Inflate(controlSize);
        }
    }

    /// <summary>Fires when focus is set.</summary>
    /// <param name="e"><see cref="EventArgs"/> instance containing event data.</param>
    public override void OnGotFocus(EventArgs e)
    {
        base.OnGotFocus(e);

        ((XView)base.HostControl).ScrollIntoView(this);
        base.Control.Focus();
    }

    Style IStyledElement.ElementStyle
    {
        get => base.Style;
        set => base.Style = value;
    }
}
