/*
 * Designer-only panel for an IsyBauwerkDO. It binds a combination-facility field and four
 * treatment-kind fields through DataClass and DataMember. The four treatment fields take their
 * choices from BehandlungsartType and store ByteWert.
 */
using Evdania.Extran.Data.DataObjects;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.IsyLtg
{
	public class UCIsyBehandlungsanlage : UserControl
	{
        public UCIsyBehandlungsanlage()
        {
			InitializeComponent();
        }

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The controls are added in reverse order of their creation.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIsyBehandlungsanlage));
			this.ucKombinationsanlage = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucAnl1Behandlungsart = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucAnl2Behandlungsart = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucAnl3Behandlungsart = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.ucAnl4Behandlungsart = new Evdania.Gui.Forms.EvdaniaUserControl();
			this.SuspendLayout();
			// 
			// ucKombinationsanlage
			// 
			this.ucKombinationsanlage.DataClass = "IsyBauwerkDO";
			this.ucKombinationsanlage.DataMember = "Kombinationsanlage";
			resources.ApplyResources(this.ucKombinationsanlage, "ucKombinationsanlage");
			this.ucKombinationsanlage.FillComboWithChild = false;
			this.ucKombinationsanlage.GesamteBreite = false;
			this.ucKombinationsanlage.IndexDataControl = 3;
			this.ucKombinationsanlage.IstDateinameExport = false;
			this.ucKombinationsanlage.IstDateinameImport = false;
			this.ucKombinationsanlage.Isy_DisplayMember = "WertBedeutung";
			this.ucKombinationsanlage.Isy_Nullable = true;
			this.ucKombinationsanlage.Isy_TypeName = null;
			this.ucKombinationsanlage.Isy_ValueMember = null;
			this.ucKombinationsanlage.KeineEinheit = false;
			this.ucKombinationsanlage.Multiline = false;
			this.ucKombinationsanlage.Name = "ucKombinationsanlage";
			this.ucKombinationsanlage.RefCombo_EntityInListCondition = null;
			this.ucKombinationsanlage.ReferenzAlsCombobox = false;
			this.ucKombinationsanlage.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucKombinationsanlage.StringAlsCombobox = false;
			this.ucKombinationsanlage.UseCompatibleTextRendering = false;
			// 
			// ucAnl1Behandlungsart
			// 
			this.ucAnl1Behandlungsart.DataClass = "IsyBauwerkDO";
			this.ucAnl1Behandlungsart.DataMember = "Anl1Behandlungsart";
			resources.ApplyResources(this.ucAnl1Behandlungsart, "ucAnl1Behandlungsart");
			this.ucAnl1Behandlungsart.FillComboWithChild = false;
			this.ucAnl1Behandlungsart.GesamteBreite = false;
			this.ucAnl1Behandlungsart.IndexDataControl = 3;
			this.ucAnl1Behandlungsart.IstDateinameExport = false;
			this.ucAnl1Behandlungsart.IstDateinameImport = false;
			this.ucAnl1Behandlungsart.Isy_DisplayMember = "WertBedeutung";
			this.ucAnl1Behandlungsart.Isy_Nullable = true;
			this.ucAnl1Behandlungsart.Isy_TypeName = "BehandlungsartType";
			this.ucAnl1Behandlungsart.Isy_ValueMember = "ByteWert";
			this.ucAnl1Behandlungsart.KeineEinheit = false;
			this.ucAnl1Behandlungsart.Multiline = false;
			this.ucAnl1Behandlungsart.Name = "ucAnl1Behandlungsart";
			this.ucAnl1Behandlungsart.RefCombo_EntityInListCondition = null;
			this.ucAnl1Behandlungsart.ReferenzAlsCombobox = false;
			this.ucAnl1Behandlungsart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucAnl1Behandlungsart.StringAlsCombobox = false;
			this.ucAnl1Behandlungsart.UseCompatibleTextRendering = false;
			// 
			// ucAnl2Behandlungsart
			// 
			this.ucAnl2Behandlungsart.DataClass = "IsyBauwerkDO";
			this.ucAnl2Behandlungsart.DataMember = "Anl2Behandlungsart";
			resources.ApplyResources(this.ucAnl2Behandlungsart, "ucAnl2Behandlungsart");
			this.ucAnl2Behandlungsart.FillComboWithChild = false;
			this.ucAnl2Behandlungsart.GesamteBreite = false;
			this.ucAnl2Behandlungsart.IndexDataControl = 3;
			this.ucAnl2Behandlungsart.IstDateinameExport = false;
			this.ucAnl2Behandlungsart.IstDateinameImport = false;
			this.ucAnl2Behandlungsart.Isy_DisplayMember = "WertBedeutung";
			this.ucAnl2Behandlungsart.Isy_Nullable = true;
			this.ucAnl2Behandlungsart.Isy_TypeName = "BehandlungsartType";
			this.ucAnl2Behandlungsart.Isy_ValueMember = "ByteWert";
			this.ucAnl2Behandlungsart.KeineEinheit = false;
			this.ucAnl2Behandlungsart.Multiline = false;
			this.ucAnl2Behandlungsart.Name = "ucAnl2Behandlungsart";
			this.ucAnl2Behandlungsart.RefCombo_EntityInListCondition = null;
			this.ucAnl2Behandlungsart.ReferenzAlsCombobox = false;
			this.ucAnl2Behandlungsart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucAnl2Behandlungsart.StringAlsCombobox = false;
			this.ucAnl2Behandlungsart.UseCompatibleTextRendering = false;
			// 
			// ucAnl3Behandlungsart
			// 
			this.ucAnl3Behandlungsart.DataClass = "IsyBauwerkDO";
			this.ucAnl3Behandlungsart.DataMember = "Anl3Behandlungsart";
			resources.ApplyResources(this.ucAnl3Behandlungsart, "ucAnl3Behandlungsart");
			this.ucAnl3Behandlungsart.FillComboWithChild = false;
			this.ucAnl3Behandlungsart.GesamteBreite = false;
			this.ucAnl3Behandlungsart.IndexDataControl = 3;
			this.ucAnl3Behandlungsart.IstDateinameExport = false;
			this.ucAnl3Behandlungsart.IstDateinameImport = false;
			this.ucAnl3Behandlungsart.Isy_DisplayMember = "WertBedeutung";
			this.ucAnl3Behandlungsart.Isy_Nullable = true;
			this.ucAnl3Behandlungsart.Isy_TypeName = "BehandlungsartType";
			this.ucAnl3Behandlungsart.Isy_ValueMember = "ByteWert";
			this.ucAnl3Behandlungsart.KeineEinheit = false;
			this.ucAnl3Behandlungsart.Multiline = false;
			this.ucAnl3Behandlungsart.Name = "ucAnl3Behandlungsart";
			this.ucAnl3Behandlungsart.RefCombo_EntityInListCondition = null;
			this.ucAnl3Behandlungsart.ReferenzAlsCombobox = false;
			this.ucAnl3Behandlungsart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucAnl3Behandlungsart.StringAlsCombobox = false;
			this.ucAnl3Behandlungsart.UseCompatibleTextRendering = false;
			// 
			// ucAnl4Behandlungsart
			// 
			this.ucAnl4Behandlungsart.DataClass = "IsyBauwerkDO";
			this.ucAnl4Behandlungsart.DataMember = "Anl4Behandlungsart";
			resources.ApplyResources(this.ucAnl4Behandlungsart, "ucAnl4Behandlungsart");
			this.ucAnl4Behandlungsart.FillComboWithChild = false;
			this.ucAnl4Behandlungsart.GesamteBreite = false;
			this.ucAnl4Behandlungsart.IndexDataControl = 3;
			this.ucAnl4Behandlungsart.IstDateinameExport = false;
			this.ucAnl4Behandlungsart.IstDateinameImport = false;
			this.ucAnl4Behandlungsart.Isy_DisplayMember = "WertBedeutung";
			this.ucAnl4Behandlungsart.Isy_Nullable = true;
			this.ucAnl4Behandlungsart.Isy_TypeName = "BehandlungsartType";
			this.ucAnl4Behandlungsart.Isy_ValueMember = "ByteWert";
			this.ucAnl4Behandlungsart.KeineEinheit = false;
			this.ucAnl4Behandlungsart.Multiline = false;
			this.ucAnl4Behandlungsart.Name = "ucAnl4Behandlungsart";
			this.ucAnl4Behandlungsart.RefCombo_EntityInListCondition = null;
			this.ucAnl4Behandlungsart.ReferenzAlsCombobox = false;
			this.ucAnl4Behandlungsart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucAnl4Behandlungsart.StringAlsCombobox = false;
			this.ucAnl4Behandlungsart.UseCompatibleTextRendering = false;
			// 
			// UCIsyBehandlungsanlage
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ucAnl4Behandlungsart);
			this.Controls.Add(this.ucAnl3Behandlungsart);
			this.Controls.Add(this.ucAnl2Behandlungsart);
			this.Controls.Add(this.ucAnl1Behandlungsart);
			this.Controls.Add(this.ucKombinationsanlage);
			this.Name = "UCIsyBehandlungsanlage";
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components;

		private Evdania.Gui.Forms.EvdaniaUserControl ucKombinationsanlage;
		private Evdania.Gui.Forms.EvdaniaUserControl ucAnl1Behandlungsart;
		private Evdania.Gui.Forms.EvdaniaUserControl ucAnl2Behandlungsart;
		private Evdania.Gui.Forms.EvdaniaUserControl ucAnl3Behandlungsart;
		private Evdania.Gui.Forms.EvdaniaUserControl ucAnl4Behandlungsart;
		#endregion
	}
}
