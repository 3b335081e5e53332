/*
 * Converts lists of strings, doubles, ints and time-value pairs, geometries, bitmaps and character
 * arrays into byte arrays stored as database BLOBs, and turns such byte arrays back into those
 * types. Lists are written with a BinaryWriter into a pre-sized array wrapped by a MemoryStream
 * and read back with a BinaryReader, so each BLOB2 method must match the layout of its ToBLOB
 * counterpart. Geometries pass through one GaiaGeoWriter and one GaiaGeoReader, which are created
 * on first use, kept in static fields and shared by all calls. Each ToBLOB overload returns null
 * for a null argument.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Drawing;
using Evdania.Basestructures;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO;

namespace Evdania.Extran.Database {
   // ----------------------------------------------------------
   public static class BLOBConverter {
      /// <summary>
      /// Created lazily by TheGaiaGeoWriter; holds the XY-only setting for all later writes.
      /// </summary>
      static private GaiaGeoWriter gaiaGeoWriter;
      static private GaiaGeoReader gaiaGeoReader;


      /// <summary>
      /// Layout is an Int32 count followed by each string as written by BinaryWriter (length
      /// prefix, then UTF-8 bytes); an empty list gives 4 bytes holding 0. Unused bytes at the end
      /// of the array stay zero, which BLOB2ListString ignores because it reads exactly count
      /// strings.
      /// </summary>
      static public byte[] ToBLOB(List<string> liste)  {
         byte[] blob = null;
         if (liste != null) {
            // The size is an estimate: 4 for the count, plus per string the larger of twice its
            // length and its UTF-8 byte count, plus 4 for the prefix. UTF-8 output must fit, or the
            // fixed-size MemoryStream throws on
            // write; for ["ab"] this gives 4 + 4 + 4 = 12 bytes, while only 4 + 1 + 2 = 7 are
            // written.
            int len = 4;
            foreach (string s in liste) {
               len += Math.Max(s.Length*2, Encoding.UTF8.GetByteCount(s)) + 4; // 4 Byte für die Arraylänge
            }
            blob = new byte[len];
            using (MemoryStream stream = new MemoryStream(blob)) {
               using (BinaryWriter writer = new BinaryWriter(stream)) {
                  writer.Write(liste.Count);
                  foreach (string s in liste) {
                     writer.Write(s);
                  }
               }
            }
         }
         return blob;
      }
      // ----------------------------------------------------------
      static public byte[] ToBLOB(List<double> liste) {
         byte[] blob = null;
         if (liste != null) {
            blob = new byte[8 * liste.Count];
            using (MemoryStream stream = new MemoryStream(blob)) {
               using (BinaryWriter writer = new BinaryWriter(stream)) {
                  foreach (double d in liste) {
                     writer.Write(d);
                  }
                  writer.Close();
               }
            }
         }
         return blob;
      }
      // ----------------------------------------------------------
      static public byte[] ToBLOB(List<int> liste) {
         byte[] blob = null;
         if (liste != null) {
            blob = new byte[4 * liste.Count];
            using (MemoryStream stream = new MemoryStream(blob)) {
               using (BinaryWriter writer = new BinaryWriter(stream)) {
                  foreach (int i in liste) {
                     writer.Write(i);
                  }
               }
            }
         }
         return blob;
      }
      // ----------------------------------------------------------
      static private GaiaGeoWriter TheGaiaGeoWriter {
         get {
            if (gaiaGeoWriter == null) {
               gaiaGeoWriter = new GaiaGeoWriter();
               // Only X and Y are written, so Z or M values of a geometry are not stored.
               gaiaGeoWriter.HandleOrdinates = NetTopologySuite.Geometries.Ordinates.XY;
            }
            return gaiaGeoWriter;
         }
      }

      // ----------------------------------------------------------
      static public byte[] ToBLOB(this Geometry geometry) {
         byte[] blob = null;
         if (geometry != null) {
            geometry.SRID = -1;
            blob = TheGaiaGeoWriter.Write(geometry);
         }
         return blob;
      }
      // ----------------------------------------------------------
      static public byte[] ToBLOB(ICollection<EvdaniaKeyValuePair<TimeSpan, double>> liste) {
         byte[] blob = null;
         if (liste != null) {
            blob = new byte[8 * 2 * (liste.Count)];
            using (MemoryStream stream = new MemoryStream(blob)) {
               using (BinaryWriter writer = new BinaryWriter(stream)) {
                  foreach (EvdaniaKeyValuePair<TimeSpan, double> kv in liste) {
                     writer.Write(kv.Key.TotalHours);
                     writer.Write(kv.Value);
                  }
               }
            }
         }
         return blob;
      }
      // ----------------------------------------------------------
      static public byte[] ToBLOB(Bitmap bitmap) {
         byte[] blob = null;

         if (bitmap != null) {
            // The converter registered for the bitmap's type produces the encoded image bytes,
            // which BLOB2Bitmap later reads back through the Bitmap stream constructor.
            TypeConverter conv = TypeDescriptor.GetConverter(bitmap);
            blob = (byte[])conv.ConvertTo(bitmap, typeof(byte[]));
         }
         return blob;
      }
      // ----------------------------------------------------------
      static public byte[] ToBLOB(char[] text) {
         if (text == null) {
            return null;
         }
         // UTF-16 uses two bytes per char and GetBytes adds no preamble, so "ab" gives 4 bytes.
         return Encoding.GetEncoding("UTF-16").GetBytes(text);
      }
      // ----------------------------------------------------------
      static public char[] Blob2CharArray(byte[] blob) {
         byte[] bytearray = blob;
         if (bytearray == null) {
            return null;
         }
         // In little-endian UTF-16, text starting with '<' has a zero as its second byte, so '<',
         // '?', 'x' in the first three bytes marks a single-byte encoded XML text, which is read
         // by Blob2CharArrayOld instead.
         if (bytearray.Length >= 3 && (bytearray[0] == '<') && (bytearray[1] == '?') && (bytearray[2] == 'x')) {
            return Blob2CharArrayOld(blob);
         }

         return Encoding.GetEncoding("UTF-16").GetChars(bytearray);
      }

      // ----------------------------------------------------------
      static public char[] Blob2CharArrayOld(byte[] blob) {
         byte[] bytearray = blob;
         if (bytearray == null) {
            return null;
         }
         char[] chars;
         using (MemoryStream stream = new MemoryStream(bytearray)) {
            using (BinaryReader reader = new BinaryReader(stream)) {
               List<char> l = new List<char>();
               // BinaryReader decodes UTF-8 here, so one char may take more than one byte; the
               // loop goes on only while at least two bytes remain and ends at the first NUL char,
               // so zero padding ends the text.
               while (reader.BaseStream.Position + 2 <= reader.BaseStream.Length) {
                  char c = reader.ReadChar();
                  if (c == 0) {
                     break;
                  }
                  l.Add(c);
               }
               chars = l.ToArray();
            }
         }
         return chars;
      }
      // ----------------------------------------------------------
      static public List<string> BLOB2ListString(byte[] blob) {
         List<string> liste = null;

         if (blob != null) {
            using (MemoryStream stream = new MemoryStream(blob)) {
               using (BinaryReader reader = new BinaryReader(stream)) {
                  // The leading count decides how many strings are read, so any trailing zero
                  // bytes are never touched.
                  int arrayLength = reader.ReadInt32();
                  liste = new List<string>(arrayLength);

                  for (int i = 0; i < arrayLength; i++) {
                     string s = reader.ReadString();
                     liste.Add(s);
                  }
               }
            }

         }

         return liste;
      }

      // ----------------------------------------------------------
      static public List<double> BLOB2ListDouble(byte[] blob) {
         List<double> liste = null;

         if (blob != null) {
            using (MemoryStream stream = new MemoryStream(blob)) {
               using (BinaryReader reader = new BinaryReader(stream)) {
                  liste = new List<double>();
                  // Only whole 8-byte values are read: a 20-byte blob gives two doubles and its
                  // last 4 bytes are ignored; an empty blob gives an empty list.
                  while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length) {
                     liste.Add(reader.ReadDouble());
                  }
               }
            }

         }

         return liste;
      }

      // ----------------------------------------------------------
      static public List<EvdaniaKeyValuePair<TimeSpan, double>> BLOB2ListTimeSpanDouble(byte[] blob) {
         return BLOB2ListTimeSpanDouble<List<EvdaniaKeyValuePair<TimeSpan, double>>>(blob);
      }
      // ----------------------------------------------------------
      static public FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>> BLOB2FullyObservableCollectionTimeSpanDouble(byte[] blob) {
         // Returns the same pairs inside a FullyObservableCollection.
         return BLOB2ListTimeSpanDouble<FullyObservableCollection<EvdaniaKeyValuePair<TimeSpan, double>>>(blob);
      }
      // ----------------------------------------------------------
      static private T BLOB2ListTimeSpanDouble<T>(byte[] blob) where T: IList<EvdaniaKeyValuePair<TimeSpan, double>>, new() {
         T list = default(T);

         if (blob != null) {
            using (MemoryStream stream = new MemoryStream(blob)) {
               using (BinaryReader reader = new BinaryReader(stream)) {
                  list = new T();
                  while (reader.BaseStream.Position != reader.BaseStream.Length) {
                     double h = reader.ReadDouble();
                     // A blob that ends right after a key holds no value for it, so that key is
                     // dropped instead of added.
                     if (reader.BaseStream.Position == reader.BaseStream.Length) {
                        break;
                     }
                     double wert = reader.ReadDouble();
                     // The stored hours become a TimeSpan again, so 1.5 gives 90 minutes.
                     list.Add(new EvdaniaKeyValuePair<TimeSpan, double>(TimeSpan.FromHours(h), wert));
                  }
               }
            }
         }

         return list;
      }

      // ----------------------------------------------------------
      static public List<int> BLOB2ListInt(byte[] blob) {
         List<int> liste = null;

         if (blob != null) {
            using (MemoryStream stream = new MemoryStream(blob)) {
               using (BinaryReader reader = new BinaryReader(stream)) {
                  liste = new List<int>();
                  // Only whole 4-byte values are read; trailing bytes of a shorter remainder are
                  // ignored.
                  while (reader.BaseStream.Position + 4 <= reader.BaseStream.Length) {
                     liste.Add(reader.ReadInt32());
                  }
               }
            }

         }

         return liste;
      }
      // ----------------------------------------------------------
      static private GaiaGeoReader TheGaiaGeoReader {
         get {
            // Created on first use and reused by all BLOB2 geometry methods.
            if (gaiaGeoReader == null) {
               gaiaGeoReader = new GaiaGeoReader();
            }
            return gaiaGeoReader;
         }
      }

      /// <summary>
      /// Returns null for a null blob, an empty geometry or any type other than Polygon or
      /// MultiPolygon.
      /// </summary>
      static public NetTopologySuite.Geometries.Polygon BLOB2Polygon(byte[] blob) {
         if (blob == null) {
            return null;
         }
         NetTopologySuite.Geometries.Geometry geometry = TheGaiaGeoReader.Read(blob);
         if (geometry == null || geometry.IsEmpty) {
            return null;
         }

         NetTopologySuite.Geometries.OgcGeometryType og = geometry.OgcGeometryType;
         if (og == NetTopologySuite.Geometries.OgcGeometryType.MultiPolygon) {
            MultiPolygon mpg = geometry as MultiPolygon;
            if (mpg != null && mpg.NumGeometries > 0) {
               // Of a MultiPolygon only the first polygon is returned; any further polygons are
               // discarded.
               return mpg.Geometries[0] as NetTopologySuite.Geometries.Polygon;
            }
         } else {
            if (og == NetTopologySuite.Geometries.OgcGeometryType.Polygon) {
               return geometry as Polygon;
            }
         }
         return null;
      }

      /// <summary>
      /// Both stored shapes come back as MultiPolygon: a single polygon is wrapped, a MultiPolygon
      /// is returned as read, anything else gives null.
      /// </summary>
      static public MultiPolygon BLOB2MultiPolygon(byte[] blob) {
         if (blob == null) {
            return null;
         }
         var geometry = TheGaiaGeoReader.Read(blob);
         if (geometry == null || geometry.IsEmpty) {
            return null;
         }

         var og = geometry.OgcGeometryType;
         if (og == NetTopologySuite.Geometries.OgcGeometryType.Polygon) {
            return GeometryUtils.CreateMultiPolygon(new Polygon[] { geometry as Polygon });
         } else if (og == NetTopologySuite.Geometries.OgcGeometryType.MultiPolygon) {
            return geometry as MultiPolygon;
         }
         return null;
      }

      static public NetTopologySuite.Geometries.LineString BLOB2LineString(byte[] blob) {
         if (blob == null) {
            return null;
         }
         NetTopologySuite.Geometries.Geometry geometry = TheGaiaGeoReader.Read(blob);
         if (geometry == null || geometry.IsEmpty) {
            return null;
         }

         NetTopologySuite.Geometries.OgcGeometryType og = geometry.OgcGeometryType;
         // Only an exact LineString matches; a MultiLineString, for example, gives null.
         if (og == NetTopologySuite.Geometries.OgcGeometryType.LineString) {
            return geometry as NetTopologySuite.Geometries.LineString;
         }
         return null;
      }

      static public NetTopologySuite.Geometries.Point BLOB2Point(byte[] blob) {
         if (blob == null) {
            return null;
         }
         NetTopologySuite.Geometries.Geometry geometry = TheGaiaGeoReader.Read(blob);
         if (geometry == null || geometry.IsEmpty) {
            return null;
         }

         NetTopologySuite.Geometries.OgcGeometryType og = geometry.OgcGeometryType;
         // Only an exact Point matches; a MultiPoint gives null.
         if (og == NetTopologySuite.Geometries.OgcGeometryType.Point) {
            return geometry as NetTopologySuite.Geometries.Point;
         }
         return null;
      }

      // ----------------------------------------------------------
      static public object BLOB2Bitmap(byte[] p) {
         if (p == null) {
            return null;
         }
         using (MemoryStream stream = new MemoryStream(p)) {
            using (Bitmap bitmap = new Bitmap(stream)) {
               // A Bitmap built from a stream needs that stream for its whole lifetime, so a copy
               // is returned that no longer depends on the stream and original bitmap disposed by
               // the using blocks.
               return new Bitmap(bitmap);
            }
         }
      }
      // ----------------------------------------------------------
   }
}
