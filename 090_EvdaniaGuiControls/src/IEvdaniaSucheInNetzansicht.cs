using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    public interface IEvdaniaSucheInNetzansicht
    {
        /// <summary>
        /// Searches the network view for the string and selects the hits.
        /// </summary>
        Task DoSearchAndSelectInNetzansicht(string suchString);
        /// <summary>
        /// Selectirt den Netzelement in Netzansicht
        /// </summary>
        /// <param name="objName">Name des Objektes Knoten/Kanten/Flächen im Netzansicht</param>
        /// <param name="objTyp">Typ des Objektes Knoten/Kanten/Flächen im Netzansicht</param>
        /// <param name="iId">own id</param>
        Task SelectObject(string objName, string objTyp, int iId);

        //Der Suchtool "Gehe zu" sollte den gefundenen Elementen in Netzansicht auswählen, statt zoomen.
        bool DoSelectDuringGoToElement { get; }
        /// <summary>
        /// Zooms to an object by name, type and id.
        /// </summary>
        Task DoZoomToObj(string objName, string objTyp, int objId);
        /// <summary>
        /// Network objects found by the latest search.
        /// </summary>
        List<GefundenesNetzobjekt> ListeGefundenerNetzobjekte2 { get; }
        /// <summary>
        /// Implementierung enthält bestimmte Geheziel-Szenarien, worüber heraus
        /// DocScale ein anderer Wert haben kann.
        /// </summary>
        float GeheZuDocScale { get; set; }
        /// <summary>
        /// Tells whether GeheZuDocScale holds a value to use.
        /// </summary>
        bool HasDocScale { get; }
        /// <summary>
        /// Die Form enthält IEvdaniaSucheInNetzansicht-Interface verpflichtet Instanz dieser Interface,
        /// damit die CurrentForm bei Theme-Change geändert wird
        /// </summary>
        Form CurrentForm { set; }
    }
}
