// Written for the build from its users (the catchment and hatch commands, Comparison, the longitudinal section drawer):
// the message box that no part held. It shows the message with the buttons asked for; a message given an identifier
// has the choice "Diese Meldung nicht mehr anzeigen", and once chosen it is not shown again in this session (Show then
// answers OK, or Yes where there is no OK button).
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.Gips
{
    public static class DeactivatableMessageBox
    {
        private static readonly HashSet<string> Deactivated = new HashSet<string>();

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK, string uniqueIdentifier = null)
        {
            if (uniqueIdentifier != null && Deactivated.Contains(uniqueIdentifier))
            {
                return buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
            }
            if (uniqueIdentifier == null)
            {
                return MessageBox.Show(text, caption, buttons);
            }
            using (var form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterScreen, ClientSize = new System.Drawing.Size(400, 140) })
            {
                var label = new Label { Text = text, Dock = DockStyle.Fill, Padding = new Padding(8) };
                var check = new CheckBox { Text = "Diese Meldung nicht mehr anzeigen", Dock = DockStyle.Bottom, Padding = new Padding(8, 0, 0, 0) };
                var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                foreach (var result in Results(buttons))
                {
                    panel.Controls.Add(new Button { Text = result == DialogResult.OK ? "OK" : result == DialogResult.Yes ? "Ja" : result == DialogResult.No ? "Nein" : result == DialogResult.Cancel ? "Abbrechen" : result.ToString(), DialogResult = result });
                }
                form.Controls.Add(label);
                form.Controls.Add(check);
                form.Controls.Add(panel);
                DialogResult answer = form.ShowDialog();
                if (check.Checked)
                {
                    Deactivated.Add(uniqueIdentifier);
                }
                return answer;
            }
        }

        // The buttons right to left, as the panel lays them out.
        private static DialogResult[] Results(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OKCancel: return new[] { DialogResult.Cancel, DialogResult.OK };
                case MessageBoxButtons.YesNo: return new[] { DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.YesNoCancel: return new[] { DialogResult.Cancel, DialogResult.No, DialogResult.Yes };
                case MessageBoxButtons.RetryCancel: return new[] { DialogResult.Cancel, DialogResult.Retry };
                case MessageBoxButtons.AbortRetryIgnore: return new[] { DialogResult.Ignore, DialogResult.Retry, DialogResult.Abort };
                default: return new[] { DialogResult.OK };
            }
        }
    }
}
