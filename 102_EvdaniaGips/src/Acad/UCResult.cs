// Written for the build from its callers (119's GipsProject and GipsManager, this part's GipsPalette and
// GuiIntegration): the result tab of the GIPS palette, which no part held. The result databases' tree is 070's
// UcTreeView; above it the calculation run's name, its result types and the buttons the project handles.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Viewer.ManagerInterface;
using HEViewerControls = Evdania.HE_Viewer.Controls;

namespace Evdania.Gips.Acad
{
    public class UCResult : UserControl
    {
        /// <summary>Fills the tab from the project when it is shown.</summary>
        public delegate void InitMe();

        private readonly Label lblResultName = new Label { Dock = DockStyle.Top, AutoEllipsis = true };
        private readonly ComboBox comboResultType = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly Button btnLoad = new Button { Text = "Laden", AutoSize = true };
        private readonly Button btnShowSelectGraph = new Button { Text = "Ganglinien", AutoSize = true };
        private readonly Button btnSingleGraph = new Button { Text = "Einzelganglinie", AutoSize = true };
        private readonly Button btnReportManager = new Button { Text = "Berichte", AutoSize = true };
        private readonly ToolTip toolTip = new ToolTip();
        private readonly List<Tuple<Control, EventHandler>> wired = new List<Tuple<Control, EventHandler>>();

        public UCResult(InitMe initResult)
        {
            InitMethod = initResult;
            TreeViewResult = new HEViewerControls.UcTreeView { Dock = DockStyle.Fill };
            buttons.Controls.AddRange(new Control[] { btnLoad, btnShowSelectGraph, btnSingleGraph, btnReportManager });
            Controls.Add(TreeViewResult);
            Controls.Add(buttons);
            Controls.Add(comboResultType);
            Controls.Add(lblResultName);
        }

        public InitMe InitMethod { get; set; }

        public HEViewerControls.UcTreeView TreeViewResult { get; }

        public IUcTreeView TreeViewResultInterf => TreeViewResult;

        public ComboBox ComboResultType => comboResultType;

        public string ResultName
        {
            get { return lblResultName.Text; }
            set { lblResultName.Text = value; }
        }

        public string ResultNameTooltip
        {
            get { return toolTip.GetToolTip(lblResultName); }
            set { toolTip.SetToolTip(lblResultName, value); }
        }

        /// <summary>The result types of a run, each with the run's result function abbreviation.</summary>
        public void SetResultTypes(List<string> resultTypes, string resultFunctionKuerzel)
        {
            comboResultType.Items.Clear();
            foreach (var resultType in resultTypes)
                comboResultType.Items.Add(resultType + resultFunctionKuerzel);
        }

        /// <summary>Connects the project's handlers; a second call replaces those of the first.</summary>
        public void Init(EventHandler comboResultTypeSelectedIndexChanged, EventHandler btnLoadClick,
            EventHandler cmnuFileCloseClick, EventHandler treeViewControlAfterSelect, EventHandler btnShowSelectGraphClick,
            EventHandler btnReportManagerClick, EventHandler btnSingleGraphClick)
        {
            foreach (var handler in wired)
            {
                if (handler.Item1 == comboResultType)
                    comboResultType.SelectedIndexChanged -= handler.Item2;
                else
                    handler.Item1.Click -= handler.Item2;
            }
            wired.Clear();
            comboResultType.SelectedIndexChanged += comboResultTypeSelectedIndexChanged;
            wired.Add(Tuple.Create((Control)comboResultType, comboResultTypeSelectedIndexChanged));
            foreach (var pair in new[] { Tuple.Create((Control)btnLoad, btnLoadClick),
                Tuple.Create((Control)btnShowSelectGraph, btnShowSelectGraphClick),
                Tuple.Create((Control)btnReportManager, btnReportManagerClick),
                Tuple.Create((Control)btnSingleGraph, btnSingleGraphClick) })
            {
                pair.Item1.Click += pair.Item2;
                wired.Add(pair);
            }
            TreeViewResult.FileClose_Click = cmnuFileCloseClick;
            TreeViewResult.TreeViewControl_AfterSelect = treeViewControlAfterSelect;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            InitMethod?.Invoke();
        }
    }
}
