/*
 * Defines a parameterless exception type internal to this assembly.
 */
using System;

namespace Evdania.Gis.NeoWMS.Services.NonTiled.WMS
{
    internal class WmsInfoInvalidException : Exception
    {
        public WmsInfoInvalidException() { }
    }
}
