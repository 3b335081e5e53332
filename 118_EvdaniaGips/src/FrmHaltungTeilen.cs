/*
 * Handles the dialog's buttons and live fields for splitting a pipe. OK runs its input checks in a
 * fixed order and closes with DialogResult.OK only if all of them pass, so callers can then read
 * the public name, distance and share properties. Cancel closes with Cancel, and Help opens the
 * help topic. The lower area share always mirrors the upper one, and on Shown the dialog closes
 * itself for a kinked pipe while the profile view is active.
 */
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Evdania.Gui.Controls;
using NetTopologySuite.Geometries;
using System.Reflection.Emit;
using System.Windows;
using Evdania.Business.Framework;
using Extran.Data.Net;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    /// <summary>
    /// FrmHaltungTeilen
    /// </summary>
    public partial class FrmHaltungTeilen : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // This runs before the empty-name check, so two empty names get the "identical"
            // message, not the "incomplete" one.
            if (string.Equals(this.NameNeueHaltungOben, this.NameNeueHaltungUnten))
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.FrmHaltungTeilen_ObereHaltungIdentischUntere);
                return;
            }

            // A distance below 0.01 counts as missing, so 0.004 is rejected the same way as an
            // empty name.
            if (string.IsNullOrEmpty(this.NameNeuerSchacht) || string.IsNullOrEmpty(this.NameNeueHaltungOben) || string.IsNullOrEmpty(this.NameNeueHaltungUnten) || System.Math.Abs(this.AbstandOben) < 0.01)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.UnvollstaendigeEingabe);
                return;
            }

            // On a name clash the field is cleared, so the next OK fails the emptiness check until
            // a new name is typed.
            if (this.CheckSchachtnameExists(this.NameNeuerSchacht))
            {
                System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.FrmHaltungTeilen_CheckSchachtName, this.NameNeuerSchacht) + " " + Properties.Resources.BitteAnderenNamenWaehlen);
                this.txtSchachtNewname.Text = string.Empty;
                return;
            }

            // Compares the decimal's text with the length text shown for the old pipe, so a split
            // point at the far end is caught only when both texts format the same way.
            if (this.numAbstand.Value.ToString() == this.txtOldLength.Text)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.FrmHaltungTeilen_AbstandGleichLaenge);
                return;
            }

            var checkOben = this.CheckHaltungsnameExists(this.NameNeueHaltungOben);
            var ignoreFirstCounter = false;

            if (checkOben > 0)
            {
                // The old pipe's own name may be reused once for the upper pipe, since the old
                // pipe is replaced; the flag records that this reuse is taken.
                if (checkOben == 1 && string.Equals(this.NameNeueHaltungOben, this.AlteHaltung.Name))
                {
                    ignoreFirstCounter = true;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.FrmHaltungTeilen_CheckKanteName, this.NameNeueHaltungOben) + " " + Properties.Resources.BitteAnderenNamenWaehlen);
                    this.txtNewnameOben.Text = string.Empty;
                    return;
                }
            }

            var checkUnten = this.CheckHaltungsnameExists(this.NameNeueHaltungUnten);
            if (checkUnten > 0)
            {
                // The lower name may reuse the old name only if exactly one edge has it and the
                // upper pipe has not already claimed it.
                if (!(checkUnten == 1 && string.Equals(this.NameNeueHaltungUnten, this.AlteHaltung.Name) && !ignoreFirstCounter))
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(Properties.Resources.FrmHaltungTeilen_CheckKanteName, this.NameNeueHaltungUnten) + " " + Properties.Resources.BitteAnderenNamenWaehlen);
                    this.txtNewnameUnten.Text = string.Empty;
                    return;
                }
            }

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btnHelp_Click(object sender, System.EventArgs e)
        {
            Evdania.Gui.Controls.EvdaniaHelp.ShowHelp( Evdania.Gui.Controls.EvdaniaHelpTopicId_Gesamt.GipsHaltungTeilen);
        }

        private void numFlaechenAnteil_ValueChanged(object sender, System.EventArgs e)
        {
            // Keeps both shares summing to 100, e.g. 30 above gives 70 below.
            this.numFlaechenanteilUnten.Value = 100 - this.numFlaechenAnteil.Value;
        }

        private void FrmHaltungTeilen_Shown(object sender, System.EventArgs e)
        {
            // Same rule as when another pipe is picked; Close during Shown ends ShowDialog with
            // Cancel.
            if (this.LaengsschnittAktiv)
            {
                if (this.AlteHaltung.IsHaltungMitKnick)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.KeinTeilenGeknickterHaltungenImLaengsschnitt);
                    this.Close();
                    return;
                }
            }
        }
    }
}
