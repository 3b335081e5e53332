/*
 * Implements ILizenzAssistent by forwarding each call unchanged to the static LizenzAssistent, so
 * code that depends on the interface reaches the same dialogs. Only FreeLocalLizenz changes the
 * result, turning the dialog outcome into a bool.
 */
using Evdania.ProgramManagement;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Evdania.Gui.Controls
{
    public class LizenzAssistentImplementation : ILizenzAssistent
    {
        /// <summary>
        /// Passes the static helper's bool through as it is.
        /// </summary>
        public bool RestoreLizenzOrGetNew(LizenzDatei lizenzDatei)
        {
            return LizenzAssistent.RestoreLizenzOrGetNew(lizenzDatei);
        }

        public void ShowLizenzUngueltigFalscherName(string strErforderlicherName, string falscherName, string strProgname)
        {
            LizenzAssistent.ShowLizenzUngueltigFalscherName(strErforderlicherName, falscherName, strProgname);
        }

        public void ShowHwCodeUngueltig(LizenzDatei licfile)
        {
            LizenzAssistent.ShowHwCodeUngueltig(licfile);
        }

        public void ShowLicenceExpiresSoon(LizenzDatei licfile, int days)
        {
            LizenzAssistent.ShowLicenceExpiresSoon(licfile, days);
        }

        /// <summary>
        /// Returns false only when the dialog result is Cancel; every other TaskDialogResult counts
        /// as true.
        /// </summary>
        public bool FreeLocalLizenz(LizenzDatei licfile)
        {
            return LizenzAssistent.FreeLocalLizenz(licfile) != TaskDialogResult.Cancel;
        }

        public void ShowUsedNetLic(LizenzDatei licfile)
        {
            LizenzAssistent.ShowUsedNetLic(licfile);
        }

        public void FehlendeDateiBerechtigungen(LizenzDatei licfile)
        {
            LizenzAssistent.FehlendeDateiBerechtigungen(licfile);
        }
    }
}
