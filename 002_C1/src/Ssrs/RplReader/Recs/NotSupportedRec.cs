/*
 * Record whose Read always throws NotSupportedException, aborting any parse that reaches it.
 */
using System;

namespace C1.Ssrs.RplReader.Recs
{
    public class NotSupportedRec : RplRec
    {
        protected override void Read(RplReader rr)
        {
            throw new NotSupportedException();
        }
    }
}
