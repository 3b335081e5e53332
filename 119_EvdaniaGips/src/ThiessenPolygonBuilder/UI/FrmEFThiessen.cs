/*
 * Collects the settings for a Thiessen polygon run in a modal dialog and hands them to the caller
 * through ThiessenSettings. The constructor fills the group, channel-type and layer lists. It also
 * picks a default output layer and a help topic from the surface type. While the dialog is open,
 * the radio buttons and the polyline pick write the boundary choice straight into the settings.
 * btnGo_Click then copies the filter checkboxes, the edge offset and the output layer into the
 * settings and closes with DialogResult.OK. The caller should read ThiessenSettings only after
 * that result, because Cancel leaves whatever the handlers have already written.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using Gips.Interface;
using Evdania.Gips.Core.Interface.Classes.ThiessenPolygonsEngine;
using Evdania.Gips.Model.Controller;
using Evdania.Gips.Properties;
using Evdania.Gips.UI;
using NetTopologySuite.Geometries;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Windows.Interop;
using System;
using Evdania.Gui.Controls;
using Evdania.Acad;
using Evdania.Gis.Base;
using Color = System.Drawing.Color;
using Point2d = Autodesk.AutoCAD.Geometry.Point2d;
using Point3d = Autodesk.AutoCAD.Geometry.Point3d;

namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
    internal class FrmEFThiessen : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only for the four surface types handled in the constructor; for any other type it
        /// stays null and is passed as is to ShowHelp.
        /// </summary>
        private readonly string _helpId;

        /// <summary>
        /// Kept so that checkAlle_CheckedChanged can refill and filter the layer list later.
        /// </summary>
        private readonly GipsProject _projekt;

        public CmdThiessenSettings ThiessenSettings { get; }

        public FrmEFThiessen(GipsProject projekt, EGipsEinzugsflaechenTypExtended typ)
        {
            InitializeComponent();

            _projekt = projekt;

            // The dialog's own progress control is handed over in the settings, so the computation
            // can report into this form.
            ThiessenSettings = new CmdThiessenSettings { ProgressBar = gipsThiessenProgressBar1 };

            // The first entry is selected only when the list is not empty; setting SelectedIndex
            // to 0 on an empty ComboBox throws ArgumentOutOfRangeException.
            kanalartComboBox1.FillComboBox();

            if (kanalartComboBox1.Items.Count > 0)
            {
                kanalartComboBox1.SelectedIndex = 0;
            }

            gruppenComboBox1.FillComboBox(projekt.Daten);

            if (gruppenComboBox1.Items.Count > 0)
            {
                gruppenComboBox1.SelectedIndex = 0;
            }

            // Replaces the designer's DropDownList style so the user can type a layer name that is
            // not in the list; btnGo_Click falls back to Text for that case.
            layerComboBox1.DropDownStyle = ComboBoxStyle.DropDown;
            layerComboBox1.FillComboBox(Drawing.MdiActiveDocument);
            // checkAlle starts unchecked, so the first list is reduced to the project's GIPS
            // layers.
            if (!checkAlle.Checked)
            {
                GipsLayerComboBox.OnlyGipsLayer(layerComboBox1,projekt, null);
            }

            Text = EinzugsflaechenManager.GetDisplayText(typ) + " - " + Text;

            // Stored before the branches because FrmEFThiessen_Load reads it to decide whether to
            // hide the output-layer group.
            ThiessenSettings.FlaechenTyp = typ;
            if (typ == EGipsEinzugsflaechenTypExtended.HF)
            {
                // The default layer is added when the filtered list lacks it. Because the list is
                // sorted, Add returns the item's sorted position, and that index is then selected.
                var idx = layerComboBox1.Items.IndexOf("GIPS_HALTUNGSFLAECHE");
                if (idx == -1)
                {
                    idx = layerComboBox1.Items.Add("GIPS_HALTUNGSFLAECHE");
                }
                layerComboBox1.SelectedIndex = idx;

                _helpId = EvdaniaHelpTopicId_Gesamt.GipsThiessenHF;
            }
            else if (typ == EGipsEinzugsflaechenTypExtended.EF)
            {
                var idx = layerComboBox1.Items.IndexOf("GIPS_EINZUGSFLAECHE");
                if (idx == -1)
                {
                    idx = layerComboBox1.Items.Add("GIPS_EINZUGSFLAECHE");
                }
                layerComboBox1.SelectedIndex = idx;

                _helpId = EvdaniaHelpTopicId_Gesamt.GipsThiessenEF;
            }
            else if (typ == EGipsEinzugsflaechenTypExtended.TwEF)
            {
                var idx = layerComboBox1.Items.IndexOf("GIPS_EINZUGSFLAECHE_TW");
                if (idx == -1)
                {
                    idx = layerComboBox1.Items.Add("GIPS_EINZUGSFLAECHE_TW");
                }
                layerComboBox1.SelectedIndex = idx;

                _helpId = EvdaniaHelpTopicId_Gesamt.GipsThiessenTwEF;
            }
            else if (typ == EGipsEinzugsflaechenTypExtended.BefGrad)
            {
                // This layer is selected even though Load hides the group for this type, so
                // btnGo_Click still reads it as the output layer.
                var idx = layerComboBox1.Items.IndexOf(GipsLayer.StandardLayer_FlaecheBefGrad);
                if (idx == -1)
                {
                    idx = layerComboBox1.Items.Add(GipsLayer.StandardLayer_FlaecheBefGrad);
                }
                layerComboBox1.SelectedIndex = idx;

                _helpId = EvdaniaHelpTopicId_Gesamt.GipsThiessenBefGrad;
            }
        }

        private void btnGo_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            ThiessenSettings.AutoGenerateCatchment = rbAutoGrenze.Checked;
            // The cast drops any decimal fraction, so 5.7 becomes 5; the designer's start value is
            // 5.
            ThiessenSettings.EdgeLengthOffset = (int)edgeOffsetNumericUpDown.Value;

            if (chkFilterOnGruppe.Checked)
            {
                // Flags are combined with |=. For example, checking the group and length filters
                // sets both the Gruppe and Haltungslaenge bits.
                ThiessenSettings.FilterFlags |= CmdThiessenSettings.FilterOn.Gruppe;
                // May be null when no group is selected.
                ThiessenSettings.Gruppe = GetGruppe();
            }

            if (chkFilterOnKanalart.Checked) 
            {
                ThiessenSettings.FilterFlags |= CmdThiessenSettings.FilterOn.Kanalart;
                // The three channel-type switches are written only while this filter is on;
                // otherwise they keep their previous values.
                ThiessenSettings.FilterDoMW = chkMW.Checked;
                ThiessenSettings.FilterDoSW = chkSW.Checked;
                ThiessenSettings.FilterDoRW = chkRW.Checked;
            }

            // Written whether or not any filter is on; the designer checks this box by default.
            ThiessenSettings.TransportHaltungenIgnorieren = chkTransport.Checked;

            if (chkFilterOnLaenge.Checked)
            {
                ThiessenSettings.FilterFlags |= CmdThiessenSettings.FilterOn.Haltungslaenge;
                // Parsed with the current culture, so "12,5" reads as 12.5 under a German locale.
                // ValidateTb keeps Go disabled while this text fails to parse.
                if (double.TryParse(tbHaltungslaenge.Text, out var maxLength))
                {
                    ThiessenSettings.Haltungslaenge = maxLength;
                }
            }

            // SelectedItem is null when the user typed a name instead of picking one, so Text is
            // used as the fallback.
            var layer = layerComboBox1.SelectedItem as string;
            if (string.IsNullOrWhiteSpace(layer))
            {
                layer = layerComboBox1.Text;
            }
            if (string.IsNullOrWhiteSpace(layer))
            {
                // The dialog stays open so the user can correct the layer.
                MessageBox.Show(Evdania.Gips.Properties.Resources.UngueltigeLayerangabe);
                return;
            }
            ThiessenSettings.ThiessenPolygonsOutputLayer = layer;

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The "as" cast yields null when nothing is selected.
        /// </summary>
        private string GetGruppe()
        {
            var gruppe = gruppenComboBox1.SelectedItem as string;
            
            return gruppe;
        }

        private void FrmEFThiessen_Load(object sender, EventArgs e)
        {
            // This type needs no output layer choice, so the group is hidden and the buttons below
            // move up by its height to close the gap.
            if (ThiessenSettings.FlaechenTyp == EGipsEinzugsflaechenTypExtended.BefGrad)
            {
                grpAusgabelayer.Visible = false;
                SetBtnPosition(btnCancel);
                SetBtnPosition(btnGo);
                SetBtnPosition(btnHelp);
                Height -= grpAusgabelayer.Height;
            }

       }

        /// <summary>
        /// Moves a button up by the hidden group's height. For example, Y = 300 with a group height
        /// of 60 gives Y = 240.
        /// </summary>
        private void SetBtnPosition(Button btn)
        {
            btn.Location = new System.Drawing.Point(btn.Location.X, btn.Location.Y-grpAusgabelayer.Height);
        }

        private void kanalartComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Go is disabled only when the length filter is on and the text does not parse as a
        /// double. "abc" and "" both show the error icon; turning the filter off clears the icon
        /// and re-enables Go.
        /// </summary>
        private void ValidateTb()
        {
            if (!chkFilterOnLaenge.Checked)
            {
                errorProvider1.SetError(tbHaltungslaenge, "");
                btnGo.Enabled = true;
                return;
            }

            var keinHaltungslaengeText = Evdania.Gips.Properties.Resources.FrmEFThiessen_KeineZulHaltungslaengeEingegeben;

            double d;
            if (!double.TryParse(tbHaltungslaenge.Text, out d))
            {
                errorProvider1.SetError(tbHaltungslaenge, keinHaltungslaengeText);
                btnGo.Enabled = false;
                return;
            }
            errorProvider1.SetError(tbHaltungslaenge, "");
            btnGo.Enabled = true;
        }

        private void tbHaltungslaenge_TextChanged(object sender, EventArgs e)
        {
            ValidateTb();
        }

        private void tbHaltungslaenge_GotFocus(object sender, EventArgs e)
        {
            ValidateTb();
        }

        private void btnPickPolyline_Click(object sender, EventArgs e)
        {
            // Damit der Polygon, der anschließend mit per Mausklick ausgewählt wird angezeigt wird.
            this.SendToBack();
            // Focus moves to the drawing so that the entity pick below receives the mouse click.
            Utils.SetFocusToDwgView();

            var options = new PromptEntityOptions(Evdania.Gips.Properties.Resources.ThiessenBerechnungsgrenzePrompt);
            options.SetRejectMessage(Evdania.Gips.Properties.Resources.ThiessenBerechnungsgrenzeKeinePolylinie);
            // The true argument requires an exact class match, so only lightweight polylines are
            // accepted and derived types are rejected.
            options.AddAllowedClass(typeof(Autodesk.AutoCAD.DatabaseServices.Polyline), true);

            var ed = Drawing.MdiActiveDocument.Editor;
            var entity = ed.GetEntity(options);
            // When the user cancels the prompt, the previously chosen boundary and status text
            // stay unchanged.
            if (entity.Status == PromptStatus.OK)
            {
                using (var trans = ed.Document.Database.TransactionManager.StartTransaction())
                {
                    var polyline = trans.GetObject(entity.ObjectId, OpenMode.ForRead) as Autodesk.AutoCAD.DatabaseServices.Polyline;
                    // An open polyline clears any earlier boundary and shows a red status, so a
                    // stale boundary is not kept.
                    if (polyline != null && polyline.Closed)
                    {
                        var coordList = new CoordinateList();
                        // Only the vertex positions are copied. Arc segments become straight
                        // edges, and Z is dropped.
                        for (int i = 0; i < polyline.NumberOfVertices; i++)
                        {
                            var p3d = polyline.GetPoint3dAt(i);
                            var p2d = new Point2d(p3d.X, p3d.Y);
                            coordList.Add(new Coordinate(p2d.X, p2d.Y));
                        }
                        var arr = coordList.ToCoordinateArray();

                        // A closed polyline does not repeat its first vertex, but a polygon ring
                        // must end on its start point. For example, a square's 4 vertices become 5
                        // coordinates.
                        if (!arr[0].Equals2D(arr[arr.Length - 1]))
                        {
                            coordList.Add(arr[0]);
                            arr = coordList.ToCoordinateArray();
                        }

                        ThiessenSettings.Berechnungsgrenze = GeometryUtils.CreatePolygon(arr);
                        lblStatus.Text = Evdania.Gips.Properties.Resources.Status + ": " + Evdania.Gips.Properties.Resources.FrmEFThiessen_ErfolgreicheAusgewaehlt;
                        lblStatus.ForeColor = Color.DarkGreen;
                    }
                    else
                    {
                        ThiessenSettings.Berechnungsgrenze = null;
                        lblStatus.Text = Evdania.Gips.Properties.Resources.Status + ": " + Evdania.Gips.Properties.Resources.FrmEFThiessen_Ungueltig;
                        lblStatus.ForeColor = Color.Red;
                    }
                    // The transaction only reads, so Commit just ends it.
                    trans.Commit();
                }
            }

            // Damit der GIPS-Dialog für den Rest der Eingaben wieder im Vordergrund angezeigt wird.
            this.BringToFront();
        }

        /// <summary>
        /// Keeps AutoGenerateCatchment and the offset field in step with this button. The null
        /// guards cover events raised before the constructor assigns ThiessenSettings.
        /// </summary>
        private void rbAutoGrenze_CheckedChanged(object sender, EventArgs e)
        {
            var btn = sender as RadioButton;
            if (btn.Checked)
            {
                edgeOffsetNumericUpDown.Enabled = true;
                if (ThiessenSettings != null)
                {
                    ThiessenSettings.AutoGenerateCatchment = true;
                }
            }
            else
            {
                edgeOffsetNumericUpDown.Enabled = false;
                if (ThiessenSettings != null)
                {
                    ThiessenSettings.AutoGenerateCatchment = false;
                }
            }
        }

        /// <summary>
        /// Fires together with rbAutoGrenze_CheckedChanged on each switch. Both handlers write the
        /// same AutoGenerateCatchment value, so their order does not matter.
        /// </summary>
        private void rbPickGrenze_CheckedChanged(object sender, EventArgs e)
        {
            var btn = sender as RadioButton;
            if (btn.Checked)
            {
                lblStatus.Enabled = true;
                btnPickPolyline.Enabled = true;
                if (ThiessenSettings != null)
                {
                    ThiessenSettings.AutoGenerateCatchment = false;
                }
            }
            else
            {
                lblStatus.Enabled = false;
                btnPickPolyline.Enabled = false;
                if (ThiessenSettings != null)
                {
                    ThiessenSettings.AutoGenerateCatchment = true;
                }
            }
        }

        /// <summary>
        /// btnCancel also carries DialogResult.Cancel from the designer, and the form uses it as
        /// CancelButton, so Escape ends here too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(_helpId);
        }

        /// <summary>
        /// Re-validates right away so that Go reflects the new filter state without waiting for a
        /// text change.
        /// </summary>
        private void chkFilterOnLaenge_CheckedChanged(object sender, EventArgs e)
        {
            var chk = sender as System.Windows.Forms.CheckBox;
            if (chk == null)
            {
                return;
            }

            tbHaltungslaenge.Enabled = chk.Checked;
            lblHaltungslaenge.Enabled = chk.Checked;
            ValidateTb();
        }

        /// <summary>
        /// Enables the MW, SW and RW switches only while this filter is on, which matches
        /// btnGo_Click reading them only in that case.
        /// </summary>
        private void chkFilterOnKanalart_CheckedChanged(object sender, EventArgs e)
        {
            var chk = sender as System.Windows.Forms.CheckBox;
            if (chk == null)
            {
                return;
            }

            chkMW.Enabled = chk.Checked;
            chkSW.Enabled = chk.Checked;
            chkRW.Enabled = chk.Checked;
            lblKanalart.Enabled = chk.Checked;
        }

        private void chkFilterOnGruppe_CheckedChanged(object sender, EventArgs e)
        {
            var chk = sender as System.Windows.Forms.CheckBox;
            if (chk == null)
            {
                return;
            }

            gruppenComboBox1.Enabled = chk.Checked;
            lblGruppe.Enabled = chk.Checked;
        }

        /// <summary>
        /// Refills the layer list from the project's document, not from the active document used in
        /// the constructor. It is narrowed to GIPS layers again unless "all" is checked.
        /// </summary>
        private void checkAlle_CheckedChanged(object sender, EventArgs e)
        {
            layerComboBox1.FillComboBox(_projekt.Netz.GetDocument());
            if (!checkAlle.Checked)
            {
                GipsLayerComboBox.OnlyGipsLayer(layerComboBox1, _projekt, null);
            }
        }

        /// <summary>
        /// Owns the components created with it, such as the error provider, the tooltip and the
        /// custom combo boxes, which Dispose releases.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and applies the localized layout from the form's resources. It sets
        /// the defaults the handlers rely on: the automatic boundary selected, an edge offset of 5
        /// and transport sections ignored. btnGo is the AcceptButton, so Enter runs btnGo_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEFThiessen));
            this.btnGo = new System.Windows.Forms.Button();
            this.grpFilters = new System.Windows.Forms.GroupBox();
            this.chkTransport = new System.Windows.Forms.CheckBox();
            this.lblTransport = new System.Windows.Forms.Label();
            this.lblGruppe = new System.Windows.Forms.Label();
            this.lblKanalart = new System.Windows.Forms.Label();
            this.lblHaltungslaenge = new System.Windows.Forms.Label();
            this.chkFilterOnGruppe = new System.Windows.Forms.CheckBox();
            this.chkFilterOnKanalart = new System.Windows.Forms.CheckBox();
            this.chkFilterOnLaenge = new System.Windows.Forms.CheckBox();
            this.chkRW = new System.Windows.Forms.CheckBox();
            this.chkSW = new System.Windows.Forms.CheckBox();
            this.chkMW = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.kanalartComboBox1 = new Evdania.Acad.KanalartComboBox(this.components);
            this.gruppenComboBox1 = new Evdania.Acad.GruppenComboBox(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.tbHaltungslaenge = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.edgeOffsetNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lblPlus = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.rbAutoGrenze = new System.Windows.Forms.RadioButton();
            this.rbPickGrenze = new System.Windows.Forms.RadioButton();
            this.btnPickPolyline = new System.Windows.Forms.Button();
            this.grpAusgabelayer = new System.Windows.Forms.GroupBox();
            this.checkAlle = new System.Windows.Forms.CheckBox();
            this.layerComboBox1 = new Evdania.Acad.LayerComboBox(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gipsThiessenProgressBar1 = new GipsThiessenProgressBar();
            this.grpFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edgeOffsetNumericUpDown)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.grpAusgabelayer.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnGo
            // 
            resources.ApplyResources(this.btnGo, "btnGo");
            this.btnGo.Name = "btnGo";
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            // 
            // grpFilters
            // 
            this.grpFilters.Controls.Add(this.chkTransport);
            this.grpFilters.Controls.Add(this.lblTransport);
            this.grpFilters.Controls.Add(this.lblGruppe);
            this.grpFilters.Controls.Add(this.lblKanalart);
            this.grpFilters.Controls.Add(this.lblHaltungslaenge);
            this.grpFilters.Controls.Add(this.chkFilterOnGruppe);
            this.grpFilters.Controls.Add(this.chkFilterOnKanalart);
            this.grpFilters.Controls.Add(this.chkFilterOnLaenge);
            this.grpFilters.Controls.Add(this.chkRW);
            this.grpFilters.Controls.Add(this.chkSW);
            this.grpFilters.Controls.Add(this.chkMW);
            this.grpFilters.Controls.Add(this.label2);
            this.grpFilters.Controls.Add(this.kanalartComboBox1);
            this.grpFilters.Controls.Add(this.gruppenComboBox1);
            this.grpFilters.Controls.Add(this.label3);
            this.grpFilters.Controls.Add(this.tbHaltungslaenge);
            resources.ApplyResources(this.grpFilters, "grpFilters");
            this.grpFilters.Name = "grpFilters";
            this.grpFilters.TabStop = false;
            // 
            // chkTransport
            // 
            resources.ApplyResources(this.chkTransport, "chkTransport");
            this.chkTransport.Checked = true;
            this.chkTransport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTransport.Name = "chkTransport";
            this.chkTransport.UseVisualStyleBackColor = true;
            // 
            // lblTransport
            // 
            resources.ApplyResources(this.lblTransport, "lblTransport");
            this.lblTransport.Name = "lblTransport";
            // 
            // lblGruppe
            // 
            resources.ApplyResources(this.lblGruppe, "lblGruppe");
            this.lblGruppe.Name = "lblGruppe";
            // 
            // lblKanalart
            // 
            resources.ApplyResources(this.lblKanalart, "lblKanalart");
            this.lblKanalart.Name = "lblKanalart";
            // 
            // lblHaltungslaenge
            // 
            resources.ApplyResources(this.lblHaltungslaenge, "lblHaltungslaenge");
            this.lblHaltungslaenge.Name = "lblHaltungslaenge";
            // 
            // chkFilterOnGruppe
            // 
            resources.ApplyResources(this.chkFilterOnGruppe, "chkFilterOnGruppe");
            this.chkFilterOnGruppe.Name = "chkFilterOnGruppe";
            this.chkFilterOnGruppe.UseVisualStyleBackColor = true;
            this.chkFilterOnGruppe.CheckedChanged += new System.EventHandler(this.chkFilterOnGruppe_CheckedChanged);
            // 
            // chkFilterOnKanalart
            // 
            resources.ApplyResources(this.chkFilterOnKanalart, "chkFilterOnKanalart");
            this.chkFilterOnKanalart.Name = "chkFilterOnKanalart";
            this.chkFilterOnKanalart.UseVisualStyleBackColor = true;
            this.chkFilterOnKanalart.CheckedChanged += new System.EventHandler(this.chkFilterOnKanalart_CheckedChanged);
            // 
            // chkFilterOnLaenge
            // 
            resources.ApplyResources(this.chkFilterOnLaenge, "chkFilterOnLaenge");
            this.chkFilterOnLaenge.Name = "chkFilterOnLaenge";
            this.chkFilterOnLaenge.UseVisualStyleBackColor = true;
            this.chkFilterOnLaenge.CheckedChanged += new System.EventHandler(this.chkFilterOnLaenge_CheckedChanged);
            // 
            // chkRW
            // 
            resources.ApplyResources(this.chkRW, "chkRW");
            this.chkRW.Name = "chkRW";
            this.chkRW.UseVisualStyleBackColor = true;
            // 
            // chkSW
            // 
            resources.ApplyResources(this.chkSW, "chkSW");
            this.chkSW.Name = "chkSW";
            this.chkSW.UseVisualStyleBackColor = true;
            // 
            // chkMW
            // 
            resources.ApplyResources(this.chkMW, "chkMW");
            this.chkMW.Name = "chkMW";
            this.chkMW.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // kanalartComboBox1
            // 
            this.kanalartComboBox1.CausesValidation = false;
            this.kanalartComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.kanalartComboBox1, "kanalartComboBox1");
            this.kanalartComboBox1.FormattingEnabled = true;
            this.kanalartComboBox1.Name = "kanalartComboBox1";
            this.kanalartComboBox1.Sorted = true;
            this.kanalartComboBox1.SelectedIndexChanged += new System.EventHandler(this.kanalartComboBox1_SelectedIndexChanged);
            // 
            // gruppenComboBox1
            // 
            this.gruppenComboBox1.CausesValidation = false;
            this.gruppenComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.gruppenComboBox1, "gruppenComboBox1");
            this.gruppenComboBox1.FormattingEnabled = true;
            this.gruppenComboBox1.Name = "gruppenComboBox1";
            this.gruppenComboBox1.Sorted = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tbHaltungslaenge
            // 
            resources.ApplyResources(this.tbHaltungslaenge, "tbHaltungslaenge");
            this.errorProvider1.SetIconPadding(this.tbHaltungslaenge, ((int)(resources.GetObject("tbHaltungslaenge.IconPadding"))));
            this.tbHaltungslaenge.Name = "tbHaltungslaenge";
            this.tbHaltungslaenge.TextChanged += new System.EventHandler(this.tbHaltungslaenge_TextChanged);
            this.tbHaltungslaenge.GotFocus += new System.EventHandler(this.tbHaltungslaenge_GotFocus);
            // 
            // errorProvider1
            // 
            this.errorProvider1.BlinkRate = 1000;
            this.errorProvider1.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.AlwaysBlink;
            this.errorProvider1.ContainerControl = this;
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
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // edgeOffsetNumericUpDown
            // 
            resources.ApplyResources(this.edgeOffsetNumericUpDown, "edgeOffsetNumericUpDown");
            this.edgeOffsetNumericUpDown.Name = "edgeOffsetNumericUpDown";
            this.edgeOffsetNumericUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblPlus
            // 
            resources.ApplyResources(this.lblPlus, "lblPlus");
            this.lblPlus.Name = "lblPlus";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.toolTip1.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.rbAutoGrenze);
            this.groupBox1.Controls.Add(this.rbPickGrenze);
            this.groupBox1.Controls.Add(this.btnPickPolyline);
            this.groupBox1.Controls.Add(this.edgeOffsetNumericUpDown);
            this.groupBox1.Controls.Add(this.lblPlus);
            this.groupBox1.Controls.Add(this.label4);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // rbAutoGrenze
            // 
            resources.ApplyResources(this.rbAutoGrenze, "rbAutoGrenze");
            this.rbAutoGrenze.Checked = true;
            this.rbAutoGrenze.Name = "rbAutoGrenze";
            this.rbAutoGrenze.TabStop = true;
            this.rbAutoGrenze.Tag = "Haltungslaenge";
            this.rbAutoGrenze.UseVisualStyleBackColor = true;
            this.rbAutoGrenze.CheckedChanged += new System.EventHandler(this.rbAutoGrenze_CheckedChanged);
            // 
            // rbPickGrenze
            // 
            resources.ApplyResources(this.rbPickGrenze, "rbPickGrenze");
            this.rbPickGrenze.Name = "rbPickGrenze";
            this.rbPickGrenze.UseVisualStyleBackColor = true;
            this.rbPickGrenze.CheckedChanged += new System.EventHandler(this.rbPickGrenze_CheckedChanged);
            // 
            // btnPickPolyline
            // 
            resources.ApplyResources(this.btnPickPolyline, "btnPickPolyline");
            this.btnPickPolyline.Name = "btnPickPolyline";
            this.btnPickPolyline.UseVisualStyleBackColor = true;
            this.btnPickPolyline.Click += new System.EventHandler(this.btnPickPolyline_Click);
            // 
            // grpAusgabelayer
            // 
            this.grpAusgabelayer.Controls.Add(this.checkAlle);
            this.grpAusgabelayer.Controls.Add(this.layerComboBox1);
            resources.ApplyResources(this.grpAusgabelayer, "grpAusgabelayer");
            this.grpAusgabelayer.Name = "grpAusgabelayer";
            this.grpAusgabelayer.TabStop = false;
            // 
            // checkAlle
            // 
            resources.ApplyResources(this.checkAlle, "checkAlle");
            this.checkAlle.Name = "checkAlle";
            this.checkAlle.UseVisualStyleBackColor = true;
            this.checkAlle.CheckedChanged += new System.EventHandler(this.checkAlle_CheckedChanged);
            // 
            // layerComboBox1
            // 
            this.layerComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.layerComboBox1.FormattingEnabled = true;
            resources.ApplyResources(this.layerComboBox1, "layerComboBox1");
            this.layerComboBox1.Name = "layerComboBox1";
            this.layerComboBox1.Sorted = true;
            // 
            // gipsThiessenProgressBar1
            // 
            resources.ApplyResources(this.gipsThiessenProgressBar1, "gipsThiessenProgressBar1");
            this.gipsThiessenProgressBar1.Message = "Status";
            this.gipsThiessenProgressBar1.Name = "gipsThiessenProgressBar1";
            // 
            // FrmEFThiessen
            // 
            this.AcceptButton = this.btnGo;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grpAusgabelayer);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gipsThiessenProgressBar1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.grpFilters);
            this.Controls.Add(this.btnGo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmEFThiessen";
            this.Tag = "";
            this.Load += new System.EventHandler(this.FrmEFThiessen_Load);
            this.grpFilters.ResumeLayout(false);
            this.grpFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edgeOffsetNumericUpDown)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpAusgabelayer.ResumeLayout(false);
            this.grpAusgabelayer.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Designer-created controls. Their defaults and event wiring are set in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.GroupBox grpFilters;
        private Evdania.Acad.GruppenComboBox gruppenComboBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbHaltungslaenge;
        private Evdania.Acad.KanalartComboBox kanalartComboBox1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.NumericUpDown edgeOffsetNumericUpDown;
        private System.Windows.Forms.Label lblPlus;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnPickPolyline;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.RadioButton rbAutoGrenze;
        private System.Windows.Forms.RadioButton rbPickGrenze;
        private GipsThiessenProgressBar gipsThiessenProgressBar1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpAusgabelayer;
        private Evdania.Acad.LayerComboBox layerComboBox1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkRW;
        private System.Windows.Forms.CheckBox chkSW;
        private System.Windows.Forms.CheckBox chkMW;
        private System.Windows.Forms.CheckBox chkFilterOnGruppe;
        private System.Windows.Forms.CheckBox chkFilterOnKanalart;
        private System.Windows.Forms.CheckBox chkFilterOnLaenge;
        private System.Windows.Forms.Label lblGruppe;
        private System.Windows.Forms.Label lblKanalart;
        private System.Windows.Forms.Label lblHaltungslaenge;
        private System.Windows.Forms.CheckBox checkAlle;
        private System.Windows.Forms.CheckBox chkTransport;
        private System.Windows.Forms.Label lblTransport;
    }
}
