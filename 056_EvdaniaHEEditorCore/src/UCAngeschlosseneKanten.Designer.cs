using C1.Win.TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class UCAngeschlosseneKanten
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblKanten;
        private Evdania.Gui.Forms.EvdaniaRefGrid evdaniaRefGrid1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Komponenten-Designer-generierter Code
        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCAngeschlosseneKanten));
            this.lblKanten = new System.Windows.Forms.Label();
            this.evdaniaRefGrid1 = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblKanten
            // 
            resources.ApplyResources(this.lblKanten, "lblKanten");
            this.lblKanten.Name = "lblKanten";
            // 
            // evdaniaRefGrid1
            // 
            resources.ApplyResources(this.evdaniaRefGrid1, "evdaniaRefGrid1");
            this.evdaniaRefGrid1.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGrid1.GridsDataSource = null;
            this.evdaniaRefGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGrid1.Images"))));
            this.evdaniaRefGrid1.Name = "evdaniaRefGrid1";
            this.evdaniaRefGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGrid1.PreviewInfo.ZoomFactor = 75D;
            this.evdaniaRefGrid1.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.evdaniaRefGrid1.PrintInfo.MeasurementPrinterName = null;
            this.evdaniaRefGrid1.UseCompatibleTextRendering = false;
            this.evdaniaRefGrid1.PropBag = resources.GetString("evdaniaRefGrid1.PropBag");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.evdaniaRefGrid1);
            this.Controls.Add(this.lblKanten);
            this.Name = "UCAngeschlosseneKanten";
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGrid1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
