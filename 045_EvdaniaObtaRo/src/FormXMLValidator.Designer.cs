namespace Evdania.ObtaRo
{
    partial class FormXmlValidator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormXmlValidator));
            this.cmdSelectXmlFile = new System.Windows.Forms.Button();
            this.txtXmlDatei = new System.Windows.Forms.TextBox();
            this.lblXmlDatei = new System.Windows.Forms.Label();
            this.panelSchema = new System.Windows.Forms.Panel();
            this.lblSchema = new System.Windows.Forms.Label();
            this.txtSchema = new System.Windows.Forms.TextBox();
            this.cmdSelectSchema = new System.Windows.Forms.Button();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.panelSchema.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdSelectXmlFile
            // 
            resources.ApplyResources(this.cmdSelectXmlFile, "cmdSelectXmlFile");
            this.cmdSelectXmlFile.Name = "cmdSelectXmlFile";
            this.cmdSelectXmlFile.UseVisualStyleBackColor = true;
            this.cmdSelectXmlFile.Click += new System.EventHandler(this.cmdSelectXmlFile_Click);
            // 
            // txtXmlDatei
            // 
            resources.ApplyResources(this.txtXmlDatei, "txtXmlDatei");
            this.txtXmlDatei.Name = "txtXmlDatei";
            // 
            // lblXmlDatei
            // 
            resources.ApplyResources(this.lblXmlDatei, "lblXmlDatei");
            this.lblXmlDatei.Name = "lblXmlDatei";
            // 
            // panelSchema
            // 
            this.panelSchema.Controls.Add(this.lblSchema);
            this.panelSchema.Controls.Add(this.txtSchema);
            this.panelSchema.Controls.Add(this.cmdSelectSchema);
            resources.ApplyResources(this.panelSchema, "panelSchema");
            this.panelSchema.Name = "panelSchema";
            // 
            // lblSchema
            // 
            resources.ApplyResources(this.lblSchema, "lblSchema");
            this.lblSchema.Name = "lblSchema";
            // 
            // txtSchema
            // 
            resources.ApplyResources(this.txtSchema, "txtSchema");
            this.txtSchema.Name = "txtSchema";
            // 
            // cmdSelectSchema
            // 
            resources.ApplyResources(this.cmdSelectSchema, "cmdSelectSchema");
            this.cmdSelectSchema.Name = "cmdSelectSchema";
            this.cmdSelectSchema.UseVisualStyleBackColor = true;
            this.cmdSelectSchema.Click += new System.EventHandler(this.cmdSelectSchema_Click);
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            resources.ApplyResources(this.cmdOk, "cmdOk");
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // FormXmlValidator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.panelSchema);
            this.Controls.Add(this.lblXmlDatei);
            this.Controls.Add(this.txtXmlDatei);
            this.Controls.Add(this.cmdSelectXmlFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormXmlValidator";
            this.Shown += new System.EventHandler(this.FormXmlValidator_Shown);
            this.panelSchema.ResumeLayout(false);
            this.panelSchema.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button cmdSelectXmlFile;
        private System.Windows.Forms.TextBox txtXmlDatei;
        private System.Windows.Forms.Label lblXmlDatei;
        private System.Windows.Forms.Panel panelSchema;
        private System.Windows.Forms.Label lblSchema;
        private System.Windows.Forms.TextBox txtSchema;
        private System.Windows.Forms.Button cmdSelectSchema;
        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
    }
}
