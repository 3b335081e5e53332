/*
 * Asks whether multipart area geometries in the project data should be split and, on Yes, splits
 * them with a MultiPolygonUsage built on the project network.
 */
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;
using System.Windows;

namespace Evdania.Gips
{
  internal class CmdMultipartTeilen
  {
    #region properties

    private GipsProject projekt;
    private MultiPolygonUsage multiPolygonUsage;

    #endregion properties

    internal CmdMultipartTeilen(GipsProject projekt)
    {
      this.projekt = projekt;
      multiPolygonUsage = new MultiPolygonUsage(projekt.Netz);
    }

    public void Execute()
    {
      try
      {
        MultiPolygonUsage.Split = true;

        if (MultiPolygonUsage.FlaechenGeometrienSplitNecessary(projekt.Daten, true))
        {
          if (MessageBox.Show(Properties.Resources.MultipartTeilenFrage, "GIPS", MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
          {
            multiPolygonUsage.CheckFlaechenGeometrieAndSplit();
          }
        }
      }
      finally
      {
        // Split is static, so resetting it in finally keeps it from staying true after a No answer
        // or an exception.
        MultiPolygonUsage.Split = false;
      }
    }
  }
}
