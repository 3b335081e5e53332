/*
 * Collects the settings for the height model assistant: check boxes, plus a group chosen in a
 * combo box. The constructor stores the project, builds the controls, then fills the combo from
 * the project's group list with a blank first entry. The change handlers keep the master box
 * chkSchaechte in step with its three sub-boxes chkSW, chkMW and chkRW. The caller reads the
 * choices through the read-only properties; btnOK sets DialogResult to OK before closing.
 */
using System;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips;

/// <summary>
/// Benutzerdialog zur Parameterabfrage für den Assistent "Höhenmodell anpassen"
/// </summary>
public class FrmHoehenmodellAssistent : FrmBasis
	{
		/// <summary>
		/// Source of the group list read by FillGroupCombo; it must be set before that call.
		/// </summary>
		private GipsProject _projekt = null;
		private System.ComponentModel.IContainer components;
		private CheckBox chkSW;
		private CheckBox chkRW;
		private CheckBox chkMW;
		private CheckBox chkSpeicherschaechte;
		private CheckBox chkAuslaesse;
		private CheckBox chkSchaechte;
		private Label label1;
		private ComboBox cmbGruppen;
		private Button btnCancel;
		private Button btnHelp;
		private Button btnOK;
		private CheckBox chkGelaende;
		private CheckBox chkDeckel;
		private GroupBox groupBox1;
		private CheckBox chkDeckelNurLeere;
		private CheckBox chkGelaendeNurLeere;
		private GroupBox groupBox2;
		private GroupBox groupBox3;
		private CheckBox chkVersickerungselemente;

		/// <summary>
		/// konstruktor
		/// </summary>
		/// <param name="projekt">Referenz auf GipsProjekt</param>
		public FrmHoehenmodellAssistent(GipsProject projekt)
		{
			_projekt = projekt;
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			// Must run after InitializeComponent, which creates cmbGruppen, and after _projekt is
			// assigned, because the group list is read from it.
			FillGroupCombo();
		}

		public bool DoDeckel
		{
			get { return this.chkDeckel.Checked;}
		}

		public bool DoDeckelNurLeere
		{
			get { return this.chkDeckelNurLeere.Checked; }
		}

		public bool DoGelaende
		{
			get { return this.chkGelaende.Checked;}
		}

		public bool DoGelaendeNurLeere
		{
			get { return this.chkGelaendeNurLeere.Checked;}
		}

		public bool DoSchaechte
		{
			// Derived from the three sub-boxes, not from chkSchaechte, so the result stays right
			// even if the master box were out of step.
			get { return (this.chkMW.Checked||this.chkRW.Checked || this.chkSW.Checked);}
		}

		public bool DoRW
		{
			get { return this.chkRW.Checked;}
		}

		public bool DoMW
		{
			get { return this.chkMW.Checked;}
		}

		public bool DoSW
		{
			get { return this.chkSW.Checked; }
		}

		public bool DoSpeicherschaechte
		{
			get { return this.chkSpeicherschaechte.Checked; }
		}

		public bool DoAuslassschaechte
		{
			get { return this.chkAuslaesse.Checked; }
		}

		public bool DoVersickerungselemente => this.chkVersickerungselemente.Checked;

		public GruppeDO Gruppenzugehoerigkeit
		{
			get
			{
				// Returns null both when nothing is selected and when the blank first entry (index
				// 0, Tag null) is selected. For example, with groups A and B loaded, index 2 gives
				// B.
				if (cmbGruppen.SelectedIndex == -1) 
					return null;

				// Items are ComboBoxItem objects from System.Windows.Controls, so the entry is
				// found by its position and the group is read from its Tag.
				System.Windows.Controls.ComboBoxItem selItem = cmbGruppen.Items[cmbGruppen.SelectedIndex] as System.Windows.Controls.ComboBoxItem;
				if (selItem == null)
					return null;

				return (GruppeDO)selItem.Tag;
			}
		}

		/// <summary>
		/// Gruppencollection anzeigen
		/// </summary>
		private void FillGroupCombo()
		{
			// The project's data is cast to EvdaniaSystem here; the constructor stores the
			// project before this call, so it must not be null.
			System.Collections.Generic.List<GruppeDO> gruppen = _projekt.Daten.GetList<GruppeDO>();


			// The list shows each item's Content property, which holds the group name.
			this.cmbGruppen.DisplayMember = "Content";
			// Items.Add returns the index of the new item, here 0, so the blank entry is
			// preselected and the default result is no group.
			this.cmbGruppen.SelectedIndex = this.cmbGruppen.Items.Add(new System.Windows.Controls.ComboBoxItem() { Name = "", Content = "", Tag = null });

			foreach (GruppeDO gruppe in gruppen)
			{
				System.Windows.Controls.ComboBoxItem cbi = new System.Windows.Controls.ComboBoxItem();
				cbi.Content = gruppe.Name;
				cbi.Tag = gruppe;

				this.cmbGruppen.Items.Add(cbi);
			}

		}

		private void chkSchaechte_CheckedChanged(object sender, EventArgs e)
		{
			// Each sub-box's handler is detached while its value is set, so the handler cannot
			// write back to chkSchaechte while it is being changed. The handler is attached again
			// afterwards.
			this.chkSW.CheckedChanged -= new System.EventHandler(this.chkSW_CheckedChanged);
			this.chkSW.Checked = chkSchaechte.Checked;
			this.chkSW.CheckedChanged += new System.EventHandler(this.chkSW_CheckedChanged);

			this.chkMW.CheckedChanged -= new System.EventHandler(this.chkMW_CheckedChanged);
			this.chkMW.Checked = chkSchaechte.Checked;
			this.chkMW.CheckedChanged += new System.EventHandler(this.chkMW_CheckedChanged);

			this.chkRW.CheckedChanged -= new System.EventHandler(this.chkRW_CheckedChanged);
			this.chkRW.Checked = chkSchaechte.Checked;
			this.chkRW.CheckedChanged += new System.EventHandler(this.chkRW_CheckedChanged);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			this.Close();


		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void chkMW_CheckedChanged(object sender, EventArgs e)
		{
			// Checking a sub-box always checks the master box. Unchecking one clears the master
			// box only when all three are off. For example, with MW and SW checked, unchecking MW
			// leaves the master box checked.
			if (chkMW.Checked)
			{
				// The master handler is detached here, because it would otherwise copy its new
				// value onto all three sub-boxes and undo the user's choice.
				chkSchaechte.CheckedChanged -= new System.EventHandler(this.chkSchaechte_CheckedChanged);
				chkSchaechte.Checked = true;
				chkSchaechte.CheckedChanged += new System.EventHandler(this.chkSchaechte_CheckedChanged);
			}
			else
				if (!chkMW.Checked && !chkSW.Checked && !chkRW.Checked)
			{
				chkSchaechte.CheckedChanged -= new System.EventHandler(this.chkSchaechte_CheckedChanged);
				chkSchaechte.Checked = false;
				chkSchaechte.CheckedChanged += new System.EventHandler(this.chkSchaechte_CheckedChanged);
			}
			   
			 
		}

		private void groupBox1_Enter(object sender, EventArgs e)
		{
		
		}

		private void chkRW_CheckedChanged(object sender, EventArgs e)
		{
			// Same rule as chkMW_CheckedChanged, applied when RW changes.
			if (chkRW.Checked)
			{
				chkSchaechte.CheckedChanged -= new System.EventHandler(this.chkSchaechte_CheckedChanged);
				chkSchaechte.Checked = true;
				chkSchaechte.CheckedChanged += new System.EventHandler(this.chkSchaechte_CheckedChanged);
			}
			else
				if (!chkMW.Checked && !chkSW.Checked && !chkRW.Checked)
			{
				chkSchaechte.CheckedChanged -= new System.EventHandler(this.chkSchaechte_CheckedChanged);
				chkSchaechte.Checked = false;
				chkSchaechte.CheckedChanged += new System.EventHandler(this.chkSchaechte_CheckedChanged);
			}
			
		}

		private void chkSW_CheckedChanged(object sender, EventArgs e)
		{
			// Same rule as chkMW_CheckedChanged, applied when SW changes.
			if (chkSW.Checked)
			{
				chkSchaechte.CheckedChanged -= new System.EventHandler(this.chkSchaechte_CheckedChanged);
				chkSchaechte.Checked = true;
				chkSchaechte.CheckedChanged += new System.EventHandler(this.chkSchaechte_CheckedChanged);
			}
			else
				if (!chkMW.Checked && !chkSW.Checked && !chkRW.Checked)
			{
				chkSchaechte.CheckedChanged -= new System.EventHandler(this.chkSchaechte_CheckedChanged);
				chkSchaechte.Checked = false;
				chkSchaechte.CheckedChanged += new System.EventHandler(this.chkSchaechte_CheckedChanged);
			}
		}

  
    private void chkVersickerungselemente_CheckedChanged(object sender, EventArgs e)
    {

    }

    private void btnHelp_Click(object sender, EventArgs e)
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsHoehenmodellKnotenassistent);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit dispose; the base form is
			// disposed in both cases.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf
		/// nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
   System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHoehenmodellAssistent));
   this.chkSW = new System.Windows.Forms.CheckBox();
   this.chkRW = new System.Windows.Forms.CheckBox();
   this.chkMW = new System.Windows.Forms.CheckBox();
   this.chkSpeicherschaechte = new System.Windows.Forms.CheckBox();
   this.chkAuslaesse = new System.Windows.Forms.CheckBox();
   this.chkSchaechte = new System.Windows.Forms.CheckBox();
   this.label1 = new System.Windows.Forms.Label();
   this.cmbGruppen = new System.Windows.Forms.ComboBox();
   this.btnCancel = new System.Windows.Forms.Button();
   this.btnHelp = new System.Windows.Forms.Button();
   this.btnOK = new System.Windows.Forms.Button();
   this.chkGelaende = new System.Windows.Forms.CheckBox();
   this.chkDeckel = new System.Windows.Forms.CheckBox();
   this.groupBox1 = new System.Windows.Forms.GroupBox();
   this.chkDeckelNurLeere = new System.Windows.Forms.CheckBox();
   this.chkGelaendeNurLeere = new System.Windows.Forms.CheckBox();
   this.groupBox2 = new System.Windows.Forms.GroupBox();
   this.chkVersickerungselemente = new System.Windows.Forms.CheckBox();
   this.groupBox3 = new System.Windows.Forms.GroupBox();
   this.groupBox1.SuspendLayout();
   this.groupBox2.SuspendLayout();
   this.groupBox3.SuspendLayout();
   this.SuspendLayout();
   // 
   // chkSW
   // 
   resources.ApplyResources(this.chkSW, "chkSW");
   this.chkSW.Name = "chkSW";
   this.chkSW.UseVisualStyleBackColor = true;
   this.chkSW.CheckedChanged += new System.EventHandler(this.chkSW_CheckedChanged);
   // 
   // chkRW
   // 
   resources.ApplyResources(this.chkRW, "chkRW");
   this.chkRW.Name = "chkRW";
   this.chkRW.UseVisualStyleBackColor = true;
   this.chkRW.CheckedChanged += new System.EventHandler(this.chkRW_CheckedChanged);
   // 
   // chkMW
   // 
   resources.ApplyResources(this.chkMW, "chkMW");
   this.chkMW.Name = "chkMW";
   this.chkMW.UseVisualStyleBackColor = true;
   this.chkMW.CheckedChanged += new System.EventHandler(this.chkMW_CheckedChanged);
   // 
   // chkSpeicherschaechte
   // 
   resources.ApplyResources(this.chkSpeicherschaechte, "chkSpeicherschaechte");
   this.chkSpeicherschaechte.Name = "chkSpeicherschaechte";
   this.chkSpeicherschaechte.UseVisualStyleBackColor = true;
   // 
   // chkAuslaesse
   // 
   resources.ApplyResources(this.chkAuslaesse, "chkAuslaesse");
   this.chkAuslaesse.Name = "chkAuslaesse";
   this.chkAuslaesse.UseVisualStyleBackColor = true;
   // 
   // chkSchaechte
   // 
   resources.ApplyResources(this.chkSchaechte, "chkSchaechte");
   this.chkSchaechte.Name = "chkSchaechte";
   this.chkSchaechte.UseVisualStyleBackColor = true;
   this.chkSchaechte.CheckedChanged += new System.EventHandler(this.chkSchaechte_CheckedChanged);
   // 
   // label1
   // 
   resources.ApplyResources(this.label1, "label1");
   this.label1.Name = "label1";
   // 
   // cmbGruppen
   // 
   this.cmbGruppen.FormattingEnabled = true;
   resources.ApplyResources(this.cmbGruppen, "cmbGruppen");
   this.cmbGruppen.Name = "cmbGruppen";
   // 
   // btnCancel
   // 
   resources.ApplyResources(this.btnCancel, "btnCancel");
   this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
   this.btnCancel.Name = "btnCancel";
   this.btnCancel.UseVisualStyleBackColor = true;
   this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
   // 
   // btnHelp
   // 
   resources.ApplyResources(this.btnHelp, "btnHelp");
   this.btnHelp.Name = "btnHelp";
   this.btnHelp.UseVisualStyleBackColor = true;
   this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
   // 
   // btnOK
   // 
   resources.ApplyResources(this.btnOK, "btnOK");
   this.btnOK.Name = "btnOK";
   this.btnOK.UseVisualStyleBackColor = true;
   this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
   // 
   // chkGelaende
   // 
   resources.ApplyResources(this.chkGelaende, "chkGelaende");
   this.chkGelaende.Name = "chkGelaende";
   this.chkGelaende.UseVisualStyleBackColor = true;
   // 
   // chkDeckel
   // 
   resources.ApplyResources(this.chkDeckel, "chkDeckel");
   this.chkDeckel.Name = "chkDeckel";
   this.chkDeckel.UseVisualStyleBackColor = true;
   // 
   // groupBox1
   // 
   this.groupBox1.Controls.Add(this.chkDeckelNurLeere);
   this.groupBox1.Controls.Add(this.chkGelaendeNurLeere);
   this.groupBox1.Controls.Add(this.chkGelaende);
   this.groupBox1.Controls.Add(this.chkDeckel);
   resources.ApplyResources(this.groupBox1, "groupBox1");
   this.groupBox1.Name = "groupBox1";
   this.groupBox1.TabStop = false;
   // 
   // chkDeckelNurLeere
   // 
   resources.ApplyResources(this.chkDeckelNurLeere, "chkDeckelNurLeere");
   this.chkDeckelNurLeere.Name = "chkDeckelNurLeere";
   this.chkDeckelNurLeere.UseVisualStyleBackColor = true;
   // 
   // chkGelaendeNurLeere
   // 
   resources.ApplyResources(this.chkGelaendeNurLeere, "chkGelaendeNurLeere");
   this.chkGelaendeNurLeere.Name = "chkGelaendeNurLeere";
   this.chkGelaendeNurLeere.UseVisualStyleBackColor = true;
   // 
   // groupBox2
   // 
   this.groupBox2.Controls.Add(this.chkVersickerungselemente);
   this.groupBox2.Controls.Add(this.chkSpeicherschaechte);
   this.groupBox2.Controls.Add(this.chkAuslaesse);
   this.groupBox2.Controls.Add(this.chkSW);
   this.groupBox2.Controls.Add(this.chkMW);
   this.groupBox2.Controls.Add(this.chkRW);
   this.groupBox2.Controls.Add(this.chkSchaechte);
   resources.ApplyResources(this.groupBox2, "groupBox2");
   this.groupBox2.Name = "groupBox2";
   this.groupBox2.TabStop = false;
   // 
   // chkVersickerungselemente
   // 
   resources.ApplyResources(this.chkVersickerungselemente, "chkVersickerungselemente");
   this.chkVersickerungselemente.Name = "chkVersickerungselemente";
   this.chkVersickerungselemente.UseVisualStyleBackColor = true;
   this.chkVersickerungselemente.CheckedChanged += new System.EventHandler(this.chkVersickerungselemente_CheckedChanged);
   // 
   // groupBox3
   // 
   this.groupBox3.Controls.Add(this.cmbGruppen);
   this.groupBox3.Controls.Add(this.label1);
   resources.ApplyResources(this.groupBox3, "groupBox3");
   this.groupBox3.Name = "groupBox3";
   this.groupBox3.TabStop = false;
   // 
   // FrmHoehenmodellAssistent
   // 
   this.AcceptButton = this.btnOK;
   resources.ApplyResources(this, "$this");
   this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
   this.CancelButton = this.btnCancel;
   this.Controls.Add(this.groupBox3);
   this.Controls.Add(this.groupBox2);
   this.Controls.Add(this.groupBox1);
   this.Controls.Add(this.btnOK);
   this.Controls.Add(this.btnHelp);
   this.Controls.Add(this.btnCancel);
   this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
   this.MaximizeBox = false;
   this.Name = "FrmHoehenmodellAssistent";
   this.groupBox1.ResumeLayout(false);
   this.groupBox1.PerformLayout();
   this.groupBox2.ResumeLayout(false);
   this.groupBox2.PerformLayout();
   this.groupBox3.ResumeLayout(false);
   this.groupBox3.PerformLayout();
   this.ResumeLayout(false);

		}
		#endregion
	}
