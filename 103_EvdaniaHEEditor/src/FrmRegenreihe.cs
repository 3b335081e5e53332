/*
 * Shows one RegenreiheDO in the PelraRo rain-series control. The CurrentChanged handler that
 * InitializeComponent wires to bindingSource1 reads the current record into m_regen and passes it
 * with ExtranSystem to the control. It also makes sure the record's precipitation series is never
 * null. Init captures the same record once after the base initialisation. The position-changed and
 * property-changed overrides only call the base.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using EvdaniaGuiControls = Evdania.Gui.Controls;
using PelraRo;
using Evdania.HE_Editor.Properties;

namespace Evdania.HE_Editor
{
    public class ObjectRegenreiheDO : FrmObjektdialog<RegenreiheDO> { }

    public partial class FrmRegenreihe : ObjectRegenreiheDO
    {
        #region Klassenvariable
        /// <summary>
        /// Record currently shown; null when the binding source has no current item or the item is
        /// not a RegenreiheDO.
        /// </summary>
        private RegenreiheDO m_regen;
        #endregion

        #region Konstruktor/Destruktor & allgemeine Methoden

        
        
        /// <summary>
        /// Konstruktor von FrmRegenreihe
        /// </summary>
        public FrmRegenreihe()
        {
            InitializeComponent();
        }

        protected override void Init()
        {
            base.Init();
            // Takes the current record after base initialisation; bindingSource1_CurrentChanged
            // replaces it whenever the current item changes.
            m_regen = bindingSource1.Current as RegenreiheDO;
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
          
         }

        protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e); 
        }

        void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            m_regen = bindingSource1.Current as RegenreiheDO;
            // The control is given the record before the null check below, so it also receives
            // null when there is no current record.
            ucRegenreihe.SetRegenschreiber(this.ExtranSystem, m_regen);

            if (m_regen != null)
            {
                // A null precipitation series is replaced on the record itself by an empty list of
                // time/value pairs, after the record has already been handed to the control.
                if (m_regen.Niederschlag == null)
                {
                    m_regen.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
                }
            }
        }


        #endregion

        #region AkuellPropertyPanel Methoden

        #region vorhandene Methoden überschreiben

       

        #endregion


        #endregion

        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaGuiControls.EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaGuiControls.EvdaniaHelpTopicId_HystemExtran.RegenreihenDefinieren);
        }
    }
}
