using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The layout of an object dialog opened from the editor's menu (MenuStarter, as 103's main window calls it) on a
    /// model the editor manager opened, in demo mode, set up and restored as in <see cref="MenuStarterTests"/>.
    /// </summary>
    [Collection("P056")]
    public class ObjektdialogLayoutTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056l-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;

        public ObjektdialogLayoutTests()
        {
            Directory.CreateDirectory(dir);
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.HystemExtran;
            LizenzManager.SetInstanceNull();
            LizenzManager.Instance.ValidateLicence(false);
            string xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p056-editor"));
                EditorManager.GetInstance();
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            }
        }

        public void Dispose()
        {
            try
            {
                if (EditorManager.Manager.ExtranSystem != null)
                {
                    EditorManager.Manager.CloseDatabase(true);
                }
            }
            finally
            {
                Environment.CurrentDirectory = altesVerzeichnis;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The height of a control's part that its containers up to the dialog leave to be seen, above the
        /// dialog's buttons and error line docked at its bottom.</summary>
        private static int SichtbareHoehe(Control feld, Form dialog)
        {
            int unten = dialog.Controls.Cast<Control>().Where(c => c.Visible && c.Dock == DockStyle.Bottom).Select(c => c.Top).DefaultIfEmpty(dialog.ClientSize.Height).Min();
            Rectangle sichtbar = dialog.RectangleToScreen(new Rectangle(0, 0, dialog.ClientSize.Width, unten));
            for (Control c = feld; c != dialog; c = c.Parent)
            {
                sichtbar.Intersect(c.RectangleToScreen(c.ClientRectangle));
            }
            return sichtbar.Height;
        }

        /// <summary>
        /// The area dialog FrmFlaeche (the one the parcel's area list opens; the menu's Objekte > Fläche opens the WPF
        /// dialog), opened by its type name through MenuStarter and EditorManager.ShowDialog on the model's area F1:
        /// the window fits a screen of 1080 lines, its name and comment fields are seen whole, and its extra-text tab
        /// shows both text fields several lines high (the name and comment control placed 30 pixels high showed its
        /// label only, the extra texts 30 pixels high no field, and the window was 1290 pixels high inside).
        /// </summary>
        [Fact]
        public void Flaechendialog_zeigt_Name_Kommentar_und_Zusatztexte()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));

            var fremd = new List<string>();
            var hoehen = new List<int>();
            int fensterhoehe = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form offen in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (offen.GetType().Name == "MessageBoxForm")
                        {
                            // Mono's message box (the ISYBAU reference list the controls ask for is not shipped): answered with OK.
                            offen.DialogResult = DialogResult.OK;
                        }
                        else if (offen is FrmFlaeche dialog && hoehen.Count == 0)
                        {
                            fensterhoehe = dialog.Height;
                            foreach (string name in new[] { "ucName", "ucKommentar" })
                            {
                                hoehen.Add(SichtbareHoehe(dialog.Controls.Find(name, true).Single().Controls.Find("txt", true).Single(), dialog));
                            }
                            var tab = (TabControl)dialog.Controls.Find("tabControl1", true).Single();
                            tab.SelectedTab = tab.TabPages["tabZusatztext"];
                            UCZusatztext zusatztext = dialog.Controls.Find("ucZusatztext1", true).OfType<UCZusatztext>().Single();
                            foreach (Control text in zusatztext.Controls)
                            {
                                hoehen.Add(SichtbareHoehe(text.Controls.Find("txt", true).Single(), dialog));
                            }
                            dialog.Close();
                        }
                        else if (offen is FrmFlaeche)
                        {
                            offen.Close();
                        }
                        else
                        {
                            fremd.Add(offen.Text + (string)offen.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(offen));
                            offen.Close();
                        }
                    }
                };
                timer.Start();
                new MenuStarter(new Form()).mnuObjektDialog_Click(new ToolStripMenuItem { Tag = "FrmFlaeche" }, EventArgs.Empty);
            }

            Assert.Empty(fremd);
            Assert.InRange(fensterhoehe, 300, 1080);
            Assert.Equal(4, hoehen.Count);
            Assert.All(hoehen.Take(2), h => Assert.InRange(h, 14, 100));
            Assert.All(hoehen.Skip(2), h => Assert.InRange(h, 60, 200));
        }
    }
}
