using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Evdania.Gui.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// UserControl für die Anzeige eines Grids, in dem alle zugehörigen Aussengebiete
    /// zu einem Schacht angezeigt werden.
    /// </summary>
    public class UCAussengebiete : UserControl
    {

        SchachtDO currentRohr;
        EvdaniaSystem extranSystem;
        BindingSource bindingSource;

        public UCAussengebiete()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Initialisiert das Grid mit den Außengebieten der Datenquelle
        /// und blendet das Control aus, wenn keine vorhanden sind.
        /// </summary>
        /// <param name="currentEntity">Aktuelle Schacht</param>
        /// <param name="extranSystem"></param>
        /// <param name="bindingSource"></param>
        public void Init(SchachtDO currentEntity, EvdaniaSystem extranSystem, BindingSource bindingSource)
        {
            currentRohr = currentEntity;
            this.extranSystem = extranSystem;
            this.bindingSource = bindingSource;
            List<DataColumn> list = new List<DataColumn>();
            AussengebietDO aa = BusinessEntity.CreateEntity<AussengebietDO>();
            list.Add(aa.CreateDataColumn("Regenschreiber"));
            refgridAussengebiete.Init(bindingSource, (BusinessEntity f) => f is AussengebietDO, false, list);
            this.Visible = (refgridAussengebiete.RowCount != 0);
        }


        #region Designer

        private EvdaniaRefGrid refgridAussengebiete;
        private Label lblAussengebiete;
        private IContainer components;


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAussengebiete));
            this.lblAussengebiete = new System.Windows.Forms.Label();
            this.refgridAussengebiete = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.refgridAussengebiete)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAussengebiete
            // 
            this.lblAussengebiete.AutoSize = true;
            this.lblAussengebiete.ImeMode = ImeMode.NoControl;
            this.lblAussengebiete.Location = new System.Drawing.Point(3, 3);
            this.lblAussengebiete.Name = "lblAussengebiete";
            this.lblAussengebiete.Size = new System.Drawing.Size(73, 13);
            this.lblAussengebiete.TabIndex = 10;
            this.lblAussengebiete.Text = "Außengebiete";
            // 
            // refgridAussengebiete
            // 
            this.refgridAussengebiete.AllowFilter = false;
            this.refgridAussengebiete.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.DynamicDisplay;
            this.refgridAussengebiete.GridsDataSource = null;
            this.refgridAussengebiete.GroupByCaption = "Drag a column header here to group by that column";
            this.refgridAussengebiete.Images.Add(((System.Drawing.Image)(resources.GetObject("refgridAussengebiete.Images"))));
            this.refgridAussengebiete.Location = new System.Drawing.Point(0, 19);
            this.refgridAussengebiete.Name = "refgridAussengebiete";
            this.refgridAussengebiete.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.refgridAussengebiete.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.refgridAussengebiete.PreviewInfo.ZoomFactor = 75D;
            this.refgridAussengebiete.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("refgridAussengebiete.PrintInfo.PageSettings")));
            this.refgridAussengebiete.Size = new System.Drawing.Size(232, 73);
            this.refgridAussengebiete.TabIndex = 11;
            this.refgridAussengebiete.Text = "refgridAussengebiete";
            this.refgridAussengebiete.PropBag = resources.GetString("refgridAussengebiete.PropBag");
            // 
            // UCAussengebiete
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.refgridAussengebiete);
            this.Controls.Add(this.lblAussengebiete);
            this.Name = "UCAussengebiete";
            this.Size = new System.Drawing.Size(235, 95);
            ((System.ComponentModel.ISupportInitialize)(this.refgridAussengebiete)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

    }
}
