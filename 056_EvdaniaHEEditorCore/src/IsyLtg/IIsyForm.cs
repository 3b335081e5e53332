/*
 * Declares what a form offers to geometry editing (change notification, redraw requests and a
 * search-callback holder), plus delegate types that search geometry for a form and report success
 * as a bool.
 */
namespace Evdania.HE_Editor.Core.IsyLtg;

using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;

public interface IIsyForm
{
    void GeometrieChanged(bool bChanged);

    void AktualisiereZeichnung(bool bClosed);

    SearchDelegateImpl SearchDelegates { get; }
}

/// <summary>
/// The polygon is passed by ref, so a callee can replace the caller's object.
/// </summary>
public delegate bool SearchGeomPolylineDelegate(Form form, ref IsyGeomPolygonDO polygon, global::Gips.Interface.Gips7Classes typ);

public delegate bool SearchGeomPunktDelegate(Form form, ref IsyGeomPunktDO punkt);

public delegate bool SearchGeomPunktOnLineDelegate(Form form, ref IsyGeomPunktDO punkt);

/// <summary>
/// Any callee must assign both out values, even when it returns false.
/// </summary>
public delegate bool SearchKnotenDelegate(Form form, string strPrompt, out string strObjektbezeichnung, out int iKnotenType);

public delegate bool SearchKanteDelegate(Form form, string strPrompt, out string strObjektbezeichnung, out int iKantenType);

public delegate bool SearchGeomKanteDelegate(Form form, ref IsyGeomKanteDO kante, int iWomit);

public delegate void ShowGeomKanteDelegate(Form form, IsyGeomKanteDO kante);
