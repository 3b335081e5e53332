/*
 * Contract exposing a settable name, a read-only absolute path, an active flag and an id.
 */
namespace Evdania.Gis.Base
{
  public interface IEvdaniaAuxFile
  {
    string Name { get; set; }
    string AbsPath { get;}
    bool Active { get; set; }

    int Id { get; set; } 
  }
}
