/*
 * Concrete settlement type that adds no members to TeileinzugsgebietHec.
 */
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.HECDataObjects
{
    [HEConnectUsable]
    public class SiedlungstypHec : TeileinzugsgebietHec
    {
    }
}
