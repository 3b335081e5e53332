using System;
using System.Data;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.Results;
using Evdania.Extran.Database;
using Xunit;

namespace Evdania.Tests.P032
{
    public class ResultReaderTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p032-" + Guid.NewGuid().ToString("N"));
        private readonly string file;

        public ResultReaderTests()
        {
            Directory.CreateDirectory(dir);
            file = Path.Combine(dir, "ergebnis.idbr");
            var db = new DirectDatabase();
            db.Create(file);
            db.ExecuteDirectNonQuery("CREATE TABLE LAU_GL_EL (Id INT, Name TEXT, Zeitpunkt DATETIME, Durchfluss DOUBLE)");
            Insert(db, "LAU_GL_EL", 1, "H1", "2024-05-17 10:00:00", 0.5);
            Insert(db, "LAU_GL_EL", 1, "H1", "2024-05-17 10:05:00", 0.75);
            db.ExecuteDirectNonQuery("CREATE TABLE LAU_MAX_EL (Id INT, Name TEXT, DurchflussMax DOUBLE)");
            Insert(db, "LAU_MAX_EL", 1, "H1", 0.75);
            foreach (string t in new[] { "Rohr", "QRegler", "HRegler" })
            {
                db.ExecuteDirectNonQuery("CREATE TABLE " + t + " (Id INT, Name TEXT, DurchflussTrocken DOUBLE, GeschwindigkeitTrocken DOUBLE)");
            }
            foreach (string t in new[] { "GrundSeitenauslass", "Pumpe", "Drossel", "Wehr", "Schieber" })
            {
                db.ExecuteDirectNonQuery("CREATE TABLE " + t + " (Id INT, Name TEXT, DurchflussTrocken DOUBLE)");
            }
            Insert(db, "Rohr", 1, "H1", 0.012, 0.4);
            Insert(db, "Pumpe", 2, "P1", 0.02);
            db.Commit();
            db.Close();
        }

        private static void Insert(DirectDatabase db, string table, params object[] values)
        {
            var insert = db.GetInsertCommand(table);
            for (int i = 0; i < values.Length; i++)
            {
                insert.Parameters[i].Value = values[i];
            }
            insert.ExecuteNonQuery();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Time_series_maximum_and_dry_weather_values_come_from_the_result_database()
        {
            var reihe = new TimeSerieValueData().GetTimeSerie_EL(file);
            Assert.Equal(new[] { 0.5, 0.75 }, reihe.Rows.Cast<DataRow>().Select(r => Convert.ToDouble(r["Durchfluss"])));

            var max = new MaxValueData();
            Assert.Equal(0.75, Convert.ToDouble(max.GetMax_EL(file).Rows[0]["DurchflussMax"]));

            var trocken = new DryWeatherValueData().GetDryWeather_EL(file);
            var rohr = trocken.Rows.Cast<DataRow>().Single(r => (string)r["Elementtype"] == "Rohr");
            Assert.Equal("H1", rohr["Name"]);
            Assert.Equal(0.012, Convert.ToDouble(rohr["DurchflussTrocken"]));
            Assert.Equal(2, trocken.Rows.Count);
        }

        [Fact]
        public void Elements_without_a_velocity_have_no_dry_weather_velocity()
        {
            var trocken = new DryWeatherValueData().GetDryWeather_EL(file);
            var pumpe = trocken.Rows.Cast<DataRow>().Single(r => (string)r["Elementtype"] == "Pumpe");
            Assert.Equal(DBNull.Value, pumpe["GeschwindigkeitTrocken"]);
        }

        [Fact]
        public void A_missing_table_gives_null_with_the_message_and_a_missing_file_null_without_one()
        {
            var max = new MaxValueData();
            Assert.Null(max.GetMax_S(file));
            Assert.Contains("LAU_MAX_S", max.GetMessage());

            Assert.Null(max.GetMax_EL(Path.Combine(dir, "fehlt.idbr")));
            Assert.Equal("", max.GetMessage());
        }
    }
}
