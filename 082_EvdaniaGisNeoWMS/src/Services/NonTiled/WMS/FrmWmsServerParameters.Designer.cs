#region

using C1.Win.TreeView;

#endregion

namespace Evdania.Gis.NeoWMS.Services.NonTiled.WMS
{
    partial class FrmWmsServerParameters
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
            if ( disposing && (components != null) )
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Services.NonTiled.WMS.FrmWmsServerParameters));
            C1.Win.TreeView.C1TreeColumn c1TreeColumn1 = new C1.Win.TreeView.C1TreeColumn();
            this.tbAbstract = new System.Windows.Forms.TextBox();
            this.gbSelectedLayer = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnGetCapabilities = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.gbServerInfo = new System.Windows.Forms.GroupBox();
            this.treeView1 = new C1.Win.TreeView.C1TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.tbServerAccessConstraints = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.tbServerAbstract = new System.Windows.Forms.TextBox();
            this.tbServerTitle = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.cmbServiceList = new System.Windows.Forms.ComboBox();
            this.btnHelp = new System.Windows.Forms.Button();
            this.grpDienst = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbServerURI = new System.Windows.Forms.TextBox();
            this.btnDienstInfo = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.grpAuth = new System.Windows.Forms.GroupBox();
            this.btnPickRequestKBS = new System.Windows.Forms.Button();
            this.gbSelectedLayer.SuspendLayout();
            this.gbServerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).BeginInit();
            this.grpDienst.SuspendLayout();
            this.grpAuth.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbAbstract
            // 
            resources.ApplyResources(this.tbAbstract, "tbAbstract");
            this.tbAbstract.Name = "tbAbstract";
            this.tbAbstract.ReadOnly = true;
            // 
            // gbSelectedLayer
            // 
            this.gbSelectedLayer.Controls.Add(this.label5);
            this.gbSelectedLayer.Controls.Add(this.label3);
            this.gbSelectedLayer.Controls.Add(this.tbTitle);
            this.gbSelectedLayer.Controls.Add(this.tbName);
            this.gbSelectedLayer.Controls.Add(this.tbAbstract);
            this.gbSelectedLayer.Controls.Add(this.label4);
            resources.ApplyResources(this.gbSelectedLayer, "gbSelectedLayer");
            this.gbSelectedLayer.Name = "gbSelectedLayer";
            this.gbSelectedLayer.TabStop = false;
            this.gbSelectedLayer.Enter += new System.EventHandler(this.gbSelectedLayer_Enter);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbTitle
            // 
            resources.ApplyResources(this.tbTitle, "tbTitle");
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.ReadOnly = true;
            // 
            // tbName
            // 
            resources.ApplyResources(this.tbName, "tbName");
            this.tbName.Name = "tbName";
            this.tbName.ReadOnly = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // btnGetCapabilities
            // 
            resources.ApplyResources(this.btnGetCapabilities, "btnGetCapabilities");
            this.btnGetCapabilities.Name = "btnGetCapabilities";
            this.btnGetCapabilities.UseVisualStyleBackColor = true;
            this.btnGetCapabilities.Click += new System.EventHandler(this.BtnGetCapabilitiesClick);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // gbServerInfo
            // 
            resources.ApplyResources(this.gbServerInfo, "gbServerInfo");
            this.gbServerInfo.Controls.Add(this.treeView1);
            this.gbServerInfo.Controls.Add(this.label1);
            this.gbServerInfo.Controls.Add(this.gbSelectedLayer);
            this.gbServerInfo.Controls.Add(this.tbServerAccessConstraints);
            this.gbServerInfo.Controls.Add(this.label10);
            this.gbServerInfo.Controls.Add(this.label8);
            this.gbServerInfo.Controls.Add(this.tbServerAbstract);
            this.gbServerInfo.Controls.Add(this.tbServerTitle);
            this.gbServerInfo.Controls.Add(this.label7);
            this.gbServerInfo.Name = "gbServerInfo";
            this.gbServerInfo.TabStop = false;
            // 
            // treeView1
            // 
            this.treeView1.AutoCheckChildNodes = true;
            this.treeView1.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.treeView1.ButtonImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.treeView1.ButtonImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("treeView1.ButtonImageList.ImageSize")));
            this.treeView1.ButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.treeView1.CheckBoxes = true;
            // 
            // 
            // 
            this.treeView1.CheckImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.treeView1.CheckImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("treeView1.CheckImageList.ImageSize")));
            this.treeView1.CheckImageList.TransparentColor = System.Drawing.Color.Transparent;
            c1TreeColumn1.AutoWidth = true;
            c1TreeColumn1.HeaderText = "New Column";
            c1TreeColumn1.Name = "New Column";
            this.treeView1.Columns.Add(c1TreeColumn1);
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectionMode = C1.Win.TreeView.C1TreeViewSelectionMode.MultiSelectLeafs;
            this.treeView1.ShowColumnHeaders = false;
            // 
            // 
            // 
            this.treeView1.Styles.ShowLines = false;
            this.treeView1.CheckStateChanging += new C1.Win.TreeView.C1TreeViewCancelEventHandler(this.treeView1_CheckStateChanging);
            this.treeView1.CheckStateChanged += new C1.Win.TreeView.C1TreeViewEventHandler(this.treeView1_CheckStateChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbServerAccessConstraints
            // 
            resources.ApplyResources(this.tbServerAccessConstraints, "tbServerAccessConstraints");
            this.tbServerAccessConstraints.Name = "tbServerAccessConstraints";
            this.tbServerAccessConstraints.ReadOnly = true;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tbServerAbstract
            // 
            resources.ApplyResources(this.tbServerAbstract, "tbServerAbstract");
            this.tbServerAbstract.Name = "tbServerAbstract";
            this.tbServerAbstract.ReadOnly = true;
            // 
            // tbServerTitle
            // 
            resources.ApplyResources(this.tbServerTitle, "tbServerTitle");
            this.tbServerTitle.Name = "tbServerTitle";
            this.tbServerTitle.ReadOnly = true;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tbLogin
            // 
            resources.ApplyResources(this.tbLogin, "tbLogin");
            this.tbLogin.Name = "tbLogin";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            // 
            // cmbServiceList
            // 
            this.cmbServiceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServiceList.FormattingEnabled = true;
            resources.ApplyResources(this.cmbServiceList, "cmbServiceList");
            this.cmbServiceList.Name = "cmbServiceList";
            this.cmbServiceList.SelectedIndexChanged += new System.EventHandler(this.cmbServiceList_SelectedIndexChanged);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // grpDienst
            // 
            this.grpDienst.Controls.Add(this.label9);
            this.grpDienst.Controls.Add(this.tbServerURI);
            this.grpDienst.Controls.Add(this.btnDienstInfo);
            this.grpDienst.Controls.Add(this.label2);
            this.grpDienst.Controls.Add(this.cmbServiceList);
            this.grpDienst.Controls.Add(this.grpAuth);
            this.grpDienst.Controls.Add(this.btnGetCapabilities);
            resources.ApplyResources(this.grpDienst, "grpDienst");
            this.grpDienst.Name = "grpDienst";
            this.grpDienst.TabStop = false;
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // tbServerURI
            // 
            resources.ApplyResources(this.tbServerURI, "tbServerURI");
            this.tbServerURI.Name = "tbServerURI";
            // 
            // btnDienstInfo
            // 
            this.btnDienstInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.ButtonMenu;
            resources.ApplyResources(this.btnDienstInfo, "btnDienstInfo");
            this.btnDienstInfo.Name = "btnDienstInfo";
            this.btnDienstInfo.UseVisualStyleBackColor = true;
            this.btnDienstInfo.Click += new System.EventHandler(this.btnDienstInfo_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // grpAuth
            // 
            this.grpAuth.Controls.Add(this.label6);
            this.grpAuth.Controls.Add(this.tbLogin);
            this.grpAuth.Controls.Add(this.tbPassword);
            this.grpAuth.Controls.Add(this.label11);
            resources.ApplyResources(this.grpAuth, "grpAuth");
            this.grpAuth.Name = "grpAuth";
            this.grpAuth.TabStop = false;
            // 
            // btnPickRequestKBS
            // 
            resources.ApplyResources(this.btnPickRequestKBS, "btnPickRequestKBS");
            this.btnPickRequestKBS.Name = "btnPickRequestKBS";
            this.btnPickRequestKBS.UseVisualStyleBackColor = true;
            this.btnPickRequestKBS.Click += new System.EventHandler(this.btnPickRequestKBS_Click);
            // 
            // FrmWmsServerParameters
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnPickRequestKBS);
            this.Controls.Add(this.grpDienst);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.gbServerInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmWmsServerParameters";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.FrmWmsServerParameters_Load);
            this.gbSelectedLayer.ResumeLayout(false);
            this.gbSelectedLayer.PerformLayout();
            this.gbServerInfo.ResumeLayout(false);
            this.gbServerInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeView1)).EndInit();
            this.grpDienst.ResumeLayout(false);
            this.grpDienst.PerformLayout();
            this.grpAuth.ResumeLayout(false);
            this.grpAuth.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbAbstract;
        private System.Windows.Forms.GroupBox gbSelectedLayer;
        private System.Windows.Forms.Button btnGetCapabilities;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox tbTitle;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox gbServerInfo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbServerAbstract;
        private System.Windows.Forms.TextBox tbServerTitle;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox tbServerAccessConstraints;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbLogin;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.ComboBox cmbServiceList;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox grpDienst;
        private System.Windows.Forms.GroupBox grpAuth;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnDienstInfo;
        private System.Windows.Forms.TextBox tbServerURI;
        private System.Windows.Forms.Button btnPickRequestKBS;
        private System.Windows.Forms.Label label1;
        private C1TreeView treeView1;
        private System.Windows.Forms.Label label9;
    }
}
