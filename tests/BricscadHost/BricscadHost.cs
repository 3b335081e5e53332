using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BricscadHost
{
    /// <summary>
    /// The host's side in the BricsCAD domain of P118's test: the plug-in loaded (NETLOAD), gips_start typed at the command
    /// line. It names no type of the project: what it uses is loaded by name, from the domain's folder (118's output).
    /// </summary>
    public class BricscadHost : MarshalByRefObject
    {
        public bool Demo { get; private set; }
        /// <summary>Whether GIPS connected the result viewer (069 loads HE-Viewer.Core from the plug-in's folder).</summary>
        public bool Viewer { get; private set; }
        public string PluginOrt { get; private set; }

        /// <param name="wpfOrdner">The folder of the WPF runtime stand-ins (stubs/WpfMono), which Mono lacks: the tests' output.</param>
        /// <param name="benutzerOrdner">The host's writable settings folder (ROAMABLEROOTPREFIX), where GIPS puts its menus.</param>
        public string[] LadenUndStarten(string editorDaten, string wpfOrdner, string benutzerOrdner)
        {
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string name = new AssemblyName(e.Name).Name;
                return new[] { "PresentationCore", "PresentationFramework", "WindowsFormsIntegration" }.Contains(name)
                    ? Assembly.LoadFrom(System.IO.Path.Combine(wpfOrdner, name + ".dll")) : null;
            };
            Type lizenzen = Assembly.Load("Evdania.ProgramManagement").GetType("Evdania.ProgramManagement.LizenzManager", true);
            Type programme = lizenzen.Assembly.GetType("Evdania.ProgramManagement.EvdaniaProgram", true);
            lizenzen.GetProperty("ITWHPROGRAMM").SetValue(null, Enum.Parse(programme, "Gips"));
            // The editor manager GIPS works through copies its settings into the user's data folder when first made (P056).
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", editorDaten);
            Assembly.Load("HE-Editor.Core").GetType("Evdania.HE_Editor.Core.EditorManager", true).GetMethod("GetInstance", Type.EmptyTypes).Invoke(null, null);
            // Message boxes (the licence engine's demo notice) are answered with OK.
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    form.DialogResult = DialogResult.OK;
            };
            timer.Start();
            try
            {
                Assembly brx = Assembly.Load("BrxMgd");
                Assembly gips = Assembly.Load("Evdania.Gips");
                PluginOrt = gips.Location;
                Type table = brx.GetType("Teigha.Runtime.CommandTable", true);
                Type app = brx.GetType("Bricscad.ApplicationServices.Core.Application", true);
                app.GetMethod("SetSystemVariable").Invoke(null, new object[] { "ROAMABLEROOTPREFIX", benutzerOrdner });
                object dokumente = app.GetProperty("DocumentManager").GetValue(null);
                object zeichnung = dokumente.GetType().GetProperty("MdiActiveDocument").GetValue(dokumente)
                    ?? dokumente.GetType().GetMethod("Add", new[] { typeof(string) }).Invoke(dokumente, new object[] { "" });
                table.GetMethod("NetLoad").Invoke(null, new object[] { gips });
                zeichnung.GetType().GetMethod("SendStringToExecute", new[] { typeof(string), typeof(bool), typeof(bool), typeof(bool) })
                    .Invoke(zeichnung, new object[] { "gips_start\n", true, false, true });
                // GIPS's timers (the quick access toolbar's refresh, the error display) are stopped: the domain is unloaded.
                object manager = gips.GetType("Evdania.Gips.GipsManager", true).GetProperty("Manager").GetValue(null);
                foreach (string feld in new[] { "TimerQAT", "TimerFehler" })
                    ((Timer)manager.GetType().GetField(feld).GetValue(manager)).Stop();
                Viewer = manager.GetType().GetProperty("ViewerManager").GetValue(manager) != null;
                object lizenz = lizenzen.GetProperty("Instance").GetValue(null);
                Demo = (bool)lizenz.GetType().GetProperty("IsDemo").GetValue(lizenz);
                return ((System.Collections.Generic.IEnumerable<string>)table.GetProperty("CommandNames").GetValue(null)).ToArray();
            }
            finally
            {
                timer.Dispose();
            }
        }
    }
}
