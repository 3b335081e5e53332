namespace Evdania.HeTools
{
  partial class UcLogZusammenfassung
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
      this.label10 = new System.Windows.Forms.Label();
      this.cmdLogdateiOpen = new System.Windows.Forms.Button();
      this.cmdDowWorkMerge = new System.Windows.Forms.Button();
      this.cmdSelMergeOutputFile = new System.Windows.Forms.Button();
      this.txtMergeOutputFile = new System.Windows.Forms.TextBox();
      this.label12 = new System.Windows.Forms.Label();
      this.label9 = new System.Windows.Forms.Label();
      this.cmdClearList = new System.Windows.Forms.Button();
      this.listViewLiofiles = new System.Windows.Forms.ListView();
      this.SuspendLayout();
      // 
      // label10
      // 
      this.label10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label10.Location = new System.Drawing.Point(158, 6);
      this.label10.Name = "label10";
      this.label10.Size = new System.Drawing.Size(374, 40);
      this.label10.TabIndex = 65;
      this.label10.Text = "In  der Liste muss die Ursprungsliste an erster Stelle stehen. Die folgende Einträge müssen in der Reihenfolge stehen, in der sie erzeugt wurden.";
      // 
      // cmdLogdateiOpen
      // 
      this.cmdLogdateiOpen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cmdLogdateiOpen.Location = new System.Drawing.Point(59, 6);
      this.cmdLogdateiOpen.Name = "cmdLogdateiOpen";
      this.cmdLogdateiOpen.Size = new System.Drawing.Size(30, 23);
      this.cmdLogdateiOpen.TabIndex = 55;
      this.cmdLogdateiOpen.Text = "...";
      this.cmdLogdateiOpen.UseVisualStyleBackColor = true;
      this.cmdLogdateiOpen.Click += new System.EventHandler(this.cmdLogdateiOpen_Click);
      // 
      // cmdDowWorkMerge
      // 
      this.cmdDowWorkMerge.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cmdDowWorkMerge.Location = new System.Drawing.Point(3, 414);
      this.cmdDowWorkMerge.Name = "cmdDowWorkMerge";
      this.cmdDowWorkMerge.Size = new System.Drawing.Size(146, 23);
      this.cmdDowWorkMerge.TabIndex = 58;
      this.cmdDowWorkMerge.Text = "Los!";
      this.cmdDowWorkMerge.UseVisualStyleBackColor = true;
      this.cmdDowWorkMerge.Click += new System.EventHandler(this.cmdDowWorkMerge_Click);
      // 
      // cmdSelMergeOutputFile
      // 
      this.cmdSelMergeOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cmdSelMergeOutputFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cmdSelMergeOutputFile.Location = new System.Drawing.Point(557, 371);
      this.cmdSelMergeOutputFile.Name = "cmdSelMergeOutputFile";
      this.cmdSelMergeOutputFile.Size = new System.Drawing.Size(30, 23);
      this.cmdSelMergeOutputFile.TabIndex = 62;
      this.cmdSelMergeOutputFile.Text = "...";
      this.cmdSelMergeOutputFile.UseVisualStyleBackColor = true;
      this.cmdSelMergeOutputFile.Click += new System.EventHandler(this.cmdSelMergeOutputFile_Click);
      // 
      // txtMergeOutputFile
      // 
      this.txtMergeOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.txtMergeOutputFile.Location = new System.Drawing.Point(3, 371);
      this.txtMergeOutputFile.Name = "txtMergeOutputFile";
      this.txtMergeOutputFile.Size = new System.Drawing.Size(548, 20);
      this.txtMergeOutputFile.TabIndex = 63;
      // 
      // label12
      // 
      this.label12.AutoSize = true;
      this.label12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label12.Location = new System.Drawing.Point(3, 355);
      this.label12.Name = "label12";
      this.label12.Size = new System.Drawing.Size(72, 13);
      this.label12.TabIndex = 64;
      this.label12.Text = "Ausgabedatei";
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.label9.Location = new System.Drawing.Point(0, 11);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(53, 13);
      this.label9.TabIndex = 57;
      this.label9.Text = "Log-Datei";
      // 
      // cmdClearList
      // 
      this.cmdClearList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.cmdClearList.Location = new System.Drawing.Point(6, 319);
      this.cmdClearList.Name = "cmdClearList";
      this.cmdClearList.Size = new System.Drawing.Size(82, 23);
      this.cmdClearList.TabIndex = 61;
      this.cmdClearList.Text = "Liste löschen";
      this.cmdClearList.UseVisualStyleBackColor = true;
      this.cmdClearList.Click += new System.EventHandler(this.cmdClearList_Click);
      // 
      // listViewLiofiles
      // 
      this.listViewLiofiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.listViewLiofiles.HideSelection = false;
      this.listViewLiofiles.Location = new System.Drawing.Point(3, 49);
      this.listViewLiofiles.Name = "listViewLiofiles";
      this.listViewLiofiles.Size = new System.Drawing.Size(584, 264);
      this.listViewLiofiles.TabIndex = 59;
      this.listViewLiofiles.UseCompatibleStateImageBehavior = false;
      this.listViewLiofiles.View = System.Windows.Forms.View.List;
      // 
      // UcLogZusammenfassung
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.label10);
      this.Controls.Add(this.cmdLogdateiOpen);
      this.Controls.Add(this.cmdDowWorkMerge);
      this.Controls.Add(this.cmdSelMergeOutputFile);
      this.Controls.Add(this.txtMergeOutputFile);
      this.Controls.Add(this.label12);
      this.Controls.Add(this.label9);
      this.Controls.Add(this.cmdClearList);
      this.Controls.Add(this.listViewLiofiles);
      this.Name = "UcLogZusammenfassung";
      this.Size = new System.Drawing.Size(765, 455);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Button cmdLogdateiOpen;
    private System.Windows.Forms.Button cmdDowWorkMerge;
    private System.Windows.Forms.Button cmdSelMergeOutputFile;
    private System.Windows.Forms.TextBox txtMergeOutputFile;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Button cmdClearList;
    private System.Windows.Forms.ListView listViewLiofiles;
  }
}
