using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Util.Core.Enums;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Problem report of the programs (viewer, front end, GIPS); no part held the window. The user describes the problem;
    /// "Senden" writes the description into the program's log file and starts the support mail (SupportMail) with the
    /// log files attached.
    /// </summary>
    public class FrmProblembericht : Form
    {
        private readonly TextBox txtBeschreibung = new TextBox { Multiline = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
        private readonly bool gips;

        public FrmProblembericht(string logFile) : this(logFile, false)
        {
        }

        public FrmProblembericht(string logFile, bool gips)
        {
            this.gips = gips;
            LogFile = logFile;
            Text = "Problembericht";
            ClientSize = new Size(420, 260);
            StartPosition = FormStartPosition.CenterParent;

            var hinweis = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 36, Text = "Beschreiben Sie bitte das Problem. Die Protokolldateien werden der Mail angehängt." };
            var unten = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var btnAbbrechen = new Button { Text = "Abbrechen", AutoSize = true, DialogResult = DialogResult.Cancel };
            var btnSenden = new Button { Text = "Senden", AutoSize = true };
            btnSenden.Click += (s, e) => Senden();
            unten.Controls.AddRange(new Control[] { btnAbbrechen, btnSenden });
            Controls.Add(txtBeschreibung);
            Controls.Add(hinweis);
            Controls.Add(unten);
            CancelButton = btnAbbrechen;
        }

        /// <summary>
        /// Centred on its owner when the owner is shown; GIPS hands a window that is never shown (the menu starter's),
        /// centring on which put the window's left edge off the screen: then it is centred on the screen.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (Owner == null || !Owner.Visible)
                StartPosition = FormStartPosition.CenterScreen;
            base.OnLoad(e);
        }

        /// <summary>The log file of the program, into which the description is written.</summary>
        public string LogFile { get; }

        private void Senden()
        {
            if (!string.IsNullOrWhiteSpace(txtBeschreibung.Text))
                Evdania.IO.Logger.Log.Message("Problembericht: " + txtBeschreibung.Text);
            new SupportMail().Start(EvdaniaProdukt: gips ? E_Produkt.Gips : E_Produkt.HystemExtran);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
