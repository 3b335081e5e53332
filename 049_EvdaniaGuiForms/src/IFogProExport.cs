/*
 * Declares an asynchronous export of a model database to a file given by name.
 */
using System.Threading.Tasks;

namespace Evdania.Gui.Forms
{
    public interface IFogProExport
    {
        Task ExportHystemExtranModelDatabase(string dateiname);
    }
}
