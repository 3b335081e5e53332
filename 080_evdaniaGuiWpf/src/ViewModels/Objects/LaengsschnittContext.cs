using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// Plain holder with settable properties and no constructor, so each reference stays null until
    /// a caller assigns it; view models should not assume all three are set.
    /// </summary>
    public class LaengsschnittContext
    {
        /// <summary>
        /// Longitudinal section result manager interface.
        /// </summary>
        public ILaengsschnittResultManager LaengsschnittResultManager { get; set; }

        /// <summary>
        /// Longitudinal section for network interface.
        /// </summary>
        public IEvdaniaLaengsschnittNetzansicht LaengsschnittNetzansicht { get; set; }

        /// <summary>
        /// Editor manager interface.
        /// </summary>
        public IEditorManager EditorManager { get; set; }
    }
}
