/*
 * Implements SearchDelegateImpl2 for AutoCAD and returns NetTopologySuite geometries instead of
 * filling data objects. SearchPunkt prompts the way AcadDelegate does: an optional base point, an
 * EditorUserInteraction for a given form, SetFocus on the AutoCAD main window, and the form
 * refocused afterwards. The link and node searches rely on the selection held by GipsManager. The
 * line and ring searches only refocus the form and return null.
 */
using NetTopologySuite.Geometries;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using System;
using System.Drawing;
using System.Linq.Expressions;
using Evdania.Gis.WFSClient.ViewModel;
using NetTopologySuite.IO;
using System.Windows;
using System.Runtime.InteropServices;
using Evdania.Gis.WFSClient;
using NetTopologySuite;
using Autodesk.AutoCAD.Geometry;
using Evdania.HE_Editor.Core.IsyLtg;
using Evdania.Gips.UI.Valves;
using Evdania.Business.Framework;
using Point = NetTopologySuite.Geometries.Point;



namespace ISYLtg.gui.gips
{
  class AcadDelegate2 : SearchDelegateImpl2
  {

    [DllImport("user32.dll")]
    private static extern IntPtr SetFocus(IntPtr hwnd);
    public AcadDelegate2()
      : base()
    {
    }


    /// <summary>
    /// Returns null unless the prompt status is OK; otherwise it returns a new point with the
    /// picked X and Y and Z left at 0, even when basePoint had a Z.
    /// </summary>
    public override Point SearchPunkt(System.Windows.Forms.Form form, Point basePoint)
    {
      Point point = null;

      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;
      PromptPointOptions ppo = new PromptPointOptions("\n" + Evdania.Gips.Properties.Resources.SearchGeomPunkt_PositionFuerPunktWaehlen);

      if (basePoint != null)
      {
        // Unlike AcadDelegate, the base point is set whenever basePoint is non-null and carries
        // its Z.
        ppo.BasePoint = new Autodesk.AutoCAD.Geometry.Point3d(basePoint.X, basePoint.Y, basePoint.Z);
        ppo.UseBasePoint = true;
      }

      PromptPointResult ppr = null;
      EditorUserInteraction eui = null;
      if (form != null)
      {
        eui = EditorExtension.StartUserInteraction(ed, form);
        SetFocus(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow.Handle);

      }
      ppr = ed.GetPoint(ppo);
      if (form != null)
        eui.End();

      if (ppr.Status == PromptStatus.OK)
      {
        if (point == null)
        {
          point = new Point(0, 0, 0);
        }
        point.X = ppr.Value.X;
        point.Y = ppr.Value.Y;
      }
      if (form != null)
        form.Focus();
      return point;
    }

    public override LineString SearchKante(System.Windows.Forms.Form form)
    {
      form.Focus();
      return null;
    }

    public override MultiPolygon SearchRing(System.Windows.Forms.Form form)
    {
      form.Focus();
      return null;
    }



    /// <summary>
    /// Takes the single link selected in GipsManager; otherwise returns false with kante set to
    /// null.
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
    /// Same as the link search, for the selected node.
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





  }

}
