/*
 * Shows a borderless, always-on-top note whose text comes from an RTF file chosen by the program's
 * language, with two link labels laid over markers in that text. OK and Cancel set the dialog
 * result and close. The first link and the help button open the same help topic, and the second
 * link opens a web address.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using Evdania.Gui.Controls;

namespace Evdania.Gips
{
    public class FrmKonvertierungHinweis : Form
    {
        private Process p = new Process();

        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.LinkLabel llbDokumentation;
        private System.Windows.Forms.LinkLabel llbYoutubeChannel;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public FrmKonvertierungHinweis()
        {
            //
            // Erforderlich für die Unterstützung des Windows Forms-Designer
            //
            InitializeComponent();

            // The path is the startup folder plus support\UpdateMessage_<language>.rtf; for a
            // language value of "de" the file is UpdateMessage_de.rtf.
            FileInfo hinweisdatei = new FileInfo(GipsManager.Manager.StartupPath + @"\support\UpdateMessage_" + GipsManager.Manager.Language + ".rtf");

            if (hinweisdatei.Exists)
            {
                string s = File.ReadAllText(hinweisdatei.FullName);

                // Once the RTF is loaded, the first "-->" in the plain text anchors the
                // documentation link and the last one anchors the second link. With a single
                // marker, both labels land on the same spot.
                richTextBox.Rtf = s;

                // Link llbDokumentation
                llbDokumentation.Location = richTextBox.GetPositionFromCharIndex(richTextBox.Text.IndexOf("-->") + 0);
                // Adding the label as a child of the text box places it in the box's coordinates,
                // which are the coordinates GetPositionFromCharIndex returns.
                richTextBox.Controls.Add(llbDokumentation);


                // Link llbYoutubeChannel
                llbYoutubeChannel.Location = richTextBox.GetPositionFromCharIndex(richTextBox.Text.LastIndexOf("-->") + 0);
                richTextBox.Controls.Add(llbYoutubeChannel);
            }
            else
            {
                // Without the file, the box shows the path it looked for, and the links stay where
                // the designer placed them.
                richTextBox.Text = "[File not found " + hinweisdatei.FullName + "]";
            }

            btnHelp.Focus();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            DialogResult = (DialogResult.OK);
            Close();
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            DialogResult = (DialogResult.Cancel);
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.GipsFlaechenkonzept);
        }

        private void llb_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (sender == llbDokumentation)
            {
                // Reuses the help button handler, so both open the same topic.
                btnHelp_Click(null, new EventArgs());
            }
            else
            {
                // UseShellExecute lets the shell open the address with its default handler.
                System.Diagnostics.Process
                    .Start(new ProcessStartInfo("http://www.vendor-help.example/help.php?app=yt&hid=gi2194")
                           {
                               UseShellExecute = true
                           });
            }
        }

        private void richTextBox_Click(object sender, EventArgs e)
        {
            // Clicking the read-only text moves focus to OK.
            btnOK.Focus();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKonvertierungHinweis));
            richTextBox = new System.Windows.Forms.RichTextBox();
            btnOK = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            btnHelp = new System.Windows.Forms.Button();
            llbDokumentation = new System.Windows.Forms.LinkLabel();
            llbYoutubeChannel = new System.Windows.Forms.LinkLabel();
            SuspendLayout();
            // 
            // richTextBox
            // 
            resources.ApplyResources(richTextBox, "richTextBox");
            richTextBox.BackColor = SystemColors.Control;
            richTextBox.BorderStyle = BorderStyle.None;
            richTextBox.Name = "richTextBox";
            richTextBox.ReadOnly = true;
            richTextBox.Click += new EventHandler(richTextBox_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new EventHandler(btnHelp_Click);
            // 
            // llbDokumentation
            // 
            resources.ApplyResources(llbDokumentation, "llbDokumentation");
            llbDokumentation.Name = "llbDokumentation";
            llbDokumentation.TabStop = true;
            llbDokumentation.LinkClicked += new LinkLabelLinkClickedEventHandler(llb_LinkClicked);
            // 
            // llbYoutubeChannel
            // 
            resources.ApplyResources(llbYoutubeChannel, "llbYoutubeChannel");
            llbYoutubeChannel.Name = "llbYoutubeChannel";
            llbYoutubeChannel.TabStop = true;
            llbYoutubeChannel.LinkClicked += new LinkLabelLinkClickedEventHandler(llb_LinkClicked);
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
