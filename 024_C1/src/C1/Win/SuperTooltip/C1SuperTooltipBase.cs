// The base classes of the tooltip and the label, with the small types around them, which no part
// of the tree holds. Only the members that 024 and the program call. The rich HTML renderer is
// not rebuilt: the text is shown with its tags taken out (<br> and paragraph ends break lines).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace C1.Win.SuperTooltip
{
    /// <summary>Background gradient of the tooltip.</summary>
    public enum BackgroundGradient { None, Gold, Silver, Blue, Vista, XP }

    /// <summary>Arguments of the Popup event: the control the tooltip opens for.</summary>
    public class PopupEventArgs : EventArgs
    {
        public PopupEventArgs(Control control) { Control = control; }
        public Control Control { get; }
    }

    public delegate void PopupEventHandler(object sender, PopupEventArgs e);

    public delegate void IconClickEventHandler(object sender, IconClickEventArgs e);

    /// <summary>Arguments of the LinkClicked event.</summary>
    public class C1SuperLabelLinkClickedEventArgs : EventArgs
    {
        public C1SuperLabelLinkClickedEventArgs(string hRef) { HRef = hRef; }
        public string HRef { get; }
    }

    public delegate void C1SuperLabelLinkClickedEventHandler(object sender, C1SuperLabelLinkClickedEventArgs e);

    /// <summary>A control that shows tooltips through an external C1SuperTooltip.</summary>
    public interface ISupportSuperTooltip
    {
        C1SuperTooltipBase SuperTooltip { get; }
    }

    /// <summary>An error provider that shows its errors in a C1SuperTooltip.</summary>
    public interface ISuperErrorProvider
    {
        string GetError(Control control);
        void SetError(Control control, string value);
        void Clear();
    }

    internal static class HtmlText
    {
        internal static string ToPlain(string html)
        {
            if (string.IsNullOrEmpty(html))
                return string.Empty;
            string s = Regex.Replace(html, @"<\s*br\s*/?\s*>|<\s*/\s*(p|div|tr|li)\s*>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, "<[^>]*>", string.Empty);
            return System.Net.WebUtility.HtmlDecode(s).Trim();
        }
    }

    internal class _ThemeImageProvider
    {
        private readonly C1.Framework.Theming.ThemeStorage _storage;
        public _ThemeImageProvider(object theme) { _storage = new C1.Framework.Theming.ThemeStorage(theme); }
        public Image GetImage(string path, Image def) { return _storage.GetImage(path, def); }
    }

    /// <summary>Label that shows (HTML) text.</summary>
    public class C1SuperLabelBase : Control
    {
        private C1.Framework.Style _style;

        public C1SuperLabelBase()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        internal C1.Framework.Style GetOrCreateStyle()
        {
            return _style ?? (_style = new C1.Framework.Style { Font = Font, ForeColor = ForeColor, BackColor = BackColor });
        }

        internal void ApplyStyle(C1.Framework.Style style)
        {
            _style = style;
            if (style.Font != null)
                Font = style.Font;
            if (style.ForeColor != Color.Transparent)
                ForeColor = style.ForeColor;
            Invalidate();
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, HtmlText.ToPlain(Text), Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
        }
    }

    /// <summary>
    /// Tooltip component: texts are kept per control or tool strip item and shown in a borderless
    /// popup when the mouse rests on the control, or when Show is called.
    /// </summary>
    public class C1SuperTooltipBase : Component
    {
        private readonly Dictionary<object, string> _tips = new Dictionary<object, string>();
        private C1.Framework.Style _style;
        private Font _font;
        private PopupWindow _popup;
        private Timer _timer;

        public event PopupEventHandler Popup;
        public event C1SuperLabelLinkClickedEventHandler LinkClicked;

        public bool Active { get; set; } = true;
        public bool ShowAlways { get; set; }
        public bool HitTestVisible { get; set; }
        public bool UseFading { get; set; }
        public bool IsBalloon { get; set; }
        public bool Shadow { get; set; } = true;
        public bool RoundedCorners { get; set; }
        public bool Border { get; set; } = true;
        public Color BorderColor { get; set; } = SystemColors.InfoText;
        public BackgroundGradient BackgroundGradient { get; set; }
        public Color BackColor { get; set; } = SystemColors.Info;
        public Color ForeColor { get; set; } = SystemColors.InfoText;
        public int AutoPopDelay { get; set; } = 5000;

        public Font Font
        {
            get { return _font ?? SystemFonts.StatusFont ?? Control.DefaultFont; }
            set { _font = value; }
        }

        /// <summary>Right-to-left layout of the tooltip text.</summary>
        protected bool Rtl { get; set; }

        protected virtual RightToLeft GetPublicRtl() { return Rtl ? RightToLeft.Yes : RightToLeft.No; }

        internal C1.Framework.Style GetOrCreateStyle()
        {
            return _style ?? (_style = new C1.Framework.Style { Font = Font });
        }

        internal void ApplyStyle(C1.Framework.Style style)
        {
            _style = style;
            if (style.Font != null)
                Font = style.Font;
        }

        internal string GetToolTipInt(object item)
        {
            return item != null && _tips.TryGetValue(item, out string s) ? s : string.Empty;
        }

        internal void SetToolTipInt(object item, string text)
        {
            if (item == null)
                return;
            bool known = _tips.ContainsKey(item);
            if (string.IsNullOrEmpty(text))
            {
                _tips.Remove(item);
                if (item is Control c && known)
                {
                    c.MouseHover -= OnMouseHover;
                    c.MouseLeave -= OnMouseLeave;
                }
                return;
            }
            _tips[item] = text;
            if (item is Control ctl && !known)
            {
                ctl.MouseHover += OnMouseHover;
                ctl.MouseLeave += OnMouseLeave;
            }
        }

        private void OnMouseHover(object sender, EventArgs e)
        {
            Control c = (Control)sender;
            if (!Active || (!ShowAlways && c.FindForm()?.ContainsFocus == false))
                return;
            Show(GetToolTipInt(c), c, c.PointToClient(Cursor.Position + new Size(0, Cursor.Current?.Size.Height ?? 16)), AutoPopDelay);
        }

        private void OnMouseLeave(object sender, EventArgs e) { Hide(); }

        public void Show(string text, Control control, int duration)
        {
            Show(text, control, new Point(0, control.Height), duration);
        }

        public void Show(string text, Control control, Point point)
        {
            Show(text, control, point, AutoPopDelay);
        }

        public void Show(string text, Control control, int x, int y, int duration)
        {
            Show(text, control, new Point(x, y), duration);
        }

        /// <summary>Opens the popup at the point (client coordinates of the control); a duration
        /// above zero closes it again after that many milliseconds.</summary>
        public void Show(string text, Control control, Point point, int duration)
        {
            Hide();
            if (string.IsNullOrEmpty(text) || control == null)
                return;
            Popup?.Invoke(this, new PopupEventArgs(control));
            _popup = new PopupWindow(this, text);
            _popup.Location = control.PointToScreen(point);
            _popup.Show();
            if (duration > 0)
            {
                _timer = new Timer { Interval = duration };
                _timer.Tick += (s, e) => Hide();
                _timer.Start();
            }
        }

        /// <summary>Hides the tooltip shown for the control (one popup is shown at a time).</summary>
        public void Hide(Control control)
        {
            Hide();
        }

        public void Hide()
        {
            _timer?.Dispose();
            _timer = null;
            _popup?.Dispose();
            _popup = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Hide();
            base.Dispose(disposing);
        }

        private sealed class PopupWindow : Form
        {
            private readonly C1SuperTooltipBase _owner;
            private readonly string _plain;

            internal PopupWindow(C1SuperTooltipBase owner, string text)
            {
                _owner = owner;
                _plain = HtmlText.ToPlain(text);
                Text = text;
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                StartPosition = FormStartPosition.Manual;
                TopMost = true;
                BackColor = owner.BackColor;
                ForeColor = owner._style != null && owner._style.ForeColor != Color.Transparent ? owner._style.ForeColor : owner.ForeColor;
                RightToLeft = owner.GetPublicRtl() == RightToLeft.Yes ? RightToLeft.Yes : RightToLeft.No;
                Size measured = TextRenderer.MeasureText(_plain, owner.Font, new Size(400, 0), TextFormatFlags.WordBreak);
                ClientSize = measured + new Size(8, 6);
            }

            protected override bool ShowWithoutActivation { get { return true; } }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                if (_owner.HitTestVisible)
                {
                    Match m = Regex.Match(Text, "href\\s*=\\s*[\"']([^\"']*)[\"']", RegexOptions.IgnoreCase);
                    if (m.Success)
                        _owner.LinkClicked?.Invoke(_owner, new C1SuperLabelLinkClickedEventArgs(m.Groups[1].Value));
                }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                TextRenderer.DrawText(e.Graphics, _plain, _owner.Font, new Rectangle(4, 3, ClientSize.Width - 8, ClientSize.Height - 6), ForeColor, TextFormatFlags.WordBreak);
                if (_owner.Border)
                    using (Pen p = new Pen(_owner.BorderColor))
                        e.Graphics.DrawRectangle(p, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
            }
        }
    }
}
