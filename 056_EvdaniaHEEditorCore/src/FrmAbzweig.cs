/*
 * Edits a branch record (AbzweigDO) and shows only the value fields that fit its Typ. Init, a
 * change of data-source position and a change of the Typ property all call TypChanged, which hides
 * every Typ-dependent control and then shows the ones for the current entity. The pipe button
 * either starts an assignment through CustomActions or falls back to a dialog.
 */
using System;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using System.Windows.Forms;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
  public partial class FrmAbzweig : ObjectAbzweigDO
  {

    #region Konstruktoren/Destruktoren
    public FrmAbzweig() : base()
    {
      this.InitializeComponent();
    }
    #endregion
    #region Methoden
    protected override void Init()
    {
      base.Init();
      // The caption height is doubled so each caption has room for the unit line added below it.
      this.gridTypTabellarisch.Splits[0].ColumnCaptionHeight *= 2;
      foreach (C1.Win.TrueDBGrid.C1DisplayColumn col in this.gridTypTabellarisch.Splits[0].DisplayColumns)
      {
        // The "Nr" column is hidden. Every other column gets "[cbm/s]" on a second caption line.
        if (col.DataColumn.Caption.Equals("Nr"))
        {
          col.Visible = false;
        }
        else
        {
          col.DataColumn.Caption += "\n[cbm/s] ";
        }
        col.AutoSize();
      }

      if (this.currentEntity != null)
      {
        this.TypChanged();
      }
    }

    protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
    {
      base.OnDataSourcePositionChanged(ref bSetLastPosition);
      this.TypChanged();
    }

    protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      base.OnEntityPropertyChanged(sender, e);
      if (e.PropertyName == "Typ")
      {
        this.TypChanged();
      }
    }
    private void TypChanged()
    {
      if (this.currentEntity == null)
      {
        return;
      }

      // All four controls are hidden first so no control from the previous type stays visible. For
      // example, switching from Ueberfluss to Abschlag leaves only Startdurchfluss shown, and any
      // type not listed shows none of them.
      this.ucStartdurchfluss.Visible = false;
      this.ucWehrhoehe.Visible = false;
      this.ucUeberfallbeiwert.Visible = false;
      this.gridTypTabellarisch.Visible = false;
      switch ((this.currentEntity as AbzweigDO).Typ)
      {
        case Evdania.Extran.Simulation.EAbzweig.Abschlag:
          this.ucStartdurchfluss.Visible = true;
          break;
        case Evdania.Extran.Simulation.EAbzweig.Tabellarisch:
          this.gridTypTabellarisch.Visible = true;
          break;
        case Evdania.Extran.Simulation.EAbzweig.Ueberfluss:
          this.ucStartdurchfluss.Visible = true;
          this.ucWehrhoehe.Visible = true;
          this.ucUeberfallbeiwert.Visible = true;
          break;
        default:
          break;
      }


    }

    protected override void btnUndo_Click(object sender, System.EventArgs e)
    {
      base.btnUndo_Click(sender, e);
      // The grid values are reset after the base undo has restored the entity.
      this.gridTypTabellarisch.ResetGridValues();
    }

    /// <summary>
    /// Anzuzeigendes Hilfethema erzeugen
    /// </summary>
    public override void ShowHelp()
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.VerteilbauwerkeDefinieren);
    }

    private async void btnTakeKnoten_Click(object sender, EventArgs e)
    {
      try
      {
        var be = GetCurrentEntity();
        if (be == null)
        {
          return;
        }

        // With CustomActions, the choice is deferred to a callback that sets AbzweigrohrRef once a
        // RohrDO is picked. Without it, the dialog sets the "Abzweigrohr" reference.
        if (CustomActions != null)
        {
          var abzweig = (AbzweigDO)be;

          CustomActions.StartAssignment<RohrDO>(rohr => abzweig.AbzweigrohrRef = rohr);
        }
        else
        {
          await HelperClassDialog.SetHaltungRef(be, "Abzweigrohr", this);
        }
      }
      catch (Exception ex)
      {
        Log.Message(ex);
      }
    }

    #endregion


  }
}
