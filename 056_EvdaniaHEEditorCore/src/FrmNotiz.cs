/*
 * Edits a single note, reached through Notiz as the current entity of the binding source. The four
 * type radio buttons and the captions of the two comment group boxes mirror the note's Typ. On
 * load and on every position change, setTypRadiobuttons copies Typ into the buttons and setLabels
 * picks the captions; a user click writes Typ back and refreshes the captions. The Set button
 * links the note to one element chosen in the network view, by one of three routes.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.IO.Logger;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmNotiz : ObjectNotizDO
    {
        #region Properties

        /// <summary>
        /// Can be null when no record is current, so the helpers check it before use.
        /// </summary>
        private NotizDO Notiz => currentEntity;

        #endregion Properties

        #region Constructor

        public FrmNotiz()
        {
            InitializeComponent();
            CanCreateNotiz = false;
        }

        #endregion Constructor

        #region Event handlers

        /// <summary>
        /// Exceptions in an async void handler have no caller to reach, so both kinds are caught
        /// here: selection problems are shown to the user, anything else is only logged.
        /// </summary>
        private async void btnSetzen_Click_1(object sender, System.EventArgs e)
        {
            try
            {
                await SetElementFromNetzplan();
            } catch (SelectionException ex)
            {
                MessageBox.Show(ex.Message);
            } catch (System.Exception ex)
            {
                Log.Message(ex.ToString());
            }
        }
        private void btnObjektdialog_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Does nothing when there is no note or the note has no linked element.
                Notiz?.ElementRef?.ShowDialog();
            } catch (System.Exception ex)
            {
                Log.Message(ex.ToString());
            }
        }

        #endregion Event handlers

        #region Private Section

        private async Task SetElementFromNetzplan()
        {
            if (Notiz is null)
                return;
            EvdaniaObjektDO element = null;
            // In this mode the owner view supplies the selected element asynchronously; a null
            // result leaves the current link unchanged at the check below.
            if (EditorManager.Manager.IsAcad)
            {
                element = await netzansichtOwner.GetSelectedElement<EvdaniaObjektDO>();
            }
            else
            {
                if (CustomActions != null)
                {
                    // The assignment is deferred to the callback and this method returns at once.
                    // The note is captured here, so the link goes to the note that was current
                    // when the assignment started.
                    var notiz = Notiz;
                    CustomActions.StartAssignment<EvdaniaObjektDO>(o =>
                    {
                        notiz.ElementRef = o;
                    });
                    return;
                }

                // Exactly one selected id is required: zero or two ids raise different messages,
                // which reach the user through the click handler.
                var ids = netzansichtOwner.SelectionAsIdList(nameof(EvdaniaObjektDO));

                if (ids.Count == 0)
                    throw new SelectionException(Properties.Resources.KeineSelektionVorhanden);
                if (ids.Count > 1)
                    throw new SelectionException(Properties.Resources.MehrereElementeInNetzansichtSelektiert);

                // If the id does not resolve to a EvdaniaObjektDO, element stays null and the
                // existing link is kept unchanged.
                element = ExtranSystem.GetById(ids[0]) as EvdaniaObjektDO;
            }

            if (element != null)
            {
                Notiz.ElementRef = element;
            }
        }

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            // The comment group boxes, the type label and the type radio group follow the same
            // enable flag as the base call.
            gbKommentar1.Enabled = gbKommentar2.Enabled = lblTyp.Enabled = gBTyp.Enabled = bEnable;
        }

        /// <summary>
        /// Fires both for the button losing its check and the one gaining it; each run reads all
        /// four buttons, so both end in the same Typ. If none is checked, Typ is kept but the
        /// captions still refresh.
        /// </summary>
        private void rBTyp_CheckedChanged(object sender, System.EventArgs e)
        {
            if (rBFrage.Checked)
                Notiz.Typ = ENotizTyp.Frage;
            else if (rBInfo.Checked)
                Notiz.Typ = ENotizTyp.Anmerkung;
            else if (rBRecherche.Checked)
                Notiz.Typ = ENotizTyp.Recherche;
            else if (rBMassnahme.Checked)
                Notiz.Typ = ENotizTyp.Massnahme;

            setLabels();
        }

        /// <summary>
        /// After moving to another record, the buttons and captions are re-synced from the new
        /// note.
        /// </summary>
        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            setTypRadiobuttons();
            setLabels();
        }

        /// <summary>
        /// Setting Checked raises rBTyp_CheckedChanged, which writes the same Typ back and
        /// refreshes the captions. A Typ outside the four cases leaves the buttons as they were.
        /// </summary>
        private void setTypRadiobuttons()
        {
            if (Notiz is null)
                return;

            switch (Notiz.Typ)
            {
                case ENotizTyp.Frage:
                    rBFrage.Checked = true;
                    break;
                case ENotizTyp.Anmerkung:
                    rBInfo.Checked = true;
                    break;
                case ENotizTyp.Recherche:
                    rBRecherche.Checked = true;
                    break;
                case ENotizTyp.Massnahme:
                    rBMassnahme.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Frage gets question and answer captions, the other three types share the generic note
        /// captions, and any other value keeps the previous captions.
        /// </summary>
        private void setLabels()
        {
            if (Notiz is null)
                return;
            switch (Notiz.Typ)
            {
                case ENotizTyp.Frage:
                    {
                        gbKommentar1.Text = Properties.Resources.Frage;
                        gbKommentar2.Text = Properties.Resources.Antwort;
                        break;
                    }
                case ENotizTyp.Anmerkung:
                case ENotizTyp.Recherche:
                case ENotizTyp.Massnahme:
                    {
                        gbKommentar1.Text = Properties.Resources.Notiz1;
                        gbKommentar2.Text = Properties.Resources.Notiz2;
                        break;
                    }
                default: break;
            }
        }

        private void FrmNotiz_Load(object sender, System.EventArgs e)
        {
            setTypRadiobuttons();
            setLabels();
        }

        #endregion Private Section

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.NotizDefinieren);
        }

        /// <summary>
        /// Separates selection problems meant for a message box from errors that are only logged.
        /// </summary>
        private class SelectionException : System.Exception
        {
            public SelectionException(string message) : base(message) { }
        }
    }
}
