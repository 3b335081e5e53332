/*
 * Converts line geometries in both directions between data objects, which hold a NetTopologySuite
 * geometry, and exchange objects, which hold a list of Koordinate X/Y pairs. Set copies from the
 * exchange object into the data object, and Get copies the other way. For a RohrDO paired with a
 * RohrHec, the pipe length travels separately as LaengeEx. The From overloads build a LineString
 * from a coordinate list, from WKT text or from WKB bytes.
 */
#region Using directives

using Evdania.Extran.Data.HECDataObjects;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Evdania.Extran.Data.DataObjects
{
	public static class HECConverterLineGeometry
	{
		public static void Set(ILineGeometry line, ILineGeometryHec lineHec)
		{
			try
			{
				if (lineHec.Geometry != null)
				{
					CoordinateList coordinates = new CoordinateList();
					// Only X and Y are copied, so any Z value is not carried over.
					lineHec.Geometry.ForEach(ent => coordinates.Add(new Coordinate(ent.X, ent.Y)));
					line.Geometry = GeometryUtils.CreateLineString(coordinates.ToArray());
				}
				else
				{
					if (line is KanteDO kante)
						kante.UpdateGeometry();
				}

				// The length is applied after the geometry step, and only when LaengeEx is
				// present; otherwise rohr.Laenge is left as it was.
				if (line is RohrDO rohr)
				{
					if (lineHec is RohrHec rohrHec)
					{
						if (rohrHec.LaengeEx != null)
							rohr.Laenge = rohrHec.LaengeEx.Value;
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public static void Get(ILineGeometry line, ILineGeometryHec lineHec)
		{
			if (line.Geometry == null)
				return;

			List<Koordinate> geometry = new List<Koordinate>();
			// An invalid geometry returns here, leaving lineHec.Geometry unchanged.
			if (!line.Geometry.IsValid)
				return;

			foreach (Coordinate coord in line.Geometry.Coordinates)
			{
				geometry.Add(new Koordinate(coord.X, coord.Y));
			}
			lineHec.Geometry = geometry;

			if (line is RohrDO rohr)
			{
				if (lineHec is RohrHec rohrHec)
				{
					// LaengeEx is written only when the stored length differs from the drawn
					// length by more than 0.01; for example, length 100.0 against Laenge 100.005
					// writes nothing, while Laenge 100.5 writes 100.5. LaengeEx is never cleared
					// here.
					if (Math.Abs(line.Geometry.Length - rohr.Laenge) > 0.01)
						rohrHec.LaengeEx = rohr.Laenge;
				}
			}
		}

		public static LineString From(List<Koordinate> koordinaten)
		{
			CoordinateList coordinates = new CoordinateList();
			koordinaten.ForEach(ent => coordinates.Add(new Coordinate(ent.X, ent.Y)));

			return GeometryUtils.CreateLineString(coordinates.ToArray());
		}

		public static LineString From(string wellKnownText)
		{
			WKTReader reader = new WKTReader();
			Geometry geometry = reader.Read(wellKnownText);
			// The cast yields null when the text parses to a geometry of another type, such as a
			// Point.
			return geometry as LineString;
		}

		public static LineString From(byte[] wellKnownBinary)
		{
			WKBReader reader = new WKBReader();
			Geometry geometry = reader.Read(wellKnownBinary);
			return geometry as LineString;
		}
	}
}
