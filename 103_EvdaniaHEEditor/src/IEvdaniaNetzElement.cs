using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Northwoods.Go;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Interface for objects which are netz elements.
    /// </summary>
    internal interface IEvdaniaNetzElement
    {
        /// <summary>
        /// The standard tooltip text which is shown for this element on mouse over.
        /// </summary>
        string StandardTooltipText { get; }

        /// <summary>
        /// Returns the tooltip for the netz element as string.
        /// </summary>
        /// <param name="view">The current view.</param>
        string GetNetzElementToolTip(GoView view);

        /// <summary>
        /// Sets the tooltip for the netz element.
        /// </summary>
        void SetNetzElementToolTip(string tooltipText);

        /// <summary>
        /// Class and object names for the element, as given by the implementer.
        /// </summary>
        string KlassenName { get; }

        string ObjektName { get; }

        /// <summary>
        /// Provides the element's right-click menu, built by ViewContextMenuHandler.
        /// </summary>
        ViewContextMenuHandler ContextMenuHandler { get; }
    }
}
