/*
 * Specializes the generic object dialog form for HintergrundbildDO objects, adding only a
 * parameterless constructor.
 */
#region Using Directives

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

#endregion

namespace Evdania.HE_Editor
{
    public class ObjectHintergrundbildDO : FrmObjektdialog<HintergrundbildDO>
    {
        public ObjectHintergrundbildDO()
            : base()
        { }
    }
}
