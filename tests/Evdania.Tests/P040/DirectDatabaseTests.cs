using System;
using System.IO;
using System.Linq;
using Evdania.Extran.Database;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P040
{
    public class Messpunkt
    {
        [DBModel("int")] public int Id { get; set; }
        [DBModel(30)] public string Name { get; set; }
        [DBModel("double")] public double Wert { get; set; }
        [DBModel("DateTime")] public DateTime Zeitpunkt { get; set; }
        [DBModel("Point")] public Point Lage { get; set; }
    }

    public class DirectDatabaseTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p040-" + Guid.NewGuid().ToString("N"));

        public DirectDatabaseTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Sqlite_database_gets_a_table_from_the_schema_calls_and_gives_back_inserted_rows()
        {
            string file = Path.Combine(dir, "modell.idbm");
            var zeit = new DateTime(2024, 5, 17, 13, 45, 10);
            var db = new DirectDatabase();
            db.Create(file);
            Assert.True(db.IsNew);
            db.CreateTable<DBModelAttribute>(typeof(Messpunkt), "MESSPUNKT", true);
            db.Commit();

            var insert = db.GetInsertCommand("MESSPUNKT");
            insert.Parameters["@Id"].Value = 7;
            insert.Parameters["@Name"].Value = "Pegel Nord";
            insert.Parameters["@Wert"].Value = 1.25;
            insert.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(insert, zeit);
            insert.Parameters["@Lage"].Value = BLOBConverter.ToBLOB(new Point(3500100.5, 5500200.25));
            insert.ExecuteNonQuery();
            db.Commit();
            db.Close();

            db.Open(file);
            Assert.Contains("MESSPUNKT", db.GetTableNames());
            var table = db.GetTable("MESSPUNKT");
            var row = table.Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal(7, Convert.ToInt32(row["Id"]));
            Assert.Equal("Pegel Nord", row["Name"]);
            Assert.Equal(1.25, Convert.ToDouble(row["Wert"]));
            Assert.Equal(zeit, EvdaniaDateTimeConverter.ToDateTime(row["Zeitpunkt"]));
            var lage = BLOBConverter.BLOB2Point((byte[])row["Lage"]);
            Assert.Equal(3500100.5, lage.X);
            Assert.Equal(5500200.25, lage.Y);
            // SpatiaLite itself reads the stored BLOB.
            Assert.Equal("POINT(3500100.5 5500200.25)", db.ReadSingleValue("SELECT AsText(Lage) FROM MESSPUNKT"));

            var update = db.GetUpdateCommand("MESSPUNKT", new[] { "Name" });
            update.Parameters["@Name"].Value = "Pegel Süd";
            update.Parameters["@Id"].Value = 7;
            update.Parameters["@Original_Id"].Value = 7;
            update.ExecuteNonQuery();
            db.Commit();
            Assert.Equal("Pegel Süd", db.ReadSingleValueParameter("SELECT Name FROM MESSPUNKT WHERE Id = @par", 7));
            db.Close();
        }

        [Fact]
        public void Opening_a_missing_file_without_allow_new_fails_with_error_2()
        {
            var db = new DirectDatabase { AllowNew = false };
            var ex = Assert.Throws<EvdaniaDatabaseException>(() => db.Open(Path.Combine(dir, "fehlt.idbm")));
            Assert.Equal(2, ex.ErrorNumber);
        }

        [Fact]
        public void A_file_that_is_no_database_is_reported_as_invalid()
        {
            string file = Path.Combine(dir, "kaputt.idbm");
            File.WriteAllText(file, new string('x', 4096));
            var db = new DirectDatabase();
            var ex = Assert.Throws<EvdaniaDatabaseException>(() => db.Open(file));
            Assert.Contains("kaputt.idbm\" ist keine gültige Datenbank", ex.Message);
        }
    }
}
