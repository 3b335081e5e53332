/*
 * Contract for a layer that exposes a settable string ServiceTag.
 */
namespace Evdania.Gis.Base
{
  public interface IBasemapImageLayer
  {
    string ServiceTag { get; set; }
  }
}
