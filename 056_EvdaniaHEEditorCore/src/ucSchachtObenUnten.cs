/*
 * Shows the upper and lower shaft of the current entity together with each shaft's height fields.
 * It lets the user assign a KnotenDO to either end or swap the two ends. Each assign button either
 * hands the choice to the parent form's custom actions or falls back to a helper dialog that is
 * keyed by property name. The swap button asks for confirmation first. OnEntityPropertyChanged
 * re-initialises the height fields of whichever side's shaft changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.IO.Logger;
using Evdania.Business.Framework;


namespace Evdania.HE_Editor.Core
{
    public partial class UCSchachtObenUnten : EvdaniaControlContainer
    {
        /// <summary>
        /// Reads and writes the swap button's Visible property directly, with no state of its own.
        /// </summary>
        public bool ShowBtnSchaechteTauschen
        {
            get => btnSchaechteTauschen.Visible;
            set => btnSchaechteTauschen.Visible = value;
        }

        /// <summary>
        /// Only the two assign buttons are disabled; the swap button keeps its current state.
        /// </summary>
        public void DisableSetButton()
        {
            btnTakeKnotenO.Enabled = false;
            btnTakeKnotenU.Enabled = false;
        }

        public UCSchachtObenUnten()
        {
            this.InitializeComponent();
            // Only controls whose exact type is EvdaniaUserControl are matched, so subclasses are
            // skipped. This overrides the IndexDataControl values set in the designer, including
            // the 1 on the height fields.
            foreach (Control control in this.Controls)
                if (control.GetType() == typeof(EvdaniaUserControl))
                    (control as EvdaniaUserControl).IndexDataControl = 3;
        }

        /// <summary>
        /// Does nothing when there is no current entity. If the parent form supplies custom
        /// actions, it starts an assignment whose callback writes the chosen node to
        /// SchachtObenRef. Otherwise it awaits the helper with "SchachtOben". A current entity that
        /// is not a KanteDO makes the cast throw, and the catch block only logs the exception.
        /// </summary>
        private async void btnTakeKnotenO_Click(object sender, EventArgs e)
        {
            try
            {
                BusinessEntity currentEntity = this.CurrentEntity;
                if (currentEntity is null)
                    return;
                IObjektDialogCustomActions objektDialogCustomActions = (this.ParentForm as IFrmObjektDialog)?.CustomActions;
                if (objektDialogCustomActions is not null)
                {
                    KanteDO kante = (KanteDO)currentEntity;
                    objektDialogCustomActions.StartAssignment<KnotenDO>(knoten => kante.SchachtObenRef = knoten);
                }
                else
                    await HelperClassDialog.SetSchachtRef(currentEntity, "SchachtOben", (this.ParentForm));

            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
        }

        /// <summary>
        /// Mirrors the upper handler for the lower end, using SchachtUntenRef and "SchachtUnten".
        /// </summary>
        private async void btnTakeKnotenU_Click(object sender, EventArgs e)
        {
            try
            {
                BusinessEntity currentEntity = this.CurrentEntity;
                if (currentEntity is null)
                    return;
                IObjektDialogCustomActions objektDialogCustomActions = (this.ParentForm as IFrmObjektDialog)?.CustomActions;
                if (objektDialogCustomActions is not null)
                {
                    KanteDO kante = (KanteDO)currentEntity;
                    objektDialogCustomActions.StartAssignment<KnotenDO>(knoten => kante.SchachtUntenRef = knoten);
                }
                else
                    await HelperClassDialog.SetSchachtRef(currentEntity, "SchachtUnten", (this.ParentForm));

            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
        }

        /// <summary>
        /// Exits silently unless the entity is a KanteDO and the user answers Yes. When custom
        /// actions exist, the swap is bracketed by UserInteractionStarted and UserInteractionEnded.
        /// Without them, the swap runs alone.
        /// </summary>
        private void btnSchaechteTauschen_Click(object sender, EventArgs e)
        {
            BusinessEntity currentEntity = this.CurrentEntity;
            KanteDO kanteDo = currentEntity as KanteDO;
            if (kanteDo is null)
                return;
            if (System.Windows.Forms.MessageBox.Show(Resources.SchaechteTauschenFrage, Resources.SchaechteTauschen, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            IObjektDialogCustomActions objektDialogCustomActions = (this.ParentForm as IFrmObjektDialog)?.CustomActions;
            objektDialogCustomActions?.UserInteractionStarted(currentEntity, Resources.SchaechteTauschen);
            kanteDo.SchaechteTauschen();
            if (objektDialogCustomActions is null)
                return;
            objektDialogCustomActions.UserInteractionEnded(currentEntity, Resources.SchaechteTauschen, Resources.SchaechteTauschen);
        }

        /// <summary>
        /// Either the shaft property or its Ref property triggers a refresh of that side. Any other
        /// property name changes nothing.
        /// </summary>
        public void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SchachtUnten" || e.PropertyName == "SchachtUntenRef")
            {
                this.ucDeckelhoeheUnten.InitRefControl();
                this.ucSohlhoeheUnten.InitRefControl();
            }
            if (e.PropertyName == "SchachtOben" || e.PropertyName == "SchachtObenRef")
            {
                this.ucDeckelhoeheOben.InitRefControl();
                this.ucSohlhoeheOben.InitRefControl();
            }
        }
    }
}
