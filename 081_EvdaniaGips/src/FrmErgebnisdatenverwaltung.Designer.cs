using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gips
{
    partial class FrmErgebnisdatenverwaltung
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewGroup listViewGroup1 = new ListViewGroup("Datenbanken aus Parametersätzen", HorizontalAlignment.Left);
            ListViewGroup listViewGroup2 = new ListViewGroup("Zusätzliche Datenbanken", HorizontalAlignment.Left);
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmErgebnisdatenverwaltung));
            btnRemoveIDBF = new Button();
            listView1 = new ListView();
            colActive = new ColumnHeader();
            colFilePath = new ColumnHeader();
            label1 = new Label();
            btnOK = new Button();
            btnHelp = new Button();
            SuspendLayout();
            // 
            // btnRemoveIDBF
            // 
            btnRemoveIDBF.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRemoveIDBF.Location = new Point(506, 41);
            btnRemoveIDBF.Name = "btnRemoveIDBF";
            btnRemoveIDBF.Size = new Size(75, 23);
            btnRemoveIDBF.TabIndex = 3;
            btnRemoveIDBF.Text = "Entfernen";
            btnRemoveIDBF.UseVisualStyleBackColor = true;
            btnRemoveIDBF.Click += btnRemoveIDBF_Click;
            // 
            // listView1
            // 
            listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listView1.CheckBoxes = true;
            listView1.Columns.AddRange(new ColumnHeader[] { colActive, colFilePath });
            listView1.FullRowSelect = true;
            listViewGroup1.Header = "Datenbanken aus Parametersätzen";
            listViewGroup1.Name = "DbsFromParamSet";
            listViewGroup2.Header = "Zusätzliche Datenbanken";
            listViewGroup2.Name = "additionalDbs";
            listView1.Groups.AddRange(new ListViewGroup[] { listViewGroup1, listViewGroup2 });
            listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            listView1.HideSelection = false;
            listView1.Location = new Point(12, 41);
            listView1.MultiSelect = false;
            listView1.Name = "listView1";
            listView1.Size = new Size(488, 320);
            listView1.TabIndex = 4;
            listView1.UseCompatibleStateImageBehavior = false;
            listView1.View = View.Details;
            listView1.SelectedIndexChanged += listView1_SelectedIndexChanged_1;
            // 
            // colActive
            // 
            colActive.Text = "Laden?";
            colActive.TextAlign = HorizontalAlignment.Center;
            colActive.Width = 52;
            // 
            // colFilePath
            // 
            colFilePath.Text = "Dateipfad";
            colFilePath.Width = 432;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(12, 9);
            label1.Name = "label1";
            label1.Size = new Size(387, 26);
            label1.TabIndex = 5;
            label1.Text = "Hier zusätzlich definierte Ergebnisdatenbanken wirken sich nur auf den Start von\r\nGIPS aus.";
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOK.Location = new Point(506, 338);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 6;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnHelp
            // 
            btnHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnHelp.Location = new Point(506, 309);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(75, 23);
            btnHelp.TabIndex = 7;
            btnHelp.Text = "Hilfe";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += btnHelp_Click;
            // 
            // FrmErgebnisdatenverwaltung
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(593, 370);
            Controls.Add(btnHelp);
            Controls.Add(btnOK);
            Controls.Add(label1);
            Controls.Add(listView1);
            Controls.Add(btnRemoveIDBF);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmErgebnisdatenverwaltung";
            Text = "Ergebnisdatenbankverwaltung";
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        private Button btnRemoveIDBF;
        private ListView listView1;
        private ColumnHeader colFilePath;
        private ColumnHeader colActive;
        private Label label1;
        private Button btnOK;
        private Button btnHelp;
    }
}
