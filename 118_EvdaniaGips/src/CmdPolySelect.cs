/*
 * Builds an editor selection from a lightweight polyline the user picks. Go rejects polylines with
 * bulges or self-intersections and asks for a crossing, window or fence mode.
 * GenSelectionFromPolyline then runs the matching editor selection over the polyline's vertices
 * and makes the result, minus the polyline itself, the implied selection. PolylineHelper holds the
 * self-intersection test and the mode enum.
 */
using System;
using System.Windows;

using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Teigha.Runtime;
using Teigha.Geometry;

namespace Evdania.Gips
{
  internal class CmdPolySelect
  {
    public static void Go()
    {
      ObjectId polylineId = PromptPolylineSelection();

      if (polylineId == ObjectId.Null) return;
      Database db = HostApplicationServices.WorkingDatabase;

      using (Transaction txt = db.TransactionManager.StartTransaction())
      {
        Polyline polyline = txt.GetObject(polylineId, OpenMode.ForWrite) as Polyline;

        // A null result means the picked entity is not a lightweight Polyline. That case, bulges
        // and a self-intersection all show the same message and end the command.
        if (polyline == null ||
           (polyline != null && polyline.HasBulges) ||
           (polyline != null && PolylineHelper.IsSelfIntersecting(ref polyline)))
        {
          System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdPolySelect_PolylinieCheckMeldung);
          txt.Commit();
          return;
        }

        PolylineHelper.PolylineSelectionMode selectionMode;

        if (!PromptPolylineSelectionOptions(out selectionMode)) return;

        GenSelectionFromPolyline(polyline, selectionMode);
        txt.Commit();
      }
    }

    /// <summary>
    /// Keyword texts come from the localized resources, and the answer is compared against them to
    /// set mode. Any OK answer returns true; a string matching none of the three leaves mode at
    /// Null, for which GenSelectionFromPolyline selects nothing.
    /// </summary>
    private static bool PromptPolylineSelectionOptions(out PolylineHelper.PolylineSelectionMode mode)
    {
      string kreuzend = Properties.Resources.Kreuzend;
      string innerhalb = Properties.Resources.Innerhalb;
      string zaun = Properties.Resources.Zaun;

      PromptKeywordOptions keywordoptions = new PromptKeywordOptions(Properties.Resources.promptSelectionMode);
      keywordoptions.Keywords.Add(kreuzend);
      keywordoptions.Keywords.Add(innerhalb);
      keywordoptions.Keywords.Add(zaun);
      keywordoptions.AllowNone = false;

      PromptResult result = Drawing.MdiActiveDocument.Editor.GetKeywords(keywordoptions);

      mode = PolylineHelper.PolylineSelectionMode.Null;
      if (result.Status == PromptStatus.OK)
      {
        if (result.StringResult == kreuzend) mode = PolylineHelper.PolylineSelectionMode.Kreuzend;
        else if (result.StringResult == innerhalb) mode = PolylineHelper.PolylineSelectionMode.Innerhalb;
        else if (result.StringResult == zaun) mode = PolylineHelper.PolylineSelectionMode.Zaun;
        return true;
      }
      return false;
    }

    private static void GenSelectionFromPolyline(Polyline polyline, PolylineHelper.PolylineSelectionMode selectionMode)
    {
      if (!checkPolyline(ref polyline, false, selectionMode)) return;
      Editor ed = Drawing.MdiActiveDocument.Editor;
      if (polyline.NumberOfVertices != 0)
      {
        SelectionSet selSet = null;

        switch (selectionMode)
        {
          case PolylineHelper.PolylineSelectionMode.Innerhalb:
            // Each selection gets the vertices in reverse order, with the first point repeated at
            // the end when the polyline is closed (see GetPointsFromPolyline).
            selSet = ed.SelectWindowPolygon(GetPointsFromPolyline(polyline, true)).Value;
            break;
          case PolylineHelper.PolylineSelectionMode.Kreuzend:
            selSet = ed.SelectCrossingPolygon(GetPointsFromPolyline(polyline, true)).Value;
            break;
          case PolylineHelper.PolylineSelectionMode.Zaun:
            selSet = ed.SelectFence(GetPointsFromPolyline(polyline, true)).Value;
            break;
        }

        // An empty result, or the Null mode that has no case above, leaves the implied selection
        // unchanged.
        if (selSet == null || selSet.Count == 0) return;
                
        // The array is sized for the whole set, the picked polyline is left out, and the filled
        // part is copied into an array of exact size. For example, 5 selected objects including
        // the polyline give 4 ids.
        ObjectId[] gesamtIDs = new ObjectId[selSet.Count];
        int selected = 0; 

        foreach (SelectedObject selectedObject in selSet)
        {
          //Selektierte Id der Polylinie ignorieren
          if (selectedObject.ObjectId != polyline.ObjectId)
            gesamtIDs[selected++] = selectedObject.ObjectId;
        }
        ObjectId[] selectedIDs = new ObjectId[selected];
        Array.Copy(gesamtIDs, selectedIDs, selected);

        // SetImpliedSelection makes these objects the pickfirst selection for the next command.
        ed.SetImpliedSelection(selectedIDs);
      }
    }

