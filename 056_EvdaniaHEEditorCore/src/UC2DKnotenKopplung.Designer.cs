using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using C1.Win.TrueDBGrid;

namespace Evdania.HE_Editor.Core
{
	public partial class UC2DKnotenKopplung
	{
		///<summary>Requireddesignervariable.</summary>
		private System.ComponentModel.IContainer components = null;
        private EvdaniaUserControl ucSchluckvermoegen;
        private EvdaniaUserControl ucKopplungsknoten;
        private KnotenDO Current { get; set; }
        #region Komponenten-Designer-generierter Code

        /// <summary>
        /// InitializerequiredforWindows.FormdesignerSupport.
        /// </summary>
        private void InitializeComponent()
		{
            this.ucSchluckvermoegen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKopplungsknoten = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucSchluckvermoegen
            // 
            this.ucSchluckvermoegen.ControlPosition = 150;
            this.ucSchluckvermoegen.DataMember = "Schluckvermoegen";
            this.ucSchluckvermoegen.DisplayName = "Schluckvermögen";
            this.ucSchluckvermoegen.DisplayNameLabel = "Schluckvermögen";
            this.ucSchluckvermoegen.FillComboWithChild = false;
            this.ucSchluckvermoegen.GesamteBreite = false;
            this.ucSchluckvermoegen.IndexDataControl = 1;
            this.ucSchluckvermoegen.IstDateinameExport = false;
            this.ucSchluckvermoegen.IstDateinameImport = false;
            this.ucSchluckvermoegen.Isy_DisplayMember = "WertBedeutung";
            this.ucSchluckvermoegen.Isy_Nullable = true;
            this.ucSchluckvermoegen.Isy_TypeName = null;
            this.ucSchluckvermoegen.Isy_ValueMember = null;
            this.ucSchluckvermoegen.KeineEinheit = false;
            this.ucSchluckvermoegen.Location = new System.Drawing.Point(3, 31);
            this.ucSchluckvermoegen.Multiline = false;
            this.ucSchluckvermoegen.Name = "ucSchluckvermoegen";
            this.ucSchluckvermoegen.RefCombo_EntityInListCondition = null;
            this.ucSchluckvermoegen.ReferenzAlsCombobox = false;
            this.ucSchluckvermoegen.ReferenzAlsComboboxNullable = false;
            this.ucSchluckvermoegen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucSchluckvermoegen.Size = new System.Drawing.Size(278, 22);
            this.ucSchluckvermoegen.StringAlsCombobox = false;
            this.ucSchluckvermoegen.TabIndex = 3;
            this.ucSchluckvermoegen.UseCompatibleTextRendering = false;
            // 
            // ucKopplungsknoten
            // 
            this.ucKopplungsknoten.ControlPosition = 150;
            this.ucKopplungsknoten.DataMember = "Kopplung2D";
            this.ucKopplungsknoten.DisplayName = "2D-Kopplungsknoten";
            this.ucKopplungsknoten.DisplayNameLabel = "2D-Kopplungsknoten";
            this.ucKopplungsknoten.FillComboWithChild = false;
            this.ucKopplungsknoten.GesamteBreite = false;
            this.ucKopplungsknoten.IndexDataControl = 1;
            this.ucKopplungsknoten.IstDateinameExport = false;
            this.ucKopplungsknoten.IstDateinameImport = false;
            this.ucKopplungsknoten.Isy_DisplayMember = "WertBedeutung";
            this.ucKopplungsknoten.Isy_Nullable = true;
            this.ucKopplungsknoten.Isy_TypeName = null;
            this.ucKopplungsknoten.Isy_ValueMember = null;
            this.ucKopplungsknoten.KeineEinheit = false;
            this.ucKopplungsknoten.Location = new System.Drawing.Point(3, 3);
            this.ucKopplungsknoten.Multiline = false;
            this.ucKopplungsknoten.Name = "ucKopplungsknoten";
            this.ucKopplungsknoten.RefCombo_EntityInListCondition = null;
            this.ucKopplungsknoten.ReferenzAlsCombobox = false;
            this.ucKopplungsknoten.ReferenzAlsComboboxNullable = false;
            this.ucKopplungsknoten.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKopplungsknoten.Size = new System.Drawing.Size(278, 22);
            this.ucKopplungsknoten.StringAlsCombobox = false;
            this.ucKopplungsknoten.TabIndex = 2;
            this.ucKopplungsknoten.UseCompatibleTextRendering = false;
            // 
            // UC2DKnotenKopplung
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucSchluckvermoegen);
            this.Controls.Add(this.ucKopplungsknoten);
            this.Name = "UC2DKnotenKopplung";
            this.Size = new System.Drawing.Size(298, 56);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
