using System.Windows.Forms;

namespace Evdania.HeTools
{
    partial class FrmMain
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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            cmdClose = new System.Windows.Forms.Button();
            colorDialog1 = new System.Windows.Forms.ColorDialog();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            tabControl1 = new System.Windows.Forms.TabControl();
            pageGrobnetzbildung = new System.Windows.Forms.TabPage();
            ucGrobnetz1 = new UcGrobnetz();
            pageZusammenfassung = new System.Windows.Forms.TabPage();
            ucLogZusammenfassung1 = new UcLogZusammenfassung();
            pageGef2NK = new System.Windows.Forms.TabPage();
            ucGe2NKlasse1 = new Gef2NKlasse.UcGe2NKlasse();
            pageSchacht2Speicherschacht = new System.Windows.Forms.TabPage();
            ucSpeicherschachtGanglinie1 = new UcSpeicherschachtGanglinie();
            pageGerinneImport = new System.Windows.Forms.TabPage();
            ucGerinneImport1 = new GerinneImport.UcGerinneImport();
            panel1 = new System.Windows.Forms.Panel();
            tabControl1.SuspendLayout();
            pageGrobnetzbildung.SuspendLayout();
            pageZusammenfassung.SuspendLayout();
            pageGef2NK.SuspendLayout();
            pageSchacht2Speicherschacht.SuspendLayout();
            pageGerinneImport.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();

            resources.ApplyResources(cmdClose, "cmdClose");
            cmdClose.Name = "cmdClose";
            cmdClose.UseVisualStyleBackColor = true;
            cmdClose.Click += cmdClose_Click;

            tabControl1.Controls.Add(pageGrobnetzbildung);
            tabControl1.Controls.Add(pageZusammenfassung);
            tabControl1.Controls.Add(pageGef2NK);
            tabControl1.Controls.Add(pageSchacht2Speicherschacht);
            tabControl1.Controls.Add(pageGerinneImport);
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;

            pageGrobnetzbildung.Controls.Add(ucGrobnetz1);
            resources.ApplyResources(pageGrobnetzbildung, "pageGrobnetzbildung");
            pageGrobnetzbildung.Name = "pageGrobnetzbildung";
            pageGrobnetzbildung.UseVisualStyleBackColor = true;

            resources.ApplyResources(ucGrobnetz1, "ucGrobnetz1");
            ucGrobnetz1.Name = "ucGrobnetz1";

            pageZusammenfassung.Controls.Add(ucLogZusammenfassung1);
            resources.ApplyResources(pageZusammenfassung, "pageZusammenfassung");
            pageZusammenfassung.Name = "pageZusammenfassung";
            pageZusammenfassung.UseVisualStyleBackColor = true;

            resources.ApplyResources(ucLogZusammenfassung1, "ucLogZusammenfassung1");
            ucLogZusammenfassung1.Name = "ucLogZusammenfassung1";

            pageGef2NK.Controls.Add(ucGe2NKlasse1);
            resources.ApplyResources(pageGef2NK, "pageGef2NK");
            pageGef2NK.Name = "pageGef2NK";
            pageGef2NK.UseVisualStyleBackColor = true;

            resources.ApplyResources(ucGe2NKlasse1, "ucGe2NKlasse1");
            ucGe2NKlasse1.Name = "ucGe2NKlasse1";

            pageSchacht2Speicherschacht.Controls.Add(ucSpeicherschachtGanglinie1);
            resources.ApplyResources(pageSchacht2Speicherschacht, "pageSchacht2Speicherschacht");
            pageSchacht2Speicherschacht.Name = "pageSchacht2Speicherschacht";
            pageSchacht2Speicherschacht.UseVisualStyleBackColor = true;

            resources.ApplyResources(ucSpeicherschachtGanglinie1, "ucSpeicherschachtGanglinie1");
            ucSpeicherschachtGanglinie1.Name = "ucSpeicherschachtGanglinie1";

            pageGerinneImport.Controls.Add(ucGerinneImport1);
            resources.ApplyResources(pageGerinneImport, "pageGerinneImport");
            pageGerinneImport.Name = "pageGerinneImport";
            pageGerinneImport.UseVisualStyleBackColor = true;

            resources.ApplyResources(ucGerinneImport1, "ucGerinneImport1");
            ucGerinneImport1.Name = "ucGerinneImport1";

            panel1.Controls.Add(cmdClose);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl1);
            Controls.Add(panel1);
            Name = "FrmMain";
            FormClosing += FrmMain_FormClosing;
            Load += FrmMain_Load;
            tabControl1.ResumeLayout(false);
            pageGrobnetzbildung.ResumeLayout(false);
            pageZusammenfassung.ResumeLayout(false);
            pageGef2NK.ResumeLayout(false);
            pageSchacht2Speicherschacht.ResumeLayout(false);
            pageGerinneImport.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage pageGrobnetzbildung;
        private System.Windows.Forms.TabPage pageZusammenfassung;
        private System.Windows.Forms.Panel panel1;
        private UcGrobnetz ucGrobnetz1;
        private UcLogZusammenfassung ucLogZusammenfassung1;
        private System.Windows.Forms.TabPage pageGef2NK;
        private Gef2NKlasse.UcGe2NKlasse ucGe2NKlasse1;
        private System.Windows.Forms.TabPage pageSchacht2Speicherschacht;
        private UcSpeicherschachtGanglinie ucSpeicherschachtGanglinie1;
        private System.Windows.Forms.TabPage pageGerinneImport;
        private GerinneImport.UcGerinneImport ucGerinneImport1;
    }
}
