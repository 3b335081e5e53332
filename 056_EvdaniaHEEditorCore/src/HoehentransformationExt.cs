/*
 * Computes a height correction for a point when changing height reference system. The constructor
 * takes the source projection from the Extran system and sets WGS84 geographic coordinates as the
 * target. TransformHeigth reprojects the point, takes a value from the inherited BerechnePunkt,
 * and signs it according to the requested system.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;
using Evdania.Gis.Base;
using Evdania.Gis.UI;
using Evdania.IO.Logger;
using Evdania.HE_Editor.Core.Properties;
using DotSpatial.Projections;
using Evdania.Gis.Interfaces;

namespace Evdania.HE_Editor.Core
{
	internal class HoehentransformationExt : evdania.Hoetra.HoehenTransformation, IHeigthTransformer
	{
		private DatumTransform _dt;
		private readonly ExtranSystem _extranSystem;
		private ProjectionInfo _piSource;
		private ProjectionInfo _piTarget;

		public HoehentransformationExt(ExtranSystem extransystem)
		{
			_extranSystem = extransystem;
			_piSource = extransystem.Koordinatenbezugssystem;
			// Defining basic target projection as geographic WGS84:
			_piTarget = ProjectionInfo.FromEpsgCode(4326);

			// there can be more than one transform defined in one projection. We will first get the 
			// apropriate DatumTransformStage and push it into the DatumTransform's constructor:
			try
			{
				// Only a DHDN source gets a datum transform, from Bessel to WGS84 with the
				// BETA2007 grid. For any other system, or if the lookup throws, _dt stays null and
				// is passed as null to the reprojection.
				if (KBSManager.Instance.GetCRS(_piSource.AuthorityCode) == "DHDN")
				{
					var transform = new DatumTransformStage("DHDN", "WGS84", new Spheroid(Proj4Ellipsoid.Bessel_1841), new Spheroid(Proj4Ellipsoid.WGS_1984), "BETA2007", true);
					_dt = new DatumTransform(new IDatumTransformStage[] { transform });
				}
			}
			catch (Exception e)
			{
				Log.Message(e);
			}
		}

		public double TransformHeigth(double breite, double laenge, EHbs newHbs, ref string errMsg)
		{
			var erg = 0.0;
			// Inputs
			var x = new[] { breite, laenge };
			var z = new double[] { 0 };
			try
			{
				Reproject.ReprojectPoints(x, z, _piSource, 0.0, _piTarget, 0.0, _dt, 0, 1);
			}
			catch (Exception)
			{
				errMsg = Resources.ErrorKonvertierungInGeogrKoord;
				return erg;
			}
			var lon = x[0];
			var lat = x[1];

			var filename = BerechnePunkt(lat, lon, ref erg);
			if (!string.IsNullOrEmpty(filename))
				errMsg = filename;
			else
			{
				// A successful lookup keeps the value positive for DHHN2016 and negates it for any
				// other target, so 0.12 becomes -0.12.
				erg = erg * (newHbs == EHbs.DHHN2016 ? 1 : -1);
			}
			return erg;
		}
	}
}
