/*
 * A modal options dialog for recolouring areas of one type in a drawing. It collects a source
 * layer (or all layers), on/off flags with colour indices for each category, and, for type HF
 * only, two extra pipe categories. The constructor creates a CmdEFEinfaerben for the project and
 * wires its handlers to the form's two events. OK and Clear raise those events with the form as
 * sender, so the handlers can read the public properties while the form is still open. The layer
 * last chosen is kept in a static field, so the choice carries over to the next instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Acad;
using Evdania.Gips.Einzugsflaechen;
using Evdania.Gips.LangzeitThemenplan.controls;
using Evdania.Gips.Properties;
using Gips.Interface;

namespace Evdania.Gips
{
	internal class FrmEFEinfaerben : FrmBasis
	{
		#region Properties

		private string _helpId;

        /// <summary>
        /// Created per form in the constructor; its handlers are the only subscribers to
        /// OnEinfaerben and OnEinfaerbenZuruecksetzen.
        /// </summary>
        private CmdEFEinfaerben _cmdEfEinfaerben;

		private System.ComponentModel.IContainer components;
		private Evdania.Acad.LayerComboBox layerComboBox1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox chkUnzugeordnet;
		private System.Windows.Forms.CheckBox chkZugeordnet;
		private CtrlColorPicker2 colorPickerUnzugeordnet;
		private CtrlColorPicker2 colorPickerZugeordnet;
		private CtrlColorPicker2 colorPickerFehl;
		private System.Windows.Forms.CheckBox chkFehl;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.ToolTip toolTip1;
		private CtrlColorPicker2 colorPickerHaltungen;
		private System.Windows.Forms.CheckBox chkHaltungen;
		private System.Windows.Forms.TextBox textHaltungen;
		private System.Windows.Forms.TextBox textHaltungen0;
		private CtrlColorPicker2 colorPickerHaltungen0;
		private System.Windows.Forms.CheckBox chkHaltungen0;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.CheckBox checkBox2;
		private System.Windows.Forms.CheckBox checkBox3;
		private System.Windows.Forms.CheckBox chkZugeor;

		public EGipsEinzugsflaechenTypExtended Typ { get; private set; }

        /// <summary>
        /// Needs a selected item: if the combo is empty, SelectedItem is null and ToString throws.
        /// </summary>
        public string ForAllFromLayer { get { return layerComboBox1.SelectedItem.ToString(); } }

        /// <summary>
        /// Matches the exact entry the constructor adds when more than one layer is offered,
        /// leading space included.
        /// </summary>
        public bool AlleLayer { get { return (layerComboBox1.SelectedItem.ToString() == " "+Resources.Alle); } }

        public	bool DoZugeordnete { get { return chkZugeordnet.Checked; } }

        public	int ColorIndexZugeordnete { get { return colorPickerZugeordnet.ColorIndex;} }

        public	bool	DoUnzugeordnete { get { return chkUnzugeordnet.Checked; } }

        /// <summary>
        /// Visible is false for non-HF types, so this stays false even though the box starts
        /// checked. Control.Visible is also false while the form is not shown, so read it while the
        /// dialog is open.
        /// </summary>
        public	bool	DoHaltungen { get { return (chkHaltungen.Checked && chkHaltungen.Visible); } }

        public	bool	DoHaltungen0 { get { return (chkHaltungen0.Checked && chkHaltungen0.Visible); } }

        public	int		ColorIndexUnzugeordnete { get { return colorPickerUnzugeordnet.ColorIndex; } }

        public	bool	DoFehl { get { return chkFehl.Checked; } }

        public	int		ColorIndexFehl { get { return colorPickerFehl.ColorIndex; } }

        public	int		ColorIndexHaltungen { get { return colorPickerHaltungen.ColorIndex; } }

        public	int		ColorIndexHaltungen0 { get { return colorPickerHaltungen0.ColorIndex; } }

        public event EventHandler OnEinfaerbenZuruecksetzen;

		public event EventHandler OnEinfaerben;

        /// <summary>
        /// Static, so it is shared by every instance in the process and written on each selection
        /// change.
        /// </summary>
        static string LastLayer = "";

        #endregion Properties

        #region Constructors

        public	FrmEFEinfaerben( GipsProject projekt, EGipsEinzugsflaechenTypExtended typ )
		{
            _cmdEfEinfaerben = new CmdEFEinfaerben( projekt );

			// Subscribed before InitializeComponent, so both events have a handler before any
			// button can be clicked.
			OnEinfaerbenZuruecksetzen += new EventHandler(_cmdEfEinfaerben.OnEinfaerbenZuruecksetzen);
            OnEinfaerben += new EventHandler(_cmdEfEinfaerben.OnEinfaerben);

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            Typ = typ;

            // Only pipe areas (HF) use the pipe rows; the other types hide them and shrink the
            // form to the height of the remaining controls.
            if( typ != EGipsEinzugsflaechenTypExtended.HF )
            {
                chkHaltungen.Visible = textHaltungen.Visible = colorPickerHaltungen.Visible = false;
                chkHaltungen0.Visible = textHaltungen0.Visible = colorPickerHaltungen0.Visible = false;
                // Fixed height that fits the controls left visible when the pipe rows are hidden.
                this.Size = new Size( this.Size.Width, 239 );
            }

            this.Text =  EinzugsflaechenManager.GetDisplayText( typ ) + " - " + Text;
            groupBox1.Text += " " + EinzugsflaechenManager.GetDisplayText(typ);

            if (typ == EGipsEinzugsflaechenTypExtended.Flurstueck)
            {
                // Flurstueck lists layers of class STANDARD; every other type lists class DEFAULT.
                GipsLayerComboBox.OnlyGipsLayer(layerComboBox1, projekt, Gips7Classes.STANDARD);
            }
            else
            {
                GipsLayerComboBox.OnlyGipsLayer(layerComboBox1, projekt, Gips7Classes.DEFAULT);
            }

            string lastLayer = LastLayer;
            if (layerComboBox1.Items.Count > 0)
            {
                // The combo is Sorted, so Add returns the index where the entry was inserted in
                // sort order, and that index selects it.
                if (layerComboBox1.Items.Count > 1)
                    layerComboBox1.SelectedIndex = layerComboBox1.Items.Add(" " + Resources.Alle);
                else if (layerComboBox1.Items.Contains(EinzugsflaechenManager.GetStandardLayer(typ)))
                    layerComboBox1.SelectedItem = EinzugsflaechenManager.GetStandardLayer(typ);
                else 
                    layerComboBox1.SelectedIndex = 0;
            }

            // Runs after the default selection so that the previous session's layer wins whenever
            // it is still offered. Setting the selection above already fires SelectedIndexChanged,
            // which rewrites LastLayer, so its value was kept in lastLayer before.
            if (!string.IsNullOrEmpty(lastLayer) && layerComboBox1.Items.Contains(lastLayer))
                layerComboBox1.SelectedItem = lastLayer;

            // These starting indices override the -1 ColVal the designer assigns to each picker.
            colorPickerUnzugeordnet.ColorIndex = 1; 
            colorPickerZugeordnet.ColorIndex = 82; 
            colorPickerFehl.ColorIndex = 2; 
            colorPickerHaltungen.ColorIndex = 1; 
            colorPickerHaltungen0.ColorIndex = 2;

            switch( typ )
            {
                // Any type without a case leaves _helpId null when Help is clicked.
                default:
                    break;
                case EGipsEinzugsflaechenTypExtended.HF:
                    _helpId = EvdaniaHelpTopicId_Gesamt.GipsHFEinfaerben;
                    break;
                case EGipsEinzugsflaechenTypExtended.EF:
                    _helpId = EvdaniaHelpTopicId_Gesamt.GipsEFEinfaerben;
                    break;
                case EGipsEinzugsflaechenTypExtended.TwEF:
					_helpId = EvdaniaHelpTopicId_Gesamt.GipsTwEFEinfaerben;
					break;
                case EGipsEinzugsflaechenTypExtended.Flurstueck:
                    _helpId = EvdaniaHelpTopicId_Gesamt.GipsFlurstueckEinfaerben;
                    break;
            }

        }

		#endregion Constructors

		#region Methoden

		private void btnOK_Click(object sender, System.EventArgs e)
		{
            // Does not close the dialog, so colouring can be applied repeatedly with different
            // settings.
            OnEinfaerben(this, null);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult alone would close a modal dialog; Close also ends a modeless
			// one.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
            EvdaniaHelp.ShowHelp( _helpId );
		}

		private void FrmEinzugsflaecheEinfaerben_Load(object sender, System.EventArgs e)
		{
			
		}

        private void btnClear_Click(object sender, EventArgs e)
        {
            OnEinfaerbenZuruecksetzen( this, null );
        }

        private void layerComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Becomes null when the selected item is not a string.
            LastLayer = layerComboBox1.SelectedItem as string;
        }

		private void textHaltungen_Click(object sender, EventArgs e)
		{
			// Both read-only label boxes, including textHaltungen0, move focus to chkHaltungen.
			chkHaltungen.Focus();
		}

		#endregion Methoden

		#region Windows Form Designer generated code

		/// <summary>
		/// components owns the tooltip and the layer combo, so disposing it releases both.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout and captions come from the form's resources through ApplyResources. Event
		/// handlers are attached here, so this must run before the constructor changes any
		/// selection.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEFEinfaerben));
			Evdania.Basestructures.EvdaniaColor evdaniaColor1 = new Evdania.Basestructures.EvdaniaColor();
			Evdania.Basestructures.EvdaniaColor evdaniaColor2 = new Evdania.Basestructures.EvdaniaColor();
			Evdania.Basestructures.EvdaniaColor evdaniaColor3 = new Evdania.Basestructures.EvdaniaColor();
			Evdania.Basestructures.EvdaniaColor evdaniaColor4 = new Evdania.Basestructures.EvdaniaColor();
			Evdania.Basestructures.EvdaniaColor evdaniaColor5 = new Evdania.Basestructures.EvdaniaColor();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.layerComboBox1 = new Evdania.Acad.LayerComboBox(this.components);
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textHaltungen0 = new System.Windows.Forms.TextBox();
			this.colorPickerHaltungen0 = new CtrlColorPicker2();
			this.chkHaltungen0 = new System.Windows.Forms.CheckBox();
			this.textHaltungen = new System.Windows.Forms.TextBox();
			this.colorPickerHaltungen = new CtrlColorPicker2();
			this.colorPickerFehl = new CtrlColorPicker2();
			this.chkFehl = new System.Windows.Forms.CheckBox();
			this.chkHaltungen = new System.Windows.Forms.CheckBox();
			this.colorPickerUnzugeordnet = new CtrlColorPicker2();
			this.colorPickerZugeordnet = new CtrlColorPicker2();
			this.chkUnzugeordnet = new System.Windows.Forms.CheckBox();
			this.chkZugeordnet = new System.Windows.Forms.CheckBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkBox2 = new System.Windows.Forms.CheckBox();
			this.checkBox3 = new System.Windows.Forms.CheckBox();
			this.chkZugeor = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.layerComboBox1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			this.groupBox1.Tag = "";
			// 
			// layerComboBox1
			// 
			this.layerComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.layerComboBox1.FormattingEnabled = true;
			resources.ApplyResources(this.layerComboBox1, "layerComboBox1");
			this.layerComboBox1.Name = "layerComboBox1";
			this.layerComboBox1.Sorted = true;
			this.layerComboBox1.SelectedIndexChanged += new System.EventHandler(this.layerComboBox1_SelectedIndexChanged);
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.textHaltungen0);
			this.groupBox2.Controls.Add(this.colorPickerHaltungen0);
			this.groupBox2.Controls.Add(this.chkHaltungen0);
			this.groupBox2.Controls.Add(this.textHaltungen);
			this.groupBox2.Controls.Add(this.colorPickerHaltungen);
			this.groupBox2.Controls.Add(this.colorPickerFehl);
			this.groupBox2.Controls.Add(this.chkFehl);
			this.groupBox2.Controls.Add(this.chkHaltungen);
			this.groupBox2.Controls.Add(this.colorPickerUnzugeordnet);
			this.groupBox2.Controls.Add(this.colorPickerZugeordnet);
			this.groupBox2.Controls.Add(this.chkUnzugeordnet);
			this.groupBox2.Controls.Add(this.chkZugeordnet);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// textHaltungen0
			// 
			this.textHaltungen0.BackColor = System.Drawing.SystemColors.Control;
			this.textHaltungen0.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textHaltungen0, "textHaltungen0");
			this.textHaltungen0.Name = "textHaltungen0";
			this.textHaltungen0.ReadOnly = true;
			this.textHaltungen0.Click += new System.EventHandler(this.textHaltungen_Click);
			// 
			// colorPickerHaltungen0
			// 
			this.colorPickerHaltungen0.ButtonLocation = new System.Drawing.Point(0, 0);
			this.colorPickerHaltungen0.ButtonSize = new System.Drawing.Size(46, 21);
			this.colorPickerHaltungen0.ByLayer = false;
			evdaniaColor1.ColVal = -1;
			this.colorPickerHaltungen0.EvdaniaColor = evdaniaColor1;
			resources.ApplyResources(this.colorPickerHaltungen0, "colorPickerHaltungen0");
			this.colorPickerHaltungen0.Name = "colorPickerHaltungen0";
			this.colorPickerHaltungen0.ShowACITab = true;
			this.colorPickerHaltungen0.ShowTrueColorTab = false;
			// 
			// chkHaltungen0
			// 
			resources.ApplyResources(this.chkHaltungen0, "chkHaltungen0");
			this.chkHaltungen0.Name = "chkHaltungen0";
			this.chkHaltungen0.UseVisualStyleBackColor = true;
			// 
			// textHaltungen
			// 
			this.textHaltungen.BackColor = System.Drawing.SystemColors.Control;
			this.textHaltungen.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.textHaltungen, "textHaltungen");
			this.textHaltungen.Name = "textHaltungen";
			this.textHaltungen.ReadOnly = true;
			this.textHaltungen.Click += new System.EventHandler(this.textHaltungen_Click);
			// 
			// colorPickerHaltungen
			// 
			this.colorPickerHaltungen.ButtonLocation = new System.Drawing.Point(0, 0);
			this.colorPickerHaltungen.ButtonSize = new System.Drawing.Size(46, 21);
			this.colorPickerHaltungen.ByLayer = false;
			evdaniaColor2.ColVal = -1;
			this.colorPickerHaltungen.EvdaniaColor = evdaniaColor2;
			resources.ApplyResources(this.colorPickerHaltungen, "colorPickerHaltungen");
			this.colorPickerHaltungen.Name = "colorPickerHaltungen";
			this.colorPickerHaltungen.ShowACITab = true;
			this.colorPickerHaltungen.ShowTrueColorTab = false;
			// 
			// colorPickerFehl
			// 
			this.colorPickerFehl.ButtonLocation = new System.Drawing.Point(0, 0);
			this.colorPickerFehl.ButtonSize = new System.Drawing.Size(46, 21);
			this.colorPickerFehl.ByLayer = false;
			evdaniaColor3.ColVal = -1;
			this.colorPickerFehl.EvdaniaColor = evdaniaColor3;
			resources.ApplyResources(this.colorPickerFehl, "colorPickerFehl");
			this.colorPickerFehl.Name = "colorPickerFehl";
			this.colorPickerFehl.ShowACITab = true;
			this.colorPickerFehl.ShowTrueColorTab = false;
			// 
			// chkFehl
			// 
			resources.ApplyResources(this.chkFehl, "chkFehl");
			this.chkFehl.Checked = true;
			this.chkFehl.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkFehl.Name = "chkFehl";
			this.chkFehl.UseVisualStyleBackColor = true;
			// 
			// chkHaltungen
			// 
			resources.ApplyResources(this.chkHaltungen, "chkHaltungen");
			this.chkHaltungen.Checked = true;
			this.chkHaltungen.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkHaltungen.Name = "chkHaltungen";
			this.chkHaltungen.UseVisualStyleBackColor = true;
			// 
			// colorPickerUnzugeordnet
			// 
			this.colorPickerUnzugeordnet.ButtonLocation = new System.Drawing.Point(0, 0);
			this.colorPickerUnzugeordnet.ButtonSize = new System.Drawing.Size(46, 21);
			this.colorPickerUnzugeordnet.ByLayer = false;
			evdaniaColor4.ColVal = -1;
			this.colorPickerUnzugeordnet.EvdaniaColor = evdaniaColor4;
			resources.ApplyResources(this.colorPickerUnzugeordnet, "colorPickerUnzugeordnet");
			this.colorPickerUnzugeordnet.Name = "colorPickerUnzugeordnet";
			this.colorPickerUnzugeordnet.ShowACITab = true;
			this.colorPickerUnzugeordnet.ShowTrueColorTab = false;
			// 
			// colorPickerZugeordnet
			// 
			this.colorPickerZugeordnet.ButtonLocation = new System.Drawing.Point(0, 0);
			this.colorPickerZugeordnet.ButtonSize = new System.Drawing.Size(46, 21);
			this.colorPickerZugeordnet.ByLayer = false;
			evdaniaColor5.ColVal = -1;
			this.colorPickerZugeordnet.EvdaniaColor = evdaniaColor5;
			resources.ApplyResources(this.colorPickerZugeordnet, "colorPickerZugeordnet");
			this.colorPickerZugeordnet.Name = "colorPickerZugeordnet";
			this.colorPickerZugeordnet.ShowACITab = true;
			this.colorPickerZugeordnet.ShowTrueColorTab = false;
			// 
			// chkUnzugeordnet
			// 
			resources.ApplyResources(this.chkUnzugeordnet, "chkUnzugeordnet");
			this.chkUnzugeordnet.Checked = true;
			this.chkUnzugeordnet.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkUnzugeordnet.Name = "chkUnzugeordnet";
			this.chkUnzugeordnet.UseVisualStyleBackColor = true;
			// 
			// chkZugeordnet
			// 
			resources.ApplyResources(this.chkZugeordnet, "chkZugeordnet");
			this.chkZugeordnet.Checked = true;
			this.chkZugeordnet.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkZugeordnet.Name = "chkZugeordnet";
			this.chkZugeordnet.UseVisualStyleBackColor = true;
			// 
			// btnClear
			// 
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.toolTip1.SetToolTip(this.btnClear, resources.GetString("btnClear.ToolTip"));
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// checkBox1
			// 
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Checked = true;
			this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = true;
			// 
			// checkBox2
			// 
			resources.ApplyResources(this.checkBox2, "checkBox2");
			this.checkBox2.Checked = true;
			this.checkBox2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2.Name = "checkBox2";
			this.checkBox2.UseVisualStyleBackColor = true;
			// 
			// checkBox3
			// 
			resources.ApplyResources(this.checkBox3, "checkBox3");
			this.checkBox3.Checked = true;
			this.checkBox3.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox3.Name = "checkBox3";
			this.checkBox3.UseVisualStyleBackColor = true;
			// 
			// chkZugeor
			// 
			resources.ApplyResources(this.chkZugeor, "chkZugeor");
			this.chkZugeor.Checked = true;
			this.chkZugeor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkZugeor.Name = "chkZugeor";
			this.chkZugeor.UseVisualStyleBackColor = true;
			// 
			// FrmEFEinfaerben
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmEFEinfaerben";
			this.Tag = "{0}zuordnung einfärben";
			this.Load += new System.EventHandler(this.FrmEinzugsflaecheEinfaerben_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion Windows Form Designer generated code

    }
}
