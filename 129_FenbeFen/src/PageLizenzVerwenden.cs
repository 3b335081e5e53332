/*
 * Lets the user pick a license file by dialog, drag and drop or typing, and then either record it
 * as a network license location or adopt it as the program's license. Next runs the checks in
 * order: the file name must match the configured name (CheckFileversion), the path must not be
 * empty, and the file must exist and not be empty. With the network option, the path is resolved
 * to a universal name and written with WriteLicLocation. Otherwise the file goes through
 * Program.Lizenz, the user confirms any demo or overwrite case, and
 * Program.State.LizenzdateiVerwenden adopts it. Both branches end by clearing the request state
 * and calling ShowEnde.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Web;
using System.Windows.Forms;

namespace FenbeFen
{
  public partial class PageLizenzVerwenden : BasisSeite
  {
    public PageLizenzVerwenden()
    {
      InitializeComponent();
	 }
 
	 /// <summary>
	 /// Sets the Next button caption and tooltip, and enables the network option only when
	 /// configreader.NurEinzelplatz is false. It then refreshes the label so it matches whichever
	 /// radio button is checked.
	 /// </summary>
	 public override void Init()
    {
      base.Init();
      SetButtonNext(Properties.Resources.Verwenden, Properties.Resources.TooltipLizenzdateiVerwenden);
      if (Program.configreader.NurEinzelplatz)
      {
        rbNetzlizenz.Enabled = false;
      }
      else
      {
        rbNetzlizenz.Enabled = true;
      }
      InitLabel();
	 }

    /// <summary>
    /// The label text is reused as the open-dialog title at btnDatei_Click and as the message shown
    /// by Next when no path was entered, so it has to be refreshed whenever the radio selection
    /// changes.
    /// </summary>
    private void InitLabel()
    {
      if (rbNetzlizenz.Checked)
      {
        lblArt.Text = Properties.Resources.AuswahlNetzdatei;
      }
      else
      {
        lblArt.Text = Properties.Resources.AuswahlLizenzdatei;
      }
    }
    /// <summary>
    /// Restores the default Next button before returning to the start page, and always allows the
    /// move.
    /// </summary>
    public override bool Previous()
    {
      ResetButtonNext();
      ShowPage(form.pageStart);
      return true;
    }

    public override bool Next()
    {
      TaskDialogResult tdResult;
      // This runs before the empty-path check, so an empty text box is also compared against the
      // configured file name. tdResult is Ok only when the names match; on a mismatch it holds
      // whatever the task dialog returned.
      CheckFileversion(txtDatei.Text, out tdResult);
      if (tdResult == TaskDialogResult.Cancel)
        return false; //Eigene Antwort wird in CheckFileversion() ausgewertet

      if (txtDatei.Text.Length == 0)
      {
        MessageBox.Show(lblArt.Text, Properties.Resources.UeberschriftMeldungen);
        return false;
      }
      FileInfo fileinfo = new FileInfo(txtDatei.Text);
      // A zero-length file is rejected with the same message as a missing one.
      if (!fileinfo.Exists || fileinfo.Length == 0)
      {
        MessageBox.Show(string.Format(Properties.Resources.DateiExistiertNicht, txtDatei.Text ), Properties.Resources.UeberschriftMeldungen);
        return false;
      }
      string nextText;
      if (rbNetzlizenz.Checked)
      {
        string uniName = string.Empty;
        try
        {
          uniName = CheckStatus.GetUniversalName(txtDatei.Text, false);
        }
        catch (Win32Exception ex)
        {
          // Only native error code 1200 is tolerated, and only when the typed path already starts
          // with \\. Any other error code rejects the path.
          if (ex.NativeErrorCode != 1200)
          {
            MessageBox.Show(string.Format(Properties.Resources.KeinNetzwerk, txtDatei.Text), Properties.Resources.UeberschriftMeldungen);
            return false;
          }
          else
          {
            if (!txtDatei.Text.StartsWith(@"\\")) // kein Netzwerkpfad
            {
              MessageBox.Show(string.Format(Properties.Resources.KeinNetzwerk, txtDatei.Text), Properties.Resources.UeberschriftMeldungen);
              return false;
            }
          }
        }
        if (uniName.Length == 0)
        { // kein Unterstützung, deshalb den vorgegebenen Netzpfad übernehmen
          uniName = txtDatei.Text;
        }
        // The resolved name, or the typed path if none was resolved, is stored as the license
        // location. This branch does not check the license contents.
        Program.State.WriteLicLocation(uniName, false);
      }
      else
      { // EvdaniaLizenz (Einzelplatz- und Netzlizenz)
        form.Cursor = Cursors.WaitCursor;
        LizenzStatus lizstatus = Program.Lizenz.CheckLizenzstatus(txtDatei.Text);
        form.Cursor = Cursors.Default;
        if (!lizstatus.Ok)
        {
          MessageBox.Show(string.Format(Properties.Resources.LizenzdateiUngueltig, txtDatei.Text), Properties.Resources.UeberschriftMeldungen);
          return false;
        }
        else
        {
          // A valid demo license is adopted only after the user explicitly answers Yes.
          if (lizstatus.Demo)
          {
            DialogResult nextDialog = MessageBox.Show(string.Format(Properties.Resources.LizenzIstDemo, txtDatei.Text), Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (nextDialog == DialogResult.No)
            {
              return false;
            }
          }
          // For a single-seat license, an existing location record is deleted here, before the
          // overwrite prompts below. If the user then answers No, the record is already gone.
          if (!lizstatus.Netzwerk)
          { //Einzelplatzlizenz
            if (Program.State.ExistLicLocation())
            {
              Program.State.DeleteLicLocation();
            }
          }
          // The single-license overwrite prompt appears for either kind of new license. The
          // network overwrite prompt appears only when the new license is itself a network
          // license.
          if (Program.State.Status == CheckStatus.EStatus.EinzelLizenzVorhanden)
          {
            DialogResult nextDialog = MessageBox.Show(string.Format(Properties.Resources.LizenzUeberschreiben, Program.State.Lizenzdatei), Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo);
            if (nextDialog == DialogResult.No)
            {
              return false;
            }
          }
          if (Program.State.Status == CheckStatus.EStatus.NetzLizenzvorhanden && lizstatus.Netzwerk)
          {
            DialogResult nextDialog = MessageBox.Show(string.Format(Properties.Resources.Netzlizenzueberschreiben, Program.State.Lizenzdatei), Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo);
            if (nextDialog == DialogResult.No)
            {
              return false;
            }
          }
          // Replaces the text box with the universal name, which is then passed to
          // LizenzdateiVerwenden. If resolving fails, the exception is swallowed and the typed
          // path stays.
          if (lizstatus.Netzwerk)
          {
            try
            { // in jedem Fall versuchen den UniversalName zu ermitteln
              txtDatei.Text = CheckStatus.GetUniversalName(fileinfo.FullName, false);
            }
            catch (Exception)
            {
            }
          }
          // This compares fileinfo.FullName, built from the text before it was rewritten above,
          // and not the universal name now in the text box.
          if (fileinfo.FullName == Program.State.Lizenzdatei)
          {
            MessageBox.Show(string.Format(Properties.Resources.LIzenzdateiBereitsBenutzt, fileinfo.FullName), Properties.Resources.UeberschriftMeldungen);
            return false;
          }

          if (lizstatus.Netzwerk && !Program.State.ExistLicLocation())
          { // Netzwerklizenz, die bisher als Einzelplatzlizenz benutzt wurde
            DialogResult nextDialog = MessageBox.Show(Properties.Resources.UseNetzwerkLizenzAlsEinzelplatzlizenz, Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (nextDialog == DialogResult.No)
            {
              return false;
            }
          }

          //Lizenzdatei kopieren
          form.Cursor = Cursors.WaitCursor;
          // Failure is reported in two ways: an exception (its message is shown) or a non-empty
          // returned string. The finally block resets the cursor on every path.
          string errorMeldung = string.Empty;
          try
          {
            errorMeldung = Program.State.LizenzdateiVerwenden(txtDatei.Text);
          }
          catch (Exception e)
          {
            form.Cursor = Cursors.Default;
            MessageBox.Show(e.Message, Properties.Resources.UeberschriftMeldungen);
            return false;
          }
          finally
          {
            form.Cursor = Cursors.Default;
          }

          if (errorMeldung.Length > 0)
          {
            MessageBox.Show(errorMeldung, Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
          }
        }
      }
      // Both branches end here: the pending request state is cleared and the closing text is built
      // for ShowEnde.
      form.Cursor = Cursors.WaitCursor;
      Program.State.ClearAnforderung();
      form.Cursor = Cursors.Default;
      nextText = Properties.Resources.FertigVerwenden;
      // The check reads the radio button through form.pageLizenzVerwenden. The extra note is added
      // only when the new-license option was used and a location record still exists.
      if (form.pageLizenzVerwenden.rbNeueLizenz.Checked && Program.State.ExistLicLocation())
      { // Lizenz soll neu verwendet werden, es ist aber noch die Netzersatz-Anforderung vorhanden
        nextText += Environment.NewLine + Properties.Resources.AktionErledigtNurNetzAnforder;
      }
      ShowEnde(nextText);
      return true;
    }

    private void rbNeueLizenz_CheckedChanged(object sender, EventArgs e)
    {
      InitLabel();
    }

    private void rbNetzlizenz_CheckedChanged(object sender, EventArgs e)
    {
      InitLabel();
    }

    private void btnDatei_Click(object sender, EventArgs e)
    {
      openFileDialog1.Title = lblArt.Text;
      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        // In network mode the chosen file is stored as its universal name. If that fails, a
        // message is shown and the text box keeps its previous value.
        if (rbNetzlizenz.Checked)
        {
          try
          {
            txtDatei.Text = CheckStatus.GetUniversalName(openFileDialog1.FileName, false);
          }
          catch (Exception)
          {
            MessageBox.Show(string.Format(Properties.Resources.KeinNetzwerk, openFileDialog1.FileName), Properties.Resources.UeberschriftMeldungen);
          }
        }
        else
        {
          txtDatei.Text = openFileDialog1.FileName;
        }
        TaskDialogResult tdResult;
        // The result is ignored here; the mismatch dialog still appears, and Next repeats the
        // check before going on.
        CheckFileversion(txtDatei.Text, out tdResult);
      }
    }

    /// <summary>
    /// Compares only the file-name part, ignoring case, with configreader.NameLizenzdatei. For
    /// example, with a configured name "lic.dat", the path "D:\x\LIC.DAT" gives "LIC.DAT", the
    /// comparison returns 0, and tdResult stays Ok.
    /// </summary>
    private void CheckFileversion(string strFile, out TaskDialogResult tdResult)
    {
      // Prüfung, ob die gewählte Lizenzdatei (für dieses Programm) zugelassen ist
      Microsoft.WindowsAPICodePack.Dialogs.TaskDialog td;
      string strLizFile = Path.GetFileName(strFile);
      tdResult = TaskDialogResult.Ok;

      if (string.Compare(Program.configreader.NameLizenzdatei, strLizFile, true) != 0)
      { // Der Datei-Name der gewählten Lizenzdatei stimmt nicht mit der Konfiguration überein
        // also wird eine Lizenzdatei einer falschen Version verwendet.
        tdResult = TaskDialogResult.Cancel; //Eigenes Ergebnis
        td = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialog();
        td.StandardButtons = TaskDialogStandardButtons.Cancel;
        td.Icon = TaskDialogStandardIcon.Error;
        td.InstructionText = Properties.Resources.FalscheVersionLizenzdatei;
        td.Caption = string.Format(Properties.Resources.LizenzierungProgName, Program.configreader.ProgrammBezeichnung, Program.configreader.ProgrammVersion);
        td.Text = string.Format(Properties.Resources.NameLizenzdateiUngueltigLang, Program.configreader.NameLizenzdatei, strLizFile);

        // This link clears the path, selects the request option on the start page, restores the
        // Next button, switches to the request page and closes the dialog.
        TaskDialogCommandLink cmdNeueLizenz = new TaskDialogCommandLink("cmdNeueLizenz", Properties.Resources.NeueLizenzAnfordern);
        cmdNeueLizenz.Instruction = Properties.Resources.LeitetDurchAnforderLizenzNeu;
        cmdNeueLizenz.Click += (sender, args) =>
        {
          txtDatei.Text = string.Empty;
          form.pageStart.rbAnfordern.Checked = true;
          ResetButtonNext();
          ShowPage(form.pageLizenzAnfordern);
          td.Close();
        };
        td.Controls.Add(cmdNeueLizenz);
        TaskDialogCommandLink cmdLinkFAQ = new TaskDialogCommandLink("cmdZeigeFAQ", Properties.Resources.ButtonTextFAQ);
        cmdLinkFAQ.Instruction = Properties.Resources.OpenFAQLizenz;
        cmdLinkFAQ.Click += (sender, args) =>
        {
          // Opens the configured FAQ link through the shell, then closes the dialog.
          System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(Properties.Settings.Default.LinkHilfeFAQ) { UseShellExecute = true });
          td.Close();
        };
        td.Controls.Add(cmdLinkFAQ);
        td.Cancelable = true;
        // Uses the parent form's handle as the dialog owner, so the page must be hosted in a form
        // when the check runs.
        td.OwnerWindowHandle = this.ParentForm.Handle;

        tdResult = td.Show();
      }
    }

    /// <summary>
    /// Clears the path and shows the request page, without touching the start page's option or the
    /// Next button.
    /// </summary>
    private void cmdNeueLizenz_Click(object sender, EventArgs e)
    {
      txtDatei.Text = string.Empty;
      ShowPage(form.pageLizenzAnfordern);
    }

    private void cmdZeigeFAQ_Click(object sender, EventArgs e)
    {
      txtDatei.Text = string.Empty;
      System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(Properties.Settings.Default.LinkHilfeFAQ) { UseShellExecute = true });
    }
    

    /// <summary>
    /// Allows a drop only when file-drop data is present and Move is among the allowed effects.
    /// Otherwise Effect is left unchanged.
    /// </summary>
    private void txtDatei_DragOver(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        if ((e.AllowedEffect & DragDropEffects.Move) != 0)
        {
          e.Effect = DragDropEffects.Move;
        }
      }
    }

    private void txtDatei_DragDrop(object sender, DragEventArgs e)
    {
      if (e.Data.GetDataPresent(DataFormats.FileDrop))
      {
        // Only the first dropped file is used; any others are ignored.
        string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
        if (rbNetzlizenz.Checked)
        {
          try
          {
            txtDatei.Text = CheckStatus.GetUniversalName(files[0], false);
          }
          catch (Exception)
          {
            MessageBox.Show(string.Format(Properties.Resources.KeinNetzwerk, files[0]), Properties.Resources.UeberschriftMeldungen);
          }
        }
        else
        {
          txtDatei.Text = files[0];
        }
      }
    }

    /// <summary>
    /// Each info button shows its resource text as a tooltip while the mouse hovers over it.
    /// </summary>
    private void cmdTTneu_MouseHover(object sender, EventArgs e)
    {
      ShowToolTip(Properties.Resources.PageLizVerwendenNetzUndEP, cmdTTneu);
    }

    private void cmdTTvorh_MouseHover(object sender, EventArgs e)
    {
      ShowToolTip(Properties.Resources.PageLizVerwendenNeueEP, cmdTTvorh);
    }
  }
}
