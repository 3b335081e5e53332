/*
 * Defines an object dialog bound to HystemParametersatzDO that adds no members of its own.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core;

public class ObjectHystemParameter : FrmObjektdialog<HystemParametersatzDO>
{
    public ObjectHystemParameter()
    {
    }
}
