/*
 * Shows the AussengebietDO entries from a shared BindingSource in a grid and hides the control
 * when none exist. Init must be called after construction to supply the data.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor.Core
{
    public partial class UCAussengebiete : UserControl
    {
        #region Members
        private SchachtDO currentSchacht;
        private EvdaniaSystem extranSystem;

        private BindingSource bindingSource;

        /// <summary>
        /// Filter handed to the grid so that only AussengebietDO objects from the binding source
        /// are shown.
        /// </summary>
        private static ShowObjekt fz = f => f is AussengebietDO;
        #endregion

        public UCAussengebiete()
        {
            InitializeComponent();
        }

        public void Init(SchachtDO currentEntity, EvdaniaSystem extranSystem, BindingSource bindingSource)
        {
            this.currentSchacht = currentEntity;
            this.extranSystem = extranSystem;
            this.bindingSource = bindingSource;

            List<DataColumn> invisibleCols = new List<DataColumn>();

            AussengebietDO entity = BaseEntity.CreateEntity<AussengebietDO>();
            // A throwaway entity is created only to build the "Regenschreiber" column, which the
            // grid then hides.
            invisibleCols.Add(entity.CreateDataColumn("Regenschreiber"));

            this.refgridAussengebiete.Init(this.bindingSource, fz, false, invisibleCols);

            // Visibility is set once here, so zero matching rows leaves the control hidden.
            this.Visible = (refgridAussengebiete.RowCount != 0);
        }
    }
}
