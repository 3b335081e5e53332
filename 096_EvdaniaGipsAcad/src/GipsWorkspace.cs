/*
 * Wraps a GipsWorkspaceARX created in the constructor and forwards each IGipsWorkspace call to it
 * unchanged, including the noCancelAllowed flag of DeleteWorkspace.
 */
namespace Evdania.Gips.Acad
{
    public class GipsWorkspace : IGipsWorkspaceBRX
    {
        private IGipsWorkspace workspace;

        public GipsWorkspace(GuiIntegration guiIntegration, string name, string description)
        {
            workspace = new GipsWorkspaceARX(guiIntegration, name, description);
        }

        public void DeleteWorkspace(bool messagebox, string language, bool noCancelAllowed = false)
        {
            workspace.DeleteWorkspace(messagebox, language, noCancelAllowed);
        }

        public void CuiLicenceChanged(bool isGipsAdvanced)
        {
            workspace.CuiLicenceChanged(isGipsAdvanced);
        }

        public bool MenuLoad(bool isGipsAdvanced, string language)
        {
            return workspace.MenuLoad(isGipsAdvanced, language);
        }

        public void RemoveGipsWSItems1(string workspace)
        {
            // The parameter named workspace shadows the field, hence this.workspace. The call is
            // forwarded only when the wrapped object also implements IGipsWorkspaceBRX; otherwise
            // it does nothing.
            if (this.workspace is IGipsWorkspaceBRX)
            {
                (this.workspace as IGipsWorkspaceBRX).RemoveGipsWSItems1(workspace);
            }
        }

        public bool IsGipsAdvancedWorkspace()
        {
            return workspace.IsGipsAdvancedWorkspace();
        }
    }
}
