/*
 * Editor form for a SchachtDO entity that builds on ObjectSchachtDO by overriding its hooks. Init
 * wires the child controls to the current entity and the shared bindingSource1. Position changes,
 * enable toggles and property changes all re-derive which fields may be edited. ShowExtension adds
 * or removes the tab for the SchachtLangzeitExt extension.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor
{
    public partial class FrmSchacht 
        : ObjectSchachtDO
    {
        public FrmSchacht()
        {
            InitializeComponent();
        }

        protected override void Init()
        {
            base.Init();
            // The entity is cast with as, so ucAussengebiete receives null when the current entity
            // is not a SchachtDO.
            ucAussengebiete.Init(this.currentEntity as SchachtDO, base.ExtranSystem, this.bindingSource1);
            ucZugeordneteGruppen1.Init(bindingSource1);
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);

            // Both helpers run before the null check below because they handle a null entity
            // themselves: InitHydZustand still resets the control, and InitDruckdichterDeckel does
            // nothing.
            InitHydZustand();
            InitDruckdichterDeckel();

            if (this.currentEntity == null) return;

            // The control is shown only when ListRefs holds at least one AussengebietDO, for
            // example one such reference among three.
            ucAussengebiete.Visible = currentEntity.ListRefs.Where(f => f is AussengebietDO).Count() > 0;
        }

        #region Methoden
        /// <summary>
        /// UserControls an und aus schalten
        /// </summary>
        protected override void EnableUserControls(bool bEnable)
        {
            base.EnableUserControls(bEnable);
            if (bEnable == true)
            {
                InitHydZustand();
                InitDruckdichterDeckel();
            }
            else if (bEnable == false)
            {
                // When disabling, the control is only reset; the enabled state is derived again on
                // the next enable.
                ucSchachtLangzeitExt1.Init();
            }
        }

        /// <summary>
        /// OnEntityPropertyChanged für SchachtLangzeitExt
        /// </summary>
        override protected void OnEntityPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (e.PropertyName == "SchachtLangzeitExt_Bebauungsklasse")
            {
                InitHydZustand();
            }
            if (e.PropertyName == "DruckdichterDeckel" || e.PropertyName == "Planungsstatus")
            {
                InitDruckdichterDeckel();
            }
            // The groups control is refreshed after every property change, not only after the two
            // properties checked above.
            ucZugeordneteGruppen1.DataSourcePositionChanged();
        }

        private void InitDruckdichterDeckel()
        {
            if (this.currentEntity != null)
            {
                SchachtDO currentSchacht = currentEntity as SchachtDO;
                // A pressure-tight cover excludes the area field: DruckdichterDeckel = true
                // disables ucUeberstauflaeche.
                this.ucUeberstauflaeche.Enabled = !(currentSchacht.DruckdichterDeckel);
                // With Planungsstatus nLochmass the cover flag itself cannot be edited.
                this.ucDruckdichterDeckel.Enabled = (currentSchacht.Planungsstatus != EPlanungsstatus.nLochmass);
            }
        }

        private void InitHydZustand()
        {
            ucSchachtLangzeitExt1.Init();
            if (this.currentEntity != null)
            {
                SchachtDO currentSchacht = this.currentEntity as SchachtDO;
                // The fields are disabled first so that every class other than INDUSTRIE leaves
                // them off.
                ucSchachtLangzeitExt1.SetUcZulUeberstauZulUeberflutgEnable(false);
                EBebauungsklasse currentEBebauungsklasse = currentSchacht.SchachtLangzeitExt_Bebauungsklasse;
                {
                    switch (currentEBebauungsklasse)
                    {
                        case EBebauungsklasse.INDUSTRIE:
                            ucSchachtLangzeitExt1.SetUcZulUeberstauZulUeberflutgEnable(true);
                            break;
                    }
                }
            }
        }

        protected override void ShowExtension(string name, bool OnOff)
        {
            if (name == "SchachtLangzeitExt")
            {
                if (OnOff == true)
                {
                    // The Contains check keeps repeated calls from adding the same page twice.
                    if (!this.tabControl1.TabPages.Contains(tabHydZustand))
                    {
                        this.tabControl1.TabPages.Add(tabHydZustand);
                    }
                }
                else
                {
                    this.tabControl1.TabPages.Remove(tabHydZustand);
                }
            }

            // The base call runs for every extension name, including SchachtLangzeitExt.
            base.ShowExtension(name, OnOff);
        }
        #endregion

        public override void ShowHelp()
        {
            Help.ShowHelp( Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, Gui.Controls.EvdaniaHelpTopicId_HystemExtran.SchaechteDefinieren);
        }

        private void FrmSchacht_Load(object sender, EventArgs e)
        {

        }
    }
}
