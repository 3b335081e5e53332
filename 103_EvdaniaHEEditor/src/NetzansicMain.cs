using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.IO;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Schnittstelle fuer Komponenten, die zur Darstellung und Einfaerbung 
    /// der Netzansicht eingesetzt werden
    /// </summary>
    public interface INetzansichtEinfaerben
    {
        /// <summary>
        /// Faerbt Netzelemente in der aktuellen Netzansicht neu ein
        /// </summary>
        /// <param name="zuordnung">Zuordnung von Netzelementen zu neuen Farben</param>
        /// <param name="typ">die neuen Farbe ist dem entsprechenden Netzelementtyp zugeordnet</param>
        void Einfaerben(Dictionary<ElementDO, Color> zuordnung, EFrmEinfaerbenTyp typ);
        /// <summary>
        /// Alle eingefaerbten Netzelemente erhalten wieder ihre "Original"-Farben 
        /// </summary>
        void ResetColor();
    }

    /// <summary>
    /// Schnittstelle fuer Komponenten, die zur Darstellung und Einfaerbung 
    /// der Netzansicht und der Subnetzansicht eingesetzt werden
    /// </summary>
    public interface INetzansichtSubnetz
    {
        /// <summary>
        /// Faerbt die uebergebenen Kantenelemente in die gegebene Farbe
        /// </summary>
        /// <param name="list">Liste der einzufaerbenden Kantenelemente</param>
        /// <param name="color">neue Farbe</param>
        void SetKantenColor(List<KanteDO> list, Color color);

        /// <summary>
        /// Selektiert die uebergebenen Netzelemente in der Netzansicht
        /// </summary>
        /// <param name="listElems">Liste der zu selektierenden Netzelemente</param>
        void SelectElements(List<ElementDO> listElems);
    }

}
