/*
 * Declares workspace operations: loading menus, deleting the workspace, reacting to licence
 * changes, and detecting the advanced variant.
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
}
