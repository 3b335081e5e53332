/*
 * Settings page for diagram appearance: font, line thickness and an optional fixed clipboard size
 * for copied graphs. On Load the page copies the stored Diagramme settings into its controls. Save
 * writes the controls back, optionally persists them at once, and pushes them to every open
 * UcShowGraph window of the database managers it was given. A page that was never loaded saves
 * nothing, so its default control values can't overwrite the stored settings.
 */
using System;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;

namespace Evdania.Viewer.Core;

/// <summary>
/// Benutzersteuerelement zu Formatierungseinstellungen im Programm Hystem-Extran
/// </summary>
public partial class UcEinstellungenDiagramm : UserControl, ISettingsUserControl
{
    private readonly Einstellungen m_settings;
    private readonly string m_strProgramName;
    /// <summary>
    /// Set by the Load handler; until then Save returns without touching the settings.
    /// </summary>
    private bool m_bWasLoaded;
    /// <summary>
    /// Database managers whose open windows receive the new settings; it may be null, in which case
    /// no window is updated.
    /// </summary>
    private System.Collections.Generic.List<DatenbankManager> _dbliste;
    /// <summary>
    /// When true, Save also calls m_settings.Save(); otherwise only the in-memory settings change.
    /// </summary>
    private bool _saveImmediately;

    #region Konstruktoren

    public UcEinstellungenDiagramm(Einstellungen prodSettings, string strProgramName, System.Collections.Generic.List<DatenbankManager> dbliste, bool saveImmediately = false)
    {
        InitializeComponent();

        _dbliste = dbliste;
        m_settings = prodSettings;
        m_strProgramName = strProgramName;
        _saveImmediately = saveImmediately;

        // cmbLine.Fill runs here, before Load calls SetValues, which selects an entry by index.
        cmbLine.Fill(10);
    }

    #endregion

    #region ISettingsUserControl-Member

    public bool Save()
    {
        if (!m_bWasLoaded)
        {
            return true;
        }

        try
        {
            m_settings.Diagramme.FontName = lblFont.Font.Name;
            m_settings.Diagramme.FontStyle = (int)lblFont.Font.Style;
            m_settings.Diagramme.FontSize = lblFont.Font.SizeInPoints;
            // The combo is zero-based while thickness starts at 1, so the third entry (index 2) is
            // stored as thickness 3.
            m_settings.Diagramme.LineThickness = cmbLine.SelectedIndex + 1;
            m_settings.Diagramme.UserDefinedClipboardSize = chkBenDefGroesseGLinieInClipboard.Checked;
            m_settings.Diagramme.HeightCopyClipboard = txtClipboardHeight.IntValue;
            m_settings.Diagramme.WidthCopyClipboard = txtClipboardWith.IntValue;

            if (_saveImmediately)
            {
                m_settings.Save();
            }

            // Open graph windows are updated only after every value has been written back; an
            // exception there also makes Save return false.
            ApplySettingsToOpenGraphs();
        }
        catch (Exception ex)
        {
            Evdania.IO.Logger.Log.Message(ex);
            return false;
        }

        return true;
    }

    public bool Check()
    {
        return true;
    }

    public string GetProgName()
    {
        return Description;
    }

    protected virtual string Description
    {
        get
        {
            return string.Empty;
        }
    }

    #endregion

    #region Eereignismethoden

    /// <summary>
    /// The dialog starts from the label's current font. Any result other than Cancel puts the
    /// chosen font into the label, which is what Save later reads.
    /// </summary>
    private void cmdSelectFont_Click(object sender, EventArgs e)
    {
        FontDialog fd = new FontDialog();
        fd.AllowScriptChange = false;
        fd.ShowEffects = false;
        fd.ShowApply = false;
        fd.Font = lblFont.Font;
        if (fd.ShowDialog() != DialogResult.Cancel)
        {
            lblFont.Font = fd.Font;
            SetButtonText();
        }
    }

    /// <summary>
    /// The loaded flag is set first, so Save still writes the controls back even if the stored font
    /// can't be built here.
    /// </summary>
    private void UcEinstellungenDiagramm_Load(object sender, EventArgs e)
    {
        this.m_bWasLoaded = true;
        try
        {
            lblFont.Font = new System.Drawing.Font(m_settings.Diagramme.FontName, m_settings.Diagramme.FontSize, (System.Drawing.FontStyle)m_settings.Diagramme.FontStyle);
        }
        catch (Exception except)
        {
            MessageBox.Show(except.Message);
            // If the stored font can't be created, the message is shown and all diagram settings
            // are reset to defaults, not only the font.
            ResetGanglinienDaigrammFont();
        }

        this.SetValues();
    }

    #endregion

    private void cmdSetDefaultFont_Click(object sender, EventArgs e)
    {
        ResetGanglinienDaigrammFont();
    }

    /// <summary>
    /// Replaces the whole Diagramme object with a new EinstellungenDiagramme, so line thickness and
    /// clipboard size return to their defaults along with the font. It then refreshes the controls;
    /// errors are ignored.
    /// </summary>
    private void ResetGanglinienDaigrammFont()
    {
        try
        {
            m_settings.Diagramme = new EinstellungenDiagramme();
            SetValues();
        }
        catch
        { }
    }

    /// <summary>
    /// Copies m_settings.Diagramme into the controls; the stored thickness is shifted down by one
    /// to get the combo index, so thickness 1 selects index 0.
    /// </summary>
    private void SetValues()
    {
        lblFont.Font = new System.Drawing.Font(m_settings.Diagramme.FontName, m_settings.Diagramme.FontSize,
                                                (System.Drawing.FontStyle)m_settings.Diagramme.FontStyle);
        cmbLine.SelectedIndex = m_settings.Diagramme.LineThickness - 1;

        chkBenDefGroesseGLinieInClipboard.Checked = m_settings.Diagramme.UserDefinedClipboardSize;
        txtClipboardHeight.IntValue = m_settings.Diagramme.HeightCopyClipboard;
        txtClipboardWith.IntValue = m_settings.Diagramme.WidthCopyClipboard;
        // Enables or disables the size fields to match the checkbox value just set.
        ToggleDiagrammFields();

        SetButtonText();

        cmbLine.SelectedIndex = m_settings.Diagramme.LineThickness - 1;
    }

    private void SetButtonText()
    {
        // Shows the font name and size on two lines; the size has two decimals in the current
        // culture, so a 9-point font reads "9.00 pt" or "9,00 pt".
        lblFont.Text = lblFont.Font.Name + Environment.NewLine + lblFont.Font.SizeInPoints.ToString("F2") + " pt";
    }

    private void ApplySettingsToOpenGraphs()
    {
        if (_dbliste == null)
        {
            return;
        }

        // Each manager's fensterListe is walked, and only windows that are UcShowGraph get
        // ApplySettings; other window types are left as they are.
        foreach (var db in _dbliste)
        {
            if (db.fensterListe.Count > 0)
            {
                foreach (HEManagerInterface.IUcManager fenster in db.fensterListe)
                {
                    if (fenster is UcShowGraph)
                    {
                        (fenster as UcShowGraph).ApplySettings();
                    }
                }
            }
        }
    }

    private void chkBenDefGroesseGLinieInClipboard_CheckedChanged(object sender, EventArgs e)
    {
        ToggleDiagrammFields();
    }

    /// <summary>
    /// Width and height can be edited only while the user-defined clipboard size is checked.
    /// </summary>
    private void ToggleDiagrammFields()
    {
        txtClipboardWith.Enabled = txtClipboardHeight.Enabled = chkBenDefGroesseGLinieInClipboard.Checked;
    }
}