    /// <summary>
    /// Vertices are added from last to first. For example, a closed polyline A, B, C yields C, B,
    /// A, C when duplicateFirstAndLastPoint is set. An open polyline, or one whose first and last
    /// points already coincide, is not extended.
    /// </summary>
    private static Point3dCollection GetPointsFromPolyline(Polyline line, bool duplicateFirstAndLastPoint = false)
    {
      Point3dCollection points = new Point3dCollection();

      for (int i = line.NumberOfVertices - 1; i >= 0; i--)
      {
        points.Add(line.GetPoint3dAt(i));
      }

      if (duplicateFirstAndLastPoint)
      {
        if (!points[0].Equals(points[points.Count - 1]) && line.Closed) points.Add(points[0]);
      }

      return points;
    }

    private static ObjectId PromptPolylineSelection()
    {
      ObjectId ret = ObjectId.Null;
      Document doc = Drawing.MdiActiveDocument;
      Editor ed = doc.Editor;
      // The prompt runs inside ResourceSwitcher.Use. The lambda writes the picked id into ret,
      // which stays ObjectId.Null unless the prompt ends OK.
      Action action = () =>
      {
        PromptEntityOptions peo = new PromptEntityOptions(Properties.Resources.promptSelectPolyline);
        peo.SetRejectMessage(Properties.Resources.promptSelectPolylineRejectMsg);
        PromptEntityResult pres = ed.GetEntity(peo);
        if (pres.Status == PromptStatus.OK)
        {
          ret = pres.ObjectId;
        }
        return;
      };
      ResourceSwitcher.Use(action);

      return ret;
    }

    /// <summary>
    /// Only the window and crossing modes require the Closed flag; for fence any polyline passes.
    /// </summary>
    private static bool checkPolyline(ref Polyline selectedPolyline, bool closePolyline, PolylineHelper.PolylineSelectionMode selectionMode)
    {
      if (selectionMode.Equals(PolylineHelper.PolylineSelectionMode.Innerhalb) ||
          selectionMode.Equals(PolylineHelper.PolylineSelectionMode.Kreuzend))
      {
        if (!selectedPolyline.Closed)
        {
          System.Windows.Forms.MessageBox.Show(Properties.Resources.CmdPolySelect_PolylinieClosedCheckMeldung);
          return false;
        }
      }
      return true;
    }

    private static class PolylineHelper
    {
      private const double Epsilon = 0.001;

      public static void ClosePolyline(ref Polyline line)
      {
        if (!line.Closed)
        {
          line.Closed = true;
        }
      }

      /// <summary>
      /// Polylines with fewer than 4 vertices are reported as not self-intersecting. Otherwise the
      /// polyline is closed temporarily, converted to a Polyline2d and turned into regions. Exactly
      /// one region counts as a simple polygon, while a null result, several regions or an
      /// exception count as self-intersecting. The Closed flag is restored afterwards, so the line
      /// must be open for write.
      /// </summary>
      public static bool IsSelfIntersecting(ref Polyline line)
      {
        if (line.NumberOfVertices < 4) return false;

        bool wasClosed = line.Closed;
        line.Closed = true;
        bool isValidPolygon = true; ;
        Polyline2d line2d = line.ConvertTo(false);
        DBObjectCollection dBObjects = new DBObjectCollection();
        dBObjects.Add(line2d);

        try
        {
          DBObjectCollection regions = Region.CreateFromCurves(dBObjects);
          if (regions != null)
          {
            if (regions.Count == 1)
            {
              isValidPolygon = true;
            }
            else
            {
              isValidPolygon = false;
            }
            // The regions are never added to the database and are disposed here.
            foreach (DBObject region in regions)
            {
              region.Dispose();
            }
          }
          else
          {
            isValidPolygon = false;
          }
        }
        catch (System.Exception)
        {
          isValidPolygon = false;
        }
        finally
        {
          line2d.Dispose();
        }

        line.Closed = wasClosed;
        return !isValidPolygon;
      }

      /// <summary>
      /// Null marks an answer that matched no keyword.
      /// </summary>
      public enum PolylineSelectionMode
      {
        Kreuzend,
        Innerhalb,
        Zaun,
        Null
      }
    }
  }
}
