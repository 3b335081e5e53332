/*
 * FrmIsySchacht is a fixed dialog for an IsySchachtDO. It shows name and comment fields plus
 * Rechts, Hoch and Schacht, all bound through the FrmObjektdialog base. ShowHelp shows a fixed
 * help text in a message box.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.Gui.Forms;
using Evdania.Coloring;

namespace Evdania.HE_Editor.Core.IsyLtg
{
	/// <summary>
	/// Summary description for frmIsySchacht.
	/// </summary>
	public class FrmIsySchacht :   ObjectIsySchachtDO
	{
		#region Windows-Code
		private System.ComponentModel.IContainer components;
	  private UCNameKommentar ucNameKommentar1;
    private EvdaniaUserControl ucRechtswert;
    private EvdaniaUserControl ucHochwert;
    private EvdaniaUserControl ucSchacht; 

		public FrmIsySchacht()
		{
			//
			// Required for supportWindows Form Designer
      //
      InitializeComponent();

		}
    /// <summary>
    /// The German text says the object is created when a node object for a pipe is made from a
    /// model-database node. It also says it may be deleted only when no related pipe or shaft
    /// exists.
    /// </summary>
    public override void ShowHelp()
    {
      MessageBox.Show("Dieses Objekt wird erstellt, wenn aus einem Knotenobjekt der Modelldatenbank, ein Knotenobjekt für eine Leitung erzeugt wird. " +
                      "Es kann gelöscht werden, wenn keine zugehörige Leitung und zugehöriger Schacht vorhanden sind.");
    }
		/// <summary>
		/// Clean up resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// bindingSource1, errorProvider1 and warningProvider come from the base dialog, so they
		/// are wrapped in BeginInit/EndInit here. Each SetChildIndex(…, 0) puts its control in
		/// front of the ones before it. The final order is ucSchacht, ucHochwert, ucRechtswert,
		/// ucNameKommentar1.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIsySchacht));
			this.ucHochwert = new EvdaniaUserControl();
			this.ucNameKommentar1 = new UCNameKommentar();
			this.ucRechtswert = new EvdaniaUserControl();
			this.ucSchacht = new EvdaniaUserControl();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// ucNameKommentar1
			// 
			resources.ApplyResources(this.ucNameKommentar1, "ucNameKommentar1");
			this.ucNameKommentar1.Name = "ucNameKommentar1";
			// 
			// ucHochwert
			// 
			this.ucHochwert.DataClass = "IsySchachtDO";
			this.ucHochwert.DataMember = "Hoch";
			resources.ApplyResources(this.ucHochwert, "ucHochwert");
			this.ucHochwert.FillComboWithChild = false;
			this.ucHochwert.GesamteBreite = false;
			this.ucHochwert.IndexDataControl = 4;
			this.ucHochwert.IstDateinameExport = false;
			this.ucHochwert.IstDateinameImport = false;
			this.ucHochwert.Isy_DisplayMember = "WertBedeutung";
			this.ucHochwert.Isy_Nullable = true;
			this.ucHochwert.Isy_TypeName = null;
			this.ucHochwert.Isy_ValueMember = null;
			this.ucHochwert.KeineEinheit = false;
			this.ucHochwert.Multiline = false;
			this.ucHochwert.Name = "ucHochwert";
			this.ucHochwert.RefCombo_EntityInListCondition = null;
			this.ucHochwert.ReferenzAlsCombobox = false;
			this.ucHochwert.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucHochwert.StringAlsCombobox = false;
			this.ucHochwert.UseCompatibleTextRendering = false;
			// 
			// ucRechtswert
			// 
			this.ucRechtswert.DataClass = "IsySchachtDO";
			this.ucRechtswert.DataMember = "Rechts";
			resources.ApplyResources(this.ucRechtswert, "ucRechtswert");
			this.ucRechtswert.FillComboWithChild = false;
			this.ucRechtswert.GesamteBreite = false;
			this.ucRechtswert.IndexDataControl = 4;
			this.ucRechtswert.IstDateinameExport = false;
			this.ucRechtswert.IstDateinameImport = false;
			this.ucRechtswert.Isy_DisplayMember = "WertBedeutung";
			this.ucRechtswert.Isy_Nullable = true;
			this.ucRechtswert.Isy_TypeName = null;
			this.ucRechtswert.Isy_ValueMember = null;
			this.ucRechtswert.KeineEinheit = false;
			this.ucRechtswert.Multiline = false;
			this.ucRechtswert.Name = "ucRechtswert";
			this.ucRechtswert.RefCombo_EntityInListCondition = null;
			this.ucRechtswert.ReferenzAlsCombobox = false;
			this.ucRechtswert.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucRechtswert.StringAlsCombobox = false;
			this.ucRechtswert.UseCompatibleTextRendering = false;
			// 
			// ucSchacht
			// 
			this.ucSchacht.DataClass = "IsySchachtDO";
			this.ucSchacht.DataMember = "Schacht";
			resources.ApplyResources(this.ucSchacht, "ucSchacht");
			this.ucSchacht.FillComboWithChild = false;
			this.ucSchacht.GesamteBreite = false;
			this.ucSchacht.IndexDataControl = 4;
			this.ucSchacht.IstDateinameExport = false;
			this.ucSchacht.IstDateinameImport = false;
			this.ucSchacht.Isy_DisplayMember = "WertBedeutung";
			this.ucSchacht.Isy_Nullable = true;
			this.ucSchacht.Isy_TypeName = null;
			this.ucSchacht.Isy_ValueMember = null;
			this.ucSchacht.KeineEinheit = false;
			this.ucSchacht.Multiline = false;
			this.ucSchacht.Name = "ucSchacht";
			this.ucSchacht.RefCombo_EntityInListCondition = null;
			this.ucSchacht.ReferenzAlsCombobox = false;
			this.ucSchacht.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
			this.ucSchacht.StringAlsCombobox = false;
			this.ucSchacht.UseCompatibleTextRendering = false;
			// 
			// FrmIsySchacht
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.None;
			this.Controls.Add(this.ucSchacht);
			this.Controls.Add(this.ucHochwert);
			this.Controls.Add(this.ucRechtswert);
			this.Controls.Add(this.ucNameKommentar1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "FrmIsySchacht";
			this.Controls.SetChildIndex(this.ucNameKommentar1, 0);
			this.Controls.SetChildIndex(this.ucRechtswert, 0);
			this.Controls.SetChildIndex(this.ucHochwert, 0);
			this.Controls.SetChildIndex(this.ucSchacht, 0);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}  
  /// <summary>
  /// Form, das zum Bearbeiten und Anzuzeigen von DataObject's verwendet wird
  /// </summary>
  public class ObjectIsySchachtDO : FrmObjektdialog<IsySchachtDO>
  {

    #region Konstruktoren und Destruktoren
    /// <summary>
    /// Konstruktor für ientityobject (Standard)
    /// </summary>
    public ObjectIsySchachtDO()
      : base()
    {
    } 
    #endregion
  } 
} 
