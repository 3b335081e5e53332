namespace Evdania.HE_Editor
{
    partial class UCEinstellungenUpdate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEinstellungenUpdate));
            this.cmdSucheJetzt = new System.Windows.Forms.Button();
            this.label9 = new System.Windows.Forms.Label();
            this.chkVerwendeProxy = new System.Windows.Forms.CheckBox();
            this.lblSuchhaeufigkeit = new System.Windows.Forms.Label();
            this.cmbUpdateHfgk = new System.Windows.Forms.ComboBox();
            this.chkFindUpdates = new System.Windows.Forms.CheckBox();
            this.gpProxy = new System.Windows.Forms.GroupBox();
            this.cmdTest = new System.Windows.Forms.Button();
            this.lblPasswort = new System.Windows.Forms.Label();
            this.txtProxyPwd = new System.Windows.Forms.TextBox();
            this.txtProxyUser = new System.Windows.Forms.TextBox();
            this.lblProxyUser = new System.Windows.Forms.Label();
            this.chkVerwendeAuthent = new System.Windows.Forms.CheckBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.lblProxy = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.txtProxy = new System.Windows.Forms.TextBox();
            this.chkFindUpgrades = new System.Windows.Forms.CheckBox();
            this.gpProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdSucheJetzt
            // 
            resources.ApplyResources(this.cmdSucheJetzt, "cmdSucheJetzt");
            this.cmdSucheJetzt.Name = "cmdSucheJetzt";
            this.cmdSucheJetzt.UseVisualStyleBackColor = true;
            this.cmdSucheJetzt.Click += new System.EventHandler(this.cmdSucheJetzt_Click);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // chkVerwendeProxy
            // 
            resources.ApplyResources(this.chkVerwendeProxy, "chkVerwendeProxy");
            this.chkVerwendeProxy.Name = "chkVerwendeProxy";
            this.chkVerwendeProxy.UseVisualStyleBackColor = true;
            this.chkVerwendeProxy.CheckedChanged += new System.EventHandler(this.chkVerwendeProxy_CheckedChanged);
            // 
            // lblSuchhaeufigkeit
            // 
            resources.ApplyResources(this.lblSuchhaeufigkeit, "lblSuchhaeufigkeit");
            this.lblSuchhaeufigkeit.Name = "lblSuchhaeufigkeit";
            // 
            // cmbUpdateHfgk
            // 
            this.cmbUpdateHfgk.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUpdateHfgk.FormattingEnabled = true;
            this.cmbUpdateHfgk.Items.AddRange(new object[] {
            resources.GetString("cmbUpdateHfgk.Items"),
            resources.GetString("cmbUpdateHfgk.Items1"),
            resources.GetString("cmbUpdateHfgk.Items2"),
            resources.GetString("cmbUpdateHfgk.Items3")});
            resources.ApplyResources(this.cmbUpdateHfgk, "cmbUpdateHfgk");
            this.cmbUpdateHfgk.Name = "cmbUpdateHfgk";
            // 
            // chkFindUpdates
            // 
            resources.ApplyResources(this.chkFindUpdates, "chkFindUpdates");
            this.chkFindUpdates.Name = "chkFindUpdates";
            this.chkFindUpdates.UseVisualStyleBackColor = true;
            this.chkFindUpdates.CheckedChanged += new System.EventHandler(this.chkFindUpdates_CheckedChanged);
            // 
            // gpProxy
            // 
            this.gpProxy.Controls.Add(this.cmdTest);
            this.gpProxy.Controls.Add(this.lblPasswort);
            this.gpProxy.Controls.Add(this.txtProxyPwd);
            this.gpProxy.Controls.Add(this.txtProxyUser);
            this.gpProxy.Controls.Add(this.chkVerwendeProxy);
            this.gpProxy.Controls.Add(this.lblProxyUser);
            this.gpProxy.Controls.Add(this.chkVerwendeAuthent);
            this.gpProxy.Controls.Add(this.lblPort);
            this.gpProxy.Controls.Add(this.lblProxy);
            this.gpProxy.Controls.Add(this.txtPort);
            this.gpProxy.Controls.Add(this.txtProxy);
            resources.ApplyResources(this.gpProxy, "gpProxy");
            this.gpProxy.Name = "gpProxy";
            this.gpProxy.TabStop = false;
            // 
            // cmdTest
            // 
            resources.ApplyResources(this.cmdTest, "cmdTest");
            this.cmdTest.Name = "cmdTest";
            this.cmdTest.UseVisualStyleBackColor = true;
            this.cmdTest.Click += new System.EventHandler(this.cmdTest_Click);
            // 
            // lblPasswort
            // 
            resources.ApplyResources(this.lblPasswort, "lblPasswort");
            this.lblPasswort.Name = "lblPasswort";
            // 
            // txtProxyPwd
            // 
            resources.ApplyResources(this.txtProxyPwd, "txtProxyPwd");
            this.txtProxyPwd.Name = "txtProxyPwd";
            this.txtProxyPwd.UseSystemPasswordChar = true;
            // 
            // txtProxyUser
            // 
            resources.ApplyResources(this.txtProxyUser, "txtProxyUser");
            this.txtProxyUser.Name = "txtProxyUser";
            // 
            // lblProxyUser
            // 
            resources.ApplyResources(this.lblProxyUser, "lblProxyUser");
            this.lblProxyUser.Name = "lblProxyUser";
            // 
            // chkVerwendeAuthent
            // 
            resources.ApplyResources(this.chkVerwendeAuthent, "chkVerwendeAuthent");
            this.chkVerwendeAuthent.Name = "chkVerwendeAuthent";
            this.chkVerwendeAuthent.UseVisualStyleBackColor = true;
            this.chkVerwendeAuthent.CheckedChanged += new System.EventHandler(this.chkVerwendeAuthent_CheckedChanged);
            // 
            // lblPort
            // 
            resources.ApplyResources(this.lblPort, "lblPort");
            this.lblPort.Name = "lblPort";
            // 
            // lblProxy
            // 
            resources.ApplyResources(this.lblProxy, "lblProxy");
            this.lblProxy.Name = "lblProxy";
            // 
            // txtPort
            // 
            resources.ApplyResources(this.txtPort, "txtPort");
            this.txtPort.Name = "txtPort";
            // 
            // txtProxy
            // 
            resources.ApplyResources(this.txtProxy, "txtProxy");
            this.txtProxy.Name = "txtProxy";
            // 
            // chkFindUpgrades
            // 
            resources.ApplyResources(this.chkFindUpgrades, "chkFindUpgrades");
            this.chkFindUpgrades.Name = "chkFindUpgrades";
            this.chkFindUpgrades.UseVisualStyleBackColor = true;
            // 
            // UCEinstellungenUpdate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkFindUpgrades);
            this.Controls.Add(this.cmdSucheJetzt);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.lblSuchhaeufigkeit);
            this.Controls.Add(this.cmbUpdateHfgk);
            this.Controls.Add(this.chkFindUpdates);
            this.Controls.Add(this.gpProxy);
            this.Name = "UCEinstellungenUpdate";
            this.Load += new System.EventHandler(this.UCEinstellungenUpdate_Load);
            this.gpProxy.ResumeLayout(false);
            this.gpProxy.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cmdSucheJetzt;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox chkVerwendeProxy;
        private System.Windows.Forms.Label lblSuchhaeufigkeit;
        private System.Windows.Forms.ComboBox cmbUpdateHfgk;
        private System.Windows.Forms.CheckBox chkFindUpdates;
        private System.Windows.Forms.GroupBox gpProxy;
        private System.Windows.Forms.Button cmdTest;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Label lblProxy;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.TextBox txtProxy;
        private System.Windows.Forms.CheckBox chkVerwendeAuthent;
        private System.Windows.Forms.Label lblPasswort;
        private System.Windows.Forms.TextBox txtProxyPwd;
        private System.Windows.Forms.TextBox txtProxyUser;
        private System.Windows.Forms.Label lblProxyUser;
        private System.Windows.Forms.CheckBox chkFindUpgrades;
    }
}
