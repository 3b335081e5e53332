/*
 * A yes/no dialog that shows caller-supplied detail text and returns Yes or No as its
 * DialogResult. On load it grows taller to fit multi-line details. Its checkbox creates or updates
 * a settings entry found by the window title, which records whether this dialog should still be
 * shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Viewer.Core {
  public class FrmReportLangNachfrage : FrmBaseWithViewerLogo
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Button btnNein;
    private Button btnJa;
    private Label lbDetails;
    private CheckBox cboxNichtMehrFragen;
    private Panel panel1;
    private Label label2;
    private PictureBox pictureBox1;
    private Label label1;

    public FrmReportLangNachfrage()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Sets the detail label after the chained constructor has built the controls.
    /// </summary>
    public FrmReportLangNachfrage(string detailInfos)
      : this()
    {
      lbDetails.Text = detailInfos;
    }


    private void FrmReportLangNachfrage_Load(object sender, EventArgs e)
    {
      // Adds 12 pixels of height for each extra line; for example, "a\r\nb\r\nc" splits into 3
      // parts and adds 24. Only CRLF counts as a line break here.
      if (lbDetails.Text.Contains("\r\n"))
      {
        int newLinesCnt = lbDetails.Text.Split(new string[]{"\r\n"}, StringSplitOptions.None).Length;
        Size = new System.Drawing.Size(Size.Width, Size.Height+(newLinesCnt-1)*12);
      }
    }

    public void SetDetailsText(string text)
    {
      lbDetails.Text = text;
    }

    #region EventHandler

    private void btnJa_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Yes;
      Close();
    }

    private void btnNein_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.No;
      Close();
    }

    private void cboxNichtMehrFragen_CheckedChanged(object sender, EventArgs e)
    {
      EinstellungenAbschaltbarerDialog eintrag = null;
      // Settings entries are matched by the window's Text, so dialogs with the same title share
      // one entry.
      eintrag = ViewerManager.Settings.AbschaltbarerDialog.Find(f => f.Title == Text);
      if (eintrag == null)
      {
        eintrag = new EinstellungenAbschaltbarerDialog();
        eintrag.Title = Text;
        ViewerManager.Settings.AbschaltbarerDialog.Add(eintrag);
      }
      // Checking the box stores Anzeigen as false, and clearing it stores true again.
      eintrag.Anzeigen = !cboxNichtMehrFragen.Checked;
    }

    #endregion

    #region Generated Code Designer
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReportLangNachfrage));
      this.btnNein = new System.Windows.Forms.Button();
      this.btnJa = new System.Windows.Forms.Button();
      this.lbDetails = new System.Windows.Forms.Label();
      this.cboxNichtMehrFragen = new System.Windows.Forms.CheckBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.label2 = new System.Windows.Forms.Label();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.label1 = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // btnNein
      // 
      resources.ApplyResources(this.btnNein, "btnNein");
      this.btnNein.Name = "btnNein";
      this.btnNein.UseVisualStyleBackColor = true;
      this.btnNein.Click += new System.EventHandler(this.btnNein_Click);
      // 
      // btnJa
      // 
      resources.ApplyResources(this.btnJa, "btnJa");
      this.btnJa.Name = "btnJa";
      this.btnJa.UseVisualStyleBackColor = true;
      this.btnJa.Click += new System.EventHandler(this.btnJa_Click);
      // 
      // lbDetails
      // 
      resources.ApplyResources(this.lbDetails, "lbDetails");
      this.lbDetails.Name = "lbDetails";
      // 
      // cboxNichtMehrFragen
      // 
      resources.ApplyResources(this.cboxNichtMehrFragen, "cboxNichtMehrFragen");
      this.cboxNichtMehrFragen.Name = "cboxNichtMehrFragen";
      this.cboxNichtMehrFragen.UseVisualStyleBackColor = true;
      this.cboxNichtMehrFragen.CheckedChanged += new System.EventHandler(this.cboxNichtMehrFragen_CheckedChanged);
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.SystemColors.Control;
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.pictureBox1);
      this.panel1.Controls.Add(this.label1);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // pictureBox1
      // 
      this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // FrmReportLangNachfrage
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.cboxNichtMehrFragen);
      this.Controls.Add(this.lbDetails);
      this.Controls.Add(this.btnNein);
      this.Controls.Add(this.btnJa);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FrmReportLangNachfrage";
      this.Load += new System.EventHandler(this.FrmReportLangNachfrage_Load);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
   
  }
}
