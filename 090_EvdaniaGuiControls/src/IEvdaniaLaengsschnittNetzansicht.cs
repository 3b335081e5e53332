using Evdania.Basestructures;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Interface für die Defenition der Längsschnittfunktion über ein Projekt
    /// </summary>
    public interface IEvdaniaLaengsschnittNetzansicht
    {
        /// <summary>
        /// aktuelle Netzansicht
        /// </summary>
        System.Windows.Forms.Form Hauptformular { get; }

        /// <summary>
        /// Knoten von Netzansicht
        /// </summary>
        HashSet<string> NetzansichtNodes { get; }

        /// <summary>
        /// Name of the database in use for the network view.
        /// </summary>
        string DatenbankName { get; }

        /// <summary>
        /// Zeigt einen Längsschnitt entlang des ausgewählten Pfades
        /// an.
        /// </summary>
        /// <param name="id">Id aus Projekteinstellung.csv</param>
        /// <param name="laengsschnittDefintion">Typ der Ermittlung einen Längsschnittes in Projekteinstellung</param>
        void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion);

        /// <summary>
        /// Gruppiert den Längsschnitt entlang des ausgewählten Pfades
        /// an.
        /// <br/>
        /// wird aber nur ein Eintrag in die Projekteinstellung.csv gemacht. *
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Längsschnittes in der Datenbank (Spalte: Bezeichnung)</param>
        /// <param name="kommentar">Kommentar des Längsschnittes (Spalte: Kometar)</param>
        /// <param name="laengsschnittDefintion">Typ der Ermittlung einen Längsschnittes in Projekteinstellung</param>
        void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefintion);

        /// <summary>
        /// Callers check this before actions that need the database.
        /// </summary>
        bool CheckIsDbAvailable();

        /// <summary>
        /// kann als Startknoten ausgewählt werden
        /// </summary>
        /// <param name="skipThisNode">Knoten wird nich nach ausgewähl gezeigt</param>
        string GetSelectedStartNodeForLaengsschnitt(string skipThisNode);

        /// <summary>
        /// kann als Endknoten ausgewählt werden
        /// </summary>
        /// <param name="skipThisNode">Knoten wird nich nach ausgewähl gezeigt</param>
        string GetSelectedEndNodeForLaengsschnitt(string skipThisNode);

        //Selektionsbeziehung im Netzansicht, damit der Farb im Netzansicht verändert werden kann.
        void SelectLinksInNetzansicht(List<string> listeLinks);
        /// <summary>
        /// Pair of SelectLinksInNetzansicht that removes the highlight from the listed links only.
        /// </summary>
        void DeSelectLinksInNetzansicht(List<string> listeLinks);
        /// <summary>
        /// Removes every link highlight in the network view.
        /// </summary>
        void DeSelectAllLinksInNetzansicht();

        //Hole Netzansicht Kante
        //Hole Netzansicht Node
        //Hole alle anderen Kanten von ausgewählten Node, wenn zwei Links von außerhalb angehcklössen ist, gibt eine von diesen zwei.
        IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName);
        /// <summary>
        /// Network node looked up by name, the counterpart of GetNetzansichtLink.
        /// </summary>
        IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName);
        /// <summary>
        /// The known link is excluded from the links returned for the node.
        /// </summary>
        List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown);
        /// <summary>
        /// Holt die Datenbank-Relativ-Pfad per Funktion aus einem frmSplitter, da die Klassen Evdania.MK684.GUI.dll und Evdania.Gui.Controls.dll
        /// zum zirkulärer Abhängigkeit führen wird und durch diese Interface-Region das zirkularer Abhängigkeit vermieden wird. 
        /// </summary>
        bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt);
        /// <summary>
        /// Removes the entry stored by SaveProjEinstPathInDB under the given relative path.
        /// </summary>
        void DeleteProjEinstPathInDB(string relDateipfad);
        /// <summary>
        /// Returns the relative path check result for the longitudinal-section file as a string.
        /// </summary>
        string GetIsRelDateipfadLaengsschnittdateiValid();
    }
}
