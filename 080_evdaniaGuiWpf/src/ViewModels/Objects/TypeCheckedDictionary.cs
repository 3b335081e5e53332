/*
 * A string-to-bool dictionary whose indexer setter also copies each assigned value onto the group
 * view model's IsTypChecked.
 */
using System.Collections.Generic;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    internal class TypeCheckedDictionary : Dictionary<string, bool>
    {
        private GruppeViewModel _modell;
        public TypeCheckedDictionary(GruppeViewModel modell)
        {
            _modell = modell;
        }

        /// <summary>
        /// Because this indexer hides rather than overrides the base one, writes through a plain
        /// Dictionary reference or Add skip the view model update.
        /// </summary>
        public new bool this[string key]
        {
            get
            {
                return base[key];
            }
            set
            {
                base[key] = value;
                // The model only reflects the most recently set key's value, not all entries.
                _modell.IsTypChecked = value;
            }
        }
    }
}
