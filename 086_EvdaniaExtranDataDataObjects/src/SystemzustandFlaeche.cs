/*
 * Holds an area's state values and two fixed-capacity arrays, and stores them in a binary stream.
 * Each Write method has a Read counterpart that must consume the same fields in the same order.
 * The Unbef pair wraps the Bef pair and appends two doubles. All four methods do nothing when
 * fileVersion is below 3.
 */
using System.IO;

namespace Evdania.Extran.Data.DataObjects
{
    public class SystemzustandFlaeche
    {
        public double VBi;
        public double EpsMi;
        public double Alpha;
        public bool IsDirektBTm1;
        public int ArrSize;
        public const int MaxArraySize = 5;
        public double[] K1;
        public double[] K2;

        public double AktTimestep = 0; //für die diskretisierung dieser Element wird eine kleinerer zeitschritt verwendet
        public double AktInfiltr = 0;

        public SystemzustandFlaeche(int anzahlSpeicher)
        {
            ArrSize = anzahlSpeicher;
            // Both arrays always get MaxArraySize slots, whatever anzahlSpeicher is.
            K1 = new double[MaxArraySize];
            K2 = new double[MaxArraySize];
        }

        public void WriteBef(BinaryWriter datei, int fileVersion)
        {
            if (fileVersion < 3) return;

            datei.Write(VBi);
            datei.Write(EpsMi);
            datei.Write(Alpha);
            datei.Write(IsDirektBTm1);

            //7.8.260/7.9.282
            datei.Write(ArrSize);
            //7.8.260/7.9.282

            for (int i = 0; i <= ArrSize && i < MaxArraySize; i++)
            {
                // Writes ArrSize + 1 entries, capped at five: ArrSize 2 writes K1[0] to K1[2], and
                // ArrSize 4 or more writes all five.
                datei.Write(K1[i]);
            }
            for (int i = 0; i <= ArrSize && i < MaxArraySize; i++)
            {
                datei.Write(K2[i]);
            }
        }

        public void WriteUnbef(BinaryWriter datei, int fileVersion)
        {
            if (fileVersion < 3) return;

            WriteBef(datei, fileVersion);

            // These two doubles follow the Bef record, in the same order that ReadUnbef reads them
            // back.
            datei.Write(AktTimestep);
            datei.Write(AktInfiltr);
        }

        public void ReadBef(BinaryReader datei, int fileVersion)
        {
            if (fileVersion < 3) return;

            VBi = datei.ReadDouble();
            EpsMi = datei.ReadDouble();
            Alpha = datei.ReadDouble();
            IsDirektBTm1 = datei.ReadBoolean();

            //7.8.261/7.9.283
            int read_anz_speicher = datei.ReadInt32();
            // The stored count must equal this instance's ArrSize, so the reader must be
            // constructed with the same anzahlSpeicher as the writer.
            if (read_anz_speicher != ArrSize)
            {
                throw new InvalidDataException();
            }
            //7.8.261/7.9.283

            for (int i = 0; i <= ArrSize && i < MaxArraySize; i++)
            {
                K1[i] = datei.ReadDouble();
            }
            for (int i = 0; i <= ArrSize && i < MaxArraySize; i++)
            {
                K2[i] = datei.ReadDouble();
            }
        }

        public void ReadUnbef(BinaryReader datei, int fileVersion)
        {
            if (fileVersion < 3) return;

            ReadBef(datei, fileVersion);

            //7.8.261/7.9.283
            AktTimestep = datei.ReadDouble();
            AktInfiltr = datei.ReadDouble();
        }
    }
}
