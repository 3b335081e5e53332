namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Objektdialog zur Bearbeitung einer Flächenkonfiguration (written from its dialog FrmGipsAreaConfiguration, which derives from it).
    /// </summary>
    public class ObjectGipsAreaConfigurationDO : Gui.Forms.FrmObjektdialog<Extran.Data.DataObjects.GipsAreaConfigurationDO>
    {
    }
}
