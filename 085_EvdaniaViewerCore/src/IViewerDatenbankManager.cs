using System.Collections.Generic;
using System.Xml;
using Evdania.Basestructures;

namespace Evdania.Viewer.Core
{

    /// <summary>
    /// Datenbankmanager im Viewer, enthält ein IDirectDatabase
    /// </summary>
    public interface IViewerDatenbankManager
    {
        /// <summary>
        /// The database wrapped by this manager; the open, close and query methods below act on it.
        /// </summary>
        IDirectDatabase IDB { get; }

        /// <summary>
        /// Base name and file name of the opened database file.
        /// </summary>
        string Basename { get; }

        string Dateiname { get; }

        /// <summary>
        /// Öffnet die Datenbank
        /// </summary>
        /// <param name="db">volle Verzeichnisangabe und aktuelle Datenbankdatei</param>
        void Open(string db);

        /// <summary>
        /// liefert datenbankrelevantes Zeug für die Kurzinfo in der Statusleiste
        /// </summary>
        /// <returns></returns>
        string GetDBKurzinfo();


        /// <summary>
        /// gibt an, ob die Datenbank geöffnet ist
        /// </summary>
        bool IsOpen { get; }


        /// <summary>
        /// schließt die Datenbank
        /// </summary>
        void Close();

        /// <summary>
        /// Takes the table name and returns the description of that table.
        /// </summary>
        string GetTableDescription(string tabelle);

        /// <summary>
        /// liefert eine List von Knoten-ID's HE-Modell
        /// </summary>
        /// <returns></returns>
        List<string> getListeAllerKnoten();

        /// <summary>
        /// liefert eine List von Kanten-ID's HE-Modell
        /// </summary>
        /// <returns></returns>
        List<string> getListeAllerKanten();

        /// <summary>
        /// liefert eine List von knotenbezogenen Diagramms (Knoten- und Netztabelle)
        /// </summary>
        /// <param name="viewModus">aktueller ViewModus</param>
        /// <param name="IsKnoten">Knotentabelle true</param>
        /// <returns></returns>
        List<XmlNode> GetListeAllerDiagramme(ViewModus viewModus, bool IsKnoten);

        /// <summary>
        /// Node and edge diagram lists without a view mode, alongside GetListeAllerDiagramme, which
        /// chooses by view mode and table type.
        /// </summary>
        List<XmlNode> GetListeAllerKnotenDiagramme();

        List<XmlNode> GetListeAllerKantenDiagramme();

        /// <summary>
        /// Menu info entries for edges and nodes, in the same form as the other
        /// GetListeAller...Infos methods.
        /// </summary>
        List<MenuInfoNode> GetListeAllerKantenInfos();

        List<MenuInfoNode> GetListeAllerKnotenInfos();

        /// <summary>
        /// liefert eine Liste von Infos zum EE-Leiter.
        /// </summary>
        /// <returns></returns>
        List<MenuInfoNode> GetListeAllerEELInfos();

        /// <summary>
        /// liefert eine Liste von Infos über die Behandlungsanlagen.
        /// </summary>
        /// <returns></returns>
        List<MenuInfoNode> GetListeAllerBwInfos();

        /// <summary>
        /// liefert eine Liste von Infos zur Einzelfläche.
        /// </summary>
        /// <returns></returns>
        List<MenuInfoNode> GetListeAllerEinzelflaechenInfos();

        /// <summary>
        /// liefert eine Liste von Infos zur Einzugsfläche.
        /// </summary>
        /// <returns></returns>
        List<MenuInfoNode> GetListeAllerEinzugsflaechenInfos();

        ///<summary>
        ///liefert eine Liste von Infos zu den Flurstücken.
        ///</summary>
        ///<returns></returns>
        List<MenuInfoNode> GetListeAllerFlurstueckInfos();

        /// <summary>
        /// liefert eine Liste von Infos zur Regenwasserbehandlung.
        /// </summary>
        /// <returns></returns>
        List<MenuInfoNode> GetListeAllerRwbInfos();
    }
}
