using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// With DoubleAsSingle set, doubles are written as 4-byte floats, which changes the record
    /// layout and loses precision.
    /// </summary>
    public class BINWriter : BinaryWriter
    {
        private bool doubleAsSingle = false;

        // Summary:
        //     Initializes a new instance of the System.IO.BinaryWriter class that writes
        //     to a stream.
        public BINWriter() : base() { }

        public BINWriter(Stream stream, Encoding encoding)
            : base(stream, encoding)
        {
        }


        /// <summary>
        /// The property is private and nothing in the class sets it, so doubles are written in full
        /// as 8 bytes.
        /// </summary>
        private bool DoubleAsSingle
        {
            get { return doubleAsSingle; }
            set { doubleAsSingle = value; }
        }

        public override void Write(double value)
        {
            if (doubleAsSingle)
            {
                base.Write((float)value);
            }
            else
            {
                // Normal Case
                base.Write(value);
            }
        }

    }
}
