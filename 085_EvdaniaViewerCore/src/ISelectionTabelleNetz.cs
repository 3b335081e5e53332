using Evdania.Viewer.ManagerInterface;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Interface Selection - Tabelle nach Netz
    /// </summary>
    public interface ISelectionTabelleNetz
    {
        /// <summary>
        /// Both return a bool telling the caller whether the filter or selection was applied.
        /// </summary>
        bool FilterTabelle();

        bool SelectNetz();
    }



}
