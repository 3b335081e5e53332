/*
 * Lets the user reset a faulty license state. Init builds a message from Program.State.Status and
 * decides whether a reset should delete the license location record or reset the license file. On
 * confirmation, Next performs the chosen action, clears the request state and shows the closing
 * page.
 */
using System.IO;
using System.Windows.Forms;

namespace FenbeFen
{
  public partial class PageReset : BasisSeite
  {
    /// <summary>
    /// When true, Next deletes the location record; when false, it resets the license file.
    /// </summary>
    private bool deleteLicLocation;

    public PageReset()
    {
      InitializeComponent();
    }

    /// <summary>
    /// The flag is cleared on every Init so that a choice from an earlier visit does not carry
    /// over.
    /// </summary>
    public override void Init()
    {
      base.Init();
      deleteLicLocation = false;
      SetButtonNext(Properties.Resources.Zuruecksetzen, Properties.Resources.TooltipReset);
      string strLizenzDatei = Program.State.Lizenzdatei;
      txtMeldung.Text = "";
      switch (Program.State.Status)
      {
        case CheckStatus.EStatus.KeineLizenzvorhanden:
          // With no usable license, a missing file means the stored location is reset. An existing
          // file is only reported as invalid and goes through the license-file reset.
          if (!File.Exists(strLizenzDatei))
          {
            txtMeldung.Text = string.Format(Properties.Resources.LizenzdateiNichtGefunden, strLizenzDatei);
            txtMeldung.Text += Properties.Resources.LicLocationReset;
            deleteLicLocation = true;
          }
          else
          {
            txtMeldung.Text = string.Format(Properties.Resources.LizenzdateiUngueltig, strLizenzDatei);
          }
          break;
        case CheckStatus.EStatus.LicLocationFehlerhaft:
          txtMeldung.Text = string.Format(Properties.Resources.LicLocationFehler, Program.State.Lizenzpfad + "liclocation");
          txtMeldung.Text += Properties.Resources.LicLocationReset;
          deleteLicLocation = true;
          break;
        case CheckStatus.EStatus.SystemdatumManipuliert:
          txtMeldung.Text = string.Format(Properties.Resources.SystemdatumManipuliert);
          break;
        default:
          txtMeldung.Text = string.Format(Properties.Resources.MeldungLizenzdatei, strLizenzDatei);
          break;
      }
    }

    public override bool Previous()
    {
      ResetButtonNext();
      ShowPage(form.pageStart);
      return true;
    }
    /// <summary>
    /// A path starting with / or \ counts as a network path. Otherwise the drive of the path root
    /// decides; for example, "Z:\lic\x" is a network path when drive Z: reports DriveType.Network.
    /// </summary>
    public bool IsNetworkPath(string path)
    {
      if (path.StartsWith("/") || path.StartsWith("\\"))
      {
        return true; //UNC-Path
      }

      DriveInfo driveInfo = new(Path.GetPathRoot(path));
      return driveInfo.DriveType == DriveType.Network;
    }

    public override bool Next()
    {
      // This can switch the action to deleting the location even when Init chose the license-file
      // reset.
      if (IsNetworkPath(Program.State.Lizenzdatei)) // nur bei Netzwerklizenzen darf 
      { // auch die LicLocation gelöscht werden, ohne dass der vorherige Text (txtMeldung) das nahelegt
        deleteLicLocation = true;
      }
      if (MessageBox.Show(Properties.Resources.NachfrageReset, Properties.Resources.UeberschriftMeldungen, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        if (deleteLicLocation)
        {
          string strError = Program.State.DeleteLicLocation();
          if (strError.Length > 0)
          {
            MessageBox.Show(strError, Properties.Resources.UeberschriftMeldungen);
            return false;
          }
        }
        else
        {
          string strError = Program.State.ResetLizenzdatei();
          if (strError.Length > 0)
          {
            MessageBox.Show(strError, Properties.Resources.UeberschriftMeldungen);
            return false;
          }
        }
        Program.State.ClearAnforderung();
        ShowEnde(string.Format(Properties.Resources.AktionErledigt, form.btnNext.Text));
      }
      // Returns false whether or not the user confirmed; on confirmation ShowEnde has already been
      // called.
      return false;
      // alle Fälle werden auf der letzten Seite behandelt
    }
  }
}
