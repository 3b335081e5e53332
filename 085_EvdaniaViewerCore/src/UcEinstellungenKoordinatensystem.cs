/*
 * Settings page that shows, read-only, the coordinate system stored as the Koordinatensystem
 * variable of the current database. The value is read once in the constructor. The page adds no
 * saving of its own, so the inherited Save accepts without writing anything.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Log = Evdania.IO.Logger.Log;

namespace Evdania.Viewer.Core;

public class UCEinstellungenKoordinatensystem : UCEinstellungenDatenbank
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEinstellungenKoordinatensystem));
        this.txtKoordinatensystem = new System.Windows.Forms.TextBox();
        this.label11 = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // txtKoordinatensystem
        // 
        resources.ApplyResources(this.txtKoordinatensystem, "txtKoordinatensystem");
        this.txtKoordinatensystem.Name = "txtKoordinatensystem";
        this.txtKoordinatensystem.ReadOnly = true;
        // 
        // label11
        // 
        resources.ApplyResources(this.label11, "label11");
        this.label11.Name = "label11";
        // 
        // UCEinstellungenKoordinatensystem
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.txtKoordinatensystem);
        this.Controls.Add(this.label11);
        this.Name = "UCEinstellungenKoordinatensystem";
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.TextBox txtKoordinatensystem;
    private System.Windows.Forms.Label label11;

    public UCEinstellungenKoordinatensystem(DatenbankManager aktuelleDatenbank)
        : base(aktuelleDatenbank)
    {
        // The controls must exist before LoadFromDB fills the text box.
        InitializeComponent();
        LoadFromDB();
    }

    private void LoadFromDB()
    {
        // An empty box means no Koordinatensystem row exists or reading it failed.
        txtKoordinatensystem.Text = GetVariable("Koordinatensystem");
    }

    protected override string Description
    {
        get
        {
            // GetProgName returns this resource text as the page's name.
            return Evdania.Viewer.Core.Properties.Resources.EinstKoordinatensystem;
        }
    }
}
