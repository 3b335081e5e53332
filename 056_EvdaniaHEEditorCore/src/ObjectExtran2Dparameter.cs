namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Object dialog for Extran 2D parameters.
    /// </summary>
    public class ObjectExtran2Dparameter : Evdania.Gui.Forms.FrmObjektdialog<Evdania.Extran.Data.DataObjects.Extran2DParametersatzDO> {
            
        /// <summary>
        /// Parameterless constructor; all dialog behaviour comes from the generic base form.
        /// </summary>
        public ObjectExtran2Dparameter() 
        {
        }
    }
}
