// Written for the build from its callers (the commands evdania_FileImportNetz of 118 and 119): the net import, which no
// file held. It opens the editor's net import dialog on the open model as the editor's menu does (MenuStarter). 056's net-import-finished event, which Dialog_NetzImportFinished
// would handle, is raised by no part (README 119).
namespace Evdania.Gips
{
    public partial class GipsManager
    {
        public void PostprocessedNetzimport() => Evdania_Commands.starter.mnuFileImportNetz_Click(this, System.EventArgs.Empty);
    }
}
