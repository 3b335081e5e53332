/*
 * Edits rain series in the generic object dialog and passes the current series to the embedded
 * series control whenever the binding position changes. A three-state flag limits this during
 * Init: false means Init is running and nothing has been handled yet, true means the first change
 * inside Init was handled and later ones are skipped, and null, set after Init, lets every change
 * through.
 */
using System;
using System.ComponentModel;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using PelraRo;

namespace Evdania.HE_Editor.Core
{
    public partial class FrmRegenreihe : ObjectRegenreiheDO, IFrmRegenreihe
    {
        private RegenreiheDO m_regen;

        private bool? inBindingSourceChanging;
        
        public FrmRegenreihe()
        {
            InitializeComponent();
            // The designer size becomes the smallest size the form can be shrunk to.
            MinimumSize = Size;
        }

        protected override void Init()
        {
            inBindingSourceChanging = false;

            base.Init();
            m_regen = bindingSource1.Current as RegenreiheDO;

            inBindingSourceChanging = null;
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
        }

        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);
        }

        protected override void btnNeu_Click(object sender, System.EventArgs e)
        {
            base.btnNeu_Click(sender, e);
            // Newly created series are marked as model rain.
            if (currentEntity is RegenreiheDO bf)
            {
                bf.Modellregen = true;
            }
        }

        private void bindingSource1_CurrentChanged(object sender, EventArgs e)
        {
            if (inBindingSourceChanging.HasValue && inBindingSourceChanging.Value)
                return;

            if (inBindingSourceChanging.HasValue)
                inBindingSourceChanging = true;

            m_regen = null;
            m_regen = bindingSource1.Current as RegenreiheDO;
            ucRegenreihe.SetRegenschreiber(ExtranSystem, m_regen);
            
            // A series without precipitation data gets an empty list so later edits have somewhere
            // to add values.
            if (m_regen != null && m_regen.Niederschlag == null) m_regen.Niederschlag = new System.Collections.Generic.List<Basestructures.EvdaniaKeyValuePair<DateTime, double?>>();
        }

        /// <summary>
        ///     Hilfe anzeigen
        /// </summary>
        public override void ShowHelp()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.RegenreihenDefinieren);
        }

        public void SetRegenReihe(RegenreiheDO regenreihe)
        {
            // A series not in the list yields -1 from IndexOf, so the position stays unchanged.
            var idx = bindingSource1.CurrencyManager.List.IndexOf(regenreihe);
            if (idx >= 0 && idx < bindingSource1.CurrencyManager.List.Count)
            {
                bindingSource1.CurrencyManager.Position = idx;
            }
        }
    }
}
