/*
 * Declares a parameterless void callback, the type of IBasemapProperties.DeleteSelf.
 */
namespace Evdania.Gis.Base
{
  public delegate void DeleteSelfDelegate();
}
