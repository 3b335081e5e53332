using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Windows
{
    /// <summary>
    /// Wird fuer das Dropdown verwendet 
    /// Enthaelt den Namen z.B. flurstueck und das Objekt, wohin der aktuelle Typ umgewandelt werden soll
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DropDownItem<T> : DropDownItemBase
    where T : ModellObjektDO
    {
        /// <summary>
        /// Erstellt ein neues DropDownItem.
        /// </summary>
        /// <param name="name"></param>
        public DropDownItem(string name) : base(name)
        {
        }

        /// <inheritdoc />
        public override EvdaniaObjektDO Convert(EvdaniaObjektDO obj)
        {
            // The target type comes from the type parameter, so one generic item serves every
            // ModellObjektDO subtype.
            return obj.Convert<T>();
        }

        /// <inheritdoc />
        public override System.Type GetElementType()
        {
            // The returned type is the same T used by Convert, so callers can tell the conversion
            // target before converting.
            return typeof(T);
        }
    }
}
