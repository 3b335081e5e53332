using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Extran.Database;
using LittleQuery;
using Xunit;

namespace Evdania.Tests.P052
{
    public class LittleQueryTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p052-" + Guid.NewGuid().ToString("N"));

        public LittleQueryTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static T Field<T>(object form, string name) =>
            (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        private static void Execute(FrmMain form, string sql)
        {
            Field<TextBox>(form, "txtSQL1").Text = sql;
            typeof(FrmMain).GetMethod("btnExecute_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void Query_on_the_command_page_shows_its_rows_and_an_empty_result_gets_the_ok_message()
        {
            string file = Path.Combine(dir, "modell.idbm");
            var db = new DirectDatabase();
            db.Create(file);
            db.ExecuteDirectNonQuery("CREATE TABLE Schacht (Id INT, Name TEXT, Sohlhoehe DOUBLE)");
            foreach (var (id, name, sohle) in new[] { (1, "S1", 101.5), (2, "S2", 99.25) })
            {
                var insert = db.GetInsertCommand("Schacht");
                insert.Parameters["@Id"].Value = id;
                insert.Parameters["@Name"].Value = name;
                insert.Parameters["@Sohlhoehe"].Value = sohle;
                insert.ExecuteNonQuery();
            }
            db.Commit();
            db.Close();

            typeof(FrmMain).Assembly.GetType("LittleQuery.Program").GetField("Datenbank").SetValue(null, file);
            var form = new FrmMain();
            try
            {
                Assert.Equal("Little Query - " + file, form.Text);
                Execute(form, "SELECT Name, Sohlhoehe FROM Schacht ORDER BY Id");
                var result = Field<TextBox>(form, "txtResult").Text;
                Assert.Contains("S1", result);
                Assert.Contains("2 rows.", result);
                var pages = Field<TabControl>(form, "tabRegister").TabPages;
                Assert.Equal("1 (2)", pages[1].Text);
                var rows = (DataTable)((DataGridView)pages[1].Controls[0]).DataSource;
                Assert.Equal("S2", rows.Rows[1]["Name"]);
                Assert.Equal(99.25.ToString(), rows.Rows[1]["Sohlhoehe"]);

                Execute(form, "SELECT * FROM Schacht WHERE Id > 5");
                Assert.Contains("OK - The command has no result set", Field<TextBox>(form, "txtResult").Text);

                Execute(form, "SELECT * FROM Fehlt");
                Assert.Contains("no such table", Field<TextBox>(form, "txtResult").Text);
                Assert.Equal(2, Field<ComboBox>(form, "cbHistory").Items.Count);
            }
            finally
            {
                Field<CDatenbank>(form, "datenbank").Close();
                form.Dispose();
            }
        }

        [Fact]
        public void A_line_comment_in_a_script_with_line_feeds_ends_at_the_line_end()
        {
            string file = Path.Combine(dir, "modell.idbm");
            var db = new DirectDatabase();
            db.Create(file);
            db.ExecuteDirectNonQuery("CREATE TABLE Schacht (Id INT, Name TEXT)");
            db.ExecuteDirectNonQuery("INSERT INTO Schacht VALUES (1, 'S1')");
            db.Commit();
            db.Close();

            typeof(FrmMain).Assembly.GetType("LittleQuery.Program").GetField("Datenbank").SetValue(null, file);
            var form = new FrmMain();
            try
            {
                Execute(form, "-- alle Schächte\nSELECT Name FROM Schacht;\n");
                Assert.Contains("1 rows.", Field<TextBox>(form, "txtResult").Text);
            }
            finally
            {
                Field<CDatenbank>(form, "datenbank").Close();
                form.Dispose();
            }
        }
    }
}
