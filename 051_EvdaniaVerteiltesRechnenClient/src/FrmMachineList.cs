/*
 * Shows the worker machines reported by JobAdmin in a grid and lets an admin remove or restart the
 * selected machine. On load, the form asks JobAdmin whether the current Windows user is an admin.
 * It then fetches the machine list, copies it into a DataTable and binds that table to the grid
 * through a BindingSource. Each change of the current row maps the row back to its WorkerInfo by
 * machine name and sets the two toolbar commands from the admin flag and the machine state. The
 * fetched list is kept so that this mapping and the command handlers work on WorkerInfo objects
 * rather than table rows.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.Command;
using C1.Win.TrueDBGrid;
using Evdania.VerteiltesRechnen.Core;
using log4net;

#endregion

namespace Evdania.VerteiltesRechnen.Client
{
    public class FrmMachineList : Evdania.Gui.Controls.FrmBasis
    {
        #region Private Fields

        private static readonly ILog log =
            LogManager.GetLogger("VRClient");

        private readonly BindingSource bindingSource = new BindingSource();

        /// <summary>
        /// Set once on load and stays false if the admin check throws, which keeps both commands
        /// disabled.
        /// </summary>
        private bool isAdmin;

        /// <summary>
        /// Last result of GetMachineList; GetCurrent searches it to turn a grid row back into a
        /// WorkerInfo.
        /// </summary>
        private System.Collections.Generic.List<WorkerInfo> liste;

        private IContainer components;
        private Button btnClose;
        private C1TrueDBGrid gridMachine;
        private C1ToolBar c1ToolBar1;
        private C1CommandHolder c1CommandHolder1;
        private C1CommandLink linkRemoveMachine;
        private C1Command cmRemoveMachine;
        private C1Command cmdRestartMachine;
        private C1CommandLink linkRestartMachine;
        #endregion

        #region Public Constructors

        public FrmMachineList()
        {
            InitializeComponent();

            // Fires on every rebinding and row change, so the command states follow the selection.
            bindingSource.CurrentChanged += bindingSource_CurrentChanged;
        }

        #endregion

        #region Protected Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmMachineList_Load(object sender, EventArgs e)
        {
            try
            {
                // If this call throws, RefreshListe is skipped and the grid stays empty;
                // RefreshListe handles its own errors separately.
                isAdmin = JobAdmin.Instance.IsAdmin(Environment.UserName);

                RefreshListe();
            }
            catch (Exception)
            {
                //nicht beenden
                isAdmin = false;
            }
        }

        /// <summary>
        /// Builds one column per property of T in TypeDescriptor order, then one row per item.
        /// Nullable&lt;X&gt; properties become X columns because DataTable columns do not accept
        /// Nullable&lt;&gt; types; for example, an int? property becomes an int column.
        /// </summary>
        private static System.Data.DataTable ConvertToDataTable<T>(
            System.Collections.Generic.List<T> data)
        {
            PropertyDescriptorCollection properties =
                TypeDescriptor.GetProperties(typeof(T));
            System.Data.DataTable table = new System.Data.DataTable();
            for (int i = 0; i < properties.Count; i++)
            {
                PropertyDescriptor prop = properties[i];
                if (prop.PropertyType.IsGenericType &&
                    prop.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                {
                    table.Columns.Add(prop.Name, prop.PropertyType.GetGenericArguments()[0]);
                }
                else
                    table.Columns.Add(prop.Name, prop.PropertyType);
            }

            // A single buffer sized to the property count is refilled for each item, so values
            // line up with the columns created above.
            object[] values = new object[properties.Count];
            foreach (T item in data)
            {
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = properties[i].GetValue(item);
                }
                table.Rows.Add(values);
            }
            return table;
        }

        private void RefreshListe()
        {
            try
            {
                // On failure the previous binding stays in place, and the error is logged and
                // shown.
                liste = JobAdmin.Instance.GetMachineList();

                bindingSource.DataSource = ConvertToDataTable(liste);
                gridMachine.SetDataBinding(bindingSource, null, true);
            }
            catch (Exception ex)
            {
                log.Error(ex);

                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns the first WorkerInfo whose MachineName equals the text of column 0, so it relies
        /// on that column holding the machine name. Returns null when the current item is not a row
        /// or no name matches.
        /// </summary>
        private WorkerInfo GetCurrent()
        {
            if (bindingSource.Current is DataRowView)
            {
                DataRowView row = bindingSource.Current as DataRowView;

                foreach (WorkerInfo inf in liste)
                {
                    if (row[0].ToString() == inf.MachineName)
                        return inf;
                }
            }

            return null;
        }

        private void cmRemoveMachine_Click(object sender, ClickEventArgs e)
        {
            WorkerInfo info = GetCurrent();

            // Removal uses the same state rule that enables the command and asks for no
            // confirmation; the list is reloaded afterwards so the removed machine disappears.
            if (info != null && 
                info.MachineState==EMachineState.DormantFinalized)
            {
                JobAdmin.Instance.RemoveMachine(info);

                RefreshListe();
            }
        }

        private void cmdRestartMachine_Click(object sender, ClickEventArgs e)
        {
            WorkerInfo info = GetCurrent();

            // Restart is refused for offline machines and needs a Yes in a dialog that names the
            // machine; the list is not reloaded.
            if (info != null && info.MachineState != EMachineState.Offline &&
                MessageBox.Show(
                    string.Format(Properties.Resources.frageMaschineNeustarten, info.MachineName),
                    Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                JobAdmin.Instance.RestartMachine(info);
            }
        }

        private void bindingSource_CurrentChanged(object sender, EventArgs e)
        {
            WorkerInfo info = GetCurrent();

            // With no matching machine, both commands keep whatever enabled state they had before.
            if (info != null)
            {
                cmRemoveMachine.Enabled = isAdmin && info.MachineState == EMachineState.DormantFinalized;
                cmdRestartMachine.Enabled = isAdmin && info.MachineState != EMachineState.Offline;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMachineList));
            btnClose = new Button();
            gridMachine = new C1TrueDBGrid();
            c1ToolBar1 = new C1ToolBar();
            c1CommandHolder1 = new C1CommandHolder();
            cmRemoveMachine = new C1Command();
            cmdRestartMachine = new C1Command();
            linkRemoveMachine = new C1CommandLink();
            linkRestartMachine = new C1CommandLink();
            ((ISupportInitialize)gridMachine).BeginInit();
            ((ISupportInitialize)c1CommandHolder1).BeginInit();
            SuspendLayout();
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            // 
            // gridMachine
            // 
            resources.ApplyResources(gridMachine, "gridMachine");
            gridMachine.Images.Add((Image)resources.GetObject("gridMachine.Images"));
            gridMachine.Name = "gridMachine";
            gridMachine.PreviewInfo.Location = new Point(0, 0);
            gridMachine.PreviewInfo.Size = new Size(0, 0);
            gridMachine.PreviewInfo.ZoomFactor = 75D;
            gridMachine.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            gridMachine.PrintInfo.MeasurementPrinterName = null;
            gridMachine.PropBag = resources.GetString("gridMachine.PropBag");
            // 
            // c1ToolBar1
            // 
            resources.ApplyResources(c1ToolBar1, "c1ToolBar1");
            c1ToolBar1.CommandHolder = c1CommandHolder1;
            c1ToolBar1.CommandLinks.AddRange(new C1CommandLink[] { linkRemoveMachine, linkRestartMachine });
            c1ToolBar1.Movable = false;
            c1ToolBar1.Name = "c1ToolBar1";
            // 
            // c1CommandHolder1
            // 
            c1CommandHolder1.Commands.Add(cmRemoveMachine);
            c1CommandHolder1.Commands.Add(cmdRestartMachine);
            c1CommandHolder1.Owner = this;
            // 
            // cmRemoveMachine
            // 
            cmRemoveMachine.Enabled = false;
            cmRemoveMachine.Image = (Image)resources.GetObject("cmRemoveMachine.Image");
            cmRemoveMachine.Name = "cmRemoveMachine";
            resources.ApplyResources(cmRemoveMachine, "cmRemoveMachine");
            cmRemoveMachine.Click += cmRemoveMachine_Click;
            // 
            // cmdRestartMachine
            // 
            cmdRestartMachine.Enabled = false;
            cmdRestartMachine.Image = (Image)resources.GetObject("cmdRestartMachine.Image");
            cmdRestartMachine.Name = "cmdRestartMachine";
            resources.ApplyResources(cmdRestartMachine, "cmdRestartMachine");
            cmdRestartMachine.Click += cmdRestartMachine_Click;
            // 
            // linkRemoveMachine
            // 
            linkRemoveMachine.Command = cmRemoveMachine;
            resources.ApplyResources(linkRemoveMachine, "linkRemoveMachine");
            // 
            // linkRestartMachine
            // 
            linkRestartMachine.Command = cmdRestartMachine;
            linkRestartMachine.SortOrder = 1;
            resources.ApplyResources(linkRestartMachine, "linkRestartMachine");
            // 
            // FrmMachineList
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(c1ToolBar1);
            Controls.Add(gridMachine);
            Controls.Add(btnClose);
            Name = "FrmMachineList";
            Load += FrmMachineList_Load;
            ((ISupportInitialize)gridMachine).EndInit();
            ((ISupportInitialize)c1CommandHolder1).EndInit();
            ResumeLayout(false);
        }
        #endregion
    }
}
