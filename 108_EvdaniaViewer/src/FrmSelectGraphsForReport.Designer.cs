namespace Evdania.Viewer
{
    partial class FrmSelectGraphsForReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectGraphsForReport));
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.lbAnzUnsel = new System.Windows.Forms.Label();
            this.lbFilter = new System.Windows.Forms.Label();
            this.tbFilter = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lboxUnselectedItems = new System.Windows.Forms.ListBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.cbTyp = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.rbtnGLsDefinieren = new System.Windows.Forms.RadioButton();
            this.rbtnVordefinierteGLs = new System.Windows.Forms.RadioButton();
            this.btnAbort = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnSortGLTyp = new System.Windows.Forms.Button();
            this.btnSortElemName = new System.Windows.Forms.Button();
            this.btnEintragEntfernen = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lbInfoImg = new System.Windows.Forms.Label();
            this.lbInfo = new System.Windows.Forms.Label();
            this.lbAnzSel = new System.Windows.Forms.Label();
            this.lboxSelectedItems = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.statusStrip1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDateiname});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblDateiname
            // 
            this.lblDateiname.Name = "lblDateiname";
            resources.ApplyResources(this.lblDateiname, "lblDateiname");
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSelectAll);
            this.groupBox1.Controls.Add(this.lbAnzUnsel);
            this.groupBox1.Controls.Add(this.lbFilter);
            this.groupBox1.Controls.Add(this.tbFilter);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.lboxUnselectedItems);
            this.groupBox1.Controls.Add(this.btnSelect);
            this.groupBox1.Controls.Add(this.cbTyp);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbtnGLsDefinieren);
            this.groupBox1.Controls.Add(this.rbtnVordefinierteGLs);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnSelectAll
            // 
            resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
            this.btnSelectAll.Name = "btnSelectAll";
            this.toolTip1.SetToolTip(this.btnSelectAll, resources.GetString("btnSelectAll.ToolTip"));
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // lbAnzUnsel
            // 
            resources.ApplyResources(this.lbAnzUnsel, "lbAnzUnsel");
            this.lbAnzUnsel.Name = "lbAnzUnsel";
            // 
            // lbFilter
            // 
            resources.ApplyResources(this.lbFilter, "lbFilter");
            this.lbFilter.Name = "lbFilter";
            // 
            // tbFilter
            // 
            resources.ApplyResources(this.tbFilter, "tbFilter");
            this.tbFilter.Name = "tbFilter";
            this.toolTip1.SetToolTip(this.tbFilter, resources.GetString("tbFilter.ToolTip"));
            this.tbFilter.TextChanged += new System.EventHandler(this.tbFilter_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lboxUnselectedItems
            // 
            this.lboxUnselectedItems.FormattingEnabled = true;
            resources.ApplyResources(this.lboxUnselectedItems, "lboxUnselectedItems");
            this.lboxUnselectedItems.Name = "lboxUnselectedItems";
            this.lboxUnselectedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lboxUnselectedItems.DoubleClick += new System.EventHandler(this.lboxUnselectedItems_DoubleClick);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.toolTip1.SetToolTip(this.btnSelect, resources.GetString("btnSelect.ToolTip"));
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // cbTyp
            // 
            this.cbTyp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.cbTyp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTyp.FormattingEnabled = true;
            resources.ApplyResources(this.cbTyp, "cbTyp");
            this.cbTyp.Name = "cbTyp";
            this.cbTyp.SelectedValueChanged += new System.EventHandler(this.cbTyp_SelectedValueChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // rbtnGLsDefinieren
            // 
            resources.ApplyResources(this.rbtnGLsDefinieren, "rbtnGLsDefinieren");
            this.rbtnGLsDefinieren.Name = "rbtnGLsDefinieren";
            this.rbtnGLsDefinieren.UseVisualStyleBackColor = true;
            // 
            // rbtnVordefinierteGLs
            // 
            resources.ApplyResources(this.rbtnVordefinierteGLs, "rbtnVordefinierteGLs");
            this.rbtnVordefinierteGLs.Checked = true;
            this.rbtnVordefinierteGLs.Name = "rbtnVordefinierteGLs";
            this.rbtnVordefinierteGLs.TabStop = true;
            this.rbtnVordefinierteGLs.UseVisualStyleBackColor = true;
            this.rbtnVordefinierteGLs.CheckedChanged += new System.EventHandler(this.rbtnVordefinierteGLs_CheckedChanged);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnSortGLTyp
            // 
            resources.ApplyResources(this.btnSortGLTyp, "btnSortGLTyp");
            this.btnSortGLTyp.Name = "btnSortGLTyp";
            this.toolTip1.SetToolTip(this.btnSortGLTyp, resources.GetString("btnSortGLTyp.ToolTip"));
            this.btnSortGLTyp.UseVisualStyleBackColor = true;
            this.btnSortGLTyp.Click += new System.EventHandler(this.btnSortGLTyp_Click);
            // 
            // btnSortElemName
            // 
            resources.ApplyResources(this.btnSortElemName, "btnSortElemName");
            this.btnSortElemName.Name = "btnSortElemName";
            this.toolTip1.SetToolTip(this.btnSortElemName, resources.GetString("btnSortElemName.ToolTip"));
            this.btnSortElemName.UseVisualStyleBackColor = true;
            this.btnSortElemName.Click += new System.EventHandler(this.btnSortElemName_Click);
            // 
            // btnEintragEntfernen
            // 
            resources.ApplyResources(this.btnEintragEntfernen, "btnEintragEntfernen");
            this.btnEintragEntfernen.Name = "btnEintragEntfernen";
            this.toolTip1.SetToolTip(this.btnEintragEntfernen, resources.GetString("btnEintragEntfernen.ToolTip"));
            this.btnEintragEntfernen.UseVisualStyleBackColor = true;
            this.btnEintragEntfernen.Click += new System.EventHandler(this.btnEintragEntfernen_Click);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.toolTip1.SetToolTip(this.btnClear, resources.GetString("btnClear.ToolTip"));
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbInfoImg);
            this.groupBox2.Controls.Add(this.lbInfo);
            this.groupBox2.Controls.Add(this.lbAnzSel);
            this.groupBox2.Controls.Add(this.btnSortGLTyp);
            this.groupBox2.Controls.Add(this.btnSortElemName);
            this.groupBox2.Controls.Add(this.btnEintragEntfernen);
            this.groupBox2.Controls.Add(this.btnClear);
            this.groupBox2.Controls.Add(this.lboxSelectedItems);
            this.groupBox2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lbInfoImg
            // 
            resources.ApplyResources(this.lbInfoImg, "lbInfoImg");
            this.lbInfoImg.Name = "lbInfoImg";
            // 
            // lbInfo
            // 
            resources.ApplyResources(this.lbInfo, "lbInfo");
            this.lbInfo.Name = "lbInfo";
            // 
            // lbAnzSel
            // 
            resources.ApplyResources(this.lbAnzSel, "lbAnzSel");
            this.lbAnzSel.Name = "lbAnzSel";
            // 
            // lboxSelectedItems
            // 
            this.lboxSelectedItems.FormattingEnabled = true;
            resources.ApplyResources(this.lboxSelectedItems, "lboxSelectedItems");
            this.lboxSelectedItems.Name = "lboxSelectedItems";
            this.lboxSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // FrmSelectGraphsForReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.statusStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FrmSelectGraphsForReport";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDateiname;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbtnGLsDefinieren;
        private System.Windows.Forms.RadioButton rbtnVordefinierteGLs;
        private System.Windows.Forms.ComboBox cbTyp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.ListBox lboxUnselectedItems;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnSortGLTyp;
        private System.Windows.Forms.Button btnSortElemName;
        private System.Windows.Forms.Button btnEintragEntfernen;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ListBox lboxSelectedItems;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbFilter;
        private System.Windows.Forms.Label lbFilter;
        private System.Windows.Forms.Label lbAnzUnsel;
        private System.Windows.Forms.Label lbAnzSel;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label lbInfoImg;
    }
}
