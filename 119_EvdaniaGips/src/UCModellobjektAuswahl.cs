/*
 * Lets the user choose model objects in one of four modes (all, by group, by drawing pick or by
 * color) and turns the chosen mode into a list. Initialize must run first, because it stores the
 * project that the group list, the color mode and the drawing pick all read from. Each of the
 * three selection radio buttons switches on only its own input controls. The pick button keeps its
 * result for later. GetMatchingDOs reads whichever mode is checked and narrows the list to the
 * allowed types if any were set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Autodesk.AutoCAD.EditorInput;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Evdania.Gips.LangzeitThemenplan.controls;

namespace Evdania.Gips;

public class UCModellobjektAuswahl : UserControl
{
    /// <summary>
    /// Set by Initialize and null until then, so every method that reads project data fails if it
    /// runs before that call.
    /// </summary>
    private GipsProject _projekt;
    /// <summary>
    /// Exact runtime types an object must have to stay in a result; null means no type filtering.
    /// </summary>
    private List<Type> _allowedTypes;
    /// <summary>
    /// Result of the last successful drawing pick; a cancelled or failed pick leaves the previous
    /// value in place.
    /// </summary>
    private List<ModellObjektDO> _selektierteObjekte;

    private System.ComponentModel.IContainer components;
    private GroupBox groupBox1;
    private ComboBox cmboGruppe;
    private Button btnNetzplanAuswahl;
    private RadioButton rbFarbAuswahl;
    private RadioButton rbNetzplanAuswahl;
    private RadioButton rbGruppenAuswahl;
    private CtrlColorPicker2 ctrlColorPicker21;
    private RadioButton rbAll;
    private Label lblAuswahl;
    private Label lblAuswahlStatic;

    /// <summary>
    /// Text shown in green on the label after a pick that found at least one usable object.
    /// </summary>
    public string AuswahlLabelText { get; set; }

    /// <summary>
    /// Gibt eine List einlesefähiger DOs zurück, wie sie im Belastungsplan-Assistent verwendet wird.
    /// </summary>
    public List<ModellObjektDO> GetMatchingDOs()
    {
        var result = new List<ModellObjektDO>();
        // The all mode returns null instead of a list and skips the type filter below, so callers
        // must handle null apart from an empty list.
        if (rbAll.Checked)
        {
            return null;
        }
        if (rbGruppenAuswahl.Checked)
        {
            // Returns an empty list if the group mode is active while no group is selected, because
            // SelectedItem is then null.
            if (cmboGruppe.SelectedItem == null)
            {
                return result;
            }
            // Looks the group up again by the name shown in the combo box, then keeps the
            // assignments that point at that name and whose element is a model object; assignments
            // to other element kinds are dropped.
            var group = _projekt.Daten.GetByName<GruppeDO>(cmboGruppe.SelectedItem.ToString());
            var links = _projekt.Daten.GetLinkedList<GruppenzuordnungDO>().Where(gz => gz.Gruppe == group.Name);
            result.AddRange(links.Where(gz => gz.ElementRef is ModellObjektDO).Select(gz => gz.ElementRef as ModellObjektDO));
        }
        else if (rbNetzplanAuswahl.Checked)
        {
            // This is the list from the last drawing selection, unfiltered. It is null if the
            // button was never used, and is then replaced by an empty list.
            result = _selektierteObjekte ?? new List<ModellObjektDO>();
        }
        else if (rbFarbAuswahl.Checked)
        {
            // Compares the stored color with the picker's ARGB value; objects without a stored
            // color never match.
            result = _projekt.Daten.GetLinkedList<ModellObjektDO>().Where(mo =>
            {
                if (!mo.Color.HasValue)
                {
                    return false;
                }

                return mo.Color.Value == ctrlColorPicker21.Color.ToArgb();
            }).ToList();
        }

        // Runs after every mode except all, including the drawing pick, whose stored list is
        // itself unfiltered.
        if (_allowedTypes != null)
        {
            result = FilterResult(result);
        }

        return result;
    }

    public UCModellobjektAuswahl()
    {
        InitializeComponent();
    }

    public void Initialize(GipsProject projekt, string groupBoxText = null, string auswahlLabelText = null)
    {
        _projekt = projekt;
        FillGroups();
        ctrlColorPicker21.Initialize((short) 3);
        AuswahlLabelText = auswahlLabelText;
        if (!string.IsNullOrEmpty(groupBoxText))
        {
            groupBox1.Text = groupBoxText;
        }

        // With a label text given, the label starts red with the no-selection text until a pick
        // succeeds.
        if (!string.IsNullOrEmpty(auswahlLabelText))
        {
            SetAuswahlLabel(lblAuswahl, AuswahlLabelText, false);
        }
    }

    public void SetAllowedTypes(List<Type> allowedTypes)
    {
        _allowedTypes = allowedTypes;
    }

    private List<ModellObjektDO> FilterResult(IEnumerable<ModellObjektDO> result)
    {
        if (result != null)
        {
            // GetType gives the exact runtime type, so an object of a subclass of an allowed type
            // is removed; with allowed {A}, items of types A, B and A give a list of the two A
            // items.
            return result.Where(item => _allowedTypes.Contains(item.GetType())).ToList();
        }

        // A null input, such as a pick that was never made, yields an empty list.
        return new List<ModellObjektDO>();
    }

    private void FillGroups()
    {
        cmboGruppe.Items.Clear();
        _projekt.Daten.GetLinkedList<GruppeDO>().ToList().ForEach(g => { cmboGruppe.Items.Add(g.Name); });
    }

    /// <summary>
    /// CheckedChanged also fires when a radio button loses its check, so each handler switches its
    /// controls off again when another mode is chosen.
    /// </summary>
    private void rbNetzplanAuswahl_CheckedChanged(object sender, EventArgs e)
    {
        RadioButton rb = (RadioButton) sender;
        btnNetzplanAuswahl.Enabled = rb.Checked;
        lblAuswahl.Enabled = rb.Checked;
        lblAuswahlStatic.Enabled = rb.Checked;
    }

    private void rbFarbAuswahl_CheckedChanged(object sender, EventArgs e)
    {
        RadioButton rb = (RadioButton) sender;
        ctrlColorPicker21.Enabled = rb.Checked;
    }

    private void rbGruppenAuswahl_CheckedChanged(object sender, EventArgs e)
    {
        RadioButton rb = (RadioButton) sender;
        cmboGruppe.Enabled = rb.Checked;
    }

    private void btnNetzplanAuswahl_Click(object sender, EventArgs e)
    {
        GipsMap netz = _projekt.Netz;
        // The control goes behind other windows while the user picks in the drawing and is brought
        // forward again only after a successful pick.
        SendToBack();

        var selResult = AcadApp.DocumentManager.MdiActiveDocument.Editor.GetSelection();

        if (selResult.Status != PromptStatus.OK)
        {
            MessageBox.Show(Resources.UCModellobjektAuswahlFehlerBeiNetzauswahl);
            return;
        }

        // Maps the picked drawing object ids to model objects through the project's network map.
        _selektierteObjekte = netz.GetListe<ModellObjektDO>(selResult.Value.GetObjectIds());

        if (_allowedTypes != null)
        {
            // The label turns green only if at least one picked object passes the type filter; the
            // stored list itself stays unfiltered.
            bool isGoodKind = FilterResult(_selektierteObjekte).Count > 0;
            SetAuswahlLabel(lblAuswahl, AuswahlLabelText, isGoodKind);
        }
        else
        {
            SetAuswahlLabel(lblAuswahl, AuswahlLabelText, _selektierteObjekte?.Count > 0);
        }

        BringToFront();
    }

    private void SetAuswahlLabel(Label lblAuswahl, string ausgewaehlt, bool good)
    {
        if (good)
        {
            lblAuswahl.ForeColor = Color.Green;
            lblAuswahl.Text = ausgewaehlt;
        }
        else
        {
            lblAuswahl.ForeColor = Color.Red;
            lblAuswahl.Text = Resources.KeinePunkt;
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
    /// rbAll starts checked, and it is the only radio button without a CheckedChanged handler.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(UCModellobjektAuswahl));
        groupBox1 = new GroupBox();
        lblAuswahl = new Label();
        lblAuswahlStatic = new Label();
        rbAll = new RadioButton();
        ctrlColorPicker21 = new CtrlColorPicker2();
        cmboGruppe = new ComboBox();
        btnNetzplanAuswahl = new Button();
        rbFarbAuswahl = new RadioButton();
        rbNetzplanAuswahl = new RadioButton();
        rbGruppenAuswahl = new RadioButton();
        groupBox1.SuspendLayout();
        SuspendLayout();
        // 
        // groupBox1
        // 
        groupBox1.Controls.Add(lblAuswahl);
        groupBox1.Controls.Add(lblAuswahlStatic);
        groupBox1.Controls.Add(rbAll);
        groupBox1.Controls.Add(ctrlColorPicker21);
        groupBox1.Controls.Add(cmboGruppe);
        groupBox1.Controls.Add(btnNetzplanAuswahl);
        groupBox1.Controls.Add(rbFarbAuswahl);
        groupBox1.Controls.Add(rbNetzplanAuswahl);
        groupBox1.Controls.Add(rbGruppenAuswahl);
        resources.ApplyResources(groupBox1, "groupBox1");
        groupBox1.Name = "groupBox1";
        groupBox1.TabStop = false;
        // 
        // lblAuswahl
        // 
        resources.ApplyResources(lblAuswahl, "lblAuswahl");
        lblAuswahl.Name = "lblAuswahl";
        // 
        // lblAuswahlStatic
        // 
        resources.ApplyResources(lblAuswahlStatic, "lblAuswahlStatic");
        lblAuswahlStatic.Name = "lblAuswahlStatic";
        // 
        // rbAll
        // 
        resources.ApplyResources(rbAll, "rbAll");
        rbAll.Checked = true;
        rbAll.Name = "rbAll";
        rbAll.TabStop = true;
        rbAll.UseVisualStyleBackColor = true;
        // 
        // ctrlColorPicker21
        // 
        ctrlColorPicker21.ButtonLocation = new Point(0, 0);
        ctrlColorPicker21.ButtonSize = new Size(46, 21);
        ctrlColorPicker21.ByLayer = false;
        resources.ApplyResources(ctrlColorPicker21, "ctrlColorPicker21");
        ctrlColorPicker21.Name = "ctrlColorPicker21";
        // 
        // cmboGruppe
        // 
        cmboGruppe.DropDownStyle = ComboBoxStyle.DropDownList;
        resources.ApplyResources(cmboGruppe, "cmboGruppe");
        cmboGruppe.FormattingEnabled = true;
        cmboGruppe.Name = "cmboGruppe";
        // 
        // btnNetzplanAuswahl
        // 
        resources.ApplyResources(btnNetzplanAuswahl, "btnNetzplanAuswahl");
        btnNetzplanAuswahl.Name = "btnNetzplanAuswahl";
        btnNetzplanAuswahl.UseVisualStyleBackColor = true;
        btnNetzplanAuswahl.Click += btnNetzplanAuswahl_Click;
        // 
        // rbFarbAuswahl
        // 
        resources.ApplyResources(rbFarbAuswahl, "rbFarbAuswahl");
        rbFarbAuswahl.Name = "rbFarbAuswahl";
        rbFarbAuswahl.UseVisualStyleBackColor = true;
        rbFarbAuswahl.CheckedChanged += rbFarbAuswahl_CheckedChanged;
        // 
        // rbNetzplanAuswahl
        // 
        resources.ApplyResources(rbNetzplanAuswahl, "rbNetzplanAuswahl");
        rbNetzplanAuswahl.Name = "rbNetzplanAuswahl";
        rbNetzplanAuswahl.UseVisualStyleBackColor = true;
        rbNetzplanAuswahl.CheckedChanged += rbNetzplanAuswahl_CheckedChanged;
        // 
        // rbGruppenAuswahl
        // 
        resources.ApplyResources(rbGruppenAuswahl, "rbGruppenAuswahl");
        rbGruppenAuswahl.Name = "rbGruppenAuswahl";
        rbGruppenAuswahl.UseVisualStyleBackColor = true;
        rbGruppenAuswahl.CheckedChanged += rbGruppenAuswahl_CheckedChanged;
        // 
        // UCModellobjektAuswahl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(groupBox1);
        Name = "UCModellobjektAuswahl";
        groupBox1.ResumeLayout(false);
        groupBox1.PerformLayout();
        ResumeLayout(false);
    }
}
