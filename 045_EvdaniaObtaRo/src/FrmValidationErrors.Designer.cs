namespace Evdania.ObtaRo
{
    partial class FrmValidationErrors
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmValidationErrors));
            this.lvErrors = new System.Windows.Forms.ListView();
            this.Row = new System.Windows.Forms.ColumnHeader();
            this.Type = new System.Windows.Forms.ColumnHeader();
            this.Message = new System.Windows.Forms.ColumnHeader();
            this.origin = new System.Windows.Forms.ColumnHeader();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCopy = new System.Windows.Forms.Button();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdHilfe = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvErrors
            // 
            this.lvErrors.AccessibleDescription = null;
            this.lvErrors.AccessibleName = null;
            resources.ApplyResources(this.lvErrors, "lvErrors");
            this.lvErrors.AllowColumnReorder = true;
            this.lvErrors.BackgroundImage = null;
            this.lvErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Row,
            this.Type,
            this.Message,
            this.origin});
            this.lvErrors.Font = null;
            this.lvErrors.GridLines = true;
            this.lvErrors.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvErrors.HideSelection = false;
            this.lvErrors.Name = "lvErrors";
            this.lvErrors.ShowItemToolTips = true;
            this.lvErrors.UseCompatibleStateImageBehavior = false;
            this.lvErrors.View = System.Windows.Forms.View.Details;
            // 
            // Row
            // 
            resources.ApplyResources(this.Row, "Row");
            // 
            // Type
            // 
            resources.ApplyResources(this.Type, "Type");
            // 
            // Message
            // 
            resources.ApplyResources(this.Message, "Message");
            // 
            // origin
            // 
            resources.ApplyResources(this.origin, "origin");
            // 
            // cmdOk
            // 
            this.cmdOk.AccessibleDescription = null;
            this.cmdOk.AccessibleName = null;
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.BackgroundImage = null;
            this.cmdOk.Font = null;
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdCopy
            // 
            this.cmdCopy.AccessibleDescription = null;
            this.cmdCopy.AccessibleName = null;
            resources.ApplyResources(this.cmdCopy, "cmdCopy");
            this.cmdCopy.BackgroundImage = null;
            this.cmdCopy.Font = null;
            this.cmdCopy.Name = "cmdCopy";
            this.cmdCopy.UseVisualStyleBackColor = true;
            this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
            // 
            // cmdSave
            // 
            this.cmdSave.AccessibleDescription = null;
            this.cmdSave.AccessibleName = null;
            resources.ApplyResources(this.cmdSave, "cmdSave");
            this.cmdSave.BackgroundImage = null;
            this.cmdSave.Font = null;
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
            // 
            // cmdHilfe
            // 
            this.cmdHilfe.AccessibleDescription = null;
            this.cmdHilfe.AccessibleName = null;
            resources.ApplyResources(this.cmdHilfe, "cmdHilfe");
            this.cmdHilfe.BackgroundImage = null;
            this.cmdHilfe.Font = null;
            this.cmdHilfe.Name = "cmdHilfe";
            this.cmdHilfe.UseVisualStyleBackColor = true;
            this.cmdHilfe.Click += new System.EventHandler(this.cmdHilfe_Click);
            // 
            // FrmValidationErrors
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackgroundImage = null;
            this.Controls.Add(this.cmdHilfe);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdCopy);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.lvErrors);
            this.Font = null;
            this.Name = "FrmValidationErrors";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FrmValidationErrors_Load);
            this.SizeChanged += new System.EventHandler(this.FrmValidationErrors_SizeChanged);
            this.Shown += new System.EventHandler(this.FrmValidationErrors_Shown);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvErrors;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.ColumnHeader Row;
        private System.Windows.Forms.ColumnHeader Message;
        private System.Windows.Forms.ColumnHeader origin;
        private System.Windows.Forms.Button cmdCopy;
        private System.Windows.Forms.ColumnHeader Type;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdHilfe;
    }
}
