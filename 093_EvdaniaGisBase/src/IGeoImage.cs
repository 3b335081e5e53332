/*
 * Contract with Speicherort, a read-only Absolutpfad, visibility, an integer Transparenz and an
 * id.
 */
namespace Evdania.Gis.Base
{
  public interface IGeoImage
  {
    string Speicherort { get; set; }
    string Absolutpfad { get; }
    bool Visible { get; set; }
    int Transparenz { get; set; }
    int Id { get; set; }
  }
}
