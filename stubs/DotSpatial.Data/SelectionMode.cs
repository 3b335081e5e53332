// Part of the DotSpatial.Data stand-in: how a selection box picks features.
namespace DotSpatial.Data
{
    public enum SelectionMode
    {
        /// <summary>The feature's envelope meets the box.</summary>
        IntersectsExtent,
        /// <summary>The feature meets the box itself.</summary>
        Intersects,
        /// <summary>Points and lines by the tolerant box, polygons by the exact one.</summary>
        ModerateSelection,
        /// <summary>The feature lies within the box.</summary>
        Contains
    }
}
