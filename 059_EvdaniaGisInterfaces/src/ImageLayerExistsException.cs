/*
 * Exception that carries no message or data of its own, only the parameterless base constructor.
 */
using System;

namespace Evdania.Gis.Interfaces
{
    public class ImageLayerExistsException : Exception
    {
        public ImageLayerExistsException() : base()
        {
        }
    }
}
