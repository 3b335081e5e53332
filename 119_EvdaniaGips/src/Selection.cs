/*
 * Wraps AutoCAD editor prompts for the GIPS map: yes/no questions, point picks, single or multiple
 * entity picks, and polyline picks, with picked entities mapped back to project data objects.
 * Node, edge, pipe and catchment picks go through map.GetIsSingleSelected, and the returned id is
 * resolved with map.Projekt.Daten.GetById. The polyline helpers open short transactions to read
 * vertices, area, closure and handle. They can also turn arc segments into straight ones, either
 * by rewriting the polyline in the drawing or by returning sampled point lists. GetKantePolyline
 * and GetLeitungPolyline combine a keyword prompt, a polyline pick or a jig, and an endpoint check
 * against given start and end points.
 */
using System;
using System.Windows;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;


// AutoCAD Namespaces
using Evdania.Gips.Acad;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using Evdania.ISYLtg;
using NetTopologySuite.Geometries;
using Evdania.Gips.Models.Entities;

using Evdania.Gips.Core.Interface;
using Gips.Interface;

namespace Evdania.Gips
{
	/// <summary>
	/// Prompts go either to map.GetDocument() or to Drawing.MdiActiveDocument. Several methods
	/// first assign the map's document to Drawing.MdiActiveDocument so that the editor they prompt
	/// belongs to the map.
	/// </summary>
	public class Selection : ISelection
	{
		#region ctor
		/// <summary>
		/// Shared by every method: supplies the document, database, project data, focus handling
		/// and the single-pick helpers.
		/// </summary>
		protected GipsMap map;
		public Selection(GipsMap map)
		{
			this.map = map;
		}
		#endregion

		/// <summary>
		/// Offers only the "Nein" resource keyword and returns true for any other result. A
		/// cancelled or empty prompt therefore also counts as confirming the abort.
		/// </summary>
		public bool Abbrechen()
		{
			PromptKeywordOptions p = new PromptKeywordOptions("\n" + Properties.Resources.FrageAbbruchMitEsc);
			p.Keywords.Add(Properties.Resources.Nein);
			PromptResult pResult = map.GetDocument().Editor.GetKeywords(p);
			return pResult.StringResult != Properties.Resources.Nein;
		}

		/// <summary>
		/// Returns a three-state answer: true for Ja, false for Nein, and null for Esc, for a
		/// non-OK status or for any unmatched string. Keywords carry a global and a local name;
		/// StringResult holds the global name, so the switch works whatever the display language.
		/// </summary>
		public bool? FrageJaNeinAbbrechen(string question)
		{
			PromptKeywordOptions p = new PromptKeywordOptions(question);
			p.Keywords.Add("Ja", Properties.Resources.Ja);
			p.Keywords.Add("Nein", Properties.Resources.Nein);
			p.Keywords.Add("Esc", Properties.Resources.Abbrechen);

			PromptResult pResult = map.GetDocument().Editor.GetKeywords(p);
			if (pResult.Status != PromptStatus.OK)
				return null;

			switch (pResult.StringResult)
			{
				case "Ja":
					return true;
				case "Nein":
					return false;
				case "Esc":
					return null;
			}
			return null;
		}

