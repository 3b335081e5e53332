using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.IsyLtg;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The ISYBAU reference lists (054's Schema/2406-referenzlisten.xsd beside the assembly) as an editor session reads
    /// them when its catalogue loads (EditorManager.Katalog calls IsyReferenzlistenManager.GetInstance), and a list
    /// field of an IsyLtg dialog filled from them.
    /// </summary>
    [Collection("P090")]
    public class IsyReferenzlistenTests
    {
        /// <summary>
        /// The lists are read without a message (under Mono every session said "Error reading reflist.xsd. Length cannot
        /// be less than zero.", and the file was not shipped): StatusType and MaterialType give their codes, and the
        /// lining material field of a pipe (UCIsyLeitung's ucMaterialAuskleidung on an IsyLeitungDO) lists the materials
        /// and keeps the code chosen on the pipe. Message boxes are closed and fail the test.
        /// </summary>
        [Fact]
        public void Referenzlisten_fuellen_die_Isybau_Listenfelder()
        {
            // A new session: the manager is read anew.
            typeof(IsyReferenzlistenManager).GetField("_manager", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var meldungen = new List<string>();
            IsyReferenzlistenManager manager;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        meldungen.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                manager = IsyReferenzlistenManager.GetInstance();
            }
            Assert.Empty(meldungen);

            var status = new IsyRefList();
            Assert.True(manager.load(status, "StatusType"));
            Assert.Equal(new[] { "0", "1", "2", "3", "4", "5", "6" }, status.Zuordnung.Select(z => z.Wert));
            var material = new IsyRefList();
            Assert.True(manager.load(material, "MaterialType"));
            Assert.Contains("STZ Steinzeug", material.Zuordnung.Select(z => z.WertBedeutung));

            var system = new ExtranSystem();
            IsyLeitungDO leitung = system.CreateEntity<IsyLeitungDO>();
            leitung.Name = "L1";
            // The object dialog FrmIsyLeitung is built on, with its pipe data page.
            using (var dialog = new ObjectIsyLeitungDO())
            {
                dialog.Controls.Add(new UCIsyLeitung());
                ((IFrmObjektDialog)dialog).InitDialogWithObject(leitung, system, null);
                dialog.Show();
                Application.DoEvents();
                var feld = (EvdaniaListComboBoxIsy)dialog.Controls.Find("ucMaterialAuskleidung", true).Single().Controls.Find("listcomboxisy", true).Single();
                Assert.Equal(material.Zuordnung.Select(z => z.Wert).Concat(new string[] { null }), feld.Items.Cast<IsyRefListZuordnung>().Select(z => z.Wert));
                feld.Focus();
                feld.SelectedValue = "STZ";
                var ok = dialog.Controls.Find("btnOK", true).OfType<Button>().Single();
                // A click on OK, as the mouse gives it: the field loses the focus (and writes its value), then OK's job.
                ok.Focus();
                ok.PerformClick();
                Assert.Equal("STZ", leitung.MaterialAuskleidung);
                dialog.Close();
            }
        }
    }
}
