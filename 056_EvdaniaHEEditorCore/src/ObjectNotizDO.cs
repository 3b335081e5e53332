namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Objektdialog zur Bearbeitung einer Notiz (written from its dialog FrmNotiz, which derives from it).
    /// </summary>
    public class ObjectNotizDO : Gui.Forms.FrmObjektdialog<Extran.Data.DataObjects.NotizDO>
    {
    }
}
