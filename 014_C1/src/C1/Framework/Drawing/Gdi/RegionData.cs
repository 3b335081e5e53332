using System;
using System.Drawing;

namespace C1.Framework.Drawing.Gdi
{
    /// <summary>
    /// Represents a Graphics Device Interface (GDI) region data.
    /// </summary>
    public sealed class RegionData
    {
        private byte[] _byteData;
        internal byte[] Data { get { return _byteData; } }
        internal RegionData(byte[] data)
        {
            if (data == null||data.Length==0) throw new ArgumentNullException();
            _byteData = data;
        }
    }
}
