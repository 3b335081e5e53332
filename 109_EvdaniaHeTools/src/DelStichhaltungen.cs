/*
 * Removes short dead-end pipes from a loaded model. It selects non-regulator pipes up to a maximum
 * length and keeps any pipe that is too large or has building or measurement references. A pipe is
 * removed only when its upper manhole has exactly one edge, its lower manhole has at least three,
 * and a successor pipe exists. Before deletion, the pipe's attached objects are moved to that
 * successor and external areas are moved to the lower manhole. Each skip and deletion is logged,
 * and an unexpected error shows a message box and returns false.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HeTools
{
  internal class DelStichhaltungen
  {
    private ExtranSystem m_system = null;

    public DelStichhaltungen(ExtranSystem system)
    {
      m_system = system;
    }

    /// <summary>
    /// kanalart set to true lets the successor have any Kanalart; otherwise it must match the
    /// deleted pipe's Kanalart. A maxProfil of zero or less turns off the cross-section filter.
    /// </summary>
    public bool DoWork(double dMaxLaenge, bool bauwerkeBehalten, bool messelementeBehalten, bool kanalart, double maxProfil)
    {
      try
      {
        // The value is halved and divided by 1000 to get a radius. For example, 1000 becomes 0.5,
        // giving maxQ = round(π·0.25, 4) = 0.7854.
        maxProfil /= 2000d;
        double maxQ = Math.Round(Math.PI * maxProfil * maxProfil, 4);
        // Regulator pipes are never candidates, whatever their length.
        List<RohrDO> list =  m_system.GetList<RohrDO>(r => !(r is HReglerDO || r is QReglerDO) && r.Laenge <= dMaxLaenge);
        LoggerMsg.WriteLine($"{list.Count} kurze Haltungen werden untersucht.");
        ExtranSimulationManager sm = new ExtranSimulationManager();
        foreach (RohrDO r in list)
        {
          if (maxProfil > 0)
          {
            try
            {
              // CheckRohr runs before Querschnitt is read. If it throws, the pipe is skipped
              // instead of being removed.
              sm.CheckRohr(r);
              if (r.Querschnitt.Value > maxQ)
              {
                LoggerMsg.WriteLine($"Haltung {r.Name} Querschnitt {r.Querschnitt.Value} ist größer als {maxQ}.");
                continue;
              }
            }
            catch (Exception ex)
            {
              LoggerMsg.WriteLine($"Fehler bei Querschnittsberechnung für Haltung {r.Name}.");
              Evdania.IO.Logger.Log.Message(ex);
              continue;
            }
          }
          if (bauwerkeBehalten)
          {
            if (r.ListRefs.Where(be => be is BauwerkKanteDO).Any())
            {
              LoggerMsg.WriteLine($"Haltung {r.Name} gehört zu einem Bauwerk.");
              continue;
            }
          }
          if (messelementeBehalten)
          {
            if (r.ListRefs.Where(be => be is MessdatenDO).Any())
            {
              LoggerMsg.WriteLine($"Haltung {r.Name} ist ein Messelement.");
              continue;
            }
          }
          // Under the same flag, a pipe is also kept when its upper manhole carries a
          // BauwerkKnotenDO reference.
          if (messelementeBehalten)
          {
            if (r.SchachtObenRef != null && r.SchachtObenRef.ListRefs.Where(be => be is BauwerkKnotenDO).Any())
            {
              LoggerMsg.WriteLine($"Haltung {r.Name} hat oberen Schacht mit Messelement.");
              continue;
            }
          }
          if (r.SchachtObenRef != null && r.SchachtUntenRef != null)
          {
            IEnumerable<IBusinessEntity> listHaltenden = r.SchachtUntenRef.ListRefs.Where(be => be is KanteDO);
            if ((r.SchachtObenRef.ListRefs.Where(be => be is KanteDO).Count() == 1  && listHaltenden.Count() >= 3))
            {
              //nachfolgende Haltung mit der größten Länge finden
              double dLaenge = 0.0d;
              RohrDO rohrNachfolger = null;
              // Picks the longest pipe among the lower manhole's outflow edges. Because the
              // comparison is strict, a tie keeps the first pipe found, and a zero-length pipe is
              // never chosen. If no pipe qualifies, nothing is deleted.
              foreach (KanteDO ka in r.SchachtUntenRef.GetAbflussKanten())            
              {
                if (ka is RohrDO rka)
                {
                  if (rka.Laenge > dLaenge)
                  {
                    if(kanalart || rka.Kanalart == r.Kanalart)
                    {
                      rohrNachfolger = rka;
                      dLaenge = rka.Laenge;
                    }
                  }
                }
              }
              if (rohrNachfolger != null)
              {
                // Loops over a copy, so the loop is not affected if reassigning a reference
                // changes r.ListRefs.
                foreach(IBusinessEntity be in new List<IBusinessEntity>(r.ListRefs))
                {
                  if(be is FlaecheDO fkn)
                    fkn.HaltungRef = rohrNachfolger;
                  if (be is EinzeleinleiterDO ein)
                    ein.RohrRef = rohrNachfolger;
                  if (be is RegenwasserbehandlungDO rbeh)
                    rbeh.HaltungRef = rohrNachfolger;
                  if (be is FlurstueckDO fs)
                    fs.HaltungRef = rohrNachfolger;
                }
                // External areas on the upper manhole are moved to the lower manhole, because the
                // upper manhole is deleted below.
                foreach (IBusinessEntity be in new List<IBusinessEntity>(r.SchachtObenRef.ListRefs.Where(ieb => ieb is AussengebietDO)))
                {
                  ((AussengebietDO)be).SchachtRef = r.SchachtUntenRef;
                }
                LoggerCSV.Instance.Write(r.Name, false, true, false, string.Empty, string.Empty, string.Empty);
                LoggerMsg.WriteLine("Löschen: Haltung " + r.Name + " und Schacht " + r.SchachtOben);
                // All references are reassigned first, so only the pipe and its now-unused upper
                // manhole are removed.
                m_system.Delete(r.SchachtObenRef);
                m_system.Delete(r);
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        Evdania.IO.Logger.Log.Message(ex);
        MessageBox.Show(ex.Message);
        return false;
      }
      return true;
    }
  }
}
