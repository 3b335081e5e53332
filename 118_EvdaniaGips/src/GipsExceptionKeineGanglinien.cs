/*
 * Raised when the time-series query returns no time steps to animate.
 */
using System;

namespace Evdania.Gips
{
    class GipsExceptionKeineGanglinien : Exception
    {
        public GipsExceptionKeineGanglinien() : base()
        {
        }
    }
}
