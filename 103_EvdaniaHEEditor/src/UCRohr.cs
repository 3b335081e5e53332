using System;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
  /// <summary>
  /// Usercontrol für die Bearbeitung von Rohrdatensätzen
  /// </summary>
  public partial class UCRohr : EvdaniaControlContainer
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public UCRohr()
    {
      InitializeComponent();
    }

    #region RAS-108
    public EvdaniaUserControl UcRueckschlagklappe
    {
      get
      {
        return ucRueckschlagklappe;
      }
    }

    #endregion

    #region Event-Handler

    #region Übernehmen
    private void mnuUebernahme_Click(object sender, EventArgs e)
    {
      RohrDO ct = this.CurrentEntity as RohrDO;
      if (ct == null || (sender as ToolStripMenuItem).Tag == null)
        return;

      // Tag is null if the menu opened without a supported field. Nothing is copied in that
      // case.
      if ((sender as ToolStripMenuItem).Tag.Equals("Laenge"))
      {
        if (ct.BerechneteLaenge != null)
          ct.Laenge = ct.BerechneteLaenge.Value;
      }
      else if ((sender as ToolStripMenuItem).Tag.Equals("SohlhoeheOben"))
      {
        // With no upper manhole, the current invert level is left unchanged rather than cleared.
        if (ct.SchachtObenRef != null)
          ct.SohlhoeheOben = ct.SchachtObenRef.Sohlhoehe;
      }
      else if ((sender as ToolStripMenuItem).Tag.Equals("SohlhoeheUnten"))
      {
        if (ct.SchachtUntenRef != null)
          ct.SohlhoeheUnten = ct.SchachtUntenRef.Sohlhoehe;
      }
    }

    private void btnKanteUebernahme_Click(object sender, EventArgs e)
    {
      if (this.CurrentEntity != null)
      {
        // Copies both invert levels and the length in one go. Each value is only overwritten where
        // its source exists.
        RohrDO ct = this.CurrentEntity as RohrDO;
        if (ct.SchachtObenRef != null)
          ct.SohlhoeheOben = ct.SchachtObenRef.Sohlhoehe;
        if (ct.SchachtUntenRef != null)
          ct.SohlhoeheUnten = ct.SchachtUntenRef.Sohlhoehe;
        if (ct.BerechneteLaenge != null)
          ct.Laenge = ct.BerechneteLaenge.Value;
      }
    }

    /// <summary>
    /// Aktualisiert die Steuerelemente nach einem Wechsel des aktuellen Rohrs
    /// </summary>
    public void EntityChanged(BusinessEntity be)
    {
      // The button is enabled only while a record is selected.
      btnKanteUebernahme.Enabled = (this.CurrentEntity != null);
      ucZugeordneteGruppen1.DataSourcePositionChanged();
    }

    /// <summary>
    /// Initialisiert die Komponenten
    /// </summary>
    public void Init(bool klappeVisible, BindingSource bindingSource)
    {
      ucRueckschlagklappe.Visible = klappeVisible;
      this.ucZugeordneteGruppen1.Init(bindingSource);
    }

    #endregion Übernehmen

    #endregion Event-Handler

    /// <summary>
    /// Runs each time the shared menu opens. Text and Tag are cleared first so a stale target from
    /// the previous field never carries over. The menu is cancelled only for a EvdaniaUserControl
    /// bound to another member. If there is no current RohrDO, it opens with an empty entry.
    /// </summary>
    private void cmnuUebernehmen_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
      mnuUebernahme.Text = "";
      mnuUebernahme.Tag = null;

      if ((sender as ContextMenuStrip).SourceControl is EvdaniaUserControl)
      {
        EvdaniaUserControl ucLaenge = (sender as ContextMenuStrip).SourceControl as EvdaniaUserControl;
        RohrDO ct = this.CurrentEntity as RohrDO;
        if (ct == null)
          return;

        if (
          ucLaenge.DataMember.Equals("Laenge") ||
          ucLaenge.DataMember.Equals("SohlhoeheOben") ||
          ucLaenge.DataMember.Equals("SohlhoeheUnten"))
        {
          string displayName = ucLaenge.DisplayName;
          if (String.IsNullOrEmpty(displayName))
          {
            // A control without its own DisplayName falls back to the data object's display name
            // for that member.
            displayName = ct.GetDisplayName(ucLaenge.DataMember);
          }
          mnuUebernahme.Text = String.Format(Resources.UcRohrContextMenuUebernehme, displayName);

          // The bound member name becomes the Tag that mnuUebernahme_Click compares against. The
          // strings here and there must match.
          mnuUebernahme.Tag = ucLaenge.DataMember;
        }
        else
        {
          e.Cancel = true;
        }
      }

    }
  }
}
