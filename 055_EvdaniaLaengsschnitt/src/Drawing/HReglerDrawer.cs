/*
 * Registers the KanteProfilDO drawing for HReglerDO elements and adds nothing to it.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;

namespace Evdania.Laengsschnitt.Drawing;

internal class HReglerDrawer : KanteProfilDODrawer
{
	public override Type DrawsType => typeof(HReglerDO);

	public override DrawCalls Draw()
	{
		return base.Draw();
	}
}
