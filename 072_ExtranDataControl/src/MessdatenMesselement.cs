/*
 * Returns a measured series value at the queried time plus the offset. Valid tells whether a
 * series with the given name was found.
 */
using System;
using Evdania.Extran.Data.DataObjects;

namespace Extran.Data.Control
{
    public class MessdatenMesselement : ModelobjektMesselementWithOffset<MessdatenDO>
    {
        public MessdatenMesselement(string name, TimeSpan offset)
            : base(name, offset)
        {
        }

        public override double GetValue(DateTime zeit)
        {
            return element.SearchValueByTime(zeit + Offset, false);
        }

        public bool Valid => element != null;
    }
}
