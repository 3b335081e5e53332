// Missing from the first commit (in no part), written from its caller GipsManager.OpenLaengsSchnittConfigurationDialog,
// which opens it through EditorManager.ShowModalObjectDialog: the object dialog of the longitudinal section
// configuration (GipsLaengsschnittConfigurationDO) on 049's FrmObjektdialog, its settings shown in a property grid.
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.Gips
{
    /// <summary>
    /// Konfigurationsdialog des Längsschnitts.
    /// </summary>
    public class FrmGipsLaengsschnittConfiguration : FrmObjektdialog<GipsLaengsschnittConfigurationDO>
    {
        private readonly PropertyGrid propertyGrid = new PropertyGrid { Name = "propertyGrid", Dock = DockStyle.Fill };

        public FrmGipsLaengsschnittConfiguration()
        {
            Controls.Add(propertyGrid);
            propertyGrid.BringToFront();
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            propertyGrid.SelectedObject = currentEntity;
        }

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            propertyGrid.Enabled = bEnable;
        }
    }
}
