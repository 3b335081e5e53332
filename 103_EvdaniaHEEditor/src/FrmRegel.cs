/*
 * Defines the dialog for editing one RegelDO. InitializeComponent binds the priority and content
 * controls to the RegelDO binding source by the properties Prioritaet and Inhalt. The class itself
 * only keeps the content label's enabled state in step with the other controls and opens its help
 * topic.
 */
using System.Windows.Forms;
using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using EvdaniaGuiControls = Evdania.Gui.Controls;
using PelraRo;
using Evdania.HE_Editor.Properties;
using Evdania.Updater;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Gives FrmObjektdialog&lt;RegelDO&gt; a non-generic name that FrmRegel derives from.
    /// </summary>
    public class ObjectRegelDO : FrmObjektdialog<RegelDO> { }
  
    /// <summary>
    /// Deklaration: FrmRegel
    /// </summary>
    public partial class FrmRegel : ObjectRegelDO
    {

        #region Konstruktor/Destruktor & allgemeine Methoden

        /// <summary>
        /// Konstruktor von FrmRegel
        /// </summary>
        public FrmRegel()
        {
            InitializeComponent();
        }

      

        #endregion

        #region Event- & sonstige Methoden

        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            // The label is not one of the bound user controls, so its enabled state is set here
            // after the base call.
            lbInhalt.Enabled = bEnable;
        }
        #endregion

        #region AkuellPropertyPanel Methoden
       

        #endregion

        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaGuiControls.EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaGuiControls.EvdaniaHelpTopicId_HystemExtran.RegelnDefinieren);
        }
    }
}
