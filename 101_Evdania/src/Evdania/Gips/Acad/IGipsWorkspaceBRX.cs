/*
 * Extends IGipsWorkspace with one BricsCAD member that takes a workspace name.
 */
namespace Evdania.Gips.Acad
{
    public interface IGipsWorkspaceBRX : IGipsWorkspace
    {
        void RemoveGipsWSItems1(string workspace);
    }
}
