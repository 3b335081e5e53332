/*
 * Builds Thiessen areas around sewer pipes (RohrDO) and stores them as area objects in the project
 * data. Go runs the steps in order: it asks before adding to a layer that already holds objects,
 * filters the pipes, and takes the calculation boundary either from a rectangle around the pipes
 * or from the settings. It then turns each pipe into a straight input line, runs
 * ThiessenPolygonBuilderForLines, and passes the results to WriteResults. WriteResults makes sure
 * the result layer exists, splits ring-shaped polygons, and adds one named object per piece. Any
 * exception during these steps is logged and reported with a general message box.
 */
using Gips.Interface;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.ThiessenPolygonBuilder.Auxiliary;
using ThiessenGeometry;
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;
using Evdania.Gips.Properties;
using Thiessen;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using TD = Teigha.DatabaseServices;
using ExtranPolygon = Gips.Interface.EGipsEinzugsflaechenTypExtended;
using Evdania.Acad;
using Evdania.IO;
using System.Windows.Forms;
using Evdania.Gips.Core;
using Evdania.Gips.Core.Interface;

namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
  internal class CmdThiessen
  {
    /// <summary>
    /// Project whose Daten store supplies pipes, groups and layers and receives the new layer and
    /// area objects; its Netz.AcadDatabase gets the drawing layer.
    /// </summary>
    private readonly GipsProject _projekt;

    public CmdThiessen(GipsProject projekt)
    {
      _projekt = projekt;
    }

    public void Go(CmdThiessenSettings settings)
    {
      // A count above zero leads to an OK/Cancel prompt, and any answer other than OK leaves Go
      // before anything is built or written.
      int existing = EinzugsflaechenManager.CheckThiessenLayer(settings.ThiessenPolygonsOutputLayer, (int)Gips7Classes.CmdTyp);
      if (existing > 0)
      {
        if (MessageBox.Show (string.Format(Resources.CheckThiessenLayer_AufDemLayerBefindenSichObjekte,
          settings.ThiessenPolygonsOutputLayer,
          existing,
          EinzugsflaechenManager.GetDisplayText (settings.FlaechenTyp)),
          "GIPS",
          MessageBoxButtons.OKCancel) != DialogResult.OK)
        {
          return;
        }
      }

      // Set before the builder is constructed, since the Thiessen library creates its shapes
      // through this static default; the assignment stays in effect after Go returns.
      EngineGeometryFactory.Default = new GeoApiGeometryFactory();

      try
      {
        // Haltungen-Datenaufbereitung
        var haltungen = FilterHaltungen(settings);

        // Grenze der Flächenberechnung
        var boundary = settings.AutoGenerateCatchment
          ? CalculateBoundary(haltungen.Select(h => h.Geometry), settings)
          : settings.Berechnungsgrenze;

        // Only a null Berechnungsgrenze from the settings can reach this, because
        // CalculateBoundary always returns a rectangle; the exception is caught below, so the user
        // sees the general error text.
        if (boundary == null)
        {
          throw new ArgumentOutOfRangeException(Resources.ThiessenKeineBegrenzungsflaeche);
        }
        
        // polygon builder zusamensetzen und ausführen
        var tpResults = new ThiessenPolygonBuilderForLines(ConvertPolygon(boundary), CreateInputLines(haltungen), CreateStandardOptions(settings)).BuildPolygons();

        WriteResults(settings.ThiessenPolygonsOutputLayer, settings.FlaechenTyp, tpResults);
      }
      catch (Exception e)
      {
        Logger.Log.Message(e);
        MessageBox.Show(Resources.ThiessenAllgemeinerFehler);
      }
    }
    
    /// <summary>
    /// Each pipe is reduced to the straight segment between its start and end point, so
    /// intermediate vertices are ignored; the pipe Id travels with the line and comes back as the
    /// Oid of its result polygons.
    /// </summary>
    private IEnumerable<InputLine> CreateInputLines(IEnumerable<RohrDO> haltungen)
    {
      var lst = new List<InputLine>();

      foreach (RohrDO entity in haltungen)
      {
        if (entity.Geometry == null)
        {
          Logger.Log.Message("Thiessen-Generierung: Keine Geometrie für Haltung " +
                             entity.Name + "; überspringe..");
          continue;
        }
        var geom = GeometryUtils.CreateLineString(new[]
        {
          entity.Geometry.StartPoint.Coordinate, entity.Geometry.EndPoint.Coordinate
        });
        var line = new GeoApiPolyline {InternalShape = geom};
        lst.Add(new InputLine(entity.Id, line));
      }

      return lst;
    }

    /// <summary>
    /// Wraps the single boundary polygon in a multipolygon and converts it to the engine shape the
    /// builder takes as its clipping area.
    /// </summary>
    private IEnginePolygon ConvertPolygon(Polygon polygon)
    {
      var multiPolygon = GeometryUtils.CreateMultiPolygon(polygon);

      return GeoApiGeometryFactory.GeoApiDefault.CreateEngineShape(multiPolygon);
    }

    /// <summary>
    /// The tolerance is fixed at 0.25; the builder fills the two placeholders of the template with
    /// the current and total step.
    /// </summary>
    private ISimplifiedThiessenForLineConstructionOptions CreateStandardOptions(CmdThiessenSettings settings)
    {
      var ops = new ExtendedThiessenForLineConstructionOptions {ProgressTemplateMessage = "step {0} of {1}", Tolerance = 0.25};

      ops.AuxiliaryProgressBar = settings.ProgressBar;

      return ops;
    }

    /// <summary>
    /// Calculate Flächenberechnungsgrenze
    /// </summary>
    private Polygon CalculateBoundary(IEnumerable<LineString> haltungsGeometrie, CmdThiessenSettings settings)
    {
      // EdgeLengthOffset is a percentage of the network extent, split half to each side: an extent
      // of 200 by 100 with 10 gives factor 0.1, addOX = 200 * 0.1 / 2 = 10 and addOY = 5, so the
      // box grows to 220 by 110.
      double offsetFactor = settings.EdgeLengthOffset / 100;

      // Start at opposite extremes so the first point sets both bounds; only start and end points
      // are read, so interior vertices of a pipe never widen the box.
      double maxX = double.MinValue;
      double maxY = double.MinValue;
      double minX = double.MaxValue;
      double minY = double.MaxValue;

      foreach (LineString line in haltungsGeometrie)
      {
        if (line == null)
          continue;
        // maxima berechnen
        if (line.StartPoint.X > maxX)
        {
          maxX = line.StartPoint.X;
        }
        if (line.StartPoint.X < minX)
        {
          minX = line.StartPoint.X;
        }
        if (line.EndPoint.X > maxX)
        {
          maxX = line.EndPoint.X;
        }
        if (line.EndPoint.X < minX)
        {
          minX = line.EndPoint.X;
        }
        if (line.StartPoint.Y > maxY)
        {
          maxY = line.StartPoint.Y;
        }
        if (line.StartPoint.Y < minY)
        {
          minY = line.StartPoint.Y;
        }
        if (line.EndPoint.Y > maxY)
        {
          maxY = line.EndPoint.Y;
        }
        if (line.EndPoint.Y < minY)
        {
          minY = line.EndPoint.Y;
        }
      }

      // Offset berechnen
      double offsetX = maxX - minX;
      double offsetY;
      double addOX;
      double addOY;
      offsetY = maxY - minY;
      addOX = offsetX * offsetFactor / 2;
      addOY = offsetY * offsetFactor / 2;

      // Offset dauf Größe des Netzes hinzurechnen
      maxX = maxX + addOX;
      minX = minX - addOX;
      maxY = maxY + addOY;
      minY = minY - addOY;

      // Closed ring for an axis-aligned rectangle: the fifth coordinate repeats the first, as a
      // polygon shell requires.
      var points = new CoordinateList();
      points.Add(new Coordinate(minX, minY));
      points.Add(new Coordinate(maxX, minY));
      points.Add(new Coordinate(maxX, maxY));
      points.Add(new Coordinate(minX, maxY));
      points.Add(new Coordinate(minX, minY));

      return GeometryUtils.CreatePolygon(points.ToCoordinateArray());
    }

    private void WriteResults(string targetLayer, ExtranPolygon typ, IThiessenResultPolygonsCollection thiessenResultPolygons)
    {
      // True for Haltungsflaeche, TwEinzugsflaeche and DemopGrades; it selects the layer label
      // text and decides whether the new objects get a pipe reference.
      bool isEf = typ == ExtranPolygon.Haltungsflaeche || typ == ExtranPolygon.TwEinzugsflaeche || typ == ExtranPolygon.DemopGrades;

      TD.TransactionManager mgr = Drawing.MdiActiveDocument.Editor.Document.Database.TransactionManager;

      #region Get resulting layer colorindex

      // Color stays 0 for any type not listed in the switch.
      short color = 0;
      switch (typ)
      {
          case ExtranPolygon.Haltungsflaeche:
              color = ThiessenGlobalSettings.ResultantHFPolygonsColorIndex;
              break;
          case ExtranPolygon.Einzugsflaeche:
              color = ThiessenGlobalSettings.ResultantEFPolygonsColorIndex;
              break;
          case ExtranPolygon.TwEinzugsflaeche:
              color = ThiessenGlobalSettings.ResultantTwEFPolygonsColorIndex;
              break;
          case ExtranPolygon.DemopGrades:
              color = ThiessenGlobalSettings.ResultantBefGradPolygonsColorIndex;
              break;
          case ExtranPolygon.Flurstueck:
              color = ThiessenGlobalSettings.ResultantFlurstueckPolygonsColorIndex;
              break;
      }

      #endregion

      CreateResultLayer(targetLayer, isEf, color);

      // Running piece count per name, so suffixes continue across every polygon and donut piece of
      // the same Oid within this call.
      var cntDict = new Dictionary<string, int>();

      // The timestamp prefix keeps names from separate runs apart, down to the second.
      var nameinfix = DateTime.Now.ToString("ddMMyyyy-HHmmss") + "_";

      foreach (IThiessenResultantPolygon polygon in thiessenResultPolygons.Polygons)
      {
        // polygon name für Fläche, erläuterung: für jede Haltung gibt es n Polygone, bei zusammengesetzten Polygonen bekommt jedes einen Suffix
        string name = nameinfix + polygon.Oid;
        if (!cntDict.ContainsKey(name))
          cntDict.Add(name, 0);
         
        // Both casts expect the builder to return a GeoApiPolygon backed by a GeometryCollection;
        // anything else throws and ends up in the catch in Go.
        var multipolygon = (GeoApiPolygon)polygon.Shape;

        GeometryCollection coll = (GeometryCollection)multipolygon.InternalShape;

        foreach (Geometry g in coll.Geometries)
        {
            // startwert inkrementieren
            var cnt = cntDict[name];
            switch (g)
            {
                case Polygon p:
                {
                    // create or split
                    var polygonen = GeometryUtils.SplitPolygonIfDonut(p);

                    for (int i = 0; i < polygonen.Count; i++)
                    {
                        // Example: Oid 17 with a first polygon split into 3 rings gets names
                        // ..._17, ..._17_1, ..._17_2, and the next polygon of the same Oid starts
                        // at ..._17_3.
                        CreateEinzugsflaeche(polygon.Oid,name,targetLayer,typ, polygonen[i], isEf, i + cnt);
                    }

                    cntDict[name] = cnt + polygonen.Count;
                    break;
                }
                // Members that are not polygons are skipped and do not advance the counter.
                default:
                    continue;
            }
        }
      }
    }

    /// <summary>
    /// cnt 0 adds no suffix, so the first piece keeps the plain name. withAssignment decides
    /// whether HaltungRef is looked up from oid; otherwise it stays null.
    /// </summary>
    private void CreateEinzugsflaeche(int oid, string name, string targetLayer, ExtranPolygon typ, LineString polygon, bool withAssignment, int cnt)
    {
      string ending = cnt > 0 ? $"_{cnt}" : "";
      switch (typ)
      {
          case ExtranPolygon.Haltungsflaeche:
          case ExtranPolygon.Einzugsflaeche:
          case ExtranPolygon.TwEinzugsflaeche:
          {
              var gipsEntity = new GipsEinzugsflaecheDO()
              {
                  HaltungRef = withAssignment ? _projekt.Daten.GetById<RohrDO>(oid): null,
                  Layer = targetLayer,
                  IsEinzugsflaeche = typ == ExtranPolygon.Einzugsflaeche,
                  IsHaltungsflaeche = typ == ExtranPolygon.Haltungsflaeche,
                  IsTwEinzugsflaeche = typ == ExtranPolygon.TwEinzugsflaeche,
                  Geometry = Acad2DotSpatial.ToMultiPolygon(polygon),
                  Name = name + ending
              };
              if (gipsEntity.Geometry != null)
              {
                  // Groesse is the area divided by 10000, i.e. square metres to hectares when
                  // coordinates are in metres; it is left unset when no geometry could be built.
                  gipsEntity.Groesse = gipsEntity.Geometry.Area / 10000;
              }
              _projekt.Daten.AddNew(gipsEntity);
              break;
          }
          case ExtranPolygon.DemopGrades:
          case ExtranPolygon.Flurstueck:
          {
              // Flurstueck objects get neither a layer nor a Groesse here; DemopGrades maps to
              // BeforschungsGrad, Flurstueck to Unbekannt.
              var entity = new FlurstueckDO()
              {
                  HaltungRef = withAssignment ? _projekt.Daten.GetById<RohrDO>(oid) : null,
                  Typ = typ == ExtranPolygon.DemopGrades ? EFlurstueckTyp.BeforschungsGrad : EFlurstueckTyp.Unbekannt,
                  Geometry = Acad2DotSpatial.ToMultiPolygon(polygon),
                  Name = name + ending
              };

              _projekt.Daten.AddNew(entity);
              break;
          }
      }
    }

    /// <summary>
    /// Each active filter builds its own set (an inactive one keeps all pipes), and the three sets
    /// are intersected at the end, so a pipe must pass every active filter.
    /// </summary>
    private List<RohrDO> FilterHaltungen(CmdThiessenSettings settings)
    {
      // explizite Lösung für Transporthaltungen
      List<RohrDO> rohre = settings.TransportHaltungenIgnorieren
        ? _projekt.Daten.GetList<RohrDO>(ent => !ent.Transporthaltung)
        : _projekt.Daten.GetList<RohrDO>();

      // Mengen wegen Möglichkeit von Bereichsausnahme - "IsValid == NULL bis 0,1 m"
      var erg1 = new HashSet<RohrDO>();
      var erg2 = new HashSet<RohrDO>();
      var erg3 = new HashSet<RohrDO>();

      // NoFilter returns the list as loaded, with the transport-pipe exclusion already applied.
      if (settings == null || settings.NoFilter)
      {
        return rohre;
      }

      if (settings.FilterFlags.HasFlag(CmdThiessenSettings.FilterOn.Gruppe))
      {
        GruppeDO gruppe = _projekt.Daten.GetByName<GruppeDO>(settings.Gruppe);
        // When the group belongs to a Metagruppe, membership is tested against the whole
        // Metagruppe rather than the selected group alone.
        MetagruppeDO metaGruppe = gruppe.GetMetagruppe();

        if (metaGruppe != null)
        {
          // Haltungen prüfen, ob sie in der Metagruppe enthalten sind
          erg1.UnionWith(rohre.Where(h => metaGruppe.Contains(_projekt.Daten.GetByName<RohrDO>(h.Name))));
        }
        else
        {
          // Haltungen prüfen, ob sie in der angegebenen Gruppe enthalten sind
          erg1.UnionWith(rohre.Where(h => gruppe.Contains(_projekt.Daten.GetByName<RohrDO>(h.Name))));
        }
      }
      else
      {
        erg1.UnionWith(rohre);
      }

      // Keeps pipes whose Laenge is at least the configured value.
      if (settings.FilterFlags.HasFlag(CmdThiessenSettings.FilterOn.Haltungslaenge))
      {
        // Haltungen prüfen, ob die Toleranz eingehalten wird
        erg2.UnionWith(rohre.Where(h => h.Laenge >= settings.Haltungslaenge));
      }
      else
      {
        erg2.UnionWith(rohre);
      }

      // The Kanalart sets are joined, so ticking SW and RW keeps both kinds; with none ticked erg3
      // stays empty and the final result is empty.
      if (settings.FilterFlags.HasFlag(CmdThiessenSettings.FilterOn.Kanalart))
      {
        // Haltungen prüfen, ob sie eine gewünschte Kanalart haben (kann auch abwählbar sein)
        if (settings.FilterDoSW)
        {
          erg3.UnionWith(rohre.Where(h => h.Kanalart.Equals(EKanalart.Schmutzwasser)));
        }
        if (settings.FilterDoMW)
        {
          erg3.UnionWith(rohre.Where(h => h.Kanalart.Equals(EKanalart.Mischwasser)));
        }
        if (settings.FilterDoRW)
        {
          erg3.UnionWith(rohre.Where(h => h.Kanalart.Equals(EKanalart.Regenwasser)));
        }
      }
      else
      {
        erg3.UnionWith(rohre);
      }

      erg1.IntersectWith(erg2);
      erg1.IntersectWith(erg3);
      
      return erg1.ToList();
    }

    /// <summary>
    /// mappings[k] holds the Id of the k-th pipe, in the same order as the returned lines; a pipe
    /// whose handle has no curve yields a null entry, which keeps the positions aligned.
    /// </summary>
    private List<CmdThiessenLine> GetHaltungsGeometrie(List<RohrDO> haltungen, out int[] mappings)
    {
      mappings = new int[haltungen.Count];
      int i = 0;
      foreach (RohrDO data in haltungen)
      {
        mappings[i++] = data.Id;
      }

      if (!haltungen.Any())
      {
        return new List<CmdThiessenLine>();
      }

      return haltungen.Select(GetDrawingObjectForDO).ToList();
    }

    /// <summary>
    /// Opens one read-only transaction per object and returns null when the handle does not resolve
    /// or the object is not a curve.
    /// </summary>
    private CmdThiessenLine GetDrawingObjectForDO(EvdaniaObjektDO data)
    {
      TD.Database database = Drawing.MdiActiveDocument.Database;

      TD.TransactionManager mgr = database.TransactionManager;
      CmdThiessenLine entity = null;
      using (TD.Transaction trans = mgr.StartTransaction())
      {
        TD.ObjectId oid = Drawing.ObjectIdFromHandle(database, data.Handle);

        if (oid.IsValid)
        {
          TD.Curve curve = trans.GetObject(oid, TD.OpenMode.ForRead) as TD.Curve;

          if (curve != null)
          {
            entity = new CmdThiessenLine(curve.StartPoint, curve.EndPoint);
          }
        }
        trans.Commit();
      }
      return entity;
    }

    /// <summary>
    /// An existing layer with this name is reused unchanged; only a new layer gets the comment,
    /// display text, color and object type. The drawing layer is then created if it does not exist
    /// yet.
    /// </summary>
    private void CreateResultLayer(string layerName, bool hf, short farbe)
    {
      var layer = _projekt.Daten.GetByName<GipsLayerDO>(layerName);
      if (layer == null)
      {
        layer = new GipsLayerDO();
        _projekt.Daten.AddNew(layer);
        layer.Name = layerName;
        layer.Kommentar = string.Format(Resources.CmdThiessenFlaechenGeneriertNachThiessenKommentar, hf ? Resources.CmdThiessenHaltungsflaechen : Resources.CmdThiessenEinzugsflaechen);
        layer.DisplayText = string.Format(Resources.CmdThiessenFlaechenGeneriertNachThiessenDisplayText, hf ? Resources.CmdThiessenHaltungsflaechen : Resources.CmdThiessenEinzugsflaechen);
        layer.ColorIndex = farbe;
        layer.Objekttyp = Gips7Classes.CmdTyp;
      }

      // Write database layer to acad
      Evdania.Acad.Layer.CreateIfNotExists(_projekt.Netz.AcadDatabase, layer, false);
    }

  }
}
