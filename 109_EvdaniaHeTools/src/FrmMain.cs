/*
 * Main window hosting several tool tabs; it initializes three of the hosted controls on load and,
 * when closing, calls their Exit before saving application settings.
 */
using System;
using System.Windows.Forms;
using Evdania.HeTools.Properties;
using Evdania.HeTools.GerinneImport;
using Evdania.HeTools.Gef2NKlasse;

namespace Evdania.HeTools;

public partial class FrmMain : Form
{
    private Datenbank m_Datenbank;

    public FrmMain()
    {
        InitializeComponent();
    }
    
    private void cmdClose_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    private void FrmMain_Load(object sender, EventArgs e)
    {
        this.ucGrobnetz1.Init();
        this.ucLogZusammenfassung1.Init();
        this.ucGerinneImport1.Init();
    }

    /// <summary>
    /// Saving after the Exit calls means any setting changed inside them is included.
    /// </summary>
    private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
    {
        this.ucGrobnetz1.Exit();
        this.ucLogZusammenfassung1.Exit();
        this.ucGerinneImport1.Exit();
        Settings.Default.Save();
    }
}
