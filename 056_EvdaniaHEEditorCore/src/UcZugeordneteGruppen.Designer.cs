using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    partial class UcZugeordneteGruppen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcZugeordneteGruppen));
            this.evdaniaRefGridGruppen = new Gui.Forms.EvdaniaRefGrid(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridGruppen)).BeginInit();
            this.SuspendLayout();
            // 
            // evdaniaRefGridGruppen
            // 
            this.evdaniaRefGridGruppen.AllowFilter = false;
            this.evdaniaRefGridGruppen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.evdaniaRefGridGruppen.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.evdaniaRefGridGruppen.GridsDataSource = null;
            this.evdaniaRefGridGruppen.GroupByCaption = "Drag a column header here to group by that column";
            this.evdaniaRefGridGruppen.Images.Add(((System.Drawing.Image)(resources.GetObject("evdaniaRefGridGruppen.Images"))));
            this.evdaniaRefGridGruppen.Location = new System.Drawing.Point(0, 3);
            this.evdaniaRefGridGruppen.Name = "evdaniaRefGridGruppen";
            this.evdaniaRefGridGruppen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.evdaniaRefGridGruppen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.evdaniaRefGridGruppen.PreviewInfo.ZoomFactor = 75;
            this.evdaniaRefGridGruppen.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("evdaniaRefGridGruppen.PrintInfo.PageSettings")));
            this.evdaniaRefGridGruppen.Size = new System.Drawing.Size(230, 171);
            this.evdaniaRefGridGruppen.TabIndex = 0;
            this.evdaniaRefGridGruppen.Text = "evdaniaRefGrid1";
            this.evdaniaRefGridGruppen.PropBag = resources.GetString("evdaniaRefGridGruppen.PropBag");
            // 
            // UcZugeordneteGruppe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.evdaniaRefGridGruppen);
            this.Name = "UcZugeordneteGruppe";
            this.Size = new System.Drawing.Size(230, 177);
            ((System.ComponentModel.ISupportInitialize)(this.evdaniaRefGridGruppen)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Gui.Forms.EvdaniaRefGrid evdaniaRefGridGruppen;

    }
}
