using System.Collections.Generic;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Diese Interface verpflichtet Resultmanager-Klasse in der HE-Manager
    /// </summary>
    public interface ILaengsschnittResultManager
    {
        /// <summary>
        /// Holt ResultInformation(Systemdatum, FileName, DateName, Programmname) per Liste von Results-Datei
        /// über Subclass ResultWrapper und sendet diese Informationen an den Längsschnitt-Ergebnis-Auswahldialog
        /// </summary>
        /// <returns>ResultInfomration(Systemdatum, FileName, DateName, Programmname) per Liste von Results-Datei</returns>
        List<ResultWrapper> GetResultInfo();
        /// <summary>
        /// Die eigenschaft 'DateName' ist der Anzeigename (Dateiname wird auch benutzt, wenn keine Anzeigename vorhanden wird)
        /// </summary>
        /// <param name="fileName">Physische Dateipfad von Results-Datei</param>
        string GetTreeViewName(string fileName);
    }
}
