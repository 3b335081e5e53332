/*
 * Lets the user pick, for the current parameter set, between the OTTER/KÖNIGER method and
 * rain-series statistics, using two radio buttons. InitMethode copies the set's stored method into
 * the buttons. Each button's CheckedChanged handler then writes its method back to the set when
 * that button becomes checked. ModellregengruppenMethode reads the choice from the buttons, not
 * from the set, so call InitMethode after CurrentEntity is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;


namespace Evdania.HE_Editor.Core
{
  public class UcOtterKoenigerMethode : EvdaniaControlContainer
  {
    private RadioButton rbOtterKoeniger;
    private RadioButton rbModellregengruppe;

    public EModellregengruppenMethode ModellregengruppenMethode
    {
      get
      {
        // Only the first button is read: when it is unchecked, the result is always
        // STATISTIK_AUS_REGENREIHE.
        return rbOtterKoeniger.Checked
          ? EModellregengruppenMethode.OTTER_KOENIGER
          : EModellregengruppenMethode.STATISTIK_AUS_REGENREIHE;
      }
    }

    public UcOtterKoenigerMethode()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Checks the button of the current set's stored method.
    /// </summary>
    internal void InitMethode()
    {
      var parametersatz = CurrentEntity as OtterKoenigerParametersatzDO;
      if (parametersatz == null)
        return;
      // Any stored value other than OTTER_KOENIGER checks the second button. Checking a button
      // here raises its handler, which writes the same value back.
      if (parametersatz.ArtModellregengruppenMethode == EModellregengruppenMethode.OTTER_KOENIGER)
        rbOtterKoeniger.Checked = true;
      else
        rbModellregengruppe.Checked = true;
    }

    private void InitializeComponent()
    {
      this.rbOtterKoeniger = new System.Windows.Forms.RadioButton();
      this.rbModellregengruppe = new System.Windows.Forms.RadioButton();
      this.SuspendLayout();
      // 
      // rbOtterKoeniger
      // 
      this.rbOtterKoeniger.AutoSize = true;
      this.rbOtterKoeniger.Checked = true;
      this.rbOtterKoeniger.Location = new System.Drawing.Point(21, 18);
      this.rbOtterKoeniger.Name = "rbOtterKoeniger";
      this.rbOtterKoeniger.Size = new System.Drawing.Size(158, 17);
      this.rbOtterKoeniger.TabIndex = 0;
      this.rbOtterKoeniger.TabStop = true;
      this.rbOtterKoeniger.Text = "OTTER/KÖNIGER (Bayern)";
      this.rbOtterKoeniger.UseVisualStyleBackColor = true;
      this.rbOtterKoeniger.CheckedChanged += new System.EventHandler(this.rbOtterKoeniger_CheckedChanged);
      // 
      // rbModellregengruppe
      // 
      this.rbModellregengruppe.AutoSize = true;
      this.rbModellregengruppe.Location = new System.Drawing.Point(21, 41);
      this.rbModellregengruppe.Name = "rbModellregengruppe";
      this.rbModellregengruppe.Size = new System.Drawing.Size(194, 17);
      this.rbModellregengruppe.TabIndex = 1;
      this.rbModellregengruppe.Text = "Modellregengruppe aus Regenreihe";
      this.rbModellregengruppe.UseVisualStyleBackColor = true;
      this.rbModellregengruppe.CheckedChanged += new System.EventHandler(this.rbModellregengruppe_CheckedChanged);
      // 
      // UcOtterKoenigerMethode
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.Controls.Add(this.rbModellregengruppe);
      this.Controls.Add(this.rbOtterKoeniger);
      this.Name = "UcOtterKoenigerMethode";
      this.Size = new System.Drawing.Size(723, 278);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private void rbOtterKoeniger_CheckedChanged(object sender, System.EventArgs e)
    {
      // The entity may be null or of another type while the panel is being set up; then the choice
      // is not stored. Only the button that gets checked stores its method (both raise the event).
      var parametersatz = CurrentEntity as OtterKoenigerParametersatzDO;
      if (parametersatz != null && rbOtterKoeniger.Checked)
        parametersatz.ArtModellregengruppenMethode = EModellregengruppenMethode.OTTER_KOENIGER;
    }

    private void rbModellregengruppe_CheckedChanged(object sender, System.EventArgs e)
    {
      var parametersatz = CurrentEntity as OtterKoenigerParametersatzDO;
      // The unchecked button also raises this event, but the Checked test keeps it from
      // overwriting the choice.
      if (parametersatz != null && rbModellregengruppe.Checked)
        parametersatz.ArtModellregengruppenMethode = EModellregengruppenMethode.STATISTIK_AUS_REGENREIHE;
    }
  }
}
