/*
 * A modal dialog that collects eight roughness values (one per shaft kind and channel kind) plus
 * an optional group name. The constructor that takes an ExtranSystem fills the group list from its
 * GruppeDO entries. The Zuweisen and close buttons end the dialog with OK or Cancel. After OK, the
 * caller reads RauhigkeitenPauschal, which snapshots the current control values.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Interfaces;
using Evdania.Gui.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
	public class FrmPauschalKonzeptAssistent : FrmBasis
	{
		/// <summary>
		/// Set only by the constructor that takes an ExtranSystem; the parameterless constructor
		/// leaves it null and never calls Init.
		/// </summary>
		private ExtranSystem extranSystem;

		private IContainer components;
		private Button btnHelp;
		private GroupBox groupBox1;
		private Label lblAndereKanaele;
		private Label lblTransportkanaeleDruckrohrInliner;
		private Label lblTransportkanaele;
		private NumericUpDown numRauhigkeitRegelschachtInSammelkanal;
		private Label lblSammelkanaele;
		private Button btnClose;
		private Button btnZuweisen;
		private NumericUpDown numRauhigkeitSonderschachtInAnderemKanal;
		private NumericUpDown numRauhigkeitRegelschachtInAnderemKanal;
		private NumericUpDown numRauhigkeitSonderschachtInTransportkanalDruckInliner;
		private NumericUpDown numRauhigkeitRegelschachtInTransportkanalDruckInliner;
		private NumericUpDown numRauhigkeitSonderschachtInTransportkanal;
		private NumericUpDown numRauhigkeitRegelschachtInTransportkanal;
		private NumericUpDown numRauhigkeitSonderschachtInSammelkanal;
		private Label lblSonderschächte;
		private Label lblRegelschaechte;
		private ComboBox cbGruppe;
		private Label label1;

		public enum EPauschalkonzeptFall
		{
			None,
			RegelschachtInSammelkanal,
			RegelschachtInTransportkanal ,
			RegelschachtInTransportkanalDruckrohrInliner, 
			RegelschachtInAnderemKanal,
			SonderschachtInSammelkanal,
			SonderschachtInTransportkanal,
			SonderschachtInTransportkanalDruckrohrInliner, 
			SonderschachtInAnderemKanal
		}
		
		/// <summary>
		/// A plain data holder for one set of values read from the dialog, with the group name and
		/// one double per shaft and channel pairing.
		/// </summary>
		public class RauhigkeitenPauschalwerte
		{
			public string Gruppe { get; set; }
			public double RegelschachtInSammelkanal { get; set; }
			public double RegelschachtInTransportkanal { get; set; }
			public double RegelschachtInTransportkanalDruckrohrInliner { get; set; }
			public double RegelschachtInAnderemKanal { get; set; }
			public double SonderschachtInSammelkanal { get; set; }
			public double SonderschachtInTransportkanal { get; set; }
			public double SonderschachtInTransportkanalDruckrohrInliner { get; set; }
			public double SonderschachtInAnderemKanal { get; set; }
		}

		/// <summary>
		/// Builds a new object on every read, casting each NumericUpDown decimal to double. Gruppe
		/// is the combo box text, so it is an empty string while the blank first entry is selected.
		/// </summary>
		public RauhigkeitenPauschalwerte RauhigkeitenPauschal
		{
			get
			{
				return new RauhigkeitenPauschalwerte()
				{
					Gruppe = 							 cbGruppe.Text,
					RegelschachtInSammelkanal = (double) numRauhigkeitRegelschachtInSammelkanal.Value,
					RegelschachtInTransportkanal = (double) numRauhigkeitRegelschachtInTransportkanal.Value,
					RegelschachtInTransportkanalDruckrohrInliner = (double) numRauhigkeitRegelschachtInTransportkanalDruckInliner.Value,
					RegelschachtInAnderemKanal = (double) numRauhigkeitRegelschachtInAnderemKanal.Value,
					SonderschachtInSammelkanal = (double) numRauhigkeitSonderschachtInSammelkanal.Value,
					SonderschachtInTransportkanal = (double) numRauhigkeitSonderschachtInTransportkanal.Value,
					SonderschachtInTransportkanalDruckrohrInliner = (double) numRauhigkeitSonderschachtInTransportkanalDruckInliner.Value,
					SonderschachtInAnderemKanal = (double) numRauhigkeitSonderschachtInAnderemKanal.Value
				};
			}
		}
		
		/// <summary>
		/// Leaves cbGruppe without items because Init is not called here.
		/// </summary>
		public FrmPauschalKonzeptAssistent()
		{
			InitializeComponent();
		}

		public FrmPauschalKonzeptAssistent(ExtranSystem extranSystem)
		{
			InitializeComponent();
			this.extranSystem = extranSystem;
			Init();
		}
		private void btnHelp_Click(object sender, EventArgs e)
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.PauschalkonzeptAssistent);
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Closing with OK is the caller's signal to read RauhigkeitenPauschal; the form does not
		/// apply the values itself.
		/// </summary>
		private void btnZuweisen_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Needs extranSystem to be set. Example: with groups A and B the list is "", A, B and
		/// index 0 (blank) is selected. With no groups the list stays empty and the combo box is
		/// disabled.
		/// </summary>
		private void Init()
		{
			var gruppen = extranSystem.GetBindingList<GruppeDO>();
			if (gruppen.Count > 0)
			{
				// The blank entry lets the user leave the group unset, because the DropDownList
				// style allows no typed text.
				cbGruppe.Items.Add("");
			}

			foreach (var gruppe in gruppen)
			{
				cbGruppe.Items.Add(gruppe.Name);
			}

			if (cbGruppe.Items.Count > 0)
			{
				cbGruppe.SelectedIndex = 0;
			}

			if (gruppen.Count == 0)
			{
				cbGruppe.Enabled = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Each numeric field accepts 0.01 to 10000 in steps of 0.01 with two decimals. The decimal
		/// scale word gives defaults such as 15 at scale 1 = 1.5 and 75 at scale 2 = 0.75.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmPauschalKonzeptAssistent));
			this.btnHelp = new Button();
			this.groupBox1 = new GroupBox();
			this.numRauhigkeitSonderschachtInAnderemKanal = new NumericUpDown();
			this.numRauhigkeitRegelschachtInAnderemKanal = new NumericUpDown();
			this.numRauhigkeitSonderschachtInTransportkanalDruckInliner = new NumericUpDown();
			this.numRauhigkeitRegelschachtInTransportkanalDruckInliner = new NumericUpDown();
			this.numRauhigkeitSonderschachtInTransportkanal = new NumericUpDown();
			this.numRauhigkeitRegelschachtInTransportkanal = new NumericUpDown();
			this.numRauhigkeitSonderschachtInSammelkanal = new NumericUpDown();
			this.lblSonderschächte = new Label();
			this.lblRegelschaechte = new Label();
			this.lblAndereKanaele = new Label();
			this.lblTransportkanaeleDruckrohrInliner = new Label();
			this.lblTransportkanaele = new Label();
			this.numRauhigkeitRegelschachtInSammelkanal = new NumericUpDown();
			this.lblSammelkanaele = new Label();
			this.btnClose = new Button();
			this.btnZuweisen = new Button();
			this.cbGruppe = new ComboBox();
			this.label1 = new Label();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)(this.numRauhigkeitSonderschachtInAnderemKanal)).BeginInit();
			((ISupportInitialize)(this.numRauhigkeitRegelschachtInAnderemKanal)).BeginInit();
			((ISupportInitialize)(this.numRauhigkeitSonderschachtInTransportkanalDruckInliner)).BeginInit();
			((ISupportInitialize)(this.numRauhigkeitRegelschachtInTransportkanalDruckInliner)).BeginInit();
			((ISupportInitialize)(this.numRauhigkeitSonderschachtInTransportkanal)).BeginInit();
			((ISupportInitialize)(this.numRauhigkeitRegelschachtInTransportkanal)).BeginInit();
			((ISupportInitialize)(this.numRauhigkeitSonderschachtInSammelkanal)).BeginInit();
			((ISupportInitialize)(this.numRauhigkeitRegelschachtInSammelkanal)).BeginInit();
			this.SuspendLayout();
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.numRauhigkeitSonderschachtInAnderemKanal);
			this.groupBox1.Controls.Add(this.numRauhigkeitRegelschachtInAnderemKanal);
			this.groupBox1.Controls.Add(this.numRauhigkeitSonderschachtInTransportkanalDruckInliner);
			this.groupBox1.Controls.Add(this.numRauhigkeitRegelschachtInTransportkanalDruckInliner);
			this.groupBox1.Controls.Add(this.numRauhigkeitSonderschachtInTransportkanal);
			this.groupBox1.Controls.Add(this.numRauhigkeitRegelschachtInTransportkanal);
			this.groupBox1.Controls.Add(this.numRauhigkeitSonderschachtInSammelkanal);
			this.groupBox1.Controls.Add(this.lblSonderschächte);
			this.groupBox1.Controls.Add(this.lblRegelschaechte);
			this.groupBox1.Controls.Add(this.lblAndereKanaele);
			this.groupBox1.Controls.Add(this.lblTransportkanaeleDruckrohrInliner);
			this.groupBox1.Controls.Add(this.lblTransportkanaele);
			this.groupBox1.Controls.Add(this.numRauhigkeitRegelschachtInSammelkanal);
			this.groupBox1.Controls.Add(this.lblSammelkanaele);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// numRauhigkeitSonderschachtInAnderemKanal
			// 
			this.numRauhigkeitSonderschachtInAnderemKanal.DecimalPlaces = 2;
			this.numRauhigkeitSonderschachtInAnderemKanal.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numRauhigkeitSonderschachtInAnderemKanal, "numRauhigkeitSonderschachtInAnderemKanal");
			this.numRauhigkeitSonderschachtInAnderemKanal.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numRauhigkeitSonderschachtInAnderemKanal.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numRauhigkeitSonderschachtInAnderemKanal.Name = "numRauhigkeitSonderschachtInAnderemKanal";
			this.numRauhigkeitSonderschachtInAnderemKanal.Value = new decimal(new int[] { 15, 0, 0, 65536 });
			// 
			// numRauhigkeitRegelschachtInAnderemKanal
			// 
			this.numRauhigkeitRegelschachtInAnderemKanal.DecimalPlaces = 2;
			this.numRauhigkeitRegelschachtInAnderemKanal.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numRauhigkeitRegelschachtInAnderemKanal, "numRauhigkeitRegelschachtInAnderemKanal");
			this.numRauhigkeitRegelschachtInAnderemKanal.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numRauhigkeitRegelschachtInAnderemKanal.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numRauhigkeitRegelschachtInAnderemKanal.Name = "numRauhigkeitRegelschachtInAnderemKanal";
			this.numRauhigkeitRegelschachtInAnderemKanal.Value = new decimal(new int[] { 15, 0, 0, 65536 });
			// 
			// numRauhigkeitSonderschachtInTransportkanalDruckInliner
			// 
			this.numRauhigkeitSonderschachtInTransportkanalDruckInliner.DecimalPlaces = 2;
			this.numRauhigkeitSonderschachtInTransportkanalDruckInliner.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numRauhigkeitSonderschachtInTransportkanalDruckInliner, "numRauhigkeitSonderschachtInTransportkanalDruckInliner");
			this.numRauhigkeitSonderschachtInTransportkanalDruckInliner.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numRauhigkeitSonderschachtInTransportkanalDruckInliner.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numRauhigkeitSonderschachtInTransportkanalDruckInliner.Name = "numRauhigkeitSonderschachtInTransportkanalDruckInliner";
			this.numRauhigkeitSonderschachtInTransportkanalDruckInliner.Value = new decimal(new int[] { 25, 0, 0, 131072 });
			// 
			// numRauhigkeitRegelschachtInTransportkanalDruckInliner
			// 
			this.numRauhigkeitRegelschachtInTransportkanalDruckInliner.DecimalPlaces = 2;
			this.numRauhigkeitRegelschachtInTransportkanalDruckInliner.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numRauhigkeitRegelschachtInTransportkanalDruckInliner, "numRauhigkeitRegelschachtInTransportkanalDruckInliner");
			this.numRauhigkeitRegelschachtInTransportkanalDruckInliner.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numRauhigkeitRegelschachtInTransportkanalDruckInliner.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numRauhigkeitRegelschachtInTransportkanalDruckInliner.Name = "numRauhigkeitRegelschachtInTransportkanalDruckInliner";
			this.numRauhigkeitRegelschachtInTransportkanalDruckInliner.Value = new decimal(new int[] { 25, 0, 0, 131072 });
			// 
			// numRauhigkeitSonderschachtInTransportkanal
			// 
			this.numRauhigkeitSonderschachtInTransportkanal.DecimalPlaces = 2;
			this.numRauhigkeitSonderschachtInTransportkanal.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numRauhigkeitSonderschachtInTransportkanal, "numRauhigkeitSonderschachtInTransportkanal");
			this.numRauhigkeitSonderschachtInTransportkanal.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numRauhigkeitSonderschachtInTransportkanal.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numRauhigkeitSonderschachtInTransportkanal.Name = "numRauhigkeitSonderschachtInTransportkanal";
			this.numRauhigkeitSonderschachtInTransportkanal.Value = new decimal(new int[] { 75, 0, 0, 131072 });
			// 
			// numRauhigkeitRegelschachtInTransportkanal
			// 
			this.numRauhigkeitRegelschachtInTransportkanal.DecimalPlaces = 2;
			this.numRauhigkeitRegelschachtInTransportkanal.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numRauhigkeitRegelschachtInTransportkanal, "numRauhigkeitRegelschachtInTransportkanal");
			this.numRauhigkeitRegelschachtInTransportkanal.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numRauhigkeitRegelschachtInTransportkanal.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numRauhigkeitRegelschachtInTransportkanal.Name = "numRauhigkeitRegelschachtInTransportkanal";
			this.numRauhigkeitRegelschachtInTransportkanal.Value = new decimal(new int[] { 5, 0, 0, 65536 });
			// 
			// numRauhigkeitSonderschachtInSammelkanal
			// 
			this.numRauhigkeitSonderschachtInSammelkanal.DecimalPlaces = 2;
			this.numRauhigkeitSonderschachtInSammelkanal.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numRauhigkeitSonderschachtInSammelkanal, "numRauhigkeitSonderschachtInSammelkanal");
			this.numRauhigkeitSonderschachtInSammelkanal.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numRauhigkeitSonderschachtInSammelkanal.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numRauhigkeitSonderschachtInSammelkanal.Name = "numRauhigkeitSonderschachtInSammelkanal";
			this.numRauhigkeitSonderschachtInSammelkanal.Value = new decimal(new int[] { 15, 0, 0, 65536 });
			// 
			// lblSonderschächte
			// 
			resources.ApplyResources(this.lblSonderschächte, "lblSonderschächte");
			this.lblSonderschächte.Name = "lblSonderschächte";
			// 
			// lblRegelschaechte
			// 
			resources.ApplyResources(this.lblRegelschaechte, "lblRegelschaechte");
			this.lblRegelschaechte.Name = "lblRegelschaechte";
			// 
			// lblAndereKanaele
			// 
			resources.ApplyResources(this.lblAndereKanaele, "lblAndereKanaele");
			this.lblAndereKanaele.Name = "lblAndereKanaele";
			// 
			// lblTransportkanaeleDruckrohrInliner
			// 
			resources.ApplyResources(this.lblTransportkanaeleDruckrohrInliner, "lblTransportkanaeleDruckrohrInliner");
			this.lblTransportkanaeleDruckrohrInliner.Name = "lblTransportkanaeleDruckrohrInliner";
			// 
			// lblTransportkanaele
			// 
			resources.ApplyResources(this.lblTransportkanaele, "lblTransportkanaele");
			this.lblTransportkanaele.Name = "lblTransportkanaele";
			// 
			// numRauhigkeitRegelschachtInSammelkanal
			// 
			this.numRauhigkeitRegelschachtInSammelkanal.DecimalPlaces = 2;
			this.numRauhigkeitRegelschachtInSammelkanal.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
			resources.ApplyResources(this.numRauhigkeitRegelschachtInSammelkanal, "numRauhigkeitRegelschachtInSammelkanal");
			this.numRauhigkeitRegelschachtInSammelkanal.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numRauhigkeitRegelschachtInSammelkanal.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
			this.numRauhigkeitRegelschachtInSammelkanal.Name = "numRauhigkeitRegelschachtInSammelkanal";
			this.numRauhigkeitRegelschachtInSammelkanal.Value = new decimal(new int[] { 75, 0, 0, 131072 });
			// 
			// lblSammelkanaele
			// 
			resources.ApplyResources(this.lblSammelkanaele, "lblSammelkanaele");
			this.lblSammelkanaele.Name = "lblSammelkanaele";
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// btnZuweisen
			// 
			resources.ApplyResources(this.btnZuweisen, "btnZuweisen");
			this.btnZuweisen.Name = "btnZuweisen";
			this.btnZuweisen.UseVisualStyleBackColor = true;
			this.btnZuweisen.Click += new EventHandler(this.btnZuweisen_Click);
			// 
			// cbGruppe
			// 
			resources.ApplyResources(this.cbGruppe, "cbGruppe");
			this.cbGruppe.DropDownStyle = ComboBoxStyle.DropDownList;
			this.cbGruppe.FormattingEnabled = true;
			this.cbGruppe.Name = "cbGruppe";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// FrmPauschalKonzeptAssistent
			// 
			this.AcceptButton = this.btnZuweisen;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.cbGruppe);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnZuweisen);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnHelp);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "FrmPauschalKonzeptAssistent";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)(this.numRauhigkeitSonderschachtInAnderemKanal)).EndInit();
			((ISupportInitialize)(this.numRauhigkeitRegelschachtInAnderemKanal)).EndInit();
			((ISupportInitialize)(this.numRauhigkeitSonderschachtInTransportkanalDruckInliner)).EndInit();
			((ISupportInitialize)(this.numRauhigkeitRegelschachtInTransportkanalDruckInliner)).EndInit();
			((ISupportInitialize)(this.numRauhigkeitSonderschachtInTransportkanal)).EndInit();
			((ISupportInitialize)(this.numRauhigkeitRegelschachtInTransportkanal)).EndInit();
			((ISupportInitialize)(this.numRauhigkeitSonderschachtInSammelkanal)).EndInit();
			((ISupportInitialize)(this.numRauhigkeitRegelschachtInSammelkanal)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
