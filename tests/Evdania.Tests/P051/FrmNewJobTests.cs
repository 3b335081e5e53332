using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.VerteiltesRechnen.Client;
using Xunit;

namespace Evdania.Tests.P051
{
    // Opens modal dialogs: runs apart from the other dialog-driving tests.
    [Collection("P090")]
    public class FrmNewJobTests
    {
        private static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        // The button beside the database box opens the file dialog on the folder of the chosen file, offering the
        // model databases (SQLite .idbm and Firebird .idbf), not the folder's other files.
        [Fact]
        public void Choosing_the_model_database_lists_the_model_databases_of_the_folder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p051-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            foreach (string f in new[] { "Netz.idbm", "Alt.idbf", "Ergebnis.idbr", "Notiz.txt" })
                File.WriteAllText(Path.Combine(dir, f), "");
            List<string> listed = null;
            try
            {
                using (var frm = new FrmNewJob())
                using (var timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != frm && f.Visible && f.Modal);
                        ListView files = dialog == null ? null : All(dialog).OfType<ListView>().FirstOrDefault(l => l.Items.Count > 0);
                        if (files == null)
                            return;
                        listed = files.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t).ToList();
                        dialog.DialogResult = DialogResult.Cancel;
                    };
                    timer.Start();
                    frm.Show();
                    All(frm).Single(c => c.Name == "txtIdbf").Text = Path.Combine(dir, "Netz.idbm");
                    ((Button)All(frm).Single(c => c.Name == "btnIdbf")).PerformClick();
                    timer.Stop();
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
            Assert.Equal(new[] { "Alt.idbf", "Netz.idbm" }, listed);
        }
    }
}
