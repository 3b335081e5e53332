namespace Evdania.Gui.Controls
{
    partial class FrmInNetzansichtSuchen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInNetzansichtSuchen));
            this.label1 = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblErgebnisliste = new System.Windows.Forms.Label();
            this.listViewResult = new System.Windows.Forms.ListView();
            this.colElement = new System.Windows.Forms.ColumnHeader();
            this.colElementtyp = new System.Windows.Forms.ColumnHeader();
            this.btnGeheZu = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnShowObjDialog = new System.Windows.Forms.Button();
            this.lblSkalierung = new System.Windows.Forms.Label();
            this.tbDocScale = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.tbDocScale)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtText
            // 
            resources.ApplyResources(this.txtText, "txtText");
            this.txtText.Name = "txtText";
            // 
            // btnSearch
            // 
            resources.ApplyResources(this.btnSearch, "btnSearch");
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblErgebnisliste
            // 
            resources.ApplyResources(this.lblErgebnisliste, "lblErgebnisliste");
            this.lblErgebnisliste.Name = "lblErgebnisliste";
            // 
            // listViewResult
            // 
            resources.ApplyResources(this.listViewResult, "listViewResult");
            this.listViewResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colElement,
            this.colElementtyp});
            this.listViewResult.FullRowSelect = true;
            this.listViewResult.HideSelection = false;
            this.listViewResult.MultiSelect = false;
            this.listViewResult.Name = "listViewResult";
            this.listViewResult.UseCompatibleStateImageBehavior = false;
            this.listViewResult.View = System.Windows.Forms.View.Details;
            this.listViewResult.SelectedIndexChanged += new System.EventHandler(this.listViewResult_SelectedIndexChanged);
            this.listViewResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listViewResult_MouseDoubleClick);
            // 
            // colElement
            // 
            resources.ApplyResources(this.colElement, "colElement");
            // 
            // colElementtyp
            // 
            resources.ApplyResources(this.colElementtyp, "colElementtyp");
            // 
            // btnGeheZu
            // 
            resources.ApplyResources(this.btnGeheZu, "btnGeheZu");
            this.btnGeheZu.Name = "btnGeheZu";
            this.toolTip1.SetToolTip(this.btnGeheZu, resources.GetString("btnGeheZu.ToolTip"));
            this.btnGeheZu.UseVisualStyleBackColor = true;
            this.btnGeheZu.Click += new System.EventHandler(this.btnGeheZu_Click);
            // 
            // btnShowObjDialog
            // 
            resources.ApplyResources(this.btnShowObjDialog, "btnShowObjDialog");
            this.btnShowObjDialog.Name = "btnShowObjDialog";
            this.toolTip1.SetToolTip(this.btnShowObjDialog, resources.GetString("btnShowObjDialog.ToolTip"));
            this.btnShowObjDialog.UseVisualStyleBackColor = true;
            this.btnShowObjDialog.Click += new System.EventHandler(this.btnShowObjDialog_Click);
            // 
            // lblSkalierung
            // 
            resources.ApplyResources(this.lblSkalierung, "lblSkalierung");
            this.lblSkalierung.Name = "lblSkalierung";
            // 
            // tbDocScale
            // 
            resources.ApplyResources(this.tbDocScale, "tbDocScale");
            this.tbDocScale.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.tbDocScale.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tbDocScale.Name = "tbDocScale";
            this.tbDocScale.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tbDocScale.ValueChanged += new System.EventHandler(this.tbDocScale_ValueChanged);
            // 
            // FrmInNetzansichtSuchen
            // 
            this.AcceptButton = this.btnSearch;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnShowObjDialog);
            this.Controls.Add(this.tbDocScale);
            this.Controls.Add(this.lblSkalierung);
            this.Controls.Add(this.btnGeheZu);
            this.Controls.Add(this.listViewResult);
            this.Controls.Add(this.lblErgebnisliste);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.Name = "FrmInNetzansichtSuchen";
            this.Activated += new System.EventHandler(this.FrmInNetzansichtSuchen_Activated);
            this.Load += new System.EventHandler(this.FrmInNetzansichtSuchen_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tbDocScale)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        internal System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Label lblErgebnisliste;
        private System.Windows.Forms.ListView listViewResult;
        private System.Windows.Forms.Button btnGeheZu;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ColumnHeader colElement;
        private System.Windows.Forms.ColumnHeader colElementtyp;
        private System.Windows.Forms.Label lblSkalierung;
        private System.Windows.Forms.NumericUpDown tbDocScale;
        private System.Windows.Forms.Button btnShowObjDialog;
    }
}
