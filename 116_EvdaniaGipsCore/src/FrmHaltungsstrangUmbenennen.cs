/*
 * A dialog for renaming the entries of a selected strang. It binds its naming controls to the
 * command object and hands its selection buttons and path label to the selection helper. The grid
 * shows the current strang. The user first picks a strang with either selection button, and only a
 * successful Pruefen enables the check button. The check then enables execute only if
 * UmbenennungPruefen succeeds. Execute renames the entries and passes the affected elements to the
 * net update. Every edit to a naming parameter disables execute again, so a fresh check is needed
 * before each run.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips.Core
{
    internal partial class FrmHaltungsstrangUmbenennen : Form
    {
        /// <summary>
        /// Holds the naming parameters that the controls are bound to, and performs the checks and
        /// the renaming on a strang.
        /// </summary>
        private readonly ICmdHaltungsstrangUmbenennen cmdHaltungsstrangUmbenennen;
        /// <summary>
        /// Owns the current selection. The form reads its Strang after calling each of its button
        /// handlers.
        /// </summary>
        private readonly IStrangAuswahl strangAuswahl;
        private readonly Interface.INetzUpdate netzUpdate;

        public FrmHaltungsstrangUmbenennen(ICmdHaltungsstrangUmbenennen cmdHaltungsstrangUmbenennen,
            IStrangAuswahl strangAuswahl, Interface.INetzUpdate netzUpdate)
        {
            this.InitializeComponent();
            this.cmdHaltungsstrangUmbenennen = cmdHaltungsstrangUmbenennen;
            this.strangAuswahl = strangAuswahl;
            this.netzUpdate = netzUpdate;
            // With the default update mode (OnValidation), the command's properties only change
            // when a control validates, not on every keystroke. That is why txtLaenge_TextChanged
            // parses the text itself.
            this.txtAuffuellzeichen.DataBindings.Add("Text", cmdHaltungsstrangUmbenennen, nameof(cmdHaltungsstrangUmbenennen.Auffuellzeichen), true);
            this.txtInkrement.DataBindings.Add("Text", cmdHaltungsstrangUmbenennen, nameof(cmdHaltungsstrangUmbenennen.Inkrement), true);
            this.txtLaenge.DataBindings.Add("Text", cmdHaltungsstrangUmbenennen, nameof(cmdHaltungsstrangUmbenennen.Laenge), true);
            this.txtPostfix.DataBindings.Add("Text", cmdHaltungsstrangUmbenennen, nameof(cmdHaltungsstrangUmbenennen.Postfix), true);
            this.txtPraefix.DataBindings.Add("Text", cmdHaltungsstrangUmbenennen, nameof(cmdHaltungsstrangUmbenennen.Praefix), true);
            this.txtStartwert.DataBindings.Add("Text", cmdHaltungsstrangUmbenennen, nameof(cmdHaltungsstrangUmbenennen.Startwert), true);
            this.chkGegenLaufrichtung.DataBindings.Add("Checked", cmdHaltungsstrangUmbenennen, nameof(cmdHaltungsstrangUmbenennen.Rueckwaerts), true);
            this.chkHaltungen.DataBindings.Add("Checked", cmdHaltungsstrangUmbenennen, nameof(cmdHaltungsstrangUmbenennen.Haltungen), true);
            this.chkSchaechte.DataBindings.Add("Checked", cmdHaltungsstrangUmbenennen, nameof(cmdHaltungsstrangUmbenennen.Schaechte), true);
            this.chkLinks.DataBindings.Add("Checked", cmdHaltungsstrangUmbenennen, nameof(cmdHaltungsstrangUmbenennen.AuffuellenVonLinks), true);
            // This must follow InitializeComponent, because it passes along the controls created
            // there.
            this.InitStrangauswahl();
            // Both action buttons start disabled until a strang is selected and checked.
            this.btnAusfuehren.Enabled = false;
            this.btnPruefen.Enabled = false;
            this.txtAuffuellzeichen.MaxLength = 1;
            // At start the fill character is editable only for a positive Laenge. The checkbox
            // that follows mirrors that state.
            this.txtAuffuellzeichen.Enabled = cmdHaltungsstrangUmbenennen.Laenge > 0;
            this.chkLinks.Enabled = this.txtAuffuellzeichen.Enabled;
        }

        /// <summary>
        /// Lends the form's own controls to the selection helper. Because btnAusfuehren is passed
        /// as btnOK, the helper can also change its state.
        /// </summary>
        private void InitStrangauswahl()
        {
            this.strangAuswahl.toolTip1 = this.toolTip1;
            this.strangAuswahl.btnDiscard = this.btnDiscard;
            this.strangAuswahl.btnOK = this.btnAusfuehren;
            this.strangAuswahl.btnStrangWaehlen = this.btnHaltungen;
            this.strangAuswahl.btnPickStartEnd = this.btnPickStartEnd;
            this.strangAuswahl.lblPath = this.lblPath;
            this.strangAuswahl.form = this;
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
            Gui.Controls.EvdaniaHelp.ShowHelp(Gui.Controls.EvdaniaHelpTopicId_Gesamt.GipsHaltungsstrangUmbenennen);
        }

        private void btnSchliessen_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnAusfuehren_Click(object sender, EventArgs e)
        {
            // If the re-check fails, the user is asked OK/Cancel, and only OK continues to the
            // renaming.
            if (!this.cmdHaltungsstrangUmbenennen.UmbenennungPruefen(this.strangAuswahl.Strang))
            {
                if (MessageBox.Show(Properties.Resources.FrmHaltungsstrangUmbenennen_FehlerUmbenennungPruefen, "", MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
            }

            this.cmdHaltungsstrangUmbenennen.Umbenennen(this.strangAuswahl.Strang);

            // Each strang entry is cast to StrangObjekt, and the list of their Elements is sent to
            // the net update with the flag set to true.
            this.netzUpdate.UpdateEntities(this.strangAuswahl.Strang.Select(ent => (ent as StrangObjekt).Element).ToList<EvdaniaObjektDO>(), true);
        }

        private void btnHaltungen_Click(object sender, EventArgs e)
        {
            // Clearing the grid and disabling the check first means a cancelled or failed
            // selection never leaves the previous strang visible or checkable.
            this.btnPruefen.Enabled = false;
            this.c1TrueDBGrid1.DataSource = null;
            this.strangAuswahl.btnStrangWaehlen_Click(sender, e);
            // The result is null when no strang was chosen. Null returns silently, false shows a
            // message, and only true fills the grid.
            bool? success = this.strangAuswahl.Strang?.Pruefen();
            if (success == false)
            {
                MessageBox.Show(Properties.Resources.HaltungenNichtInFliessrichtungAusgewaehlt);
            }

            if (success != true)
            {
                return;
            }

            this.SetDataGrid(this.strangAuswahl.Strang);
            this.btnAusfuehren.Enabled = false;
            this.btnPruefen.Enabled = true;
        }

        private void btnPruefen_Click(object sender, EventArgs e)
        {
            this.c1TrueDBGrid1.DataSource = null;
            // A failed parameter check only shows a message quoting MaxLength; it does not stop
            // the rest of the check.
            if (!this.cmdHaltungsstrangUmbenennen.CheckParameter(this.strangAuswahl.Strang))
            {
                MessageBox.Show(string.Format(Properties.Resources.FrmHaltungsstrangUmbenennen_ZuLangeNamen, this.cmdHaltungsstrangUmbenennen.MaxLength));
            }

            // If no strang is selected or Pruefen fails, the method returns with the grid left
            // empty and execute unchanged.
            if (this.strangAuswahl.Strang?.Pruefen() != true)
            {
                MessageBox.Show(Properties.Resources.HaltungenNichtInFliessrichtungAusgewaehlt);
                return;
            }

            var success = this.cmdHaltungsstrangUmbenennen.UmbenennungPruefen(this.strangAuswahl.Strang);
            if (!this.cmdHaltungsstrangUmbenennen.UmbenennungPruefen(this.strangAuswahl.Strang))
            {
                MessageBox.Show(Properties.Resources.FrmHaltungsstrangUmbenennen_FehlerUmbenennungPruefen);
            }

            // Execute follows the rename check's result. The grid is refilled afterwards, so it
            // shows the strang as it stands after the checks.
            this.btnAusfuehren.Enabled = success;
            this.SetDataGrid(this.strangAuswahl.Strang);
        }

        /// <summary>
        /// Works the same way as btnHaltungen_Click, but with an explicit null test on the selected
        /// strang.
        /// </summary>
        private void btnPickStartEnd_Click(object sender, EventArgs e)
        {
            this.btnPruefen.Enabled = false;
            this.c1TrueDBGrid1.DataSource = null;

            this.strangAuswahl.btnPickStartEnd_Click(sender, e);

            if (this.strangAuswahl.Strang == null)
            {
                return;
            }

            if (!this.strangAuswahl.Strang.Pruefen())
            {
                MessageBox.Show(Properties.Resources.HaltungenNichtInFliessrichtungAusgewaehlt);
                return;
            }

            this.SetDataGrid(this.strangAuswahl.Strang);
            this.btnAusfuehren.Enabled = false;
            this.btnPruefen.Enabled = true;
        }

        /// <summary>
        /// Binds the strang as the grid's rows. For a non-null strang it hides IsKnoten and
        /// AlterName, sets captions from resources, and locks every column so the grid is
        /// read-only.
        /// </summary>
        private void SetDataGrid(IStrang strang)
        {
            this.c1TrueDBGrid1.DataSource = strang;
            if (strang is null)
            {
                return;
            }

            this.c1TrueDBGrid1.Splits[0].DisplayColumns["IsKnoten"].Visible = false;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["AlterName"].Visible = false;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["Name"].DataColumn.Caption = Properties.Resources.Name;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["NeuerName"].DataColumn.Caption = Properties.Resources.NeuerName;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["Ok"].DataColumn.Caption = Properties.Resources.Ok;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["TypName"].DataColumn.Caption = Properties.Resources.Typ;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns["Message"].DataColumn.Caption = Properties.Resources.Meldung;
            foreach (C1.Win.TrueDBGrid.C1DisplayColumn column in this.c1TrueDBGrid1.Splits[0].DisplayColumns)
            {
                column.Locked = true;
            }
        }

        private void btnDiscard_Click(object sender, EventArgs e)
        {
            // The grid is rebound directly to whatever Strang is after the discard, without the
            // column setup from SetDataGrid.
            this.strangAuswahl.btnDiscard_Click(sender, e);
            this.c1TrueDBGrid1.DataSource = this.strangAuswahl.Strang;
            this.btnAusfuehren.Enabled = false;
            this.btnPruefen.Enabled = false;
        }

        private void txtLaenge_Validated(object sender, EventArgs e)
        {
            // By Validated, the binding has already written the new value to Laenge. For example,
            // with MaxLength 10, a Laenge of 4 enables the fill character, while 0 or 10 disables
            // it.
            this.txtAuffuellzeichen.Enabled = this.cmdHaltungsstrangUmbenennen.Laenge > 0 && this.cmdHaltungsstrangUmbenennen.Laenge < this.cmdHaltungsstrangUmbenennen.MaxLength;
            this.chkLinks.Enabled = this.txtAuffuellzeichen.Enabled;
        }

        private void txtLaenge_TextChanged(object sender, EventArgs e)
        {
            // If the text does not parse, for example "abc", the value falls back to the command's
            // current Laenge.
            int val = this.cmdHaltungsstrangUmbenennen.Laenge;
            if (!int.TryParse(this.txtLaenge.Text, out val))
            {
                val = this.cmdHaltungsstrangUmbenennen.Laenge;
            }

            // This step only enables the controls and never disables them; disabling is left to
            // txtLaenge_Validated.
            if (val < this.cmdHaltungsstrangUmbenennen.MaxLength && val > 0)
            {
                this.txtAuffuellzeichen.Enabled = true;
                this.chkLinks.Enabled = true;
            }

            // Any length edit invalidates the last check.
            this.btnAusfuehren.Enabled = false;
        }

        /// <summary>
        /// A change to what gets renamed invalidates the last check, so execute stays off until
        /// btnPruefen runs again.
        /// </summary>
        private void chkSchaechteHaltungen_CheckedChanged(object sender, EventArgs e)
        {
            this.btnAusfuehren.Enabled = false;
        }

        private void txtParameter_TextChanged(object sender, EventArgs e)
        {
            // Shared by the prefix, postfix, start value, increment and fill character boxes. Any
            // edit requires a new check.
            this.btnAusfuehren.Enabled = false;
        }

        private void chkLinks_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the fill side changes the generated names, so execute waits for a new
            // check.
            this.btnAusfuehren.Enabled = false;
        }
    }
}
