/*
 * Collects the inputs for intersecting pipe areas. The source is either every area on a chosen
 * layer or polylines the user picks in the drawing, and paved and unpaved runoff parameters come
 * from an embedded user control. The two radio buttons in grpInputOrigin decide which controls are
 * enabled and when OK may be pressed. Pickset is null whenever nothing is picked. The caller reads
 * SelectedLayer or EinzugsflaechePick, the two parameters and HFFromLayer after the dialog closes
 * with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Gui.Controls;
using Evdania.Acad;

namespace Evdania.Gips
{
    public class FrmHaltungsflaechenVerschneidung : Form
    {
        private GipsProject _projekt = null;

        private System.ComponentModel.IContainer components = null;
        private LayerComboBox layerComboBox1;
        private Button btnHelp;
        private Button btnCancel;
        private Button btnOK;
        private CheckBox chkIgnoreAssignments;
        private ToolTip toolTip1;
        private Button btnDiscardPickset;
        private Button btnPickPolylines;
        private Label lblAuswahlStatic;
        private GroupBox grpInputOrigin;
        private RadioButton rbLayer;
        private RadioButton rbSelection;
        private Label lblAuswahl;
        private UCVerschneidungAbflussparameterAuswahl ucVerschneidungAbflussparameterAuswahl1;

        public string SelectedLayer
        {
            get
            {
                return layerComboBox1.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Null until a pick run yields at least one id, and reset to null by the discard button.
        /// </summary>
        public ObjectIdCollection Pickset { get; private set; }

        /// <summary>
        /// The picked polylines as the pipe areas they draw (GipsManager reads them so); null while nothing is picked.
        /// </summary>
        public List<GipsEinzugsflaecheDO> EinzugsflaechePick => Pickset?.Cast<ObjectId>().Select(new EinzugsflaechenManager(_projekt).GetEinzugsflaecheDo).Where(ef => ef != null).ToList();

        /// <summary>
        /// Delegates to the user control, which the constructor initialises with the project.
        /// </summary>
        public Evdania.Extran.Data.DataObjects.AbflussParameterDO BefestigterParameter
        {
            get { return ucVerschneidungAbflussparameterAuswahl1.ParameterBefestigt; }
        }

        public Evdania.Extran.Data.DataObjects.AbflussParameterDO UnbefestigterParameter
        {
            get { return ucVerschneidungAbflussparameterAuswahl1.ParameterUnbefestigt; }
        }

        public HaltungsflaechenVerschneidungHerkunft HFFromLayer
        {
            get {
                // Only the radio buttons inside grpInputOrigin are considered, namely rbLayer and
                // rbSelection.
                var selectedRadio = this.grpInputOrigin.Controls.OfType<RadioButton>().First(rb => rb.Checked);
                var radioTag = selectedRadio.Tag as string;
                HaltungsflaechenVerschneidungHerkunft hf;
                // The Tag string is parsed to the enum member of the same name, so a checked
                // rbSelection with tag "Auswahl" yields Auswahl. If parsing fails, hf keeps its
                // default, which is Layer.
                Enum.TryParse(radioTag, out hf);

                return hf;
            }
        }

        public FrmHaltungsflaechenVerschneidung(GipsProject projekt)
        {
            _projekt = projekt;
            InitializeComponent();

            if (this.layerComboBox1.Items.Count > 0)
            {
                layerComboBox1.SelectedIndex = 0;
            }

            // Starts with the red "keine." text, because no polylines are picked yet.
            SetAuswahlLabel(false);

            // Must follow InitializeComponent, which creates the user control.
            this.ucVerschneidungAbflussparameterAuswahl1.Initialize(_projekt);
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_Gesamt.GipsHaltungsflaechenVerschneidung);
        }

        /// <summary>
        /// Member names must match the radio Tag strings, or the parse in HFFromLayer falls back to
        /// Layer.
        /// </summary>
        public enum HaltungsflaechenVerschneidungHerkunft
        {
            Layer,
            Auswahl
        }

        void btnDiscardPickset_Click(object sender, EventArgs e)
        {
            // Returns to the no-pick state, so picking is offered again.
            this.Pickset = null;
            this.SetAuswahlLabel(false);
            this.btnPickPolylines.Enabled = true;
            this.btnDiscardPickset.Enabled = false;
        }

        void btnPickPolylines_Click(object sender, EventArgs e)
        {
            // Each pick run starts a new collection, replacing any earlier picks.
            this.Pickset = new ObjectIdCollection();
            Selection selection = new Selection(_projekt.Netz);

            ObjectId selectedId = ObjectId.Null;

            // Prompts repeatedly and adds each returned id. The loop ends at the first
            // ObjectId.Null from the selection helper.
            do
            {
                selectedId = selection.GetPolylineByUserSelection("Bitte wählen Sie eine Haltungsfläche aus.", true, false);

                if (selectedId != ObjectId.Null)
                {
                    Pickset.Add(selectedId);
                }
            } while (selectedId != ObjectId.Null);

            // With nothing picked, Pickset is reset to null and OK is disabled.
            bool success = Pickset.Count > 0;
            if (!success)
            {
                this.Pickset = null;
                this.SetAuswahlLabel(false);
                this.btnOK.Enabled = false;
                return;
            }

            // A non-empty pick turns the label green and allows OK.
            this.SetAuswahlLabel(true);
            this.btnOK.Enabled = true;
        }

        /// <summary>
        /// true shows the green "picked" text, and false shows the red "keine." text.
        /// </summary>
        private void SetAuswahlLabel(bool good)
        {
            if (good)
            {
                this.lblAuswahl.ForeColor = System.Drawing.Color.Green;
                this.lblAuswahl.Text = "Polylinien ausgewählt.";
            }
            else
            {
                this.lblAuswahl.ForeColor = System.Drawing.Color.Red;
                this.lblAuswahl.Text = "keine.";
            }
        }

        void rbSelection_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both when a radio is checked and when it is unchecked, so only
            // the newly checked radio acts.
            if (!rbSelection.Checked) { return; }

            this.layerComboBox1.Enabled = false;

            // The pick and discard buttons are exclusive: discard is offered only when a pick
            // exists, and pick only when none exists.
            if (Pickset != null)
            {
                this.btnDiscardPickset.Enabled = true;
                this.btnPickPolylines.Enabled = false;
            }
            else
            {
                this.btnDiscardPickset.Enabled = false;
                this.btnPickPolylines.Enabled = true;
            }

            this.lblAuswahl.Enabled = true;
            this.lblAuswahlStatic.Enabled = true;

            // In selection mode OK stays disabled until a non-empty pick exists.
            if (this.Pickset == null)
            {
                this.btnOK.Enabled = false;
            }
        }

        void rbLayer_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbLayer.Checked) { return; }

            this.layerComboBox1.Enabled = true;
            this.btnDiscardPickset.Enabled = false;
            this.btnPickPolylines.Enabled = false;

            this.lblAuswahl.Enabled = false;
            this.lblAuswahlStatic.Enabled = false;

            // Layer mode needs no pick, so OK is always allowed here.
            this.btnOK.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// rbLayer is checked before its CheckedChanged handler is attached, so the handler does
        /// not run here. The initial enabled states of the grouped controls come from the
        /// resources.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmHaltungsflaechenVerschneidung));
            this.layerComboBox1 = new LayerComboBox(this.components);
            this.btnHelp = new Button();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.chkIgnoreAssignments = new CheckBox();
            this.toolTip1 = new ToolTip(this.components);
            this.btnDiscardPickset = new Button();
            this.btnPickPolylines = new Button();
            this.lblAuswahlStatic = new Label();
            this.grpInputOrigin = new GroupBox();
            this.lblAuswahl = new Label();
            this.rbLayer = new RadioButton();
            this.rbSelection = new RadioButton();
            this.ucVerschneidungAbflussparameterAuswahl1 = new UCVerschneidungAbflussparameterAuswahl();
            this.grpInputOrigin.SuspendLayout();
            this.SuspendLayout();

            // layerComboBox1
            this.layerComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.layerComboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.layerComboBox1, "layerComboBox1");
            this.layerComboBox1.Name = "layerComboBox1";
            this.layerComboBox1.Sorted = true;

            // btnHelp
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);

            // btnCancel
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            // btnOK
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            // chkIgnoreAssignments
            resources.ApplyResources(this.chkIgnoreAssignments, "chkIgnoreAssignments");
            this.chkIgnoreAssignments.Name = "chkIgnoreAssignments";
            this.chkIgnoreAssignments.UseVisualStyleBackColor = true;

            // btnDiscardPickset
            resources.ApplyResources(this.btnDiscardPickset, "btnDiscardPickset");
            this.btnDiscardPickset.Name = "btnDiscardPickset";
            this.btnDiscardPickset.UseVisualStyleBackColor = true;
            this.btnDiscardPickset.Click += new EventHandler(this.btnDiscardPickset_Click);

            // btnPickPolylines
            resources.ApplyResources(this.btnPickPolylines, "btnPickPolylines");
            this.btnPickPolylines.Name = "btnPickPolylines";
            this.btnPickPolylines.UseVisualStyleBackColor = true;
            this.btnPickPolylines.Click += new EventHandler(this.btnPickPolylines_Click);

            // lblAuswahlStatic
            resources.ApplyResources(this.lblAuswahlStatic, "lblAuswahlStatic");
            this.lblAuswahlStatic.Name = "lblAuswahlStatic";

            // grpInputOrigin
            this.grpInputOrigin.Controls.Add(this.lblAuswahl);
            this.grpInputOrigin.Controls.Add(this.rbLayer);
            this.grpInputOrigin.Controls.Add(this.rbSelection);
            this.grpInputOrigin.Controls.Add(this.lblAuswahlStatic);
            this.grpInputOrigin.Controls.Add(this.btnDiscardPickset);
            this.grpInputOrigin.Controls.Add(this.btnPickPolylines);
            this.grpInputOrigin.Controls.Add(this.layerComboBox1);
            resources.ApplyResources(this.grpInputOrigin, "grpInputOrigin");
            this.grpInputOrigin.Name = "grpInputOrigin";
            this.grpInputOrigin.TabStop = false;

            // lblAuswahl
            resources.ApplyResources(this.lblAuswahl, "lblAuswahl");
            this.lblAuswahl.Name = "lblAuswahl";

            // rbLayer
            resources.ApplyResources(this.rbLayer, "rbLayer");
            this.rbLayer.Checked = true;
            this.rbLayer.Name = "rbLayer";
            this.rbLayer.TabStop = true;
            this.rbLayer.Tag = "Layer";
            this.rbLayer.UseVisualStyleBackColor = true;
            this.rbLayer.CheckedChanged += new EventHandler(this.rbLayer_CheckedChanged);

            // rbSelection
            resources.ApplyResources(this.rbSelection, "rbSelection");
            this.rbSelection.Name = "rbSelection";
            this.rbSelection.Tag = "Auswahl";
            this.rbSelection.UseVisualStyleBackColor = true;
            this.rbSelection.CheckedChanged += new EventHandler(this.rbSelection_CheckedChanged);

            // ucVerschneidungAbflussparameterAuswahl1
            resources.ApplyResources(this.ucVerschneidungAbflussparameterAuswahl1, "ucVerschneidungAbflussparameterAuswahl1");
            this.ucVerschneidungAbflussparameterAuswahl1.Name = "ucVerschneidungAbflussparameterAuswahl1";

            // FrmHaltungsflaechenVerschneidung
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.ucVerschneidungAbflussparameterAuswahl1);
            this.Controls.Add(this.grpInputOrigin);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.chkIgnoreAssignments);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmHaltungsflaechenVerschneidung";
            this.grpInputOrigin.ResumeLayout(false);
            this.grpInputOrigin.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
