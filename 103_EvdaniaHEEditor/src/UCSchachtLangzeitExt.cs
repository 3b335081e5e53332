/*
 * Keeps each caption label enabled exactly when the input control above it is, either by copying
 * the inputs' current state or by switching the two frequency inputs together with their labels.
 */
using System.Windows.Forms;
using Evdania.Gui.Forms;
using Evdania.Business.Framework;
using Extran.Data.DataObjects;
namespace Evdania.HE_Editor
{
    public partial class UCSchachtLangzeitExt : EvdaniaControlContainer
    {
        # region Internal Methods

        internal void Init()
        {
            // Labels copy the inputs' state only at call time, so later changes to an input need
            // another call.
            lbUeberst2.Enabled = ucZulUeberstauhaeufigkeit.Enabled;
            lbUeberfl2.Enabled = ucZulUeberflutungshaeufigkeit.Enabled;
            lbUeberstauV2.Enabled = ucZulUeberstauvolumen.Enabled;
        }
        /// <summary>
        /// ucZulUeberstauvolumen and lbUeberstauV2 keep their state here; only the two frequency
        /// inputs and their labels switch.
        /// </summary>
        internal void SetUcZulUeberstauZulUeberflutgEnable(bool enable)
        {
            ucZulUeberflutungshaeufigkeit.Enabled = enable;
            ucZulUeberstauhaeufigkeit.Enabled = enable;
            lbUeberst2.Enabled = enable;
            lbUeberfl2.Enabled = enable;
        }

        # endregion Internal Methods
    }
}
