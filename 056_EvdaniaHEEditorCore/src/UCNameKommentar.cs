/*
 * Composite control that binds two editors to the Name and Kommentar members of ElementDO and adds
 * a label; callers can refresh both bindings or move focus to the name editor.
 */
namespace Evdania.HE_Editor.Core;

public class UCNameKommentar : Evdania.Gui.Forms.EvdaniaControlContainer
{
    private System.ComponentModel.IContainer components;
    private Evdania.Gui.Forms.EvdaniaUserControl ucName;
    private Evdania.Gui.Forms.EvdaniaUserControl ucKommentar;

    public UCNameKommentar()
    {
        this.InitializeComponent();
    }

    public void SetFocusOnName()
    {
        // Lets a dialog put the cursor straight into the name field.
        this.ucName.Focus();
    }

    public void RefreshDatabinding()
    {
        this.ucKommentar.RefreshDataBinding();
        this.ucName.RefreshDataBinding();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCNameKommentar));
        ucKommentar = new Evdania.Gui.Forms.EvdaniaUserControl();
        ucName = new Evdania.Gui.Forms.EvdaniaUserControl();
        var Label1 = new System.Windows.Forms.Label();
        SuspendLayout();
        // 
        // Label1
        // 
        resources.ApplyResources(Label1, "lblKommentar");
        Label1.Name = "lblKommentar";
        Label1.Tag = "DoSetEnable";
        // 
        // ucKommentar
        // 
        ucKommentar.DataClass = "ElementDO";
        ucKommentar.DataMember = "Kommentar";
        resources.ApplyResources(ucKommentar, "ucKommentar");
        ucKommentar.DisplayNameLabel = "Kommentar";
        ucKommentar.FillComboWithChild = false;
        ucKommentar.GesamteBreite = true;
        ucKommentar.IndexDataControl = 0;
        ucKommentar.IstDateinameExport = false;
        ucKommentar.IstDateinameImport = false;
        ucKommentar.Isy_DisplayMember = "WertBedeutung";
        ucKommentar.Isy_Nullable = true;
        ucKommentar.Isy_TypeName = null;
        ucKommentar.Isy_ValueMember = null;
        ucKommentar.KeineEinheit = true;
        ucKommentar.Multiline = true;
        ucKommentar.Name = "ucKommentar";
        ucKommentar.RefCombo_EntityInListCondition = null;
        ucKommentar.ReferenzAlsCombobox = false;
        ucKommentar.ReferenzAlsComboboxNullable = false;
        ucKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.Both;
        ucKommentar.StringAlsCombobox = false;
        ucKommentar.UseCompatibleTextRendering = false;
        // 
        // ucName
        // 
        ucName.DataClass = "ElementDO";
        ucName.DataMember = "Name";
        resources.ApplyResources(ucName, "ucName");
        ucName.DisplayNameLabel = "Name";
        ucName.FillComboWithChild = false;
        ucName.GesamteBreite = false;
        ucName.IndexDataControl = 1;
        ucName.IstDateinameExport = false;
        ucName.IstDateinameImport = false;
        ucName.Isy_DisplayMember = "WertBedeutung";
        ucName.Isy_Nullable = true;
        ucName.Isy_TypeName = null;
        ucName.Isy_ValueMember = null;
        ucName.KeineEinheit = true;
        ucName.Multiline = false;
        ucName.Name = "ucName";
        ucName.RefCombo_EntityInListCondition = null;
        ucName.ReferenzAlsCombobox = false;
        ucName.ReferenzAlsComboboxNullable = false;
        ucName.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
        ucName.StringAlsCombobox = false;
        ucName.UseCompatibleTextRendering = false;
        // 
        // UCNameKommentar
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        Controls.Add(Label1);
        Controls.Add(ucKommentar);
        Controls.Add(ucName);
        Name = "UCNameKommentar";
        ResumeLayout(false);
        PerformLayout();
    }
}
