/*
 * Carries one integer, Schraffur, on top of the base configuration data.
 */
namespace Evdania.Gips
{
  public class MapAreaConfigData : MapObjectConfigData
  {
    private int schraffur;

    ~MapAreaConfigData()
    {
    }

      public override void Dispose()
      {

      }

    public int Schraffur
    {
      get => this.schraffur;
      set => this.schraffur = value;
    }
  }
}
