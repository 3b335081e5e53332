/*
 * Adds an asynchronous object dialog, addressed by name, type and id.
 */
using System.Threading.Tasks;

namespace Evdania.Gui.Controls
{
    public interface IEvdaniaShowObjDialog : IEvdaniaSucheInNetzansicht
    {
        Task ShowObjektDialog(string objName, string objTyp, int elementId);
    }
}
