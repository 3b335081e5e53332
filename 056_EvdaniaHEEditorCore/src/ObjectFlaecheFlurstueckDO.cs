namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Objektdialog zur Bearbeitung eines Flurstücks (written from its dialog FrmFlaecheFlurstueck, which derives from it).
    /// </summary>
    public class ObjectFlaecheFlurstueckDO : Gui.Forms.FrmObjektdialog<Extran.Data.DataObjects.FlurstueckDO>
    {
    }
}
