/*
 * Implements the search callbacks of SearchDelegateImpl against the active AutoCAD drawing. They
 * cover picking a point, reading the vertices of a picked polyline into a polygon, taking the link
 * or node currently selected in GipsManager, and prompting from an edge's midpoint. When the point
 * and edge prompts get a form, each prompt runs inside an EditorUserInteraction started for that
 * form, and focus moves to the AutoCAD main window through user32 SetFocus. Afterwards the
 * interaction is ended and the form is refocused. Results come back through ref or out parameters,
 * together with a bool success flag.
 */
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Evdania.Gis.WFSClient.ViewModel;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;
using System.Windows;
using System.Runtime.InteropServices;
using Evdania.Gis.WFSClient;
using NetTopologySuite;
using Autodesk.AutoCAD.Geometry;
using Evdania.HE_Editor.Core.IsyLtg;
using Evdania.Gips.UI.Valves;
using Evdania.Business.Framework;
using Gips.Interface;



namespace ISYLtg.gui.gips
{
  /// <summary>
  /// Has no state of its own; each prompting method fetches MdiActiveDocument at call time, so it
  /// works on whichever drawing is active then.
  /// </summary>
  class AcadDelegate : SearchDelegateImpl
  {

    /// <summary>
    /// Win32 call that gives keyboard focus to a window handle; used to hand input to the AutoCAD
    /// main window before prompting while a form is open.
    /// </summary>
    [DllImport("user32.dll")]
    private static extern IntPtr SetFocus(IntPtr hwnd);
    public AcadDelegate()
      : base()
    {
    }


    /// <summary>
    /// Lets the user pick a point and writes its X and Y into punkt, creating punkt if it is null;
    /// returns false on any prompt status but OK and then leaves punkt unchanged.
    /// </summary>
    public override bool SearchGeomPunkt(System.Windows.Forms.Form form, ref IsyGeomPunktDO punkt)
    {
      bool ok = true;

      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;
      PromptPointOptions ppo = new PromptPointOptions("\n" + Evdania.Gips.Properties.Resources.SearchGeomPunkt_PositionFuerPunktWaehlen);
      // The rubber-band base point is used only when punkt exists and has both Rechtswert and
      // Hochwert; the Point3d is built from its full Position array.
      if (punkt != null)               
        if (punkt.Rechtswert !=null)
          if (punkt.Hochwert!=null)
          {
            ppo.BasePoint = new Autodesk.AutoCAD.Geometry.Point3d(punkt.Position);
            ppo.UseBasePoint = true;
          }
       
      PromptPointResult ppr = null;
      EditorUserInteraction eui = null;
      if (form != null)
      {
        // The interaction must be ended after GetPoint, which happens under the same form != null
        // test.
        eui = EditorExtension.StartUserInteraction(ed, form);
        SetFocus(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle);

      }
      ppr = ed.GetPoint(ppo);
      if (form != null)
        eui.End();

      if (ppr.Status == PromptStatus.OK)
      {
        if (punkt == null)
        {
          punkt = new IsyGeomPunktDO();
        }
        // Only X and Y are kept and the picked Z is dropped; Hoehengenst and Lagegest are cleared
        // to null on every successful pick.
        punkt.RechtswertRound = ppr.Value.X;
        punkt.HochwertRound = ppr.Value.Y;
        punkt.Hoehengenst = null;
        punkt.Lagegest = null;
        ok = true;
      } else { ok = false; }
      if (form != null)
        form.Focus();
      return ok;
    }

