using System.Collections.Generic;

namespace Evdania.HE_Editor.Core
{
  /// <summary>
  /// Interface zur Umwandlung von Pfadnamen in TreeView-Name
  /// </summary>
  public interface ILaengsschnittResultManager
  {
    /// <summary>
    /// Holt eine Liste mit den Namen und den Pfaden der Quell-Dateien in sortierter Reihenfolge
    /// </summary>
    /// <returns>Liste mit den Namen und den Pfaden der Quell-Dateien</returns>
    List<ResultWrapper> GetResultInfo();

    /// <summary>
    /// Wandelt einen Quelldateinamen in einen tatsächlich im Treeview angezeigten Knoten um.
    /// </summary>
    /// <param name="fileName">Dateiname</param>
    /// <returns>Wie der Name im Treeview angezeigt wird</returns>
    string GetTreeViewName(string fileName);
  }
}
