/*
 * Lets the user set a surface's sewer-pipe and rainwater-treatment references, with a third
 * reference shown as a combo box. Each pick button first needs a bound entity. If the parent form
 * is an object dialog with custom actions, the button starts an assignment whose callback writes
 * the chosen object onto the surface later. Otherwise it awaits a helper dialog that sets the
 * reference directly.
 */
using Evdania.Extran.Data.DataObjects;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class UcFlaecheRefsHaltungRwbRegenschr : Evdania.Gui.Forms.EvdaniaControlContainer
    {
        public UcFlaecheRefsHaltungRwbRegenschr()
        {
            InitializeComponent();
        }

        /// <summary>Enables or disables the pipe reference and its pick button.</summary>
        public void SetUcHaltungEnable(bool enable)
        {
            ucHaltung.Enabled = enable;
            // The pick button follows the field, so a disabled reference cannot still be changed
            // through the button.
            btnTakeKante.Enabled = enable;
        }

        private async void btnTakeKante_Click(object sender, EventArgs e)
        {
            try
            {
                if (CurrentEntity == null)
                {
                    return;
                }
                // The `as` cast gives null when the parent form is not an object dialog, so
                // control falls to the helper dialog.
                Evdania.Gui.Forms.IObjektDialogCustomActions customActions = (ParentForm as Evdania.Gui.Forms.IFrmObjektDialog)?.CustomActions;
                if (customActions != null)
                {
                    // A non-FlaecheDO entity throws here and ends up in the catch below.
                    var flaeche = (FlaecheDO)CurrentEntity;
                    // The callback runs when the user picks a pipe and writes to the surface
                    // captured at click time, even if CurrentEntity has changed by then.
                    customActions.StartAssignment((RohrDO rohr) =>
                    {
                        flaeche.HaltungRef = rohr;
                    });
                }
                else
                {
                    await HelperClassDialog.SetHaltungRef(CurrentEntity, "Haltung", ParentForm);
                }
            }
            catch (Exception exception)
            {
                // Exceptions are caught here so they do not escape the async void handler.
                Evdania.IO.Logger.Log.Message(exception);
            }
        }

        private async void btnTakeRWB_Click(object sender, EventArgs e)
        {
            try
            {
                if (CurrentEntity == null)
                {
                    return;
                }
                Evdania.Gui.Forms.IObjektDialogCustomActions customActions = (ParentForm as Evdania.Gui.Forms.IFrmObjektDialog)?.CustomActions;
                if (customActions != null)
                {
                    var flaeche = (FlaecheDO)CurrentEntity;
                    customActions.StartAssignment((RegenwasserbehandlungDO rwb) =>
                    {
                        flaeche.RegenwasserbehandlungRef = rwb;
                    });
                }
                else
                {
                    // "Regenwasserbehandlung" matches the DataMember of the rainwater-treatment
                    // field.
                    await HelperClassDialog.SetElementRef<RegenwasserbehandlungDO, ElementDO>(CurrentEntity, "Regenwasserbehandlung", ParentForm);
                } 
            }
            catch (Exception exception)
            {
                Evdania.IO.Logger.Log.Message(exception);
            }
        }
    }
}
