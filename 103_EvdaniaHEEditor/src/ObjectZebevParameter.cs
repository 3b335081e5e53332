/*
 * Provides the generic object dialog form for ZebevParametersatzDO records, with no behavior of
 * its own.
 */
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;


namespace Evdania.HE_Editor
{
    public class ObjectZebevParameter : FrmObjektdialog<ZebevParametersatzDO>
    {
        /// <summary>
        /// All setup is left to the base constructor.
        /// </summary>
        public ObjectZebevParameter() : base()
        {
        }
    }
}
