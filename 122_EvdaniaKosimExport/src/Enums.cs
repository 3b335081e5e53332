/*
 * Structure types and target KOSIM versions the export distinguishes.
 */
namespace Evdania.Kosim.Export
{
    public enum KosimTypBw
    {
        MWB = 0,
        RRB,
        RWB,
        KA
    }
    public enum EKosimVersion
    {
        KOSIM77 = 0,
        KOSIM78
    }
}
