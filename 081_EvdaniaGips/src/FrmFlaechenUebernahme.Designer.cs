using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gips
{
    partial class FrmFlaechenUebernahme
    {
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

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFlaechenUebernahme));
            this.label1 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.comboTyp = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.layerComboBox = new Evdania.Acad.LayerComboBox(this.components);
            this.chkNurValideFlaechen = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // comboTyp
            // 
            this.comboTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboTyp.FormattingEnabled = true;
            resources.ApplyResources(this.comboTyp, "comboTyp");
            this.comboTyp.Name = "comboTyp";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // layerComboBox
            // 
            this.layerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.layerComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.layerComboBox, "layerComboBox");
            this.layerComboBox.Name = "layerComboBox";
            this.layerComboBox.Sorted = true;
            // 
            // chkNurValideFlaechen
            // 
            resources.ApplyResources(this.chkNurValideFlaechen, "chkNurValideFlaechen");
            this.chkNurValideFlaechen.Checked = true;
            this.chkNurValideFlaechen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNurValideFlaechen.Name = "chkNurValideFlaechen";
            this.chkNurValideFlaechen.UseVisualStyleBackColor = true;
            // 
            // FrmFlaechenUebernahme
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.chkNurValideFlaechen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.comboTyp);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.layerComboBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFlaechenUebernahme";
            this.Load += new System.EventHandler(this.FrmFlaechenUebernahme_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private Evdania.Acad.LayerComboBox layerComboBox;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private ComboBox comboTyp;
        private Label label2;
        private System.Windows.Forms.CheckBox chkNurValideFlaechen;
    }
}
