/*
 * Draws pipes, RohrDO, with the inherited profile edge drawing unchanged.
 */
using Evdania.Laengsschnitt.Visuals;
using System;

namespace Evdania.Laengsschnitt.Drawing
{
    class RohrDrawer : KanteProfilDODrawer
    {
        public override Type DrawsType => typeof(Extran.Data.DataObjects.RohrDO);
    }
}
