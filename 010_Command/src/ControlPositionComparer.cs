/*
 * Orders controls docked in a C1CommandDock by top edge, then left edge; a pair where either
 * parent isn't a dock compares equal.
 */
using System.Collections;
using System.Windows.Forms;
using C1.Win.Command;

internal class ControlPositionComparer : IComparer
{
	int IComparer.Compare(object a, object b)
	{
		Control ac = a as Control;
		Control bc = b as Control;

		C1CommandDock ad = ac.Parent as C1CommandDock;
		C1CommandDock be = bc.Parent as C1CommandDock;

		int ae = 0;

		if (ad != null && be != null)
		{
			// Tops 10 and 30 give -20, so a sorts first.
			ae = ac.Bounds.Top - bc.Bounds.Top;
			if (ae == 0)
				ae = ac.Bounds.Left - bc.Bounds.Left;
		}

		return ae;
	}
}
