using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Flags that the table dialog reads while copy and paste runs.
    /// </summary>
    public interface IFrmTabellendialogCopyAndPaste
    {
        
        /// <summary>
        /// Flag, ob zur Zeit ein Copy&Paste durchgeführt wird. Neue Zeilen
        /// dürfen dann vom Grid nicht angelegt werden, da die Copy&Paste-Operation
        /// von EvdaniaExtran angelegte Zeilen nicht verarbeiten kann.
        /// </summary>
        public bool InsertAllowed {get; set; }

        public bool MehrfachUpdateAllowed { get; set; }
    }
    /// <summary>
    /// Interface, welches FrmTabellendialog implementiert
    /// </summary>
    public interface IFrmTabellendialogHierarchical
    {
        /// <summary>
        /// These properties are set-only. The dialog receives the values, but they cannot be read
        /// back through this interface.
        /// </summary>
        EvdaniaObjektDO? DefaultEntity2 { set; }
        GetBindingListSourceDelegate? GetBindingListSource { set; }
        KatalogdefinitionTabelle? KatalogdefinitionTabelle { set; }
        CheckDelegate? MehrfachzuweisungOk { set; }
        ParentEntity? ParentEntity { set; }
    }

    /// <summary>
    /// Interface für den Zugriff auf Tabellenfenster-Inhalte
    /// </summary>
    public interface IFrmTabellendialogInfo
    {
        string ObjekttypName { get; }   

        #pragma warning disable CA1002 // List nicht verwenden
        /// <summary>
        /// Liste der DB-Spaltennamen aller Spalten, welche in der anzeige verdeckt sind.
        /// </summary>
        List<string> SelectedGroupParts { get; }
        #pragma warning restore CA1002 // List nicht verwenden
        /// <summary>
        /// Stores the current table window settings.
        /// </summary>
        void RememberTabellenfensterEinstellungen();
    }
}
