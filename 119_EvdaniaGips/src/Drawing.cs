/*
 * Ties a project object to one AutoCAD drawing database and keeps the two in step. It creates
 * drawing files from a template and finds the open Document whose Database equals AcadDatabase. It
 * closes, saves or reopens that document and stores a save stamp in the drawing's named-objects
 * dictionary. WatchDocument hooks document-manager, command and database events, so QSAVE and
 * completed saves can also save the project data. Picking and implied-selection helpers resolve
 * entities to network objects through GipsXData, and other helpers handle text styles, layers,
 * handles and colours, DWG version checks and copying polylines from a side database. Most
 * instance members need AcadDatabase set first; GetDocument clears it and sets Condition to NotOk
 * when no open document matches.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;

using System.Collections.Generic;
using System.Linq;

using Evdania.IO.Logger;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;

using global::Gips.Interface;
using global::Gips.Acad_Interface;

using Evdania.Acad;
using Evdania.Gips.Acad.Plugin;
using Evdania.Extran.Data.DataObjects;

using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Windows.Data;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.ApplicationServices;

using Autodesk.AutoCAD.Internal;

using Autodesk.AutoCAD.DatabaseServices;
using Gips.Acad_NET10;
using Evdania.Acad_NET10.Std;
using System.ComponentModel;
using System.Globalization;
using Evdania.IO.Logger;
using Microsoft.CSharp;
using System.Collections.Generic;
using System.Linq;
using Gips.Acad.Plugin10;
using Evdania.BG.Basestructures;
using System.Runtime;
using Evdania.Gips.Acad.Plugin;
using Gips.Acad.Plugin;

namespace Evdania.Gips
{
    public abstract partial class Drawing
    {
        #region [Imports]

        /// <summary>
        /// Native call that gives keyboard focus to the window handle passed in; SetFocusAutoCAD
        /// passes the AutoCAD main window handle.
        /// </summary>
        [DllImport("user32.dll")]
        protected static extern IntPtr SetFocus(IntPtr hwnd);

        #endregion [Imports]

        #region [Member]

        /// <summary>
        /// Cache of text styles keyed by style name. No constructor assigns it: the STYLE lock-mode
        /// callback fills it from GetTextStyleDict, and CreateTextStyle replaces the entry for the
        /// style it returns.
        /// </summary>
        public TextStyleDict dictTextStyle;

        /// <summary>
        /// Document collection cached on the first WatchDocument call; UnwatchDocument detaches
        /// only when it has been set.
        /// </summary>
        private Autodesk.AutoCAD.ApplicationServices.DocumentCollection docManager;
        /// <summary>
        /// Backing field of Condition; CreateNewDwg and GetDocument change it as side effects.
        /// </summary>
        private ECondition condition;

        /// <summary>
        /// The drawing this object is bound to. GetDocument looks for the open document with this
        /// exact Database; Close and a failed GetDocument set it back to null without going through
        /// the property setter.
        /// </summary>
        private Database acadDatabase = null;
        /// <summary>
        /// Created on first access of NamesManager and kept for the lifetime of this object.
        /// </summary>
        private SymbolNamesManager namesManager = null;

        //Anbindung an die Projektdatenhaltung
        protected GipsProject projekt;

        /// <summary>
        /// When true, Close returns at once without touching the document. It is protected, and no
        /// code here sets it to true.
        /// </summary>
        protected bool isQuitting = false;
        /// <summary>
        /// Set to true while Close and SaveAs close or reopen the document themselves; derived
        /// handlers can read it through CloseByGipsCommand.
        /// </summary>
        private bool closeByGipsCommand = false;

        /// <summary>
        /// Form that gets focus back once the STYLE command started by OpenTextstilDialog has
        /// finished; cleared after use so it is focused only once.
        /// </summary>
        private Form _callingForm;
        /// <summary>
        /// Marks a QSAVE that this class queued itself. callback_qsave_CommandEnded then skips
        /// saving the model database for that one command and resets the flag.
        /// </summary>
        private bool isQsaveByGips = false;
        /// <summary>
        /// Set by Close. While it is true, a user QSAVE also closes the model database and releases
        /// its lock after saving it.
        /// </summary>
        private bool isClosing = false;

        /// <summary>
        /// DateTime.MinValue means no stamp has been read, or the stored stamp could not be parsed.
        /// </summary>
        private DateTime _lastSaved = DateTime.MinValue;

        /// <summary>
        /// File name of the template that CreateNewDwg copies and CopyTemplate distributes; derived
        /// classes may assign another name before those calls.
        /// </summary>
        protected string TemplateName = "gips7.dwt";

        #endregion [Member]

        #region [Konstruktor]

        public Drawing()
        {
        }

        ~Drawing()
        {
        }

        /// <summary>
        /// Empty here; virtual so derived drawings can release their own resources.
        /// </summary>
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Stores the project only. AcadDatabase stays null until a caller assigns it, so the
        /// database-bound members must not run before that.
        /// </summary>
        public Drawing(GipsProject projekt)
        {
            this.projekt = projekt;
        }

        #endregion [Konstruktor]


        #region [Eigenschaften]
        /// <summary>
        /// Value found by the last ReadGipsKennung call; it stays MinValue until that method has
        /// found a parsable stamp.
        /// </summary>
        public DateTime LastSaved
        {
            get { return _lastSaved; }
        }

        public Drawing.ECondition Condition { get => condition; set => condition = value; }

        public Autodesk.AutoCAD.DatabaseServices.Database AcadDatabase
        {
            get { return acadDatabase; }
            // Also hands the database to the names manager. Reading NamesManager creates that
            // manager on first use, so every assignment guarantees a manager exists.
            set
            {
                acadDatabase = value;
                NamesManager.AcadDatabase = acadDatabase;
            }
        }

        /// <summary>
        /// Created lazily with whatever acadDatabase holds at that moment; later database changes
        /// reach it through the AcadDatabase setter.
        /// </summary>
        protected SymbolNamesManager NamesManager
        {
            get
            {
                if (namesManager == null)
                {
                    namesManager = new SymbolNamesManager(acadDatabase);
                }
                return namesManager;
            }
        }

        public GipsProject Projekt
        {
            get { return projekt; }
        }

        #endregion [Eigenschaften]

        #region [Subklassen]

        /// <summary>
        /// In/out holder for GetObjectByUser(SelectParams). Prompt and layer are fixed at
        /// construction. The other fields are written only on a successful pick and otherwise keep
        /// the defaults -1, "", -1, Null and Null.
        /// </summary>
        public class SelectParams
        {
            /// <summary>
            /// Chains to the parameterless constructor, so the result fields get their defaults
            /// before prompt and layer are stored.
            /// </summary>
            public SelectParams(string prompt, string layer)
                : this()
            {
                this.prompt = prompt;
                this.layer = layer;
            }

            public readonly string prompt = "";
            public readonly string layer = "";

            public short objektklasse;
            public string name;
            public int id;
            public ObjectId oidMainObject;
            public ObjectId oidDbObject;

            public SelectParams()
            {
                objektklasse = -1;
                name = "";
                id = -1;
                oidMainObject = ObjectId.Null;
                oidDbObject = ObjectId.Null;
            }
        }
        #region enum ECondition

        /// <summary>
        /// Drawing status. CreateNewDwg sets NotOk, NotCreated or CreatedNotCompared, and
        /// GetDocument falls back to NotOk when the drawing is no longer open.
        /// </summary>
        public enum ECondition
        {
            NotOk = 0,                  //Probleme
            NotCreated = 1,             //Nicht erstellt,           Gelb
            CreatedCompared = 2,        //Erstellt und verglichen   Grün
            CreatedNotCompared = 3,     //Erstellt nicht verglichen Grau
            CreatedNoComparison = 4,    //Erstellt, Vergleich nicht gefordert
            JustCreated = 5,            //Wurde gebraucht
            // Names 118/119's code uses from older schemes
            Terminated = 6
        }

        #endregion enum ECondition

        #endregion [Subklassen]


        #region [Öffentliche Funktionen]
        /// <summary>
        /// Derived drawings do their setup here and report success through the return value.
        /// </summary>
        public abstract bool Prepare();

        /// <summary>
        /// Empty hook for derived drawings that compare drawing contents with project data.
        /// </summary>
        public virtual void Comparison()
        {
        }

        /// <summary>
        /// Empty hook for derived drawings that build drawing contents.
        /// </summary>
        public virtual void Create()
        {
        }

        /// <summary>
        /// Thin wrappers over GipsDocument, so derived classes open, create and close documents
        /// through one place.
        /// </summary>
        protected void CloseAndDiscard(Autodesk.AutoCAD.ApplicationServices.Document document)
        {
            GipsDocument.CloseAndDiscard(document);
        }

        protected void CloseAndSave(Autodesk.AutoCAD.ApplicationServices.Document document, string name)
        {
            GipsDocument.CloseAndSave(document, name);
        }

        protected Autodesk.AutoCAD.ApplicationServices.Document Open(string fileName, bool readOnly = false)
        {
            return GipsDocument.Open(fileName, readOnly);
        }

        protected Autodesk.AutoCAD.ApplicationServices.Document NewDocument(string templateName)
        {
            return GipsDocument.NewDocument(templateName);
        }

        /// <summary>
        /// Compares the document found for AcadDatabase with the MDI active document. Because
        /// GetDocument may return null, the result is also true when no document matches and none
        /// is active.
        /// </summary>
        public bool IsActiveDocument()
        {
            return GetDocument() == MdiActiveDocument;
        }

        /// <summary>
        /// First tries a direct close through GipsDocument. If that throws, it queues _close (and
        /// _qsave before it when saving), and those commands run after the current command rather
        /// than immediately. Any other exception is only logged.
        /// </summary>
        public virtual void Close(bool withoutSaving)
        {
            if (isQuitting)
                return;

            // Set before the document lookup, so a later user QSAVE treats the model database as
            // closing even when no document was found here.
            isClosing = true;
            Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
            if (doc == null)
                return;

            // The name is read before closing because the document object is gone afterwards; when
            // saving, the document is written back to its own path.
            string fileName = doc.Name;
            try
            {
                closeByGipsCommand = true;
                if (withoutSaving)
                {
                    try
                    {
                        CloseAndDiscard(doc);
                    }
                    catch (Exception)
                    {
                        doc.SendStringToExecute("_close ", false, false, false);
                    }
                }
                else
                {
                    try
                    {
                        CloseAndSave(doc, fileName);
                    }
                    catch (Exception)
                    {
                        // The queued QSAVE must not trigger the user-save path in
                        // callback_qsave_CommandEnded, so the flag is set before the command is
                        // sent.
                        isQsaveByGips = true;
                        doc.SendStringToExecute("_qsave ", false, false, false);
                        doc.SendStringToExecute("_close ", false, false, false);
                    }
                }
                // Unbinds the database, so later GetDocument calls find no document for this
                // object.
                acadDatabase = null;
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
        }

        /// <summary>
        /// Writes the current time as text into an Xrecord under the key "LastSaved" inside the
        /// "GIPS" dictionary of the named-objects dictionary. The dictionary is created if it is
        /// missing. SetAt replaces an existing entry with the same key, so only the latest stamp is
        /// kept.
        /// </summary>
        protected void AddGipsKennung()
        {
            using (Transaction trans = AcadDatabase.TransactionManager.StartTransaction())
            {
                string keyLastSaved = "LastSaved";
                string keyGips = "GIPS";
                // Formatted with en-US culture (month/day/year with 12-hour time and AM/PM) so
                // ReadGipsKennung, which parses with the same culture, reads it back regardless of
                // the user's locale.
                string now = DateTime.Now.ToString(new CultureInfo("en-US"));

                DBDictionary namedObjects = (DBDictionary)trans.GetObject(AcadDatabase.NamedObjectsDictionaryId, OpenMode.ForRead);
                DBDictionary gipsDict;
                if (namedObjects.Contains(keyGips))
                {
                    gipsDict = (DBDictionary)trans.GetObject(namedObjects.GetAt(keyGips), OpenMode.ForWrite);
                }
                else
                {
                    gipsDict = new DBDictionary();
                    // The named-objects dictionary was opened for read; it must be upgraded before
                    // a new entry can be added.
                    namedObjects.UpgradeOpen();
                    namedObjects.SetAt(keyGips, gipsDict);
                    trans.AddNewlyCreatedDBObject(gipsDict, true);
                }

                Xrecord xrec = new Xrecord();
                xrec.Data = new ResultBuffer(new TypedValue((int)DxfCode.Text, now));
                gipsDict.SetAt(keyLastSaved, xrec);
                trans.AddNewlyCreatedDBObject(xrec, true);
                trans.Commit();
                // The wrappers are released only after Commit, once the new objects belong to the
                // database.
                xrec.Dispose();
                gipsDict.Dispose();
            }
        }

        /// <summary>
        /// Resets LastSaved and then looks for GIPS/LastSaved. A missing dictionary, key or record
        /// leaves MinValue. Only the first typed value of the record is parsed, and a failed
        /// TryParse also yields MinValue.
        /// </summary>
        protected void ReadGipsKennung()
        {
            using (Transaction trans = AcadDatabase.TransactionManager.StartTransaction())
            {
                string keyGips = "GIPS";
                string keyLastSaved = "LastSaved";
                _lastSaved = DateTime.MinValue;

                DBDictionary namedObjects = (DBDictionary)trans.GetObject(AcadDatabase.NamedObjectsDictionaryId, OpenMode.ForRead);
                if (namedObjects.Contains(keyGips))
                {
                    DBDictionary gipsDict = (DBDictionary)trans.GetObject(namedObjects.GetAt(keyGips), OpenMode.ForRead);
                    if (gipsDict != null && gipsDict.Contains(keyLastSaved))
                    {
                        Xrecord xrec = trans.GetObject(gipsDict.GetAt(keyLastSaved), OpenMode.ForRead) as Xrecord;
                        if (xrec != null)
                        {
                            // AssumeLocal treats the stored text as local time, matching
                            // DateTime.Now in AddGipsKennung.
                            DateTime.TryParse(xrec.Data.AsArray()[0].Value.ToString(), new CultureInfo("en-US"), DateTimeStyles.AssumeLocal, out _lastSaved);
                        }
                    }
                }
                trans.Commit();
            }
        }

        /// <summary>
        /// Returns true when a drawing file can be used afterwards. If the file exists and the user
        /// declines to overwrite it, the file is left alone, Condition becomes CreatedNotCompared
        /// and the result is true. Otherwise the template is copied over it and Condition becomes
        /// NotCreated, or NotOk if the copy throws. If the target is still missing at the end, an
        /// empty database is saved there instead.
        /// </summary>
        protected bool CreateNewDwg(string fullPathFileName, bool askUser)
        {
            bool res = false;
            bool isOverwrite = false;
            Condition = ECondition.NotOk;

            FileInfo fi = new FileInfo(fullPathFileName);
            if (fi.Exists)
            {
                if (askUser)
                {
                    if (MessageBox.Show(Gips.Properties.Resources.Drawing_ZeichnungsdateiUeberschreibenFrage, Gips.Properties.Resources.Drawing_NeuesGipsProjektCaption, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Condition = ECondition.CreatedNotCompared;
                        return true;
                    }
                }
                // Without askUser an existing file is always overwritten; with askUser it is
                // overwritten only after the user answers Yes.
                isOverwrite = true;
            }
            try
            {                
                // Prefers the AutoCAD template folder and falls back to the program's own folder
                // only when that path is null.
                string source = ((AcadTemplatePath != null) ? AcadTemplatePath : GipsTemplatePath) + "\\" + TemplateName;

                // CopyTemplate copies from the program folder into the AutoCAD folder, so when the
                // chosen source is missing it is filled before the copy below is attempted.
                if (!File.Exists(source))
                    CopyTemplate(true);

                // Overwriting is allowed only when the target existed at the start; a fresh target
                // never needs it.
                File.Copy(source, fullPathFileName, isOverwrite);

                res = true;
                Condition = ECondition.NotCreated;
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                res = false;
                Condition = ECondition.NotOk;
            }

            // The file is checked again so that a failed template copy still leaves a usable
            // drawing on disk.
            FileInfo fi2 = new FileInfo(fullPathFileName);

            if (!fi2.Exists)
            {
                MessageBox.Show("Template File not found. " + fullPathFileName);
                // Builds a new in-memory drawing with default contents and saves it in the current
                // DWG format; the result and Condition are then set as if the template copy had
                // worked.
                Database dbNew = new Database();
                dbNew.SaveAs(fullPathFileName, DwgVersion.Current);
                res = true;
                Condition = ECondition.NotCreated;
            }
            return res;
        }

        /// <summary>
        /// Queues QSAVE for this drawing's document, with the command echoed. The trailing space
        /// acts as Enter, and the flag keeps callback_qsave_CommandEnded from saving the model
        /// database for this save.
        /// </summary>
        public void Save()
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
            if (doc != null)
            {
                isQsaveByGips = true;
                doc.SendStringToExecute("_qsave ", false, false, true);
            }
        }

        /// <summary>
        /// Lets derived classes read and set whether a close or reopen is coming from this code.
        /// </summary>
        protected bool CloseByGipsCommand
        {
            set { this.closeByGipsCommand = value; }
            get { return this.closeByGipsCommand; }
        }

        /// <summary>
        /// Saves the current file under its own name and closes it, copies the file to fileName
        /// (overwriting), opens the copy and rebinds this object to it. Failures are logged and
        /// shown, and the flag is cleared on both paths.
        /// </summary>
        public virtual void SaveAs(string fileName)
        {
            closeByGipsCommand = true;
            try
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
                if (doc != null)
                {
                    string fileNameExisting = doc.Name;
                    CloseAndSave(doc, fileNameExisting);
                    // Copying is possible only after CloseAndSave has written the file.
                    File.Copy(fileNameExisting, fileName, true);

                    // Removes the destroy handler first, so closing and reopening does not run
                    // docManager_DocumentToBeDestroyed for this drawing.
                    UnwatchDocument();
                    doc = GipsDocument.Open(fileName, false);

                    // Must be set before WatchDocument, which finds the document through
                    // AcadDatabase.
                    AcadDatabase = doc.Database;

                    WatchDocument();
                }
            }
            catch (Exception e)
            {
                Log.Message(e);
                MessageBox.Show(e.Message);
            }
            closeByGipsCommand = false;
        }

        /// <summary>
        /// Attaches four handlers: document destroyed, QSAVE ended, database save completed and
        /// document became current. GetDocument must find an open document for AcadDatabase. If any
        /// step throws, the catch attaches only the destroy handler.
        /// </summary>
        public void WatchDocument()
        {
            try
            {
                if (docManager == null)
                    docManager = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
                
                docManager.DocumentToBeDestroyed += docManager_DocumentToBeDestroyed;
                GetDocument().CommandEnded += callback_qsave_CommandEnded;
                AcadDatabase.SaveComplete += AcadDatabase_SaveComplete;
                docManager.DocumentBecameCurrent += DocManager_DocumentBecameCurrent;
            }
            catch (Exception ex)
            {
                docManager.DocumentToBeDestroyed += docManager_DocumentToBeDestroyed;
            }
        }

        /// <summary>
        /// Fires when any document becomes current, not only this one. Only GipsMap instances
        /// react, by refreshing their entities.
        /// </summary>
        private void DocManager_DocumentBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {
            GipsMap thisAsGipsMap = this as GipsMap;

            if (thisAsGipsMap != null)
            {
                thisAsGipsMap.UpdateEntities();
            }
        }

        /// <summary>
        /// Runs after every save of AcadDatabase. It reads the user's SaveFilePath from the
        /// profile's "Editor Configuration" section and decides whether the project data is saved
        /// as well. Any exception is logged and the project is then not saved.
        /// </summary>
        private void AcadDatabase_SaveComplete(object sender, DatabaseIOEventArgs e)
        {
            string strFileName = e.FileName;
            string strFullDrawingName = "";

            try
            {
                IConfigurationSection configSection = Autodesk.AutoCAD.ApplicationServices.Core.Application.UserConfigurationManager.OpenCurrentProfile();

                if (configSection != null)
                {
                    IConfigurationSection ecConfigSection = null;
                    const string strEditorConfig = "Editor Configuration";
                    const string strSaveFilePath = "SaveFilePath";

                    try
                    {
                        // A profile without that subsection throws; the exception is ignored and
                        // the folder comparison below is skipped.
                        ecConfigSection = configSection.OpenSubsection(strEditorConfig);
                    }
                    catch (Exception ex)
                    {
                    }

                    if (ecConfigSection != null)
                    {
                        strFullDrawingName = ecConfigSection.ReadProperty(strSaveFilePath, "") as string;
                        ecConfigSection.Close();
                    }
                }

                bool saveGips = true;

                FileInfo fiFacelossDrawing = new FileInfo(strFileName);
                FileInfo fiFullDrawing = new FileInfo(strFullDrawingName);

                // The folders are compared only when both names are known; a save into a different
                // folder than SaveFilePath leaves the project unsaved.
                if (!String.IsNullOrEmpty(strFullDrawingName) && !String.IsNullOrEmpty(fiFacelossDrawing.DirectoryName))
                {
                    if (fiFacelossDrawing.DirectoryName != fiFullDrawing.DirectoryName)
                    {
                        saveGips = false;
                    }
                }

                // Saves written as .dwg, .dxf or .dwt never save the project. The case is ignored,
                // so "Plan.DWG" gives ".dwg" and is skipped.
                if (fiFacelossDrawing.Extension.ToLower() == ".dwg" ||
                    fiFacelossDrawing.Extension.ToLower() == ".dxf"
                    || fiFacelossDrawing.Extension.ToLower() == ".dwt")
                {
                    saveGips = false;
                }

                if (saveGips)
                {
                    projekt.Save();
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
        }

        /// <summary>
        /// Detaches only the DocumentToBeDestroyed handler; the QSAVE, save-complete and
        /// document-current handlers attached by WatchDocument stay attached.
        /// </summary>
        public void UnwatchDocument()
        {
            if (docManager != null)
            {
                docManager.DocumentToBeDestroyed -= docManager_DocumentToBeDestroyed;
            }
        }

        /// <summary>
        /// Empty hook that derived drawings override to react when the document manager is about to
        /// destroy a document.
        /// </summary>
        protected virtual void docManager_DocumentToBeDestroyed(object sender,
                                                                DocumentCollectionEventArgs e)
        {
        }

        /// <summary>
        /// Uses the default prompt and no layer filter and discards the picked entity.
        /// </summary>
        public bool GetObjectByUser(out short objektklasse, out string name, out int Id)
        {
            Entity ent = null;
            return GetObjectByUser(out objektklasse, out name, out Id, out ent, "", "");
        }

        /// <summary>
        /// GetObjectByUser()
        /// </summary>
        /// <param name="objektklasse">opt.int</param>
        /// <param name="name">opt.string</param>
        /// <param name="Id">opt.int</param>
        /// <param name="prompt">opt. Fragetext für Benutzerdialog</param>
        /// <returns></returns>
        public bool GetObjectByUser(out short objektklasse, out string name, out int Id, string prompt)
        {
            Entity ent = null;
            return GetObjectByUser(out objektklasse, out name, out Id, out ent, prompt, "");
        }

        /// <summary>
        /// GetObjectByUser()
        /// </summary>
        /// <param name="objektklasse">opt.int</param>
        /// <param name="name">opt.string</param>
        /// <param name="Id">opt.int</param>
        /// <param name="prompt">opt. Fragetext für Benutzerdialog</param>
        /// <param name="layer">opt. Layer, auf dem das Netzobjekt zu finden ist.</param>
        /// <returns></returns>
        public bool GetObjectByUser(out short objektklasse, out string name, out int Id, out byte labelNr, string prompt, string layer)
        {
            // Delegates to the entity-returning overload with the given prompt and layer; labelNr
            // is set to 0 before the pick.
            Entity ent = null;
            labelNr = 0;
            bool res = GetObjectByUser(out objektklasse, out name, out Id, out ent, prompt, layer);

            if(ent is DBText || ent is MText)
            {
                TextZusatz zusatz = new TextZusatz();
                new GipsXData().ReadTextXD(ent, out zusatz);
            }

            return res;
        }

        /// <summary>
        /// Core picking loop. The user picks until an entity on the wanted layer carries network
        /// xdata, or until Cancel. The result is true only when the final prompt status was OK,
        /// which here means the loop ended with a found object. ent is set only on success.
        /// </summary>
        protected bool GetObjectByUser(out short objektklasse, out string name, out int Id, out Entity ent, string prompt, string layer)
        {
            ObjectId oidMainObject = ObjectId.Null;
            bool get;
            objektklasse = -1;
            name = "";
            Id = -1;
            ent = null;

            Database db = AcadDatabase;
            // The pick happens in the active document's editor, so when this drawing is not active
            // the transaction must run on the active document's database instead.
            if (GetDocument() != MdiActiveDocument)
            {
                db = MdiActiveDocument.Database;
            }

            // An empty or null prompt is replaced by the resource text, preceded by a newline so
            // the prompt starts on its own command-line row.
            if (String.IsNullOrEmpty(prompt))
            {
                prompt = "\n" + Gips.Properties.Resources.Drawing_GipsObjektAuswaehlen + ":";
            }

            Autodesk.AutoCAD.ApplicationServices.Document doc = MdiActiveDocument;
            if (doc == null)
                return false;

            // The document is locked for the duration of the transaction.
            using (doc.LockDocument())
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    PromptEntityOptions pEntOpt = new PromptEntityOptions(prompt);
                    PromptEntityResult pEntRes = doc.Editor.GetEntity(pEntOpt);
                    // A status other than OK or Cancel (for example None or Error) does not end
                    // the loop; the pick is then asked for again.
                    get = pEntRes.Status == PromptStatus.OK;
                    while (pEntRes.Status != PromptStatus.Cancel)
                    {
                        Entity mainEnt = pEntRes.Status == PromptStatus.OK ? trans.GetObject(pEntRes.ObjectId, OpenMode.ForRead) as Entity : null;
                        if (mainEnt != null)
                        {
                            // With no layer given, every layer is accepted; otherwise the names
                            // must match exactly, so case matters.
                            if (String.IsNullOrEmpty(layer) || mainEnt.Layer == layer)
                            {
                                GipsXData xd = new GipsXData();
                                // GetMainEntity fills the class, name, id and main object id from
                                // the entity's xdata; when it fails, a message is written and the
                                // loop prompts again.
                                if (xd.GetMainEntity(mainEnt, out objektklasse, out name, out Id, out oidMainObject, trans))
                                {
                                    ent = mainEnt;
                                    break;
                                }
                                doc.Editor.WriteMessage(Gips.Properties.Resources.Drawing_KeinGipsObjekt);
                            }
                        }
                        pEntRes = doc.Editor.GetEntity(pEntOpt); // z.B. ESC gedrückt
                        get = pEntRes.Status == PromptStatus.OK;
                    }
                    // Only reads took place, so Commit simply ends the transaction.
                    trans.Commit();
                }
            }
            return get;
        }

        /// <summary>
        /// GetObjectByUser()
        /// </summary>
        /// <param name="objektklasse">opt.int</param>
        /// <param name="name">opt.string</param>
        /// <param name="Id">opt.int</param>
        /// <param name="prompt">opt. Fragetext für Benutzerdialog</param>
        /// <param name="layer">opt. Layer, auf dem das Netzobjekt zu finden ist.</param>
        /// <returns></returns>
        public bool GetObjectByUser(out short objektklasse, out string name, out int Id, string prompt, string layer)
        {
            // Same as the core overload but without returning the entity.
            Entity ent = null;
            return GetObjectByUser(out objektklasse, out name, out Id, out ent, prompt, layer);
        }

        /// <summary>
        /// GetObjectByUser()
        /// </summary>
        /// <param name="selectParams">Fragetext und Layer; nimmt das gewählte Objekt auf</param>
        /// <returns></returns>
        public bool GetObjectByUser(SelectParams selectParams)
        {
            // Same picking loop as the core overload, but it always works on this drawing's own
            // document and AcadDatabase, without switching to the active document, and returns
            // false when no document is found. On success the results go into selectParams:
            // oidDbObject is the picked object and oidMainObject the main object from the xdata.
            ObjectId oidMainObject = ObjectId.Null;
            bool get;
            short objektklasse = -1;
            string name = "";
            int id = -1;

            string prompt = selectParams.prompt;

            if (String.IsNullOrEmpty(prompt))
            {
                prompt = "\n" + Gips.Properties.Resources.Drawing_GipsObjektAuswaehlen + ":";
            }

            Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
            if (doc == null)
                return false;

            using (doc.LockDocument())
            {
                using (Transaction trans = AcadDatabase.TransactionManager.StartTransaction())
                {
                    PromptEntityOptions pEntOpt = new PromptEntityOptions(prompt);
                    PromptEntityResult pEntRes = doc.Editor.GetEntity(pEntOpt);
                    get = pEntRes.Status == PromptStatus.OK;
                    while (pEntRes.Status != PromptStatus.Cancel)
                    {
                        DBObject mainEnt = pEntRes.Status == PromptStatus.OK ? trans.GetObject(pEntRes.ObjectId, OpenMode.ForRead) : null;
                        if (mainEnt != null && (String.IsNullOrEmpty(selectParams.layer) || (mainEnt as Entity).Layer == selectParams.layer))
                        {
                            GipsXData xd = new GipsXData();
                            if (xd.GetMainEntity(mainEnt, out objektklasse, out name, out id, out oidMainObject, trans))
                            {
                                selectParams.objektklasse = objektklasse;
                                selectParams.name = name;
                                selectParams.id = id;
                                selectParams.oidMainObject = oidMainObject;
                                selectParams.oidDbObject = mainEnt.ObjectId;
                                break;
                            }
                            doc.Editor.WriteMessage(Gips.Properties.Resources.Drawing_KeinGipsObjekt);
                        }
                        pEntRes = doc.Editor.GetEntity(pEntOpt); // z.B. ESC gedrückt
                        get = pEntRes.Status == PromptStatus.OK;
                    }
                    trans.Commit();
                }
            }
            return get;
        }

        /// <summary>
        /// GetObjectByUser(): User wählt Objekt vom gewünschten Typ aus.
        /// </summary>
        /// <param name="gipsObjektklasse"></param>
        /// <param name="name"></param>
        /// <param name="Id"></param>
        /// <param name="labelNr"></param>
        /// <param name="layer"></param>
        /// <returns></returns>
        public bool GetObjectByUser(Gips7Classes gipsObjektklasse, out string name, out int Id, out byte labelNr, string layer)
        {
            // Repeats the pick until the class of the picked object fits gipsObjektklasse, and
            // returns false as soon as the user cancels. Example: with NETWORKANYLINK, a pick of
            // class 2 sets b and ends the loop, while a pick of class 5 fits none of the checks
            // and prompts again without a message.
            bool b = false;
            short objektklasse;

            Id = -1;
            name = "";
            labelNr = 0;
            // The prompt names the wanted type through its display name, built from the resource
            // format string.
            string prompt = "\n" + String.Format(Gips.Properties.Resources.Drawing_XAuswaehlen, GipsProject.ObjektTypDisplayName(gipsObjektklasse)) + ":";

            while (!b)
            {
                // A cancelled pick ends the loop with b still false.
                if (!GetObjectByUser(out objektklasse, out name, out Id, out labelNr, prompt, layer))
                    break;

                // undefined and GIPS_DGM accept any network object class; otherwise the picked class
                // must equal the requested one.
                if (gipsObjektklasse == Gips7Classes.undefined || gipsObjektklasse == Gips7Classes.GIPS_DGM || objektklasse == (short)gipsObjektklasse)
                {
                    b = true;
                }

                if (gipsObjektklasse == Gips7Classes.NETWORKANYLINK && (objektklasse == 1 || objektklasse == 2 ||
                                                                        objektklasse == 3 || objektklasse == 23))
                {
                    b = true;
                }

                if (gipsObjektklasse == Gips7Classes.NETWORKANYNODE && (objektklasse == 5 || objektklasse == 6 ||
                                                                        objektklasse == 7 || objektklasse == 8 ||
                                                                        objektklasse == 9 || objektklasse == 10 ||
                                                                        objektklasse == 11 || objektklasse == 12))
                {
                    b = true;
                }
            }

            return b;
        }

        /// <summary>
        /// Takes any layer and discards labelNr.
        /// </summary>
        public bool GetObjectByUser(Gips7Classes gipsObjektklasse, out string name, out int Id)
        {
            byte labelNr = 0;
            return GetObjectByUser(gipsObjektklasse, out name, out Id, out labelNr, "");
        }

        /// <summary>
        /// Selektierte Objekte in der Zeichnung holen
        /// </summary>
        /// <returns>Liste mit Infos zu den im Plan selektierten Objekten</returns>
        public List<GefundenesNetzobjekt> GetSelectedObjects2()
        {
            // Makes this drawing the active document and reads its pickfirst set. Each object is
            // turned into a GefundenesNetzobjekt, and objects without network data are skipped.
            // Any exception aborts the transaction and returns the entries collected up to that
            // point.
            List<GefundenesNetzobjekt> list = new List<GefundenesNetzobjekt>();

            Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
            if (doc == null)
                return list;

            MdiActiveDocument = doc;

            // Die Selektierten Objekte holen.
            PromptSelectionResult promptResult = doc.Editor.SelectImplied();
            // A null result yields an empty list; a status other than OK gives an empty list
            // further down.
            if (promptResult == null)
                return list;

            Transaction trans = doc.Database.TransactionManager.StartTransaction();

            using (trans)
            {
                try
                {
                    if (promptResult.Status == PromptStatus.OK)
                    {
                        // Die Objekte holen
                        foreach (ObjectId objectId in promptResult.Value.GetObjectIds())
                        {
                            GefundenesNetzobjekt ganIt = GetGefundenesNetzobjekt(trans, objectId);
                            if (ganIt != null)
                                list.Add(ganIt);
                        }
                    }
                }
                catch (Exception)
                {
                    trans.Abort();
                    return list;
                }
                trans.Commit();
            }

            // Sets the same set again as the pickfirst selection, so the objects remain selected
            // after being read.
            if (promptResult.Value != null)
                doc.Editor.SetImpliedSelection(promptResult.Value);

            return list;
        }

        /// <summary>
        /// Selektierte Objekte in der Zeichnung holen
        /// </summary>
        /// <returns>Liste mit Infos zu den im Plan selektierten Objekten</returns>
        public void GetSelectedObjects(out List<ObjectInfo> list, bool onlyImpliedSelection)
        {
            // Works only when this drawing's document is active. It uses the pickfirst set, or
            // asks the user to select when that set is empty and onlyImpliedSelection is false.
            // QPMODE is set to 0 while the objects are read and then set back to the value read
            // before, on both the normal and the exception path.
            list = new List<ObjectInfo>();

            Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
            if (doc == null)
                return;

            if(!doc.IsActive)
            {
                return;
            }

            // Die Selektierten Objekte holen.
            PromptSelectionResult promptResult = doc.Editor.SelectImplied();

            if (promptResult == null || promptResult.Status != PromptStatus.OK)
            {
                if (!onlyImpliedSelection)
                {
                    promptResult = doc.Editor.GetSelection();
                }
            }

            // Nothing to read: the list stays empty and QPMODE is left untouched.
            if (promptResult == null || promptResult.Status != PromptStatus.OK)
                return;

            // QPMODE war auf 1 gestellt -> Abruf des SelectionPreview verursachte Exceptions. Diese waren vor AutoCAD 2016 nicht aufgetreten.
            int qpMode;
            if (Evdania.Acad.Std.Help_funtions.GetSystemVariable("QPMODE", out qpMode))
                Evdania.Acad.Std.Help_funtions.SetSystemVariable("QPMODE", 0);

            Transaction trans = doc.Database.TransactionManager.StartTransaction();
            using (trans)
            {
                try
                {
                    if (promptResult.Status == PromptStatus.OK)
                    {
                        // Die Objekte holen
                        foreach (ObjectId objectId in promptResult.Value.GetObjectIds())
                        {
                            // Objects without network xdata return null and are left out, so the
                            // list can be shorter than the selection.
                            ObjectInfo info = GetObjectInfo(trans, objectId);
                            if (info != null)
                            {
                                list.Add(info);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    trans.Abort();
                    Evdania.Acad.Std.Help_funtions.SetSystemVariable("QPMODE", qpMode);
                    return;
                }
                trans.Commit();
            }

            // Damit man nicht die SelectionPreview verursacht, selektieren wir die Geometrie wieder.
            doc.Editor.SetImpliedSelection(promptResult.Value);
            Evdania.Acad.Std.Help_funtions.SetSystemVariable("QPMODE", qpMode);

            return;
        }


        /// <summary>
        /// Liste der in der Transaktion befindlichen Netzobjekte
        /// </summary>
        protected GefundenesNetzobjekt GetGefundenesNetzobjekt(Transaction trans, ObjectId objectId)
        {
            // Returns null when the object carries no network xdata. Otherwise it fills name, id,
            // the display name of the type and the enum name of the class. A class number with no
            // named enum member gives its digits as className, for example "999".
            DBObject dbObject = trans.GetObject(objectId, OpenMode.ForRead);

            GefundenesNetzobjekt ganIt = null;

            GipsXData xd = new GipsXData();
            ObjectId oidMainObject = ObjectId.Null;
            short objektklasse = 0;
            string name = "";
            int Id = -1;

            // Die Entities mit GIPS-ID holen.
            if (xd.GetMainEntity(dbObject, out objektklasse, out name, out Id, out oidMainObject, trans))
            {
                ganIt = new GefundenesNetzobjekt();

                Gips7Classes gipsClass = Gips7Classes.undefined;
                try
                {
                    gipsClass = (Gips7Classes)objektklasse;
                }
                catch (Exception ex)
                {
                    return null;
                }

                ganIt.name = name;
                ganIt.elementtyp = GipsProject.ObjektTypDisplayName(gipsClass);
                ganIt.Id = Id;
                ganIt.className = gipsClass.ToString();
            }

            return ganIt;
        }

        public ObjectInfo GetObjectInfo(Transaction trans, ObjectId objectId)
        {
            // Returns null for objects without network xdata. AcadObjectId is the selected object
            // itself, not the main object found through the xdata; DbId is the id stored in the
            // xdata.
            ObjectInfo info = new ObjectInfo();
            DBObject dbObject = trans.GetObject(objectId, OpenMode.ForRead);

            GipsXData xd = new GipsXData();
            ObjectId oidMainObject = ObjectId.Null;
            short objektklasse = 0;
            string name = "";
            int Id = -1;

            // Die Entities mit GIPS-ID holen.
            if (xd.GetMainEntity(dbObject, out objektklasse, out name, out Id, out oidMainObject, trans))
            {
                Gips7Classes gipsClass = Gips7Classes.undefined;
                try
                {
                    gipsClass = (Gips7Classes)objektklasse;
                }
                catch (Exception ex)
                {
                    return null;
                }

                info.Name = name;
                info.AcadObjectId = objectId;
                info.DbId = Id;
                info.GipsNo = gipsClass;
                return info;
            }

            return null;
        }

        /// <summary>
        /// Linientypen im aktuellen Acad-Dokument ermitteln
        /// </summary>
        /// <returns>Liste mit Linientypen</returns>
        public List<string> GetLinienTypen()
        {
            // Reads the active document's database, not AcadDatabase, so the result follows
            // whichever drawing is active.
            return GetLineTypes(MdiActiveDocument.Database);
        }

        /// <summary>
        /// Alle Textstile beschaffen
        /// </summary>
        /// <returns></returns>
        public List<string> GetTextStile()
        {
            return GetTextStyles(AcadDatabase);
        }

        /// <summary>
        /// Alle Textstile beschaffen
        /// </summary>
        /// <returns></returns>
        public static List<string> GetTextStyles(Database db)
        {
            // Lists all text style names of db except "" and "Beschriftung". Any exception returns
            // null, so callers must handle null as well as an empty list. The transaction only
            // reads and is disposed without Commit.
            try
            {
                Transaction trans = db.TransactionManager.StartTransaction();

                using (trans)
                {
                    //Textstilübersicht abrufen
                    TextStyleTable textStyleTable =
                                 (TextStyleTable)trans.GetObject(db.TextStyleTableId,
                                                                 OpenMode.ForRead, false);
                    // Liste mit allen vorhandenen Textstyles
                    List<string> liStyleNames = new List<string>();

                    foreach (ObjectId oId in textStyleTable)
                    {
                        TextStyleTableRecord record =
                                (trans.GetObject(oId, OpenMode.ForRead, false) as TextStyleTableRecord);
                        if (record != null)
                        {
                            liStyleNames.Add(record.Name);
                        }
                    }

                    // natürlich sollen spezielle Styles wie z.B. "" nicht in der Liste
                    // auftauchen . . .
                    liStyleNames.Remove("");
                    // Style names are unique within the table, so each Remove drops at most one
                    // entry.
                    liStyleNames.Remove("Beschriftung");

                    return liStyleNames;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Alle Schraffurstile beschaffen
        /// </summary>
        /// <returns></returns>
        public List<string> GetSchraffurStile()
        {
            // Returns AutoCAD's predefined hatch pattern names; it does not depend on this
            // drawing.
            return Autodesk.AutoCAD.Windows.Data.HatchPatterns.Instance.PredefinedPatterns.ToList();
        }

        /// <summary>
        /// Builds a dictionary of the drawing's text style records, skipping names already present
        /// and dropping "" and "Beschriftung" as GetTextStyles does. It returns null on any
        /// exception.
        /// </summary>
        public TextStyleDict GetTextStyleDict()
        {
            try
            {
                Transaction trans = AcadDatabase.TransactionManager.StartTransaction();
                using (trans)
                {
                    TextStyleTable textStyleTable = (TextStyleTable)trans.GetObject(AcadDatabase.TextStyleTableId, OpenMode.ForRead, false);
                    TextStyleDict dictTextStyles = new TextStyleDict();

                    foreach (ObjectId oId in textStyleTable)
                    {
                        TextStyleTableRecord record = (trans.GetObject(oId, OpenMode.ForRead, false) as TextStyleTableRecord);
                        if (record != null && !dictTextStyles.ContainsKey(record.Name))
                        {
                            dictTextStyles.Add(record);
                        }
                    }
                    dictTextStyles.Remove("");
                    dictTextStyles.Remove("Beschriftung");
                    return dictTextStyles;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns ObjectId.Null when the style does not exist or the lookup throws, so callers
        /// test for Null rather than catch.
        /// </summary>
        public ObjectId GetTextStyleId(string name)
        {
            ObjectId id = ObjectId.Null;
            try
            {
                Transaction trans = AcadDatabase.TransactionManager.StartTransaction();
                using (trans)
                {
                    TextStyleTable textStyleTable = (TextStyleTable)trans.GetObject(AcadDatabase.TextStyleTableId, OpenMode.ForRead, false);
                    if (textStyleTable.Has(name))
                        id = textStyleTable[name];
                }
            }
            catch (Exception ex)
            {
            }
            return id;
        }

        /// <summary>
        /// Returns the existing style with that name, or creates one with the Arial font, and wraps
        /// it in a GipsTextStyle that replaces any cache entry with the same name. Exceptions are
        /// swallowed; if one occurs before the wrapper is built, the result is null.
        /// </summary>
        public GipsTextStyle CreateTextStyle(string name)
        {
            GipsTextStyle ts = null;
            try
            {
                Transaction trans = AcadDatabase.TransactionManager.StartTransaction();
                TextStyleTableRecord record = null;
                using (trans)
                {
                    TextStyleTable textStyleTable = (TextStyleTable)trans.GetObject(AcadDatabase.TextStyleTableId, OpenMode.ForRead, false);
                    if (textStyleTable.Has(name))
                        record = trans.GetObject(textStyleTable[name], OpenMode.ForRead, false) as TextStyleTableRecord;
                    else
                    {
                        record = new TextStyleTableRecord();
                        record.Name = name;
                        // FontDescriptor arguments: typeface "Arial", not bold, not italic,
                        // character set 0 and pitch-and-family 0.
                        record.Font = new FontDescriptor("Arial", false, false, 0, 0);
                        // The table was opened for read, so it is upgraded before the new record
                        // is added.
                        textStyleTable.UpgradeOpen();
                        textStyleTable.Add(record);
                        trans.AddNewlyCreatedDBObject(record, true);
                    }
                    ts = new GipsTextStyle(record);
                    // Removing first makes the later Add a replacement, so an existing entry with
                    // the same name does not make Add throw.
                    if (dictTextStyle.ContainsKey(record.Name))
                        dictTextStyle.Remove(record.Name);
                    dictTextStyle.Add(record.Name, ts);
                    trans.Commit();
                    record.Dispose();
                }
            }
            catch (Exception ex)
            {
            }
            return ts;
        }

        /// <summary>
        /// Creates the layer if needed, then moves the object with that handle onto it. A null
        /// handle or one with no object gives an invalid id, and nothing is changed.
        /// </summary>
        public void SetLayer(long? handle, string layer)
        {
            if (AcadDatabase != null)
            {
                Layer.CreateIfNotExists(AcadDatabase, layer);
                // The layer is created before the transaction, so assigning the name cannot fail
                // because the layer is missing.
                ObjectId oid = ObjectIdFromHandle(AcadDatabase, handle);
                if (oid.IsValid)
                {
                    using (Transaction trans = AcadDatabase.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            object o = trans.GetObject(oid, OpenMode.ForWrite);
                            if (o is Entity)
                                (o as Entity).Layer = layer;
                            else
                                trans.Abort();
                            trans.Commit();
                        }
                        catch (Exception ex)
                        {
                            trans.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses the handle as hexadecimal without a prefix, so "1A" becomes 26; text that is not
        /// hexadecimal throws FormatException.
        /// </summary>
        public static bool ObjectExists(Database db, string strHandle)
        {
            long h = long.Parse(strHandle, System.Globalization.NumberStyles.AllowHexSpecifier);
            return ObjectExists(db, h);
        }

        public static bool ObjectExists(Database db, long? h)
        {
            // A null handle counts as not existing.
            if (!h.HasValue)
                return false;
            long handle = h.Value;
            Handle hTmp = new Handle(handle);
            return ObjectExists(db, hTmp);
        }

        /// <summary>
        /// True when db can map the handle to an object id.
        /// </summary>
        public static bool ObjectExists(Database db, Handle handle)
        {
            ObjectId outputObjectId;
            bool bOK = db.TryGetObjectId(handle, out outputObjectId);
            return bOK;
        }

        /// <summary>
        /// Parses hex into an int and asks the database without creating a missing entry; invalid
        /// text or an unknown handle throws here.
        /// </summary>
        public static ObjectId ObjectIdFromHandle(Database db, string strHandle)
        {
            int h = int.Parse(strHandle, System.Globalization.NumberStyles.AllowHexSpecifier);
            Handle hTmp = new Handle(h);
            return db.GetObjectId(false, hTmp, 0);
        }

        /// <summary>
        /// Returns ObjectId.Null for a null handle or when the lookup throws.
        /// </summary>
        public static ObjectId ObjectIdFromHandle(Database db, long? h)
        {
            ObjectId id = ObjectId.Null;
            if (!h.HasValue)
                return id;
            long handle = h.Value;
            Handle hTmp = new Handle(handle);
            try { id = db.GetObjectId(false, hTmp, 0); }
            catch (Exception ex) { }
            return id;
        }

        /// <summary>
        /// Focuses the AutoCAD main window as a whole.
        /// </summary>
        public void SetFocusAutoCAD()
        {
            SetFocus(Autodesk.AutoCAD.ApplicationServices.Application.MainWindow.Handle);
        }

        /// <summary>
        /// Moves keyboard focus into the drawing view.
        /// </summary>
        public void SetFocusToDrawing()
        {
            Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
        }

        #endregion [Öffentliche Funktionen]

        #region [geschützte Funktionen]

        /// <summary>
        /// Scans the open documents for the one whose Database is AcadDatabase. When none matches,
        /// it sets Condition to NotOk and clears acadDatabase, so every later call also returns
        /// null until AcadDatabase is assigned again. Enumeration errors are logged and shown.
        /// </summary>
        public Autodesk.AutoCAD.ApplicationServices.Document GetDocument()
        {
            Autodesk.AutoCAD.ApplicationServices.Document document = null;

            try
            {
                foreach (Autodesk.AutoCAD.ApplicationServices.Document navDoc in Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager)
                {
                    if (navDoc.Database == AcadDatabase)
                    {
                        document = navDoc;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                MessageBox.Show(ex.Message);
            }

            if (document == null)
            {
                Condition = ECondition.NotOk;
                // Clears the field directly, not through the setter, so the names manager keeps
                // the old database.
                acadDatabase = null;
            }
            return document;
        }

        /// <summary>
        /// Returns the document only when it is unlocked or already write-locked; any other lock
        /// mode returns null and is logged. It does not lock the document itself.
        /// </summary>
        protected Autodesk.AutoCAD.ApplicationServices.Document GetDocumentForWrite()
        {
            Autodesk.AutoCAD.ApplicationServices.Document document = GetDocument();
            if (document != null)
            {
                if (document.LockMode() != Autodesk.AutoCAD.ApplicationServices.DocumentLockMode.NotLocked
                     && document.LockMode() != Autodesk.AutoCAD.ApplicationServices.DocumentLockMode.Write)
                {
                    Log.Message("GetDocumentForWrite: Fehler beim Locken von " + document.Name + ": Lockmodus ist " + document.LockMode().ToString() + "!");
                    document = null;
                }
            }
            else
                Log.Message("GetDocumentForWrite: Fehler beim Locken vom Dokument. Wert ist null!");

            return document;
        }

        protected string AcadTemplatePath
        {
            get
            {
                // Null here makes CreateNewDwg use GipsTemplatePath instead.
                return Evdania.Gips.Acad.GuiIntegration.AcadTemplatePath;
            }
        }

        protected string GipsTemplatePath
        {
            get
            {
                // Plain concatenation, so StartupPath must end with a separator for this to name a
                // subfolder.
                return GipsManager.Manager.StartupPath + "Template";
            }
        }

        /// <summary>
        /// Copies the program's template into the AutoCAD template folder; a missing source
        /// template is reported to the user. With bOverwrite false, an existing target makes
        /// File.Copy throw, and that is only logged.
        /// </summary>
        public void CopyTemplate(bool bOverwrite)
        {
            try
            {
                if (!File.Exists(GipsTemplatePath + "\\" + this.TemplateName))
                {
                    MessageBox.Show(Gips.Properties.Resources.Drawing_MissingTemplateFile + " " + this.TemplateName);
                }
                else
                {
                    File.Copy(GipsTemplatePath + "\\" + TemplateName, this.AcadTemplatePath + "\\" + this.TemplateName, bOverwrite);
                }
            }
            catch (System.Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        /// <summary>
        /// Turns off the grid of the active tiled viewport. It returns without change when the
        /// editor has no valid active viewport. Errors abort the transaction and are shown through
        /// ShowError.
        /// </summary>
        protected void DisableAcadGrid()
        {
            try
            {
                Autodesk.AutoCAD.ApplicationServices.Document doc = GetDocument();
                Autodesk.AutoCAD.DatabaseServices.TransactionManager tm = acadDatabase.TransactionManager;
                using (doc.LockDocument())
                {
                    if (!doc.Editor.ActiveViewportId.IsValid)
                        return;

                    using (Transaction trans = tm.StartTransaction())
                    {
                        bool saveTrans = true;
                        try
                        {
                            ViewportTableRecord viewportTableRecord = trans.GetObject(doc.Editor.ActiveViewportId, OpenMode.ForWrite) as ViewportTableRecord;
                            if (viewportTableRecord != null)
                            {
                                viewportTableRecord.GridEnabled = false;
                                // The change is written to the viewport record, so the on-screen
                                // viewports have to be refreshed from the database to show it.
                                doc.Editor.UpdateTiledViewportsFromDatabase();
                            }
                        }
                        catch (Exception ex)
                        {
                            saveTrans = false;
                            trans.Abort();
                            ShowError(Gips.Properties.Resources.Drawing_FehlerBeimAusblendenDesAutoCADGrids, ex);
                        }
                        // The transaction is committed only when no exception led to Abort above.
                        if (saveTrans)
                            trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(Gips.Properties.Resources.Drawing_FehlerBeimAusblendenDesAutoCADGrids, ex);
            }
        }

        /// <summary>
        /// Clones one entity from the side database into btr of the project database and returns
        /// the handle of the copy. Clone gives an unattached in-memory copy, so it must be appended
        /// and registered with the target transaction, which the caller commits along with the side
        /// transaction.
        /// </summary>
        protected Handle CopyDBEntityFromSidedatabase(Database dbSide, Transaction sideDatabaseTrans,
                                                    Transaction projectDatabaseTrans, BlockTableRecord btr,
                                                    Handle handle)
        {
            ObjectId objectId = dbSide.GetObjectId(false, handle, 0);
            //Open different AcDbEntity and clone to the target ModuleSpace
            Entity entitySide = sideDatabaseTrans.GetObject(objectId, OpenMode.ForRead) as Entity; //Clone-Quelle
            Entity entityNew = entitySide.Clone() as Entity;
            
            //Append to database
            if (!btr.IsWriteEnabled)
            {
                // Callers may pass a record opened for read; it is upgraded only when needed.
                btr.UpgradeOpen();
            }
            btr.AppendEntity(entityNew);
            projectDatabaseTrans.AddNewlyCreatedDBObject(entityNew, true);

            return entityNew.Handle;
        }

        /// <summary>
        /// Copies the polylines behind the items' handles from the drawing file at sideDatabasePath
        /// into the current space of the active document. The result maps each old handle to the
        /// new handle and the source layer. A drawing in a newer format, or one that cannot be
        /// read, returns an empty map after a message.
        /// </summary>
        public Dictionary<Handle, Tuple<Handle, string>> CopyFlaechenGeometrienBetweenDatabases(string sideDatabasePath, List<IGipsObjectExt> objectsToCopy, ICopyGeometryBetweenDatabasesHandler handler)
        {
            Autodesk.AutoCAD.ApplicationServices.Document doc = MdiActiveDocument;
            Autodesk.AutoCAD.DatabaseServices.Database dbTarget = doc.Database;
            Dictionary<Autodesk.AutoCAD.DatabaseServices.Handle, Tuple<Autodesk.AutoCAD.DatabaseServices.Handle, string>> handleDictionary = new Dictionary<Autodesk.AutoCAD.DatabaseServices.Handle, Tuple<Autodesk.AutoCAD.DatabaseServices.Handle, string>>();

            // Prüfen, ob sideDatabase noch unterstützt wird
            if (!IsCompatibleDrawing(sideDatabasePath))
            {
                MessageBox.Show(Properties.Resources.ZeichnungNeueresFormat);
                Log.Message(Properties.Resources.ZeichnungNeueresFormat);
                return handleDictionary;
            }

            // Database(false, true) creates an empty database with no default contents and no
            // document, ready to read a file into.
            Database sideDatabase = new Database(false, true);
            using (sideDatabase)
            {
                try
                {
                    // Source-Drawing laden.
                    sideDatabase.ReadDwgFile(sideDatabasePath,
                                                FileOpenMode.OpenForReadAndAllShare,
                                                false,
                                                "");

                }
                catch (Exception e)
                {
                    MessageBox.Show("Can't read file " + sideDatabasePath);
                    Log.Message("Fehler in Drawing.CopyFlaechenGeometrienBetweenDatabases");
                    Log.Message(e);
                    return handleDictionary;
                }

                Transaction sideTransaction = sideDatabase.TransactionManager.StartTransaction();
                using (sideTransaction)
                {
                    // The active document is locked before its database is written.
                    using (doc.LockDocument())
                    {
                        Transaction projectTransaction = dbTarget.TransactionManager.StartTransaction();
                        using (projectTransaction)
                        {                            
                            BlockTableRecord btr = (BlockTableRecord)projectTransaction.GetObject(dbTarget.CurrentSpaceId, OpenMode.ForWrite);

                            foreach (IGipsObjectExt item in objectsToCopy)
                            {
                                // Items without a handle are skipped and not reported to the
                                // handler.
                                if (item.GipsObjectExt_Handle != null) // Nodes z.B. haben das nicht!
                                {
                                    Handle oldHandle = new Handle((long)item.GipsObjectExt_Handle);
                                    ObjectId objectId;

                                    // When the handle is unknown in the side database, objectId
                                    // stays invalid; the item then loses both handles and the
                                    // handler is told.
                                    sideDatabase.TryGetObjectId(oldHandle, out objectId);
                                    if (!objectId.IsValid)
                                    {
                                        item.GipsObjectExt_Handle = null;
                                        item.GipsObjectExt_LastHandle = null;
                                        if (handler != null)
                                            handler.HandleInvalidObjectId(item);
                                    }
                                    else
                                    {
                                        Polyline pline = sideTransaction.GetObject(objectId, OpenMode.ForRead) as Polyline;

                                        // Only polylines are copied; other entity types are passed
                                        // over without notice.
                                        if (pline != null)
                                        {
                                            Polyline polyline = ClonePolyline(pline, handler);
                                            // A clone whose layer could not be set is skipped and
                                            // gets no map entry.
                                            if (polyline == null)
                                                continue;
                                            btr.AppendEntity(polyline);

                                            projectTransaction.AddNewlyCreatedDBObject(polyline, true);

                                            // Handle, Layer
                                            handleDictionary.Add(oldHandle, new Tuple<Handle, string>(polyline.Handle, pline.Layer));
                                            polyline.Dispose();
                                        }
                                    }
                                }
                            }
                            projectTransaction.Commit();
                        }
                    }

                    sideTransaction.Commit();
                }
            }

            return handleDictionary;
        }

        /// <summary>
        /// Builds a new lightweight polyline from the X and Y of each vertex, with bulge and widths
        /// 0. Arcs therefore become straight segments and Z values are dropped: a vertex at (10,
        /// 20, 5) becomes (10, 20). The Closed state is kept.
        /// </summary>
        private Polyline ClonePolyline(Polyline pline, ICopyGeometryBetweenDatabasesHandler handler)
        {
            Polyline polyNew = new Polyline(pline.NumberOfVertices);

            for (int i = 0; i < pline.NumberOfVertices; i++)
            {
                var point = pline.GetPoint3dAt(i);
                polyNew.AddVertexAt(i, new Point2d(point.X, point.Y), 0, 0, 0);
            }
            polyNew.Closed = pline.Closed;
            try
            {
                // Assigning the source layer name can throw in the target database; then the
                // handler's CheckLayer decides whether it is assigned again. Without a handler the
                // polyline is dropped.
                polyNew.Layer = pline.Layer;
            }
            catch (Exception)
            {
                if (handler != null)
                {
                    try
                    {
                        // When CheckLayer returns false, the polyline keeps its default layer and
                        // is still returned.
                        if (handler.CheckLayer(pline.Layer))
                        {
                            polyNew.Layer = pline.Layer;
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Message(ex);
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            return polyNew;
        }

        /// <summary>
        /// Logs the message and exception and shows "prefix: message, exception text." followed by
        /// a line naming the log file. Example: message "A" and exception text "B" give "prefix: A,
        /// B."; either part can be missing.
        /// </summary>
        public static void ShowError(string message, Exception ex)
        {
            // Fehler ausgeben sowie ins Log schreiben.
            string strError = Gips.Properties.Resources.Drawing_FehlerInGips + ": ";
            if (!String.IsNullOrEmpty(message))
            {
                Log.Message(message);
                strError += message;
            }
            if (ex != null)
            {
                if (!String.IsNullOrEmpty(message))
                    strError += ", ";
                Log.Message(ex);
                strError += ex.Message;
            }
            strError += ".";
            strError += Environment.NewLine;
            strError += Gips.Properties.Resources.Drawing_MehrInformationenImLogfile + ": ";
            strError += Log.Filename;
            strError += ".";

            MessageBox.Show(strError);
        }

        /// <summary>
        /// Joins message and exception text, each followed by a space, and shows them in an
        /// information box. Only with toLogfile is the text logged and the log file name appended.
        /// Example: "Saved" and no exception show "Saved ".
        /// </summary>
        public static void ShowInfo(string message, Exception ex, bool toLogfile = false)
        {
            // Meldung ausgeben, optional ins Log schreiben.
            string strError = string.Empty;
            if (!String.IsNullOrEmpty(message))
            {
                strError += message + " ";
            }
            if (ex != null && !String.IsNullOrWhiteSpace(ex.Message))
            {
                strError += ex.Message + " ";
            }

            if (toLogfile)
            {
                Log.Message(strError);
                
                strError += Environment.NewLine;
                strError += Gips.Properties.Resources.Drawing_MehrInformationenImLogfile + ": ";
                strError += Log.Filename;
                strError += ".";
            }

            MessageBox.Show(strError, Gips.Properties.Resources.InformationCaption);
        }

        /// <summary>
        /// Queues the STYLE command for this drawing and subscribes to lock-mode changes; the
        /// handler refreshes the style lists and removes itself when the command releases the lock.
        /// </summary>
        public void OpenTextstilDialog(Form callingForm)
        {
            Autodesk.AutoCAD.ApplicationServices.Document acadDoc = GetDocument();
            if (acadDoc != null)
            {
                acadDoc.SendStringToExecute("_.style ", true, false, false);
                _callingForm = callingForm;
                //Follow Command Event
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentLockModeChanged += new DocumentLockModeChangedEventHandler(callback_DocumentLockModeChangedEventHandler_STYLE);
            }
        }

        void callback_STYLE_CommandEnded(object o, CommandEventArgs e)
        {
            if (e.GlobalCommandName == "STYLE")
            {
                dictTextStyle = GetTextStyleDict();
                GipsLabelConfigurationDO.listTextStyle = GetTextStile();
                if (_callingForm != null)
                {
                    _callingForm.Focus();
                    _callingForm = null;
                }
                if (GetDocument() != null)
                    EditorManager.Manager.RaiseStyleCommandEndedEvent(AcadDatabase.Filename, new EventArgs());
            }
        }

        /// <summary>
        /// Reacts to QSAVE in this drawing. A user's QSAVE also saves the model database, and while
        /// the drawing is closing it then closes that database and releases its lock. A QSAVE
        /// queued by this class only clears the flag.
        /// </summary>
        void callback_qsave_CommandEnded(object o, CommandEventArgs e)
        {
            if (e.GlobalCommandName == "QSAVE")
            {
                if (!isQsaveByGips)
                {
                    projekt.Daten.SaveModelDatabase();

                    if (isClosing)
                    {
                       projekt.Daten.CloseModelDatabase();
                       projekt.Daten.ReleaseDatabaseLock();
                    }
                }
                else
                {
                    isQsaveByGips = false;
                }
            }
        }
        
        /// <summary>
        /// Runs on every lock-mode change of any document. It acts only when this drawing's
        /// document reports "#STYLE" and NotLocked. It then reloads the style cache and list,
        /// refocuses the calling form, unsubscribes itself and raises the style-ended event with
        /// the file name.
        /// </summary>
        private void callback_DocumentLockModeChangedEventHandler_STYLE(object o, DocumentLockModeChangedEventArgs e)
        {
            Autodesk.AutoCAD.ApplicationServices.Document acadDoc = GetDocument();
            if (acadDoc == null)
                return;

            if (e.Document == acadDoc && e.GlobalCommandName == "#STYLE" && e.CurrentMode == DocumentLockMode.NotLocked)
            {
                dictTextStyle = GetTextStyleDict();
                GipsLabelConfigurationDO.listTextStyle = GetTextStile();

                if (_callingForm != null)
                {
                    _callingForm.Focus();
                    _callingForm = null;
                }
                // A new delegate for the same instance and method compares equal to the subscribed
                // one, so this removes the handler.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentLockModeChanged -= new DocumentLockModeChangedEventHandler(callback_DocumentLockModeChangedEventHandler_STYLE);
                EditorManager.Manager.RaiseStyleCommandEndedEvent(AcadDatabase.Filename, new EventArgs());
            }
        }

        /// <summary>
        /// Converts an RGB colour to an AutoCAD colour and switches to the index colour when the
        /// index colour chosen for it has exactly the same colour value. Otherwise the true-colour
        /// value is kept.
        /// </summary>
        public static Color GetAutoCADColor(System.Drawing.Color color)
        {
            Color acadColor = Color.FromColor(color);

            Color colorIndex = Color.FromColorIndex(ColorMethod.ByAci, acadColor.ColorIndex);;

            if (colorIndex.ColorValue == acadColor.ColorValue)
                acadColor = colorIndex;

            return acadColor;
        }

        public static Color GetAutoCADColor(short colorIndex)
        {            
            // Builds an index colour by number, without range checks here.
            return Color.FromColorIndex(ColorMethod.ByAci, colorIndex);
        }

        #endregion [geschützte Funktionen]


        #region Static Functions
        // As the BricsCAD twin (118) reads it: the first six bytes of a DWG file are its format, e.g. "AC1032".
        public static String ReadDrawingVersionAsStringFromDwg(String dwgPath)
        {
            // Opens with shared read-write access so a file already open elsewhere can still be
            // read. A file shorter than six bytes leaves zero bytes in the buffer, and they end up
            // in the string.
            using (var br = new BinaryReader(new FileStream(dwgPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                var buffer = new byte[6];
                br.Read(buffer, 0, 6);
                return System.Text.Encoding.UTF8.GetString(buffer);
            }
        }

        public static int ParseAcadDrawingVersionString(string versionAssTring)
        {
            int drawingVersion = -1;
            // Drops the first two characters and parses the rest, so "AC1032" gives 1032. A failed
            // parse gives 0, not -1, because TryParse writes 0 on failure; a string shorter than
            // two characters throws.
            int.TryParse(versionAssTring.Substring(2),out drawingVersion);

            return drawingVersion;
        }

        public static bool IsCompatibleDrawingVersion(int drawingVersion)
        {
            // For the host program named in this check with major version 21 or higher, the limit
            // is 1032. Any other host allows 1032 from major 22 on and 1027 below that. Example:
            // major 20 with version 1032 returns false.
            int acadVersionMajor = Versions.GetAcadVersionMajor();
            if (Autodesk.AutoCAD.DatabaseServices.HostApplicationServices.Current.Program == "BRICSCAD" && acadVersionMajor >= 21)
                return drawingVersion <= 1032;
            else if (acadVersionMajor >= 22)
                return drawingVersion <= 1032;
            else
                return drawingVersion <= 1027;
        }
        
        /// <summary>
        /// A missing file returns false without being read.
        /// </summary>
        public static bool IsCompatibleDrawing(string dwgPath)
        {
            var fi = new FileInfo(dwgPath);
            return fi.Exists && IsCompatibleDrawingVersion(ParseAcadDrawingVersionString(Drawing.ReadDrawingVersionAsStringFromDwg(dwgPath)));

        }
        #endregion Static Functions

        #region Static Members

        public static Autodesk.AutoCAD.ApplicationServices.Document MdiActiveDocument
        {
            get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument; }
            set
            {               
                // The active document is assigned only when it differs, so setting the current
                // document again does not switch documents.
                if (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != value)
                    Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = value;
            }
        }
        #endregion Static Members

    }
}
