/*
 * Signature that takes an EvdaniaSystem and returns its result as object.
 */
using Evdania.Business.Framework;

namespace Evdania.Gui.Forms
{
    public delegate object GetBindingListSourceDelegate(EvdaniaSystem evdaniaSystem);
}
