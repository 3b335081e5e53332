using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Dialog for editing general propertys of a structure
    /// </summary>
    public partial class ObjectBauwerkDO : FrmObjektdialog<BauwerkDO>
    {
        /// <summary>
        /// contructor
        /// </summary>
        public ObjectBauwerkDO()
            : base()
        {
            
        }
    }
}
