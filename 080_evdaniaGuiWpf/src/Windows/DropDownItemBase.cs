using System;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Windows
{
    /// <summary>
    /// Enthaelt eine DropDown-Auswahl
    /// </summary>
    public abstract class DropDownItemBase
    {
        /// <summary>
        /// Anzeigename des Eintrages
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Erstellt ein neues DropDownItem.
        /// Der Name des Dropdown-Eintrages
        /// </summary>
        /// <param name="name"></param>
        public DropDownItemBase(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Konvertiert einen vorhanden Typ in den angegebenen Typ
        /// </summary>
        /// <param name="obj">Das aktuell vorhande Model</param>
        /// <returns>Das neu erstellte Modelle, mit allen Werten aus dem alten und den Standardwerten des neuen Models</returns>
        public virtual EvdaniaObjektDO Convert(EvdaniaObjektDO obj)
        {
            // The base class has no conversion; every item the user can select must override this
            // or the selection throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Pruefung, ob eine Konvertierung eines DO Types in einen anderen Type ueberhaupt noetig ist
        /// </summary>
        /// <param name="objOld">Objekt dessen Konvertierung ermittelt werden soll</param>
        /// <returns>True wenn Konvertierung noetig, false wenn es nicht stattfinden muesste</returns>
        public virtual bool ConversionNecessary(EvdaniaObjektDO objOld)
        {
            // By default a conversion is always treated as needed; subclasses override this to
            // reject conversions to the type the object already has.
            return true;
        }
        /// <summary>
        /// Liefert den elementtyp des Dropdown-Eintrags
        /// </summary>
        /// <returns></returns>
        public abstract Type GetElementType();
    }
}
