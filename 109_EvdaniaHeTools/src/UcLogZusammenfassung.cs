/*
 * Gathers csv log files into a list in the order they are picked, together with an output path,
 * and hands both to LogfileMerger. The result file is written only when Merge reports success.
 * Init and Exit move the output path between the text box and Settings.Default, and Init also
 * empties the list, so the host calls Init before use and Exit afterwards. The list order is
 * passed on unchanged, which matters because the first entry has to be the original list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.HeTools.Properties;

namespace Evdania.HeTools
{
  public partial class UcLogZusammenfassung : System.Windows.Forms.UserControl
  {
    #region private constants

    /// <summary>
    /// Used for the filters of both the open and the save dialog.
    /// </summary>
    private const string LOGFILEEXTENSION = "csv";

    #endregion

    public UcLogZusammenfassung()
    {
      InitializeComponent();
    }

    public void Init()
    {
      listViewLiofiles.Items.Clear();
      txtMergeOutputFile.Text = Settings.Default.MergeAusgabeDatei;
    }

    public void Exit()
    {
      // This only assigns the setting; nothing here calls Save on the settings.
      Settings.Default.MergeAusgabeDatei = txtMergeOutputFile.Text;
    }

    private void cmdLogdateiOpen_Click(object sender, System.EventArgs e)
    {
      using (var fd = new OpenFileDialog())
      {
        fd.Filter = string.Format("*.{0}|*.{0}", LOGFILEEXTENSION);
        fd.CheckFileExists = true;
        fd.FilterIndex = 0;
        fd.Multiselect = false;
        fd.RestoreDirectory = true;

        if (fd.ShowDialog(this) == DialogResult.OK)
        {
          try
          {
            // Each pick is appended at the end, and the same file can be added more than once.
            listViewLiofiles.Items.Add(new ListViewItem(fd.FileName));
          }
          catch (Exception ex)
          {
            Evdania.IO.Logger.Log.Message(ex);
            System.Windows.Forms.MessageBox.Show(ex.Message);
          }
        }
      }
    }

    private void cmdClearList_Click(object sender, System.EventArgs e)
    {
      listViewLiofiles.Clear();
    }

    private void cmdAccept_Click(object sender, System.EventArgs e)
    {
    }

    private void cmdDowWorkMerge_Click(object sender, System.EventArgs e)
    {
      // A merge needs at least two entries: the original and one later file.
      if (listViewLiofiles.Items.Count < 2)
      {
        System.Windows.Forms.MessageBox.Show("Mindestens 2 Dateien in der Liste benötigt.");
        return;
      }

      // IsNullOrEmpty lets a path of only spaces pass.
      if (string.IsNullOrEmpty(txtMergeOutputFile.Text))
      {
        System.Windows.Forms.MessageBox.Show("Ausgabedatei wird benötigt.");
        return;
      }

      var files = new List<string>();
      // Files are collected in display order, which is the order they were added.
      foreach (ListViewItem lvi in listViewLiofiles.Items)
      {
        files.Add(lvi.Text);
      }

      var lfm = new LogfileMerger(files, txtMergeOutputFile.Text);
      // When Merge returns false, no file is written and no message is shown here.
      if (lfm.Merge())
      {
        lfm.WriteResultFile();
        System.Windows.Forms.MessageBox.Show("Ausgabedatei erstellt.");
      }
    }

    private void cmdSelMergeOutputFile_Click(object sender, System.EventArgs e)
    {
      using (var fd = new SaveFileDialog())
      {
        fd.Filter = string.Format("*.{0}|*.{0}", LOGFILEEXTENSION);
        fd.FilterIndex = 0;
        fd.RestoreDirectory = true;

        if (fd.ShowDialog(this) == DialogResult.OK)
        {
          txtMergeOutputFile.Text = fd.FileName;
        }
      }
    }
  }
}
