/*
 * Converts multipolygon geometries between data objects and exchange objects. Set reads the first
 * source that is present, in the order coordinate list, then WKT, then WKB. For an IFlaeche it
 * then recomputes Groesse from the area. Get always writes WKT and clears the other two sources,
 * so a round trip goes through WKT. The throwException flag decides whether parse failures and a
 * missing geometry are raised or ignored.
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
	public static class HECConverterMultiPolygonGeometry
	{
		public static void Set(IMultiPolygonGeometry dataObject, IMultiPolygonGeometryHec hecObject, bool throwException = false)
		{
			try
			{
				// If all three sources are null, dataObject.Geometry keeps its previous value.
				if (hecObject.GeometryAsPolygon != null)
				{
					dataObject.Geometry = From(hecObject.GeometryAsPolygon);
				}
				else if (hecObject.GeometryAsWKT != null)
				{
					dataObject.Geometry = From(hecObject.GeometryAsWKT);
				}
				else if (hecObject.GeometryAsWKB != null)
				{
					dataObject.Geometry = From(hecObject.GeometryAsWKB);
				}
				if (dataObject is IFlaeche flaeche)
				{
					if (flaeche.Geometry != null)
					{
						// Size (ha) is recomputed from the geometry area (m²), so an area is only kept consistent
						// when a geometry exists.
						flaeche.Groesse = flaeche.Geometry.Area * FlaecheDO.FaktorGeometry;
					}
				}
			}
			catch (Exception exception)
			{
				// With throwException false, the exception is swallowed and the null check below
				// is skipped as well.
				if (throwException)
					throw exception;
			}

			// This also fires when the WKT or WKB held a different geometry type, because the From
			// overloads then return null.
			if (dataObject.Geometry == null && throwException)
			{
				throw new System.Exception("Geometry is not set.");
			}
		}

		public static MultiPolygon From(List<Koordinate> koordinaten)
		{
			CoordinateList coordinates = new CoordinateList();
			koordinaten.ForEach(ent => coordinates.Add(new Coordinate(ent.X, ent.Y)));

			return GeometryUtils.CreateMultiPolygon(coordinates.ToArray());
		}

		public static MultiPolygon From(string wellKnownText)
		{
			WKTReader reader = new WKTReader();
			Geometry geometry = reader.Read(wellKnownText);
			// WKT for a single POLYGON gives null here, since an NTS Polygon is not a
			// MultiPolygon.
			return geometry as MultiPolygon;
		}

		public static MultiPolygon From(byte[] wellKnownBinary)
		{
			WKBReader reader = new WKBReader();
			Geometry geometry = reader.Read(wellKnownBinary);
			return geometry as MultiPolygon;
		}

		public static void Get(IMultiPolygonGeometry dataObject, IMultiPolygonGeometryHec hecObject)
		{
			try
			{
				// Clearing the coordinate list matters because Set reads it before WKT. A stale
				// list would otherwise override the new text.
				hecObject.GeometryAsWKT = dataObject.Geometry?.AsText();
				hecObject.GeometryAsWKB = null;
				hecObject.GeometryAsPolygon = null;
			}
			catch (Exception)
			{
			}
		}
	}
}
