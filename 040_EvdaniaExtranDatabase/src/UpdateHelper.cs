using System.Linq;

namespace Evdania.Extran.Database
{
  /// <summary>
  /// Hands out new record ids from the NextId counter in EVDANIA$PROGINFO and writes the counter
  /// back with SaveNextId. The counter starts at the highest NextId of all programs.
  /// </summary>
  public class UpdateHelper
  {
    private readonly DirectDatabase database;
    private int nextId;
    private bool changed;

    public UpdateHelper(DirectDatabase database)
    {
      this.database = database;
      var infos = database.GetProgInfos();
      nextId = infos.Count == 0 ? 1 : infos.Max(i => i.NextId);
    }

    public int GetNextId()
    {
      changed = true;
      return nextId++;
    }

    public void SaveNextId()
    {
      if (!changed)
      {
        return;
      }
      foreach (var info in database.GetProgInfos())
      {
        database.UpdateNextId(nextId, info.Programm);
      }
      changed = false;
    }
  }
}
