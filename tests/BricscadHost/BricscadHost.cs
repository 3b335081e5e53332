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
            // SQLite as the test process has loaded it (its assembly beside the tests, so its native library from there):
            // a second copy of the native library (the one in the plug-in's folder) in the same process crashes it.
            Assembly.LoadFrom(System.IO.Path.Combine(wpfOrdner, "System.Data.SQLite.dll"));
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

        /// <summary>
        /// The GIPS project (model database <paramref name="datei"/>, its drawing saved beside it) opened as P119's GipsJobsTests opens it,
        /// up to the result tab's component licence; then gips_neuAuslassschacht at the point picked (x, y) and
        /// gips_objectdialog with the manhole <paramref name="schacht"/> picked. The result: the outlets' names and coordinates,
        /// then the count of windows in GIPS's window list (the editor manager's) before and after each command.
        /// </summary>
        public string[] Objektbefehle(string datei, double x, double y, string schacht)
        {
            var ergebnis = new System.Collections.Generic.List<string>();
            Assembly gips = Assembly.Load("Evdania.Gips");
            Assembly brx = Assembly.Load("BrxMgd");
            // Its drawing, saved here (the stand-in keeps a drawing it saved in memory, and reads no DWG file).
            Type zeichnungsDb = brx.GetType("Teigha.DatabaseServices.Database", true);
            Type version = brx.GetType("Teigha.DatabaseServices.DwgVersion", true);
            zeichnungsDb.GetMethod("SaveAs", new[] { typeof(string), version }).Invoke(Activator.CreateInstance(zeichnungsDb),
                new[] { System.IO.Path.ChangeExtension(datei, ".dwg"), Enum.Parse(version, "Current") });
            Type manager = gips.GetType("Evdania.Gips.GipsManager", true);
            object gipsManager = manager.GetProperty("Manager").GetValue(null);
            Type projektTyp = gips.GetType("Evdania.Gips.GipsProject", true);
            object projekt = Activator.CreateInstance(projektTyp, gipsManager.GetType().GetProperty("ViewerManager").GetValue(gipsManager));
            manager.GetField("projekt", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, projekt);
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                        box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                projektTyp.GetMethod("Open", new[] { typeof(string), typeof(bool), typeof(bool) }).Invoke(projekt, new object[] { datei, false, false });
            }
            object editorManager = Assembly.Load("HE-Editor.Core").GetType("Evdania.HE_Editor.Core.EditorManager", true).GetProperty("Manager").GetValue(null);
            object fenster = editorManager.GetType().GetProperty("fensterListe").GetValue(editorManager);
            Func<string> anzahl = () => fenster.GetType().GetMethod("GetOpenWindowCount").Invoke(fenster, null).ToString();
            object dokumente = brx.GetType("Bricscad.ApplicationServices.Core.Application", true).GetProperty("DocumentManager").GetValue(null);
            object zeichnung = dokumente.GetType().GetProperty("MdiActiveDocument").GetValue(dokumente);
            object editor = zeichnung.GetType().GetProperty("Editor").GetValue(zeichnung);
            var eingabe = (System.Collections.Generic.Queue<object>)editor.GetType().GetProperty("Input").GetValue(editor);
            Action<string> eingeben = befehl => zeichnung.GetType().GetMethod("SendStringToExecute", new[] { typeof(string), typeof(bool), typeof(bool), typeof(bool) })
                .Invoke(zeichnung, new object[] { befehl + "\n", true, false, true });

            object daten = projektTyp.GetField("Daten").GetValue(projekt);
            Assembly objekte = Assembly.Load("Extran.Data.DataObjects");
            Func<string, System.Collections.IEnumerable> liste = typ => (System.Collections.IEnumerable)daten.GetType().GetMethods()
                .Single(m => m.Name == "GetList" && m.IsGenericMethod && m.GetParameters().Length == 0)
                .MakeGenericMethod(objekte.GetType("Evdania.Extran.Data.DataObjects." + typ, true)).Invoke(daten, null);

            string vorher = anzahl();
            eingabe.Enqueue(Activator.CreateInstance(brx.GetType("Teigha.Geometry.Point3d", true), x, y, 0.0));
            eingeben("gips_neuAuslassschacht");
            foreach (object auslass in liste("AuslassDO"))
                ergebnis.Add(string.Join(" ", new[] { "Name", "XKoordinate", "YKoordinate" }.Select(n => auslass.GetType().GetProperty(n).GetValue(auslass))));
            ergebnis.Add(vorher + " " + anzahl());

            object knoten = liste("SchachtDO").Cast<object>().Single(k => (string)k.GetType().GetProperty("Name").GetValue(k) == schacht);
            object db = zeichnung.GetType().GetProperty("Database").GetValue(zeichnung);
            eingabe.Enqueue(gips.GetType("Evdania.Gips.Drawing", true).GetMethod("ObjectIdFromHandle", new[] { db.GetType(), typeof(long?) })
                .Invoke(null, new[] { db, knoten.GetType().GetProperty("GipsObjectExt_Handle").GetValue(knoten) }));
            vorher = anzahl();
            eingeben("gips_objectdialog");
            ergebnis.Add(vorher + " " + anzahl());
            return ergebnis.ToArray();
        }

        /// <summary>
        /// Single areas: the GIPS project (model database <paramref name="datei"/>) opened as in Objektbefehle, its
        /// drawing holding the area symbols of GIPS's template; for each single area its name, its configuration, the type of
        /// the entity its handle names and that entity's layer.
        /// </summary>
        public string[] Einzelflaechen(string datei)
        {
            Assembly gips = Assembly.Load("Evdania.Gips");
            Assembly brx = Assembly.Load("BrxMgd");
            Type zeichnungsDb = brx.GetType("Teigha.DatabaseServices.Database", true);
            Func<object, object, string, object> holen = (db, id, modus) =>
            {
                object tm = zeichnungsDb.GetProperty("TransactionManager").GetValue(db);
                return tm.GetType().GetMethod("GetObject").Invoke(tm, new[] { id, Enum.Parse(brx.GetType("Teigha.DatabaseServices.OpenMode", true), modus), false });
            };
            object zeichnung = Activator.CreateInstance(zeichnungsDb);
            object bloecke = holen(zeichnung, zeichnungsDb.GetProperty("BlockTableId").GetValue(zeichnung), "ForWrite");
            foreach (string symbol in new[] { "Fläche_B", "Fläche_U", "Fläche_KeinAbflussParameter" })
            {
                object block = Activator.CreateInstance(brx.GetType("Teigha.DatabaseServices.BlockTableRecord", true));
                block.GetType().GetProperty("Name").SetValue(block, symbol);
                bloecke.GetType().GetMethod("Add").Invoke(bloecke, new[] { block });
            }
            Type version = brx.GetType("Teigha.DatabaseServices.DwgVersion", true);
            zeichnungsDb.GetMethod("SaveAs", new[] { typeof(string), version }).Invoke(zeichnung,
                new[] { System.IO.Path.ChangeExtension(datei, ".dwg"), Enum.Parse(version, "Current") });
            Type manager = gips.GetType("Evdania.Gips.GipsManager", true);
            object gipsManager = manager.GetProperty("Manager").GetValue(null);
            Type projektTyp = gips.GetType("Evdania.Gips.GipsProject", true);
            object projekt = Activator.CreateInstance(projektTyp, gipsManager.GetType().GetProperty("ViewerManager").GetValue(gipsManager));
            manager.GetField("projekt", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, projekt);
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                        box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                projektTyp.GetMethod("Open", new[] { typeof(string), typeof(bool), typeof(bool) }).Invoke(projekt, new object[] { datei, false, false });
            }
            object netz = projektTyp.GetProperty("Netz").GetValue(projekt);
            object acad = netz.GetType().GetProperty("AcadDatabase").GetValue(netz);
            object daten = projektTyp.GetField("Daten").GetValue(projekt);
            var flaechen = (System.Collections.IEnumerable)daten.GetType().GetMethods().Single(m => m.Name == "GetList" && m.IsGenericMethod && m.GetParameters().Length == 0)
                .MakeGenericMethod(Assembly.Load("Extran.Data.DataObjects").GetType("Evdania.Extran.Data.DataObjects.FlaecheDO", true)).Invoke(daten, null);
            MethodInfo ausHandle = gips.GetType("Evdania.Gips.Drawing", true).GetMethod("ObjectIdFromHandle", new[] { zeichnungsDb, typeof(long?) });
            return flaechen.Cast<object>().Select(f =>
            {
                object entity = holen(acad, ausHandle.Invoke(null, new[] { acad, f.GetType().GetProperty("GipsObjectExt_Handle").GetValue(f) }), "ForRead");
                return string.Join(" ", f.GetType().GetProperty("Name").GetValue(f), f.GetType().GetProperty("Konfiguration").GetValue(f),
                    entity.GetType().Name, entity.GetType().GetProperty("Layer").GetValue(entity));
            }).ToArray();
        }

        /// <summary>
        /// A point picked in the drawing from a GIPS dialog (the ISYBAU line window's point, 119's AcadDelegate.SearchGeomPunkt,
        /// which gives the host's window the focus before the pick): the user picks x, y; the point the dialog gets, or null.
        /// </summary>
        public double?[] PunktWaehlen(double x, double y)
        {
            Assembly brx = Assembly.Load("BrxMgd");
            object dokumente = brx.GetType("Bricscad.ApplicationServices.Core.Application", true).GetProperty("DocumentManager").GetValue(null);
            object zeichnung = dokumente.GetType().GetProperty("MdiActiveDocument").GetValue(dokumente);
            object editor = zeichnung.GetType().GetProperty("Editor").GetValue(zeichnung);
            ((System.Collections.Generic.Queue<object>)editor.GetType().GetProperty("Input").GetValue(editor))
                .Enqueue(Activator.CreateInstance(brx.GetType("Teigha.Geometry.Point3d", true), x, y, 0.0));
            object suche = Activator.CreateInstance(Assembly.Load("Evdania.Gips").GetType("ISYLtg.gui.gips.AcadDelegate", true), true);
            using (var dialog = new Form())
            {
                object[] argumente = { dialog, null };
                if (!(bool)suche.GetType().GetMethod("SearchGeomPunkt").Invoke(suche, argumente))
                    return null;
                return new[] { "Rechtswert", "Hochwert" }.Select(n => (double?)argumente[1].GetType().GetProperty(n).GetValue(argumente[1])).ToArray();
            }
        }

        /// <summary>
        /// 081's parcel import (CmdFlurstueckeDalsanex.DoShapeImport) on the drawing GIPS started in: the shapefile chosen
        /// in Mono's file dialog (its folder opened first, then the file); the result is the pipe each imported parcel on
        /// the parcels' layer is assigned to.
        /// </summary>
        public string[] FlurstueckeImportieren(string shp)
        {
            Type einstellungen = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
            string[] namen = { "FileNames", "LastFolder", "Width", "Height", "X", "Y" };
            object[] alteWerte = namen.Select(n => einstellungen.GetMethod("GetValue").Invoke(null, new object[] { "FileDialog", n })).ToArray();
            var timer = new Timer { Interval = 150 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    var dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as FileDialog;
                    if (dialog == null || !form.Visible) continue;
                    Func<string, Control> feld = name => (Control)typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                    foreach (string eingabe in new[] { System.IO.Path.GetDirectoryName(shp), shp })
                    {
                        ((ListView)feld("mwfFileView")).SelectedItems.Clear();
                        feld("fileNameComboBox").Text = eingabe;
                        ((Button)feld("openSaveButton")).PerformClick();
                    }
                }
            };
            timer.Start();
            try
            {
                Assembly gips = Assembly.Load("Evdania.Gips");
                object import = Activator.CreateInstance(gips.GetType("Evdania.Gips.DalsanexFlurstuecke.CmdFlurstueckeDalsanex", true), true);
                import.GetType().GetMethod("DoShapeImport").Invoke(import, null);

                Assembly brx = Assembly.Load("BrxMgd");
                Type wert = brx.GetType("Teigha.DatabaseServices.TypedValue", true);
                Array filter = Array.CreateInstance(wert, 1);
                filter.SetValue(Activator.CreateInstance(wert, 8, "GIPS_DALSANEX_FLURSTUECKE"), 0); // DxfCode.LayerName
                object dokumente = brx.GetType("Bricscad.ApplicationServices.Core.Application", true).GetProperty("DocumentManager").GetValue(null);
                object zeichnung = dokumente.GetType().GetProperty("MdiActiveDocument").GetValue(dokumente);
                object editor = zeichnung.GetType().GetProperty("Editor").GetValue(zeichnung);
                object auswahl = editor.GetType().GetMethod("SelectAll", new[] { brx.GetType("Bricscad.EditorInput.SelectionFilter", true) })
                    .Invoke(editor, new[] { Activator.CreateInstance(brx.GetType("Bricscad.EditorInput.SelectionFilter", true), filter) });
                object satz = auswahl.GetType().GetProperty("Value").GetValue(auswahl);
                var ids = (Array)satz.GetType().GetMethod("GetObjectIds").Invoke(satz, null);
                MethodInfo zuordnung = gips.GetType("Evdania.Gips.GipsHaltungsflaeche", true).GetMethod("GetHaltungsZuordnungXD");
                return ids.Cast<object>().Select(id => (string)zuordnung.Invoke(null, new[] { id })).ToArray();
            }
            finally
            {
                timer.Dispose();
                einstellungen.GetMethod("RemoveAllClassValues").Invoke(null, new object[] { "FileDialog" });
                for (int i = 0; i < namen.Length; i++)
                    if (alteWerte[i] != null)
                        einstellungen.GetMethod("SetValue").Invoke(null, new object[] { "FileDialog", namen[i], alteWerte[i] });
            }
        }

        /// <summary>
        /// The editor's dialogs that GIPS opens through 056's MenuStarter (net import, multiple assignment, coordinate
        /// transformation, evaporation, time patterns, tools), which it loads by type name from HE-Editor.exe: on a new
        /// model given to the editor manager; the types of the windows then open and the messages shown. Windows and model
        /// are closed again.
        /// </summary>
        public string[] EditorDialogeOeffnen(string editorDaten)
        {
            var meldungen = new System.Collections.Generic.List<string>();
            Type lizenzen = Assembly.Load("Evdania.ProgramManagement").GetType("Evdania.ProgramManagement.LizenzManager", true);
            lizenzen.GetProperty("ITWHPROGRAMM").SetValue(null, Enum.Parse(lizenzen.Assembly.GetType("Evdania.ProgramManagement.EvdaniaProgram", true), "Gips"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", editorDaten);
            Assembly core = Assembly.Load("HE-Editor.Core");
            Type editor = core.GetType("Evdania.HE_Editor.Core.EditorManager", true);
            editor.GetMethod("GetInstance", Type.EmptyTypes).Invoke(null, null);
            object manager = editor.GetProperty("Manager").GetValue(null);
            editor.GetProperty("fensterListe").SetValue(manager, core.GetType("Evdania.HE_Editor.Core.Fensterliste", true).GetConstructors()[0].Invoke(new object[] { new ListView(), null, null }));
            // The model is handed to the editor manager as the open model (no database: SQLite's native library, which
            // the test process has used, does not open in a second application domain).
            editor.GetProperty("ExtranSystem").SetValue(manager, Activator.CreateInstance(Assembly.Load("Extran.Data.DataObjects").GetType("Evdania.Extran.Data.DataObjects.ExtranSystem", true)));
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        meldungen.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        box.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                object starter = Activator.CreateInstance(core.GetType("Evdania.HE_Editor.Core.MenuStarter", true), new Form());
                foreach (string job in new[] { "mnuFileImportNetz_Click", "mnuMehrfachzuweisung_Click", "mnuAssistentKoordTransform_Click",
                    "mnuAssistentVerdunstung_Click", "mnuAssistentZeitmuster_Click", "mnuAssistentWerkzeuge_Click" })
                    starter.GetType().GetMethod(job).Invoke(starter, new object[] { null, EventArgs.Empty });
            }
            string[] offen = Application.OpenForms.Cast<Form>().Select(f => f.GetType().FullName).Concat(meldungen).ToArray();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            editor.GetProperty("ExtranSystem").SetValue(manager, null);
            return offen;
        }
    }
}
