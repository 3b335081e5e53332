// Written for the build from its user (CmdDeleteObject, which asks before it deletes objects): the question window,
// which no part held. It shows the question (Message, by default the part's text FrageObjekteLoeschen) and the
// objects to delete, an optional check box (for example "apply to all further manholes"), and answers Yes ("Ja"),
// No ("Nein") or Cancel ("Abbrechen").
using System.Windows.Forms;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    internal class FrmDeleteObject : Form
    {
        private readonly Label lblMessage = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 36, Padding = new Padding(8, 8, 8, 0) };
        private readonly Label lblObjekte = new Label { Dock = DockStyle.Fill, Padding = new Padding(8) };
        private readonly CheckBox chkAlle = new CheckBox { Dock = DockStyle.Bottom, Padding = new Padding(8, 0, 0, 0), Visible = false };

        public FrmDeleteObject()
        {
            lblMessage.Text = Resources.FrageObjekteLoeschen;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var btnAbbrechen = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(btnAbbrechen);
            buttons.Controls.Add(new Button { Text = "Nein", DialogResult = DialogResult.No });
            var btnJa = new Button { Text = "Ja", DialogResult = DialogResult.Yes };
            buttons.Controls.Add(btnJa);
            Controls.Add(lblObjekte);
            Controls.Add(lblMessage);
            Controls.Add(chkAlle);
            Controls.Add(buttons);
            AcceptButton = btnJa;
            CancelButton = btnAbbrechen;
            Text = "GIPS";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(420, 160);
        }

        /// <summary>The question asked.</summary>
        public string Message
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        /// <summary>The objects to delete, as text.</summary>
        public string Objekte
        {
            get { return lblObjekte.Text; }
            set { lblObjekte.Text = value; }
        }

        public bool Checkbox_Visible
        {
            get { return chkAlle.Visible; }
            set { chkAlle.Visible = value; }
        }

        public string Checkbox_Text
        {
            get { return chkAlle.Text; }
            set { chkAlle.Text = value; }
        }

        public bool Checkbox_Checked => chkAlle.Checked;
    }
}
