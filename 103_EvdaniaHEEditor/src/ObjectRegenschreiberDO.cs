namespace Evdania.HE_Editor
{
    #region Using directives

    using System.Windows.Forms;

    using Evdania.Extran.Data.DataObjects;
    using Evdania.Extran.Data.ExtranIO;
    using Evdania.Gui.Controls;
    using Evdania.Gui.Forms;

    #endregion


    /// <summary>
    /// Frm Regenschreiber Bearbeitung
    /// </summary>
    public class ObjectRegenschreiberDO : FrmObjektdialog<RegenschreiberDO>
    {
       
    }
    
}
