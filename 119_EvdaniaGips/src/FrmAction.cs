// Written for the build from its user (GipsDrawingReactor, which asks before it carries out a drawing action): the
// question window, which no part held. It shows the action's question with "Ja"/"Nein"; Execute holds the answer
// when the window is closed (closing it otherwise answers no).
using System.Windows.Forms;

namespace Evdania.Gips
{
    internal class FrmAction : Form
    {
        internal readonly Label lblQuestion = new Label { Dock = DockStyle.Fill, Padding = new Padding(8) };

        public FrmAction()
        {
            var btnJa = new Button { Text = "Ja", DialogResult = DialogResult.Yes };
            var btnNein = new Button { Text = "Nein", DialogResult = DialogResult.No };
            btnJa.Click += (s, e) => { Execute = true; Close(); };
            btnNein.Click += (s, e) => { Execute = false; Close(); };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(btnNein);
            buttons.Controls.Add(btnJa);
            Controls.Add(lblQuestion);
            Controls.Add(buttons);
            AcceptButton = btnJa;
            CancelButton = btnNein;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new System.Drawing.Size(360, 120);
        }

        /// <summary>The user chose to carry out the action.</summary>
        public bool Execute { get; private set; }
    }
}
