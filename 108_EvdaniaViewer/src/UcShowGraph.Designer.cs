namespace Evdania.Viewer
{
	partial class UcShowGraph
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

		#region Vom Komponenten-Designer generierter Code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcShowGraph));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.mnuAktion = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRemember = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInsert = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInsertClipboard = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuInsertSame = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuTable = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuScrollbar = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuZeitUeberlagern = new System.Windows.Forms.ToolStripMenuItem();
			this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.btnSpeichern = new System.Windows.Forms.ToolStripButton();
			this.btnCopy = new System.Windows.Forms.ToolStripButton();
			this.btnMerken = new System.Windows.Forms.ToolStripButton();
			this.btnEinfügen = new System.Windows.Forms.ToolStripButton();
			this.btnEinfügenZwischenabl = new System.Windows.Forms.ToolStripButton();
			this.btnInsertSame = new System.Windows.Forms.ToolStripButton();
			this.btnDelete = new System.Windows.Forms.ToolStripButton();
			this.btnTable = new System.Windows.Forms.ToolStripButton();
			this.btnHelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.btnGLTyp = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.cbZeitUeberlagern = new System.Windows.Forms.CheckBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.cboxScrollbar = new System.Windows.Forms.CheckBox();
			this.menuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuAktion});
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Name = "menuStrip1";
			// 
			// mnuAktion
			// 
			this.mnuAktion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.mnuSave,
			this.mnuCopy,
			this.mnuRemember,
			this.mnuInsert,
			this.mnuInsertClipboard,
			this.mnuInsertSame,
			this.mnuDelete,
			this.mnuTable,
			this.mnuScrollbar,
			this.mnuZeitUeberlagern});
			this.mnuAktion.Name = "mnuAktion";
			resources.ApplyResources(this.mnuAktion, "mnuAktion");
			this.mnuAktion.DropDownOpening += new System.EventHandler(this.mnuAktion_DropDownOpening);
			// 
			// mnuSave
			// 
			this.mnuSave.Name = "mnuSave";
			resources.ApplyResources(this.mnuSave, "mnuSave");
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// mnuCopy
			// 
			this.mnuCopy.Name = "mnuCopy";
			resources.ApplyResources(this.mnuCopy, "mnuCopy");
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// mnuRemember
			// 
			this.mnuRemember.Name = "mnuRemember";
			resources.ApplyResources(this.mnuRemember, "mnuRemember");
			this.mnuRemember.Click += new System.EventHandler(this.mnuRemember_Click);
			// 
			// mnuInsert
			// 
			this.mnuInsert.Name = "mnuInsert";
			resources.ApplyResources(this.mnuInsert, "mnuInsert");
			this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
			// 
			// mnuInsertClipboard
			// 
			this.mnuInsertClipboard.Name = "mnuInsertClipboard";
			resources.ApplyResources(this.mnuInsertClipboard, "mnuInsertClipboard");
			this.mnuInsertClipboard.Click += new System.EventHandler(this.mnuInsertClipboard_Click);
			// 
			// mnuInsertSame
			// 
			this.mnuInsertSame.Name = "mnuInsertSame";
			resources.ApplyResources(this.mnuInsertSame, "mnuInsertSame");
			this.mnuInsertSame.Click += new System.EventHandler(this.mnuInsertSame_Click);
			// 
			// mnuDelete
			// 
			resources.ApplyResources(this.mnuDelete, "mnuDelete");
			this.mnuDelete.Name = "mnuDelete";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// mnuTable
			// 
			this.mnuTable.Name = "mnuTable";
			resources.ApplyResources(this.mnuTable, "mnuTable");
			this.mnuTable.Click += new System.EventHandler(this.mnuTable_Click);
			// 
			// mnuScrollbar
			// 
			this.mnuScrollbar.CheckOnClick = true;
			this.mnuScrollbar.Name = "mnuScrollbar";
			resources.ApplyResources(this.mnuScrollbar, "mnuScrollbar");
			this.mnuScrollbar.Click += new System.EventHandler(this.mnuScrollbar_Click);
			// 
			// mnuZeitUeberlagern
			// 
			this.mnuZeitUeberlagern.CheckOnClick = true;
			this.mnuZeitUeberlagern.Name = "mnuZeitUeberlagern";
			resources.ApplyResources(this.mnuZeitUeberlagern, "mnuZeitUeberlagern");
			this.mnuZeitUeberlagern.Click += new System.EventHandler(this.mnuZeitUeberlagern_Click);
			// 
			// c1Chart1
			// 
			resources.ApplyResources(this.c1Chart1, "c1Chart1");
			this.c1Chart1.Interaction.Enabled = true;
			this.c1Chart1.Interaction.RotateData = "AxesAll;None;Left";
			this.c1Chart1.Interaction.ScaleData = "AxesAll;Control;Left";
			this.c1Chart1.Interaction.TranslationData = "AxesAll;Shift;Left";
			this.c1Chart1.Interaction.ZoomData = "AxesAll;Alt;Left";
			this.c1Chart1.Name = "c1Chart1";
			this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
			this.c1Chart1.ToolTip.Enabled = true;
			this.c1Chart1.ToolTip.PlotElement = C1.Win.C1Chart.PlotElementEnum.Series;
			this.c1Chart1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.c1Chart1_KeyUp);
			this.c1Chart1.ShowTooltip += new C1.Win.C1Chart.ShowTooltipEventHandler(this.c1Chart1_ShowTooltip);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "wmf";
			resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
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
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.btnSpeichern,
			this.btnCopy,
			this.btnMerken,
			this.btnEinfügen,
			this.btnEinfügenZwischenabl,
			this.btnInsertSame,
			this.btnDelete,
			this.btnTable,
			this.btnHelp,
			this.toolStripSeparator2,
			this.btnGLTyp,
			this.toolStripSeparator1});
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
			// 
			// btnSpeichern
			// 
			this.btnSpeichern.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnSpeichern, "btnSpeichern");
			this.btnSpeichern.Name = "btnSpeichern";
			this.btnSpeichern.Click += new System.EventHandler(this.mnuSave_Click);
			// 
			// btnCopy
			// 
			this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnCopy, "btnCopy");
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// btnMerken
			// 
			this.btnMerken.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnMerken, "btnMerken");
			this.btnMerken.Name = "btnMerken";
			this.btnMerken.Click += new System.EventHandler(this.mnuRemember_Click);
			// 
			// btnEinfügen
			// 
			this.btnEinfügen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnEinfügen, "btnEinfügen");
			this.btnEinfügen.Name = "btnEinfügen";
			this.btnEinfügen.Click += new System.EventHandler(this.mnuInsert_Click);
			// 
			// btnEinfügenZwischenabl
			// 
			this.btnEinfügenZwischenabl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnEinfügenZwischenabl, "btnEinfügenZwischenabl");
			this.btnEinfügenZwischenabl.Name = "btnEinfügenZwischenabl";
			this.btnEinfügenZwischenabl.Click += new System.EventHandler(this.mnuInsertClipboard_Click);
			// 
			// btnInsertSame
			// 
			this.btnInsertSame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnInsertSame, "btnInsertSame");
			this.btnInsertSame.Name = "btnInsertSame";
			this.btnInsertSame.Click += new System.EventHandler(this.mnuInsertSame_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// btnTable
			// 
			this.btnTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnTable, "btnTable");
			this.btnTable.Name = "btnTable";
			this.btnTable.Click += new System.EventHandler(this.mnuTable_Click);
			// 
			// btnHelp
			// 
			this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Click += new System.EventHandler(this.mnuHelp_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			// 
			// btnGLTyp
			// 
			this.btnGLTyp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			resources.ApplyResources(this.btnGLTyp, "btnGLTyp");
			this.btnGLTyp.Name = "btnGLTyp";
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// cbZeitUeberlagern
			// 
			resources.ApplyResources(this.cbZeitUeberlagern, "cbZeitUeberlagern");
			this.cbZeitUeberlagern.BackColor = System.Drawing.Color.Transparent;
			this.cbZeitUeberlagern.Name = "cbZeitUeberlagern";
			this.toolTip1.SetToolTip(this.cbZeitUeberlagern, resources.GetString("cbZeitUeberlagern.ToolTip"));
			this.cbZeitUeberlagern.UseVisualStyleBackColor = false;
			this.cbZeitUeberlagern.CheckedChanged += new System.EventHandler(this.cbZeitUeberlagern_CheckedChanged);
			// 
			// cboxScrollbar
			// 
			this.cboxScrollbar.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.cboxScrollbar, "cboxScrollbar");
			this.cboxScrollbar.Name = "cboxScrollbar";
			this.cboxScrollbar.UseVisualStyleBackColor = false;
			this.cboxScrollbar.CheckedChanged += new System.EventHandler(this.cboxScrollbar_CheckedChanged);
			// 
			// UcShowGraph
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cboxScrollbar);
			this.Controls.Add(this.cbZeitUeberlagern);
			this.Controls.Add(this.c1Chart1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Name = "UcShowGraph";
			this.Load += new System.EventHandler(this.UcShowGraph_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.MenuStrip menuStrip1;
		private C1.Win.C1Chart.C1Chart c1Chart1;
		private System.Windows.Forms.ToolStripMenuItem mnuAktion;
		private System.Windows.Forms.ToolStripMenuItem mnuSave;
		private System.Windows.Forms.ToolStripMenuItem mnuCopy;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.ToolStripMenuItem mnuRemember;
		private System.Windows.Forms.ToolStripMenuItem mnuInsert;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel lblDateiname;
		private System.Windows.Forms.ToolStripMenuItem mnuInsertClipboard;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton btnSpeichern;
		private System.Windows.Forms.ToolStripButton btnMerken;
		private System.Windows.Forms.ToolStripMenuItem mnuDelete;
		private System.Windows.Forms.ToolStripButton btnDelete;
		private System.Windows.Forms.ToolStripButton btnCopy;
		private System.Windows.Forms.ToolStripButton btnEinfügen;
		private System.Windows.Forms.ToolStripButton btnEinfügenZwischenabl;
		private System.Windows.Forms.ToolStripMenuItem mnuTable;
		private System.Windows.Forms.ToolStripButton btnTable;
		private System.Windows.Forms.ToolStripMenuItem mnuInsertSame;
		private System.Windows.Forms.ToolStripButton btnInsertSame;
		private System.Windows.Forms.ToolStripButton btnHelp;
		private System.Windows.Forms.ToolStripMenuItem mnuScrollbar;
		private System.Windows.Forms.CheckBox cbZeitUeberlagern;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolStripMenuItem mnuZeitUeberlagern;
		private System.Windows.Forms.CheckBox cboxScrollbar;
		private System.Windows.Forms.ToolStripDropDownButton btnGLTyp;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
	}
}
