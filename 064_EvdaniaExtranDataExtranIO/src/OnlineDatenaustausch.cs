/*
 * Plain settable record of one exchanged value: name, time stamp, related object and number, none
 * of them checked.
 */
using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    public class OnlineDatenaustausch
    {
        #region Properties

        public String Name { get; set; }

        public DateTime Timestamp { get; set; }

        public EvdaniaObjektDO Element { get; set; }

        public double Value { get; set; }

        #endregion
    }
}