    /// <summary>
    /// Punkt/Polygon aus Polylinie oder Hydraulischer-Pfad auswählen
    /// </summary>
    /// <param name="polygon">Polygon, in das die Koordinaten gelesen werden
    /// Ist {polygon.Punkte=null oder polygon == null, wird eine neue Liste angelegt; sonst wird Liste gelöscht)</param>
    /// <returns>
    /// <list type="bullet">
    /// <item>true</item>
    /// <item>false</item>
    /// </list>
    ///</returns>
    public override bool SearchGeomPolyline(System.Windows.Forms.Form form, ref IsyGeomPolygonDO polygon, Gips7Classes typ)
    {
      // ok stays true when the picked id is invalid or null, so the method then returns true
      // without touching polygon.
      bool ok = true;

      Autodesk.AutoCAD.Windows.Window AcadWindow = Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow;
      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;


      String nachricht = "";
      Evdania.Gips.ResourceSwitcher.Use(() =>
      {
        nachricht = Evdania.Gips.Properties.Resources.PolylinieAuswaehlen;
      });

      ed.WriteMessage("\n" + nachricht);


      PromptSelectionResult sr = null;

      PromptSelectionOptions opts = new PromptSelectionOptions();
      opts.SingleOnly = true;

      // DXF or-group filter: only entities of type LWPOLYLINE or POLYLINE can be selected;
      // POLYLINE covers both 2D and 3D polylines, which the branches below tell apart.
      TypedValue[] tvList = new TypedValue[] { new TypedValue((int)DxfCode.Operator, "<or"), new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.Start, "POLYLINE"), new TypedValue((int)DxfCode.Operator, "or>") };
      SelectionFilter selFilter = new SelectionFilter(tvList);

      // Re-prompts on every status other than OK or Cancel, such as an empty pick, and refocuses
      // AutoCAD each time; only Cancel leaves the loop without a selection.
      do
      {
        SetFocus(AcadWindow.Handle);
        sr = ed.GetSelection(opts, selFilter);
      }
      while (sr.Status != PromptStatus.OK && sr.Status != PromptStatus.Cancel);

      if (sr.Status != PromptStatus.OK)
      {
        return false;
      }



      // SingleOnly ends the selection after one pick, so the first id is the chosen polyline.
      ObjectId pLinId = sr.Value.GetObjectIds()[0];
      if ((pLinId.IsValid) && (!pLinId.IsNull))
      {

        Transaction myT = null;
        myT = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();

        try
        {
          bool closed = false;
          DBObject pLinDBObject = myT.GetObject(pLinId, OpenMode.ForRead);
          RXClass pLinDBObjektClass = pLinDBObject.GetRXClass();
          // polygon is created if it is null, and an existing point list is cleared, so points
          // from an earlier use never mix with the new ones.
          if (polygon == null)
            polygon = new IsyGeomPolygonDO();
          if (polygon.Punkte == null)
            polygon.Punkte = new List<IsyGeomPunktDO>();
          else
            polygon.Punkte.Clear();


          // Exact RXClass comparison: an entity of any other class leaves Punkte empty and the
          // polygon is stored as open.
          if (pLinDBObjektClass == RXObject.GetClass(typeof(Polyline)))
          {
            Polyline p = (Polyline)pLinDBObject;
            for (int pos = 0; pos < p.NumberOfVertices; pos++)
            {
              IsyGeomPunktDO punkt = new IsyGeomPunktDO();

              punkt.Position = p.GetPoint3dAt(pos).ToArray();
              polygon.Punkte.Add(punkt);
              // Only lightweight polylines, and only for IsyLeitungDO, get PktattrAbw "LHP" on
              // each vertex; the 2D and 3D branches never set it.
              if (typ == Gips7Classes.IsyLeitungDO)
              {
                punkt.PktattrAbw = "LHP";
              }
            }
            if (p.Closed)
            {
              closed = true;
            }

          }

          else if (pLinDBObjektClass == RXObject.GetClass(typeof(Polyline2d)))
          {

            Polyline2d p = (Polyline2d)pLinDBObject;
            System.Collections.IEnumerator en = p.GetEnumerator();
            Vertex2d v = null;
            while (en.MoveNext())
            {
              // Polyline2d enumerates vertex ObjectIds, so each vertex is opened through the same
              // transaction; Z comes from the polyline's Elevation, not from the vertex.
              v = (Vertex2d)myT.GetObject((ObjectId)en.Current, OpenMode.ForRead);

              Point3d p3D = new Point3d(v.Position.X, v.Position.Y, p.Elevation);
              IsyGeomPunktDO punkt = new IsyGeomPunktDO();
              punkt.Position = p3D.ToArray();
              polygon.Punkte.Add(punkt);
            }
            if (p.Closed)
            {
              closed = true;
            }

          }
          else if (pLinDBObjektClass == RXObject.GetClass(typeof(Polyline3d)))
          {

            Polyline3d p = (Polyline3d)pLinDBObject;
            System.Collections.IEnumerator en = p.GetEnumerator();
            PolylineVertex3d v = null;
            while (en.MoveNext())
            {
              v = (PolylineVertex3d)myT.GetObject((ObjectId)en.Current, OpenMode.ForRead);
              IsyGeomPunktDO punkt = new IsyGeomPunktDO();
              punkt.Position = v.Position.ToArray();
              polygon.Punkte.Add(punkt);
            }
            if (p.Closed)
            {
              closed = true;
            }
          }

          // A closed shape gets Polygonart 2 and its first point appended again as the same
          // object; a closed square of 4 vertices thus ends with 5 points, the last identical to
          // the first. Open shapes get 3.
          if (closed)
          {
            polygon.Polygonart = 2;
            //Polygon schliessen
            polygon.Punkte.Add(polygon.Punkte[0]);
          }
          else
          {
            polygon.Polygonart = 3;
          }

          // createKanten runs after the commit, on the finished point list including any closing
          // point.
          myT.Commit();
          myT.Dispose();
          polygon.createKanten();
        }
        catch (System.Exception e)
        {
          // A failure while reading shows the message and returns false; polygon may then already
          // hold a cleared or partly filled list.
          System.Windows.Forms.MessageBox.Show(e.Message);
          ok = false;
        }

      }
      form.Focus();
      return ok;
    }






