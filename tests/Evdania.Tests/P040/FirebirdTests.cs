using System;
using System.IO;
using System.Linq;
using Evdania.Extran.Database;
using Xunit;

namespace Evdania.Tests.P040
{
    public class Haltung
    {
        [DBModel("int")] public int Id { get; set; }
        [DBModel(24)] public string Name { get; set; }
        [DBModel("double")] public double Laenge { get; set; }
    }

    public class FirebirdTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p040fb-" + Guid.NewGuid().ToString("N"));

        public FirebirdTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Firebird_database_gets_a_table_from_the_schema_calls_and_gives_back_inserted_rows()
        {
            string file = Path.Combine(dir, "modell.fdb");
            var db = new DirectDatabase(EnumDbManagerType.Firebird);
            db.Create(file);
            db.CreateTable<DBModelAttribute>(typeof(Haltung), "HALTUNG", true);
            db.Commit();

            var insert = db.GetInsertCommand("HALTUNG");
            insert.Parameters["@ID"].Value = 3;
            insert.Parameters["@NAME"].Value = "H3";
            insert.Parameters["@LAENGE"].Value = 42.5;
            insert.ExecuteNonQuery();
            db.Commit();
            db.Close();

            db.Open(file);
            Assert.Contains("HALTUNG", db.GetTableNames());
            var row = db.GetTable("HALTUNG").Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("H3", row["NAME"]);
            Assert.Equal(42.5, Convert.ToDouble(row["LAENGE"]));
            db.Close();
        }

        [Fact]
        public void Firebird_insert_for_given_columns_writes_the_row()
        {
            string file = Path.Combine(dir, "spalten.fdb");
            var db = new DirectDatabase(EnumDbManagerType.Firebird);
            db.Create(file);
            db.CreateTable<DBModelAttribute>(typeof(Haltung), "HALTUNG", true);
            db.Commit();

            var insert = db.GetInsertCommand("HALTUNG", new[] { "ID", "NAME", "LAENGE" });
            insert.Parameters[0].Value = 5;
            insert.Parameters[1].Value = "H5";
            insert.Parameters[2].Value = 12.0;
            insert.ExecuteNonQuery();
            db.Commit();

            var row = db.GetTable("HALTUNG").Rows.Cast<System.Data.DataRow>().Single();
            Assert.Equal("H5", row["NAME"]);
            db.Close();
        }
    }
}
