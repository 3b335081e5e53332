using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    partial class UCListeAngeschlFlaechen
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCListeAngeschlFlaechen));
            this.btnRemoveFlaeche = new System.Windows.Forms.Button();
            this.btnAddFlaeche = new System.Windows.Forms.Button();
            this.refGridFlaechen = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.refGridFlaechen)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemoveFlaeche
            // 
            this.btnRemoveFlaeche.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveFlaeche.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnRemoveFlaeche.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRemoveFlaeche.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveFlaeche.Image")));
            this.btnRemoveFlaeche.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRemoveFlaeche.Location = new System.Drawing.Point(544, -1);
            this.btnRemoveFlaeche.Name = "btnRemoveFlaeche";
            this.btnRemoveFlaeche.Size = new System.Drawing.Size(30, 23);
            this.btnRemoveFlaeche.TabIndex = 5;
            this.btnRemoveFlaeche.UseVisualStyleBackColor = true;
            this.btnRemoveFlaeche.Click += new System.EventHandler(this.btnRemoveFlaeche_Click);
            // 
            // btnAddFlaeche
            // 
            this.btnAddFlaeche.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddFlaeche.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnAddFlaeche.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddFlaeche.Image = ((System.Drawing.Image)(resources.GetObject("btnAddFlaeche.Image")));
            this.btnAddFlaeche.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAddFlaeche.Location = new System.Drawing.Point(508, -1);
            this.btnAddFlaeche.Name = "btnAddFlaeche";
            this.btnAddFlaeche.Size = new System.Drawing.Size(30, 23);
            this.btnAddFlaeche.TabIndex = 6;
            this.btnAddFlaeche.UseVisualStyleBackColor = true;
            this.btnAddFlaeche.Click += new System.EventHandler(this.btnAddFlaeche_Click);
            // 
            // refGridFlaechen
            // 
            this.refGridFlaechen.AllowFilter = false;
            this.refGridFlaechen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.refGridFlaechen.Caption = "Angeschlossene Flächen";
            this.refGridFlaechen.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.refGridFlaechen.GroupByCaption = "Drag a column header here to group by that column";
            this.refGridFlaechen.Images.Add(((System.Drawing.Image)(resources.GetObject("refGridFlaechen.Images"))));
            this.refGridFlaechen.Location = new System.Drawing.Point(1, 28);
            this.refGridFlaechen.Name = "refGridFlaechen";
            this.refGridFlaechen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.refGridFlaechen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.refGridFlaechen.PreviewInfo.ZoomFactor = 75;
            this.refGridFlaechen.PrintInfo.PageSettings = ((global::System.Drawing.Printing.PageSettings)(resources.GetObject("refGridFlaechen.PrintInfo.PageSettings")));
            this.refGridFlaechen.Size = new System.Drawing.Size(573, 136);
            this.refGridFlaechen.TabIndex = 4;
            this.refGridFlaechen.Text = "evdaniaRefGrid1";
            this.refGridFlaechen.PropBag = resources.GetString("refGridFlaechen.PropBag");
            // 
            // UCListeAngeschlFlaechen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRemoveFlaeche);
            this.Controls.Add(this.btnAddFlaeche);
            this.Controls.Add(this.refGridFlaechen);
            this.Name = "UCListeAngeschlFlaechen";
            this.Size = new System.Drawing.Size(576, 167);
            ((System.ComponentModel.ISupportInitialize)(this.refGridFlaechen)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Button btnRemoveFlaeche;
        private Button btnAddFlaeche;
        private Evdania.Gui.Forms.EvdaniaRefGrid refGridFlaechen;
        private Evdania.Business.Framework.BusinessEntity currentOwner = null;
        private Evdania.Business.Framework.EvdaniaSystem extranSystem;
        private BindingSource bindingSource = null;

    }
}
