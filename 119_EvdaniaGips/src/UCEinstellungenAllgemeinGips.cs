/*
 * A settings page that shows general options drawn from two stores, the editor settings in
 * EditorEinst and the shared GipsEinstellungen.Settings, and copies them into its controls on
 * Load. Checkbox changes are written into GipsEinstellungen and saved at once. The user name and
 * the welcome-dialog flag only change EditorEinst in memory, and Save persists EditorEinst only if
 * Load has run. The language combo is filled in the constructor while m_SprachComboFilling is set;
 * a user change the user confirms only sets languageChanged, and Check applies it later. A button
 * replaces the user's example-data directory with a fresh copy from the install directory.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Gips
{
  public class UCEinstellungenAllgemeinGips : UserControl, ISettingsUserControl
  {
    /// <summary>
    /// Set by Load; Save writes EditorEinst only when this is true, so a page that was never shown
    /// does not write back values it never displayed.
    /// </summary>
    private bool m_bWasLoaded;
    /// <summary>
    /// True while code sets the combo selection, so cmbSprache_SelectedIndexChanged ignores those
    /// changes and only a user's choice leads to a prompt.
    /// </summary>
    private bool m_SprachComboFilling;
    /// <summary>
    /// Set once the user confirms a language switch; Check reads it and calls ChangeLanguage.
    /// </summary>
    private bool languageChanged;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnBeispieldatenAkt;
    private System.Windows.Forms.CheckBox chkCreatePolylineOnNewFlaeche;
    private System.Windows.Forms.CheckBox chkGipsOiDemo;
    private System.Windows.Forms.CheckBox chkDHAusDEM;
    private System.Windows.Forms.CheckBox chkGHAusDEM;
    private System.Windows.Forms.Label lblHoehenmodell;
    private System.Windows.Forms.Label lblBeispieldaten;
    private System.Windows.Forms.CheckBox chkBeschriftungsgruppeVerschiebenMitGummiband;
    private System.Windows.Forms.Label lblSprache;
    private System.Windows.Forms.ComboBox cmbSprache;
    private System.Windows.Forms.TextBox txtUserName;
    private System.Windows.Forms.Label lblUserName;
    private System.Windows.Forms.CheckBox chkWelcomeDialog;
    private System.Windows.Forms.Button btnStartWelcomeDialog;
    private System.Windows.Forms.TextBox txtMaxMRU;
    private System.Windows.Forms.Label lblMaxMRU;

    public UCEinstellungenAllgemeinGips()
    {
      InitializeComponent();
      // Runs before Load, so the combo is filled and set to the stored language before the page is
      // first shown.
      InitSprachCombo();
    }

    /// <summary>
    /// Must be assigned before Load or Save runs, because both use it without a null check.
    /// </summary>
    public EditorEinstellungen EditorEinst { get; set; }

    private void UCEinstellungenAllgemeinGips_Load(object sender, EventArgs e)
    {
      m_bWasLoaded = true;

      txtUserName.Text = EditorEinst.Anwendername;
      // Assigning Checked raises the CheckedChanged handler only when the value differs from the
      // designer state; that handler stores the same value and saves the settings again.
      chkCreatePolylineOnNewFlaeche.Checked = GipsEinstellungen.Settings.Einstellungsdialog.CreatePolylineOnNewFlaeche;
      chkDHAusDEM.Checked = GipsEinstellungen.Settings.Einstellungsdialog.DHausDEM;
      chkGHAusDEM.Checked = GipsEinstellungen.Settings.Einstellungsdialog.GHausDEM;
      chkBeschriftungsgruppeVerschiebenMitGummiband.Checked = GipsEinstellungen.Settings.Einstellungsdialog.BeschriftungsgruppeVerschiebenMitGummiband;

      EditorEinstellungenAbschaltbarerDialog welcome = EditorEinst.AbschaltbarerDialog.Find(ent => ent.Title == "WelcomeDialog");
      // A missing "WelcomeDialog" entry is shown as checked; if this changes the box,
      // chkWelcomeDialog_CheckedChanged runs and adds the entry.
      chkWelcomeDialog.Checked = welcome?.Anzeigen ?? true;

      // Setting the text raises txtMaxMRU_TextChanged, which parses the number and stores it
      // clamped to 1..50.
      txtMaxMRU.Text = GipsEinstellungen.Settings.MRU.MaxMRU.ToString();

      chkGipsOiDemo.Visible = false;
    }

    public string GetProgName()
    {
      return string.Empty;
    }

    /// <summary>
    /// Always returns true; the checkbox options were already saved when they changed, so only the
    /// user name and EditorEinst are written here.
    /// </summary>
    public bool Save()
    {
      if (m_bWasLoaded)
      {
        EditorEinst.Anwendername = txtUserName.Text;
        EditorEinst.Save(EditorManager.Manager.LocalAppDataPath);
      }
      return true;
    }

    /// <summary>
    /// Always returns true, so this page never blocks closing; a pending language change is applied
    /// at this point.
    /// </summary>
    public bool Check()
    {
      if (languageChanged)
      {
        ChangeLanguage();
      }
      return true;
    }

    private void btnBeispieldatenAkt_Click(object sender, EventArgs e)
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        string sInstallPath = HelperClass.GetDirectoryInstallExampleFiles();
        if (!System.IO.Directory.Exists(sInstallPath))
        {
          MessageBox.Show(Evdania.Gips.Properties.Resources.BeispieldatenFehlenInInstall);
          return;
        }
        string sUserPath = HelperClass.GetDirectoryUserExampleFiles();

        bool bDeleteFiles = false;

        // Liegt gerade die Beispieldatei im Verzeichnis???
        string actualFile = GipsManager.Manager.DatabaseFile;
        // Without an open database file there is nothing to protect, and the in-use check is
        // skipped.
        if (!string.IsNullOrEmpty(actualFile.Trim()))
        {
          string[] userFiles = null;
          if (System.IO.Directory.Exists(sUserPath))
          {
            userFiles = System.IO.Directory.GetFiles(sUserPath, "*.idbm", System.IO.SearchOption.AllDirectories);
          }
          // Contains compares whole path strings exactly, so the open file is only recognised when
          // its path is spelled exactly as GetFiles returns it.
          if (userFiles != null && userFiles.Contains(actualFile))
          {
            MessageBox.Show(Evdania.Gips.Properties.Resources.CantCopyExampleFile, "GIPS", MessageBoxButtons.OK);
            return;
          }
        }
        // An existing user directory is replaced only after the user answers Yes; any other answer
        // leaves it untouched.
        if (System.IO.Directory.Exists(sUserPath))
        {
          if (MessageBox.Show(string.Format(Evdania.Gips.Properties.Resources.EinstAllgBeispielUeberschreiben, sUserPath), "", MessageBoxButtons.YesNo) != DialogResult.Yes) return;
          bDeleteFiles = true;
        }
        try
        {
          if (bDeleteFiles)
          {
            string[] files = null;
            if (System.IO.Directory.Exists(sUserPath))
            {
              files = System.IO.Directory.GetFiles(sUserPath, "*", System.IO.SearchOption.AllDirectories);
            }
            foreach (string f in files)
            {
              // A file that cannot be deleted is skipped so the loop goes on with the rest; the
              // recursive Directory.Delete below then tries to remove what is left.
              try
              {
                System.IO.File.Delete(f);
              }
              catch (Exception)
              {
              }
            }
            try
            {
              System.IO.Directory.Delete(sUserPath, true);
            }
            catch (Exception)
            {
            }
          }

          // Errors thrown while deleting outside the inner catches or while copying are shown with
          // their message instead of being rethrown.
          HelperClass.CopyBeispiele(true);
          MessageBox.Show(Evdania.Gips.Properties.Resources.EinstAllgBeispieleKopiert);
        }
        catch (Exception ex)
        {
          MessageBox.Show(string.Format(Evdania.Gips.Properties.Resources.EinstAllgBesipieleNICHTkopiert, ex.Message));
        }
      }
      finally
      {
        // Runs on every path, including the early returns, so the wait cursor is always reset.
        Cursor = Cursors.Default;
      }
    }

    private void chkCreatePolylineOnNewFlaeche_CheckedChanged(object sender, EventArgs e)
    {
      GipsEinstellungen.Settings.Einstellungsdialog.CreatePolylineOnNewFlaeche = chkCreatePolylineOnNewFlaeche.Checked;
      GipsEinstellungen.Save();
    }

    private void chkDHAusDEM_CheckedChanged(object sender, EventArgs e)
    {
      GipsEinstellungen.Settings.Einstellungsdialog.DHausDEM = chkDHAusDEM.Checked;
      GipsEinstellungen.Save();
    }

    private void chkGHAusDEM_CheckedChanged(object sender, EventArgs e)
    {
      GipsEinstellungen.Settings.Einstellungsdialog.GHausDEM = chkGHAusDEM.Checked;
      GipsEinstellungen.Save();
    }

    private void chkBeschriftungsgruppeVerschiebenMitGummiband_CheckedChanged(object sender, EventArgs e)
    {
      GipsEinstellungen.Settings.Einstellungsdialog.BeschriftungsgruppeVerschiebenMitGummiband = chkBeschriftungsgruppeVerschiebenMitGummiband.Checked;
      GipsEinstellungen.Save();
    }

    private void InitSprachCombo()
    {
      // For AutoCAD major versions below 20 the language controls are hidden and the combo stays
      // empty.
      if (Versions.GetAcadVersionMajor() < 20)
      {
        lblSprache.Visible = false;
        cmbSprache.Visible = false;
        return;
      }

      try
      {
        m_SprachComboFilling = true;

        cmbSprache.DisplayMember = "DisplayName";
        cmbSprache.ValueMember = "Wert";
        cmbSprache.Items.Clear();

        // Only the Deutsch and Englisch values of the catalog enum "ESprache" are offered; each
        // item carries its Wert and DisplayName.
        TypEnum typEnum = EditorManager.Manager.Katalog.Enum.Find(beb => beb.Name.Equals("ESprache"));
        if (typEnum != null)
        {
          foreach (TypEnumWertepaar wp in typEnum.Wertepaar)
          {
            if (wp.Wert != (int)ESprache.Deutsch && wp.Wert != (int)ESprache.Englisch)
            {
              continue;
            }
            cmbSprache.Items.Add(new ComboObject(wp.Wert, wp.DisplayName));
          }
        }
        SetComboLangToSetting();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
      finally
      {
        // Reset in finally so that later user selections are handled even if filling failed.
        m_SprachComboFilling = false;
      }
    }

    /// <summary>
    /// Maps the stored language tag to an ESprache value and selects the matching item, falling
    /// back to index 0. Example: with items [Deutsch, Englisch] and a tag that maps to Englisch the
    /// index is 1; for a tag with no matching item it is 0. Callers set m_SprachComboFilling around
    /// this call.
    /// </summary>
    private void SetComboLangToSetting()
    {
      ESprache sprache = HelperClassBase.LanguageTag2Sprache(GipsEinstellungen.Settings.Language);

      int selIdx = 0;
      for (int i = 0; i < cmbSprache.Items.Count; i++)
      {
        if (((ComboObject)cmbSprache.Items[i]).Wert == (int)sprache)
        {
          selIdx = i;
        }
      }

      if (cmbSprache.Items.Count > 0)
      {
        cmbSprache.SelectedIndex = selIdx;
      }
    }

    private void ChangeLanguage()
    {
      ESprache sprache = (ESprache)((ComboObject)cmbSprache.SelectedItem).Wert;

      GipsEinstellungen.Settings.Language = HelperClassBase.Sprache2LanguageTag(sprache);
      GipsEinstellungen.Save();
      // Any tag that contains "de" gives "de"; every other tag gives "en".
      GipsManager.Manager.Language = GipsEinstellungen.Settings.Language.Contains("de") ? "de" : "en";

      //trigger workspace reload
      if (AcadApp.DocumentManager.MdiActiveDocument != null)
      {
        // Deletes the workspace through a command sent to the active drawing; the trailing space
        // ends the command. With no active document nothing is sent.
        AcadApp.DocumentManager.MdiActiveDocument.SendStringToExecute("GIPS_DELETEWORKSPACE ", true, false, false);
      }
    }

    private void cmbSprache_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (m_SprachComboFilling)
        // Die Sprache wird nur dann verändert, wenn der User diese verändert. Die Combo wird im Laden of  der Einstellungsseite befüllt -> diese soll 
        // kein neu laden des Arbeitsblattes induzieren
      {
        return;
      }
      ESprache sprache = (ESprache)((ComboObject)cmbSprache.SelectedItem).Wert;
      // A language the license does not allow is rejected: the selection goes back to the stored
      // language under the fill flag, so this handler does not run its prompt again.
      if (!Evdania.ProgramManagement.LizenzManager.Instance.IsLangAllowed(sprache))
      {
        m_SprachComboFilling = true;
        SetComboLangToSetting();
        m_SprachComboFilling = false;
        System.Windows.Forms.MessageBox.Show(Evdania.Gips.Properties.Resources.NurLizensierteSprachen);
        return;
      }

      if (System.Windows.Forms.MessageBox.Show(Evdania.Gips.Properties.Resources.SprachumstellungErfordertNeustart, "GIPS", System.Windows.Forms.MessageBoxButtons.OKCancel) == DialogResult.OK)
      {
        languageChanged = true;
      }
      else
      {
        // On Cancel the combo returns to the stored language and no change stays pending.
        m_SprachComboFilling = true;
        SetComboLangToSetting();
        m_SprachComboFilling = false;
      }
    }

    private void lblUserName_Click(object sender, EventArgs e)
    {
    }

    private void txtUserName_TextChanged(object sender, EventArgs e)
    {
      // Changes only the object in memory on each keystroke; it is persisted in Save.
      EditorEinst.Anwendername = txtUserName.Text;
    }

    private void chkWelcomeDialog_CheckedChanged(object sender, EventArgs e)
    {
      bool check = chkWelcomeDialog.Checked;

      // Creates the "WelcomeDialog" entry on first change, otherwise updates its Anzeigen flag.
      EditorEinstellungenAbschaltbarerDialog welcome = EditorEinst.AbschaltbarerDialog.Find(ent => ent.Title == "WelcomeDialog");
      if (welcome == null)
      {
        EditorEinst.AbschaltbarerDialog.Add(new EditorEinstellungenAbschaltbarerDialog() { Title = "WelcomeDialog", Anzeigen = check });
      }
      else
      {
        welcome.Anzeigen = check;
      }
    }

    private void btnStartWelcomeDialog_Click(object sender, EventArgs e)
    {
      GipsManager.Manager.Welcome(true);
    }

    private void txtMaxMRU_TextChanged(object sender, EventArgs e)
    {
      // Invalid text leaves the setting unchanged, and valid numbers are clamped to 1..50: "0"
      // gives 1, "120" gives 50, "abc" changes nothing. This handler does not call
      // GipsEinstellungen.Save.
      int wert = GipsEinstellungen.Settings.MRU.MaxMRU;
      bool success = int.TryParse(txtMaxMRU.Text, out wert);
      if (success)
      {
        if (wert < 1)
        {
          GipsEinstellungen.Settings.MRU.MaxMRU = 1;
        }
        else if (wert > 50)
        {
          GipsEinstellungen.Settings.MRU.MaxMRU = 50;
        }
        else
        {
          GipsEinstellungen.Settings.MRU.MaxMRU = wert;
        }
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
    /// Designer code: applies the resource layout and attaches the event handlers, and Load is
    /// attached last.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEinstellungenAllgemeinGips));
      label1 = new System.Windows.Forms.Label();
      btnBeispieldatenAkt = new System.Windows.Forms.Button();
      chkCreatePolylineOnNewFlaeche = new System.Windows.Forms.CheckBox();
      chkGipsOiDemo = new System.Windows.Forms.CheckBox();
      chkDHAusDEM = new System.Windows.Forms.CheckBox();
      chkGHAusDEM = new System.Windows.Forms.CheckBox();
      lblHoehenmodell = new System.Windows.Forms.Label();
      lblBeispieldaten = new System.Windows.Forms.Label();
      chkBeschriftungsgruppeVerschiebenMitGummiband = new System.Windows.Forms.CheckBox();
      lblSprache = new System.Windows.Forms.Label();
      cmbSprache = new System.Windows.Forms.ComboBox();
      txtUserName = new System.Windows.Forms.TextBox();
      lblUserName = new System.Windows.Forms.Label();
      chkWelcomeDialog = new System.Windows.Forms.CheckBox();
      btnStartWelcomeDialog = new System.Windows.Forms.Button();
      txtMaxMRU = new System.Windows.Forms.TextBox();
      lblMaxMRU = new System.Windows.Forms.Label();
      SuspendLayout();
      // 
      // label1
      // 
      resources.ApplyResources(label1, "label1");
      label1.Name = "label1";
      // 
      // btnBeispieldatenAkt
      // 
      resources.ApplyResources(btnBeispieldatenAkt, "btnBeispieldatenAkt");
      btnBeispieldatenAkt.Name = "btnBeispieldatenAkt";
      btnBeispieldatenAkt.UseVisualStyleBackColor = true;
      btnBeispieldatenAkt.Click += new System.EventHandler(btnBeispieldatenAkt_Click);
      // 
      // chkCreatePolylineOnNewFlaeche
      // 
      resources.ApplyResources(chkCreatePolylineOnNewFlaeche, "chkCreatePolylineOnNewFlaeche");
      chkCreatePolylineOnNewFlaeche.Name = "chkCreatePolylineOnNewFlaeche";
      chkCreatePolylineOnNewFlaeche.UseVisualStyleBackColor = true;
      chkCreatePolylineOnNewFlaeche.CheckedChanged += new System.EventHandler(chkCreatePolylineOnNewFlaeche_CheckedChanged);
      // 
      // chkGipsOiDemo
      // 
      resources.ApplyResources(chkGipsOiDemo, "chkGipsOiDemo");
      chkGipsOiDemo.Name = "chkGipsOiDemo";
      chkGipsOiDemo.UseVisualStyleBackColor = true;
      // 
      // chkDHAusDEM
      // 
      resources.ApplyResources(chkDHAusDEM, "chkDHAusDEM");
      chkDHAusDEM.Name = "chkDHAusDEM";
      chkDHAusDEM.UseVisualStyleBackColor = true;
      chkDHAusDEM.CheckedChanged += new System.EventHandler(chkDHAusDEM_CheckedChanged);
      // 
      // chkGHAusDEM
      // 
      resources.ApplyResources(chkGHAusDEM, "chkGHAusDEM");
      chkGHAusDEM.Name = "chkGHAusDEM";
      chkGHAusDEM.UseVisualStyleBackColor = true;
      chkGHAusDEM.CheckedChanged += new System.EventHandler(chkGHAusDEM_CheckedChanged);
      // 
      // lblHoehenmodell
      // 
      resources.ApplyResources(lblHoehenmodell, "lblHoehenmodell");
      lblHoehenmodell.Name = "lblHoehenmodell";
      // 
      // lblBeispieldaten
      // 
      resources.ApplyResources(lblBeispieldaten, "lblBeispieldaten");
      lblBeispieldaten.Name = "lblBeispieldaten";
      // 
      // chkBeschriftungsgruppeVerschiebenMitGummiband
      // 
      resources.ApplyResources(chkBeschriftungsgruppeVerschiebenMitGummiband, "chkBeschriftungsgruppeVerschiebenMitGummiband");
      chkBeschriftungsgruppeVerschiebenMitGummiband.Name = "chkBeschriftungsgruppeVerschiebenMitGummiband";
      chkBeschriftungsgruppeVerschiebenMitGummiband.UseVisualStyleBackColor = true;
      chkBeschriftungsgruppeVerschiebenMitGummiband.CheckedChanged += new System.EventHandler(chkBeschriftungsgruppeVerschiebenMitGummiband_CheckedChanged);
      // 
      // lblSprache
      // 
      resources.ApplyResources(lblSprache, "lblSprache");
      lblSprache.Name = "lblSprache";
      // 
      // cmbSprache
      // 
      cmbSprache.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      cmbSprache.FormattingEnabled = true;
      resources.ApplyResources(cmbSprache, "cmbSprache");
      cmbSprache.Name = "cmbSprache";
      cmbSprache.SelectedIndexChanged += new System.EventHandler(cmbSprache_SelectedIndexChanged);
      // 
      // txtUserName
      // 
      resources.ApplyResources(txtUserName, "txtUserName");
      txtUserName.Name = "txtUserName";
      txtUserName.TextChanged += new System.EventHandler(txtUserName_TextChanged);
      // 
      // lblUserName
      // 
      resources.ApplyResources(lblUserName, "lblUserName");
      lblUserName.Name = "lblUserName";
      lblUserName.Click += new System.EventHandler(lblUserName_Click);
      // 
      // chkWelcomeDialog
      // 
      resources.ApplyResources(chkWelcomeDialog, "chkWelcomeDialog");
      chkWelcomeDialog.Name = "chkWelcomeDialog";
      chkWelcomeDialog.UseVisualStyleBackColor = true;
      chkWelcomeDialog.CheckedChanged += new System.EventHandler(chkWelcomeDialog_CheckedChanged);
      // 
      // btnStartWelcomeDialog
      // 
      resources.ApplyResources(btnStartWelcomeDialog, "btnStartWelcomeDialog");
      btnStartWelcomeDialog.Name = "btnStartWelcomeDialog";
      btnStartWelcomeDialog.UseVisualStyleBackColor = true;
      btnStartWelcomeDialog.Click += new System.EventHandler(btnStartWelcomeDialog_Click);
      // 
      // txtMaxMRU
      // 
      resources.ApplyResources(txtMaxMRU, "txtMaxMRU");
      txtMaxMRU.Name = "txtMaxMRU";
      txtMaxMRU.TextChanged += new System.EventHandler(txtMaxMRU_TextChanged);
      // 
      // lblMaxMRU
      // 
      resources.ApplyResources(lblMaxMRU, "lblMaxMRU");
      lblMaxMRU.Name = "lblMaxMRU";
      // 
      // UCEinstellungenAllgemeinGips
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(txtMaxMRU);
      Controls.Add(lblMaxMRU);
      Controls.Add(btnStartWelcomeDialog);
      Controls.Add(chkWelcomeDialog);
      Controls.Add(txtUserName);
      Controls.Add(lblUserName);
      Controls.Add(lblSprache);
      Controls.Add(cmbSprache);
      Controls.Add(chkBeschriftungsgruppeVerschiebenMitGummiband);
      Controls.Add(lblBeispieldaten);
      Controls.Add(lblHoehenmodell);
      Controls.Add(chkGHAusDEM);
      Controls.Add(chkDHAusDEM);
      Controls.Add(chkGipsOiDemo);
      Controls.Add(chkCreatePolylineOnNewFlaeche);
      Controls.Add(label1);
      Controls.Add(btnBeispieldatenAkt);
      Name = "UCEinstellungenAllgemeinGips";
      Load += new System.EventHandler(UCEinstellungenAllgemeinGips_Load);
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
