/*
 * Declares viewer operations for opening curve dialogs, curves, tables and recently used
 * databases.
 */
namespace Evdania.Viewer
{
    internal interface IGrpcInterface
    {
        bool ShowCurveDialog(string datenbank);
        bool ShowCurve(string typ, string name);
        void ShowTable(string name, string displayName);
        void OpenLastDatabases();
    }
}
