using Autodesk.AutoCAD.DatabaseServices;
using Gips.AcadEntity_NET10;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using NetTopologySuite.Geometries;

namespace Evdania.Gips
{
	/// <summary>
	/// Summary description for MapBauwerk.
	/// </summary>
	public class MapBauwerk : MapPoint
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="zeichnung">Drawing</param>
		public MapBauwerk(Drawing zeichnung) : base(zeichnung)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="zeichnung">Drawing</param>
		/// <param name="gipsNo">Gips-Nummer des Punktobjektes</param>
		/// <param name="name">Name des Bauwerkes</param>
		/// <param name="id">GIPS-ID des Bauwerkes</param>
		/// <param name="color">Farbe</param>
		public MapBauwerk(
			Drawing zeichnung,
			short gipsNo,
			string name,
			int id,
			Basestructures.EvdaniaColor color
			)
			: base(zeichnung, gipsNo, name, id, color)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="zeichnung">Drawing</param>
		/// <param name="gipsNo">Gips-Nummer des Punktobjektes</param>
		/// <param name="name">Name des Bauwerkes</param>
		/// <param name="id">GIPS-ID des Bauwerkes</param>
		/// <param name="mainEntity">Entity</param>
		/// <param name="trans">Transaktion des Aufrufes</param>
		public MapBauwerk(
			Drawing zeichnung,
			short gipsNo,
			string name,
			int id,
			Autodesk.AutoCAD.DatabaseServices.Entity mainEntity,
			Transaction trans
			)
			: base(zeichnung, gipsNo, name, id, mainEntity, trans)
		{
		}

		/// <summary>
		/// Returns Data as BauwerkDO
		/// </summary>
		protected BauwerkDO Bauwerk
		{
			get { return Data as BauwerkDO; }
		}

		///<summary>Baut die Verbindungen eines Bauwerkes mit seinen Nachbarn auf</summary>
		public void CreateConnections(Transaction trans, BlockTableRecord btr)
		{
			// Verbindungen des Bauwerkes finden
			System.Collections.Generic.List<IBusinessEntity> list =
				Bauwerk.ListRefs.FindAll(ent =>
					ent is BauwerkVorgaengerNachfolgerDO &&
					(ent as BauwerkVorgaengerNachfolgerDO)?.BauwerkRef == Bauwerk);
			// The null check only guards the count, since List.FindAll never returns null; with no
			// matching connection nothing is drawn and no extra data slot is written.
			if (list?.Count > 0)
			{
				// Verbindungslinien zeichnen
				short idx = 4;
				list.ForEach(ent =>
					{
						BauwerkVorgaengerNachfolgerDO con = ent as BauwerkVorgaengerNachfolgerDO;
						// A connection is skipped when either end has no point geometry and no
						// interior point, or when the configuration names no connection layer.
						if (con != null && CheckData(con)
							&& !string.IsNullOrEmpty((Konfiguration as GipsPointConfigurationDO).LayerConnection))
						{
							// Verbindungslinien zeichnen
							Autodesk.AutoCAD.DatabaseServices.Line line = CreateLine(con);

							if (line != null)
							{
								// The line must be appended to the block table record before the
								// transaction registers it as a newly created object.
								btr.AppendEntity(line);
								line.Linetype = "ByLayer";
								trans.AddNewlyCreatedDBObject(line, true);
								// Layer schreiben
								line.Layer = (Konfiguration as GipsPointConfigurationDO).LayerConnection;
								// Entityhandle speichern
								xData.SetZusatz(idx++, line);
							}
						}
					}
				);
			}
		}

		/// <summary>
		/// Prüft ob alle benötigten Daten vorhanden sind
		/// </summary>
		/// <param name="conn">Verbindungsobjekt</param>
		/// <returns>true/false</returns>
		private bool CheckData(BauwerkVorgaengerNachfolgerDO conn)
		{
			if (conn == null)
			{
				return false;
			}

			if (((IPunctualGeometry)conn.BauwerkRef)?.Geometry == null)
			{
				if (conn.BauwerkRef?.Geometry2?.InteriorPoint == null)
				{
					return false;
				}
			}

			if (((IPunctualGeometry)conn.BauwerkVorgaengerNachfolgerRef)?.Geometry == null)
			{
				if (conn.BauwerkVorgaengerNachfolgerRef?.Geometry2?.InteriorPoint == null)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Line für Verbindung zum Nachbarbauwerk erstellen
		/// </summary>
		/// <param name="conn">Verbindungsobjekt</param>
		/// <returns>Linie</returns>
		private Autodesk.AutoCAD.DatabaseServices.Line CreateLine(BauwerkVorgaengerNachfolgerDO conn)
		{
			var bOVpunkt = GetPoint(conn.BauwerkVorgaengerNachfolgerRef);
			var bOVNpunkt = GetPoint(conn.BauwerkRef);
			// The origin is treated as "no point", so a structure lying exactly at 0,0 gets no
			// connection line.
			if (bOVpunkt == Autodesk.AutoCAD.Geometry.Point3d.Origin ||
				bOVNpunkt == Autodesk.AutoCAD.Geometry.Point3d.Origin)
			{
				return null;
			}

			return new Autodesk.AutoCAD.DatabaseServices.Line(bOVpunkt, bOVNpunkt);
		}


		/// <summary>
		/// Diese Methode erzeugt einen Punkt der verbunden werden soll, im Bauwerk für die Verbindung
		/// </summary>
		/// <param name="bauwerk">Das Bauwerk</param>
		/// <returns>Der zu verbindende Punkt</returns>
		private Autodesk.AutoCAD.Geometry.Point3d GetPoint(BauwerkDO bauwerk)
		{
			var punkt = new Autodesk.AutoCAD.Geometry.Point3d();

			// Stored X/Y coordinates take priority over the interior point of the outline
			// geometry; Z is always 0, so lines are drawn flat.
			if (bauwerk.XKoordinate.HasValue && bauwerk.YKoordinate.HasValue)
			{
				punkt = new Autodesk.AutoCAD.Geometry.Point3d(bauwerk.XKoordinate.Value, bauwerk.YKoordinate.Value, 0);
			}
			else
			{
				// Reached only when a coordinate is missing; the caller's check makes sure the
				// interior point exists in that case.
				punkt = new Autodesk.AutoCAD.Geometry.Point3d(bauwerk.Geometry2.InteriorPoint.X, bauwerk.Geometry2.InteriorPoint.Y,
					0);
			}

			return punkt;
		}


		/// <summary>
		/// Create polygon object
		/// </summary>
		/// <param name="tr">Transaction</param>
		/// <param name="btr">TableRecord</param>
		/// <returns>Polygon</returns>
		protected override Entity CreatePolygon(Transaction tr, BlockTableRecord btr)
		{
			// The conversion flag is read out but not looked at here.
			bool poly_info;
			Autodesk.AutoCAD.DatabaseServices.Polyline polyline =
				Acad2DotSpatial.ToPolyline(Bauwerk.Geometry2, out poly_info);
			// Polyline
			btr.AppendEntity(polyline);
			polyline.Linetype = "ByLayer";
			// The polyline is returned already owned by the transaction, so the caller must not
			// add it again.
			tr.AddNewlyCreatedDBObject(polyline, true);
			return polyline;
		}
	}
}
