/*
 * Specializes the generic object dialog form for TestObjektDO data objects, adding no members.
 */
namespace Evdania.HE_Editor.Core
{
    public class ObjectTestObjektDo : Evdania.Gui.Forms.FrmObjektdialog<Evdania.Extran.Data.DataObjects.TestObjektDO>
    {

        /// <summary>
        /// Adds no setup; only the base parameterless constructor runs implicitly.
        /// </summary>
        public ObjectTestObjektDo()
        {
        }

    }
}
