/*
 * Collects the parameters for a chain of pipe segments in a dialog, fills them from the last
 * session or from built-in defaults, and pushes a fresh config object to the command whenever a
 * field loses focus or a choice changes. Each push goes through WriteUpdatedConfig, which builds
 * the config from the Parse helpers; these fall back to the defaults on unparsable text. Picking a
 * start node takes the user into the drawing and locks the invert-level input. OK stores the
 * config as session settings and runs the command's create step through a BackgroundWorker that
 * marshals back to the UI thread; Cancel tells the command to cancel.
 */
using System;
using Autodesk.AutoCAD.Internal;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.AutoCAD.Internal.Windows;
using Evdania.Extran.Data.DataObjects;
using Application = System.Windows.Forms.Application;

// ReSharper disable LocalizableElement

namespace Evdania.Gips
{
    public partial class FrmHaltungsstrang : Form
    {
        /// <summary>
        /// Gives access to the project's network, used for AutoCAD focus and for node selection.
        /// </summary>
        private GipsProject _projekt;
        private readonly CmdHaltungsstrang cmd;

        /// <summary>
        /// Fallbacks used both for the first-time display and by the Parse helpers when a field's
        /// text does not parse.
        /// </summary>
        private readonly double _defaultDurchmesser = 500;
        /// <summary>
        /// Gefaelle is in display units, ten times the stored value, so this default becomes 0.1 in
        /// the config.
        /// </summary>
        private readonly double _defaultGefaelle = 1.0;
        private readonly double _defaultSohlhoehe = 50.00;
        private readonly double _defaultEinbautiefe = 3.00;
        /// <summary>
        /// An empty or unparsable spacing field yields this null in the config rather than a
        /// number.
        /// </summary>
        private readonly double? _defaultKonstSchachtabstand = null;
        private readonly string _defaultNamingPrefix = "S_";
        private readonly int _defaultNamingInfixStart = 10;
        private readonly int _defaultNamingInfixInkrement = 10;
        private readonly string _defaultNamingSuffix = "";

        /// <summary>
        /// Stays null until a node with a Sohlhoehe0 value is picked; passed on as Startknoten.
        /// </summary>
        private KnotenDO _ausgewaehlterStartknoten;

        /// <summary>
        /// While true, WriteUpdatedConfig returns at once, so controls set from session settings do
        /// not push partial configs through their change handlers.
        /// </summary>
        private bool _disableUpdate = false;

        public FrmHaltungsstrang(GipsProject projekt, CmdHaltungsstrang cmd)
        {
            _projekt = projekt;
            this.cmd = cmd;

            InitializeComponent();

            // The combo must be filled before SetInitialValues, which searches its items to
            // restore the saved Kanalart.
            FillKanalartCombobox();

            // The config is pushed with sohlhoeheChanged true so the command gets the initial
            // Sohlhoehe as well.
            SetInitialValues();
            // Write initial values to config
            WriteUpdatedConfig(true);

            // The focus handlers are attached only after the initial values are in place; each
            // validates its field and pushes the config only if the text parses.
            mtbDurchmesser.LostFocus += doubleValueMtb_LostFocus;
            mtbGefaelle.LostFocus += doubleValueMtb_LostFocus;
            mtbSohlhoehe.LostFocus += mtbSohlhoehe_LostFocus;
            mtbEinbautiefe.LostFocus += doubleValueMtb_LostFocus;
            mtbKonstSchachtabstand.LostFocus += tbKonstSchachtabstandMtb_LostFocus;
            mtbNamingInfixStart.LostFocus += intValueMtb_LostFocus;
            mtbNamingInfixInkrement.LostFocus += intValueMtb_LostFocus;
            mtbNamingPrefix.LostFocus += strinvValueMtb_LostFocus;
            mtbNamingSuffix.LostFocus += strinvValueMtb_LostFocus;

            // Attached after the combo's SelectedIndex was set, so the initial selection does not
            // push a config.
            cmboKanalart.SelectedIndexChanged += cmboKanalart_SelectedIndexChanged;
            lblGewaehlterSchacht.Text = string.Format(Properties.Resources.HaltungsStrangAusgewählterStartschacht,
                Properties.Resources.FrmHaltungsstrangKeinSchachtAusgewaehlt);

            // if GIPS is connected to a DEM check the box
            if (GipsManager.Manager.HoehenmodellManager != null && GipsManager.Manager.HoehenmodellManager.IsDEMLoaded())
            {
                // Checking the box raises its CheckedChanged handler, which pushes the config and
                // disables the Einbautiefe field.
                chkHoehenmodellVerwenden.Enabled = true;
                chkHoehenmodellVerwenden.Checked = true;
                toolTip1.SetToolTip(chkHoehenmodellVerwenden, String.Empty);
            }
        }

