/*
 * Requires implementers to supply two corner points, top-left and bottom-right, as PointF values.
 */
using System.Drawing;

namespace Evdania.Gui.Controls
{
	public interface INetzansichtHintergrundbild
	{
		PointF GetNetzKoordinateObenLinks();
		PointF GetNetzKoordinateUntenRechts();
	}
}
