/*
 * Draws a GrundSeitenauslassDO as the base edge drawing plus one extra line in the element color.
 * The line runs from the front X coordinate to the back X coordinate, at the adjusted front and
 * back sole heights.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;

namespace Evdania.Laengsschnitt.Drawing;

internal class GSAuslassDrawer : BaseKantenDrawer
{
	public override Type DrawsType => typeof(GrundSeitenauslassDO);

	public override DrawCalls Draw()
	{
		GrundSeitenauslassDO gsAuslass = DrawingManager!.CurrentElement as GrundSeitenauslassDO;

		DrawCalls calls = base.Draw();
		CreateGSAuslassLine(gsAuslass, calls);
		return calls;
	}

	private DrawCalls CreateGSAuslassLine(GrundSeitenauslassDO gsAuslass, DrawCalls drawCalls)
	{
		double Ho_Vorne = AdjustHeight(SohlhoeheVorne);
		double Ho_Hinten = AdjustHeight(SohlhoeheHinten);
		// The X values come from the manager's CurrentElement state, so that state must be set
		// before Draw runs.
		drawCalls.Add(new LineDrawCall
		{
			Start = new System.Windows.Media.Media3D.Vector3D((float)DrawingManager!.XKoordinateVorne, Ho_Vorne, 0.0),
			End = new System.Windows.Media.Media3D.Vector3D((float)DrawingManager!.XKoordinateHinten, Ho_Hinten, 0.0),
			Color = ColorSet.GetColor(EColorPurpose.ElemColor, DrawingManager!.CurrentElement),
			Entity = gsAuslass
		});
		return drawCalls;
	}
}
