
/*
 * Exposes the BricsCAD GIPS workspace through IGipsWorkspace by forwarding every call to an inner
 * GipsWorkspaceBRX. Setting or removing the GIPS workspace runs only when
 * GipsWorkspaceBRX.IsBRXV17 holds, and otherwise does nothing.
 */
namespace Evdania.Gips.Acad
{
	/// <summary>
	/// The GIPS menu for the BRX (BricsCAD) platform
	/// </summary>
	public class GipsWorkspace : IGipsWorkspaceBRX, IGipsWorkspace
	{
		IGipsWorkspace workspace;

		public GipsWorkspace(GuiIntegration guiIntegration, string name, string description)
		{
			workspace = new GipsWorkspaceBRX(guiIntegration, name, description);
		}

		public void Workspace_SetGips()
		{
			if(GipsWorkspaceBRX.IsBRXV17)
				((workspace as GipsWorkspaceBRX)).Workspace_SetGips();
		}

		public void Workspace_RemoveGips()
		{
			if(GipsWorkspaceBRX.IsBRXV17)
				((workspace as GipsWorkspaceBRX)).Workspace_RemoveGips();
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

		/// <summary>
		/// The parameter hides the field, so this.workspace is used to reach the inner object. The
		/// call is skipped when that object does not implement IGipsWorkspaceBRX.
		/// </summary>
		public void RemoveGipsWSItems1(string workspace)
		{
			(this.workspace as IGipsWorkspaceBRX)?.RemoveGipsWSItems1(workspace);
		}

		public bool IsGipsAdvancedWorkspace()
		{
			return workspace.IsGipsAdvancedWorkspace();
		}
	}
}
