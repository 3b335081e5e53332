// Missing from the first commit: the editor core's helper class (Evdania.HE_Editor.Core.HelperClass), written
// from its callers; only the members they use.
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    public static class HelperClass
    {
        /// <summary>
        /// The net view's defaults of the editor: the values its settings hold under "Default" + name.
        /// </summary>
        public static ProduktabhaengigeEinstellung GetDefaultNetzansichtSettingsStructur()
        {
            return ProduktabhaengigeEinstellung.GetDefaults(Properties.Settings.Default);
        }
    }
}
