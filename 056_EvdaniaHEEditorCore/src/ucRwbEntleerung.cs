/*
 * Turns the three Entleerung panels on or off by the current entity's EntleerungTyp, where QDirekt
 * enables ucZuflussdirekt and EinwohnerWasserverbrauch enables both ucWasserverbrauch and
 * ucEinwohner.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public partial class ucRwbEntleerung : EvdaniaControlContainer
    {
        /// <summary>
        /// Initialisiert eine Instanz der <see cref="ucRwbEntleerung"/>-Klasse.
        /// </summary>
        public ucRwbEntleerung()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Enables the controls.
        /// </summary>
        public void EnableControls()
        {
            // All three start disabled so that a panel enabled for an earlier type does not stay
            // enabled; they stay disabled with no entity, with an entity that is not a
            // RegenwasserbehandlungDO, or with any other EntleerungTyp value.
            ucZuflussdirekt.Enabled = ucWasserverbrauch.Enabled = ucEinwohner.Enabled = false;

            if (this.CurrentEntity != null)
            {
                RegenwasserbehandlungDO r = this.CurrentEntity as RegenwasserbehandlungDO;

                if (r != null)
                {
                    switch (r.EntleerungTyp)
                    {
                        case EEntleerungRWN.QDirekt:
                            ucZuflussdirekt.Enabled = true;
                            break;
                        case EEntleerungRWN.EinwohnerWasserverbrauch:
                            ucWasserverbrauch.Enabled = true;
                            ucEinwohner.Enabled = true;
                            break;
                    }
                }
            }
        }
    }
}
