using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Reads fixed-column (Fortran) text records field by field without throwing: a field that
    /// cannot be read gives 0 and leaves its message in <see cref="BaseTextReader.Error"/>.
    /// Each read returns the number of characters taken (0 when nothing could be read).
    /// </summary>
    public class FortranReader : BaseFortranReader
    {
        public FortranReader(string dateiname) : base(dateiname) { }

        public FortranReader(Stream stream) : base(stream) { }

        public FortranReader(string dateiname, Encoding enc) : base(dateiname, enc) { }

        public FortranReader(Stream stream, Encoding enc) : base(stream, enc) { }

        public int A(out string wert, int count)
        {
            return Read(out wert, count);
        }

        public int A(int count)
        {
            return Read(out _, count);
        }

        public int I(out int wert, int count)
        {
            return ReadI(out wert, count);
        }

        public int F(out double wert, int count, int nenner)
        {
            return FloatValue(out wert, count, nenner);
        }
    }
}
