using Evdania.Extran.Database;
using System.Collections.Generic;


namespace Evdania.HE_Viewer.Controls
{
    public interface IDatenbankManager
    {
        /// <summary>
        /// Gets the basename of the currently managed database.
        /// </summary>
        string Basename { get; }

        /// <summary>
        /// Gets the complete filename of the currently managed database.
        /// </summary>
        string Dateiname { get; }

        /// <summary>
        /// Gets the database of this IDatenbankManager.
        /// </summary>
        DirectDatabase DB { get; }

        /// <summary>
        /// Gets a dictionary with the database tables as keys and TableInfo as values
        /// </summary>
        Dictionary<string, TableInfo> Uebersicht { get; }


        /// <summary>
        /// All open windows for the current database are closed
        /// </summary>
        void CloseAllWindows();

        /// <summary>
        /// Gets the table description for the given table name
        /// </summary>
        string GetTableDescription(string tabelle);

        List<string> ListProduktnamen { get; }

        string GetDBKurzinfo();

        /// <summary>
        /// Set by the tree view only around the switch of the active database.
        /// </summary>
        bool TablesAlreadyOpen { get; set; }

        /// <summary>
        /// Root node text before the product names and short info are appended.
        /// </summary>
        string TreeViewName { get; }
        void ShowExternal(string bezeichnung);
        void ShowDiagram(string bezeichnung);
    }
}
