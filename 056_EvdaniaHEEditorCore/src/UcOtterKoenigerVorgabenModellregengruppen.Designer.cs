namespace Evdania.HE_Editor.Core;

public partial class UcOtterKoenigerVorgabenModellregengruppen
{
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Designer generated code

	private void InitializeComponent()
	{
			components = new System.ComponentModel.Container();
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(UcOtterKoenigerVorgabenModellregengruppen));
			lblZentrierArt = new System.Windows.Forms.Label();
			rbOtterKoenigerSchwerpunkt = new System.Windows.Forms.RadioButton();
			rbSchaardtMaximum = new System.Windows.Forms.RadioButton();
			ucWiederkehrzeitMRGruppen = new Evdania.Gui.Forms.EvdaniaPropertyPanel(components);
			evdaniaTextBox1 = new Evdania.Gui.Forms.EvdaniaTextBox();
			evdaniaLabel_Name1 = new Evdania.Gui.Forms.EvdaniaLabel_Name(components);
			evdaniaLabel_Unit1 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(components);
			ucTrockenaequivalent = new Evdania.Gui.Forms.EvdaniaPropertyPanel(components);
			evdaniaTextBox2 = new Evdania.Gui.Forms.EvdaniaTextBox();
			evdaniaLabel_Name2 = new Evdania.Gui.Forms.EvdaniaLabel_Name(components);
			evdaniaLabel_Unit2 = new Evdania.Gui.Forms.EvdaniaLabel_Unit(components);
			ucRegenreihe = new Evdania.Gui.Forms.EvdaniaUserControl();
			label1 = new System.Windows.Forms.Label();
			tbJahreRegenreihe = new System.Windows.Forms.TextBox();
			lblJahre = new System.Windows.Forms.Label();
			btnSerieErzeugen = new System.Windows.Forms.Button();
			ucWiederkehrzeitMRGruppen.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)evdaniaTextBox1).BeginInit();
			ucTrockenaequivalent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)evdaniaTextBox2).BeginInit();
			SuspendLayout();
			// 
			// lblZentrierArt
			// 
			resources.ApplyResources(lblZentrierArt, "lblZentrierArt");
			lblZentrierArt.Name = "lblZentrierArt";
			// 
			// rbOtterKoenigerSchwerpunkt
			// 
			resources.ApplyResources(rbOtterKoenigerSchwerpunkt, "rbOtterKoenigerSchwerpunkt");
			rbOtterKoenigerSchwerpunkt.Name = "rbOtterKoenigerSchwerpunkt";
			rbOtterKoenigerSchwerpunkt.TabStop = true;
			rbOtterKoenigerSchwerpunkt.UseVisualStyleBackColor = true;
			// 
			// rbSchaardtMaximum
			// 
			resources.ApplyResources(rbSchaardtMaximum, "rbSchaardtMaximum");
			rbSchaardtMaximum.Name = "rbSchaardtMaximum";
			rbSchaardtMaximum.TabStop = true;
			rbSchaardtMaximum.UseVisualStyleBackColor = true;
			// 
			// ucWiederkehrzeitMRGruppen
			// 
			ucWiederkehrzeitMRGruppen.Controls.Add(evdaniaTextBox1);
			ucWiederkehrzeitMRGruppen.Controls.Add(evdaniaLabel_Name1);
			ucWiederkehrzeitMRGruppen.Controls.Add(evdaniaLabel_Unit1);
			ucWiederkehrzeitMRGruppen.DataClass = "OtterKoenigerParametersatzDO";
			ucWiederkehrzeitMRGruppen.DataMember = "Wiederkehrzeit";
			resources.ApplyResources(ucWiederkehrzeitMRGruppen, "ucWiederkehrzeitMRGruppen");
			ucWiederkehrzeitMRGruppen.FillComboWithChild = false;
			ucWiederkehrzeitMRGruppen.IstDateinameExport = false;
			ucWiederkehrzeitMRGruppen.IstDateinameImport = false;
			ucWiederkehrzeitMRGruppen.Isy_DisplayMember = "WertBedeutung";
			ucWiederkehrzeitMRGruppen.Isy_Nullable = true;
			ucWiederkehrzeitMRGruppen.Isy_TypeName = null;
			ucWiederkehrzeitMRGruppen.Isy_ValueMember = null;
			ucWiederkehrzeitMRGruppen.Name = "ucWiederkehrzeitMRGruppen";
			ucWiederkehrzeitMRGruppen.RefCombo_EntityInListCondition = null;
			ucWiederkehrzeitMRGruppen.ReferenzAlsCombobox = false;
			ucWiederkehrzeitMRGruppen.StringAlsCombobox = false;
			ucWiederkehrzeitMRGruppen.UseCompatibleTextRendering = false;
			// 
			// evdaniaTextBox1
			// 
			resources.ApplyResources(evdaniaTextBox1, "evdaniaTextBox1");
			evdaniaTextBox1.Name = "evdaniaTextBox1";
			evdaniaTextBox1.NameEvdaniaComponent = null;
			// 
			// evdaniaLabel_Name1
			// 
			resources.ApplyResources(evdaniaLabel_Name1, "evdaniaLabel_Name1");
			evdaniaLabel_Name1.DataMember = null;
			evdaniaLabel_Name1.Name = "evdaniaLabel_Name1";
			evdaniaLabel_Name1.NameEvdaniaComponent = null;
			// 
			// evdaniaLabel_Unit1
			// 
			resources.ApplyResources(evdaniaLabel_Unit1, "evdaniaLabel_Unit1");
			evdaniaLabel_Unit1.DataMember = null;
			evdaniaLabel_Unit1.Name = "evdaniaLabel_Unit1";
			evdaniaLabel_Unit1.NameEvdaniaComponent = null;
			// 
			// ucTrockenaequivalent
			// 
			ucTrockenaequivalent.Controls.Add(evdaniaTextBox2);
			ucTrockenaequivalent.Controls.Add(evdaniaLabel_Name2);
			ucTrockenaequivalent.Controls.Add(evdaniaLabel_Unit2);
			ucTrockenaequivalent.DataClass = "OtterKoenigerParametersatzDO";
			ucTrockenaequivalent.DataMember = "Trockenaequivalent";
			resources.ApplyResources(ucTrockenaequivalent, "ucTrockenaequivalent");
			ucTrockenaequivalent.FillComboWithChild = false;
			ucTrockenaequivalent.IstDateinameExport = false;
			ucTrockenaequivalent.IstDateinameImport = false;
			ucTrockenaequivalent.Isy_DisplayMember = "WertBedeutung";
			ucTrockenaequivalent.Isy_Nullable = true;
			ucTrockenaequivalent.Isy_TypeName = null;
			ucTrockenaequivalent.Isy_ValueMember = null;
			ucTrockenaequivalent.Name = "ucTrockenaequivalent";
			ucTrockenaequivalent.RefCombo_EntityInListCondition = null;
			ucTrockenaequivalent.ReferenzAlsCombobox = false;
			ucTrockenaequivalent.StringAlsCombobox = false;
			ucTrockenaequivalent.UseCompatibleTextRendering = false;
			// 
			// evdaniaTextBox2
			// 
			resources.ApplyResources(evdaniaTextBox2, "evdaniaTextBox2");
			evdaniaTextBox2.Name = "evdaniaTextBox2";
			evdaniaTextBox2.NameEvdaniaComponent = null;
			// 
			// evdaniaLabel_Name2
			// 
			resources.ApplyResources(evdaniaLabel_Name2, "evdaniaLabel_Name2");
			evdaniaLabel_Name2.DataMember = null;
			evdaniaLabel_Name2.Name = "evdaniaLabel_Name2";
			evdaniaLabel_Name2.NameEvdaniaComponent = null;
			// 
			// evdaniaLabel_Unit2
			// 
			resources.ApplyResources(evdaniaLabel_Unit2, "evdaniaLabel_Unit2");
			evdaniaLabel_Unit2.DataMember = null;
			evdaniaLabel_Unit2.Name = "evdaniaLabel_Unit2";
			evdaniaLabel_Unit2.NameEvdaniaComponent = null;
			// 
			// ucRegenreihe
			// 
			ucRegenreihe.DataClass = "OtterKoenigerParametersatzDO";
			ucRegenreihe.DataMember = "Regenreihe";
			resources.ApplyResources(ucRegenreihe, "ucRegenreihe");
			ucRegenreihe.DisplayNameLabel = "Regenreihe";
			ucRegenreihe.FillComboWithChild = false;
			ucRegenreihe.GesamteBreite = false;
			ucRegenreihe.IndexDataControl = 2;
			ucRegenreihe.IstDateinameExport = false;
			ucRegenreihe.IstDateinameImport = false;
			ucRegenreihe.Isy_DisplayMember = "WertBedeutung";
			ucRegenreihe.Isy_Nullable = true;
			ucRegenreihe.Isy_TypeName = null;
			ucRegenreihe.Isy_ValueMember = null;
			ucRegenreihe.KeineEinheit = false;
			ucRegenreihe.Multiline = false;
			ucRegenreihe.Name = "ucRegenreihe";
			ucRegenreihe.RefCombo_EntityInListCondition = null;
			ucRegenreihe.ReferenzAlsCombobox = true;
			ucRegenreihe.ReferenzAlsComboboxNullable = false;
			ucRegenreihe.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			ucRegenreihe.StringAlsCombobox = false;
			ucRegenreihe.UseCompatibleTextRendering = false;
			// 
			// label1
			// 
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			// 
			// tbJahreRegenreihe
			// 
			resources.ApplyResources(tbJahreRegenreihe, "tbJahreRegenreihe");
			tbJahreRegenreihe.Name = "tbJahreRegenreihe";
			tbJahreRegenreihe.ReadOnly = true;
			// 
			// lblJahre
			// 
			resources.ApplyResources(lblJahre, "lblJahre");
			lblJahre.Name = "lblJahre";
			// 
			// btnSerieErzeugen
			// 
			resources.ApplyResources(btnSerieErzeugen, "btnSerieErzeugen");
			btnSerieErzeugen.Name = "btnSerieErzeugen";
			btnSerieErzeugen.UseVisualStyleBackColor = true;
			btnSerieErzeugen.Click += btnSerieErzeugen_Click;
			// 
			// UcOtterKoenigerVorgabenModellregengruppen
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			Controls.Add(btnSerieErzeugen);
			Controls.Add(lblJahre);
			Controls.Add(tbJahreRegenreihe);
			Controls.Add(label1);
			Controls.Add(ucRegenreihe);
			Controls.Add(ucTrockenaequivalent);
			Controls.Add(ucWiederkehrzeitMRGruppen);
			Controls.Add(rbSchaardtMaximum);
			Controls.Add(rbOtterKoenigerSchwerpunkt);
			Controls.Add(lblZentrierArt);
			Name = "UcOtterKoenigerVorgabenModellregengruppen";
			ucWiederkehrzeitMRGruppen.ResumeLayout(false);
			ucWiederkehrzeitMRGruppen.PerformLayout();
			((System.ComponentModel.ISupportInitialize)evdaniaTextBox1).EndInit();
			ucTrockenaequivalent.ResumeLayout(false);
			ucTrockenaequivalent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)evdaniaTextBox2).EndInit();
			ResumeLayout(false);
			PerformLayout();
	}

	#endregion

	private System.Windows.Forms.Label lblZentrierArt;
	private System.Windows.Forms.RadioButton rbOtterKoenigerSchwerpunkt;
	private System.Windows.Forms.RadioButton rbSchaardtMaximum;
	private Evdania.Gui.Forms.EvdaniaPropertyPanel ucWiederkehrzeitMRGruppen;
	private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextBox1;
	private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name1;
	private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit1;
	private Evdania.Gui.Forms.EvdaniaPropertyPanel ucTrockenaequivalent;
	private Evdania.Gui.Forms.EvdaniaTextBox evdaniaTextBox2;
	private Evdania.Gui.Forms.EvdaniaLabel_Name evdaniaLabel_Name2;
	private Evdania.Gui.Forms.EvdaniaLabel_Unit evdaniaLabel_Unit2;
	private Evdania.Gui.Forms.EvdaniaUserControl ucRegenreihe;
	private System.Windows.Forms.Label label1;
	private System.Windows.Forms.TextBox tbJahreRegenreihe;
	private System.Windows.Forms.Label lblJahre;
	private System.Windows.Forms.Button btnSerieErzeugen;
}
