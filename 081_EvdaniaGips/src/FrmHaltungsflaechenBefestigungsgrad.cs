/*
 * Collects the inputs for setting the imperviousness degree of pipe areas: where the polygons come
 * from (a layer or a manual pick in the drawing), the degree itself, the runoff parameters for
 * paved and unpaved parts, and the pipe model objects to work on. Two radio buttons decide which
 * input is active, and HFFromLayer parses their Tag strings into
 * HaltungsflaechenVerschneidungHerkunft. In selection mode, btnPickPolylines fills Pickset through
 * repeated picks and enables OK, while btnDiscardPickset clears it again. EinzugsflaechePick turns
 * the picked ids into area objects each time it is read. The project passed to the constructor
 * feeds the picking, the area lookup and both embedded choosers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Evdania.Gips
{
    /// <summary>
    /// Formular zur Abfrage der Parameter für die Berechnung des Befestigungsgrades anhand von Polygonzugdaten.
    /// </summary>
    public class FrmHaltungsflaechenBefestigungsgrad : Form
    {
        /// <summary>
        /// Gibt die möglichen Herkünfte der Dialogdaten zurück.
        /// </summary>
        public enum HaltungsflaechenVerschneidungHerkunft
        {
            /// <summary>
            /// Gibt an, dass die Auswahl aus einem Layer kommt.
            /// </summary>
            Layer = 0,

            /// <summary>
            /// Gibt an, dass die Auswahl von Hand getroffen wurde.
            /// </summary>
            Auswahl = 1
        }

        /// <summary>
        /// Set before InitializeComponent and kept for the dialog's lifetime. Picking uses its
        /// Netz, and EinzugsflaechePick builds its manager from it.
        /// </summary>
        private GipsProject _projekt;

        private IContainer components;
        private Evdania.Acad.LayerComboBox layerComboBox1;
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
        private GroupBox groupBox1;
        private Label label2;
        private NumericUpDown numericUpDown1;
        private Label label1;
        private UCVerschneidungAbflussparameterAuswahl ucVerschneidungAbflussparameterAuswahl1;
        private UCModellobjektAuswahl ucDmEntityChooser1;

        /// <summary>
        /// Der Name des aus dem Dialog gewählten Layers.
        /// </summary>
        public String SelectedLayer { get { return layerComboBox1.SelectedItem.ToString(); } }

        /// <summary>
        /// Die in der Zeichnung getroffene Auswahl an Polylinien.
        /// </summary>
        public ObjectIdCollection Pickset { get; private set; }

        /// <summary>
        /// The picked polylines as the pipe areas they draw (GipsManager reads them so); null while nothing is picked.
        /// </summary>
        public List<GipsEinzugsflaecheDO> EinzugsflaechePick => Pickset?.Cast<ObjectId>().Select(new EinzugsflaechenManager(_projekt).GetEinzugsflaecheDo).Where(ef => ef != null).ToList();

        /// <summary>
        /// der einzu tragende Befestigungsgrad für die zu ändernden Haltungsflächen.
        /// </summary>
        public double Befestigungsgrad
        {
            get
            {
                // Converts the control's decimal value to double; the designer sets the control to
                // two decimal places.
                return (Double)numericUpDown1.Value;
            }
        }


        /// <summary>
        /// Der ausgewählte Abflussparameter zur Zuordnung zu den befestigten Flächen.
        /// </summary>
        public AbflussParameterDO BefestigterParameter
        {
            get
            {
                return ucVerschneidungAbflussparameterAuswahl1.ParameterBefestigt;
            }
        }

        /// <summary>
        /// Der ausgewählte Abflussparameter zur Zuordnung zu den unbefestigten Flächen.
        /// </summary>
        public AbflussParameterDO UnbefestigterParameter
        {
            get
            {
                return ucVerschneidungAbflussparameterAuswahl1.ParameterUnbefestigt;
            }
        }

        /// <summary>
        /// Die ausgewählten Teileinzugsgebietsgebiete.
        /// </summary>
        public List<ModellObjektDO> GetDOs
        {
            get
            {
                return ucDmEntityChooser1.GetMatchingDOs();
            }
        }


        /// <summary>
        /// Gibt die Herkunft der Haltungsflächenpolygone zurück.
        /// </summary>
        public HaltungsflaechenVerschneidungHerkunft HFFromLayer
        {
            get
            {
                // The checked button's tag is "Layer" or "Auswahl", matching the enum names, and
                // rbLayer starts checked. If the tag does not parse, result keeps its default,
                // Layer (0).
                string used = grpInputOrigin.Controls.OfType<RadioButton>().Where(rb => rb.Checked).First().Tag as string;
                HaltungsflaechenVerschneidungHerkunft result;
                Enum.TryParse(used, out result);
                return result;
            }
        }

        /// <summary>
        /// Konstruktor des Formulars.
        /// </summary>
        /// <param name="projekt">Das aktuelle GipsProject.</param>
        public FrmHaltungsflaechenBefestigungsgrad( GipsProject projekt)
        {
            _projekt = projekt;
            InitializeComponent();
            // SelectedLayer reads SelectedItem directly, so the first layer is preselected
            // whenever the list has entries.
            if (layerComboBox1.Items.Count > 0)
            {
                layerComboBox1.SelectedIndex = 0;
            }
            // Starts with the red "keine." status because no polylines have been picked yet.
            SetAuswahlLabel(false);

            ucVerschneidungAbflussparameterAuswahl1.Initialize(projekt);
            ucDmEntityChooser1.Initialize(projekt);
            // Limits the model-object chooser to pipes (RohrDO).
            ucDmEntityChooser1.SetAllowedTypes(new List<Type> { typeof(RohrDO)  });
        }



        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_Gesamt.GipsHaltungsflaechenBefestigungsgradSetzen);
        }

        private void btnDiscardPickset_Click(object sender, EventArgs e)
        {
            // Null, not an empty collection, is what rbSelection_CheckedChanged and
            // EinzugsflaechePick treat as "no selection".
            Pickset = null;
            SetAuswahlLabel(false);

            btnPickPolylines.Enabled = true;
            btnDiscardPickset.Enabled = false;
        }

        private void btnPickPolylines_Click(object sender, EventArgs e)
        {
            // Any earlier pick is replaced, not extended.
            Pickset = new ObjectIdCollection();

            Selection slctn = new Selection(_projekt.Netz);
            ObjectId id = ObjectId.Null;

            // Each pass asks for one polyline, and the loop ends when the selection returns
            // ObjectId.Null. For example, three picks followed by ending the prompt yield three
            // ids.
            do
            {
                id = slctn.GetPolylineByUserSelection("Bitte wählen Sie eine Haltungsfläche aus.",true,false);

                if (id != ObjectId.Null)
                {
                    Pickset.Add(id);
                }
            } while (id != ObjectId.Null);

            bool selected = (Pickset.Count > 0);
            // When nothing was picked, the label and the OK button are left as they were.
            if (!selected)
            {
                return;
            }

            SetAuswahlLabel(true);
            btnOK.Enabled = true;
        }

        private void SetAuswahlLabel(bool good)
        {
            if (good)
            {
                lblAuswahl.ForeColor = Color.Green;
                lblAuswahl.Text = "Polylinien ausgewählt.";
            }
            else
            {
                lblAuswahl.ForeColor = Color.Red;
                lblAuswahl.Text = "keine.";
            }
        }

        private void rbSelection_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged also fires on the button that was just unchecked, so only the handler
            // of the newly checked button sets up the controls.
            if (!rbSelection.Checked)
            {
                return;
            }
            layerComboBox1.Enabled = false;
            if (Pickset != null) //Auswahl vorhanden
            {
                btnDiscardPickset.Enabled = true;
                btnPickPolylines.Enabled = false;
            }
            else //keine Auswahl
            {
                btnDiscardPickset.Enabled = false;
                btnPickPolylines.Enabled = true;
            }

            lblAuswahl.Enabled = true;
            lblAuswahlStatic.Enabled = true;
            // OK stays disabled in selection mode until btnPickPolylines has produced a pickset.
            if (Pickset == null)
            {
                btnOK.Enabled = false;
            }

        }

        private void rbLayer_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbLayer.Checked)
            {
                return;
            }
            layerComboBox1.Enabled = true;
            btnDiscardPickset.Enabled = false;
            btnPickPolylines.Enabled = false;

            lblAuswahl.Enabled = false;
            lblAuswahlStatic.Enabled = false;
            // Layer mode needs no pick, so OK is enabled as soon as this mode is chosen.
            btnOK.Enabled = true;
        }

        /// <summary>
        /// Gibt die verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">true, wenn verwaltete Ressourcen freigegeben werden sollen.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and texts come from the form's resources. The Tag values "Layer" and "Auswahl" on
        /// the radio buttons must keep matching the enum names that HFFromLayer parses.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmHaltungsflaechenBefestigungsgrad));
            layerComboBox1 = new Evdania.Acad.LayerComboBox(components);
            btnHelp = new Button();
            btnCancel = new Button();
            btnOK = new Button();
            chkIgnoreAssignments = new CheckBox();
            toolTip1 = new ToolTip(components);
            btnDiscardPickset = new Button();
            btnPickPolylines = new Button();
            lblAuswahlStatic = new Label();
            grpInputOrigin = new GroupBox();
            lblAuswahl = new Label();
            rbLayer = new RadioButton();
            rbSelection = new RadioButton();
            groupBox1 = new GroupBox();
            label2 = new Label();
            numericUpDown1 = new NumericUpDown();
            label1 = new Label();
            ucDmEntityChooser1 = new UCModellobjektAuswahl();
            ucVerschneidungAbflussparameterAuswahl1 = new UCVerschneidungAbflussparameterAuswahl();
            grpInputOrigin.SuspendLayout();
            groupBox1.SuspendLayout();
            ((ISupportInitialize)numericUpDown1).BeginInit();
            SuspendLayout();
            // 
            // layerComboBox1
            // 
            layerComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            layerComboBox1.FormattingEnabled = true;
            resources.ApplyResources(layerComboBox1, "layerComboBox1");
            layerComboBox1.Name = "layerComboBox1";
            layerComboBox1.Sorted = true;
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new EventHandler(btnHelp_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // chkIgnoreAssignments
            // 
            resources.ApplyResources(chkIgnoreAssignments, "chkIgnoreAssignments");
            chkIgnoreAssignments.Name = "chkIgnoreAssignments";
            chkIgnoreAssignments.UseVisualStyleBackColor = true;
            // 
            // btnDiscardPickset
            // 
            resources.ApplyResources(btnDiscardPickset, "btnDiscardPickset");
            btnDiscardPickset.Name = "btnDiscardPickset";
            btnDiscardPickset.UseVisualStyleBackColor = true;
            btnDiscardPickset.Click += new EventHandler(btnDiscardPickset_Click);
            // 
            // btnPickPolylines
            // 
            resources.ApplyResources(btnPickPolylines, "btnPickPolylines");
            btnPickPolylines.Name = "btnPickPolylines";
            btnPickPolylines.UseVisualStyleBackColor = true;
            btnPickPolylines.Click += new EventHandler(btnPickPolylines_Click);
            // 
            // lblAuswahlStatic
            // 
            resources.ApplyResources(lblAuswahlStatic, "lblAuswahlStatic");
            lblAuswahlStatic.Name = "lblAuswahlStatic";
            // 
            // grpInputOrigin
            // 
            grpInputOrigin.Controls.Add(lblAuswahl);
            grpInputOrigin.Controls.Add(rbLayer);
            grpInputOrigin.Controls.Add(rbSelection);
            grpInputOrigin.Controls.Add(lblAuswahlStatic);
            grpInputOrigin.Controls.Add(btnDiscardPickset);
            grpInputOrigin.Controls.Add(btnPickPolylines);
            grpInputOrigin.Controls.Add(layerComboBox1);
            resources.ApplyResources(grpInputOrigin, "grpInputOrigin");
            grpInputOrigin.Name = "grpInputOrigin";
            grpInputOrigin.TabStop = false;
            // 
            // lblAuswahl
            // 
            resources.ApplyResources(lblAuswahl, "lblAuswahl");
            lblAuswahl.Name = "lblAuswahl";
            // 
            // rbLayer
            // 
            resources.ApplyResources(rbLayer, "rbLayer");
            rbLayer.Checked = true;
            rbLayer.Name = "rbLayer";
            rbLayer.TabStop = true;
            rbLayer.Tag = "Layer";
            rbLayer.UseVisualStyleBackColor = true;
            rbLayer.CheckedChanged += new EventHandler(rbLayer_CheckedChanged);
            // 
            // rbSelection
            // 
            resources.ApplyResources(rbSelection, "rbSelection");
            rbSelection.Name = "rbSelection";
            rbSelection.Tag = "Auswahl";
            rbSelection.UseVisualStyleBackColor = true;
            rbSelection.CheckedChanged += new EventHandler(rbSelection_CheckedChanged);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(numericUpDown1);
            groupBox1.Controls.Add(label1);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // numericUpDown1
            // 
            numericUpDown1.DecimalPlaces = 2;
            resources.ApplyResources(numericUpDown1, "numericUpDown1");
            numericUpDown1.Name = "numericUpDown1";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // ucDmEntityChooser1
            // 
            resources.ApplyResources(ucDmEntityChooser1, "ucDmEntityChooser1");
            ucDmEntityChooser1.Name = "ucDmEntityChooser1";
            // 
            // ucVerschneidungAbflussparameterAuswahl1
            // 
            resources.ApplyResources(ucVerschneidungAbflussparameterAuswahl1, "ucVerschneidungAbflussparameterAuswahl1");
            ucVerschneidungAbflussparameterAuswahl1.Name = "ucVerschneidungAbflussparameterAuswahl1";
            // 
            // FrmHaltungsflaechenBefestigungsgrad
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(ucDmEntityChooser1);
            Controls.Add(ucVerschneidungAbflussparameterAuswahl1);
            Controls.Add(groupBox1);
            Controls.Add(grpInputOrigin);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(btnHelp);
            Controls.Add(chkIgnoreAssignments);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmHaltungsflaechenBefestigungsgrad";
            grpInputOrigin.ResumeLayout(false);
            grpInputOrigin.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((ISupportInitialize)numericUpDown1).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
