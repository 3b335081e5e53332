/*
 * Shows the AussengebietDO entities attached to a KnotenMitAussengebietDO in a grid, with buttons
 * to add and remove them. Init must run first: it stores the node and system and binds the grid.
 * EntityChanged later swaps the node. Adding or removing refreshes the grid and recalls
 * BerechneGesamtflaeche on the node, wrapped in UserInteractionStarted/Ended on the parent dialog
 * when there is one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    public class UCListeAngeschlAussengebiete : UserControl
    {
        private KnotenMitAussengebietDO currentSchacht;
        private EvdaniaSystem extranSystem;
        private IContainer components;
        private Button btnRemoveAG;
        private Button btnAddAG;
        private EvdaniaRefGrid refGridAussengebiete;

        public UCListeAngeschlAussengebiete()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before either button is used, since both handlers use extranSystem
        /// without a null check.
        /// </summary>
        internal void Init(KnotenMitAussengebietDO currentEntity, EvdaniaSystem system, BindingSource bindingSource)
        {
            currentSchacht = currentEntity;
            extranSystem = system;

            System.Collections.Generic.List<System.Data.DataColumn> ralDisplayElemente = new System.Collections.Generic.List<System.Data.DataColumn>();

            AussengebietDO ag = BaseEntity.CreateEntity<AussengebietDO>();
            ralDisplayElemente.Add(ag.CreateDataColumn("Gesamtflaeche", true));
            ralDisplayElemente.Add(ag.CreateDataColumn("Regenschreiber"));
            ralDisplayElemente.Add(ag.CreateDataColumn("Kommentar"));

            // The filter admits only AussengebietDO entities from the binding source, so each grid
            // row is one of them.
            refGridAussengebiete.Init(bindingSource, delegate (BusinessEntity f)
            {
                return f is AussengebietDO ? true : false;
            }, false, ralDisplayElemente);


        }


        /// <summary>
        /// Replaces only the node used by the button handlers; the grid keeps the binding source
        /// given to Init.
        /// </summary>
        public void EntityChanged(KnotenMitAussengebietDO currentEntity)
        {
            currentSchacht = currentEntity;
        }

        private void btnAddAG_Click(object sender, System.EventArgs e)
        {
            if (currentSchacht != null)
            {
                var parentDialog = this.GetParentObjektdialog();
                parentDialog?.UserInteractionStarted(Resources.AussengebietErstellen);

                // The entity is created before the dialog so its Id can go into the name, e.g.
                // node "S1" with Id 7 gives "S1_7".
                AussengebietDO aussengebiet = extranSystem.CreateEntity<AussengebietDO>();

                aussengebiet.Name = currentSchacht.Name + "_" + aussengebiet.Id;
                aussengebiet.SchachtRef = currentSchacht;

                // The grid and total area are updated only when the dialog returns true.
                if (aussengebiet.ShowModalDialog())
                {
                    this.refGridAussengebiete.RefreshGridElements();

                    currentSchacht.BerechneGesamtflaeche();
                }

                parentDialog?.UserInteractionEnded(Resources.AussengebietErstellen);
            }
        }

        private void btnRemoveAG_Click(object sender, EventArgs e)
        {
            if (currentSchacht != null)
            {
                // The grid row is used as an index counted over AussengebietDO entries in ListRefs
                // only. Row 1 skips the first such entry and takes the second, passing over refs
                // of other types.
                int iRow = refGridAussengebiete.Row;
                AussengebietDO aussengebiet = null;
                foreach (BusinessEntity bE in currentSchacht.ListRefs)
                {
                    if (bE is AussengebietDO)
                    {
                        if (iRow-- == 0)
                        {
                            aussengebiet = bE as AussengebietDO;
                            break;
                        }
                    }
                }
                // A negative row or one past the last entry leaves aussengebiet null, so nothing
                // is deleted.
                if (aussengebiet == null)
                    return;

                if (MessageBox.Show(string.Format(Resources.FlaecheLoeschen, aussengebiet.Name), "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    var parentDialog = this.GetParentObjektdialog();
                    parentDialog?.UserInteractionStarted(Resources.AussengebietLoeschen);

                    extranSystem.Delete(aussengebiet);
                    this.refGridAussengebiete.RefreshGridElements();

                    currentSchacht.BerechneGesamtflaeche();

                    parentDialog?.UserInteractionEnded(Resources.AussengebietLoeschen);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit/EndInit and SuspendLayout/ResumeLayout bracket setup so the grid and layout
        /// apply all settings at once. Sizes, texts and grid properties come from the control's
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCListeAngeschlAussengebiete));
            this.btnRemoveAG = new Button();
            this.btnAddAG = new Button();
            this.refGridAussengebiete = new EvdaniaRefGrid(this.components);
            ((ISupportInitialize)this.refGridAussengebiete).BeginInit();
            this.SuspendLayout();
            // 
            // btnRemoveAG
            // 
            resources.ApplyResources(this.btnRemoveAG, "btnRemoveAG");
            this.btnRemoveAG.ForeColor = SystemColors.ControlText;
            this.btnRemoveAG.Name = "btnRemoveAG";
            this.btnRemoveAG.UseVisualStyleBackColor = true;
            this.btnRemoveAG.Click += new EventHandler(this.btnRemoveAG_Click);
            // 
            // btnAddAG
            // 
            resources.ApplyResources(this.btnAddAG, "btnAddAG");
            this.btnAddAG.ForeColor = SystemColors.ControlText;
            this.btnAddAG.Name = "btnAddAG";
            this.btnAddAG.UseVisualStyleBackColor = true;
            this.btnAddAG.Click += new EventHandler(this.btnAddAG_Click);
            // 
            // refGridAussengebiete
            // 
            resources.ApplyResources(this.refGridAussengebiete, "refGridAussengebiete");
            this.refGridAussengebiete.CellTips = CellTipEnum.Anchored;
            this.refGridAussengebiete.GridsDataSource = null;
            this.refGridAussengebiete.Images.Add((Image)resources.GetObject("refGridAussengebiete.Images"));
            this.refGridAussengebiete.Name = "refGridAussengebiete";
            this.refGridAussengebiete.PreviewInfo.Location = new Point(0, 0);
            this.refGridAussengebiete.PreviewInfo.Size = new Size(0, 0);
            this.refGridAussengebiete.PreviewInfo.ZoomFactor = 75D;
            this.refGridAussengebiete.PropBag = resources.GetString("refGridAussengebiete.PropBag");
            // 
            // UCListeAngeschlAussengebiete
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.refGridAussengebiete);
            this.Controls.Add(this.btnRemoveAG);
            this.Controls.Add(this.btnAddAG);
            this.Name = "UCListeAngeschlAussengebiete";
            resources.ApplyResources(this, "$this");
            ((ISupportInitialize)this.refGridAussengebiete).EndInit();
            this.ResumeLayout(false);
        }
    }
}
