using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core;

/// <inheritdoc />
public class FrmExtranZeitschritt : FrmBasis
{
    #region Private Fields

    private Extran.Data.DataObjects.ExtranSystem extranSystem;

    #endregion

    private void btnSchliessen_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
    }

    private void btnBerechnen_Click(object sender, EventArgs e)
    {
        Cursor = Cursors.WaitCursor;

        try
        {
            var ExtranIOManager = new Extran.Data.ExtranIO.ExtranIOManager();
            ExtranIOManager.ExtranSystem = extranSystem;

            var data = new Extran.Data.DataObjects.ExtranParametersatzDO();
            data.SimulationAnfang = DateTime.Now;
            data.SimulationEnde = DateTime.Now;
            data.SimulationZeitschritt = 1000;

            try
            {
                if (chkMindesthaltungslänge.Checked)
                {
                    data.Mindesthaltungslaenge = double.Parse(txtMindesthaltungslänge.Text);
                }

                if (chkMinimalerZeitschritt.Checked)
                {
                    data.ZeitschrittRohrverlaengerung = double.Parse(txtMinimalerZeitschritt.Text);
                }

                data.RoutingModell = Extran.Simulation.ERoutingModell.ReineTranslation;
            }
            catch (Exception)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(Resources.KeineZahl);

                return;
            }

            double ersterZeitschritt;

            var simulationManager = ExtranIOManager.DatencheckSimulation(data, out ersterZeitschritt);
            if (simulationManager.AnzahlErrorEvent > 0)
            {
                var meldungen = new System.Text.StringBuilder();
                foreach (var s in simulationManager.Fehlermeldungen)
                {
                    meldungen.AppendLine(s);
                }

                MessageBox.Show(meldungen.ToString());
            }

            simulationManager.Close();
            simulationManager = null;

            ExtranIOManager.ExtranSystem = null;

            txtZeitschritt.Text = Math.Round(ersterZeitschritt, 3).ToString();

            Clipboard.SetText(txtZeitschritt.Text);
            lblZwischenablage.Visible = true;
        }
        catch (Exception ex)
        {
            Evdania.IO.Logger.Log.Message(ex);
            MessageBox.Show(ex.Message);
        }

        Cursor = Cursors.Default;
    }

    private void chkMindesthaltungslänge_CheckedChanged(object sender, EventArgs e)
    {
        txtMindesthaltungslänge.Enabled = chkMindesthaltungslänge.Checked;

        if (chkMindesthaltungslänge.Checked)
        {
            if (chkMinimalerZeitschritt.Checked)
            {
                chkMinimalerZeitschritt.Checked = false;
            }
        }
    }

    private void chkMinimalerZeitschritt_CheckedChanged(object sender, EventArgs e)
    {
        txtMinimalerZeitschritt.Enabled = chkMinimalerZeitschritt.Checked;

        if (chkMindesthaltungslänge.Checked && chkMinimalerZeitschritt.Checked)
        {
            chkMindesthaltungslänge.Checked = false;
        }
    }

    private void btnHilfe_Click(object sender, EventArgs e)
    {
        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.ExtranzeitschrittAssistent);
    }

    #region Windows Form Designer generated code

    public FrmExtranZeitschritt(Evdania.Business.Framework.EvdaniaSystem evdaniaSystem)
    {
        InitializeComponent();

        extranSystem = evdaniaSystem as Evdania.Extran.Data.DataObjects.ExtranSystem;
    }

    /// <summary>
    ///     Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    ///     Required method for Designer support - do not modify
    ///     the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources =
            new ComponentResourceManager(typeof(FrmExtranZeitschritt));
        this.btnSchliessen = new Button();
        this.btnCancel = new Button();
        this.btnHilfe = new Button();
        this.btnBerechnen = new Button();
        this.label1 = new Label();
        this.label2 = new Label();
        this.txtZeitschritt = new TextBox();
        this.label3 = new Label();
        this.lblZwischenablage = new Label();
        this.lblMindesthaltungslänge = new Label();
        this.txtMindesthaltungslänge = new TextBox();
        this.lblUnit = new Label();
        this.lblMinimalerZeitschritt = new Label();
        this.txtMinimalerZeitschritt = new TextBox();
        this.label5 = new Label();
        this.chkMindesthaltungslänge = new CheckBox();
        this.chkMinimalerZeitschritt = new CheckBox();
        this.groupBox1 = new GroupBox();
        this.toolTip1 = new ToolTip(this.components);
        this.groupBox1.SuspendLayout();
        this.SuspendLayout();
        // 
        // btnSchliessen
        // 
        this.btnSchliessen.AccessibleDescription = null;
        this.btnSchliessen.AccessibleName = null;
        resources.ApplyResources(this.btnSchliessen, "btnSchliessen");
        this.btnSchliessen.BackgroundImage = null;
        this.btnSchliessen.Font = null;
        this.btnSchliessen.Name = "btnSchliessen";
        this.toolTip1.SetToolTip(this.btnSchliessen, resources.GetString("btnSchliessen.ToolTip"));
        this.btnSchliessen.UseVisualStyleBackColor = true;
        this.btnSchliessen.Click += (this.btnSchliessen_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.AccessibleDescription = null;
        this.btnCancel.AccessibleName = null;
        resources.ApplyResources(this.btnCancel, "btnCancel");
        this.btnCancel.BackgroundImage = null;
        this.btnCancel.Font = null;
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Name = "btnCancel";
        this.toolTip1.SetToolTip(this.btnCancel, resources.GetString("btnCancel.ToolTip"));
        this.btnCancel.UseVisualStyleBackColor = true;
        // 
        // btnHilfe
        // 
        this.btnHilfe.AccessibleDescription = null;
        this.btnHilfe.AccessibleName = null;
        resources.ApplyResources(this.btnHilfe, "btnHilfe");
        this.btnHilfe.BackgroundImage = null;
        this.btnHilfe.Font = null;
        this.btnHilfe.Name = "btnHilfe";
        this.toolTip1.SetToolTip(this.btnHilfe, resources.GetString("btnHilfe.ToolTip"));
        this.btnHilfe.UseVisualStyleBackColor = true;
        this.btnHilfe.Click += (this.btnHilfe_Click);
        // 
        // btnBerechnen
        // 
        this.btnBerechnen.AccessibleDescription = null;
        this.btnBerechnen.AccessibleName = null;
        resources.ApplyResources(this.btnBerechnen, "btnBerechnen");
        this.btnBerechnen.BackgroundImage = null;
        this.btnBerechnen.Font = null;
        this.btnBerechnen.Name = "btnBerechnen";
        this.toolTip1.SetToolTip(this.btnBerechnen, resources.GetString("btnBerechnen.ToolTip"));
        this.btnBerechnen.UseVisualStyleBackColor = true;
        this.btnBerechnen.Click += (this.btnBerechnen_Click);
        // 
        // label1
        // 
        this.label1.AccessibleDescription = null;
        this.label1.AccessibleName = null;
        resources.ApplyResources(this.label1, "label1");
        this.label1.Font = null;
        this.label1.Name = "label1";
        this.toolTip1.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
        // 
        // label2
        // 
        this.label2.AccessibleDescription = null;
        this.label2.AccessibleName = null;
        resources.ApplyResources(this.label2, "label2");
        this.label2.Font = null;
        this.label2.Name = "label2";
        this.toolTip1.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
        // 
        // txtZeitschritt
        // 
        this.txtZeitschritt.AccessibleDescription = null;
        this.txtZeitschritt.AccessibleName = null;
        resources.ApplyResources(this.txtZeitschritt, "txtZeitschritt");
        this.txtZeitschritt.BackgroundImage = null;
        this.txtZeitschritt.Font = null;
        this.txtZeitschritt.Name = "txtZeitschritt";
        this.txtZeitschritt.ReadOnly = true;
        this.toolTip1.SetToolTip(this.txtZeitschritt, resources.GetString("txtZeitschritt.ToolTip"));
        // 
        // label3
        // 
        this.label3.AccessibleDescription = null;
        this.label3.AccessibleName = null;
        resources.ApplyResources(this.label3, "label3");
        this.label3.Font = null;
        this.label3.Name = "label3";
        this.toolTip1.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
        // 
        // lblZwischenablage
        // 
        this.lblZwischenablage.AccessibleDescription = null;
        this.lblZwischenablage.AccessibleName = null;
        resources.ApplyResources(this.lblZwischenablage, "lblZwischenablage");
        this.lblZwischenablage.Font = null;
        this.lblZwischenablage.Name = "lblZwischenablage";
        this.toolTip1.SetToolTip(this.lblZwischenablage, resources.GetString("lblZwischenablage.ToolTip"));
        // 
        // lblMindesthaltungslänge
        // 
        this.lblMindesthaltungslänge.AccessibleDescription = null;
        this.lblMindesthaltungslänge.AccessibleName = null;
        resources.ApplyResources(this.lblMindesthaltungslänge, "lblMindesthaltungslänge");
        this.lblMindesthaltungslänge.Font = null;
        this.lblMindesthaltungslänge.Name = "lblMindesthaltungslänge";
        this.toolTip1.SetToolTip(this.lblMindesthaltungslänge, resources.GetString("lblMindesthaltungslänge.ToolTip"));
        // 
        // txtMindesthaltungslänge
        // 
        this.txtMindesthaltungslänge.AccessibleDescription = null;
        this.txtMindesthaltungslänge.AccessibleName = null;
        resources.ApplyResources(this.txtMindesthaltungslänge, "txtMindesthaltungslänge");
        this.txtMindesthaltungslänge.BackgroundImage = null;
        this.txtMindesthaltungslänge.Font = null;
        this.txtMindesthaltungslänge.Name = "txtMindesthaltungslänge";
        this.toolTip1.SetToolTip(this.txtMindesthaltungslänge, resources.GetString("txtMindesthaltungslänge.ToolTip"));
        // 
        // lblUnit
        // 
        this.lblUnit.AccessibleDescription = null;
        this.lblUnit.AccessibleName = null;
        resources.ApplyResources(this.lblUnit, "lblUnit");
        this.lblUnit.Font = null;
        this.lblUnit.Name = "lblUnit";
        this.toolTip1.SetToolTip(this.lblUnit, resources.GetString("lblUnit.ToolTip"));
        // 
        // lblMinimalerZeitschritt
        // 
        this.lblMinimalerZeitschritt.AccessibleDescription = null;
        this.lblMinimalerZeitschritt.AccessibleName = null;
        resources.ApplyResources(this.lblMinimalerZeitschritt, "lblMinimalerZeitschritt");
        this.lblMinimalerZeitschritt.Font = null;
        this.lblMinimalerZeitschritt.Name = "lblMinimalerZeitschritt";
        this.toolTip1.SetToolTip(this.lblMinimalerZeitschritt, resources.GetString("lblMinimalerZeitschritt.ToolTip"));
        // 
        // txtMinimalerZeitschritt
        // 
        this.txtMinimalerZeitschritt.AccessibleDescription = null;
        this.txtMinimalerZeitschritt.AccessibleName = null;
        resources.ApplyResources(this.txtMinimalerZeitschritt, "txtMinimalerZeitschritt");
        this.txtMinimalerZeitschritt.BackgroundImage = null;
        this.txtMinimalerZeitschritt.Font = null;
        this.txtMinimalerZeitschritt.Name = "txtMinimalerZeitschritt";
        this.toolTip1.SetToolTip(this.txtMinimalerZeitschritt, resources.GetString("txtMinimalerZeitschritt.ToolTip"));
        // 
        // label5
        // 
        this.label5.AccessibleDescription = null;
        this.label5.AccessibleName = null;
        resources.ApplyResources(this.label5, "label5");
        this.label5.Font = null;
        this.label5.Name = "label5";
        this.toolTip1.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
        // 
        // chkMindesthaltungslänge
        // 
        this.chkMindesthaltungslänge.AccessibleDescription = null;
        this.chkMindesthaltungslänge.AccessibleName = null;
        resources.ApplyResources(this.chkMindesthaltungslänge, "chkMindesthaltungslänge");
        this.chkMindesthaltungslänge.BackgroundImage = null;
        this.chkMindesthaltungslänge.Font = null;
        this.chkMindesthaltungslänge.Name = "chkMindesthaltungslänge";
        this.toolTip1.SetToolTip(this.chkMindesthaltungslänge, resources.GetString("chkMindesthaltungslänge.ToolTip"));
        this.chkMindesthaltungslänge.UseVisualStyleBackColor = true;
        this.chkMindesthaltungslänge.CheckedChanged += this.chkMindesthaltungslänge_CheckedChanged;
        // 
        // chkMinimalerZeitschritt
        // 
        this.chkMinimalerZeitschritt.AccessibleDescription = null;
        this.chkMinimalerZeitschritt.AccessibleName = null;
        resources.ApplyResources(this.chkMinimalerZeitschritt, "chkMinimalerZeitschritt");
        this.chkMinimalerZeitschritt.BackgroundImage = null;
        this.chkMinimalerZeitschritt.Font = null;
        this.chkMinimalerZeitschritt.Name = "chkMinimalerZeitschritt";
        this.toolTip1.SetToolTip(this.chkMinimalerZeitschritt, resources.GetString("chkMinimalerZeitschritt.ToolTip"));
        this.chkMinimalerZeitschritt.UseVisualStyleBackColor = true;
        this.chkMinimalerZeitschritt.CheckedChanged += this.chkMinimalerZeitschritt_CheckedChanged;
        // 
        // groupBox1
        // 
        this.groupBox1.AccessibleDescription = null;
        this.groupBox1.AccessibleName = null;
        resources.ApplyResources(this.groupBox1, "groupBox1");
        this.groupBox1.BackgroundImage = null;
        this.groupBox1.Controls.Add(this.chkMinimalerZeitschritt);
        this.groupBox1.Controls.Add(this.lblMindesthaltungslänge);
        this.groupBox1.Controls.Add(this.chkMindesthaltungslänge);
        this.groupBox1.Controls.Add(this.txtMindesthaltungslänge);
        this.groupBox1.Controls.Add(this.label5);
        this.groupBox1.Controls.Add(this.lblUnit);
        this.groupBox1.Controls.Add(this.txtMinimalerZeitschritt);
        this.groupBox1.Controls.Add(this.lblMinimalerZeitschritt);
        this.groupBox1.Font = null;
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.TabStop = false;
        this.toolTip1.SetToolTip(this.groupBox1, resources.GetString("groupBox1.ToolTip"));
        // 
        // FrmExtranZeitschritt
        // 
        this.AccessibleDescription = null;
        this.AccessibleName = null;
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackgroundImage = null;
        this.Controls.Add(this.groupBox1);
        this.Controls.Add(this.lblZwischenablage);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.txtZeitschritt);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.btnBerechnen);
        this.Controls.Add(this.btnSchliessen);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnHilfe);
        this.Font = null;
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FrmExtranZeitschritt";
        this.toolTip1.SetToolTip(this, resources.GetString("$this.ToolTip"));
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    #region Controls

    private IContainer components;
    private Button btnSchliessen;
    private Button btnCancel;
    private Button btnHilfe;
    private Button btnBerechnen;
    private Label label1;
    private Label label2;
    private TextBox txtZeitschritt;
    private Label label3;
    private Label lblZwischenablage;
    private Label lblMindesthaltungslänge;
    private TextBox txtMindesthaltungslänge;
    private Label lblUnit;
    private Label lblMinimalerZeitschritt;
    private TextBox txtMinimalerZeitschritt;
    private Label label5;
    private CheckBox chkMindesthaltungslänge;
    private CheckBox chkMinimalerZeitschritt;
    private GroupBox groupBox1;
    private ToolTip toolTip1;

    #endregion
}
