/*
 * Lets the user redraw the geometry of a structure or a pipe in the net view and writes the result
 * back. Each Go builds a helper from whichever caller was passed to the constructor, and calls
 * NetzplanAktion(true) before the drawing and NetzplanAktion(false) after it. For a structure,
 * GetPolylineArea fills the geometry, number, area and message through ref parameters. Only an
 * accepted MultiPolygon with enough area is stored and sent to UpdateEntities. SearchDelegateImpl
 * and SearchDelegateImpl2 are base classes whose search methods return false or null unless a
 * subclass overrides them.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using evdania.Gui.Wpf;
using NetTopologySuite.Geometries;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.IsyLtg
{
	class IsyTakePolyline
	{
		Form _callingForm = null;
		IViewModelForFensterliste _callingViewModel = null;
		public IsyTakePolyline(Form callingForm)
		{
			_callingForm = callingForm;
		}
		public IsyTakePolyline(IViewModelForFensterliste callingForm)
		{
			_callingViewModel = callingForm;
		}

		public void Go(IsyBauwerkDO bauwerk)
		{
			long? pGipsNo = null;
			object geometry = bauwerk.Geometry2;
			double ImpFlaeche = 0;
			string ImpMelding = "";

      // Each constructor sets only one of the two caller fields, so the form is used when it was
      // given and the view model otherwise.
      var GipsHelperCheck = _callingForm != null ? new HelperClassDialog.GipsCallingFormHelper(_callingForm) : new HelperClassDialog.GipsCallingFormHelper(_callingViewModel);
      GipsHelperCheck.NetzplanAktion(true);
      bool show = EditorManager.Manager.NetzansichtOwner.GetPolylineArea(ref geometry, ref pGipsNo, ref ImpFlaeche, ref ImpMelding, bauwerk.GipsNo, bauwerk.Name, true);
      if (show)
      {
        var poly = geometry as MultiPolygon;
        if (poly != null)
        {
          // A result is kept only if its area is above 0.001 and a number came back. For example,
          // an area of 0.0005 leaves Geometry2 unchanged.
          if (ImpFlaeche > 0.001 && pGipsNo != null)
          {
            bauwerk.Geometry2 = poly;
            // UpdateEntities takes a list, so the single structure is wrapped in one.
            var bauwerkliste = new List<EvdaniaObjektDO> { bauwerk };
            EditorManager.Manager.NetzansichtOwner.UpdateEntities(bauwerkliste, true);
          }
        }
      }
      GipsHelperCheck.NetzplanAktion(false);
    }

    public void Go(IsyLeitungDO leitung)
		{
			var GipsHelperCheck = _callingForm != null ? new HelperClassDialog.GipsCallingFormHelper(_callingForm) : new HelperClassDialog.GipsCallingFormHelper(_callingViewModel);
			GipsHelperCheck.NetzplanAktion(true);
			using (new ResourceSwitcherGips())
			{
				// Nothing is changed when the net view owner does not implement IGipsManager, but
				// NetzplanAktion is still called with true and then false.
				if (EditorManager.Manager.NetzansichtOwner is IGipsManager gm)
					gm.UserChangeGeometry(leitung);
			}
			GipsHelperCheck.NetzplanAktion(false);
		}
	}

	/// <summary>
	/// Every method here reports "not found": it returns false, or sets its out value to null, or
	/// does nothing.
	/// </summary>
	public class SearchDelegateImpl
	{
		public virtual bool SearchGeomPunkt(Form form, ref IsyGeomPunktDO punkt)
		{
			return false;
		}

		public virtual bool SearchGeomKante(Form form, ref IsyGeomKanteDO kante, int iWomit)
		{
			return false;
		}

    public virtual bool SearchGeomPolyline(Form form, ref IsyGeomPolygonDO polygon, global::Gips.Interface.Gips7Classes typ)
    {
      return false;
    }

		public virtual bool SearchKnoten(out IsyStammKnotenTypeDO knoten)
		{
			knoten = null;
			return false;
		}

		public virtual bool SearchKante(out EvdaniaObjektDO kante)
		{
			kante = null;
			return false;
		}

    public virtual bool SearchGeomPunktOnLine(Form form, ref IsyGeomPunktDO punkt)
    {
      return false;
    }

    public virtual void ShowGeomKante(Form form, IsyGeomKanteDO kante)
    {
      
    }
  }

  /// <summary>
  /// Same defaults as SearchDelegateImpl, but the point, edge and ring searches return
  /// NetTopologySuite geometries directly, with null meaning none.
  /// </summary>
  public class SearchDelegateImpl2
  {
    public virtual Point SearchPunkt(Form form, Point basePoint)
    {
      return null;
    }

    public virtual LineString SearchKante(Form form)
    {
      return null;
    }

    public virtual MultiPolygon SearchRing(Form form)
    {
      return null;
    }

    public virtual bool SearchKnoten(out IsyStammKnotenTypeDO knoten)
    {
      knoten = null;
      return false;
    }

    public virtual bool SearchKante(out EvdaniaObjektDO kante)
    {
      kante = null;
      return false;
    }

  }
}
