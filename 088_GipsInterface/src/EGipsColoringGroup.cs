namespace Gips.Interface
{
    /// <summary>
    /// Written for the build from its caller (118's MapLine.IsColoringPart, which colours every part of a line whose
    /// GipsNo is the object marker's). No part tells the marker's number; it lies outside the object type numbers of
    /// Gips7Classes (README 088).
    /// </summary>
    public enum EGipsColoringGroup : short
    {
        Objectmarker = 2000
    }
}
