using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Colouring contract that also provides selection through INetzansichtSelektion.
    /// </summary>
    public interface INetzansichtEinfaerben : INetzansichtSelektion
    {
        /// <summary>
        /// Färbt Elemente der NA nach den Anforderungen der Zuordnung ein,
        /// welche ein Dictionary von Elementen auf ihre Farbe mittels Extran darstellt.
        /// </summary>
        /// <param name="zuordnung">Liste Objekt-Referenz zu Farbe</param>
        void Einfaerben(Dictionary<ModellObjektDO, NamedColoredLayer> zuordnung);

        /// <summary>
        /// Färbt Elemente der NA nach den Anforderungen der Zuordnung ein,
        /// welche ein Dictionary von Elementen auf ihre Farbe mittels Extran darstellt.
        /// </summary>
        /// <param name="zuordnung">Liste Objekt-Referenz zu Farbe</param>
        void Einfaerben(Dictionary<ModellObjektDO, EvdaniaColor> zuordnung);

        /// <summary>
        /// Setzt alle NA-Objekte die Ursprungs eingefärbt waren wieder auf ihre Ursprungsfarbe zurück
        /// </summary>
        void ResetColor();

        /// <summary>
        /// The overloads narrow the reset to one subcategory or to a given list.
        /// </summary>
        void ResetColor(ESubKategorie subKategorie);

        void ResetColor(List<ModellObjektDO> list);
        /// <summary>
        /// Set-only, so the form cannot be read back through this interface.
        /// </summary>
        System.Windows.Forms.Form CurrentForm { set;}

        string GetSelectedNetzansichtLinkName();
    }
}
