/*
 * Edits a RegenschreiberDO and shows, in a two-column grid, every FlaecheDO among the current
 * entity's ListRefs together with its Haltung, plus a label giving their count. Init builds the
 * backing DataTable, and GetListeFlaechen refills it on Init, on each record change and whenever
 * any FlaecheDO raises PropertyChanged for Regenschreiber. Handlers for that event are attached to
 * every FlaecheDO on Load and removed again on FormClosing. The delete button clears the
 * Regenschreiber of selected areas that still name the current entity.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.ExtranIO;
using Evdania.HE_Editor.Validierung;
using Evdania.Gui.Validierung;
using Evdania.Gui.Actions;



namespace Evdania.HE_Editor
{
    public partial class FrmRegenschreiber
        : ObjectRegenschreiberDO
    {
        #region Variables

        /// <summary>
        /// Backing table for grid: column 0 holds the area name and column 1 its Haltung. Column
        /// names come from resources, so lookups by Properties.Resources.Flaechen find column 0.
        /// </summary>
        private DataTable tableFlaechen;

        #endregion

        #region Constructors

        public FrmRegenschreiber()
            : base()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        protected override void Init()
        {
            base.Init();

            // The table is created here, so GetListeFlaechen and the click handler rely on Init
            // having run first.
            tableFlaechen = new DataTable();
            FlaecheDO objFlaeche = new FlaecheDO();
            RohrDO objHaltung = new RohrDO();

            DataColumn column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = objFlaeche.GetDisplayName("NameFlaeche");
            column.ColumnName = Properties.Resources.Flaechen;
            tableFlaechen.Columns.Add(column);

            column = new DataColumn();
            column.DataType = System.Type.GetType("System.String");
            column.Caption = objFlaeche.GetDisplayName("NameHaltung");
            column.ColumnName = Properties.Resources.Haltungen;
            tableFlaechen.Columns.Add(column);

            // Without a current entity the grid stays unbound and disabled, and the delete button
            // is turned off because nothing can be selected.
            if (currentEntity != null)
            {
                grid.Enabled = true;
                grid.DataSource = tableFlaechen;
                GetListeFlaechen();
            }
            else
            {
                grid.Enabled = false;
                btnZuordngLoeschen.Enabled = false;
            }

            RegenschreiberDO rs = currentEntity as RegenschreiberDO;
            if (rs != null)
            {
                rs.InitStatistik();
            }
        }

        protected override void OnDataSourcePositionChanged(ref bool bSetLastPosition)
        {
            base.OnDataSourcePositionChanged(ref bSetLastPosition);
            GetListeFlaechen();

            RegenschreiberDO rs = currentEntity as RegenschreiberDO;
            if (rs != null)
            {
                rs.InitStatistik();
            }
        }

        /// <summary>
        /// Rebuilds tableFlaechen from scratch rather than patching it, so removed or reassigned
        /// areas disappear. Entities in ListRefs that are not FlaecheDO are skipped.
        /// </summary>
        private void GetListeFlaechen()
        {
            // Binding is suspended while rows are cleared and added, so the grid does not react to
            // each single change.
            grid.SuspendBinding();
            tableFlaechen.Rows.Clear();
            if (currentEntity != null)
            {
                DataRow rowNew;
                foreach (BusinessEntity ent in currentEntity.ListRefs)
                {
                    if (ent is FlaecheDO)
                    {
                        rowNew = tableFlaechen.NewRow();
                        rowNew[0] = (ent as FlaecheDO).Name;
                        rowNew[1] = (ent as FlaecheDO).Haltung;
                        tableFlaechen.Rows.Add(rowNew);
                    }
                }
            }
            grid.ResumeBinding();

            // The label text depends on the row count. Zero and one use their own resource
            // strings, and for 4 rows the plural string is formatted with "4".
            if (tableFlaechen.Rows.Count == 0)
            {
                lblFlaechen.Text = Properties.Resources.AnzReferenzierendeFlaecheKeine;
            }
            else if (tableFlaechen.Rows.Count == 1)
            {
                lblFlaechen.Text = Properties.Resources.AnzReferenzierendeFlaecheEine;
            }
            else
            {
                lblFlaechen.Text = String.Format(Properties.Resources.AnzReferenzierendeFlaecheMehrere, tableFlaechen.Rows.Count.ToString());
            }

            SetButtonZuordngLoeschenEnable();
        }

        #region Event-Handling

        private void btnZuordngLoeschen_Click(object sender, EventArgs e)
        {
            CurrencyManager cm = (CurrencyManager)this.BindingContext[grid.DataSource, grid.DataMember];

            List<FlaecheDO> lstFlaechen = new List<FlaecheDO>();

            DataRow row;
            FlaecheDO flaeche;
            foreach (int s in grid.SelectedRows)
            {
                row = ((DataRowView)cm.List[s]).Row;

                // The area is looked up by the name in the first column. Only areas whose
                // Regenschreiber still equals the current entity's name are taken, so an area that
                // was reassigned elsewhere in the meantime is left alone.
                flaeche = base.ExtranSystem.GetByName<FlaecheDO>(row[Properties.Resources.Flaechen].ToString());
                if ((flaeche != null) && (flaeche.Regenschreiber != null)
                    && (flaeche.Regenschreiber.Equals(currentEntity.Name)))
                {
                    lstFlaechen.Add(flaeche);
                }
            }

            // Matches are changed only after the selection walk ends, so any rebuild of the table
            // triggered through PropertyChanged cannot shift the rows still being read through
            // cm.List.
            foreach (FlaecheDO f in lstFlaechen)
            {
                f.Regenschreiber = "";
            }
            grid.SelectedRows.Clear();

            RegenschreiberDO rs = currentEntity as RegenschreiberDO;
            if (rs != null)
            {
                rs.InitStatistik();
            }
        }

        private void grid_SelChange(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            SetButtonZuordngLoeschenEnable();
        }

        private void grid_MouseUp(object sender, MouseEventArgs e)
        {
            SetButtonZuordngLoeschenEnable();
        }

        private void SetButtonZuordngLoeschenEnable()
        {
            // Called after selection changes, mouse releases and each rebuild, so the button is
            // enabled only when at least one row is selected at those points.
            btnZuordngLoeschen.Enabled = (grid.SelectedRows.Count > 0);
        }

        #endregion
        
        private void flaecheRef_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Regenschreiber"))
            {
                GetListeFlaechen();
            }
        }
        #endregion

        private void FrmRegenschreiber_Load(object sender, EventArgs e)
        {
            List<IBusinessEntity> lst = base.ExtranSystem.GetList("FlaecheDO");
            foreach (FlaecheDO fl in lst)
            {
                fl.PropertyChanged += new PropertyChangedEventHandler(flaecheRef_PropertyChanged);
            }          
        }

        private void FrmRegenschreiber_FormClosing(object sender, FormClosingEventArgs e)
        {
            List<IBusinessEntity> lst = base.ExtranSystem.GetList("FlaecheDO");
            foreach (FlaecheDO fl in lst)
            {
                // A new delegate removes the one added in Load because delegates with the same
                // target and method compare equal. Without this, the areas would keep referencing
                // the closed form and calling GetListeFlaechen.
                fl.PropertyChanged -= new PropertyChangedEventHandler(flaecheRef_PropertyChanged);
            }
        }

        /// <summary>
        /// Zeigt die Hilfe zu diesem Dialog an
        /// </summary>
        public override void ShowHelp()
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HystemExtran.RegenschreiberDefinieren);
        }
    }
}
