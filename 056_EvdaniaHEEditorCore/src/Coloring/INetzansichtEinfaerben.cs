using System.Collections.Generic;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Extran.Data.DataObjects;
using System.Windows.Forms;
using Evdania.Gui.Forms;
using Evdania.Basestructures;


namespace Evdania.HE_Editor.Core.Coloring
{
    /// <summary>
    /// Welcher Objekttyp wird eingefärbt
    /// </summary>
    public enum EKnotenKanteGruppe {
        /// <summary>
        /// Knoten
        /// </summary>
        Knoten, 
        /// <summary>
        /// Kante
        /// </summary>
        Kante,
        /// <summary>
        /// Gruppe
        /// </summary>
        Gruppe,
        /// <summary>
        /// Fläche
        /// </summary>
        Flaeche
    }

    /// <summary>
    /// Netzansicht muss Einfärben und ResetColor implementieren
    /// </summary>
    public interface INetzansichtEinfaerben : INetzansichtSelektion
    {
        /// <summary>
        /// Each model object maps to its color; typ says whether nodes, links, groups or areas are
        /// being colored.
        /// </summary>
        void Einfaerben(Dictionary<ModellObjektDO, EvdaniaColor> zuordnung, EKnotenKanteGruppe typ);

        /// <summary>
        /// The overloads reset all colors, one subcategory only, or just the listed objects.
        /// </summary>
        void ResetColor();
        void ResetColor(ESubKategorie subKategorie);
        void ResetColor(List<ModellObjektDO> list);    

        /// <summary>
        /// Write-only; the view cannot read the form back through this interface.
        /// </summary>
        Form CurrentForm {set;} 
        string GetSelectedNetzansichtLinkName();
    }

}
