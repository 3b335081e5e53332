namespace Evdania.Gips.Core
{
  partial class FrmObjekteUebertragen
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

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmObjekteUebertragen));
      this.btnHaltungen = new System.Windows.Forms.Button();
      this.lblHaltungVon = new System.Windows.Forms.Label();
      this.lblHaltungNach = new System.Windows.Forms.Label();
      this.btnUebertragen = new System.Windows.Forms.Button();
      this.btnSchliessen = new System.Windows.Forms.Button();
      this.btnHilfe = new System.Windows.Forms.Button();
      this.picUebertragen = new System.Windows.Forms.PictureBox();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.treeView = new System.Windows.Forms.TreeView();
      this.lblVon = new System.Windows.Forms.Label();
      this.lblNach = new System.Windows.Forms.Label();
      this.btnVonHaltung = new System.Windows.Forms.Button();
      this.btnNachHaltung = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.picUebertragen)).BeginInit();
      this.SuspendLayout();
      // 
      // btnHaltungen
      // 
      resources.ApplyResources(this.btnHaltungen, "btnHaltungen");
      this.btnHaltungen.Name = "btnHaltungen";
      this.btnHaltungen.UseVisualStyleBackColor = true;
      this.btnHaltungen.Click += new System.EventHandler(this.btnHaltungen_Click);
      // 
      // lblHaltungVon
      // 
      resources.ApplyResources(this.lblHaltungVon, "lblHaltungVon");
      this.lblHaltungVon.Name = "lblHaltungVon";
      // 
      // lblHaltungNach
      // 
      resources.ApplyResources(this.lblHaltungNach, "lblHaltungNach");
      this.lblHaltungNach.Name = "lblHaltungNach";
      // 
      // btnUebertragen
      // 
      resources.ApplyResources(this.btnUebertragen, "btnUebertragen");
      this.btnUebertragen.Name = "btnUebertragen";
      this.btnUebertragen.UseVisualStyleBackColor = true;
      this.btnUebertragen.Click += new System.EventHandler(this.btnUebertragen_Click);
      // 
      // btnSchliessen
      // 
      resources.ApplyResources(this.btnSchliessen, "btnSchliessen");
      this.btnSchliessen.Name = "btnSchliessen";
      this.btnSchliessen.UseVisualStyleBackColor = true;
      this.btnSchliessen.Click += new System.EventHandler(this.btnSchliessen_Click);
      // 
      // btnHilfe
      // 
      resources.ApplyResources(this.btnHilfe, "btnHilfe");
      this.btnHilfe.Name = "btnHilfe";
      this.btnHilfe.UseVisualStyleBackColor = true;
      this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
      // 
      // picUebertragen
      // 
      resources.ApplyResources(this.picUebertragen, "picUebertragen");
      this.picUebertragen.Name = "picUebertragen";
      this.picUebertragen.TabStop = false;
      this.toolTip1.SetToolTip(this.picUebertragen, resources.GetString("picUebertragen.ToolTip"));
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "Validate1Ico.ico");
      this.imageList1.Images.SetKeyName(1, "InformationButton.png");
      this.imageList1.Images.SetKeyName(2, "WarningIco.ico");
      this.imageList1.Images.SetKeyName(3, "SeriousWarning1Ico.ico");
      // 
      // treeView
      // 
      resources.ApplyResources(this.treeView, "treeView");
      this.treeView.Name = "treeView";
      // 
      // lblVon
      // 
      resources.ApplyResources(this.lblVon, "lblVon");
      this.lblVon.Name = "lblVon";
      // 
      // lblNach
      // 
      resources.ApplyResources(this.lblNach, "lblNach");
      this.lblNach.Name = "lblNach";
      // 
      // btnVonHaltung
      // 
      resources.ApplyResources(this.btnVonHaltung, "btnVonHaltung");
      this.btnVonHaltung.Name = "btnVonHaltung";
      this.btnVonHaltung.UseVisualStyleBackColor = true;
      this.btnVonHaltung.Click += new System.EventHandler(this.btnHaltungen_Click);
      // 
      // btnNachHaltung
      // 
      resources.ApplyResources(this.btnNachHaltung, "btnNachHaltung");
      this.btnNachHaltung.Name = "btnNachHaltung";
      this.btnNachHaltung.UseVisualStyleBackColor = true;
      this.btnNachHaltung.Click += new System.EventHandler(this.btnHaltungen_Click);
      // 
      // FrmObjekteUebertragen
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnNachHaltung);
      this.Controls.Add(this.btnVonHaltung);
      this.Controls.Add(this.lblNach);
      this.Controls.Add(this.lblVon);
      this.Controls.Add(this.treeView);
      this.Controls.Add(this.picUebertragen);
      this.Controls.Add(this.btnHilfe);
      this.Controls.Add(this.btnSchliessen);
      this.Controls.Add(this.btnUebertragen);
      this.Controls.Add(this.lblHaltungNach);
      this.Controls.Add(this.lblHaltungVon);
      this.Controls.Add(this.btnHaltungen);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmObjekteUebertragen";
      this.Load += new System.EventHandler(this.FrmObjekteUebertragen_Load);
      ((System.ComponentModel.ISupportInitialize)(this.picUebertragen)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button btnHaltungen;
    private System.Windows.Forms.Label lblHaltungVon;
    private System.Windows.Forms.Label lblHaltungNach;
    private System.Windows.Forms.Button btnUebertragen;
    private System.Windows.Forms.Button btnSchliessen;
    private System.Windows.Forms.Button btnHilfe;
    private System.Windows.Forms.PictureBox picUebertragen;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.TreeView treeView;
    private System.Windows.Forms.Label lblVon;
    private System.Windows.Forms.Label lblNach;
    private System.Windows.Forms.Button btnVonHaltung;
    private System.Windows.Forms.Button btnNachHaltung;
  }
}
