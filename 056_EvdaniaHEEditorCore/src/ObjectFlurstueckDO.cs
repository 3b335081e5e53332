using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Objektdialog zur Anzeige und Bearbeitung von Flurstuecken.
    /// </summary>
    public class ObjectFlurstueckDO : FrmObjektdialog<FlurstueckDO>
    {
        /// <summary>
        /// Konstruktor zur Initialisierung einer neuen Instanz der ObjectFlurstueckDO-Klasse.
        /// </summary>
        public ObjectFlurstueckDO()
        {
        }
    }
}