        private void cmboKanalart_SelectedIndexChanged(object sender, EventArgs e)
        {
            WriteUpdatedConfig(false);
        }

        private void FillKanalartCombobox()
        {
            foreach (object b in Enum.GetValues(typeof(EKanalart)))
            {
                cmboKanalart.Items.Add(b);
            }
            if (cmboKanalart.Items.Count > 0)
            {
                cmboKanalart.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// If the item's text does not parse, TryParse leaves kanalart at the enum's default value.
        /// </summary>
        private EKanalart ParseKanalartCombobox()
        {
            Enum.TryParse(cmboKanalart.SelectedItem.ToString(), out EKanalart kanalart);
            return kanalart;
        }

        private void strinvValueMtb_LostFocus(object sender, EventArgs e)
        {
            WriteUpdatedConfig(false);
        }
        private void doubleValueMtb_LostFocus(object sender, EventArgs e)
        {
            if (VerifyDoubleMtbInput((MaskedTextBox)sender))
                WriteUpdatedConfig(false);
        }

        /// <summary>
        /// The only focus handler that passes true, telling the command that the invert level
        /// itself changed.
        /// </summary>
        private void mtbSohlhoehe_LostFocus(object sender, EventArgs e)
        {
            if (VerifyDoubleMtbInput((MaskedTextBox)sender))
                WriteUpdatedConfig(true);
        }

        private void tbKonstSchachtabstandMtb_LostFocus(object sender, EventArgs e)
        {
            if (VerifyDoubleMtbInputNullAllowed((MaskedTextBox)sender))
                WriteUpdatedConfig(false);
        }

        private void intValueMtb_LostFocus(object sender, EventArgs e)
        {
            if (VerifyIntMtbInput((MaskedTextBox)sender))
                WriteUpdatedConfig(false);
        }

        /// <summary>
        /// Passing an empty message to SetError removes the error icon from the box.
        /// </summary>
        private bool VerifyDoubleMtbInput(MaskedTextBox sender)
        {
            if (double.TryParse(sender.Text, out _))
            {
                errorProvider1.SetError(sender, "");
                return true;
            }

            errorProvider1.SetError(sender, Properties.Resources.FrmHaltungsstrangEingabeUngueltig);
            return false;
        }

        /// <summary>
        /// An empty box is accepted here because ParseKonstAbstand turns empty text into null.
        /// </summary>
        private bool VerifyDoubleMtbInputNullAllowed(MaskedTextBox sender)
        {
            if (sender.Text == "")
            {
                return true;
            }
            if (double.TryParse(sender.Text, out _))
            {
                errorProvider1.SetError(sender, "");
                return true;
            }

            errorProvider1.SetError(sender, Properties.Resources.FrmHaltungsstrangEingabeUngueltig);
            return false;
        }

        private bool VerifyIntMtbInput(MaskedTextBox sender)
        {
            if (int.TryParse(sender.Text, out _))
            {
                errorProvider1.SetError(sender, "");
                return true;
            }

            errorProvider1.SetError(sender, Properties.Resources.FrmHaltungsstrangEingabeUngueltig);
            return false;
        }

        /// <summary>
        /// Setzt die Datenobjekte, um die Datenobjekte zu haben die in der letzten Sitzung verwendet wurden
        /// </summary>
        public void SetInitialValues()
        {
            var sessionSettings = GipsManager.Manager.Sitzungseinstellungen.HaltungsstrangConfigObject;

            if (sessionSettings != null)
            {
                // Setting Checked and SelectedIndex below fires the designer-wired change
                // handlers; the flag keeps them from pushing.
                _disableUpdate = true;
                var cfg = sessionSettings;

                mtbDurchmesser.Text = cfg.Durchmesser.ToString();
                // The stored gradient is scaled by ten for display, e.g. a stored 0.1 shows as 1,
                // the inverse of ParseGefaelle.
                mtbGefaelle.Text = (cfg.Gefaelle * 10d).ToString();
                mtbSohlhoehe.Text = cfg.Sohlhoehe.ToString();
                mtbEinbautiefe.Text = cfg.Einbautiefe.ToString();
                // With no saved spacing the field is left as it is, which ParseKonstAbstand reads
                // as null.
                if (cfg.KonstSchachtabstand.HasValue)
                {
                    mtbKonstSchachtabstand.Text = cfg.KonstSchachtabstand.Value.ToString();
                }

                // The naming fields are not written in this branch; their readers fall back to the
                // defaults when a field is empty.
                chkRueckwaerts.Checked = cfg.Rueckwaerts;
                chkScheitelgleich.Checked = cfg.Scheitelgleich;

                EKanalart selectedKanalart = cfg.Kanalart;
                // Items are matched by their text against the saved Kanalart; with no match the
                // first item stays selected.
                int selectedKanalartIndex = 0;
                for (int i = 0; i < cmboKanalart.Items.Count; i++)
                {
                    if (cmboKanalart.Items[i].ToString() == selectedKanalart.ToString())
                    {
                        selectedKanalartIndex = i;
                        break;
                    }
                }

                cmboKanalart.SelectedIndex = selectedKanalartIndex;
                _disableUpdate = false;
            }
            else
            {
                mtbDurchmesser.Text = _defaultDurchmesser.ToString();
                mtbGefaelle.Text = _defaultGefaelle.ToString("0.0");
                mtbSohlhoehe.Text = _defaultSohlhoehe.ToString("0.00");
                mtbEinbautiefe.Text = _defaultEinbautiefe.ToString("0.00");
                mtbNamingPrefix.Text = _defaultNamingPrefix;
                mtbNamingSuffix.Text = _defaultNamingSuffix;
                mtbNamingInfixStart.Text = _defaultNamingInfixStart.ToString();
                mtbNamingInfixInkrement.Text = _defaultNamingInfixInkrement.ToString();
                lblGewaehlterSchacht.Text = string.Format(Properties.Resources.HaltungsStrangAusgewählterStartschacht,
                    Properties.Resources.FrmHaltungsstrangKeinSchachtAusgewaehlt);
            }
        }

        private double ParseDurchmesser()
        {
            if (!double.TryParse(mtbDurchmesser.Text, out double durchmesser))
                return _defaultDurchmesser;

            return durchmesser;
        }

        /// <summary>
        /// Divides the display value by ten, e.g. text 1.0 becomes 0.1, and the fallback is scaled
        /// the same way.
        /// </summary>
        private double ParseGefaelle()
        {
            if (!double.TryParse(mtbGefaelle.Text, out double gefaelle))
                return _defaultGefaelle / 10.0;

            return gefaelle / 10.0;
        }

        private double ParseSohlhoehe()
        {
            if (!double.TryParse(mtbSohlhoehe.Text, out double sohlhoehe))
                return _defaultSohlhoehe;

            return sohlhoehe;
        }

        private double ParseEinbautiefe()
        {
            if (!double.TryParse(mtbEinbautiefe.Text, out double einbautiefe))
                return _defaultEinbautiefe;

            return einbautiefe;
        }

        private double? ParseKonstAbstand()
        {
            if (!double.TryParse(mtbKonstSchachtabstand.Text, out double kostabstand))
                return _defaultKonstSchachtabstand;

            return kostabstand;
        }

        /// <summary>
        /// Empty text gives S_, so the prefix in the config is never empty; an empty suffix gives
        /// the empty default.
        /// </summary>
        private string NamingPrefix()
        {
            return !string.IsNullOrEmpty(mtbNamingPrefix.Text) ? mtbNamingPrefix.Text : _defaultNamingPrefix;
        }

        private string NamingSuffix()
        {
            return !string.IsNullOrEmpty(mtbNamingSuffix.Text) ? mtbNamingSuffix.Text : _defaultNamingSuffix;
        }

        private int ParseNamingInfixStart()
        {
            if (!int.TryParse(mtbNamingInfixStart.Text, out int namingInfixStart))
                return _defaultNamingInfixStart;

            return namingInfixStart;
        }

        private int ParseNamingInfixInkrement()
        {
            if (!int.TryParse(mtbNamingInfixInkrement.Text, out int namingInfixInkrement))
                return _defaultNamingInfixInkrement;

            return namingInfixInkrement;
        }

        /// <summary>
        /// Builds a new object on every call from the Parse helpers, so invalid text yields
        /// defaults instead of exceptions.
        /// </summary>
        public CmdHaltungsstrang.HaltungsStrangConfig GetCurrentHaltungsStrangConfig()
        {
            return new CmdHaltungsstrang.HaltungsStrangConfig()
            {
                Durchmesser = ParseDurchmesser(),
                Einbautiefe = ParseEinbautiefe(),
                Sohlhoehe = ParseSohlhoehe(),
                Gefaelle = ParseGefaelle(),
                KonstSchachtabstand = ParseKonstAbstand(),
                NamingInfixInkrement = ParseNamingInfixInkrement(),
                NamingInfixStart = ParseNamingInfixStart(),
                NamingPrefix = NamingPrefix(),
                NamingSuffix = NamingSuffix(),
                Rueckwaerts = chkRueckwaerts.Checked,
                Kanalart = ParseKanalartCombobox(),
                Startknoten = _ausgewaehlterStartknoten,
                UseHoehenmodell = chkHoehenmodellVerwenden.Checked,
                Scheitelgleich = chkScheitelgleich.Checked
            };
        }

        /// <summary>
        /// Ließt Zustand der Steuerelemente, um das HaltungsStrangConfig-Objekt zu aktualisieren.
        /// </summary>
        public void WriteUpdatedConfig(bool sohlhoeheChanged)
        {
            // Both the constructor and SetInitialValues can reach this while controls are being
            // filled; the flag stops pushes during SetInitialValues' restore.
            if (_disableUpdate)
                return;

            var cfg = GetCurrentHaltungsStrangConfig();
            // The flag lets the command react only when the invert level was edited.
            cmd.UpdateConfig(cfg, sohlhoeheChanged);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // disable options after beginning creation process (for this config at least)
            btnPickSchacht.Enabled = false;
            // Disabling OK and Cancel prevents a second start while the creation runs.
            btnOK.Enabled = false;
            btnCancel.Enabled = false;

            // sohle can no longer be set since we build the thing from the beginning, not from automatic points
            mtbSohlhoehe.Enabled = false;
            grpNaming.Enabled = false;
            chkRueckwaerts.Enabled = false;

            // Saved here so the next dialog's SetInitialValues restores these values.
            GipsManager.Manager.Sitzungseinstellungen.HaltungsstrangConfigObject =
                GetCurrentHaltungsStrangConfig();

            //Focus auf AutoCAD setzen.
            _projekt.Netz.SetFocusAutoCAD();

            // The handlers are attached here, on the click that starts the work.
            backgroundWorker1.DoWork += backgroundWorker1_DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1OnRunWorkerCompleted;

            // DoWork runs on a worker thread, and RunWorkerCompleted closes the form once the
            // creation call returns.
            backgroundWorker1.RunWorkerAsync();
        }

        private void BackgroundWorker1OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs runWorkerCompletedEventArgs)
        {
            // Closes the form without setting DialogResult.
            Close();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Invoke runs the creation on the form's UI thread; the worker thread only waits for
            // it to finish.
            Invoke(new Action(cmd.CreateHaltungsstrang));
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The command is told to cancel before the form closes.
            cmd.Cancel();
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Gui.Controls.EvdaniaHelp.ShowHelp(Gui.Controls.EvdaniaHelpTopicId_Gesamt.GipsHaltungsstrangErstellen);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // Sollte nur Richtung (rueckwaerts) verändern => Änderung wird nach Richtungsabfrage vorgenommen
            WriteUpdatedConfig(false);
        }

        private void btnPickSchacht_Click(object sender, EventArgs e)
        {
            //Command Fenster in den Hintergrund
            SendToBack();
            // Moves focus to the drawing so the user can pick there while the dialog is behind it.
            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
            KnotenDO start = PickKnoten();
            // The form comes back to the front even if nothing was picked.
            BringToFront();

            if (start == null)
                return;
            // A node without Sohlhoehe0 is rejected with a message and the selection is left
            // unchanged.
            if (!start.Sohlhoehe0.HasValue)
            {
                MessageBox.Show(Evdania.Gips.Properties.Resources.FrmHaltungsstrangKannStartschachtNichtVerwenden);
                return;
            }

            SetKnoten(start);
        }

        private void SetKnoten(KnotenDO knoten)
        {
            // Fills the node's name into the label's format string.
            lblGewaehlterSchacht.Text = string.Format(Evdania.Gips.Properties.Resources.HaltungsStrangAusgewählterStartschacht, knoten.Name);
            _ausgewaehlterStartknoten = knoten;

            // Only one start node can be set per form, and the invert level then comes from that
            // node, so its input is cleared and disabled.
            btnPickSchacht.Enabled = false;
            lblSohlhoehe.Enabled = false;
            mtbSohlhoehe.Text = "";
            mtbSohlhoehe.Enabled = false;

            // With the field now empty, ParseSohlhoehe puts the default 50.00 into this config.
            WriteUpdatedConfig(false);
        }

        private KnotenDO PickKnoten()
        {
            KnotenDO knoten = null;
            // Selection works on the project's network; knoten stays null unless GetKnotenByUser
            // returns a node.
            Selection hlp = new Selection(_projekt.Netz);
            // The user prompt runs inside ResourceSwitcher.Use.
            ResourceSwitcher.Use(() =>
            {
                knoten = hlp.GetKnotenByUser(Properties.Resources.FrmHaltungsstrangStartschachtWaehlen);
            });
            return knoten;
        }

        private void chkHoehenmodellVerwenden_CheckedChanged(object sender, EventArgs e)
        {
            // The config is pushed first; the Einbautiefe field is then locked while the box is
            // checked and unlocked when it is cleared.
            WriteUpdatedConfig(false);
            if (chkHoehenmodellVerwenden.Checked)
            {
                mtbEinbautiefe.Enabled = false;
            }
            else
            {
                mtbEinbautiefe.Enabled = true;
            }
        }

        private void chkScheitelgleich_CheckedChanged(object sender, EventArgs e)
        {
            WriteUpdatedConfig(false);
        }
    }
}
