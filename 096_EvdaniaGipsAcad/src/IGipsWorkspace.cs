/*
 * IGipsWorkspace holds the workspace operations; IGipsWorkspaceBRX adds RemoveGipsWSItems1, which
 * GipsWorkspace forwards only when the wrapped object supports it.
 */
namespace Evdania.Gips.Acad
{
    public interface IGipsWorkspace
    {
        bool MenuLoad(bool isGipsAdvanced, string language);
        void DeleteWorkspace(bool messagebox, string language, bool noCancelAllowed);
        void CuiLicenceChanged(bool isGipsAdvanced);
        bool IsGipsAdvancedWorkspace();
    }

    public interface IGipsWorkspaceBRX : IGipsWorkspace
    {
        void RemoveGipsWSItems1(string workspace);
    }
}
