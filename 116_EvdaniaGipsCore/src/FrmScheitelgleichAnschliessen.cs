/*
 * Lets the user pick two pipe sections one after the other and connects them through a
 * `CmdScheitelgleichAnschliessen` command object, which holds the picked sections and the computed
 * new heights. Each pick button writes its section into the command and calls `SetLabels`.
 * `SetLabels` finds the node the two sections share and shows their profile heights, their invert
 * heights at that node, the node's invert height and the new heights from the command. OK stays
 * disabled until that shared node is a `SchachtDO`. On success the changed sections are collected
 * in `ListUpdateEntities` for the caller.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;
using Evdania.Gui.Controls;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Evdania.Gips.Core
{
    ///<summary>
    /// Dialog für den Befehl Scheitelgleich anschliessen
    ///</summary>
    public partial class FrmScheitelgleichAnschliessen : Form, IListUpdateEntities
    {

        #region Fields

        /// <summary>
        /// Holds the picked sections, runs the connection and supplies the new heights; the dialog
        /// reads from it and writes to it.
        /// </summary>
        private CmdScheitelgleichAnschliessen cmdScheitelgleichAnschliessen;
        private ISelection selection;
        private INetzUpdate netzUpdate;

        #endregion

        #region Constructor

        /// <summary>
        /// Dialog für den Befehl Scheitelgleich anschliessen
        /// </summary>
        ///<param name="cmd"></param>
        /// <param name="selection"></param>
        /// <param name="netzUpdate"></param>
        public FrmScheitelgleichAnschliessen(CmdScheitelgleichAnschliessen cmd
                                                        , ISelection selection
                                                        , INetzUpdate netzUpdate)
        {
            InitializeComponent();

            cmdScheitelgleichAnschliessen = cmd;
            this.selection = selection;
            this.netzUpdate = netzUpdate;

            // OK stays off until `SetLabels` finds a shared shaft between two picked sections.
            btnOK.Enabled = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Die geänderten Haltungen vom Scheitelgleich Anschluss
        /// </summary>
        public List<EvdaniaObjektDO> ListUpdateEntities { get; private set; }

        #endregion

        #region Events

        private void btnHaltung1_Click(object sender, EventArgs e)
        {
            // Replaces any earlier pick; the label refresh below also turns OK off again unless
            // the new pair still meets at a shaft.
            cmdScheitelgleichAnschliessen.Haltung1 = selection.GetHaltungByUser("", false);
            SetLabels();
        }

        private void btnHaltung2_Click(object sender, EventArgs e)
        {
            cmdScheitelgleichAnschliessen.Haltung2 = selection.GetHaltungByUser("", false);
            SetLabels();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The command reports success as a bool and does all height changes itself; the dialog
            // only reacts to the result.
            var result = cmdScheitelgleichAnschliessen.ScheitelgleichAnschliessen();
            if (result)
            {
                // Created lazily and then appended to, so a second success in the same dialog
                // would add to the earlier entries.
                if (ListUpdateEntities == null)
                {
                    ListUpdateEntities = new List<EvdaniaObjektDO>();
                }

                if (cmdScheitelgleichAnschliessen.Haltung1 != null)
                {
                    ListUpdateEntities.Add(cmdScheitelgleichAnschliessen.Haltung1);
                }

                if (cmdScheitelgleichAnschliessen.Haltung2 != null)
                {
                    ListUpdateEntities.Add(cmdScheitelgleichAnschliessen.Haltung2);
                }

                MessageBox.Show(Properties.Resources.AktionAusgefuehrt);
                btnOK.Enabled = false;
                // Clears the command after the sections are recorded, so the list still holds the
                // changed objects; `SetLabels` then shows the emptied state.
                cmdScheitelgleichAnschliessen.Reset();
                SetLabels();
            }
            else
            {
                MessageBox.Show(Properties.Resources.AktionNichtAusgefuehrt);
            }

            // The dialog closes after each OK, whether the run succeeded or not.
            Close();
        }

        private void btnAbbrechen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsScheitelgleichAnschliessen);
        }

        #endregion

        #region Private methods

        private void SetLabels()
        {
            btnOK.Enabled = false;

            lblHaltung1.Text = cmdScheitelgleichAnschliessen.Haltung1?.Name;
            lblProfilhoehe1.Text = cmdScheitelgleichAnschliessen.Haltung1?.GetProfilHoeheMM().ToString();

            lblHaltung2.Text = cmdScheitelgleichAnschliessen.Haltung2?.Name;
            lblProfilhoehe2.Text = cmdScheitelgleichAnschliessen.Haltung2?.GetProfilHoeheMM().ToString();

            KnotenDO schacht = null;
            // The shared node is Haltung2's upper node when it equals Haltung1's lower node,
            // otherwise Haltung2's lower node when it equals Haltung1's upper node. If neither
            // matches, `schacht` stays null. When Haltung2 is null, `schacht` is set to null even
            // if the first comparison matches.
            if (cmdScheitelgleichAnschliessen.Haltung2?.SchachtObenRef == cmdScheitelgleichAnschliessen.Haltung1?.SchachtUntenRef)
            {
                schacht = cmdScheitelgleichAnschliessen.Haltung2?.SchachtObenRef;
            }
            else if (cmdScheitelgleichAnschliessen.Haltung2?.SchachtUntenRef == cmdScheitelgleichAnschliessen.Haltung1?.SchachtObenRef)
            {
                schacht = cmdScheitelgleichAnschliessen.Haltung2?.SchachtUntenRef;
            }

            // Only a `SchachtDO` node allows the action; any other node type, or no shared node at
            // all, leaves OK disabled.
            if (schacht is SchachtDO schachtDo)
            {
                lblSchachtName.Text = schachtDo?.Name;

                // Takes the section's upper-end invert when its upper node is this shaft, else its
                // lower-end invert, shown with two decimals (12.3 becomes "12.30").
                double sohlhoeheH = cmdScheitelgleichAnschliessen.Haltung1.SchachtObenRef == schachtDo ? cmdScheitelgleichAnschliessen.Haltung1.SohlhoeheObenOr0 : cmdScheitelgleichAnschliessen.Haltung1.SohlhoeheUntenOr0;
                lblSohlhoehe1.Text = sohlhoeheH.ToString("0.00");

                sohlhoeheH = cmdScheitelgleichAnschliessen.Haltung2.SchachtObenRef == schachtDo ? cmdScheitelgleichAnschliessen.Haltung2.SohlhoeheObenOr0 : cmdScheitelgleichAnschliessen.Haltung2.SohlhoeheUntenOr0;
                lblSohlhoehe2.Text = sohlhoeheH.ToString("0.00");

                // A shaft without an invert height shows an empty label rather than a number.
                lblSchachtsohle.Text = schachtDo.Sohlhoehe0.HasValue ? schachtDo.Sohlhoehe0.Value.ToString("0.00") : "";

                lblSohehoeheNeu.Text = cmdScheitelgleichAnschliessen.SohlhoeheSchachtNeu.HasValue ? cmdScheitelgleichAnschliessen.SohlhoeheSchachtNeu.Value.ToString("0.00") : "";
                lblSohlhoehe2Neu.Text = cmdScheitelgleichAnschliessen.Sohlhoehe2Neu.HasValue ? cmdScheitelgleichAnschliessen.Sohlhoehe2Neu.Value.ToString("0.00") : "";

                btnOK.Enabled = true;
            }
            else
            {
                if (schacht != null)
                {
                    // The message text has its "X" replaced with the node's display name.
                    MessageBox.Show(Properties.Resources.NurSchaechteZulaessigText.Replace("X", schacht.GetDisplayName("")));
                }

                // Profile and name labels are kept; only the height fields are blanked.
                lblSohlhoehe1.Text = lblSohlhoehe2.Text = lblSchachtsohle.Text = lblSohehoeheNeu.Text = lblSohlhoehe2Neu.Text = "";
            }
        }
        #endregion
    }
}
