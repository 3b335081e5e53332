/*
 * Holds the hit area that HitTester selected and its distance, which is 0 when the point was
 * contained.
 */
using System.ComponentModel;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HitResult
    {
        public IHitArea Area
        {
            get;
            set;
        }

        public double Distance
        {
            get;
            set;
        }
    }
}
