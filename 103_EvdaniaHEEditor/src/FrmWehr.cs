/*
 * Edits weir records of type WehrDO and keeps some input fields enabled only when the current
 * entity's values call for them. The speed and start-position fields are enabled only when
 * Verfahrbar is true, and the side-overflow coefficient field only when Typ is EWehr.Trapez, and
 * in both cases only while input is allowed. These rules are re-checked when input is switched on
 * or off, when navigation moves to another entity, and when Verfahrbar or Typ changes. The group
 * control is re-initialized from bindingSource1 after base initialization and on each position
 * change.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

#endregion

namespace Evdania.HE_Editor
{
    public partial class FrmWehr : ObjectWehrDO
    {
        private UCSchachtObenUnten ucSchachtObenUnten;
        private Evdania.Gui.Forms.EvdaniaUserControl ucTyp;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSchwellenhoehe;
        private EvdaniaUserControl ucUeberfallbeiwert;
        private EvdaniaUserControl ucVerfahrbar;
        private EvdaniaUserControl ucRueckschlagklappe;
        private EvdaniaUserControl ucSeitenueberfallbeiwert;
        private EvdaniaUserControl ucVerfahrgeschwindigkeit;
        private BindingSource wehrDOBindingSource;
        private EvdaniaUserControl ucAnfangsstellung;
        private EvdaniaUserControl ucEndCon;
        private EvdaniaUserControl ucOeffnungsweite;
        private EvdaniaUserControl ucPlanungsstatus;
        private UCNameKommentar ucNameKommentar1;
        private GroupBox groupBox1;
        private Evdania.Gui.Forms.EvdaniaUserControl ucSchwellenlaenge;
        private UcZugeordneteGruppen ucZugeordneteGruppen1;
        private Label label1;
        /// <summary>
        /// Holds the last state passed to EnableUserControls and starts as true. The Init helpers
        /// read it, so navigating or editing a property cannot re-enable fields while the form is
        /// read-only.
        /// </summary>
        private bool bEingabenFreigegeben = true;

        public FrmWehr()
        {
            InitializeComponent();
        }

        protected override void Init()
        {
            base.Init();
            // Runs after base.Init so that bindingSource1 is already prepared by the base form.
            ucZugeordneteGruppen1.Init(this.bindingSource1);
        }


        /// <summary>
        /// Wird aufgerufen wenn sich die Editierbarkeit der Oberflaeche geaendert hat.<br/>
        /// Der groeßte Teil der Freigabelogik von Eingabefeldern findet hier statt.
        /// </summary>
        /// <param name="bEnable">true wenn Eingaben freigegebn sind</param>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            // Must be set before the two Init calls, which read it. They then adjust the dependent
            // fields after the base call has enabled or disabled all controls.
            bEingabenFreigegeben = bEnable;
            InitVerfahren();
            InitSeitenueberfallbeiwert();
        }

        /// <summary>
        /// Wechseln auf ein neues Entity in der Navigation
        /// </summary>
        /// <param name="bSetLastPosition"></param>
        protected override void OnDataSourcePositionChanged(ref Boolean bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            InitVerfahren();
            InitSeitenueberfallbeiwert();
            // Re-initializes the group control so it shows the groups of the newly selected entity
            // and not those of the previous one.
            ucZugeordneteGruppen1.Init(this.bindingSource1);
        }

        /// <summary>
        /// Reaktion auf Aenderungen des Entities, z. B. manuell, im Navigator oder durch Baggerprozesse
        /// </summary>
        /// <param name="sender">Absender wurde in EvdaniaForm weitergereicht, praktisch auch Absender des Events</param>
        /// <param name="e">Event-Argumente</param>
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Immer erst die Basisklasse aufrufen
            base.OnEntityPropertyChanged(sender, e);
            // Only these two property names affect field states, so other property changes skip
            // the re-check.
            if (e.PropertyName == "Verfahrbar")
                InitVerfahren();
            if (e.PropertyName == "Typ")
                InitSeitenueberfallbeiwert();
        }

        private void InitVerfahren()
        {
            // With no current entity, for example an empty list, the fields keep whatever Enabled
            // state they had.
            if (currentEntity != null)
            {
                // Example: if Verfahrbar is true but input is disabled, both fields end up
                // disabled.
                if (currentEntity.Verfahrbar == true && bEingabenFreigegeben)
                {
                    ucVerfahrgeschwindigkeit.Enabled = true;
                    ucAnfangsstellung.Enabled = true;
                }
                else
                {
                    ucVerfahrgeschwindigkeit.Enabled = false;
                    ucAnfangsstellung.Enabled = false;
                }
            }

        }

        private void InitSeitenueberfallbeiwert()
        {
            if (currentEntity != null)
            {
                // Any type other than Trapez disables the field, even while input is allowed.
                if (currentEntity.Typ == EWehr.Trapez && bEingabenFreigegeben)
                    ucSeitenueberfallbeiwert.Enabled = true;
                else
                    ucSeitenueberfallbeiwert.Enabled = false;
            }
        }

        private void ucTyp_Enter(Object sender, EventArgs e)
        {
        }

        public override void ShowHelp()
        {
            // Opens the help file from Resources at the topic id WehreDefinieren.
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.WehreDefinieren);
        }

    }

}
