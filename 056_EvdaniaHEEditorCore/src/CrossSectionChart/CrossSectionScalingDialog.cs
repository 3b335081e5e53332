/*
 * Dialog that asks for a distance used to scale a cross-section image along the line between
 * StartPoint and EndPoint, which the caller sets before showing it. On load it enables and
 * preselects the axis radio buttons from the line's extent. After the dialog closes with OK, the
 * caller reads Distance, IsHeigth and ConserveRatio.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core.CrossSectionChart
{
    /// <summary>
    /// Dialog for setting back ground image properties.
    /// </summary>
    public class CrossSectionScalingDialog : FrmBasis
    {
        private System.ComponentModel.IContainer components;
        private Button btnHelp;
        private Button m_btnCancel;
        private Button m_btnOK;
        private RadioButton m_rbAxisY;
        private RadioButton m_rbAxisX;
        private NumericTextBox m_ncDistance;
        private CheckBox chkConserveRatio;
        private Label lblUnit;
        private Label label2;

        /// <summary>
        /// Initializes a new instance of the <see cref="CrossSectionScalingDialog"/> class.
        /// </summary>
        public CrossSectionScalingDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the start point of the scaling line.
        /// </summary>
        /// <value>The start point of the scaling line.</value>
        public Point StartPoint { get; set; }

        /// <summary>
        /// Gets or sets the end point of the scaling line.
        /// </summary>
        /// <value>The end point of the scaling line.</value>
        public Point EndPoint { get; set; }

        /// <summary>
        /// Gets the distance for scaling.
        /// </summary>
        /// <value>The distance.</value>
        public double Distance
        {
            get
            {
                // Negative input is returned as 0, so callers never get a negative distance.
                return m_ncDistance.DecimalValue < 0 ? 0 : (double)m_ncDistance.DecimalValue;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the is height.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [ is height ]; otherwise, <c>false</c>.
        /// </value>
        public bool IsHeigth
        {
            get
            {
                // True when the Y axis is chosen; otherwise the X axis applies.
                return m_rbAxisY.Checked;
            }
        }

        /// <summary>
        ///   <c>true</c> aspect ratio shall be hold; otherwise scaling in one direction.
        /// </summary>
        public bool ConserveRatio
        {
            get
            {
                // Checked by default, as set in InitializeComponent.
                return chkConserveRatio.Checked;
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Point.IsEmpty is true for (0,0), so a point at the origin also counts as unset. In
            // that case no axis can be chosen and OK is disabled, which leaves only Cancel.
            bool startOrEndPointIsEmpty = StartPoint.IsEmpty || EndPoint.IsEmpty;
            if (startOrEndPointIsEmpty)
            {
                m_rbAxisY.Enabled = m_rbAxisX.Enabled = m_btnOK.Enabled = false;
                return;
            }

            // An axis with zero extent is disabled, and the axis with the larger extent is
            // preselected; ties go to X. For example, start (10,10) and end (40,90) give a width
            // of 30 and a height of 80, so Y is checked.
            int widthOfPoints = Math.Abs(StartPoint.X - EndPoint.X);
            int heigthOfPoints = Math.Abs(StartPoint.Y - EndPoint.Y);
            if (widthOfPoints == 0)
            {
                m_rbAxisX.Enabled = false;
            }

            if (heigthOfPoints == 0)
            {
                m_rbAxisY.Enabled = false;
            }

            if (heigthOfPoints > widthOfPoints)
            {
                m_rbAxisY.Checked = true;
            }
            else
            {
                m_rbAxisX.Checked = true;
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.SonderprofilHintergrundbildLaden);
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            // The buttons also carry DialogResult values set in InitializeComponent; this handler
            // sets the result explicitly and closes the form.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Texts, positions and sizes come from the form's resources. The distance box rejects
        /// negative input, and the ratio check box starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CrossSectionScalingDialog));
            m_rbAxisY = new RadioButton();
            m_rbAxisX = new RadioButton();
            btnHelp = new Button();
            m_btnCancel = new Button();
            m_btnOK = new Button();
            m_ncDistance = new NumericTextBox();
            chkConserveRatio = new CheckBox();
            lblUnit = new Label();
            label2 = new Label();
            Label label1 = new Label();
            GroupBox groupBox1 = new GroupBox();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(m_rbAxisY);
            groupBox1.Controls.Add(m_rbAxisX);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // m_rbAxisY
            // 
            resources.ApplyResources(m_rbAxisY, "m_rbAxisY");
            m_rbAxisY.Name = "m_rbAxisY";
            m_rbAxisY.TabStop = true;
            m_rbAxisY.UseVisualStyleBackColor = true;
            // 
            // m_rbAxisX
            // 
            resources.ApplyResources(m_rbAxisX, "m_rbAxisX");
            m_rbAxisX.Name = "m_rbAxisX";
            m_rbAxisX.TabStop = true;
            m_rbAxisX.UseVisualStyleBackColor = true;
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new EventHandler(btnHelp_Click);
            // 
            // m_btnCancel
            // 
            resources.ApplyResources(m_btnCancel, "m_btnCancel");
            m_btnCancel.CausesValidation = false;
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.UseVisualStyleBackColor = true;
            m_btnCancel.Click += new EventHandler(m_btnCancel_Click);
            // 
            // m_btnOK
            // 
            resources.ApplyResources(m_btnOK, "m_btnOK");
            m_btnOK.DialogResult = DialogResult.OK;
            m_btnOK.Name = "m_btnOK";
            m_btnOK.UseVisualStyleBackColor = true;
            m_btnOK.Click += new EventHandler(m_btnOK_Click);
            // 
            // m_ncDistance
            // 
            m_ncDistance.AllowDigits = true;
            m_ncDistance.AllowGroupSeperator = false;
            m_ncDistance.AllowNegativ = false;
            m_ncDistance.FractionalDigits = -1;
            resources.ApplyResources(m_ncDistance, "m_ncDistance");
            m_ncDistance.Name = "m_ncDistance";
            // 
            // chkConserveRatio
            // 
            resources.ApplyResources(chkConserveRatio, "chkConserveRatio");
            chkConserveRatio.Checked = true;
            chkConserveRatio.CheckState = CheckState.Checked;
            chkConserveRatio.Name = "chkConserveRatio";
            chkConserveRatio.UseVisualStyleBackColor = true;
            // 
            // lblUnit
            // 
            resources.ApplyResources(lblUnit, "lblUnit");
            lblUnit.Name = "lblUnit";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // CrossSectionScalingDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(label2);
            Controls.Add(lblUnit);
            Controls.Add(chkConserveRatio);
            Controls.Add(m_ncDistance);
            Controls.Add(btnHelp);
            Controls.Add(m_btnCancel);
            Controls.Add(m_btnOK);
            Controls.Add(label1);
            Controls.Add(groupBox1);
            Name = "CrossSectionScalingDialog";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
