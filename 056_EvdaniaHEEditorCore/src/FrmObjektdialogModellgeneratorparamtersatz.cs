namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Objektdialog zur Bearbeitung eines Modellgenerator-Parametersatzes (written from its dialog FrmModellgeneratorparametersatz, which derives from it).
    /// </summary>
    public class FrmObjektdialogModellgeneratorparamtersatz : Gui.Forms.FrmObjektdialog<Extran.Data.DataObjects.ModellgeneratorparametersatzDO>
    {
    }
}
