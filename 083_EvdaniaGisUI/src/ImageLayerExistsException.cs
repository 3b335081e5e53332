using System;
using DotSpatial.Data;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Exception thrown when a layer is tried to be added twice.
    /// </summary>
    public class ImageLayerExistsException : Exception
    {
        /// <summary>
        /// Carries no message; the exception type alone signals the duplicate.
        /// </summary>
        public ImageLayerExistsException() : base()
        {
        }
    }
}
