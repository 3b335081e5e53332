namespace Evdania.Gis.UI
{
    partial class UCEinstellungenOnlinedienste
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEinstellungenOnlinedienste));
            this.cmdClearCache = new System.Windows.Forms.Button();
            this.gpProxy = new System.Windows.Forms.GroupBox();
            this.lblHaltedauer = new System.Windows.Forms.Label();
            this.lblZwischenspeicher = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.rbPersistentCache = new System.Windows.Forms.RadioButton();
            this.rbOnlyMemoryCache = new System.Windows.Forms.RadioButton();
            this.grpDSGVO = new System.Windows.Forms.GroupBox();
            this.lbConsentedOnlinedienste = new System.Windows.Forms.ListBox();
            this.lblNumWMSWFSConsent = new System.Windows.Forms.Label();
            this.btnAlleWiderrufen = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnEvdaniaWiderrufen = new System.Windows.Forms.Button();
            this.gpProxy.SuspendLayout();
            this.grpDSGVO.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdClearCache
            // 
            resources.ApplyResources(this.cmdClearCache, "cmdClearCache");
            this.cmdClearCache.Name = "cmdClearCache";
            this.cmdClearCache.UseVisualStyleBackColor = true;
            this.cmdClearCache.Click += new System.EventHandler(this.cmdClearCache_Click);
            // 
            // gpProxy
            // 
            this.gpProxy.Controls.Add(this.lblHaltedauer);
            this.gpProxy.Controls.Add(this.lblZwischenspeicher);
            this.gpProxy.Controls.Add(this.label1);
            this.gpProxy.Controls.Add(this.comboBox1);
            this.gpProxy.Controls.Add(this.rbPersistentCache);
            this.gpProxy.Controls.Add(this.rbOnlyMemoryCache);
            this.gpProxy.Controls.Add(this.cmdClearCache);
            resources.ApplyResources(this.gpProxy, "gpProxy");
            this.gpProxy.Name = "gpProxy";
            this.gpProxy.TabStop = false;
            // 
            // lblHaltedauer
            // 
            resources.ApplyResources(this.lblHaltedauer, "lblHaltedauer");
            this.lblHaltedauer.Name = "lblHaltedauer";
            // 
            // lblZwischenspeicher
            // 
            resources.ApplyResources(this.lblZwischenspeicher, "lblZwischenspeicher");
            this.lblZwischenspeicher.Name = "lblZwischenspeicher";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            resources.GetString("comboBox1.Items"),
            resources.GetString("comboBox1.Items1"),
            resources.GetString("comboBox1.Items2"),
            resources.GetString("comboBox1.Items3")});
            resources.ApplyResources(this.comboBox1, "comboBox1");
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // rbPersistentCache
            // 
            resources.ApplyResources(this.rbPersistentCache, "rbPersistentCache");
            this.rbPersistentCache.Checked = true;
            this.rbPersistentCache.Name = "rbPersistentCache";
            this.rbPersistentCache.TabStop = true;
            this.rbPersistentCache.UseVisualStyleBackColor = true;
            this.rbPersistentCache.CheckedChanged += new System.EventHandler(this.rbPersistentCache_CheckedChanged);
            // 
            // rbOnlyMemoryCache
            // 
            resources.ApplyResources(this.rbOnlyMemoryCache, "rbOnlyMemoryCache");
            this.rbOnlyMemoryCache.Name = "rbOnlyMemoryCache";
            this.rbOnlyMemoryCache.UseVisualStyleBackColor = true;
            this.rbOnlyMemoryCache.CheckedChanged += new System.EventHandler(this.rbOnlyMemoryCache_CheckedChanged);
            // 
            // grpDSGVO
            // 
            this.grpDSGVO.Controls.Add(this.btnEvdaniaWiderrufen);
            this.grpDSGVO.Controls.Add(this.label3);
            this.grpDSGVO.Controls.Add(this.lbConsentedOnlinedienste);
            this.grpDSGVO.Controls.Add(this.lblNumWMSWFSConsent);
            this.grpDSGVO.Controls.Add(this.btnAlleWiderrufen);
            this.grpDSGVO.Controls.Add(this.label2);
            resources.ApplyResources(this.grpDSGVO, "grpDSGVO");
            this.grpDSGVO.Name = "grpDSGVO";
            this.grpDSGVO.TabStop = false;
            this.grpDSGVO.Enter += new System.EventHandler(this.grpDSGVO_Enter);
            // 
            // lbConsentedOnlinedienste
            // 
            resources.ApplyResources(this.lbConsentedOnlinedienste, "lbConsentedOnlinedienste");
            this.lbConsentedOnlinedienste.FormattingEnabled = true;
            this.lbConsentedOnlinedienste.Name = "lbConsentedOnlinedienste";
            // 
            // lblNumWMSWFSConsent
            // 
            resources.ApplyResources(this.lblNumWMSWFSConsent, "lblNumWMSWFSConsent");
            this.lblNumWMSWFSConsent.Name = "lblNumWMSWFSConsent";
            // 
            // btnAlleWiderrufen
            // 
            resources.ApplyResources(this.btnAlleWiderrufen, "btnAlleWiderrufen");
            this.btnAlleWiderrufen.Name = "btnAlleWiderrufen";
            this.btnAlleWiderrufen.UseVisualStyleBackColor = true;
            this.btnAlleWiderrufen.Click += new System.EventHandler(this.btnAlleWiderrufen_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnEvdaniaWiderrufen
            // 
            resources.ApplyResources(this.btnEvdaniaWiderrufen, "btnEvdaniaWiderrufen");
            this.btnEvdaniaWiderrufen.Name = "btnEvdaniaWiderrufen";
            this.btnEvdaniaWiderrufen.UseVisualStyleBackColor = true;
            this.btnEvdaniaWiderrufen.Click += new System.EventHandler(this.btnEvdaniaWiderrufen_Click);
            // 
            // UCEinstellungenOnlinedienste
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDSGVO);
            this.Controls.Add(this.gpProxy);
            this.Name = "UCEinstellungenOnlinedienste";
            this.Load += new System.EventHandler(this.UCEinstellungenOnlinedienste_Load);
            this.gpProxy.ResumeLayout(false);
            this.gpProxy.PerformLayout();
            this.grpDSGVO.ResumeLayout(false);
            this.grpDSGVO.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdClearCache;
        private System.Windows.Forms.GroupBox gpProxy;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.RadioButton rbPersistentCache;
        private System.Windows.Forms.RadioButton rbOnlyMemoryCache;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblHaltedauer;
        private System.Windows.Forms.Label lblZwischenspeicher;
        private System.Windows.Forms.GroupBox grpDSGVO;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnAlleWiderrufen;
        private System.Windows.Forms.Label lblNumWMSWFSConsent;
        private System.Windows.Forms.ListBox lbConsentedOnlinedienste;
        private System.Windows.Forms.Button btnEvdaniaWiderrufen;
        private System.Windows.Forms.Label label3;
    }
}
