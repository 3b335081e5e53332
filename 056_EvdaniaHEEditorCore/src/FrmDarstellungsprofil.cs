/*
 * Object dialog for DarstellungsprofilDO. It copies the layer definition of the current network
 * view into the profile. It also takes the colored edge width and node size from fixed product
 * settings. This happens both when a new profile is added and when the button is clicked.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using System;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmDarstellungsprofil : ObjektdialogDarstellungsprofil
    {
        public FrmDarstellungsprofil()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base adds the item first, then the new profile is filled from the current view.
        /// </summary>
        protected override void OnItemAdded()
        {
            base.OnItemAdded();
            AssignCurrentLayerSettingsToProfile();
        }

        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.Darstellungsprofil);
        }
        #region private Methods
        /// <summary>
        /// Any exception only shows its message. Because Inhalt is written first, a failure after
        /// that leaves the entity partly updated. The cursor is always reset in finally.
        /// </summary>
        private void AssignCurrentLayerSettingsToProfile()
        {
            Cursor = Cursors.WaitCursor;            
            try
            {
                var sxml = ((IEditorView)EditorManager.Manager.NetzansichtOwner.GetView()).GetLayerDefinitionAsString();
                // The layer definition string is stored as a char array in Inhalt.
                currentEntity.Inhalt = sxml.ToCharArray();
                //Knotengr entw und Breite entw robust setzen. Es ist so, dass standardmässig 25 |(10px) im Layer steht, 
                //wenn aber nie da verändert wird, merkt man von alleine nicht, dass hier ein defekt vorliegt 
                FesteProduktabhaengeEinstellung fpae = new FesteProduktabhaengeEinstellung(Properties.Settings.Default);
                currentEntity.KanteWidthEingefaerbt = fpae.KanteWidthEingefaerbt;
                currentEntity.KnotenSizeEingefaerbt = fpae.KnotenSizeEingefaerbt;
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnAssignCurrentLayerSettingsToProfile_Click(object sender, EventArgs e)
        {
            // Returns when no entity is loaded. The OnItemAdded path calls the method without this
            // check.
            if (currentEntity == null)
                return;

            AssignCurrentLayerSettingsToProfile();
        }
        #endregion
    }
    /// <summary>
    /// Closes the generic base over DarstellungsprofilDO for the partial form.
    /// </summary>
    public class ObjektdialogDarstellungsprofil : Gui.Forms.FrmObjektdialog<DarstellungsprofilDO>
    {
    }
}
