/*
 * Declares an object dialog built on IAdaptableDialog. InitDialogWithObject sets it up with an
 * entity, the EvdaniaSystem and a netzansicht owner, and the dialog can then be shown modeless or
 * modal. It also holds optional custom actions and reports user interactions by a description
 * string.
 */
using System.Windows.Forms;
using Evdania.Business.Framework;
using System.Drawing;

namespace Evdania.Gui.Forms
{
    public interface IFrmObjektDialog : IAdaptableDialog
    {
        /// <summary>
        /// Datenbankprofil des aktuell ausgewählten Systems
        /// </summary>
        EvdaniaSystem ExtranSystem { get; set; }

        /// <summary>
        /// benutzerdefinierte Aktionen zum Objektdialog
        /// </summary>
        IObjektDialogCustomActions? CustomActions { get; set; }

        void Show();

        Icon Icon { get; set; }

        /// <summary>
        /// Hilfsmethode
        /// </summary>
        /// <returns></returns>
        DialogResult ShowDialog();

        void InitDialogWithObject(object entity, EvdaniaSystem ExtranSystem, INetzansichtOwner netzansichtOwner);

        /// <summary>
        /// Nullable, so callers must handle the case where no current entity is available.
        /// </summary>
        BusinessEntity? GetCurrentEntity();

        void ShowHelp();

        void SetNetzansichtOwner(INetzansichtOwner netzansichtOwner);

        /// <summary>
        /// Switches the dialog into or out of waiting for a coordinate from the netzansicht.
        /// </summary>
        void SetStateIsWaitingForNetzansichtKoord(bool isWaiting);
        
        bool CanClose();

        void CloseDialog();

        /// <summary>
        /// Paired with UserInteractionEnded, both identified only by the description string.
        /// </summary>
        void UserInteractionStarted(string actionDescription);
        
        void UserInteractionEnded(string actionDescription);

        TabControl MainTab { get; }
    }
}
