/*
 * Extends the WinForms TextBox with placeholder text, hand-painted disabled text and a UI
 * Automation root provider. Placeholder text is drawn onto the control after default WM_PAINT
 * handling whenever the box is unfocused and empty. Enabled, focus and paint changes all route
 * through CheckGrayEnabled, which turns user painting on only while the control is disabled and
 * its ForeColor is not GrayText, so OnPaint can draw the text itself. Style switching stays off
 * until the first WM_PAINT.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using C1.Util.Win;
using C1.Win.Input.Base.Views;
using C1.Framework.Extension;
using C1.Win.Accessibility;
using System.Windows.Automation.Provider;
namespace C1.Win.Input.Base.Editors
{
    [ToolboxItem(false)]
    public class TextEditorBase : TextBox
    {
        private string m_PlaceHolder = string.Empty;
        /// <summary>
        /// Starts true and is cleared on the first WM_PAINT; while it is true CheckGrayEnabled
        /// never changes styles.
        /// </summary>
        private bool m_CancelPlaceHolder = true;
        private const int UiaRootObjectId = -25;

        /// <summary>
        /// Gets and sets placeholder text color.
        /// </summary>
        public System.Drawing.Color PlaceHolderColor { get; set; } = Color.Transparent;

        public TextEditorBase()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Gets and sets placeholder text.
        /// </summary>
        public string PlaceHolder
        {
            get { return m_PlaceHolder; }
            set
            {
                // The value is also pushed to the view object held in Tag.
                m_PlaceHolder = value;
                (Tag as ITextBoxBaseView).PlaceHolder = m_PlaceHolder;
            }
        }

        protected override void CreateHandle()
        {
            base.CreateHandle();
            // EC_USEFONTINFO makes the native edit control take its left and right margins from
            // the current font; it is sent each time a handle is created, so a recreated control
            // gets the same margins.
            if (IsHandleCreated)
            {
                const int EC_USEFONTINFO = 0x02;
                WinUtil.SendMessage(this, Win32.EM_SETMARGINS, EC_USEFONTINFO, 0);
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            CheckGrayEnabled();
            base.OnEnabledChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            CheckGrayEnabled();
            base.OnGotFocus(e);
        }
        protected override void OnLostFocus(EventArgs e)
        {
            CheckGrayEnabled();
            base.OnLostFocus(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Custom painting reaches this point only while the control is disabled. The text is
            // drawn by hand and masked when PasswordChar is set, e.g. Text "abc" with '*' draws
            // "***".
            if (!Enabled)
            {
                string s = Text;
                if (this.PasswordChar != '\0')
                {
                    s = new string(this.PasswordChar, Text.Length);
                }
                this.DrawText(e.Graphics, s, this.ForeColor, this.BackColor);
            }
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // WM_PAINT
                case 0x0F:
                    // On the first paint the flag is cleared before CheckGrayEnabled runs, so its
                    // style check can take effect.
                    if (m_CancelPlaceHolder)
                    {
                        m_CancelPlaceHolder = false;
                        CheckGrayEnabled();
                    }
                    break;

                // WM_GETOBJECT
                case 0x003D:
                    // Only the UIA root object request is answered from the cached provider,
                    // returning without calling base; design mode and cache misses fall through to
                    // default handling.
                    if ((long)m.LParam == UiaRootObjectId && !DesignMode)
                    {
                        UiaItem uiaProvider = UiaItem.FindUiaItemInCache(this);
                        if (uiaProvider != null)
                        {
                            m.Result = AutomationInteropProvider.ReturnRawElementProvider(this.Handle, m.WParam, m.LParam, uiaProvider);
                            return;
                        }
                    }
                    break;
            }
            base.WndProc(ref m);
            // The placeholder is drawn after base painting so the default paint does not cover it.
            if (m.Msg == 0x0F)
            {
                NeedShowPlaceHolder();
            }
        }

        /// <summary>
        /// Draw placeholder if textbox isn't focused and don't contains any text
        /// </summary>
        private void NeedShowPlaceHolder()
        {
            if (!Focused && string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(PlaceHolder))
            {
                // Transparent acts as the unset value and falls back to ForeColor.
                Color color = PlaceHolderColor == Color.Transparent ? ForeColor : PlaceHolderColor;
                using (System.Drawing.Graphics graph = CreateGraphics())
                {
                    this.DrawText(graph, PlaceHolder, color, BackColor);
                }
            }
        }

        private void CheckGrayEnabled()
        {
            bool redraw = false;

            ControlStyles cs = ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint;

            // True only when the control is disabled with a ForeColor other than GrayText; e.g. a
            // disabled box with a red ForeColor gets user painting, so OnPaint draws it red.
            var isEnabled = !Enabled && ForeColor != SystemColors.GrayText;
            if (GetStyle(cs) != isEnabled && !m_CancelPlaceHolder)
            {
                SetStyle(cs, isEnabled);
                redraw = true;
            }

            if (redraw)
            {
                // Invalidate(true) also repaints child controls, so the new painting mode shows at
                // once.
                Invalidate(true);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ThemeChanged(object newTheme) { }
    }
}
