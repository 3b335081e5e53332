/*
 * Edits settlement-type records (TeileinzugsgebietDO) on three tabs: pipes that reference the
 * record, its substance rows, and the choice between an hourly mean and a time pattern, plus two
 * read-only flows. Init and each change of record position rebuild the pipe table, the substance
 * grid, the mode radio buttons and the flow text boxes from currentEntity. Load subscribes to pipe
 * property changes and FormClosing unsubscribes. Every entity that saw a property change while
 * open is collected, and UpdateHaltungen is called on each when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
  public partial class FrmTeileinzugsgebiet : ObjectTeileinzugsgebietDO
  {
    /// <summary>
    /// One row per RohrDO in currentEntity.ListRefs, column 0 the pipe name; cleared and refilled
    /// by GetListeHaltungen and bound to gridHaltungen in Init.
    /// </summary>
    private DataTable tableHaltungen;
    /// <summary>
    /// Entities that received property changes; the Contains check in OnEntityPropertyChanged keeps
    /// each one listed once.
    /// </summary>
    private List<TeileinzugsgebietDO> _changedEntities = new List<TeileinzugsgebietDO>();
    /// <summary>
    /// Last value given to EnableUserControls; the mode logic ANDs it in so a locked form never
    /// re-enables a field.
    /// </summary>
    private bool _controlsEnabled = true;
    public FrmTeileinzugsgebiet()
    {
      InitializeComponent();
    }

    /// <summary>
    /// InitStundenmittel runs after the base call so that, even with bEnable true, the fields of
    /// the inactive mode stay disabled.
    /// </summary>
    protected override void EnableUserControls(bool bEnable)
    {
      _controlsEnabled = bEnable;
      base.EnableUserControls(bEnable);
      optionStundenmittel.Enabled = bEnable;
      optionZeitmuster.Enabled = bEnable;

      InitStundenmittel();
    }

    /// <summary>
    /// tableHaltungen is created before the null check because GetListeHaltungen, also run on
    /// position changes, clears it unconditionally. InitAbfluss runs in both branches so the flow
    /// boxes are blanked when there is no record.
    /// </summary>
    protected override void Init()
    {
      base.Init();

      ucFremdwasserParameter.Visible = HelperClassBase.HE7intern();

      tableHaltungen = HelperClassDialog.InitTabelleReferenzierteHaltungen(false);
      gridStoffe.DefaultEntity = BaseEntity.CreateEntity<StoffSiedlungstypDO>();

      if (currentEntity != null)
      {
        gridHaltungen.Enabled = true;

        gridHaltungen.DataSource = tableHaltungen;

        GetListeHaltungen();
        InitStoffe();
        InitStundenmittel();       
      }
      else
      {
        gridHaltungen.Enabled = false;
        btnZuordngLoeschen.Enabled = false;
      }

      InitAbfluss();
    }

    /// <summary>
    /// The Zeitmuster value list is cleared before refilling so repeated calls do not duplicate
    /// entries; the trailing empty item lets a row have no time pattern.
    /// </summary>
    private void InitStoffe()
    {
      if (currentEntity != null)
      {
        gridStoffe.EditActive = false;

        var par = currentEntity as TeileinzugsgebietDO;
        par.ResetStoffgroesse(false);

        var bindingSource     = new BindingSource();
        // Only substance rows whose SiedlungstypRef is this record are shown.
        bindingSource.DataSource = ExtranSystem.GetBindingList<StoffSiedlungstypDO>(sp => sp.SiedlungstypRef == par);

        gridStoffe.DataSource = bindingSource;
        gridStoffe.SetColumnVisible("Siedlungstyp", false);

        var zeitmuster          = ExtranSystem.GetList<ZeitmusterDO>();
        var vi                  = gridStoffe.Columns["Zeitmuster"].ValueItems;
        vi.Values.Clear();
        foreach (var z in zeitmuster)
        {
          vi.Values.Add(new ValueItem(z.Name, z.Name));
        }
        vi.Values.Add(new ValueItem("", ""));
        vi.Presentation         = PresentationEnum.ComboBox;
      }
    }

    /// <summary>
    /// A set ZeitmusterRef selects time-pattern mode; otherwise hourly-mean mode. In each mode the
    /// active fields follow _controlsEnabled and the others are disabled.
    /// </summary>
    private void InitStundenmittel()
    {
      if (currentEntity != null)
      {
        if ((currentEntity as TeileinzugsgebietDO).ZeitmusterRef != null)
        {
          optionZeitmuster.Checked     = true;
          ucStundenmittel.Enabled      = false;
          ucMittlereSpende.Enabled     = _controlsEnabled;
          ucZeitmuster.Enabled         = _controlsEnabled;          
        }
        else
        {
          optionStundenmittel.Checked  = true;
          ucStundenmittel.Enabled      = _controlsEnabled;
          ucMittlereSpende.Enabled     = false;
          ucZeitmuster.Enabled         = false;
        }
      }
    }

    private void InitAbfluss()
    {
      if (currentEntity != null)
      {
        TeileinzugsgebietDO teil = currentEntity as TeileinzugsgebietDO;

        // Flow is rate times area with four decimals in the current culture, e.g.
        // Schmutzwasserabfluss 0.005 and Flaeche 12 give 0.0600.
        txtSchmutzwasser.Text    = string.Format("{0:0.0000}", teil.Schmutzwasserabfluss * teil.Flaeche);
        txtFremdwasser.Text      = string.Format("{0:0.0000}", teil.Fremdwasserabfluss * teil.Flaeche);
      }
      else
      {
        txtFremdwasser.Text      = string.Empty;
        txtSchmutzwasser.Text    = string.Empty;
      }
    }

    /// <summary>
    /// After the base moves to another record, every derived view is rebuilt for it.
    /// </summary>
    protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
    {
      base.OnDataSourcePositionChanged(ref bSetLastPosition);
      GetListeHaltungen();
      InitStoffe();
      InitStundenmittel();
      InitAbfluss();
    }

    protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      base.OnEntityPropertyChanged(sender, e);

      if (e.PropertyName == "Zeitmuster" || e.PropertyName == "ZeitmusterRef")
      {
        InitStundenmittel();
      }

      // The record added is currentEntity, not sender, whatever object raised the change.
      var en = currentEntity as TeileinzugsgebietDO;
      if (en != null)
      {
        if (!_changedEntities.Contains(en))
        {
          _changedEntities.Add(en);
        }
      }
    }

    /// <summary>
    /// Binding is suspended while the table is rebuilt; only RohrDO references become rows.
    /// </summary>
    private void GetListeHaltungen()
    {
      gridHaltungen.SuspendBinding();
      tableHaltungen.Rows.Clear();
      if (currentEntity != null)
      {
        foreach (BusinessEntity be in currentEntity.ListRefs)
        {
          if (be is RohrDO)
          {
            DataRow dataRow = this.tableHaltungen.NewRow();
            dataRow[0] = (be as RohrDO).Name;
            this.tableHaltungen.Rows.Add(dataRow);
          }
        }
      }

      gridHaltungen.ResumeBinding();

      // The tab caption shows the row count through a resource format string.
      this.tabHaltung.Text = string.Format(Resources.AnzReferenzierendeHaltungMehrere, tableHaltungen.Rows.Count.ToString());

      // Rows were just replaced, so the old selection no longer decides whether the button is
      // usable.
      SetButtonZuordngLoeschenEnable();
    }

    /// <summary>
    /// Notifying AnzahlHaltungen and Flaeche makes bound controls re-read them; the flows depend on
    /// Flaeche and are recomputed.
    /// </summary>
    private void ResetHaltungen()
    {
      if (currentEntity != null)
      {
        (currentEntity as TeileinzugsgebietDO).NotifyPropertyChanged("AnzahlHaltungen");
        (currentEntity as TeileinzugsgebietDO).NotifyPropertyChanged("Flaeche");
      }

      InitAbfluss();
    }

    /// <summary>
    /// Selected grid indices are mapped through the CurrencyManager to rows and then to pipes by
    /// name. Only pipes still assigned to this record's name are kept. They are gathered first and
    /// changed afterwards so the rows are not altered while indices are still being read.
    /// </summary>
    private void btnZuordngLoeschen_Click(object sender, EventArgs e)
    {
      CurrencyManager currencyManager = (CurrencyManager) this.BindingContext[gridHaltungen.DataSource, gridHaltungen.DataMember];
      List<RohrDO> rList = new List<RohrDO>();

      foreach (int selRowNr in gridHaltungen.SelectedRows)
      {
        DataRow dataRow = ((DataRowView)currencyManager.List[selRowNr]).Row;
        RohrDO haltung = ExtranSystem.GetByName<RohrDO>(dataRow["Name"].ToString());
        if (haltung != null && haltung.Teileinzugsgebiet != null && haltung.Teileinzugsgebiet.Equals(currentEntity.Name))
        {
          rList.Add(haltung);
        }
      }

      foreach (RohrDO haltung in rList)
      {
        haltung.Teileinzugsgebiet = string.Empty;
      }

      gridHaltungen.SelectedRows.Clear();

      ResetHaltungen();
    }

    private void gridHaltungen_SelChange(object sender, C1.Win.TrueDBGrid.CancelEventArgs e)
    {
      SetButtonZuordngLoeschenEnable();
    }

    private void gridHaltungen_MouseUp(object sender, MouseEventArgs e)
    {
      SetButtonZuordngLoeschenEnable();
    }

    /// <summary>
    /// The button is usable only while at least one pipe row is selected.
    /// </summary>
    private void SetButtonZuordngLoeschenEnable()
    {
      btnZuordngLoeschen.Enabled = gridHaltungen.SelectedRows.Count > 0;
    }

    /// <summary>
    /// Any pipe's Teileinzugsgebiet change, not only that of a listed pipe, rebuilds the list and
    /// refreshes the flows.
    /// </summary>
    private void haltungRef_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName.Equals("Teileinzugsgebiet"))
      {
        GetListeHaltungen();
        ResetHaltungen();
      }
    }

    private void FrmTeileinzugsgebiet_Load(object sender, EventArgs e)
    {
      HelperClassDialog.AddPropertyChangedEventHandlerRohrDO(ExtranSystem, haltungRef_PropertyChanged);
    }

    /// <summary>
    /// The handler added in Load is removed before the collected records are updated.
    /// </summary>
    private void FrmTeileinzugsgebiet_FormClosing(object sender, FormClosingEventArgs e)
    {
      HelperClassDialog.RemovePropertyChangedEventHandlerRohrDO(ExtranSystem, haltungRef_PropertyChanged);
      _changedEntities.ForEach(ent => ent.UpdateHaltungen());
    }

    private void gridHaltungen_DoubleClick(object sender, EventArgs e)
    {
      if (gridHaltungen.Row >= 0)
      {
        CurrencyManager currencyManager = (CurrencyManager)this.BindingContext[this.gridHaltungen.DataSource, this.gridHaltungen.DataMember];
        if (currencyManager.List.Count > 0)
        {
          DataRow dataRow = ((DataRowView)currencyManager.List[gridHaltungen.Row]).Row;
          // The null-conditional call skips a name that no longer resolves to a pipe.
          ExtranSystem.GetByName<RohrDO>(dataRow["Name"].ToString())?.ShowDialog();
        }
      }
    }

    private void mnuReset_Click(object sender, EventArgs e)
    {
      if (gridStoffe.Row >= 0)
      {
        CurrencyManager currencyManager = (CurrencyManager) this.BindingContext[gridStoffe.DataSource, gridStoffe.DataMember];
        if (currencyManager.List.Count > 0)
        {
          // Resets only the substance row under the grid cursor; the context menu's other entry
          // resets all via ResetStoffgroesse(true).
          StoffSiedlungstypDO st = currencyManager.List[gridStoffe.Row] as StoffSiedlungstypDO;

          st.Reset();
        }
      }
    }

    private void mnuResetAll_Click(object sender, EventArgs e)
    {
      if (currentEntity != null)
      {
        (currentEntity as TeileinzugsgebietDO).ResetStoffgroesse(true);
      }
    }

    public override void ShowHelp()
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.SiedlungstypenDefinieren);
    }

    /// <summary>
    /// Hourly-mean mode enables Schmutzwasserabfluss and Stundenmittel; time-pattern mode enables
    /// MittlereSpende and Zeitmuster, each gated by _controlsEnabled. Choosing hourly mean clears
    /// ZeitmusterRef, so the record keeps no time pattern in that mode.
    /// </summary>
    private void optionStundenmittel_CheckedChanged(object sender, EventArgs e)
    {
      ucSchmutzwasserabfluss.Enabled     = ucStundenmittel.Enabled = optionStundenmittel.Checked && _controlsEnabled;
      ucMittlereSpende.Enabled           = ucZeitmuster.Enabled    = !optionStundenmittel.Checked && _controlsEnabled;

      if (optionStundenmittel.Checked)
      {
        (currentEntity as TeileinzugsgebietDO).ZeitmusterRef   = null;
      }
    }
  }
}
