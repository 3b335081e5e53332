using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    partial class ucListeAngeschlEEinleiter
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucListeAngeschlEEinleiter));
            this.btnRemoveEEinleiter = new System.Windows.Forms.Button();
            this.btnAddEEinleiter = new System.Windows.Forms.Button();
            this.refGridEEinleiter = new Evdania.Gui.Forms.EvdaniaRefGrid(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.refGridEEinleiter)).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemoveEEinleiter
            // 
            this.btnRemoveEEinleiter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemoveEEinleiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnRemoveEEinleiter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnRemoveEEinleiter.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveEEinleiter.Image")));
            this.btnRemoveEEinleiter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnRemoveEEinleiter.Location = new System.Drawing.Point(543, 3);
            this.btnRemoveEEinleiter.Name = "btnRemoveEEinleiter";
            this.btnRemoveEEinleiter.Size = new System.Drawing.Size(30, 23);
            this.btnRemoveEEinleiter.TabIndex = 7;
            this.btnRemoveEEinleiter.UseVisualStyleBackColor = true;
            this.btnRemoveEEinleiter.Click += new System.EventHandler(this.btnRemoveEEinleiter_Click);
            // 
            // btnAddEEinleiter
            // 
            this.btnAddEEinleiter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddEEinleiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btnAddEEinleiter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnAddEEinleiter.Image = ((System.Drawing.Image)(resources.GetObject("btnAddEEinleiter.Image")));
            this.btnAddEEinleiter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnAddEEinleiter.Location = new System.Drawing.Point(507, 3);
            this.btnAddEEinleiter.Name = "btnAddEEinleiter";
            this.btnAddEEinleiter.Size = new System.Drawing.Size(30, 23);
            this.btnAddEEinleiter.TabIndex = 8;
            this.btnAddEEinleiter.UseVisualStyleBackColor = true;
            this.btnAddEEinleiter.Click += new System.EventHandler(this.btnAddEEinleiter_Click);
            // 
            // refGridEEinleiter
            // 
            this.refGridEEinleiter.AllowFilter = false;
            this.refGridEEinleiter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.refGridEEinleiter.Caption = "Angeschlossene Einzeleinleiter";
            this.refGridEEinleiter.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Anchored;
            this.refGridEEinleiter.GridsDataSource = null;
            this.refGridEEinleiter.GroupByCaption = "Drag a column header here to group by that column";
            this.refGridEEinleiter.Images.Add(((System.Drawing.Image)(resources.GetObject("refGridEEinleiter.Images"))));
            this.refGridEEinleiter.Location = new System.Drawing.Point(0, 32);
            this.refGridEEinleiter.Name = "refGridEEinleiter";
            this.refGridEEinleiter.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.refGridEEinleiter.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.refGridEEinleiter.PreviewInfo.ZoomFactor = 75;
            this.refGridEEinleiter.PrintInfo.PageSettings = ((global::System.Drawing.Printing.PageSettings)(resources.GetObject("refGridEEinleiter.PrintInfo.PageSettings")));
            this.refGridEEinleiter.Size = new System.Drawing.Size(573, 224);
            this.refGridEEinleiter.TabIndex = 9;
            this.refGridEEinleiter.Text = "evdaniaRefGrid1";
            this.refGridEEinleiter.PropBag = resources.GetString("refGridEEinleiter.PropBag");
            // 
            // ucListeAngeschlEEinleiter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.refGridEEinleiter);
            this.Controls.Add(this.btnRemoveEEinleiter);
            this.Controls.Add(this.btnAddEEinleiter);
            this.Name = "ucListeAngeschlEEinleiter";
            this.Size = new System.Drawing.Size(578, 259);
            ((System.ComponentModel.ISupportInitialize)(this.refGridEEinleiter)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Button btnRemoveEEinleiter;
        private Button btnAddEEinleiter;
        private Evdania.Gui.Forms.EvdaniaRefGrid refGridEEinleiter;
        private RohrDO currentRohr = null;
        private Evdania.Business.Framework.EvdaniaSystem extranSystem;
        private BindingSource bindingSource = null;

    }
}
