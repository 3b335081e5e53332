namespace Evdania.Gis.WFSClient
{
    partial class FrmWfsServerParameters
    {
        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWfsServerParameters));
            this.btnAddAsLayer = new System.Windows.Forms.Button();
            this.uxVersion = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.uxGroupWPS = new System.Windows.Forms.GroupBox();
            this.tbFeatureKBS = new System.Windows.Forms.TextBox();
            this.lblFeatureKBS = new System.Windows.Forms.Label();
            this.lblGeometryAttribute = new System.Windows.Forms.Label();
            this.tbFeatureCount = new System.Windows.Forms.TextBox();
            this.lblFeatureType = new System.Windows.Forms.Label();
            this.lblFeatureCount = new System.Windows.Forms.Label();
            this.cmbFeatureAttributes = new System.Windows.Forms.ComboBox();
            this.cmbFeatureLayers = new System.Windows.Forms.ComboBox();
            this.grpMetaInfos = new System.Windows.Forms.GroupBox();
            this.tbContact = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbAccessConstraints = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbWFSVersion = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnDienstInfo = new System.Windows.Forms.Button();
            this.grpAuth = new System.Windows.Forms.GroupBox();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.tbLogin = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbServiceList = new System.Windows.Forms.ComboBox();
            this.lblDienst = new System.Windows.Forms.Label();
            this.btnVerbinden = new System.Windows.Forms.Button();
            this.tbServerURI = new System.Windows.Forms.TextBox();
            this.bgwFetchFeatures = new System.ComponentModel.BackgroundWorker();
            this.uxGroupWPS.SuspendLayout();
            this.grpMetaInfos.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpAuth.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAddAsLayer
            // 
            resources.ApplyResources(this.btnAddAsLayer, "btnAddAsLayer");
            this.btnAddAsLayer.Name = "btnAddAsLayer";
            this.btnAddAsLayer.UseVisualStyleBackColor = true;
            this.btnAddAsLayer.Click += new System.EventHandler(this.btnAddAsLayer_Click);
            // 
            // uxVersion
            // 
            resources.ApplyResources(this.uxVersion, "uxVersion");
            this.uxVersion.Name = "uxVersion";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // uxGroupWPS
            // 
            resources.ApplyResources(this.uxGroupWPS, "uxGroupWPS");
            this.uxGroupWPS.Controls.Add(this.tbFeatureKBS);
            this.uxGroupWPS.Controls.Add(this.lblFeatureKBS);
            this.uxGroupWPS.Controls.Add(this.lblGeometryAttribute);
            this.uxGroupWPS.Controls.Add(this.tbFeatureCount);
            this.uxGroupWPS.Controls.Add(this.lblFeatureType);
            this.uxGroupWPS.Controls.Add(this.lblFeatureCount);
            this.uxGroupWPS.Controls.Add(this.cmbFeatureAttributes);
            this.uxGroupWPS.Controls.Add(this.cmbFeatureLayers);
            this.uxGroupWPS.Controls.Add(this.grpMetaInfos);
            this.uxGroupWPS.Name = "uxGroupWPS";
            this.uxGroupWPS.TabStop = false;
            // 
            // tbFeatureKBS
            // 
            resources.ApplyResources(this.tbFeatureKBS, "tbFeatureKBS");
            this.tbFeatureKBS.Name = "tbFeatureKBS";
            this.tbFeatureKBS.ReadOnly = true;
            // 
            // lblFeatureKBS
            // 
            resources.ApplyResources(this.lblFeatureKBS, "lblFeatureKBS");
            this.lblFeatureKBS.Name = "lblFeatureKBS";
            // 
            // lblGeometryAttribute
            // 
            resources.ApplyResources(this.lblGeometryAttribute, "lblGeometryAttribute");
            this.lblGeometryAttribute.Name = "lblGeometryAttribute";
            // 
            // tbFeatureCount
            // 
            resources.ApplyResources(this.tbFeatureCount, "tbFeatureCount");
            this.tbFeatureCount.Name = "tbFeatureCount";
            this.tbFeatureCount.ReadOnly = true;
            // 
            // lblFeatureType
            // 
            resources.ApplyResources(this.lblFeatureType, "lblFeatureType");
            this.lblFeatureType.Name = "lblFeatureType";
            // 
            // lblFeatureCount
            // 
            resources.ApplyResources(this.lblFeatureCount, "lblFeatureCount");
            this.lblFeatureCount.Name = "lblFeatureCount";
            // 
            // cmbFeatureAttributes
            // 
            this.cmbFeatureAttributes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFeatureAttributes.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFeatureAttributes, "cmbFeatureAttributes");
            this.cmbFeatureAttributes.Name = "cmbFeatureAttributes";
            this.cmbFeatureAttributes.SelectedIndexChanged += new System.EventHandler(this.cmbFeatureAttributes_SelectedIndexChanged);
            // 
            // cmbFeatureLayers
            // 
            this.cmbFeatureLayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFeatureLayers.FormattingEnabled = true;
            resources.ApplyResources(this.cmbFeatureLayers, "cmbFeatureLayers");
            this.cmbFeatureLayers.Name = "cmbFeatureLayers";
            this.cmbFeatureLayers.SelectedIndexChanged += new System.EventHandler(this.cmbFeatureLayers_SelectedIndexChanged);
            // 
            // grpMetaInfos
            // 
            resources.ApplyResources(this.grpMetaInfos, "grpMetaInfos");
            this.grpMetaInfos.Controls.Add(this.tbContact);
            this.grpMetaInfos.Controls.Add(this.label2);
            this.grpMetaInfos.Controls.Add(this.tbAccessConstraints);
            this.grpMetaInfos.Controls.Add(this.label1);
            this.grpMetaInfos.Controls.Add(this.tbWFSVersion);
            this.grpMetaInfos.Controls.Add(this.uxVersion);
            this.grpMetaInfos.Name = "grpMetaInfos";
            this.grpMetaInfos.TabStop = false;
            // 
            // tbContact
            // 
            resources.ApplyResources(this.tbContact, "tbContact");
            this.tbContact.Name = "tbContact";
            this.tbContact.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tbAccessConstraints
            // 
            resources.ApplyResources(this.tbAccessConstraints, "tbAccessConstraints");
            this.tbAccessConstraints.Name = "tbAccessConstraints";
            this.tbAccessConstraints.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // tbWFSVersion
            // 
            resources.ApplyResources(this.tbWFSVersion, "tbWFSVersion");
            this.tbWFSVersion.Name = "tbWFSVersion";
            this.tbWFSVersion.ReadOnly = true;
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.btnDienstInfo);
            this.groupBox1.Controls.Add(this.grpAuth);
            this.groupBox1.Controls.Add(this.cmbServiceList);
            this.groupBox1.Controls.Add(this.lblDienst);
            this.groupBox1.Controls.Add(this.btnVerbinden);
            this.groupBox1.Controls.Add(this.tbServerURI);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // btnDienstInfo
            // 
            resources.ApplyResources(this.btnDienstInfo, "btnDienstInfo");
            this.btnDienstInfo.Name = "btnDienstInfo";
            this.btnDienstInfo.UseVisualStyleBackColor = true;
            this.btnDienstInfo.Click += new System.EventHandler(this.btnDienstInfo_Click);
            // 
            // grpAuth
            // 
            resources.ApplyResources(this.grpAuth, "grpAuth");
            this.grpAuth.Controls.Add(this.tbPassword);
            this.grpAuth.Controls.Add(this.tbLogin);
            this.grpAuth.Controls.Add(this.label11);
            this.grpAuth.Controls.Add(this.label6);
            this.grpAuth.Name = "grpAuth";
            this.grpAuth.TabStop = false;
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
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
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cmbServiceList
            // 
            this.cmbServiceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServiceList.FormattingEnabled = true;
            resources.ApplyResources(this.cmbServiceList, "cmbServiceList");
            this.cmbServiceList.Name = "cmbServiceList";
            this.cmbServiceList.SelectedIndexChanged += new System.EventHandler(this.UxListServerSelectedIndexChanged);
            // 
            // lblDienst
            // 
            resources.ApplyResources(this.lblDienst, "lblDienst");
            this.lblDienst.Name = "lblDienst";
            // 
            // btnVerbinden
            // 
            resources.ApplyResources(this.btnVerbinden, "btnVerbinden");
            this.btnVerbinden.Name = "btnVerbinden";
            this.btnVerbinden.UseVisualStyleBackColor = true;
            this.btnVerbinden.Click += new System.EventHandler(this.UxGetCapabilitiesClick);
            // 
            // tbServerURI
            // 
            resources.ApplyResources(this.tbServerURI, "tbServerURI");
            this.tbServerURI.Name = "tbServerURI";
            // 
            // FrmWfsServerParameters
            // 
            this.AcceptButton = this.btnAddAsLayer;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.uxGroupWPS);
            this.Controls.Add(this.btnAddAsLayer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "FrmWfsServerParameters";
            this.Load += new System.EventHandler(this.WfsServerParametersLoad);
            this.uxGroupWPS.ResumeLayout(false);
            this.uxGroupWPS.PerformLayout();
            this.grpMetaInfos.ResumeLayout(false);
            this.grpMetaInfos.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpAuth.ResumeLayout(false);
            this.grpAuth.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnAddAsLayer;
        private System.Windows.Forms.Label uxVersion;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.GroupBox uxGroupWPS;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpAuth;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.TextBox tbLogin;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbServiceList;
        private System.Windows.Forms.Label lblDienst;
        private System.Windows.Forms.Button btnVerbinden;
        private System.Windows.Forms.TextBox tbServerURI;
        private System.Windows.Forms.GroupBox grpMetaInfos;
        private System.Windows.Forms.TextBox tbWFSVersion;
        private System.Windows.Forms.ComboBox cmbFeatureAttributes;
        private System.Windows.Forms.ComboBox cmbFeatureLayers;
        private System.Windows.Forms.Label lblGeometryAttribute;
        private System.Windows.Forms.Label lblFeatureType;
        private System.Windows.Forms.Button btnDienstInfo;
        private System.ComponentModel.BackgroundWorker bgwFetchFeatures;
        private System.Windows.Forms.TextBox tbFeatureCount;
        private System.Windows.Forms.Label lblFeatureCount;
        private System.Windows.Forms.TextBox tbFeatureKBS;
        private System.Windows.Forms.Label lblFeatureKBS;
        private System.Windows.Forms.TextBox tbContact;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbAccessConstraints;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
    }
}
