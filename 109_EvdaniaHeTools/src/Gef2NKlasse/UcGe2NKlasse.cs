/*
 * Loads a model database chosen by the user, works out a slope percentage for each pipe from the
 * ground-level difference of its two shafts and its computed length, sorts that slope into classes
 * 1 to 5, and writes the class to every area the pipe references. The calculate handler checks the
 * path, builds a ProgramManager, creates the system, loads the file, runs DoWork, then saves and
 * closes. DoWork reads the loaded system through m_system, so it can only run after loading. Any
 * other error is logged and shown as a message.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;

namespace Evdania.HeTools.Gef2NKlasse
{
  public partial class UcGe2NKlasse : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Set in cmdCalculate_Click right before DoWork, which reads all pipes from it.
    /// </summary>
    private ExtranSystem m_system;
    private ProgramManager m_ProgMan;

    public UcGe2NKlasse()
    {
      InitializeComponent();
    }

    private void cmdSelect_Click(object sender, System.EventArgs e)
    {
      using (var ofd = new OpenFileDialog())
      {
        // The picker only fills the text box; nothing is loaded until Calculate is clicked.
        ofd.Filter = "*.idbm|*.idbm";
        ofd.CheckFileExists = true;
        ofd.FilterIndex = 0;
        ofd.Multiselect = false;
        ofd.RestoreDirectory = true;

        if (ofd.ShowDialog(this) == DialogResult.OK)
        {
          txtDatei.Text = ofd.FileName;
        }
      }
    }

    private void cmdCalculate_Click(object sender, System.EventArgs e)
    {
      if (string.IsNullOrWhiteSpace(txtDatei.Text))
      {
        System.Windows.Forms.MessageBox.Show("Keine Datei ausgewählt!");
        return;
      }

      // The existence check uses the trimmed path, while the load call below passes the text as
      // typed.
      if (!File.Exists(txtDatei.Text.Trim()))
      {
        System.Windows.Forms.MessageBox.Show("Datei existiert nicht!");
        return;
      }

      try
      {
        m_ProgMan = new ProgramManager();
                // CreateExtranSystem has to run before ExtranSystem is read; a null result becomes
                // an exception for the outer catch.
                m_ProgMan.IoManager.CreateExtranSystem();
        if (m_ProgMan.ExtranSystem is null)
        {
          throw new Exception("Extransystem konnte nicht erstellt werden");
        }

        try
        {
          m_ProgMan.ExtranSystem.IsGips = true;
          m_ProgMan.ExtranSystem.LoadModelDatabase(txtDatei.Text, true, true);

          m_system = (ExtranSystem)m_ProgMan.ExtranSystem;
          DoWork();
        }
        catch (ReflectionTypeLoadException ex)
        {
          // Each loader failure gets its own message box, and execution then continues to the save
          // and close below.
          var loaderExceptions = ex.LoaderExceptions;
          foreach (var exSub in loaderExceptions)
          {
            System.Windows.Forms.MessageBox.Show(exSub.Message.ToString());
          }
        }
        // Save and close run after success or after a reported type-load failure; any other
        // exception skips them and goes to the outer catch.
        m_ProgMan.ExtranSystem.SaveModelDatabase();
        m_ProgMan.Close();

        System.Windows.Forms.MessageBox.Show("Fertig");
      }
      catch (System.Exception ex)
      {
				Evdania.IO.Logger.Log.Message(ex);
        System.Windows.Forms.MessageBox.Show(string.Format("Fehler {0}", ex.Message));
      }
    }

    private void DoWork()
    {
      var rohre = m_system.GetList<RohrDO>();
      foreach (var rohr in rohre)
      {
        // Pipes missing either shaft are left untouched.
        if (rohr.SchachtObenRef == null || rohr.SchachtUntenRef == null)
        {
          continue;
        }

        // The length is calculated first; pipes where it stays empty get no class.
        rohr.CalcBerechneteLaenge();
        if (rohr.BerechneteLaenge.HasValue)
        {
          // Abs makes the direction irrelevant; heights 102.5 and 100.0 over a length of 50 give
          // 2.5 / 50 * 100 = 5 percent.
          double hoehendifferenz = Math.Abs(rohr.SchachtObenRef.Gelaendehoehe - rohr.SchachtUntenRef.Gelaendehoehe);
          double laengsgefaelle = 0;
          // A zero length leaves the slope at 0, which gives class 1.
          if (rohr.BerechneteLaenge > 0)
          {
            laengsgefaelle = hoehendifferenz / rohr.BerechneteLaenge.Value * 100;
          }
          var nAbwKlasse = 1;
          // Upper bounds are inclusive: 4 gives class 2, 4.01 gives class 3, 5 gives class 3, and
          // anything above 14 gives class 5.
          if (laengsgefaelle <= 1)
          {
            nAbwKlasse = 1;
          }
          else if (laengsgefaelle <= 4)
          {
            nAbwKlasse = 2;
          }
          else if (laengsgefaelle <= 10)
          {
            nAbwKlasse = 3;
          }
          else if (laengsgefaelle <= 14)
          {
            nAbwKlasse = 4;
          }
          else
          {
            nAbwKlasse = 5;
          }

          // Every referenced entity must be a EvdaniaObjektDO, or the cast throws. Only areas
          // receive the class, which maps to ENeigungsklasse by its integer value.
          foreach (IBusinessEntity oIbe in rohr.ListRefs)
          {
            EvdaniaObjektDO oEvdaniaObjektDO = (EvdaniaObjektDO)oIbe;
            if (oEvdaniaObjektDO is FlaecheDO)
            {
              (oEvdaniaObjektDO as FlaecheDO).Neigungsklasse = (ENeigungsklasse)nAbwKlasse;
            }
          }
        }
      }
    }
  }
}
