/*
 * Closes the generic object dialog over GelaendeaenderungDO, giving FrmGelaendeaenderung a
 * non-generic base class.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectGelaendeanederungDO : FrmObjektdialog<GelaendeaenderungDO>
    {
        public ObjectGelaendeanederungDO()
        {
        }
    }
}
