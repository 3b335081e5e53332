namespace Evdania.HE_Editor.Core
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
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.rbPersistentCache = new System.Windows.Forms.RadioButton();
            this.rbOnlyMemoryCache = new System.Windows.Forms.RadioButton();
            this.lblZwischenspeicher = new System.Windows.Forms.Label();
            this.lblHaltedauer = new System.Windows.Forms.Label();
            this.gpProxy.SuspendLayout();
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
            // lblZwischenspeicher
            // 
            resources.ApplyResources(this.lblZwischenspeicher, "lblZwischenspeicher");
            this.lblZwischenspeicher.Name = "lblZwischenspeicher";
            // 
            // lblHaltedauer
            // 
            resources.ApplyResources(this.lblHaltedauer, "lblHaltedauer");
            this.lblHaltedauer.Name = "lblHaltedauer";
            // 
            // UCEinstellungenOnlinedienste
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpProxy);
            this.Name = "UCEinstellungenOnlinedienste";
            this.Load += new System.EventHandler(this.UCEinstellungenOnlinedienste_Load);
            this.gpProxy.ResumeLayout(false);
            this.gpProxy.PerformLayout();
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
    }
}
