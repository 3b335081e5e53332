/*
 * Collects the settings for a gradient change along a chain of pipe sections and hands them back
 * in `Config`. Selecting the chain is delegated to an `IStrangAuswahl` helper that gets this
 * form's buttons, label and tooltip. After each selection a `NetzStrang` check warns when the
 * sections are not in flow order. OK builds the config from the helper's sections, the chosen mode
 * and the preset gradient.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gips.Core
{
    internal partial class FrmStrangGefaelle : Form
    {
        private readonly Evdania.Extran.Data.DataObjects.ExtranSystem extranSystem;
        private IStrangAuswahl strangAuswahl;

        internal StrangGefaelleConfig Config { get; private set; }

        internal FrmStrangGefaelle(Evdania.Extran.Data.DataObjects.ExtranSystem extranSystem, IStrangAuswahl strangAuswahl)
        {
            this.extranSystem = extranSystem;
            this.strangAuswahl = strangAuswahl;

            InitializeComponent();
            Init();

            strangAuswahl.SetPathLabel(false);

            // Entering the number field also selects the preset mode, just as changing its value
            // does.
            this.gefaelle.Enter += new EventHandler(this.gefaelle_ValueChanged);
        }

        private void Init()
        {            
            // The helper needs these controls to enable buttons and show the path, so this must
            // run after `InitializeComponent`.
            strangAuswahl.btnDiscard = this.btnDiscard;
            strangAuswahl.btnOK = this.btnOK;
            strangAuswahl.btnStrangWaehlen = this.btnStrangWaehlen;
            strangAuswahl.btnPickStartEnd = this.btnPickStartEnd;
            strangAuswahl.lblPath = this.lblPath;
            strangAuswahl.toolTip1 = this.toolTip1;
            strangAuswahl.form = this;
        }

        internal CmdStrangGefaelle.StrangGefaelleModus GetGefaelleModus()
        {
            // The radio buttons' Tag strings "GefaelleAngleichen" and "GefaelleNachVorgabe" must
            // match the enum member names, or `Enum.Parse` throws. `First` throws if no radio
            // button is checked.
            var checkedRadio = groupBox1.Controls.OfType<RadioButton>().First(rb => rb.Checked);
            var itemString = checkedRadio.Tag as string;
            return (CmdStrangGefaelle.StrangGefaelleModus)Enum.Parse(typeof(CmdStrangGefaelle.StrangGefaelleModus), itemString);
        }

        internal double? GefaelleVorgabe
        {
            // The field allows -1000 to 1000 with one decimal place; the value is divided by 10,
            // so 5.0 gives 0.5.
            get { return (double)this.gefaelle.Value / 10; }
        }

        private void btnStrangWaehlen_Click(object sender, EventArgs e)
        {
            strangAuswahl.btnStrangWaehlen_Click(sender, e);

            var netzStrang = new NetzStrang(strangAuswahl.Haltungen);
            // An invalid chain disables OK here; the start/end pick below only shows the warning.
            if (!netzStrang.Pruefen())
            {
                MessageBox.Show(Properties.Resources.HaltungenNichtInFliessrichtungAusgewaehlt);
                btnOK.Enabled = false;
            }

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The result is set before `Config` is built; `Config` stays null when the form is
            // closed any other way.
            this.DialogResult = DialogResult.OK;
            Config = new StrangGefaelleConfig
            {
                extranSystem = this.extranSystem,
                haltungen = strangAuswahl.Haltungen,
                modus = GetGefaelleModus(),
                gefaelleVorgabe = GefaelleVorgabe
            };
            Close();
        }

        internal class StrangGefaelleConfig
        {
            public ExtranSystem extranSystem;
            public List<RohrDO> haltungen;
            public CmdStrangGefaelle.StrangGefaelleModus modus;
            public double? gefaelleVorgabe;

        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsStrangGefaelle);
        }

        private void btnPickStartEnd_Click(object sender, EventArgs e)
        {
            strangAuswahl.btnPickStartEnd_Click(sender, e);

            var netzStrang = new NetzStrang(strangAuswahl.Haltungen);
            if (!netzStrang.Pruefen())
            {
                MessageBox.Show(Properties.Resources.HaltungenNichtInFliessrichtungAusgewaehlt);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The worker is asked to stop only while it runs; `Close` follows either way.
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
            }

            this.Close();
        }

        private void btnDiscard_Click(object sender, EventArgs e)
        {
            strangAuswahl.btnDiscard_Click(sender, e);
        }

        private void gefaelle_ValueChanged(object sender, EventArgs e)
        {
            this.radioButton1.Checked = true;
        }
    }
}
