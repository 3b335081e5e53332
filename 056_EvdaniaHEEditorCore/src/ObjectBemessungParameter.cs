/*
 * Fixes the generic object dialog to BemessungParametersatzDO and gives it a non-generic name that
 * FrmBemessungParametersatz derives from.
 */
using System.Windows.Forms;

using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Objektdialog für Bemessungsparametersätze
    /// </summary>
    public class ObjectBemessungParameter : FrmObjektdialog<BemessungParametersatzDO>
    {
        public ObjectBemessungParameter()
        {
        }
    }
}
