/*
 * Edits a GipsLabelConfigurationDO in the generic object dialog, with the navigator's new and
 * delete buttons removed and the name, content type and object configuration fields kept
 * read-only.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmGipsLabelConfiguration : ObjectGipsLabelConfigurationDO
    {
        public FrmGipsLabelConfiguration()
        {
            InitializeComponent();
        }

        protected override void Init()
        {
            ucGipsLabelConfiguration1.Init();
            base.Init();

            // Records cannot be added or deleted from the navigator.
            bindingNavigator1.Items.Remove(btnLoeschen);
            bindingNavigator1.Items.Remove(btnNeu);
        }

        protected override void EnableUserControls(bool bEnable)
        {
            // The base runs first, so these three fields are disabled even when bEnable is true.
            base.EnableUserControls(bEnable);
            ucName.Enabled = false;
            ucContentType.Enabled = false;
            ucObjektkonfiguration.Enabled = false;
        }
    }
}
