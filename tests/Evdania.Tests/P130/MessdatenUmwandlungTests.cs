using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.HE_Editor.Core;
using PelraRo;
using Xunit;

namespace Evdania.Tests.P130
{
    /// <summary>
    /// The measured-data conversion as the measured-data view's "Umwandlung" command runs it (080's MessdatenViewModel
    /// calls EditorManager.MessdatenUmwandlung, which opens PelraRo's FrmUmwandlung): a water level in cm converted to m
    /// (the window's layout comes from its resources). In the editor manager's collection, which makes it process-wide.
    /// </summary>
    [Collection("P056")]
    public class MessdatenUmwandlungTests
    {
        [Fact]
        public void WasserstandVonZentimeternInMeter()
        {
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
            MessdatenDO pegel = new ExtranSystem().CreateEntity<MessdatenDO>();
            pegel.Typ = EZeitreihe.Wasserstand;
            pegel.Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>
            {
                new EvdaniaKeyValuePair<DateTime, double?>(new DateTime(2024, 6, 1, 12, 0, 0), 120),
                new EvdaniaKeyValuePair<DateTime, double?>(new DateTime(2024, 6, 1, 12, 5, 0), 85),
            };
            string cmText = null;
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                Form frm = Application.OpenForms.OfType<FrmUmwandlung>().FirstOrDefault();
                if (frm == null)
                    return;
                timer.Stop();
                var cm = (RadioButton)frm.Controls["rbCmM"];
                cmText = cm.Text;
                cm.Checked = true;
                ((Button)frm.Controls["btnRun"]).PerformClick();
                ((Button)frm.Controls["cmdCancel"]).PerformClick();
            };
            timer.Start();

            EditorManager.Manager.MessdatenUmwandlung(pegel);
            timer.Dispose();

            Assert.Equal("Wasserstand von cm in m umwandeln", cmText);
            Assert.Equal(new double?[] { 1.2, 0.85 }, pegel.Datenreihe.Select(p => p.Value).ToArray());
        }

        /// <summary>
        /// Run pressed twice with cm to m chosen converts the series once: the option is spent by the first run.
        /// </summary>
        [Fact]
        public void ZweimalAusfuehrenWandeltZentimeterNurEinmalUm()
        {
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
            MessdatenDO pegel = new ExtranSystem().CreateEntity<MessdatenDO>();
            pegel.Typ = EZeitreihe.Wasserstand;
            pegel.Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>
            {
                new EvdaniaKeyValuePair<DateTime, double?>(new DateTime(2024, 6, 1, 12, 0, 0), 120),
            };
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                Form frm = Application.OpenForms.OfType<FrmUmwandlung>().FirstOrDefault();
                if (frm == null)
                    return;
                timer.Stop();
                ((RadioButton)frm.Controls["rbCmM"]).Checked = true;
                ((Button)frm.Controls["btnRun"]).PerformClick();
                ((Button)frm.Controls["btnRun"]).PerformClick();
                ((Button)frm.Controls["cmdCancel"]).PerformClick();
            };
            timer.Start();

            EditorManager.Manager.MessdatenUmwandlung(pegel);
            timer.Dispose();

            Assert.Equal(1.2, pegel.Datenreihe.Single().Value.Value, 6);
        }
    }
}