		/// <summary>
		/// Returns false with a message if the layer is missing or is frozen, locked or off. Only
		/// the frozen/locked/off message is also written to the current document's editor; the
		/// not-found message goes only to the out parameter. The transaction is only read from and
		/// is never committed.
		/// </summary>
		public bool CheckLayer(string layer, out string meldung)
		{
			meldung = "";
			using (Transaction AT = map.GetDocument().TransactionManager.StartTransaction())
			{
				LayerTable acLyrTbl = AT.GetObject(map.AcadDatabase.LayerTableId, OpenMode.ForRead) as LayerTable;
				if (acLyrTbl.Has(layer))
				{
					LayerTableRecord tmpLayer = AT.GetObject(acLyrTbl[layer], OpenMode.ForRead) as LayerTableRecord;
					if (tmpLayer.IsFrozen || tmpLayer.IsLocked || tmpLayer.IsOff)
					{
						meldung = "Layer " + layer + ". " + Evdania.Gips.Properties.Resources.LayerIsFrozenLockedOrOff;
						Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.CurrentDocument.Editor.WriteMessage("\n" + meldung);
						return false;
					}
				}
				else
				{
					meldung = "Layer " + layer + " not found.";
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Holt Isy Knoten vom Nutzer
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public IsyStammKnotenTypeDO GetIsyKnotenByUser(string message = null)
		{
			// Stays null when the pick fails or the picked object is neither a KnotenDO nor an
			// IsyStammKnotenTypeDO.
			IsyStammKnotenTypeDO iSchacht = null;

			// default Meldung holen:
			if (String.IsNullOrEmpty(message))
			{
				ResourceSwitcher.Use(() =>
				{
					message = Properties.Resources.BitteIsyKnotenWaehlen;
				});
			}
			// The colon is appended to both a caller's message and the default one, so callers
			// pass the text without it.
			message += ":";

			int? nlID;

			map.GetIsSingleSelected<EvdaniaObjektDO>(out nlID, Selection.SelectionType.IsyKnoten,
												   message);

			if (nlID.HasValue)
			{
				// shaft type selected?
				var entity = map.Projekt.Daten.GetById(nlID.Value);
				// A KnotenDO is mapped to the IsySchachtDO with the same name. If the project has
				// none, the master-data lookup FindKnotenHE is used with the entity's system and
				// name.
				if (entity is KnotenDO)
				{
					iSchacht = map.Projekt.Daten.GetByName<IsySchachtDO>(entity.Name);
					if(iSchacht == null)
					{
						// dann ist es ein HE Schacht, der noch nicht im GIPS steckt
						iSchacht = CStammdatenType.FindKnotenHE((ExtranSystem)entity.EvdaniaSystem, entity.Name, 0);
					}
				}
				else
					iSchacht = entity as IsyStammKnotenTypeDO;

				return iSchacht;
			}
			return null;

		}

		/// <summary>
		/// Holt Isy Kante vom Nutzer
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public EvdaniaObjektDO GetIsyKanteByUser(string message)
		{
			// default Meldung holen:
			if (String.IsNullOrEmpty(message))
			{
				ResourceSwitcher.Use(() =>
				{
					message = Properties.Resources.BitteIsyKanteWaehlen;
				});
			}
			message += ":";

			int? kID;

			// Restricts the pick to IsyKante. The id is then resolved and cast, so other object
			// types give null.
			map.GetIsSingleSelected<EvdaniaObjektDO>(out kID, Selection.SelectionType.IsyKante,
			                                       message);

			if (kID.HasValue)
			{
				return (map.Projekt.Daten.GetById(kID.Value)) as EvdaniaObjektDO;
			}
			return null;
		}

		/// <summary>
		/// Holt KnotenDO vom Nutzer
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public KnotenDO GetKnotenByUser(string message)
		{
			// default Meldung holen:
			if (String.IsNullOrEmpty(message))
			{
				ResourceSwitcher.Use(() =>
				{
					message = Properties.Resources.BitteEinSchachtelementWaehlen;
				});
			}
			message += ":";

			int? nID;

			// Uses the GetIsSingleSelected overload that takes a bool instead of a SelectionType;
			// the picked id is cast to KnotenDO, so other types give null.
			map.GetIsSingleSelected<KnotenDO>(out nID, true,
			                                       message);

			if (nID.HasValue)
			{
				return (map.Projekt.Daten.GetById(nID.Value)) as KnotenDO;
			}
			return null;
		}

		/// <summary>
		/// Holt KanteDO vom Nutzer
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public KanteDO GetKanteByUser(string message)
		{
			// default Meldung holen:
			if (String.IsNullOrEmpty(message))
			{
				ResourceSwitcher.Use(() =>
				{
					message = Properties.Resources.BitteEineHaltungWaehlen;
				});
			}
			message += ":";

			int? kID;

			// Same overload as for nodes, but with false; the result is cast to KanteDO.
			map.GetIsSingleSelected<KanteDO>(out kID, false,
			                                  message);

			if (kID.HasValue)
			{
				return (map.Projekt.Daten.GetById(kID.Value)) as KanteDO;
			}
			return null;
		}

		/// <summary>
		/// Nutzer fragt nach einem oder mehreren GIPS-Objekten über die Tastatur
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="immediateReturn">true, wenn sofort mit einem Objekt zurückgekehrt wird.</param>
		/// <param name="ps">Status mit dem die Abfrage zurückkehrt</param>
		/// <param name="message"></param>
		/// <param name="match"></param>
		/// <returns>true, wenn die Abfrage normal erfolgreich Objekte liefert.</returns>
		public List<T> GetObjectsByUser<T>(bool immediateReturn, out PromptStatus ps,
		                                    string message = null, Predicate<T> match = null)
			where
			T : Evdania.Business.Framework.BusinessEntity
		{
			// Stays empty when the prompt is not OK; the caller tells a cancel from an empty pick
			// through ps.
			List<T> objects = new List<T>();

			PromptSelectionOptions prompt = new PromptSelectionOptions();
			// SingleOnly together with SinglePickInSpace ends the prompt after one pick instead of
			// collecting a selection set.
			if (immediateReturn)
			{
				prompt.SingleOnly = true;
				prompt.SinglePickInSpace = true;
			}
			if (!string.IsNullOrEmpty(message))
			{
				prompt.MessageForAdding = message;
			}
			else if (immediateReturn)
			{
				// The default text is only set for single picks; multi-selection without a message
				// keeps AutoCAD's own prompt.
				prompt.MessageForAdding = Properties.Resources.BitteObjektWaehlen;
			}
			// Uses Drawing.MdiActiveDocument rather than map.GetDocument(), so the caller must
			// make sure the map's document is active.
			PromptSelectionResult res = Drawing.MdiActiveDocument.Editor.GetSelection(prompt);
			ps = res.Status;
			if (res.Status == PromptStatus.OK)
			{
				ObjectId mainEntity = new ObjectId();
				int tmp;
				short rTabIndex;
				string etype;
				foreach (ObjectId eid in res.Value.GetObjectIds())
				{
					GipsXData xdata = new GipsXData();
					tmp = 0;
					rTabIndex = -1;
					// Entities without GIPS extended data are skipped; for the others, tmp
					// receives the id of the project object they belong to.
					if (xdata.GetMainEntity(eid, out rTabIndex, out etype, out tmp, out mainEntity))
					{
						T o = (map.Projekt.Daten.GetById(tmp)) as T;
						// Several drawing entities can resolve to the same project object, so
						// Contains keeps each object once. The optional match predicate filters
						// what remains.
						if (o != null && !objects.Contains(o))
						{
							if (match == null)
							{
								objects.Add(o);
							}
							else if (match(o))
							{
								objects.Add(o);
							}
						}
					}
				}
			}
			return objects;
		}

		/// <summary>
		/// Nutzer fragt nach einem oder mehreren GIPS-Objekten über die Tastatur
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="immediateReturn">true, wenn sofort mit einem Objekt zurückgekehrt wird.</param>
		/// <param name="message"></param>
		/// <param name="match"></param>
		/// <returns>true, wenn die Abfrage normal erfolgreich Objekte liefert.</returns>
		public List<T> GetObjectsByUser<T>(bool immediateReturn,
		                                    string message = null, Predicate<T> match = null)
			where
			T : Evdania.Business.Framework.BusinessEntity
		{
			map.SetFocusAutoCAD();  // sonst kann man die Selection nicht ändern...

			PromptStatus ps;

			// The prompt status is discarded, so a cancel and an empty selection both return an
			// empty list.
			return GetObjectsByUser(immediateReturn, out ps, message, match);
		}

		/// <summary>
		/// Holt Rohr vom Nutzer
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public RohrDO GetHaltungByUser(string message, bool nurHaltung = true)
		{
			// default Meldung holen:
			if (String.IsNullOrEmpty(message))
			{
				ResourceSwitcher.Use(() =>
				{
					message = Properties.Resources.BitteEineHaltungWaehlen;
				});
			}
			message += ":";

			int? rID;

			// With nurHaltung set the pick is limited to HaltungOnly, otherwise it is
			// unrestricted. Either way the result is cast to RohrDO and other types give null.
			map.GetIsSingleSelected<RohrDO>(out rID, 
				nurHaltung ? Selection.SelectionType.HaltungOnly : Selection.SelectionType.KeineEinschraenkung,
				message);

			if (rID.HasValue)
			{
				return (map.Projekt.Daten.GetById(rID.Value)) as RohrDO;
			}
			return null;
		}

		/// <summary>
		/// Holt Einzugsfläche vom Nutzer
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public GipsEinzugsflaecheDO GetEinzugsflaecheByUser(string message)
		{
			// default Meldung holen:
			if (String.IsNullOrEmpty(message))
			{
				ResourceSwitcher.Use(() =>
				{
					message = Properties.Resources.BitteEineEinzugsflaecheAuswaehlen;
				});
			}
			message += ":";

			int? eID;

			// Restricts the pick to GipsEinzugsflaeche before resolving and casting the id.
			map.GetIsSingleSelected<GipsEinzugsflaecheDO>(out eID, Selection.SelectionType.GipsEinzugsflaeche,
			                                               message);

			if (eID.HasValue)
			{
				return (map.Projekt.Daten.GetById(eID.Value)) as GipsEinzugsflaecheDO;
			}
			return null;
		}

		/// <summary>
		/// Holt Element (Rechteck oder Freiform) vom Nutzer
		/// </summary>
		/// <returns></returns>
		public ElementDO GetElementByUser()
		{
			short rTabIndex;
			string rTag;
			int rKanalNr = -1;

			ElementDO element = null;

			bool ret = map.GetObjectByUser(out rTabIndex, out rTag, out rKanalNr);

			// Re-prompts silently until the picked id resolves to an ElementDO, or until
			// GetObjectByUser returns false (for example on cancel), which yields null.
			while (ret)
			{
				element = map.Projekt.Daten.GetById<ElementDO>(rKanalNr);
				if (element != null)
					break;

				ret = map.GetObjectByUser(out rTabIndex, out rTag, out rKanalNr);
			}

			if (!ret)
				return null;

			return element;
		}


		/// <summary>
		/// Den Nutzer fragen nach einer Koordinate
		/// </summary>
		/// <param name="xCoord"></param>
		/// <param name="yCoord"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool GetKoordinateByUser(ref double? xCoord, ref double? yCoord, ref double? zCoord, string message)
		{
			bool bRet = false;
			// Makes the map's document active so its editor receives the point prompt.
			Drawing.MdiActiveDocument = map.GetDocument();

			Editor editor = Drawing.MdiActiveDocument.Editor;

			PromptPointOptions ppo = null;

			if (String.IsNullOrEmpty(message))
			{
				ppo = new PromptPointOptions("\n" + Properties.Resources.BittePositionFuerPunktWaehlen);
			}
			else
			{
				ppo = new PromptPointOptions("\n" + message);
			}

			// A base point, and with it a rubber-band line, is set only when both x and y are
			// given. A missing z becomes 0; for example x=10, y=20, z=null gives base point (10,
			// 20, 0).
			if (xCoord.HasValue && yCoord.HasValue)
			{
				ppo.BasePoint = new Point3d(xCoord.Value, yCoord.Value, zCoord.HasValue ? zCoord.Value : 0);
				ppo.UseBasePoint = true;
			}

			PromptPointResult ppr = null;

			map.SetFocusAutoCAD();

			ppr = editor.GetPoint(ppo);
			// The ref arguments are overwritten only on OK; on cancel they keep the values passed
			// in.
			if (ppr.Status == PromptStatus.OK)
			{
				xCoord = ppr.Value.X;
				yCoord = ppr.Value.Y;
				zCoord = ppr.Value.Z;
				bRet = true;
			}

			return bRet;
		}

		/// <summary>
		/// Den Nutzer fragen nach einer Koordinate
		/// </summary>
		/// <param name="xCoord"></param>
		/// <param name="yCoord"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool GetKoordinateByUser(ref double? xCoord, ref double? yCoord, string message)
		{
			bool bRet = false;
			Drawing.MdiActiveDocument = map.GetDocument();

			Editor editor = Drawing.MdiActiveDocument.Editor;

			PromptPointOptions ppo = null;

			// Unlike the 3D overload, the prompt text is built inside ResourceSwitcher.Use; zCoord
			// is neither read nor returned here.
			ResourceSwitcher.Use(() =>
			{
				if (String.IsNullOrEmpty(message))
				{
					ppo = new PromptPointOptions("\n" + Properties.Resources.BittePositionFuerPunktWaehlen);
				}
				else
				{
					ppo = new PromptPointOptions("\n" + message);
				}
			});

			if (xCoord.HasValue && yCoord.HasValue)
			{
				// The base point always has z = 0 in this overload.
				ppo.BasePoint = new Point3d(xCoord.Value, yCoord.Value, 0);
				ppo.UseBasePoint = true;
			}

			PromptPointResult ppr = null;

			map.SetFocusAutoCAD();

			ppr = editor.GetPoint(ppo);
			if (ppr.Status == PromptStatus.OK)
			{
				xCoord = ppr.Value.X;
				yCoord = ppr.Value.Y;
				bRet = true;
			}

			return bRet;
		}

		/// <summary>
		/// Gibt die Fläche der Polyline zurück.
		/// </summary>
		/// <param name="eId"></param>
		/// <returns></returns>
		public double PolylineArea(ObjectId eId, out bool hasBulges, out bool isMPolygon)
		{
			// Returns 0 for an invalid id and for entities other than Polyline, MPolygon or
			// Polyline2d. hasBulges is only set for a lightweight Polyline, and isMPolygon only
			// for an MPolygon.
			hasBulges = false;
			isMPolygon = false;
			double Fläche = 0.0;

			if (!eId.IsValid)
				return Fläche;

			using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
			{
				var pline = acTrans.GetObject(eId, OpenMode.ForRead);

				var lwp = pline as Polyline;
				if (lwp != null)
				{
					Fläche = lwp.Area;
					hasBulges = lwp.HasBulges;
				}
				else
				{
					var mp = pline as MPolygon;
					if (mp != null)
					{
						Fläche = mp.Area;
						isMPolygon = true;
					}
					else
					{
						var pl2d = pline as Polyline2d;
						if (pl2d != null)
						{
							Fläche = pl2d.Area;
						}
					}
				}
				acTrans.Commit();
			}
			return Fläche;
		}


		/// <summary>
		/// Entfernt Bulges aus der Geometrie in einem möglichst gleichmäßigen Abstand im Bezug auf die Polylänge.
		/// </summary>
		/// <param name="eId"></param>
		/// <param name="abstand"></param>
		/// <param name="unschaerfe"></param>
		/// <param name="area"></param>
		/// <returns></returns>
		public ObjectId PolylineRemoveBulges(ObjectId eId, double abstand, double unschaerfe, out double area)
		{
			area = 0.0;
			ObjectId oid = eId;
			if (!eId.IsValid)
				return ObjectId.Null;

			// The polyline may be rewritten, so the active document is locked for the duration of
			// the write.
			using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
			{
				using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
				{
					var pline = acTrans.GetObject(eId, OpenMode.ForRead) as Polyline;
					if (pline != null)
					{
						// Collects each original vertex, followed by points interpolated along its
						// segment when that segment is an arc.
						List<Point3d> outList = new List<Point3d>();
						int len = pline.NumberOfVertices;
						for (int i = 0; i < len; i++)
						{
							bool last = i == len - 1;
							// The last vertex's segment wraps to vertex 0, which is the closing
							// segment of a closed polyline.
							int j = last ? 0 : i + 1;
							outList.Add(pline.GetPoint3dAt(i));
							if (Math.Abs(pline.GetBulgeAt(i)) > 0.000001) // it is not a straight segment
							{
								double start = pline.GetDistAtPoint(pline.GetPoint3dAt(i));
								// For the last vertex the end distance is the full Length. On an
								// open polyline its start distance is already Length, so no points
								// are added there.
								double end = last ? pline.Length : pline.GetDistAtPoint(pline.GetPoint3dAt(j));

								// Points lie every abstand along the arc and stop short of the
								// segment end by unschaerfe. Example: start 0, end 5, abstand 1,
								// unschaerfe 0.1 gives points at 1, 2, 3 and 4; 5 is not below
								// 4.9, so nothing duplicates the next vertex.
								for (int k = 1; start + k * abstand < end - unschaerfe; k++)
								{
									outList.Add(pline.GetPointAtDist(start + (k * abstand)));
								}
							}
						}

						// The entity is rewritten only if arc points were added; otherwise it
						// stays untouched and only its area is read.
						if (outList.Count > pline.NumberOfVertices)
						{

							pline.UpgradeOpen();

							// The existing vertices are overwritten with the first outList points,
							// with bulge 0, and the remaining points are appended. The polyline
							// ends up with exactly the outList sequence, all segments straight.
							int i = 0;
							for (; i < pline.NumberOfVertices; i++)
							{
								pline.SetPointAt(i, new Point2d(outList[i].X, outList[i].Y));
								pline.SetBulgeAt(i, 0);
							}
							for (int j = i; j < outList.Count; j++)
							{
								pline.AddVertexAt(j, new Point2d(outList[j].X, outList[j].Y),
												   0, 0, 0);
							}
						}
						// The area is read after rewriting, so it is the area of the straightened
						// outline.
						area = pline.Area;
					}
					acTrans.Commit();
				}
			}
			// The same id is returned because the polyline is modified in place; ObjectId.Null is
			// returned only for an invalid id.
			return oid;
		}

		/// <summary>
		/// Ersetzt bei Polylinien mit Krümmungen das gekrümmte Segment mit 10 Stützpunkten.
		/// </summary>
		/// <param name="pline">Polyline</param>
		/// <returns>Punkte auf der Polyline</returns>
		public List<Point2d> PolylineBulgeSampler(Polyline pline)
		{

			List<Point2d> points = new List<Point2d>();

			Curve2d curve = null;
			// Line segments add their start point. Arc segments add their start point plus
			// interior samples. Other segment types are logged and add nothing.
			for (int i = 0; i < pline.NumberOfVertices; i++)
			{
				SegmentType segmentType = pline.GetSegmentType(i);
				switch (segmentType)
				{
					case SegmentType.Line:
						curve = pline.GetLineSegment2dAt(i);
						points.Add(curve.StartPoint);
						break;

					case SegmentType.Arc:
						
						curve = pline.GetArcSegment2dAt(i);

						// Decimal stepping keeps the running parameter from drifting by binary
						// rounding. Since pos < end is the loop condition, an arc yields its start
						// point plus at most nine interior points. Example: parameters 0 to 1.5
						// step by 0.15, giving samples 0.15 through 1.35.
						decimal start = (decimal)curve.GetParameterOf(curve.StartPoint);
						decimal end = (decimal)curve.GetParameterOf(curve.EndPoint);
						decimal step = decimal.Divide(decimal.Subtract(end, start), 10);
						points.Add(curve.StartPoint);
						for (decimal pos = decimal.Add(start, step); pos < end; pos = decimal.Add(pos, step))
						{
							if (pos > end)
							{
								MessageBox.Show("Warning: Parameter not on polyline segment.");
							}
							Point2d sample = curve.EvaluatePoint(decimal.ToDouble(pos));
							points.Add(sample);
						}

						break;
					default:
						Logger.Log.Message("Polylinie enthält unbekannten Segmenttyp: " + segmentType.ToString());
						break;
				}
			}

			// Adds the end point of the last processed segment; on a closed polyline that is
			// vertex 0 again, which closes the ring.
			points.Add(curve.EndPoint);

			return points;
		}

		/// <summary>
		/// Gibt eine Polyline Lightweight bzw. Heavyweight mit tesselierten bulges zurück in PointF-Koordinaten.
		/// </summary>
		/// <param name="eId">Id des Polyline Objekts</param>
		/// <param name="area">Flächeninhalt der Polyline</param>
		/// <param name="points">Stützpunkte der Polyline</param>
		/// <param name="handle">Als ULong übergebener Handle der Polyline</param>
		/// <param name="closed">Polyline ist geschlossen/offen?</param>
		/// <returns></returns>
		public bool PolylineInfoWSampledBulges(ObjectId eId, out List<Tuple<double, double>> points,
		                                       out double area, out long? handle, out bool closed)
		{
			area = 0;
			handle = null;
			points = null;
			closed = false;

			if (!eId.IsValid)
				return false;

			points = new List<Tuple<double, double>>();
			// The handle is set before the entity is opened, so it is filled even when the method
			// later returns false.
			handle = eId.Handle.Value;

			using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
			{
				bool createdPoly = false;
				bool aborted = false;
				try
				{
					var dbobj = acTrans.GetObject(eId, OpenMode.ForRead) as DBObject;

					if (!(dbobj is Polyline) && !(dbobj is Polyline2d))
					{
						return false;
					}

					Polyline pl = null;
					if (dbobj is Polyline)
						pl = dbobj as Polyline;
					else
					{
						// A heavy Polyline2d is converted into a new, non-database Polyline so the
						// sampler can use the lightweight segment API. This temporary copy is
						// disposed below.
						pl = new Polyline();
						pl.ConvertFrom(dbobj as Polyline2d, false);
						createdPoly = true;
					}

					// An open polyline whose first and last vertices coincide is rejected with
					// false, leaving points empty. The return passes through the finally block,
					// which commits the read.
					if (!pl.Closed)
						if (pl.GetPoint3dAt(0).Equals(pl.GetPoint3dAt(pl.NumberOfVertices - 1)))
							return false;


					// Arc segments arrive already tessellated, so the returned points describe
					// straight segments only, while area still comes from the curved polyline.
					var intSample = PolylineBulgeSampler(pl);

					points.AddRange(intSample.Select(point => new Tuple<double, double>(point.X, point.Y)));

					area = pl.Area;
					closed = pl.Closed;

					if (createdPoly && !pl.IsDisposed)
						pl.Dispose();
				}
				catch (System.Exception)
				{
					// On any exception the transaction is aborted, but the method still returns
					// true with whatever points were collected.
					acTrans.Abort();
					aborted = true;
				}
				finally
				{
					if (!aborted)
						acTrans.Commit();
				}
			}

			return true;
		}

		/// <summary>
		/// Gibt eine Polyline Lightweight bzw. Heavyweight zurück in PointF-Koordinaten.
		/// </summary>
		/// <param name="eId">Id des Polyline Objekts</param>
		/// <param name="area">Flächeninhalt der Polyline</param>
		/// <param name="points">Stützpunkte der Polyline</param>
		/// <param name="handle">Als ULong übergebener Handle der Polyline</param>
		/// <param name="closed">Polyline ist geschlossen/offen?</param>
		/// <returns></returns>
		public bool PolylineInfo(ObjectId eId, out List<Tuple<double, double>> points, out double area,
		                         out long? handle, out bool closed)
		{
			area = 0;
			handle = null;
			points = null;
			closed = false;

			if (!eId.IsValid)
				return false;

			points = new List<Tuple<double, double>>();
			handle = eId.Handle.Value;

			using (Transaction acTrans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
			{
				try
				{
					var dbobj = acTrans.GetObject(eId, OpenMode.ForRead);

					// Returns the raw vertices with no arc sampling, so bulged segments appear as
					// straight chords.
					if (dbobj is Polyline)
					{
						Polyline opl = dbobj as Polyline;
						for (int i = 0; i < opl.NumberOfVertices; i++)
						{
							var vertex = opl.GetPoint3dAt(i);
							points.Add(new Tuple<double, double>(vertex.X, vertex.Y));
						}
						area = opl.Area;
						closed = opl.Closed;
					}
					else if (dbobj is Polyline2d)
					{
						Polyline2d pl = dbobj as Polyline2d;

						// The vertices of a heavy 2D polyline are separate database objects,
						// reached by enumerating their ids and opening each one; ids that do not
						// open as Vertex2d are skipped.
						var ids = pl.GetEnumerator();
						while (ids.MoveNext())
						{
							var id = (ObjectId)ids.Current;
							var v2d = acTrans.GetObject(id, OpenMode.ForRead) as Vertex2d;
							if (v2d != null)
							{
								points.Add(new Tuple<double, double>(v2d.Position.X, v2d.Position.Y));
							}
						}
						area = pl.Area;
						closed = pl.Closed;
					}
					else
					{
						// Other entity types return false; disposing the uncommitted transaction
						// ends it.
						return false;
					}
					acTrans.Commit();
				}
				catch (System.Exception)
				{
					// Exceptions are swallowed after aborting, and the method still returns true.
					acTrans.Abort();
				}
			}

			return true;
		}

		/// <summary>
		/// Gibt eine Polyline Lightweight bzw. Heavyweight zurück in PointF-Koordinaten. (derzeit für Windows UI typen)
		/// </summary>
		/// <param name="eId">Id des Polyline Objekts</param>
		/// <param name="area">Flächeninhalt der Polyline</param>
		/// <param name="points">Stützpunkte der Polyline</param>
		/// <param name="handle">Als ULong übergebener Handle der Polyline</param>
		/// <param name="closed">Polyline ist geschlossen/offen?</param>
		/// <returns></returns>
		public bool PolylineInfo(ObjectId eId, out List<PointF> points, out double area,
		                         out long? handle, out bool closed)
		{
			List<Tuple<double, double>> doublePoints = new List<Tuple<double, double>>();

			bool result = PolylineInfo(eId, out doublePoints, out area, out handle, out closed);

			// Float keeps about seven significant digits. A projected coordinate such as
			// 5432109.87 becomes 5432110.0, because float spacing at that magnitude is 0.5.
			points = doublePoints.Select(p2d => new PointF((float)p2d.Item1, (float)p2d.Item2)).ToList();

			return result;
		}

		/// <summary>
		/// Fragt den Nutzer nach einer Polyline
		/// </summary>
		/// <param name="message"></param>
		/// <param name="allowEmptySelection"></param>
		/// <param name="withPolyline2d"></param>
		/// <returns></returns>
		public ObjectId GetPolylineByUserSelection(string message, bool allowEmptySelection, bool withPolyline2d)
		{
			PromptEntityOptions peo = new PromptEntityOptions(message);
			// AllowNone lets the user answer with Enter instead of a pick.
			peo.AllowNone = allowEmptySelection;

			ResourceSwitcher.Use(() =>
			{
				peo.SetRejectMessage(Properties.Resources.AusgewaehltesObjektKeinePolylinie + " "
				                     + Properties.Resources.BitteGeschlossenePolylinieAuswaehlen);
			});


			// The true flag allows only exact classes, so derived types are refused with the
			// reject message.
			peo.AddAllowedClass(typeof(Polyline), true);
			if (withPolyline2d)
			{
				peo.AddAllowedClass(typeof(Polyline2d), true);
			}
			// The ObjectId is returned without checking the prompt status, so callers must test it
			// before use.
			return Drawing.MdiActiveDocument.Editor.GetEntity(peo).ObjectId;
		}

		/// <summary>
		/// Fragt den Nutzer am Bildschirm nach einer Polyline oder einem MPolygon
		/// </summary>
		/// <param name="message"></param>
		/// <param name="area"></param>
		/// <param name="hasBulges"></param>
		/// <param name="withPolyline2d"></param>
		/// <param name="withMPolygon"></param>
		/// <param name="with3dPolyline"></param>
		/// <returns></returns>
		public ObjectId GetPolylineByUserSelection(string message, out double area, out bool hasBulges,
		                                            bool withPolyline2d, bool withMPolygon, bool with3dPolyline = false)
		{
			ObjectId oid = ObjectId.Null;
			area = 0.0;
			hasBulges = false;

			PromptSelectionOptions prompt = new PromptSelectionOptions();
			prompt.SingleOnly = true;
			if (!string.IsNullOrEmpty(message))
			{
				prompt.MessageForAdding = message;
			}

			// DXF type POLYLINE covers heavy 2D and 3D polylines, and LWPOLYLINE covers
			// lightweight ones. tvs1 and tvs3 hold the same list.
			TypedValue[] tvs1 = new TypedValue[]
			{
				new TypedValue((int)DxfCode.Operator, "<or"),
				new TypedValue((int)DxfCode.Start, "lwpolyline"),
				new TypedValue((int)DxfCode.Start, "polyline"),
				new TypedValue((int)DxfCode.Operator, "or>"),
			};

			TypedValue[] tvs2 = new TypedValue[]
				{
					new TypedValue((int) DxfCode.Operator, "<or"),
					new TypedValue((int) DxfCode.Start, "lwpolyline"),
					new TypedValue((int) DxfCode.Start, "mpolygon"),
					new TypedValue((int) DxfCode.Operator, "or>"),
				};

			TypedValue[] tvs3 = new TypedValue[]
				{
					new TypedValue((int) DxfCode.Operator, "<or"),
					new TypedValue((int) DxfCode.Start, "lwpolyline"),
					new TypedValue((int) DxfCode.Start, "polyline"),
					new TypedValue((int) DxfCode.Operator, "or>"),
				};

			TypedValue[] tvs4 = new TypedValue[]{
				new TypedValue((int) DxfCode.Start, "LWPOLYLINE")
			};

			// The flags are checked in a fixed order: withPolyline2d, then withMPolygon, then
			// with3dPolyline. If none is set, only lightweight polylines are accepted.
			SelectionFilter acFilter = null;
			if (withPolyline2d)
			{
				acFilter = new SelectionFilter(tvs1);
			}
			else if (withMPolygon)
			{
				acFilter = new SelectionFilter(tvs2);
			}
			else if (with3dPolyline)
			{
				acFilter = new SelectionFilter(tvs3);
			}
			else
			{
				acFilter = new SelectionFilter(tvs4);
			}

			PromptSelectionResult acSSPrompt = Drawing.MdiActiveDocument.Editor.GetSelection(prompt, acFilter);

			// Any status other than OK or Cancel, such as an empty answer, shows a message box and
			// prompts again.
			while (acSSPrompt.Status != PromptStatus.OK && acSSPrompt.Status != PromptStatus.Cancel)
			{
				ResourceSwitcher.Use(() =>
				{
					MessageBox.Show(Properties.Resources.BittePolylinieAuswaehlen);
				});
				acSSPrompt = Drawing.MdiActiveDocument.Editor.GetSelection(prompt, acFilter);
			}

			bool hasMPolygon = false;
			if (acSSPrompt.Status == PromptStatus.OK)
			{
				if (acSSPrompt.Value.Count > 0)
				{
					// SingleOnly keeps at most one entity, so only the first id is used.
					oid = acSSPrompt.Value.GetObjectIds()[0];

					// In 3D mode the area and bulge check are skipped, leaving area 0 and
					// hasBulges false; the MPolygon flag is not passed on.
					if (!with3dPolyline)
						area = PolylineArea(oid, out hasBulges, out hasMPolygon);
				}
			}
			return oid;
		}

		/// <summary>
		/// Fragt den Nutzer nach einer Polyline (Mit Optionen)
		/// </summary>
		/// <summary>
		/// Holt Polyline vom Nutzer. Mit speziellen Optionen.
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="auswahl"></param>
		/// <param name="cancelled"></param>
		/// <returns></returns>
		public Polyline GetKantePolyline(Point2d start, Point2d end, FrmGeknickterVerlauf.EAuswahl? auswahl, out bool cancelled)
		{
			cancelled = false;
			Polyline result = null;
			Drawing.MdiActiveDocument = map.GetDocument();
			Editor editor = Drawing.MdiActiveDocument.Editor;

			// Without a preset choice, a keyword prompt picks the mode. An unmatched answer,
			// including a cancel, sets cancelled. "Keine Polylinie" maps to GeometrieLoeschen,
			// which leaves result null without setting cancelled.
			if (!auswahl.HasValue)
			{
				PromptKeywordOptions prkops = new PromptKeywordOptions("\n" + Properties.Resources.Option_MeldungGeknickterVerlauf);
				prkops.Keywords.Add(Properties.Resources.Option_KeinePolylinie);
				prkops.Keywords.Add(Properties.Resources.Opton_PolylinieAuswaehlen);
				prkops.Keywords.Add(Properties.Resources.Option_PolylinieNeu);

				PromptResult prkres = editor.GetKeywords(prkops);
				if (prkres.Status == PromptStatus.Cancel)
				{
					cancelled = true;
				}
				if (prkres.StringResult == Properties.Resources.Opton_PolylinieAuswaehlen)
				{
					auswahl = FrmGeknickterVerlauf.EAuswahl.PolylinieUebernehmen;
				}
				else if (prkres.StringResult == Properties.Resources.Option_KeinePolylinie)
				{
					auswahl = FrmGeknickterVerlauf.EAuswahl.GeometrieLoeschen;
				}
				else if (prkres.StringResult == Properties.Resources.Option_PolylinieNeu)
				{
					auswahl = FrmGeknickterVerlauf.EAuswahl.VerlaufDigitalisieren;
				}
				else
				{
					cancelled = true;
				}
			}

			if (auswahl == FrmGeknickterVerlauf.EAuswahl.PolylinieUebernehmen)
			{
				double area;
				// Only polylines not already linked to a live project object are offered, and arcs
				// in the pick are straightened in the drawing first.
				ObjectId eID = GetFreePolylineByUserSelection(this, out area, false);


				using (Transaction Trans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
				{
					try
					{
						Polyline entity = Trans.GetObject(eID, OpenMode.ForRead) as Polyline;
						if (entity != null)
						{
							result = new Polyline();
							// A copy is used so the drawing entity itself is not changed by the
							// reversal and cleanup below.
							result.CopyFrom(entity);

						}
						// Both ends must lie within 0.001 of start and end. If they match the
						// other way round, the vertices are reversed; otherwise the check-failed
						// message is written and null returned.
						if ((start.GetDistanceTo(new Point2d(result.StartPoint.X, result.StartPoint.Y)) > 0.001
							 || (end.GetDistanceTo(new Point2d(result.EndPoint.X, result.EndPoint.Y)) > 0.001)))
						{
							if (end.GetDistanceTo(new Point2d(result.StartPoint.X, result.StartPoint.Y)) <= 0.001
								&& start.GetDistanceTo(new Point2d(result.EndPoint.X, result.EndPoint.Y)) <= 0.001)
							{
								var newPoly = new Polyline();
								for (int i = 0; i < result.NumberOfVertices; i++)
								{
									// Inserting each vertex at index 0 reverses the order; widths
									// and bulges of the new polyline are 0.
									newPoly.AddVertexAt(0, result.GetPoint2dAt(i), 0, 0, 0);
								}
								result = newPoly;
							}
							else
							{
								editor.WriteMessage(Properties.Resources.GeknickterVerlaufCheckFailed);
								result = null;
							}
						}
					}
					catch (System.Exception e)
					{
						Logger.Log.Message(e);
					}
					finally
					{
						Trans.Commit();
					}
				}
			}

			if (auswahl == FrmGeknickterVerlauf.EAuswahl.VerlaufDigitalisieren)
			{
				// Lets the user digitise a new route with a jig between the given start and end
				// points.
				result = KantePolylineJig.RunPolylineJig(start, end);
			}

			if (result != null)
			{
				// The route is forced open. Consecutive vertices closer than 0.001 are removed,
				// walking backwards so removals do not shift the indices still to visit. Example:
				// (0,0), (5,0), (5,0.0005), (10,0) loses the third vertex.
				result.Closed = false;

				for (int i = result.NumberOfVertices - 1; i >= 1; i--)
				{
					if (result.GetPoint2dAt(i).GetDistanceTo(result.GetPoint2dAt(i - 1)) < 0.001)
						result.RemoveVertexAt(i);
				}
			}

			return result;
		}

		/// <summary>
		/// Holt Polyline vom Nutzer. Mit speziellen Optionen für eine Leitung
		/// </summary>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="auswahl"></param>
		/// <param name="cancelled"></param>
		/// <returns></returns>
		public LineString GetLeitungPolyline(Point2d start, Point2d end, FrmGeknickterVerlauf.EAuswahl? auswahl, out bool cancelled)
		{
			cancelled = false;
			LineString result = null;
			Drawing.MdiActiveDocument = map.GetDocument();
			Editor editor = Drawing.MdiActiveDocument.Editor;

			if (!auswahl.HasValue)
			{
				PromptKeywordOptions prkops = new PromptKeywordOptions("\n" + Properties.Resources.Option_MeldungGeknickterVerlauf);
				prkops.Keywords.Add(Properties.Resources.Option_KeinePolylinie);
				prkops.Keywords.Add(Properties.Resources.Opton_PolylinieAuswaehlen);
				prkops.Keywords.Add(Properties.Resources.Option_PolylinieNeu);

				PromptResult prkres = editor.GetKeywords(prkops);
				if (prkres.Status == PromptStatus.Cancel)
				{
					cancelled = true;
				}
				if (prkres.StringResult == Properties.Resources.Opton_PolylinieAuswaehlen)
				{
					auswahl = FrmGeknickterVerlauf.EAuswahl.PolylinieUebernehmen;
				}
				else if (prkres.StringResult == Properties.Resources.Option_KeinePolylinie)
				{
					auswahl = FrmGeknickterVerlauf.EAuswahl.GeometrieLoeschen;
				}
				else if (prkres.StringResult == Properties.Resources.Option_PolylinieNeu)
				{
					auswahl = FrmGeknickterVerlauf.EAuswahl.VerlaufDigitalisieren;
				}
				else
				{
					cancelled = true;
				}
			}

			if (auswahl == FrmGeknickterVerlauf.EAuswahl.PolylinieUebernehmen)
			{
				Curve result2d = null;

				double area;
				bool hatWoelbungen;
				// Selection uses the 3D flag, so LWPOLYLINE and POLYLINE entities are accepted,
				// with no area computed and no free-polyline check.
				ObjectId eID = GetPolylineByUserSelection(null, out area, out hatWoelbungen, false, false, true);

				using (Transaction Trans = Drawing.MdiActiveDocument.TransactionManager.StartTransaction())
				{
					try
					{
						var entity = Trans.GetObject(eID, OpenMode.ForRead);

						var entityP = entity as Polyline;
						// A lightweight polyline yields 2D coordinates; its bulges are ignored, so
						// arcs become chords.
						if (entityP != null)
						{
							result2d = entityP;
							Coordinate[] coords = new Coordinate[entityP.NumberOfVertices];
							for (int i = 0; i < entityP.NumberOfVertices; i++)
							{
								Point2d pt = entityP.GetPoint2dAt(i);
								coords[i] = new Coordinate(pt.X, pt.Y);
							}

							result = new LineString(coords);
						}
						else
						{
							var entityP3d = entity as Polyline3d;

							if (entityP3d != null)
							{
								result2d = entityP3d;
								var coords = new List<Coordinate>();
								// A 3D polyline's vertices are separate objects. Each is opened to
								// keep its Z in a CoordinateZ.
								foreach (ObjectId oid in entityP3d)
								{
									PolylineVertex3d p3d = (PolylineVertex3d) Trans.GetObject(oid, OpenMode.ForRead);

									coords.Add(new CoordinateZ(p3d.Position.X, p3d.Position.Y, p3d.Position.Z));
								}

								result = new LineString(coords.ToArray());
							}
						}

						// A heavy 2D polyline passes the filter but is neither cast here, so it
						// ends with null; the finally block still commits.
						if (result2d == null)
							return null;  // Abbruch der Transaktion

						// Same endpoint tolerance as GetKantePolyline, but a reversed route is
						// flipped with the geometry's own Reverse, which keeps Z values.
						if ((start.GetDistanceTo(new Point2d(result2d.StartPoint.X, result2d.StartPoint.Y)) > 0.001
							 || (end.GetDistanceTo(new Point2d(result2d.EndPoint.X, result2d.EndPoint.Y)) > 0.001)))
						{
							// Verlauf prüfen
							if (end.GetDistanceTo(new Point2d(result2d.StartPoint.X, result2d.StartPoint.Y)) <= 0.001
								&& start.GetDistanceTo(new Point2d(result2d.EndPoint.X, result2d.EndPoint.Y)) <= 0.001)
							{
								result = (LineString)result.Reverse();
							}
							else
							{
								editor.WriteMessage(Properties.Resources.GeknickterVerlaufCheckFailed);
								result = null;
							}
						}
					}
					catch (System.Exception e)
					{
						Logger.Log.Message(e);
					}
					finally
					{
						Trans.Commit();
					}
				}
			}

			if (auswahl == FrmGeknickterVerlauf.EAuswahl.VerlaufDigitalisieren)
			{
				Polyline pl = KantePolylineJig.RunPolylineJig(start, end);
				if (pl == null)
				{
					// Cancelled drawing leaves the route unchanged.
					cancelled = true;
					return null;
				}
				// The jig result contributes plain 2D coordinates in vertex order.
				Coordinate[] coords = new Coordinate[pl.NumberOfVertices];
				for (int i = 0; i < pl.NumberOfVertices; i++)
				{
					Point2d pt = pl.GetPoint2dAt(i);
					coords[i] = new Coordinate(pt.X, pt.Y);
				}

				result = new LineString(coords);
			}

			return result;
		}


		/// <summary>
		/// Ermittelt eine freies Polyline-Objekt vom Nutzer
		/// </summary>
		/// <returns></returns>
		public ObjectId GetFreePolylineByUserSelection(Selection selection, out double area, bool withMPolygon)
		{
			bool hatWoelbungen;
			ObjectId oID;
			bool goon;
			// Loops until the picked polyline does not belong to an existing project object, or
			// the pick yields ObjectId.Null, which skips the check and ends the loop.
			do
			{
				goon = true;

				string polylinieBereitsVerbunden = null;
				string polylinieAuswaehlen = null;
				ResourceSwitcher.Use(() =>
				{
					polylinieBereitsVerbunden = Properties.Resources.PolylinieBereitsVerbunden;
					polylinieAuswaehlen = Properties.Resources.PolylinieAuswaehlen;
				});

				oID = selection.GetPolylineByUserSelection(polylinieAuswaehlen,
					out area, out hatWoelbungen, false, withMPolygon, false);

				if (hatWoelbungen) //Polyline enthält Kreisbögen
				{
					// Arcs are straightened in the drawing with spacing 1 and tolerance 0.1, and
					// area is updated. This edit stays in place even if the polyline is rejected
					// below.
					selection.PolylineRemoveBulges(oID, 1, 0.1, out area);
				}
				Gips7Classes? vtyp;
				string objName;
				int? vID;
				if (oID != ObjectId.Null && map.ObjektInfo(oID, out vtyp, out objName, out vID))
				{
					if (vtyp.HasValue && vID.HasValue)
					{
						var objekt = (map.Projekt.Daten.GetById(vID.Value)) as EvdaniaObjektDO;
						if (objekt != null)
						{
							// A polyline counts as already connected only when it maps to a
							// project object whose stored handle still resolves to a valid drawing
							// object. The user is then told which object owns it and asked again.
							if (Drawing.ObjectIdFromHandle(map.AcadDatabase, objekt.Handle).IsValid)
							{
								MessageBox.Show(polylinieBereitsVerbunden + ": " + GipsProject.ObjektName(objekt));
								goon = false;
							}
						}
					}
				}
			} while (!goon);

			return oID;
		}

		/// <summary>
		/// Passed to map.GetIsSingleSelected to restrict which kinds of objects a single pick may
		/// return.
		/// </summary>
		public enum SelectionType
		{
			KeineEinschraenkung,
			Knoten,
			Kante,
			Flaeche,
			IsyKnoten,
			IsyKante,
			GipsEinzugsflaeche,
			FlaecheAgg,
			HaltungOnly,
		}
	}
}
