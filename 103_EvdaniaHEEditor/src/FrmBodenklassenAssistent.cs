/*
 * Shows a dialog where the user picks a parameter set, chooses a merge mode and, for one set,
 * enters a percentage, then passes these to BodenklasseDO.Create. Load fills the merge-mode combo,
 * and Shown fills the list with the sets, storing each Parametersatz in its item's Tag. Changing
 * the selection toggles the percentage box. Execute validates the input and reports success or
 * failure from Create's result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
	public class FrmBodenklassenAssistent : Form
	{
		/// <summary>
		/// Handed over by the constructor and used only as the first argument to
		/// BodenklasseDO.Create.
		/// </summary>
		EvdaniaSystem extranSystem;

		private IContainer components;
		private Button btnHelp;
		private Button btnClose;
		private Button btnExecute;
		private Label label1;
		private ListView lvBodenklassen;
		private Label lblOption;
		private ComboBox cbOption;
		private Label label2;
		private TextBox txtWStart;
		private Label label3;

		public FrmBodenklassenAssistent(EvdaniaSystem evdaniaSystem)
		{
			InitializeComponent();

			this.extranSystem = evdaniaSystem;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.BodenklassenAssistent);
		}

		private void btnExecute_Click(object sender, EventArgs e)
		{
			if (lvBodenklassen.SelectedItems.Count == 0)
			{
				MessageBox.Show(this, Resources.BodenKlasseSatzWaehlen);
				return;
			}

			// This default covers a combo with no selection (index -1). The case indices must
			// match the order in which Load adds the three options.
			EMergeOption mergeOption = EMergeOption.NeuOderUpdate;
			switch (cbOption.SelectedIndex)
			{
				case 0:
					mergeOption = EMergeOption.NeuOderUpdate;
					break;
				case 1:
					mergeOption = EMergeOption.NurNeu;
					break;
				case 2:
					mergeOption = EMergeOption.NurUpdate;
					break;
			}

			ListViewItem selection = lvBodenklassen.SelectedItems[0];

			// When the text box is disabled, 0.0 is passed on unchanged.
			double wStart = 0.0;
			if (txtWStart.Enabled)
			{
				if (!double.TryParse(txtWStart.Text, out wStart))
				{
					MessageBox.Show(Resources.KeinAnfangswassergehalt);
					return;
				}
				if (wStart < 0 || wStart > 100)
				{
					MessageBox.Show(String.Format(Resources.AnfangswassergehaltBereich, wStart));
					return;
				}
				// Percent becomes a fraction, e.g. 25 → 0.25. Values from 0 to 100 inclusive pass
				// the check above.
				wStart /= 100;
			}

			// Tag holds the Parametersatz stored in Shown; only its Name is passed.
			if (BodenklasseDO.Create(extranSystem, ((Parametersatz)selection.Tag).Name, wStart, mergeOption))
				MessageBox.Show(this, Resources.AktionErfolgreich);
			else
				MessageBox.Show(this, Resources.AktionFehlgeschlagen);
		}

		private void FrmBodenklassenAssistent_Shown(object sender, EventArgs e)
		{
			List<Parametersatz> satzList = BodenklasseDO.GetParametersaetze();
			foreach (Parametersatz s in satzList)
			{
				ListViewItem item = new ListViewItem(s.Name);
				item.Tag = s;
				lvBodenklassen.Items.Add(item);
			}
		}

		private void FrmBodenklassenAssistent_Load(object sender, EventArgs e)
		{
			cbOption.Items.Add(Resources.ImportOptionNeuUpdate);
			cbOption.Items.Add(Resources.ImportOptionNurNeu);
			cbOption.Items.Add(Resources.ImportOptionNurUpdate);
			cbOption.SelectedIndex = 0;
		}

		private void lvBodenklassen_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Only a set named "HYSTEM6" enables the box, and that enabled state decides whether
			// Execute reads it.
			if (lvBodenklassen.SelectedItems.Count > 0 && (lvBodenklassen.SelectedItems[0].Tag as Parametersatz).Name == "HYSTEM6")
				txtWStart.Enabled = true;
			else
				txtWStart.Enabled = false;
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
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmBodenklassenAssistent));
			this.btnHelp = new Button();
			this.btnClose = new Button();
			this.btnExecute = new Button();
			this.label1 = new Label();
			this.lvBodenklassen = new ListView();
			this.lblOption = new Label();
			this.cbOption = new ComboBox();
			this.label2 = new Label();
			this.txtWStart = new TextBox();
			this.label3 = new Label();
			this.SuspendLayout();
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// btnExecute
			// 
			resources.ApplyResources(this.btnExecute, "btnExecute");
			this.btnExecute.Name = "btnExecute";
			this.btnExecute.UseVisualStyleBackColor = true;
			this.btnExecute.Click += new EventHandler(this.btnExecute_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lvBodenklassen
			// 
			resources.ApplyResources(this.lvBodenklassen, "lvBodenklassen");
			this.lvBodenklassen.Name = "lvBodenklassen";
			this.lvBodenklassen.UseCompatibleStateImageBehavior = false;
			this.lvBodenklassen.View = View.List;
			this.lvBodenklassen.SelectedIndexChanged += new EventHandler(this.lvBodenklassen_SelectedIndexChanged);
			// 
			// lblOption
			// 
			resources.ApplyResources(this.lblOption, "lblOption");
			this.lblOption.Name = "lblOption";
			// 
			// cbOption
			// 
			this.cbOption.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbOption.FormattingEnabled = true;
			resources.ApplyResources(this.cbOption, "cbOption");
			this.cbOption.Name = "cbOption";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// txtWStart
			// 
			resources.ApplyResources(this.txtWStart, "txtWStart");
			this.txtWStart.Name = "txtWStart";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// FrmBodenklassenAssistent
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtWStart);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblOption);
			this.Controls.Add(this.cbOption);
			this.Controls.Add(this.lvBodenklassen);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnExecute);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FrmBodenklassenAssistent";
			this.ShowInTaskbar = false;
			this.Load += new EventHandler(this.FrmBodenklassenAssistent_Load);
			this.Shown += new EventHandler(this.FrmBodenklassenAssistent_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
