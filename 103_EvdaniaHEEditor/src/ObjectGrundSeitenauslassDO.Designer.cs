namespace Evdania.HE_Editor
{
    /// <summary>
    /// Formular für die Anzeige der Qgrenze.
    /// </summary>
    public class ObjectGrundSeitenauslassDO : Evdania.Gui.Forms.FrmObjektdialog<Evdania.Extran.Data.DataObjects.GrundSeitenauslassDO>
    {
        public ObjectGrundSeitenauslassDO()
        {
        }
    }
}
