/*
 * Extension that gives a RohrDO's flow time as Laenge divided by the absolute speed, so Laenge 120
 * with v -2 gives 60.
 */
using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.Assistenten
{
    /// <summary>
    /// Helferklasse für den DialogHE_Editor.Core.Assistenten.FrmLaengsteFliesszeitAssistent
    /// </summary>
    internal static class KanteFliesszeitAssistentExt
    {
        #region Klassen-Methoden

        internal static double GetFliesszeit(this RohrDO rohr, double v)
        {
            return rohr.Laenge / Math.Abs(v);
        }

        #endregion
    }
}
