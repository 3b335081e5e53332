/*
 * Provides an object dialog form for GipsMassstabDO, adding nothing beyond a parameterless
 * constructor that calls the generic base dialog.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ObjectGipsMassstabDO : FrmObjektdialog<GipsMassstabDO>
    {
        #region Konstruktor

        /// <inheritdoc />
        public ObjectGipsMassstabDO()
            : base()
        {
        }

        #endregion
    }
}
