/*
 * Opens a model database file through a program manager, then computes the operational roughness
 * of every pipe and checks each one. After Open has succeeded, System exposes the loaded model and
 * SaveIdbf writes it back. Both of those depend on the manager that Open creates.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using System;
using System.Windows.Forms;

namespace Evdania.HeTools
{
  public class Datenbank
  {
    private ExtranSystem m_system = null;
    private ProgramManager m_ProgMan;

    /// <summary>
    /// Throws if the path is empty or the file is missing, but returns false when loading or
    /// checking fails. bRecalcA is never read.
    /// </summary>
    public bool Open(string strDateiIdbf, bool bRecalcA = false)
    {
      if (string.IsNullOrEmpty(strDateiIdbf))
      {
        throw new Exception("Keine Datei ausgewählt!");
      }
      if (!global::System.IO.File.Exists(strDateiIdbf))
      {
        throw new Exception("Datei existiert nicht!");
      }
      m_ProgMan = new ProgramManager();
            m_ProgMan.IoManager.CreateExtranSystem();
      if (m_ProgMan.ExtranSystem == null)
      {
        throw new Exception("Extransystem konnte nicht erstellt werden");
      }
      try
      {
        m_ProgMan.ExtranSystem.IsGips = true;
        m_ProgMan.ExtranSystem.LoadModelDatabase(strDateiIdbf, true, true);
        m_system = (ExtranSystem)(object)m_ProgMan.ExtranSystem;
        try
        {
          ExtranSimulationManager sm = new ExtranSimulationManager();
          sm.ExtranSystem = m_system;
          // A failing pipe is only logged, so one bad pipe does not stop the pass. A failure
          // outside this loop makes Open return false even though the database has already been
          // loaded.
          foreach (var rohr in sm.ExtranSystem.GetList<RohrDO>())
          {
            try
            {
              rohr.CalcBetrieblichRauheit();
              sm.CheckRohr(rohr);
            }
            catch (Exception ex)
            {
              LoggerMsg.WriteLine(ex.Message);
            }
          }
          sm.Close();
        }
        catch (Exception ex)
        {
          LoggerMsg.WriteLine(ex.Message);
          return false;
        }
      }
      catch (Exception ex)
      {
        // Load errors are shown in a message box instead of being thrown, unlike the path checks
        // above.
        MessageBox.Show(ex.Message);
        return false;
      }
      return true;
    }

    public ExtranSystem System
    {
      // Returns null if the manager's system is not an ExtranSystem or Open has not created the
      // manager.
      get { return (object)m_ProgMan?.ExtranSystem as ExtranSystem; }
    }
    
    public void SaveIdbf()
    {
      // Closing the manager right after saving means this instance cannot be used further without
      // reopening. Without a model opened there is nothing to save.
      if (m_ProgMan == null)
        return;
      m_ProgMan.ExtranSystem.SaveModelDatabase();
      m_ProgMan.Close();
    }
  }
}
