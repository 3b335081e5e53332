namespace Evdania.HE_Editor.Core
{
    partial class UCGipsTextProperties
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGipsTextProperties));
            this.ucTPPHeight = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTPWidthFactor = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucTPTextStyle = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.groupBoxTextEigenschaften = new System.Windows.Forms.GroupBox();
            this.ucTPAttachment = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.btnTextstil = new System.Windows.Forms.Button();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxTextEigenschaften.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // ucTPPHeight
            // 
            this.ucTPPHeight.DataClass = "GipsLabelConfigurationDO";
            this.ucTPPHeight.DataMember = "TPHeight";
            resources.ApplyResources(this.ucTPPHeight, "ucTPPHeight");
            this.ucTPPHeight.FillComboWithChild = false;
            this.ucTPPHeight.GesamteBreite = false;
            this.ucTPPHeight.IndexDataControl = 3;
            this.ucTPPHeight.IstDateinameExport = false;
            this.ucTPPHeight.IstDateinameImport = false;
            this.ucTPPHeight.Isy_DisplayMember = "WertBedeutung";
            this.ucTPPHeight.Isy_Nullable = true;
            this.ucTPPHeight.Isy_TypeName = null;
            this.ucTPPHeight.Isy_ValueMember = null;
            this.ucTPPHeight.KeineEinheit = false;
            this.ucTPPHeight.Multiline = false;
            this.ucTPPHeight.Name = "ucTPPHeight";
            this.ucTPPHeight.RefCombo_EntityInListCondition = null;
            this.ucTPPHeight.ReferenzAlsCombobox = false;
            this.ucTPPHeight.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTPPHeight.StringAlsCombobox = false;
            this.ucTPPHeight.UseCompatibleTextRendering = false;
            // 
            // ucTPWidthFactor
            // 
            this.ucTPWidthFactor.DataClass = "GipsLabelConfigurationDO";
            this.ucTPWidthFactor.DataMember = "TPWidthFactor";
            resources.ApplyResources(this.ucTPWidthFactor, "ucTPWidthFactor");
            this.ucTPWidthFactor.FillComboWithChild = false;
            this.ucTPWidthFactor.GesamteBreite = false;
            this.ucTPWidthFactor.IndexDataControl = 3;
            this.ucTPWidthFactor.IstDateinameExport = false;
            this.ucTPWidthFactor.IstDateinameImport = false;
            this.ucTPWidthFactor.Isy_DisplayMember = "WertBedeutung";
            this.ucTPWidthFactor.Isy_Nullable = true;
            this.ucTPWidthFactor.Isy_TypeName = null;
            this.ucTPWidthFactor.Isy_ValueMember = null;
            this.ucTPWidthFactor.KeineEinheit = false;
            this.ucTPWidthFactor.Multiline = false;
            this.ucTPWidthFactor.Name = "ucTPWidthFactor";
            this.ucTPWidthFactor.RefCombo_EntityInListCondition = null;
            this.ucTPWidthFactor.ReferenzAlsCombobox = false;
            this.ucTPWidthFactor.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTPWidthFactor.StringAlsCombobox = false;
            this.ucTPWidthFactor.UseCompatibleTextRendering = false;
            // 
            // ucTPTextStyle
            // 
            this.ucTPTextStyle.DataClass = "GipsLabelConfigurationDO";
            this.ucTPTextStyle.DataMember = "TPTextStyle";
            resources.ApplyResources(this.ucTPTextStyle, "ucTPTextStyle");
            this.ucTPTextStyle.FillComboWithChild = false;
            this.ucTPTextStyle.GesamteBreite = false;
            this.ucTPTextStyle.IndexDataControl = 3;
            this.ucTPTextStyle.IstDateinameExport = false;
            this.ucTPTextStyle.IstDateinameImport = false;
            this.ucTPTextStyle.Isy_DisplayMember = "WertBedeutung";
            this.ucTPTextStyle.Isy_Nullable = true;
            this.ucTPTextStyle.Isy_TypeName = null;
            this.ucTPTextStyle.Isy_ValueMember = null;
            this.ucTPTextStyle.KeineEinheit = false;
            this.ucTPTextStyle.Multiline = false;
            this.ucTPTextStyle.Name = "ucTPTextStyle";
            this.ucTPTextStyle.RefCombo_EntityInListCondition = null;
            this.ucTPTextStyle.ReferenzAlsCombobox = false;
            this.ucTPTextStyle.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTPTextStyle.StringAlsCombobox = true;
            this.ucTPTextStyle.UseCompatibleTextRendering = false;
            // 
            // groupBoxTextEigenschaften
            // 
            this.groupBoxTextEigenschaften.Controls.Add(this.ucTPAttachment);
            this.groupBoxTextEigenschaften.Controls.Add(this.btnTextstil);
            this.groupBoxTextEigenschaften.Controls.Add(this.ucTPTextStyle);
            this.groupBoxTextEigenschaften.Controls.Add(this.ucTPWidthFactor);
            this.groupBoxTextEigenschaften.Controls.Add(this.ucTPPHeight);
            resources.ApplyResources(this.groupBoxTextEigenschaften, "groupBoxTextEigenschaften");
            this.groupBoxTextEigenschaften.Name = "groupBoxTextEigenschaften";
            this.groupBoxTextEigenschaften.TabStop = false;
            // 
            // ucTPAttachment
            // 
            this.ucTPAttachment.DataClass = "GipsLabelConfigurationDO";
            this.ucTPAttachment.DataMember = "TPAttachment";
            resources.ApplyResources(this.ucTPAttachment, "ucTPAttachment");
            this.ucTPAttachment.FillComboWithChild = false;
            this.ucTPAttachment.GesamteBreite = false;
            this.ucTPAttachment.IndexDataControl = 3;
            this.ucTPAttachment.IstDateinameExport = false;
            this.ucTPAttachment.IstDateinameImport = false;
            this.ucTPAttachment.Isy_DisplayMember = "WertBedeutung";
            this.ucTPAttachment.Isy_Nullable = true;
            this.ucTPAttachment.Isy_TypeName = null;
            this.ucTPAttachment.Isy_ValueMember = null;
            this.ucTPAttachment.KeineEinheit = false;
            this.ucTPAttachment.Multiline = false;
            this.ucTPAttachment.Name = "ucTPAttachment";
            this.ucTPAttachment.RefCombo_EntityInListCondition = null;
            this.ucTPAttachment.ReferenzAlsCombobox = false;
            this.ucTPAttachment.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucTPAttachment.StringAlsCombobox = true;
            this.ucTPAttachment.UseCompatibleTextRendering = false;
            // 
            // btnTextstil
            // 
            this.btnTextstil.Image = global::Evdania.HE_Editor.Core.Properties.Resources.Textstil;
            resources.ApplyResources(this.btnTextstil, "btnTextstil");
            this.btnTextstil.Name = "btnTextstil";
            this.toolTip1.SetToolTip(this.btnTextstil, resources.GetString("btnTextstil.ToolTip"));
            this.btnTextstil.UseVisualStyleBackColor = true;
            this.btnTextstil.Click += new System.EventHandler(this.btnTextstil_Click);
            // 
            // UCGipsTextProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBoxTextEigenschaften);
            this.Name = "UCGipsTextProperties";
            this.groupBoxTextEigenschaften.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        private Evdania.Gui.Forms.EvdaniaUserControl ucTPPHeight;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTPWidthFactor;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTPTextStyle;
        private System.Windows.Forms.GroupBox groupBoxTextEigenschaften;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btnTextstil;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTPAttachment;
    }
}
