/*
 * Shows a borderless, always-on-top notice dialog whose text comes from a per-language RTF file in
 * the support folder under the startup path, with two link labels laid over that text. OK and
 * Cancel close it with the matching DialogResult. The documentation link opens the same help topic
 * as the Help button, and the other link starts a web address through the shell.
 */
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Gips.Properties;
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace Evdania.Gips
{
    /// <summary>
    /// GipsKonvertierungsTool - Form für Hinweisdialog beim Konvertieren
    /// </summary>
    public class FrmKonvertierungHinweis : Form
    {
        private System.ComponentModel.IContainer components;
        private RichTextBox richTextBox;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;
        private LinkLabel llbDokumentation;
        private LinkLabel llbYoutubeChannel;

        Process p = new Process();

        /// <summary>
        /// Default-Konstruktor
        /// </summary>
        public FrmKonvertierungHinweis()
        {
            InitializeComponent();
            // The file name is built from the manager's startup path and current language, so each
            // language has its own message file.
            var fi = new FileInfo(GipsManager.Manager.StartupPath + @"\support\UpdateMessage_" + GipsManager.Manager.Language + ".rtf");
            if (fi.Exists)
            {
                var fileContent = File.ReadAllText(fi.FullName);
                richTextBox.Rtf = fileContent;

                // The links are placed at the first and last "-->" marker in the displayed text;
                // with only one marker both land on the same spot. Adding them to the text box's
                // controls makes that position relative to the text box.
                llbDokumentation.Location = richTextBox.GetPositionFromCharIndex(richTextBox.Text.IndexOf("-->"));
                richTextBox.Controls.Add(llbDokumentation);
                llbYoutubeChannel.Location = richTextBox.GetPositionFromCharIndex(richTextBox.Text.LastIndexOf("-->"));
                richTextBox.Controls.Add(llbYoutubeChannel);
            }
            else
            {
                // file not found
                richTextBox.Text = "[File not found " + fi.FullName + "]";
            }

            btnHelp.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.GipsFlaechenkonzept);
        }


        /// <summary>
        /// Shared by both link labels; the sender decides which target opens.
        /// </summary>
        private void llb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (sender == llbDokumentation)
                btnHelp_Click(null, new EventArgs());
            else
            {
                var ps = new ProcessStartInfo
                {
                    FileName = "http://www.help-portal.example/help.php?app=yt&hid=gi2194",
                    UseShellExecute = true
                };
                Process.Start(ps);
            }
        }

        private void richTextBox_Click(object sender, EventArgs e)
        {
            // Clicking the read-only text moves focus to OK.
            btnOK.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKonvertierungHinweis));
            richTextBox = new RichTextBox();
            btnOK = new Button();
            btnCancel = new Button();
            btnHelp = new Button();
            llbDokumentation = new LinkLabel();
            llbYoutubeChannel = new LinkLabel();
            SuspendLayout();
            // 
            // richTextBox
            // 
            resources.ApplyResources(richTextBox, "richTextBox");
            richTextBox.BackColor = SystemColors.Control;
            richTextBox.BorderStyle = BorderStyle.None;
            richTextBox.Name = "richTextBox";
            richTextBox.ReadOnly = true;
            richTextBox.Click += richTextBox_Click;
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // llbDokumentation
            // 
            resources.ApplyResources(llbDokumentation, "llbDokumentation");
            llbDokumentation.Name = "llbDokumentation";
            llbDokumentation.TabStop = true;
            llbDokumentation.LinkClicked += llb_LinkClicked;
            // 
            // llbYoutubeChannel
            // 
            resources.ApplyResources(llbYoutubeChannel, "llbYoutubeChannel");
            llbYoutubeChannel.Name = "llbYoutubeChannel";
            llbYoutubeChannel.TabStop = true;
            llbYoutubeChannel.LinkClicked += llb_LinkClicked;
            // 
            // FrmKonvertierungHinweis
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(llbYoutubeChannel);
            Controls.Add(llbDokumentation);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(btnHelp);
            Controls.Add(richTextBox);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmKonvertierungHinweis";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
