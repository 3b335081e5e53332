/*
 * Exception that carries only a description message.
 */
using System;

namespace Evdania.Acad
{
    class ClipperException : System.Exception
    {
        public ClipperException(string description): base(description)
        {
        }
    }
}
