// Stand-in for the Windows API Code Pack task dialog (not served by any registry), built on a
// Windows Forms dialog: caption, instruction, text, command links and the standard buttons.
// Only the members the licence assistant (129) and the privacy consent of 090 call.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    [Flags]
    public enum TaskDialogStandardButtons { None = 0, Cancel = 8 }

    public enum TaskDialogStandardIcon { None, Error, Information }

    public enum TaskDialogResult { None, Ok, Yes, No, Cancel }

    public abstract class TaskDialogControl
    {
        protected TaskDialogControl(string name) { Name = name; }
        public string Name { get; }
    }

    public class TaskDialogCommandLink : TaskDialogControl
    {
        public TaskDialogCommandLink(string name, string text) : base(name) { Text = text; }
        public string Text { get; set; }
        public string Instruction { get; set; }
        /// <summary>The button that Enter presses.</summary>
        public bool Default { get; set; }
        public event EventHandler Click;
        internal void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class TaskDialogHyperlinkClickedEventArgs : EventArgs
    {
        public TaskDialogHyperlinkClickedEventArgs(string linkText) { LinkText = linkText; }
        /// <summary>The href of the link clicked.</summary>
        public string LinkText { get; }
    }

    public class TaskDialog : IDisposable
    {
        private Form _form;
        private TaskDialogResult _result = TaskDialogResult.None;

        public string Caption { get; set; }
        public string InstructionText { get; set; }
        public string Text { get; set; }
        public TaskDialogStandardIcon Icon { get; set; }
        public TaskDialogStandardButtons StandardButtons { get; set; }
        public bool Cancelable { get; set; }
        public IntPtr OwnerWindowHandle { get; set; }
        public string FooterText { get; set; }
        public TaskDialogStandardIcon FooterIcon { get; set; }
        /// <summary>Links written as &lt;a href="…"&gt;text&lt;/a&gt; in the footer raise HyperlinkClick.</summary>
        public bool HyperlinksEnabled { get; set; }
        public event EventHandler<TaskDialogHyperlinkClickedEventArgs> HyperlinkClick;
        public Collection<TaskDialogControl> Controls { get; } = new Collection<TaskDialogControl>();

        /// <summary>Shows the dialog modally; a standard button gives its own result, closing the
        /// window gives Cancel. A command link runs its Click handler.</summary>
        public TaskDialogResult Show()
        {
            using (_form = new Form { Text = Caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterScreen, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, ControlBox = Cancelable })
            {
                var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(10) };
                var head = new Label { Text = InstructionText, AutoSize = true, MaximumSize = new Size(460, 0) };
                head.Font = new Font(head.Font, FontStyle.Bold);
                panel.Controls.Add(head);
                panel.Controls.Add(new Label { Text = Text, AutoSize = true, MaximumSize = new Size(460, 0) });
                foreach (TaskDialogControl c in Controls)
                {
                    if (c is TaskDialogCommandLink link)
                    {
                        var b = new Button { Name = link.Name, Text = link.Text + (string.IsNullOrEmpty(link.Instruction) ? "" : "\n" + link.Instruction), AutoSize = true, TextAlign = ContentAlignment.MiddleLeft };
                        b.Click += (s, e) => link.OnClick();
                        panel.Controls.Add(b);
                        if (link.Default)
                            _form.AcceptButton = b;
                    }
                }
                if (!string.IsNullOrEmpty(FooterText))
                    panel.Controls.Add(Footer());
                var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                foreach (TaskDialogStandardButtons sb in Enum.GetValues(typeof(TaskDialogStandardButtons)))
                {
                    if (sb == TaskDialogStandardButtons.None || (StandardButtons & sb) == 0)
                        continue;
                    var res = (TaskDialogResult)Enum.Parse(typeof(TaskDialogResult), sb.ToString());
                    var b = new Button { Name = "btn" + sb, Text = sb.ToString() };
                    b.Click += (s, e) => { _result = res; _form.Close(); };
                    buttons.Controls.Add(b);
                }
                panel.Controls.Add(buttons);
                _form.Controls.Add(panel);
                IWin32Window owner = OwnerWindowHandle != IntPtr.Zero ? Control.FromHandle(OwnerWindowHandle) : null;
                _form.ShowDialog(owner);
            }
            _form = null;
            return _result == TaskDialogResult.None ? TaskDialogResult.Cancel : _result;
        }

        /// <summary>Closes the dialog with the result Cancel.</summary>
        public void Close()
        {
            Close(TaskDialogResult.Cancel);
        }

        /// <summary>Closes the dialog with the given result.</summary>
        public void Close(TaskDialogResult result)
        {
            _result = result;
            _form?.Close();
        }

        private LinkLabel Footer()
        {
            var footer = new LinkLabel { AutoSize = true, MaximumSize = new Size(460, 0) };
            string text = FooterText;
            var links = new System.Collections.Generic.List<(int start, int length, string href)>();
            var anchor = new System.Text.RegularExpressions.Regex("<a href=\"([^\"]*)\">(.*?)</a>");
            if (HyperlinksEnabled)
            {
                for (var m = anchor.Match(text); m.Success; m = anchor.Match(text))
                {
                    links.Add((m.Index, m.Groups[2].Length, m.Groups[1].Value));
                    text = text.Substring(0, m.Index) + m.Groups[2].Value + text.Substring(m.Index + m.Length);
                }
            }
            footer.Text = text;
            footer.Links.Clear();
            foreach (var (start, length, href) in links)
                footer.Links.Add(start, length, href);
            footer.LinkClicked += (s, e) => HyperlinkClick?.Invoke(this, new TaskDialogHyperlinkClickedEventArgs((string)e.Link.LinkData));
            return footer;
        }

        public void Dispose() { Close(); }
    }
}
