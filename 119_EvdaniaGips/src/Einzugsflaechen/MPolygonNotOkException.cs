/*
 * Exception that carries no message or data beyond the base class.
 */
using System;

namespace Evdania.Gips.Einzugsflaechen
{
    public class MPolygonNotOkException : Exception
    {
        public MPolygonNotOkException() : base()
        {
        }

    }
}
