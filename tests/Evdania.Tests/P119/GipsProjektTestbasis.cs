using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Evdania.ProgramManagement;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// What the window tests of GIPS share (no tests of its own): the plug-in loaded on the AutoCAD stand-in, GIPS started
    /// (demo) and P086's model opened as a project behind the result tab's component licence, as GipsJobsTests opens it;
    /// through OffenesGipsProjekt; the windows the test opened are closed before the project.
    /// </summary>
    public abstract class GipsProjektTestbasis : IDisposable
    {
        private readonly List<Form> vorher = Application.OpenForms.Cast<Form>().ToList();
        private readonly OffenesGipsProjekt gips = new OffenesGipsProjekt();

        /// <summary>The texts of the message boxes answered since the test began.</summary>
        protected List<string> meldungen => gips.Meldungen;

        public void Dispose()
        {
            try
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Except(vorher).ToList())
                    f.Close();
            }
            finally
            {
                gips.Dispose();
            }
        }

        /// <summary>Types lines at the drawing's command line.</summary>
        protected static void Eingeben(params string[] zeilen)
        {
            AcadApp.DocumentManager.MdiActiveDocument.SendStringToExecute(string.Join("\n", zeilen) + "\n", true, false, true);
        }

        /// <summary>The windows opened since the test began.</summary>
        protected IEnumerable<Form> NeueFenster() => Application.OpenForms.Cast<Form>().Except(vorher).Where(f => !f.GetType().Name.Contains("MessageBox"));

        /// <summary>P086's model saved as a GIPS project and opened as GipsJobsTests opens it.</summary>
        protected GipsProject ProjektOeffnen() => gips.Oeffnen();

        /// <summary>
        /// A modal window that <paramref name="start"/> opens, looked at (<paramref name="pruefen"/>) while it is shown and
        /// then closed; what the look found wrong is thrown when the start returns.
        /// </summary>
        protected static void Modal(Action start, string name, Action<Form> pruefen)
        {
            System.Exception fehler = null;
            bool gesehen = false;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => (x.Name == name || x.GetType().Name == name) && x.Visible);
                    if (f == null || gesehen) return;
                    gesehen = true;
                    try { pruefen(f); } catch (System.Exception ex) { fehler = ex; }
                    f.DialogResult = DialogResult.Cancel;
                };
                timer.Start();
                start();
            }
            if (fehler != null) throw fehler;
            Xunit.Assert.True(gesehen, name + " was not shown");
        }

        /// <summary>The controls of a window, all levels.</summary>
        protected static IEnumerable<Control> Alle(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(Alle(k)));

        /// <summary>A control lies wholly inside its container's client area.</summary>
        protected static bool Innerhalb(Control c) => c.Left >= 0 && c.Top >= 0 && c.Right <= c.Parent.ClientSize.Width && c.Bottom <= c.Parent.ClientSize.Height;
    }
}
