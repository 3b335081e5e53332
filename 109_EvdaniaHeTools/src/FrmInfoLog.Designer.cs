using System.Windows.Forms;

namespace Evdania.HeTools
{
    partial class FrmInfoLog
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
            textBox1 = new TextBox();
            panel1 = new Panel();
            btnClose = new Button();
            panel1.SuspendLayout();
            SuspendLayout();

            textBox1.Dock = DockStyle.Fill;
            textBox1.Location = new System.Drawing.Point(0, 0);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ScrollBars = ScrollBars.Both;
            textBox1.Size = new System.Drawing.Size(800, 450);
            textBox1.TabIndex = 0;
            panel1.Controls.Add(btnClose);


            panel1.Dock = DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 402);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(800, 48);
            panel1.TabIndex = 1;

            btnClose.Location = new System.Drawing.Point(685, 13);
            btnClose.Name = "btnClose";
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.TabIndex = 0;
            btnClose.Text = "Schließen";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(800, 450);
            Controls.Add(textBox1);
            Controls.Add(panel1);
            Name = "FrmInfoLog";
            Text = "Info-Log";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnClose;
    }
}
