// Stand-in for the Windows API Code Pack task dialog (not served by any registry), built on a
// Windows Forms dialog: caption, instruction, text, command links and the standard buttons.
// Only the members the licence assistant (129) calls.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    [Flags]
    public enum TaskDialogStandardButtons { None = 0, Cancel = 8 }

    public enum TaskDialogStandardIcon { None, Error }

    public enum TaskDialogResult { None, Ok, Cancel }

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
        public event EventHandler Click;
        internal void OnClick() { Click?.Invoke(this, EventArgs.Empty); }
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
                    }
                }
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
            _result = TaskDialogResult.Cancel;
            _form?.Close();
        }

        public void Dispose() { Close(); }
    }
}
