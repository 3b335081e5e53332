using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Northwoods.Go;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// FlaechenDialog
    /// </summary>
    public class ObjectFlaecheDO : FrmObjektdialog<FlaecheDO>
    {
    	/// <summary>
		/// Konstruktor der Flächendialoge
		/// </summary>
        public ObjectFlaecheDO()
		: base ()
        {
        }
    }
}
