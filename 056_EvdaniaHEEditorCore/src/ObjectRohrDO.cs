namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Objektdialog zur Bearbeitung eines Rohres
    /// </summary>
    public class ObjectRohrDO : Gui.Forms.FrmObjektdialog<Extran.Data.DataObjects.RohrDO>
    {
    }
}
