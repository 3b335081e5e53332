using Evdania.Extran.Data.DataObjects;
using Northwoods.Go;

namespace Evdania.HE_Editor
{
    /// <summary>
	/// Interface for objects which are netz elements and could change their colors on some events.
	/// </summary>
    internal interface IEvdaniaNetzElementEinfaerbbar : IEvdaniaNetzElement
    {
        /// <summary>
        /// Resets the color (e.g. in extern editor mode, event gets fired when extern editor is closed).
        /// </summary>
        void ResetColor();

        /// <summary>
        /// Switches off the effect of any decolouration. 
        /// </summary>
        /// <param name="suppressChangeInNetzansicht">Determines if changes in NETZANSICHT are suppressed.</param>
        void SwitchOff_Einfaerbung(bool suppressChangeInNetzansicht);

        /// <summary>
        /// Switches on the effect of the colourings.
        /// </summary>
        void SwitchOn_Einfaerbung();

        /// <summary>
        /// Switches off the effect of the DisplayStateHighDocScale-flag
        /// </summary>
        void SwitchOff_DisplayStateHighDocScale();

        /// <summary>
        /// Switches on the effect of the DisplayStateHighDocScale-flag
        /// </summary>
        /// <param name="suppressChangeInNetzansicht">Determines if changes in NETZANSICHT are suppressed.</param>
        void SwitchOn_DisplayStateHighDocScale(bool suppressChangeInNetzansicht);

        /// <summary>
        /// Wether a highlight is desired by evaluation externally to the object (e.g. an TABLIST, 
        /// which is used as filter parameter when analysing and using combo zuordnung) or not.
        /// </summary>
        /// <param name="doHighlightForThisObj">if <b>true</b> highlight is desired, if <b>false</b> highlight is not desired.</param>
        void HandleHighlightningInNetzansicht(bool doHighlightForThisObj);
    }
}
