namespace Evdania.Gips
{
    /// <summary>
    /// Lets a type supply its bounding box as a GipsAaBb.
    /// </summary>
    internal interface IHasBoundingBox
    {
        GipsAaBb GetAaBb();
    }
}
