/*
 * Collects a layer, a text style and a classification method before running
 * CmdHydrZustKlassifizierung.Go. The constructor fills the three combo boxes from the active
 * AutoCAD document and preselects the first entries. For the layer it preselects the stored name,
 * adding it to the list if the drawing lacks it. OK stores the layer and style in
 * HydrZustandsKlassifizierungProperties, starts the command and disposes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Acad;
using Evdania.Gui.Controls;

namespace Evdania.Gips.HydrZustandsklassifizierung
{
	public class FrmHydrlZustandsKlsf : Form
	{
		private GipsProject _projekt;
		private IContainer components;
		private Label lblVerfahren;
		private Button btnOK;
		private CheckBox checkBox1;
		private LayerComboBox cmboLayer;
		private Label lblLayer;
		private Button btnCancel;
		private Button btnHelp;
		private SchriftstilComboBox cmboSchriftstil;
		private Label label1;
		private HydrZustComboBox cmboHydrZustandVerfahren;
		
		public FrmHydrlZustandsKlsf(GipsProject projekt)
		{
			_projekt = projekt;
			InitializeComponent();
			
			// This must come after InitializeComponent, because the combo boxes are created there.
			var doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
			cmboLayer.FillComboBox(doc);
			cmboSchriftstil.FillComboBox(doc);
			cmboHydrZustandVerfahren.FillComboBox();

			if(cmboSchriftstil.Items.Count > 0)
				cmboSchriftstil.SelectedIndex = 0;
			// The stored layer is only preselected when the drawing yields at least one layer.
			// Because cmboLayer is Sorted, Add returns the new item's sorted position.
			if (cmboLayer.Items.Count > 0)
			{
				if (cmboLayer.Items.Contains(HydrZustandsKlassifizierungProperties.LayerName))
					cmboLayer.SelectedIndex =
						cmboLayer.Items.IndexOf(HydrZustandsKlassifizierungProperties.LayerName);
				else
					cmboLayer.SelectedIndex = cmboLayer.Items.Add(HydrZustandsKlassifizierungProperties.LayerName);
			}
			if(cmboHydrZustandVerfahren.Items.Count > 0)
				cmboHydrZustandVerfahren.SelectedIndex = 0;
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsHydraulischeZustandsklassifizierung);
		}

		/// <summary>
		/// Both names are stored before Go runs. If the method list is empty, SelectedItem is null
		/// and reading Item throws.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			HydrZustandsKlassifizierungProperties.LayerName = cmboLayer.SelectedItem as string;
			HydrZustandsKlassifizierungProperties.TextStyleName = cmboSchriftstil.SelectedItem as string;
			CmdHydrZustKlassifizierung.Go(_projekt, ((TaggedHydrZustComboBoxItem)cmboHydrZustandVerfahren.SelectedItem).Item);
			Dispose();
		}

		/// <summary>
		/// Dispose closes and releases the form without running the command.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			Dispose();
		}

		private void FrmHydrlZustandsKlsf_Load(object sender, EventArgs e)
		{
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
			components = new Container();
			var resources = new ComponentResourceManager(typeof(FrmHydrlZustandsKlsf));
			lblVerfahren = new Label();
			btnOK = new Button();
			checkBox1 = new CheckBox();
			cmboLayer = new LayerComboBox(components);
			lblLayer = new Label();
			btnCancel = new Button();
			btnHelp = new Button();
			cmboSchriftstil = new SchriftstilComboBox(components);
			label1 = new Label();
			cmboHydrZustandVerfahren = new HydrZustComboBox(components);
			SuspendLayout();
			// 
			// lblVerfahren
			// 
			resources.ApplyResources(lblVerfahren, "lblVerfahren");
			lblVerfahren.Name = "lblVerfahren";
			// 
			// btnOK
			// 
			resources.ApplyResources(btnOK, "btnOK");
			btnOK.Name = "btnOK";
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;
			// 
			// checkBox1
			// 
			resources.ApplyResources(checkBox1, "checkBox1");
			checkBox1.Name = "checkBox1";
			checkBox1.UseVisualStyleBackColor = true;
			// 
			// cmboLayer
			// 
			cmboLayer.DropDownStyle = ComboBoxStyle.DropDownList;
			cmboLayer.FormattingEnabled = true;
			resources.ApplyResources(cmboLayer, "cmboLayer");
			cmboLayer.Name = "cmboLayer";
			cmboLayer.Sorted = true;
			// 
			// lblLayer
			// 
			resources.ApplyResources(lblLayer, "lblLayer");
			lblLayer.Name = "lblLayer";
			// 
			// btnCancel
			// 
			btnCancel.DialogResult = DialogResult.Cancel;
			resources.ApplyResources(btnCancel, "btnCancel");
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
			// cmboSchriftstil
			// 
			cmboSchriftstil.DropDownStyle = ComboBoxStyle.DropDownList;
			cmboSchriftstil.FormattingEnabled = true;
			resources.ApplyResources(cmboSchriftstil, "cmboSchriftstil");
			cmboSchriftstil.Name = "cmboSchriftstil";
			cmboSchriftstil.Sorted = true;
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// cmboHydrZustandVerfahren
			// 
			cmboHydrZustandVerfahren.DropDownStyle = ComboBoxStyle.DropDownList;
			cmboHydrZustandVerfahren.FormattingEnabled = true;
			resources.ApplyResources(cmboHydrZustandVerfahren, "cmboHydrZustandVerfahren");
			cmboHydrZustandVerfahren.Name = "cmboHydrZustandVerfahren";
			cmboHydrZustandVerfahren.Sorted = true;
			// 
			// FrmHydrlZustandsKlsf
			// 
			AcceptButton = btnOK;
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = btnCancel;
			Controls.Add(cmboHydrZustandVerfahren);
			Controls.Add(label1);
			Controls.Add(cmboSchriftstil);
			Controls.Add(btnHelp);
			Controls.Add(btnCancel);
			Controls.Add(lblLayer);
			Controls.Add(cmboLayer);
			Controls.Add(checkBox1);
			Controls.Add(btnOK);
			Controls.Add(lblVerfahren);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FrmHydrlZustandsKlsf";
			Load += FrmHydrlZustandsKlsf_Load;
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
