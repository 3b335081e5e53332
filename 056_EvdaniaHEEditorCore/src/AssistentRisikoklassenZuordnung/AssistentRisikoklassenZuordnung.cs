/*
 * Runs the risk-class assignment wizard for a set of layers. The constructor captures the risk
 * classes and groups of an ExtranSystem. ShowDialog needs ZuordnenCommand and the layer list to be
 * set first, then shows a modal window whose view model receives those lists and the commands. If
 * no risk classes exist yet, the user is first offered the risk-class generator assistant.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung;
using Evdania.HE_Editor.Core.Assistenten;
using Evdania.HE_Editor.Core.Properties;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung
{
    public class AssistentRisikoklassenZuordnung
    {
        public enum EZuordnen
        {
            Layer
        }

        private EZuordnen typ;

        private EvdaniaBindingList<RisikoklasseDO> Risikoklassen { get; set; }

        private EvdaniaBindingList<GruppeDO> Gruppen { get; set; }

        /// <summary>
        /// These layer names go to the view model; for EZuordnen.Layer, a null or empty list makes
        /// ShowDialog do nothing.
        /// </summary>
        public List<string> Layer { get; set; }

        public IZuordnenCommand ZuordnenCommand { get; set; }

        private ExtranSystem extranSystem;
        private Views.WndAssistentRisikoklassenZuordnung dlg;
        private FrmRisikoklassenAssistent frmRisikoklassenAssistent;

        public AssistentRisikoklassenZuordnung(EZuordnen typ, ExtranSystem extranSystem)
        {
            this.typ = typ;
            this.Risikoklassen = extranSystem.GetBindingList<RisikoklasseDO>();
            this.Gruppen = extranSystem.GetBindingList<GruppeDO>();
            this.extranSystem = extranSystem;
        }

        /// <summary>
        /// Returns false when ZuordnenCommand is missing or, for the Layer type, when there are no
        /// layer names, so ShowDialog exits without any UI.
        /// </summary>
        private bool CheckForShowDialog()
        {
            if (ZuordnenCommand == null)
            {
                return false;
            }

            if (typ == EZuordnen.Layer)
            {
                if (Layer == null || Layer?.Count == 0)
                {
                    return false;
                }
            }

            return true;
        }

        public void ShowDialog()
        {
            if (!CheckForShowDialog())
            {
                return;
            }

            // Only an empty, non-null list triggers the question; a null list skips it.
            if (Risikoklassen?.Count == 0)
            {
                if (System.Windows.MessageBox.Show(global::Evdania.HE_Editor.Core.Properties.ResourcesWpf.FrageRisikoklassenAssistentStarten, global::Evdania.HE_Editor.Core.Properties.ResourcesWpf.AssistentRisikoklassenzuordnung,
                                    System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                {
                    StartGeneratorAssistent();
                }
            }

            // Read again because the generator assistant may have added risk classes, while the
            // list from the constructor would still be empty; Gruppen is not reread. If the list
            // is still empty, no window opens.
            Risikoklassen = extranSystem.GetBindingList<RisikoklasseDO>();
            if (Risikoklassen?.Count > 0)
            {
                dlg = new Views.WndAssistentRisikoklassenZuordnung
                      {
                          Icon = EditorManager.Manager.IconImageSource
                      };

                var viewmodel = new ViewModels.AssistentRisikoklassenViewModel();
                dlg.DataContext = viewmodel;

                viewmodel.RisikoklassenDo = Risikoklassen;
                viewmodel.GruppenDo = Gruppen;

                viewmodel.HelpCommand = new HelpCommand();
                viewmodel.CloseCommand = new CloseCommand
                                         {
                                             Window = dlg
                                         };

                viewmodel.ZuordnenCommand = ZuordnenCommand;
                // The command gets a back reference so that executing it can reach the lists and
                // layers shown in the window.
                ZuordnenCommand.ViewModel = viewmodel;

                if (typ == EZuordnen.Layer)
                {
                    viewmodel.Layers = Layer;
                }

                dlg.ShowDialog();
            }
        }

        private void StartGeneratorAssistent()
        {
            // Reuses the global MenuStarter if there is one; otherwise one is built around a new,
            // empty Windows Forms form.
            var Starter = MenuStarter.Starter ?? new MenuStarter(new System.Windows.Forms.Form());

            // The field is passed by reference, so ShowAssistent can read and replace the form
            // instance kept there between calls.
            Starter.ShowAssistent<FrmRisikoklassenAssistent>(ref frmRisikoklassenAssistent);
        }
    }
}
