// Written for the build from its caller (the command gips_AddWFS): AddWFS, which no file held. As the HE-Editor's
// WFS menu (103's FrmMain) does: with the model's coordinate system and the drawing's extents widened by 500 units
// on each side, 078's WFS plug-in opens its server dialog; the feature sets it delivers go to the data transfer
// (WfsPluginOnWfsDataAvailable).
namespace Evdania.Gips
{
    using System.Windows.Forms;
    using DotSpatial.Data;
    using Evdania.Extran.Data.DataObjects;
    using Evdania.Gis.WFSClient;

    public partial class GipsManager
    {
        public void AddWFS()
        {
            if (!CheckProjectExists()) return;

            ExtranSystem extranSystem = projekt.Daten;
            if (extranSystem.Koordinatenbezugssystem == null)
            {
                MessageBox.Show(Gis.WFSClient.Properties.Resources.FehlerBasemapHinzuKBSFehlt);
                return;
            }

            var db = projekt.Netz.AcadDatabase;
            var modelExtent = new Extent(db.Extmin.X - 500, db.Extmin.Y - 500, db.Extmax.X + 500, db.Extmax.Y + 500);
            WfsPlugin plugin = new WfsPlugin(extranSystem.Koordinatenbezugssystem, modelExtent);
            plugin.WfsDataAvailable += WfsPluginOnWfsDataAvailable;
            plugin.ShowWFSServerParametersDialog();
        }
    }
}
