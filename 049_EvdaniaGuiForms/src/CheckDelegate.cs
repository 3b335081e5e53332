/*
 * Signature for a yes-or-no test on one EvdaniaObjektDO.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gui.Forms
{
    public delegate bool CheckDelegate(EvdaniaObjektDO evdaniaObjektDO);
}
