/*
 * Ties two radio buttons to the long-term proof type of a parameter set, in both directions. A
 * change on the entity checks the matching button, and a button change writes the value back.
 */
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    public partial class UCLangzeitNachweis : EvdaniaControlContainer
    {
        #region Init

        /// <summary>
        /// Konstruktor
        /// </summary>
        public UCLangzeitNachweis()
        {
            InitializeComponent();
        }

        private void Init()
        {
            // Any value other than Ueberflutung checks Ueberstau. Setting Checked fires the
            // CheckedChanged handler, which writes the shown value back to the entity.
            if ( currentEntity != null )
            {
                if ( currentEntity.NachweisIsybau2006 ==
                    ELangzeitNachweis2006.Ueberflutung )
                {
                    rbUeberflutung.Checked = true;
                }
                else
                {
                    rbUeberstau.Checked = true;
                }

            }
        }

        #endregion

        #region EntityChanged, PropertyChanged

        public void EntityChanged( BusinessEntity be )
        {
            if ( be != null )
            {
                // The handler is removed from the incoming entity before it is added, so passing
                // the same entity again keeps a single subscription.
                be.PropertyChanged -=
                    currentEntity_PropertyChanged;
            }
            // Any other entity type leaves currentEntity null, so Init is skipped and the buttons
            // keep their state.
            currentEntity = be as LangzeitParametersatzDO;
            if ( currentEntity != null )
            {
                currentEntity.PropertyChanged +=
                    currentEntity_PropertyChanged;
                Init();
            }
        }

        void currentEntity_PropertyChanged( object sender,
            System.ComponentModel.PropertyChangedEventArgs e )
        {
            // Only this property resynchronises the buttons.
            if ( e.PropertyName == "NachweisIsybau2006" )
            {
                Init();
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Both buttons share this handler, so it also runs for the button being unchecked. If
        /// neither button is checked yet, nothing is written.
        /// </summary>
        private void rbUeberstau_CheckedChanged( object sender, System.EventArgs e )
        {
            if ( currentEntity != null )
            {
                if ( rbUeberstau.Checked )
                {
                    currentEntity.NachweisIsybau2006 =
                        ELangzeitNachweis2006.Ueberstau;
                }
                else if ( rbUeberflutung.Checked )
                {
                    currentEntity.NachweisIsybau2006 =
                        ELangzeitNachweis2006.Ueberflutung;
                }
            }
        }
        #endregion

        #region Felder

        /// <summary>
        /// Stays null until EntityChanged receives a LangzeitParametersatzDO, and each handler
        /// checks it first.
        /// </summary>
        private LangzeitParametersatzDO currentEntity = null;

        #endregion
    }
}
