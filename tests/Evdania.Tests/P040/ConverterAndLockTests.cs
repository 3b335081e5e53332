using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using FirebirdSql.Data.FirebirdClient;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P040
{
    public class BlobConverterTests
    {
        [Fact]
        public void Lists_and_text_come_back_from_their_blobs()
        {
            Assert.Equal(new List<string> { "Haltung", "Schacht äö" }, BLOBConverter.BLOB2ListString(BLOBConverter.ToBLOB(new List<string> { "Haltung", "Schacht äö" })));
            Assert.Equal(new List<double> { 1.5, -2.25 }, BLOBConverter.BLOB2ListDouble(BLOBConverter.ToBLOB(new List<double> { 1.5, -2.25 })));
            Assert.Equal(new List<int> { 3, -4 }, BLOBConverter.BLOB2ListInt(BLOBConverter.ToBLOB(new List<int> { 3, -4 })));
            Assert.Equal("Notiz".ToCharArray(), BLOBConverter.Blob2CharArray(BLOBConverter.ToBLOB("Notiz".ToCharArray())));

            var ganglinie = new List<EvdaniaKeyValuePair<TimeSpan, double>> {
                new EvdaniaKeyValuePair<TimeSpan, double>(TimeSpan.FromMinutes(90), 0.4) };
            var zurueck = BLOBConverter.BLOB2FullyObservableCollectionTimeSpanDouble(BLOBConverter.ToBLOB(ganglinie));
            Assert.Equal(TimeSpan.FromMinutes(90), zurueck[0].Key);
            Assert.Equal(0.4, zurueck[0].Value);
        }

        [Fact]
        public void Geometries_go_through_the_spatialite_blob_and_wrong_types_read_as_null()
        {
            var f = new GeometryFactory();
            var polygon = f.CreatePolygon(new[] { new Coordinate(0, 0), new Coordinate(4, 0), new Coordinate(4, 3), new Coordinate(0, 0) });
            var line = f.CreateLineString(new[] { new Coordinate(1, 2), new Coordinate(3, 5) });

            byte[] polygonBlob = BLOBConverter.ToBLOB(polygon);
            Assert.Equal(-1, polygon.SRID);
            Assert.True(polygon.EqualsExact(BLOBConverter.BLOB2Polygon(polygonBlob)));
            // A single polygon is handed out as a multipolygon, and a multipolygon's first polygon as a polygon.
            Assert.True(polygon.EqualsExact(BLOBConverter.BLOB2MultiPolygon(polygonBlob).Geometries[0]));
            Assert.True(polygon.EqualsExact(BLOBConverter.BLOB2Polygon(BLOBConverter.ToBLOB(f.CreateMultiPolygon(new[] { polygon })))));
            Assert.True(line.EqualsExact(BLOBConverter.BLOB2LineString(BLOBConverter.ToBLOB(line))));

            Assert.Null(BLOBConverter.BLOB2LineString(polygonBlob));
            Assert.Null(BLOBConverter.BLOB2Point(BLOBConverter.ToBLOB(line)));
            Assert.Null(BLOBConverter.BLOB2Polygon(null));
        }
    }

    public class DateTimeConverterTests
    {
        [Fact]
        public void Sqlite_gets_invariant_text_other_providers_the_value_and_unreadable_values_give_min_value()
        {
            var zeit = new DateTime(2023, 1, 2, 3, 4, 5, 600);
            Assert.Equal("2023-01-02 03:04:05.6000000", EvdaniaDateTimeConverter.ToDbObject(new SQLiteCommand(), zeit));
            Assert.Equal(DBNull.Value, EvdaniaDateTimeConverter.ToDbObject(new SQLiteCommand(), null));
            Assert.Equal(zeit, EvdaniaDateTimeConverter.ToDbObject(new FbCommand(), zeit));

            Assert.Equal(zeit, EvdaniaDateTimeConverter.ToDateTime(zeit));
            Assert.Equal(DateTime.MinValue, EvdaniaDateTimeConverter.ToDateTime("kein Datum"));
            Assert.Null(EvdaniaDateTimeConverter.ToNullableDateTime("kein Datum"));
        }
    }

    public class DatabaseLockTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p040lock-" + Guid.NewGuid().ToString("N"));

        public DatabaseLockTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void A_database_held_by_a_user_on_another_machine_is_refused_with_error_17()
        {
            string file = Path.Combine(dir, "netz.idbm");
            var first = new DirectDatabase { WithLock = true };
            first.Open(file);
            first.Close();
            first.ReleaseLock();
            Assert.False(File.Exists(file + "...LCK"));

            File.WriteAllText(file + "...LCK", "4711 KOLLEGE-PC anna 05/17/2024 08:00:00 Evdania.exe");
            var second = new DirectDatabase { WithLock = true };
            var ex = Assert.Throws<EvdaniaDatabaseException>(() => second.Open(file));
            Assert.Equal(17, ex.ErrorNumber);
            Assert.Contains("anna", ex.Message);
            Assert.Contains("KOLLEGE-PC", ex.Message);
            Assert.True(File.Exists(file + "...LCK"));
        }

        [Fact]
        public void A_lock_of_a_running_process_here_is_refused_and_taken_over_once_it_has_ended()
        {
            string file = Path.Combine(dir, "lokal.idbm");
            var holder = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false });
            try
            {
                File.WriteAllText(file + "...LCK", $"{holder.Id} {Environment.MachineName} bernd 05/17/2024 08:00:00 sleep");
                var lockOfSecond = new DatabaseLock(file);
                Assert.False(lockOfSecond.Set());
                Assert.Contains("bernd", lockOfSecond.GetMessage());
            }
            finally
            {
                holder.Kill();
                holder.WaitForExit();
            }

            var lockAfter = new DatabaseLock(file);
            Assert.True(lockAfter.Set());
            Assert.StartsWith(Process.GetCurrentProcess().Id + " ", File.ReadAllText(file + "...LCK"));
            lockAfter.Release();
            Assert.False(File.Exists(file + "...LCK"));
        }

        [Fact]
        public void Closing_a_locked_database_frees_it_for_the_next_open()
        {
            string file = Path.Combine(dir, "wieder.idbm");
            var first = new DirectDatabase { WithLock = true };
            first.Open(file);
            first.Close();
            Assert.False(File.Exists(file + "...LCK"));

            var second = new DirectDatabase { WithLock = true };
            second.Open(file);
            second.Close();
        }
    }
}
