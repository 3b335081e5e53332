/*
 * A Windows Forms control where the user picks an .idbm file and a .gaf file. On the start button
 * it passes both paths and the checkbox state to GerinneReader.DoWork, then shows a message box
 * saying whether the import succeeded. Init loads the remembered paths from the application
 * settings, and Exit writes the text boxes back to them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Evdania.HeTools.Properties;

namespace Evdania.HeTools.GerinneImport;

public class UcGerinneImport : UserControl
{
    private IContainer components;
    private CheckBox chkAngleichHoehen;
    private Button cmdLos;
    private Label label2;
    private Label label1;
    private TextBox txtGafDatei;
    private Button cmdSelLog;
    private TextBox txtDateiIdbf;
    private Button cmdSelectIdbf;

    public UcGerinneImport()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Call only after construction, because InitializeComponent creates the text boxes that
    /// receive the stored paths.
    /// </summary>
    public void Init()
    {
        txtDateiIdbf.Text = Settings.Default.GerinnConvertIdbf;
        txtGafDatei.Text = Settings.Default.GerinnConvertGaf;
    }

    /// <summary>
    /// Writes to Settings.Default without calling Save, and blank text boxes overwrite the stored
    /// paths with empty strings.
    /// </summary>
    public void Exit()
    {
        Settings.Default.GerinnConvertIdbf = txtDateiIdbf.Text;
        Settings.Default.GerinnConvertGaf = txtGafDatei.Text;
    }

    private void cmdSelectIdbf_Click(object sender, EventArgs e)
    {
        using (var dialog = new OpenFileDialog())
        {
            dialog.Filter = "*.idbm|*.idbm";
            dialog.CheckFileExists = true;
            dialog.FilterIndex = 0;
            dialog.Multiselect = false;
            dialog.RestoreDirectory = true;

            // Only an OK result replaces the path, so cancelling keeps the current text.
            if (dialog.ShowDialog(this) == DialogResult.OK)
                txtDateiIdbf.Text = dialog.FileName;
        }
    }

    private void cmdSelLog_Click(object sender, EventArgs e)
    {
        using (var dialog = new OpenFileDialog())
        {
            dialog.Filter = "*.gaf|*.gaf";
            dialog.CheckFileExists = true;
            dialog.FilterIndex = 0;
            dialog.Multiselect = false;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog(this) == DialogResult.OK)
                txtGafDatei.Text = dialog.FileName;
        }
    }

    private void cmdLos_Click(object sender, EventArgs e)
    {
        // The trimmed check rejects blank or whitespace-only entries, but File.Exists below is
        // given the untrimmed text.
        if (txtDateiIdbf.Text.Trim().Length < 1 ||
            txtGafDatei.Text.Trim().Length < 1)
        {
            MessageBox.Show("Beide Dateien angeben.");
            return;
        }

        if (!File.Exists(txtDateiIdbf.Text) ||
            !File.Exists(txtGafDatei.Text))
        {
            MessageBox.Show("Eine der Dateien existiert nicht.");
            return;
        }

        var reader = new GerinneReader();
        // The .gaf path goes first and the .idbm path second, the reverse of the on-screen order.
        var res = reader.DoWork(txtGafDatei.Text, txtDateiIdbf.Text, chkAngleichHoehen.Checked);

        if (res) MessageBox.Show("Fertig");
        else MessageBox.Show("Fehler aufgetreten");
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// Position, size and caption come from the resource file, keyed by each control's name.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(UcGerinneImport));
        chkAngleichHoehen = new CheckBox();
        cmdLos = new Button();
        label2 = new Label();
        label1 = new Label();
        txtGafDatei = new TextBox();
        cmdSelLog = new Button();
        txtDateiIdbf = new TextBox();
        cmdSelectIdbf = new Button();
        SuspendLayout();

        resources.ApplyResources(chkAngleichHoehen, "chkAngleichHoehen");
        chkAngleichHoehen.Name = "chkAngleichHoehen";
        chkAngleichHoehen.UseVisualStyleBackColor = true;

        resources.ApplyResources(cmdLos, "cmdLos");
        cmdLos.Name = "cmdLos";
        cmdLos.UseVisualStyleBackColor = true;
        cmdLos.Click += new EventHandler(cmdLos_Click);

        resources.ApplyResources(label2, "label2");
        label2.Name = "label2";

        resources.ApplyResources(label1, "label1");
        label1.Name = "label1";

        resources.ApplyResources(txtGafDatei, "txtGafDatei");
        txtGafDatei.Name = "txtGafDatei";

        resources.ApplyResources(cmdSelLog, "cmdSelLog");
        cmdSelLog.Name = "cmdSelLog";
        cmdSelLog.UseVisualStyleBackColor = true;
        cmdSelLog.Click += new EventHandler(cmdSelLog_Click);

        resources.ApplyResources(txtDateiIdbf, "txtDateiIdbf");
        txtDateiIdbf.Name = "txtDateiIdbf";

        resources.ApplyResources(cmdSelectIdbf, "cmdSelectIdbf");
        cmdSelectIdbf.Name = "cmdSelectIdbf";
        cmdSelectIdbf.UseVisualStyleBackColor = true;
        cmdSelectIdbf.Click += new EventHandler(cmdSelectIdbf_Click);

        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(chkAngleichHoehen);
        Controls.Add(cmdLos);
        Controls.Add(label2);
        Controls.Add(label1);
        Controls.Add(txtGafDatei);
        Controls.Add(cmdSelLog);
        Controls.Add(txtDateiIdbf);
        Controls.Add(cmdSelectIdbf);
        Name = "UcGerinneImport";
        ResumeLayout(false);
        PerformLayout();
    }
}
