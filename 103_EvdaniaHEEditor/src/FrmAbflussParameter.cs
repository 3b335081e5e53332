/*
 * Edits a runoff parameter record (AbflussParameterDO) whose fields are bound to the designer's
 * controls, and keeps each control's enabled state in step with the current entity. Whenever the
 * record position changes, the controls are enabled, or Typ or one of the two
 * SpeicherkonstanteKonstant flags changes, the enable rules are reapplied. On position changes and
 * enabling, the Stoffe grid is also rebound to the entity's StoffgroesseParameterDO rows. Whether
 * the expert group is visible, and the form height that goes with it, is read once in Init from a
 * system variable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Business.Framework;
using C1.Win.C1TrueDBGrid;
using Evdania.Extran.Data.DataObjects;
using PelraRo;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
  public partial class FrmAbflussParameter : ObjectAbflussParameterDO
  {
    public FrmAbflussParameter()
    {
      InitializeComponent();
    }

    protected override void Init()
    {
      base.Init();
      evdaniaRefGridFlaechen.Init(bindingSource1, (e) => { return e is FlaecheDO;  }, false);
      gridStoffe.DefaultEntity = BaseEntity.CreateEntity<StoffgroesseParameterDO>();
      InitStoffe();

      bool expert;
      VariablenDO v = ExtranSystem.GetByName<VariablenDO>("HystemExperte");
      
      // A missing "HystemExperte" variable or the content "0" hides the expert group. Any other
      // content shows it and makes the form 586 instead of 524 high, with the width unchanged.
      if (v == null || v.Inhalt == "0")
      {
        expert = false;
      }
      else
      {
        expert = true;
      }
      gbExpertenmodus.Visible = expert;
      this.Size = new Size(this.Size.Width, expert ? 586 : 524);
      InitFlaechenArt();
    }

    protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
    {
      base.OnDataSourcePositionChanged(ref bSetLastPosition);
      // Order matters: ChangeKonstant2 reads ucSpeicherkonstanteKonstant2.Enabled, which
      // InitFlaechenArt sets from Typ.
      InitFlaechenArt();
      ChangeKonstant1();
      ChangeKonstant2();
      InitStoffe();
    }

    protected override void EnableUserControls(bool bEnable)
    {
      base.EnableUserControls(bEnable);
      if (bEnable)
      {
        InitFlaechenArt();
        ChangeKonstant1();
        ChangeKonstant2();
        InitStoffe();
      }
    }

    protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      base.OnEntityPropertyChanged(sender, e);
      if (e.PropertyName == "SpeicherkonstanteKonstant")
      {
        ChangeKonstant1();
      }
      if (e.PropertyName == "SpeicherkonstanteKonstant2")
      {
        ChangeKonstant2();
      }
      if (e.PropertyName == "Typ")
      {
        InitFlaechenArt();
      }
    }

    private void ChangeKonstant1()
    {
      if (currentEntity == null)
      {
        return;
      }
      // A true SpeicherkonstanteKonstant locks the rain and min/max fields; false makes them
      // editable.
      bool konstant =!((AbflussParameterDO)currentEntity).SpeicherkonstanteKonstant;
      ucCharRegenspende.Enabled = konstant;
      ucSpeicherkonstanteMin.Enabled = konstant;
      ucSpeicherkonstanteMax.Enabled = konstant;
    }

    private void ChangeKonstant2()
    {
      if (currentEntity == null)
      {
        return;
      }
      bool konstant = !((AbflussParameterDO)currentEntity).SpeicherkonstanteKonstant2;
      // Example: for any Typ other than Hy6, InitFlaechenArt disables the switch, so these three
      // fields stay disabled even when SpeicherkonstanteKonstant2 is false.
      if (!ucSpeicherkonstanteKonstant2.Enabled)
      {
        konstant = false;
      }
      ucCharRegenspende2.Enabled = konstant;
      ucSpeicherkonstanteMin2.Enabled = konstant;
      ucSpeicherkonstanteMax2.Enabled = konstant;
    }

    private void InitStoffe()
    {
      BindingSource bindingSource;

      if (currentEntity != null)
      {
        AbflussParameterDO par = (AbflussParameterDO)currentEntity;
        par.ResetStoffgroesse(false);

        // neue Bindingsource instanzieren, damit die Stoffgrößen Bindung zum Abflussparameter gelöst wird
        bindingSource = new BindingSource();
        // Holds only the StoffgroesseParameterDO whose AbflussParameterRef is the current entity.
        // With no current entity, the grid keeps its previous source.
        bindingSource.DataSource = ExtranSystem.GetBindingList<StoffgroesseParameterDO>(
          (sp) => { return sp.AbflussParameterRef == par; });
        gridStoffe.DataSource = bindingSource;
      }
    }

    private void InitFlaechenArt()
    {
      if (currentEntity != null)
      {
        AbflussParameterDO abflussParameterDO = (AbflussParameterDO)currentEntity;
        // Bodenklasse is editable for every type except Befestigt, the second constant switch only
        // for Hy6, and JahresgangVerluste only for Standard.
        ucBodenklasse.Enabled = abflussParameterDO.Typ != ETypFlaechenArt.Befestigt;
        bool hy6 = abflussParameterDO.Typ == ETypFlaechenArt.Hy6;
        
        ucSpeicherkonstanteKonstant2.Enabled = hy6;
        ucJahresgangVerluste.Enabled = abflussParameterDO.Typ == ETypFlaechenArt.Standard;
      }
    }

    private void FrmAbflussParameter_Load(object sender, EventArgs e)
    {
      // Applies the storage-constant rules once at load; both methods return early while there is
      // no current entity.
      ChangeKonstant1();
      ChangeKonstant2();
    }

    private void mnuReset_Click(object sender, EventArgs e)
    {
      // A negative Row means no row is selected, so nothing is reset. The selected item is fetched
      // through the form's CurrencyManager for the grid's source and member.
      if (gridStoffe.Row >= 0)
      {
        CurrencyManager cm =
          (CurrencyManager)this.BindingContext[gridStoffe.DataSource, gridStoffe.DataMember];

        StoffgroesseParameterDO spd = cm.List[gridStoffe.Row] as StoffgroesseParameterDO;
        spd.Reset();
      }
    }

    private void mnuResetAll_Click(object sender, EventArgs e)
    {
      if (currentEntity != null)
      {
        AbflussParameterDO par = (AbflussParameterDO)currentEntity;
        // Passes true, unlike the false used each time InitStoffe rebinds the grid.
        par.ResetStoffgroesse(true);
      }
    }

    public override void ShowHelp()
    {
      
      Help.ShowHelp(global::Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId,
        (object)global::Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.AbflussparameterDefinieren);
    }
  }
}
