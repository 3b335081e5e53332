using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.ProgramManagement;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The editor as its menu jobs see it (MenuStarter, demo mode): a model the editor manager opened and a main window
    /// with its net view, whose selection is what the user clicked last (the queues). Each message box is answered with
    /// OK and kept. Process-wide state is restored as in <see cref="AssistentenTests"/>.
    /// </summary>
    public abstract class EditorMenueUmgebung : IDisposable
    {
        /// <summary>The main window and its net view: the selected node and pipe come from the queues; updated objects are kept.</summary>
        protected sealed class Hauptfenster : RealProxy, IRemotingTypeInfo
        {
            public readonly Queue<EvdaniaObjektDO> Knoten = new Queue<EvdaniaObjektDO>(), Haltungen = new Queue<EvdaniaObjektDO>();
            public readonly List<EvdaniaObjektDO> Aktualisiert = new List<EvdaniaObjektDO>();

            public Hauptfenster() : base(typeof(IFrmEditorMain)) { }

            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o) => fromType == typeof(IFrmEditorMain) || fromType == typeof(INetzansichtOwner) || fromType == typeof(INetzansichtEinfaerben);

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Type typ = ((MethodInfo)call.MethodBase).ReturnType;
                object ergebnis = typ.IsValueType && typ != typeof(void) ? Activator.CreateInstance(typ) : null;
                if (call.MethodName == "GetSelectedNode")
                    ergebnis = Task.FromResult(Knoten.Count > 0 ? Knoten.Dequeue() : null);
                else if (call.MethodName == "GetSelectedLink")
                    ergebnis = Task.FromResult(Haltungen.Count > 0 ? Haltungen.Dequeue() : null);
                else if (call.MethodName == "UpdateEntities")
                {
                    Aktualisiert.AddRange((List<EvdaniaObjektDO>)call.Args[0]);
                    ergebnis = true;
                }
                return new ReturnMessage(ergebnis, null, 0, call.LogicalCallContext, call);
            }
        }

        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056m-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        protected readonly Hauptfenster hauptfenster = new Hauptfenster();
        protected readonly List<string> meldungen = new List<string>();

        protected EditorMenueUmgebung()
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
            EditorManager.Manager.fensterListe = new Fensterliste(new ListView(), null, null);
            EditorManager.MainWindow = (IFrmEditorMain)hauptfenster.GetTransparentProxy();
        }

        public void Dispose()
        {
            try
            {
                foreach (Form offen in Application.OpenForms.Cast<Form>().ToList())
                {
                    offen.Dispose();
                }
                if (EditorManager.Manager.ExtranSystem != null)
                {
                    EditorManager.Manager.CloseDatabase(true);
                }
            }
            finally
            {
                EditorManager.MainWindow = null;
                EditorManager.Manager.fensterListe = null;
                Environment.CurrentDirectory = altesVerzeichnis;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The model saved to a new model database and opened by the editor manager, as the main window opens it.</summary>
        protected ExtranSystem Oeffnen(ExtranSystem modell)
        {
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
            return (ExtranSystem)EditorManager.Manager.ExtranSystem;
        }

        /// <summary>
        /// Gives the menu job; the window of type T it opens (modal or not) is handed to <paramref name="bedienen"/> once it
        /// shows, then closed. Meanwhile each message box is answered with OK.
        /// </summary>
        protected void Bedienen<T>(Action<MenuStarter> menue, Action<T> bedienen) where T : Form
        {
            bool bedient = false;
            Exception fehler = null;
            // Two timers: Mono does not fire a timer again while its tick runs, so the messages the window's
            // buttons raise are answered by the other one.
            using (var antworten = new Timer { Interval = 150 })
            using (var timer = new Timer { Interval = 150 })
            {
                antworten.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        meldungen.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form));
                        form.DialogResult = DialogResult.OK;
                    }
                };
                timer.Tick += (s, e) =>
                {
                    T fenster = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (fenster != null && !bedient)
                    {
                        bedient = true;
                        try
                        {
                            Application.DoEvents();
                            bedienen(fenster);
                        }
                        catch (Exception ex)
                        {
                            fehler = ex;
                        }
                        finally
                        {
                            fenster.Close();
                        }
                    }
                };
                antworten.Start();
                timer.Start();
                menue(new MenuStarter(new Form()));
                DateTime ende = DateTime.Now.AddSeconds(60);
                while (!bedient && DateTime.Now < ende)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            if (fehler != null)
            {
                throw new Exception("Bedienen " + typeof(T).Name, fehler);
            }
            Assert.True(bedient, typeof(T).Name + " did not show; messages: " + string.Join(" | ", meldungen));
        }

        protected static TC Feld<TC>(Control form, string name) where TC : Control => (TC)form.Controls.Find(name, true).Single();

        /// <summary>A click on the control, as the user gives it.</summary>
        protected static void Klick(Control form, string name)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Feld<Control>(form, name), new object[] { EventArgs.Empty });
            Application.DoEvents();
        }
    }
}