    /// <summary>
    /// Takes the link selected in GipsManager; returns false when the manager does not report a
    /// single selected link or returns null for it.
    /// </summary>
    public override bool SearchKante(out EvdaniaObjektDO kante)
    {
      kante = null;
      if (GipsManager.Manager.IsSingleIsyLinkSelected<EvdaniaObjektDO>() == false)
      {
        return false;
      }

      kante = GipsManager.Manager.GetSelectedIsyLink();
      return (kante != null);



    }
    /// <summary>
    /// Same pattern for nodes: the single-selection check uses EvdaniaObjektDO as type argument,
    /// and the node comes from GetSelectedIsyNode.
    /// </summary>
    public override bool SearchKnoten(out IsyStammKnotenTypeDO knoten)
    {
      knoten = null;
      if (GipsManager.Manager.IsSingleIsyNodeSelected<EvdaniaObjektDO>() == false)
      {
        return false;
      }

      knoten = GipsManager.Manager.GetSelectedIsyNode();
      return (knoten != null);



    }

    public override bool SearchGeomPunktOnLine(System.Windows.Forms.Form form, ref IsyGeomPunktDO punkt)
    {
      System.Windows.Forms.MessageBox.Show("SearchGeomPunktOnLine");
      return false;
    }


    /// <summary>
    /// Prompts for a point with the midpoint of kante's start and end as base point, so a
    /// rubber-band line runs from the edge's middle; the prompt result is not used.
    /// </summary>
    public override void ShowGeomKante(System.Windows.Forms.Form form, IsyGeomKanteDO kante)
    {
      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;
      IsyGeomPunktDO ort = kante.Start.Mitte(kante.Ende);
      PromptPointOptions ppo = new PromptPointOptions("");
      if (ort != null)
        if (ort.Rechtswert != null)
          if (ort.Hochwert != null)
          {
            ppo.BasePoint = new Autodesk.AutoCAD.Geometry.Point3d(ort.Position);
            ppo.UseBasePoint = true;
          }
      EditorUserInteraction eui = null;
      if (form != null)
      {
        eui = EditorExtension.StartUserInteraction(ed, form);
        SetFocus(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle);

      }
      PromptPointResult ppr = ed.GetPoint(ppo);

      if (form != null)
        eui.End();
    }



  }

}
