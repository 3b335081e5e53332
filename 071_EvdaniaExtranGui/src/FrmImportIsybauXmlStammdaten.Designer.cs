using Evdania.Extran.IsybauXML;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
   partial class FrmImportIsybauXmlStammdaten
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Button cmdHelp;
      private System.Windows.Forms.Button cmdCancel;
      private System.Windows.Forms.Button cmdOK;
      private System.Windows.Forms.Button cmdDatei;
      private System.Windows.Forms.TextBox txtDateiname;
      private System.Windows.Forms.Label lblDateiname;
      private System.Windows.Forms.Button cmdSelectDatenbank;
      private System.Windows.Forms.TextBox txtDatenbank;
      private System.Windows.Forms.Label lblDatenbank;
      private System.Windows.Forms.ToolTip toolTip1;
      private UcIsybauImportOptionen ucOptionen;
      private System.Windows.Forms.Label lblStammdatenkollektive;
      private System.Windows.Forms.ComboBox cmbFormat;
      private System.Windows.Forms.Label label1;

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
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmImportIsybauXmlStammdaten));
         this.cmdHelp = new System.Windows.Forms.Button();
         this.cmdCancel = new System.Windows.Forms.Button();
         this.cmdOK = new System.Windows.Forms.Button();
         this.cmdDatei = new System.Windows.Forms.Button();
         this.txtDateiname = new System.Windows.Forms.TextBox();
         this.lblDateiname = new System.Windows.Forms.Label();
         this.cmdSelectDatenbank = new System.Windows.Forms.Button();
         this.txtDatenbank = new System.Windows.Forms.TextBox();
         this.lblDatenbank = new System.Windows.Forms.Label();
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         this.lblStammdatenkollektive = new System.Windows.Forms.Label();
         this.cmbFormat = new System.Windows.Forms.ComboBox();
         this.ucOptionen = new UcIsybauImportOptionen();
         this.label1 = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // cmdHelp
         // 
         resources.ApplyResources(this.cmdHelp, "cmdHelp");
         this.cmdHelp.Name = "cmdHelp";
         this.toolTip1.SetToolTip(this.cmdHelp, resources.GetString("cmdHelp.ToolTip"));
         this.cmdHelp.UseVisualStyleBackColor = true;
         this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
         // 
         // cmdCancel
         // 
         resources.ApplyResources(this.cmdCancel, "cmdCancel");
         this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.cmdCancel.Name = "cmdCancel";
         this.toolTip1.SetToolTip(this.cmdCancel, resources.GetString("cmdCancel.ToolTip"));
         this.cmdCancel.UseVisualStyleBackColor = true;
         this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
         // 
         // cmdOK
         // 
         resources.ApplyResources(this.cmdOK, "cmdOK");
         this.cmdOK.Name = "cmdOK";
         this.toolTip1.SetToolTip(this.cmdOK, resources.GetString("cmdOK.ToolTip"));
         this.cmdOK.UseVisualStyleBackColor = true;
         this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
         // 
         // cmdDatei
         // 
         resources.ApplyResources(this.cmdDatei, "cmdDatei");
         this.cmdDatei.Name = "cmdDatei";
         this.toolTip1.SetToolTip(this.cmdDatei, resources.GetString("cmdDatei.ToolTip"));
         this.cmdDatei.UseVisualStyleBackColor = true;
         this.cmdDatei.Click += new System.EventHandler(this.cmdDatei_Click);
         // 
         // txtDateiname
         // 
         resources.ApplyResources(this.txtDateiname, "txtDateiname");
         this.txtDateiname.Name = "txtDateiname";
         this.txtDateiname.ReadOnly = true;
         // 
         // lblDateiname
         // 
         resources.ApplyResources(this.lblDateiname, "lblDateiname");
         this.lblDateiname.Name = "lblDateiname";
         // 
         // cmdSelectDatenbank
         // 
         resources.ApplyResources(this.cmdSelectDatenbank, "cmdSelectDatenbank");
         this.cmdSelectDatenbank.Name = "cmdSelectDatenbank";
         this.toolTip1.SetToolTip(this.cmdSelectDatenbank, resources.GetString("cmdSelectDatenbank.ToolTip"));
         this.cmdSelectDatenbank.UseVisualStyleBackColor = true;
         this.cmdSelectDatenbank.Click += new System.EventHandler(this.cmdSelectDatenbank_Click);
         // 
         // txtDatenbank
         // 
         resources.ApplyResources(this.txtDatenbank, "txtDatenbank");
         this.txtDatenbank.Name = "txtDatenbank";
         this.txtDatenbank.ReadOnly = true;
         // 
         // lblDatenbank
         // 
         resources.ApplyResources(this.lblDatenbank, "lblDatenbank");
         this.lblDatenbank.Name = "lblDatenbank";
         // 
         // lblStammdatenkollektive
         // 
         resources.ApplyResources(this.lblStammdatenkollektive, "lblStammdatenkollektive");
         this.lblStammdatenkollektive.Name = "lblStammdatenkollektive";
         // 
         // cmbFormat
         // 
         this.cmbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbFormat.FormattingEnabled = true;
         resources.ApplyResources(this.cmbFormat, "cmbFormat");
         this.cmbFormat.Name = "cmbFormat";
         this.cmbFormat.SelectedIndexChanged += new System.EventHandler(this.cmbFormat_SelectedIndexChanged);
         // 
         // ucOptionen
         // 
         resources.ApplyResources(this.ucOptionen, "ucOptionen");
         this.ucOptionen.Name = "ucOptionen";
         this.ucOptionen.Norm = default(IsyBauNorm);
         this.ucOptionen.Load += new System.EventHandler(this.ucOptionen_Load);
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // FrmImportIsybauXmlStammdaten
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.Controls.Add(this.label1);
         this.Controls.Add(this.lblStammdatenkollektive);
         this.Controls.Add(this.cmbFormat);
         this.Controls.Add(this.ucOptionen);
         this.Controls.Add(this.cmdSelectDatenbank);
         this.Controls.Add(this.txtDatenbank);
         this.Controls.Add(this.lblDatenbank);
         this.Controls.Add(this.cmdDatei);
         this.Controls.Add(this.txtDateiname);
         this.Controls.Add(this.lblDateiname);
         this.Controls.Add(this.cmdHelp);
         this.Controls.Add(this.cmdCancel);
         this.Controls.Add(this.cmdOK);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FrmImportIsybauXmlStammdaten";
         this.ResumeLayout(false);
         this.PerformLayout();
      }
   }
}
