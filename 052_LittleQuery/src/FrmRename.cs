using System.Windows.Forms;

namespace LittleQuery
{
    /// <summary>
    /// Asks for the new name of a command tab; FrmMain fills txtOld and reads txtNew.
    /// </summary>
    class FrmRename : Form
    {
        internal TextBox txtOld;
        internal TextBox txtNew;

        public FrmRename()
        {
            Text = "Umbenennen";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ClientSize = new System.Drawing.Size(320, 110);
            Controls.Add(new Label { Text = "Alter Name:", Location = new System.Drawing.Point(10, 13), AutoSize = true });
            Controls.Add(new Label { Text = "Neuer Name:", Location = new System.Drawing.Point(10, 43), AutoSize = true });
            txtOld = new TextBox { Location = new System.Drawing.Point(100, 10), Width = 210, ReadOnly = true };
            txtNew = new TextBox { Location = new System.Drawing.Point(100, 40), Width = 210 };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(150, 75) };
            var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(235, 75) };
            Controls.AddRange(new Control[] { txtOld, txtNew, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
