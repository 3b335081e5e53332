/*
 * Dialog that edits one expression per tree node level as a flat list. Populate copies each
 * allowed level of an ExpressionInfo into a DataTable that a C1TreeView shows through data
 * binding. Add new and Remove last append or drop the last row, and CheckEnabledInterface keeps
 * both buttons within the ExpressionInfo rules. Each expression cell is drawn by
 * ExpressionPresenter, which reads the model and column from hidden cells of its row and passes
 * the edit to the model's Synchronizer. After closing, Expressions merges the rows with the
 * original array, keeping levels the dialog never showed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Framework;
using C1.Win.TreeView;
using C1.Win.TreeView.Localization;
using C1.Win.Themes.Shared;

namespace C1.Win.TreeView.UI
{
    internal class ExpressionsForm : Form, IC1ThemeControl
    {
        /// <summary>
        /// Cell indices shared by the DataTable built in Populate, the tree columns added in
        /// InitializeComponent and ExpressionPresenter; all three must keep the order level,
        /// expression, model, column.
        /// </summary>
        internal static int s_lvlIdx = 0;
        internal static int s_expressionIdx = 1;
        internal static int s_data = 2;
        internal static int s_column = 3;

        /// <summary>
        /// Rebuilt by every Populate and bound as the tree's data source, so adding or removing a
        /// row adds or removes a node.
        /// </summary>
        private DataTable _data;
        private ExpressionInfo _expressionInfo;
        private TreeViewAdapter _model;

        private System.ComponentModel.IContainer components;
        private C1TreeView c1TreeView1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button btnRemoveNode;
        private System.Windows.Forms.Button btnAddNew;
        private System.Windows.Forms.Splitter splitter1;

        #region ctor
        /// <summary>
        /// Wraps a plain expression array in a new ExpressionInfo and uses the given tree's own
        /// model.
        /// </summary>
        public ExpressionsForm(C1TreeView treeView, string[] expressions) : this(treeView.TreeModel, new ExpressionInfo(expressions))
        {
        }

        /// <summary>
        /// Builds the dialog without rows; ExpressionInfo must be assigned before Expressions or
        /// CheckEnabledInterface is used, as both read it.
        /// </summary>
        internal ExpressionsForm(TreeViewAdapter model)
        {
            InitializeComponent();

            C1.Win.Localization.StringsManager.LocalizeControl(typeof(DesignStrings),this,
                                "Forms.ExpressionEditorForm");

            this.Font = new System.Drawing.Font("Segoe UI", 9);
            _model = model;

            // Column 1 holds the expression text; its cells are drawn by ExpressionPresenter with
            // text plus an edit button.
            this.c1TreeView1.Columns[s_expressionIdx].CustomContentPresenter = new ExpressionPresenter();
        }

        #region overlaods
        internal ExpressionsForm(TreeViewAdapter model, ExpressionInfo info) : this(model)
        {
            _expressionInfo = info;
            Populate();
            CheckEnabledInterface();
        }
        #endregion
        #endregion ctor

        #region IThemeable
        /// <summary>
        /// Themes the inner tree, then takes the form's back color from the theme's button-panel
        /// background brush. A null theme, a brush type GetBackColor does not handle, or a
        /// transparent color all give SystemColors.Control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ThemeChanged(object theme)
        {
            c1TreeView1.ThemeChanged(theme);
            SettingsSource settings = null;
            if (theme != null)
                settings = new SettingsSource(theme);

            Color backColor = SystemColors.Control;
            if (settings != null)
            {
                BrushDefinition background = BrushSettings.FindBrush(settings, "C1ExpressionEditor\\C1ExpressionEditorPanelStyles\\ButtonPanel\\Background", null);
                backColor = GetBackColor(background);
            }

            this.BackColor = backColor != Color.Transparent ? backColor : SystemColors.Control;
        }

        #endregion IThemeable


        #region Public

        private object DataSource
        {
            get
            {
                return _model.BindingSettings.DataSource;
            }
        }

        internal Point? OpenLocation { get; set; }

        /// <summary>
        /// Setting this rebuilds the rows and re-checks the buttons, which lets one dialog object
        /// serve different columns.
        /// </summary>
        internal ExpressionInfo ExpressionInfo
        {
            get
            {
                return _expressionInfo;
            }

            set
            {
                _expressionInfo = value;
                Populate();
                CheckEnabledInterface();
            }
        }

        /// <summary>
        /// Merges edited rows with the original array. Example: originals {"a","b","c"}, all levels
        /// allowed, rows at levels 0 and 1 holding "A" and "B" (the last was removed) give
        /// {"A","B"}; rows at levels 0 to 3 give four entries, the fourth being the added row.
        /// </summary>
        public string[] Expressions
        {
            get
            {
                List<string> result = new List<string>();
                int i = 0;
                int j = 0;
                C1TreeNodeCollection nodes = c1TreeView1.Nodes;

                //this is the place where new expressions are added together with the removed ones
                if (ExpressionInfo.Expressions != null)
                {
                    // Walks original levels and rows together, relying on rows in ascending level
                    // order as Populate and btnAddNew_Click create them: a row whose level equals
                    // i supplies its edited text, otherwise the original entry is kept.
                    for (; i < ExpressionInfo.Expressions.Length && j < nodes.Count; i++)
                    {
                        C1TreeNode node = nodes[j];
                        if ((int)node[s_lvlIdx] == i)
                        {
                            result.Add((string)node[s_expressionIdx]);
                            j++;
                        }
                        else
                        {
                            result.Add(ExpressionInfo.Expressions[i]);
                        }
                    }

                    // expressions of levels that are not shown in the tree are preserved
                    if (i < ExpressionInfo.Expressions.Length)
                    {
                        // Levels left once the rows run out are kept only when IsLevelAllowed is
                        // false; an allowed level with no row was removed in the dialog and is
                        // dropped.
                        for (/*nothing to init*/; i < ExpressionInfo.Expressions.Length; i++)
                        {
                            if (!ExpressionInfo.IsLevelAllowed(i))
                            {
                                result.Add(ExpressionInfo.Expressions[i]);
                            }
                        }
                    }
                }
                // Rows beyond the original length, added with Add new, are appended in order.
                if (j < nodes.Count)
                {
                    for (/* no need to init this again */; j < nodes.Count; j++)
                    {
                        result.Add((string)nodes[j][s_expressionIdx]);
                    }
                }
                return result.ToArray();
            }
        }

        #endregion

        #region Private

        private string[] DataMembers
        {
            get
            {
                return _model.BindingSettings.DataMember.Split('\\');
            }
        }

        #region Populate
        /// <summary>
        /// Rebuilds the DataTable with columns in s_lvlIdx, s_expressionIdx, s_data, s_column order
        /// and adds one row per allowed level, so disallowed levels never appear in the tree. A
        /// null Expressions array leaves the table empty.
        /// </summary>
        private void Populate()
        {
            c1TreeView1.Nodes.Clear();
            _data = new DataTable();
            _data.Columns.Add("NodeLevel", typeof(int));
            _data.Columns.Add("Expression", typeof(string));
            _data.Columns.Add("Data", typeof(TreeViewAdapter));
            _data.Columns.Add("Column", typeof(C1TreeColumn));

            if (ExpressionInfo.Expressions != null)
            {
                for (int i = 0; i < ExpressionInfo.Expressions.Length; i++)
                {
                    if (ExpressionInfo.IsLevelAllowed(i))
                    {
                        // Each row carries the model and the column so that ExpressionPresenter
                        // can reach them from the node it draws.
                        _data.Rows.Add(new object[] { i, ExpressionInfo.Expressions[i], _model, _expressionInfo.Column });
                    }
                }
            }
            c1TreeView1.BindingInfo.DataSource = _data;
        }
        #endregion

        /// <summary>
        /// The level column is shown only when more than one row exists. Add new needs AllowAddNew
        /// and an allowed next level; Remove last needs at least one row and AllowDelete.
        /// </summary>
        private void CheckEnabledInterface()
        {
            c1TreeView1.Columns[0].Visible = c1TreeView1.Nodes.Count > 1;
            // The next level is one past the last row's level, or FirstEditableLevel when there
            // are no rows.
            int newLevel = c1TreeView1.Nodes.Count > 0 ? (int)c1TreeView1.Nodes[c1TreeView1.Nodes.Count - 1][s_lvlIdx] + 1 : ExpressionInfo.FirstEditableLevel;
            btnAddNew.Enabled = ExpressionInfo.AllowAddNew && ExpressionInfo.IsLevelAllowed(newLevel);
            btnRemoveNode.Enabled = c1TreeView1.Nodes.Count > 0 && ExpressionInfo.AllowDelete;
        }
        #endregion

        #region Rendering
        /// <summary>
        /// Solid and gradient brushes give their Color, interpolated brushes the first blend color;
        /// any other type, null included, gives SystemColors.Control.
        /// </summary>
        private Color GetBackColor(BrushDefinition tbr)
        {
            if (tbr is SolidBrushDefinition)
                return ((SolidBrushDefinition)tbr).Color;
            else if (tbr is LinearGradientDefinition)
                return ((LinearGradientDefinition)tbr).Color;
            else if (tbr is PathGradientDefinition)
                return ((PathGradientDefinition)tbr).Color;
            else if (tbr is InterpolatedLinearDefinition)
                return ((InterpolatedLinearDefinition)tbr).Blend.Colors[0];
            else if (tbr is InterpolatedPathDefinition)
                return ((InterpolatedPathDefinition)tbr).Blend.Colors[0];
            return SystemColors.Control;
        }
        #endregion


        #region Event handlers
        /// <summary>
        /// Appends an empty expression for the next level; the bound tree shows it as its last
        /// node, which is then selected.
        /// </summary>
        private void btnAddNew_Click(object sender, EventArgs e)
        {
            int newLevel = c1TreeView1.Nodes.Count > 0 ? (int)c1TreeView1.Nodes[c1TreeView1.Nodes.Count - 1][s_lvlIdx] + 1 : ExpressionInfo.FirstEditableLevel;
            _data.Rows.Add(new object[] { newLevel, "", _model, _expressionInfo.Column });
            c1TreeView1.Nodes[c1TreeView1.Nodes.Count - 1].Selected = true;

            CheckEnabledInterface();
        }

        /// <summary>
        /// Drops the last row; the second count check covers removing the only row, which leaves
        /// nothing to select.
        /// </summary>
        private void btnRemoveNode_Click(object sender, EventArgs e)
        {
            if (c1TreeView1.Nodes.Count > 0)
            {
                _data.Rows.RemoveAt(_data.Rows.Count - 1);
                if (c1TreeView1.Nodes.Count > 0)
                {
                    c1TreeView1.Nodes[c1TreeView1.Nodes.Count - 1].Selected = true;
                }

                CheckEnabledInterface();
            }
        }
        #endregion

        /// <summary>
        /// Places the form so the stored point falls a third across and a quarter down it, clamped
        /// to the primary screen. Example: point (100, 50) on a 372 by 352 form gives (-24, -38),
        /// clamped to (0, 0).
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (OpenLocation.HasValue)
            {
                Size screenSize = Screen.PrimaryScreen.Bounds.Size;
                Point location = new Point(OpenLocation.Value.X - this.Width / 3, OpenLocation.Value.Y - this.Height / 4);
                if (location.X < 0)
                    location.X = 0;
                if (location.Y < 0)
                    location.Y = 0;
                if (location.X + this.Width > screenSize.Width)
                    location.X = screenSize.Width - this.Width;
                if (location.Y + this.Height > screenSize.Height)
                    location.Y = screenSize.Height - this.Height;
                this.Location = location;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExpressionsForm));
            C1TreeColumn c1TreeColumn1 = new C1TreeColumn();
            C1TreeColumn c1TreeColumn2 = new C1TreeColumn();
            C1TreeColumn c1TreeColumn3 = new C1TreeColumn();
            C1TreeColumn c1TreeColumn4 = new C1TreeColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.btnRemoveNode = new System.Windows.Forms.Button();
            this.btnAddNew = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.c1TreeView1 = new C1TreeView();
            ((System.ComponentModel.ISupportInitialize)(this.c1TreeView1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.buttonOk);
            this.panel2.Controls.Add(this.btnRemoveNode);
            this.panel2.Controls.Add(this.btnAddNew);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 262);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(356, 51);
            this.panel2.TabIndex = 2;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(269, 13);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(184, 13);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 3;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // btnRemoveNode
            // 
            this.btnRemoveNode.Location = new System.Drawing.Point(94, 13);
            this.btnRemoveNode.Name = "btnRemoveNode";
            this.btnRemoveNode.Size = new System.Drawing.Size(75, 23);
            this.btnRemoveNode.TabIndex = 1;
            this.btnRemoveNode.Text = "Remove last";
            this.btnRemoveNode.UseVisualStyleBackColor = true;
            this.btnRemoveNode.Click += new System.EventHandler(this.btnRemoveNode_Click);
            // 
            // btnAddNew
            // 
            this.btnAddNew.Location = new System.Drawing.Point(13, 13);
            this.btnAddNew.Name = "button1";
            this.btnAddNew.Size = new System.Drawing.Size(75, 23);
            this.btnAddNew.TabIndex = 0;
            this.btnAddNew.Text = "Add new";
            this.btnAddNew.UseVisualStyleBackColor = true;
            this.btnAddNew.Click += new System.EventHandler(this.btnAddNew_Click);
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 259);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(356, 3);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // c1TreeView1
            // 
            c1TreeColumn1.DisplayFieldName = "NodeLevel";
            c1TreeColumn1.HeaderText = "Node level";
            c1TreeColumn1.AutoWidth = true;
            c1TreeColumn1.Name = "NodeLevel";
            c1TreeColumn2.DisplayFieldName = "Expression";
            c1TreeColumn2.HeaderText = "Expression";
            c1TreeColumn2.Name = "Expressions";
            c1TreeColumn3.DisplayFieldName = "Data";
            c1TreeColumn3.HeaderText = "Data";
            c1TreeColumn3.Name = "Data";
            c1TreeColumn3.Visible = false;
            c1TreeColumn4.DisplayFieldName = "Column";
            c1TreeColumn4.HeaderText = "Column";
            c1TreeColumn4.Name = "Column";
            c1TreeColumn4.Visible = false;
            this.c1TreeView1.Columns.Add(c1TreeColumn1);
            this.c1TreeView1.Columns.Add(c1TreeColumn2);
            this.c1TreeView1.Columns.Add(c1TreeColumn3);
            this.c1TreeView1.Columns.Add(c1TreeColumn4);
            this.c1TreeView1.AllowEditing = false;
            this.c1TreeView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.c1TreeView1.BindingInfo.DataMember = null;
            this.c1TreeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.c1TreeView1.BindingInfo.KeyField = null;
            this.c1TreeView1.Location = new System.Drawing.Point(0, 0);
            this.c1TreeView1.Name = "c1TreeView1";
            this.c1TreeView1.BindingInfo.ParentKeyField = null;
            this.c1TreeView1.Size = new System.Drawing.Size(319, 259);
            this.c1TreeView1.TabIndex = 0;
            // 
            // ExpressionsForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(356, 313);
            this.Controls.Add(this.c1TreeView1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(372, 352);
            this.Name = "ExpressionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Expressions editor";
            ((System.ComponentModel.ISupportInitialize)(this.c1TreeView1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Cell content for the expression column: the expression text followed by a right-aligned
        /// 20 by 20 edit button that opens the synchronizer's editor for the row's level.
        /// </summary>
        private class ExpressionPresenter : CustomContentPresenter, IDisposable
        {
            private string _displayFormat;
            private RowPanel _panel;
            private TextElement _text;
            private ButtonElement _btn;

            public ExpressionPresenter()
            {
                System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExpressionsForm));
                _btn = new ButtonElement();
                _btn.Width = 20;
                _btn.Height = 20;
                _btn.Style = new Style();
                _btn.Style.Margins = new Thickness(2);
                _btn.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
                _btn.Click += _btn_Click;

                _text = new TextElement();


                _panel = new RowPanel();
                _panel.Style = new Style();
                _panel.Style.HorizontalAlignment = Alignment.Far;
                _panel.Children.Add(_text);
                _panel.Children.Add(_btn);
                this.Child = _panel;


            }

            /// <summary>
            /// Read from the hidden Data cell of the node this presenter is drawing.
            /// </summary>
            private TreeViewAdapter TreeModel
            {
                get
                {
                    return (TreeViewAdapter)this.Node.GetValue(s_data);
                }
            }

            private object DataSource
            {
                get
                {
                    return this.TreeModel.BindingSettings.DataSource;
                }
            }

            private C1TreeColumn Column
            {
                get
                {
                    // The as cast gives null when the row carries no column.
                    return Node.GetValue(s_column) as C1TreeColumn;
                }
            }

            private string[] DataMembers
            {
                get
                {
                    return ((TreeViewAdapter)Node.GetValue(s_data)).BindingSettings.DataMember.Split('\\');
                }
            }

            /// <summary>
            /// Clamps the index to the last element; an empty array gives null. Example:
            /// {"Orders","Lines"} with index 5 gives "Lines".
            /// </summary>
            private string GetStringFromArray(string[] array, int index)
            {
                int i = array.Length <= index ? array.Length - 1 : index;
                if (i >= 0)
                    return array[i];
                return null;
            }

            private string GetDataMember(int index)
            {
                return GetStringFromArray(DataMembers, index);
            }

            void _btn_Click(object sender, EventArgs e)
            {
                OpenExpressionEditorForm();

            }

            /// <summary>
            /// Sends the row's level and expression to the synchronizer, titled with the column
            /// name or "" when the row has no column, and stores whatever comes back in the row's
            /// expression cell, null or "" included.
            /// </summary>
            void OpenExpressionEditorForm()
            {
                int level = (int)Node.GetValue(s_lvlIdx);

                string expression = Node.GetValue(s_expressionIdx) as string;
                string newExpression = TreeModel.Synchronizer.OpenCustomEditor(Column == null ? "" : Column.Name
                    , expression, level);
                Node.SetValue(newExpression, s_expressionIdx);
            }


            public override string ToolTipText
            {
                get
                {
                    return "";
                }
            }
            public override void SetFormat(String format)
            {
                _displayFormat = format;
            }
            public override void SetStyle(TreeNodeCellStyles styles)
            {

            }
            public override void SetValue(object value)
            {
                _text.Text = value.ToString();

            }

            #region IDisposable Support

            protected virtual void Dispose(Boolean disposing)
            {
                if (disposing)
                {
                    _btn.Click -= _btn_Click;
                }
            }

            public void Dispose()
            {
                // Do not change this code. Put your cleanup code in Dispose(bool disposing) above.
                Dispose(true);
            }
            #endregion IDisposable Support
        }
    }
}
