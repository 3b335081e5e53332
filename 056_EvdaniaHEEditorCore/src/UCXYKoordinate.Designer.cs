namespace Evdania.HE_Editor.Core
{
    partial class UCXYKoordinate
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCXYKoordinate));
            this.ucXKoordinate = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucYKoordinate = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnSetMouseCoord = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ucXKoordinate
            // 
            this.ucXKoordinate.DataClass = "SchachtDO";
            this.ucXKoordinate.DataMember = "XKoordinate";
            this.ucXKoordinate.DisplayName = null;
            this.ucXKoordinate.FillComboWithChild = false;
            this.ucXKoordinate.GesamteBreite = false;
            this.ucXKoordinate.IndexDataControl = 3;
            this.ucXKoordinate.IstDateinameExport = false;
            this.ucXKoordinate.IstDateinameImport = false;
            this.ucXKoordinate.KeineEinheit = false;
            resources.ApplyResources(this.ucXKoordinate, "ucXKoordinate");
            this.ucXKoordinate.Multiline = false;
            this.ucXKoordinate.Name = "ucXKoordinate";
            this.ucXKoordinate.RefCombo_EntityInListCondition = null;
            this.ucXKoordinate.ReferenzAlsCombobox = false;
            this.ucXKoordinate.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucYKoordinate
            // 
            this.ucYKoordinate.DataClass = "SchachtDO";
            this.ucYKoordinate.DataMember = "YKoordinate";
            this.ucYKoordinate.DisplayName = null;
            this.ucYKoordinate.FillComboWithChild = false;
            this.ucYKoordinate.GesamteBreite = false;
            this.ucYKoordinate.IndexDataControl = 3;
            this.ucYKoordinate.IstDateinameExport = false;
            this.ucYKoordinate.IstDateinameImport = false;
            this.ucYKoordinate.KeineEinheit = false;
            resources.ApplyResources(this.ucYKoordinate, "ucYKoordinate");
            this.ucYKoordinate.Multiline = false;
            this.ucYKoordinate.Name = "ucYKoordinate";
            this.ucYKoordinate.RefCombo_EntityInListCondition = null;
            this.ucYKoordinate.ReferenzAlsCombobox = false;
            this.ucYKoordinate.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // btnSetMouseCoord
            // 
            resources.ApplyResources(this.btnSetMouseCoord, "btnSetMouseCoord");
            this.btnSetMouseCoord.Name = "btnSetMouseCoord";
            this.btnSetMouseCoord.Tag = "DoSetEnable";
            this.toolTip1.SetToolTip(this.btnSetMouseCoord, resources.GetString("btnSetMouseCoord.ToolTip"));
            this.btnSetMouseCoord.UseVisualStyleBackColor = true;
            this.btnSetMouseCoord.Click += new System.EventHandler(this.btnSetMouseCoord_Click);
            // 
            // UCXYKoordinate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnSetMouseCoord);
            this.Controls.Add(this.ucYKoordinate);
            this.Controls.Add(this.ucXKoordinate);
            this.Name = "UCXYKoordinate";
            this.Load += new System.EventHandler(this.UCXYKoordinate_Load);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UCXYKoordinate_MouseMove);
            this.ResumeLayout(false);
        }

        #endregion

        private Evdania.Gui.Forms.EvdaniaUserControl ucXKoordinate;
        private Evdania.Gui.Forms.EvdaniaUserControl ucYKoordinate;
        private System.Windows.Forms.Button btnSetMouseCoord;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
