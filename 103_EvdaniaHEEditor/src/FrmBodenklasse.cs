using System.Windows.Forms;

using Evdania.Gui.Forms;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Objektdialog Bodenklasse
    /// </summary>
    public class ObjectBodenklasseDO : FrmObjektdialog<BodenklasseDO>
    {
    }

  /// <summary>
  /// Stellt die grafische Oberfläche <see cref="Evdania.Gui.Forms.FrmObjektdialog{BodenklasseDO}"/>FrmBodenklasse für die Eigenschaften des Datenobjektes <see cref="BodenklasseDO"/>Bodenklasse bereit.
  /// </summary>
  public partial class FrmBodenklasse : ObjectBodenklasseDO
  {
    /// <summary>
    /// Filter for the reference grid: only AbflussParameterDO entities count as references shown
    /// for this soil class; every other entity type returns false.
    /// </summary>
    private static ShowObjekt cd = delegate(BusinessEntity e)
    {
        if (e is AbflussParameterDO)
            return true;
        return false;
     };

    public FrmBodenklasse()
    {
      InitializeComponent();
    }

    protected override void Init()
    {
      base.Init();
      
      // The grid shares bindingSource1 with the dialog, so it follows the currently edited soil
      // class; must run after base.Init().
      evdaniaRefGrid1.Init(this.bindingSource1,cd,false,null);
    }

    /// <summary>
    /// Aktuelles Hilfedokument für das Formular anzeigen.
    /// </summary>
    public override void ShowHelp()
    {
      // Opens the soil class topic by its id from the compiled help file, parented to the shared
      // help window.
      Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, global::Evdania.HE_Editor.Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.BodenklassenDefinieren);
    }
  }
}
