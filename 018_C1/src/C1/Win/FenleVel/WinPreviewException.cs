/*
 * Internal exception that carries only a message passed to Exception.
 */
using System;

namespace C1.Win.FenleVel
{
    internal class WinPreviewException : Exception
    {
        public WinPreviewException(string text)
            : base(text)
        {
        }
    }
}
