/*
 * Wraps one CAD drawing database bound to a Gips project and provides the drawing-side services
 * that derived drawing types build on: creating a DWG from a template, finding, saving, closing
 * and reopening the host document, and keeping the last Gips save date in a named dictionary. The
 * bound database lives in acadDatabase. GetDocument finds the host document by comparing databases
 * and clears the binding when none matches, so most methods go through it first. WatchDocument
 * wires host events whose handlers read flags set by Close, Save and SaveAs, which tells saves
 * started by Gips apart from saves the user starts. The rest covers picking Gips objects by their
 * extended data, text style lookup and creation, handle-to-id conversion, copying area polylines
 * from a side DWG, colour conversion, DWG version checks and message boxes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Gips.Interface;
using Evdania.Acad;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Acad;
using Evdania.Gips.Properties;
using Evdania.Gips.StandardFunctions;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;
using Evdania.IO;
using Evdania.IO.Logger;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Application = Bricscad.ApplicationServices.Application;
using Document = Bricscad.ApplicationServices.Document;


namespace Evdania.Gips
{
    public abstract partial class Drawing
    {
        /// <summary>
        /// Text styles of the drawing, keyed by name. The STYLE callbacks refresh it through
        /// GetTextStyleDict, and CreateTextStyle adds to it, so it must not be null when
        /// CreateTextStyle runs.
        /// </summary>
        public TextStyleDict dictTextStyle; // Dictionary der in der Zeichnung vorhandenen TextStyle
        /// <summary>
        /// Host document collection, cached on the first WatchDocument call so that UnwatchDocument
        /// detaches from the same collection.
        /// </summary>
        private DocumentCollection docManager; // die DocumentCollection
        /// <summary>
        /// Outcome of drawing creation. CreateNewDwg sets it, and GetDocument sets it to NotOk when
        /// the host document can't be found.
        /// </summary>
        private ECondition condition;
        /// <summary>
        /// The bound database. It becomes null after Close or when GetDocument finds no matching
        /// document. Both of those write the field directly rather than through the property, which
        /// leaves NamesManager on its previous database.
        /// </summary>
        private Database acadDatabase;
        /// <summary>
        /// Created lazily by the NamesManager property.
        /// </summary>
        private SymbolNamesManager namesManager;
        protected GipsProject projekt;
        /// <summary>
        /// When true, Close returns at once without touching the document.
        /// </summary>
        protected bool isQuitting;
        /// <summary>
        /// Win32 SetFocus, used by SetFocusAutoCAD and SetFocusToDrawing to move keyboard focus to
        /// a host window handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetFocus")]
        protected static extern IntPtr SetFocus(IntPtr hwnd);
        /// <summary>
        /// SaveAs sets it for the whole save, copy and reopen sequence and clears it afterwards.
        /// </summary>
        private bool closeByGipsCommand; // wird auf true gesetzt, wenn die Zeichnung per Gips Kommando geschlossen wird
        /// <summary>
        /// Form that opened the STYLE dialog. It is refocused and cleared once the STYLE follow-up
        /// handler runs.
        /// </summary>
        private System.Windows.Forms.Form _callingForm;
        /// <summary>
        /// Set just before Gips queues a QSAVE. callback_qsave_CommandEnded consumes it so that
        /// this save does not also save the model database.
        /// </summary>
        private bool isQsaveByGips;
        /// <summary>
        /// Set by Close and not cleared in this class. While it is set, a QSAVE started by the user
        /// also closes the model database and releases its lock.
        /// </summary>
        private bool isClosing;

        /// <summary>
        /// MinValue means no stored date was read. Only ReadGipsKennung changes it.
        /// </summary>
        private DateTime _lastSaved = DateTime.MinValue;

        /// <summary>
        /// Template file name, looked up in both template folders. Derived types may replace it.
        /// </summary>
        protected string TemplateName = "gips7.dwt";

        public abstract bool Prepare();

        public DateTime LastSaved
        {
            get { return _lastSaved; }
        } // enthält das Datum der letzten vorhanden Gips Speicherung (wird im Gips XData gespeichert)

        /// <summary>
        /// Plain access to the creation outcome. Callers read it after CreateNewDwg and after
        /// GetDocument has failed.
        /// </summary>
        public ECondition Condition
        {
            get { return condition; }
            set { condition = value; }
        }

        public Database AcadDatabase
        {
            get { return acadDatabase; }
            set
            {
                // The field is written before NamesManager is touched, so a manager created lazily
                // at that point already gets the new database. The setter then hands it the same
                // value.
                acadDatabase = value;
                NamesManager.AcadDatabase = acadDatabase;
            }
        }

        /// <summary>
        /// Created on first use with whatever acadDatabase holds at that moment. Later database
        /// changes reach it only through the AcadDatabase setter.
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

        public Drawing() { }

        ~Drawing()
        {
        }

        /// <summary>
        /// Overridable hook; the base version releases nothing.
        /// </summary>
        public virtual void Dispose() { }

        /// <summary>
        /// Binds the drawing to its project. The database is attached later through AcadDatabase.
        /// </summary>
        public Drawing(GipsProject projekt)
        {
            this.projekt = projekt;
        }

        protected string AcadTemplatePath
        {
            // Template folder reported by the host integration. CreateNewDwg falls back to
            // GipsTemplatePath when this is null.
            get { return GuiIntegration.AcadTemplatePath; }
        }

        protected string GipsTemplatePath
        {
            // Plain string concatenation, so StartupPath must end with a path separator for this
            // to name a subfolder.
            get { return GipsManager.Manager.StartupPath + @"Template"; }
        }

        /// <summary>
        /// Copies the template from the Gips folder into the host's template folder. bOverwrite is
        /// passed straight to File.Copy, so with false an existing target makes Copy throw, and
        /// that exception is only logged. A missing source shows a message and copies nothing.
        /// </summary>
        public void CopyTemplate(bool bOverwrite)
        {
            try
            {
                if (!File.Exists(GipsTemplatePath + "\\" + TemplateName))
                {
                    MessageBox.Show(Resources.Drawing_MissingTemplateFile + " " + TemplateName);
                    return;
                }
                File.Copy(GipsTemplatePath + "\\" + TemplateName, AcadTemplatePath + "\\" + TemplateName, bOverwrite);
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
        }

        /// <summary>
        /// Hooks for derived types; the base versions do nothing.
        /// </summary>
        public virtual void Comparison()
        {
        }

        public virtual void Create()
        {
        }

        /// <summary>
        /// Finds the open host document whose Database is the same object as acadDatabase,
        /// comparing references. When none matches, the drawing is marked NotOk and unbound, so
        /// later calls also return null until AcadDatabase is set again. Many methods here use this
        /// as their check that the drawing is still open.
        /// </summary>
        public Document GetDocument()
        {
            Document doc = null;

            try
            {
                DocumentCollection docCol = Application.DocumentManager;
                foreach (Document docTemp in docCol)
                    if (docTemp.Database == acadDatabase)
                    {
                        doc = docTemp;
                        break;
                    }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                MessageBox.Show(ex.Message);
            }

            if (doc == null)
            {
                Condition = ECondition.NotOk;
                acadDatabase = null;
            }
            return doc;
        }

        /// <summary>
        /// Thin pass-throughs to GipsDocument, so derived types share the same open, close and
        /// create logic.
        /// </summary>
        protected void CloseAndDiscard(Document document)
        {
            GipsDocument.CloseAndDiscard(document);
        }

        protected void CloseAndSave(Document document, string name)
        {
            GipsDocument.CloseAndSave(document, name);
        }

        protected Document Open(string fileName, bool readOnly = false)
        {
            return GipsDocument.Open(fileName, readOnly);
        }

        protected Document NewDocument(string templateName)
        {
            return GipsDocument.NewDocument(templateName);
        }

        /// <summary>
        /// Prüfung, ob diese Zeichnung (this.acadDatabase) die aktuelle, aktive Zeichnung ist
        /// </summary>
        public bool IsActiveDocument()
        {
            // GetDocument runs first, so a drawing whose document has gone is unbound as a side
            // effect. With no document open at all, both sides are null and the result is true.
            return GetDocument() == MdiActiveDocument;
        }

        /// <summary>
        /// Schließt die Zeichnung (this.acadDatabase)
        /// Wird aufgerufen beim Schließen eines GipsProjekts
        /// </summary>
        public virtual void Close(bool withoutSaving)
        {
            if (isQuitting)
                // beim AutoCAD-Program beenden wird die Zeichnung nicht mehr aktiv sein 
                return;

            // Marks the close so that a QSAVE started by the user while closing also closes the
            // model database (see callback_qsave_CommandEnded).
            isClosing = true;

            Document doc = GetDocument();
            if (doc == null)
                return;

            // The current name is passed to CloseAndSave so the drawing is saved in place.
            string fileName = doc.Name;
            try
            {
                // Set before the document goes away so the DocumentToBeDestroyed handler can tell
                // this close from one the user started.
                closeByGipsCommand = true;

                if (withoutSaving)
                {
                    try
                    {
                        CloseAndDiscard(doc);
                    }
                    catch (Exception)
                    {
                        // Fallback when the direct close throws: the close command is queued and
                        // runs later on the host's command line, so the document may still be open
                        // when this method returns.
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
                        // The flag makes the QSAVE callback skip the model database, because Gips
                        // started this save. QSAVE is queued before CLOSE so the file is written
                        // first.
                        isQsaveByGips = true;
                        doc.SendStringToExecute("_qsave ", false, false, false);
                        doc.SendStringToExecute("_close ", false, false, false);
                    }
                }
                // The drawing is unbound right away, even when only commands were queued.
                acadDatabase = null;
            }
            catch (Exception ex)
            {
                Log.Message(ex);
            }
        }

        /// <summary>
        /// schreibt Datum der letzten Speicherung in die Zeichnung (this.acadDatabase)
        /// </summary>
        protected void AddGipsKennung()
        {
            // Stores the current time as the last Gips save date in the named objects dictionary
            // under GIPS/LastSaved, creating the GIPS sub-dictionary on first use. SetAt replaces
            // an earlier LastSaved record, so only one date is kept. The en-US culture matches the
            // one ReadGipsKennung parses with, so the text round-trips whatever the user's locale
            // is.
            using (Transaction trans = AcadDatabase.TransactionManager.StartTransaction())
            {
                string strKey = "LastSaved";
                string strXrecordKey = "GIPS";
                string strValue = DateTime.Now.ToString(new CultureInfo("en-US"));

                DBDictionary namedDict =
                    (DBDictionary) trans.GetObject(AcadDatabase.NamedObjectsDictionaryId, OpenMode.ForRead);

                DBDictionary dictGips;
                if (namedDict.Contains(strXrecordKey))
                    dictGips = (DBDictionary) trans.GetObject(namedDict.GetAt(strXrecordKey), OpenMode.ForWrite);
                else
                {
                    dictGips = new DBDictionary();
                    // The named dictionary was opened for read; it is upgraded only when a new
                    // entry has to be added.
                    namedDict.UpgradeOpen();
                    namedDict.SetAt(strXrecordKey, dictGips);
                    trans.AddNewlyCreatedDBObject(dictGips, true);
                }

                Xrecord xrec = new Xrecord();
                // Group code 1 holds a text value. The reader takes the first element of this
                // buffer.
                xrec.Data = new ResultBuffer(new TypedValue(1, strValue));
                dictGips.SetAt(strKey, xrec);
                trans.AddNewlyCreatedDBObject(xrec, true);
                trans.Commit();

                xrec.Dispose();
                dictGips.Dispose();
            }
        }

        /// <summary>
        /// Liest Datum der letzten Speicherung aus Zeichnung (this.acadDatabase)
        /// </summary>
        protected void ReadGipsKennung()
        {
            // Reads GIPS/LastSaved back into _lastSaved. The field is reset first, so a missing
            // dictionary, a missing key or an entry that isn't an Xrecord leaves MinValue.
            // TryParse also yields MinValue when the text can't be parsed, because that is
            // DateTime's default.
            using (Transaction trans = AcadDatabase.TransactionManager.StartTransaction())
            {
                string strXrecordKey = "GIPS";
                string strKey = "LastSaved";
                _lastSaved = DateTime.MinValue;

                DBDictionary namedDict =
                    (DBDictionary) trans.GetObject(AcadDatabase.NamedObjectsDictionaryId, OpenMode.ForRead);

                if (namedDict.Contains(strXrecordKey))
                {
                    DBDictionary dictGips =
                        (DBDictionary) trans.GetObject(namedDict.GetAt(strXrecordKey), OpenMode.ForRead);

                    if (dictGips != null && dictGips.Contains(strKey))
                    {
                        Xrecord xrec = trans.GetObject(dictGips.GetAt(strKey), OpenMode.ForRead) as Xrecord;
                        if (xrec != null)
                        {
                            // Parses with the same en-US culture used for writing. AssumeLocal
                            // treats the stored time as local time.
                            DateTime.TryParse(xrec.Data.AsArray()[0].Value.ToString(), new CultureInfo("en-US"),
                                DateTimeStyles.AssumeLocal, out _lastSaved);
                        }
                    }
                }

                trans.Commit();
            }
        }

        /// <summary>
        /// erstellt eine neue dwg- oder dxf-Datei im Standardtemplate-Ordner (AcadTemplatePath, GipsTemplatePath, this.TemplateName)
        /// </summary>
        protected bool CreateNewDwg(string fullPathFileName, bool askUser)
        {
            // Makes fullPathFileName a copy of the template and returns whether a file is in place
            // afterwards. Condition tells the caller which path was taken.
            bool bSuccess = false;
            bool bTargetExists = false;

            // Starts from failure; only the paths below change it.
            Condition = ECondition.NotOk;

            if (new FileInfo(fullPathFileName).Exists)
            {
                if (askUser)
                {
                    // Declining keeps the existing file, reports it as created but not compared,
                    // and returns true without copying anything.
                    if (
                        MessageBox.Show(Resources.Drawing_ZeichnungsdateiUeberschreibenFrage,
                            Resources.Drawing_NeuesGipsProjektCaption, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Condition = ECondition.CreatedNotCompared;
                        return true;
                    }
                }
                // Remembered so that File.Copy overwrites only a target the user agreed to
                // replace, or one that existed when askUser was false.
                bTargetExists = true;
            }

            try
            {
                // The host template folder is preferred; the Gips folder is used only when the
                // host gives no path. If the template is missing there, CopyTemplate fills it from
                // the Gips folder, and the copy below reads from the same path.
                string strTemplatePath = (AcadTemplatePath ?? GipsTemplatePath) + "\\" + TemplateName;
                if (!File.Exists(strTemplatePath))
                {
                    CopyTemplate(true);
                }
                File.Copy(strTemplatePath, fullPathFileName, bTargetExists);
                bSuccess = true;
                Condition = ECondition.NotCreated;
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                bSuccess = false;
                Condition = ECondition.NotOk;
            }

            // Last resort when no template could be copied: an empty database is saved under the
            // target name in the newest DWG format, so the method still returns true.
            if (!new FileInfo(fullPathFileName).Exists)
            {
                MessageBox.Show("Template File not found. " + fullPathFileName);
                Database db = new Database();
                db.SaveAs(fullPathFileName, DwgVersion.Newest);
                bSuccess = true;
                Condition = ECondition.NotCreated;
            }

            return bSuccess;
        }

        public void Save()
        {
            // Queues a QSAVE on the bound document and marks it as Gips's own save. Nothing is
            // saved when the drawing is unbound. The command runs after this method returns.
            Document doc = GetDocument();
            if (doc != null)
            {
                isQsaveByGips = true;
                doc.SendStringToExecute("_qsave ", false, false, true);
            }
        }

        protected bool CloseByGipsCommand
        {
            get { return closeByGipsCommand; }
            set { closeByGipsCommand = value; }
        }

        public virtual void SaveAs(string fileName)
        {
            // Saves the drawing under its current name and closes it, copies that file to
            // fileName, then reopens the copy and rebinds AcadDatabase and the watchers. The order
            // matters: the copy is taken only after the save, so it holds the latest content, and
            // the old document is closed before the copy is opened. Errors at any step are logged
            // and shown, and the flag is cleared in every case.
            closeByGipsCommand = true; // damit das Schließen der Zeichnung gefunden werden kann
            try
            {
                Document doc = GetDocument();
                if (doc != null)
                {
                    string oldFileName = doc.Name;
                    CloseAndSave(doc, oldFileName);
                    // overwrite is true, so an existing file at fileName is replaced.
                    File.Copy(oldFileName, fileName, true);
                    // Only the DocumentToBeDestroyed handler is detached here. WatchDocument then
                    // attaches all handlers to the new document and database.
                    UnwatchDocument();
                    doc = GipsDocument.Open(fileName);
                    // Set through the property, so NamesManager follows the new database.
                    AcadDatabase = doc.Database;
                    WatchDocument();
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
            closeByGipsCommand = false;
        }

        /// <summary>
        /// startet überwachung der Zeichnung für Schließen und Programm beenden
        /// </summary>
        public void WatchDocument()
        {
            // Attaches handlers for document destruction, the end of commands (used for QSAVE),
            // completed database saves and document activation. It needs a bound database, since
            // it uses GetDocument and AcadDatabase. If any step throws, the catch attaches only
            // the destruction handler.
            try
            {
                if (docManager == null)
                    docManager = Application.DocumentManager;

                docManager.DocumentToBeDestroyed += docManager_DocumentToBeDestroyed;
                GetDocument().CommandEnded += callback_qsave_CommandEnded;
                AcadDatabase.SaveComplete += AcadDatabase_SaveComplete;

                docManager.DocumentBecameCurrent += DocManager_DocumentBecameCurrent;
            }
            catch (Exception)
            {
                docManager.DocumentToBeDestroyed += docManager_DocumentToBeDestroyed;
            }
        }

        /// <summary>
        /// Runs whenever any document becomes current, not only this one. It refreshes entities
        /// only when this drawing is a GipsMap.
        /// </summary>
        private void DocManager_DocumentBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {
            GipsMap gipsDrawing = this as GipsMap;
            if (gipsDrawing != null)
            {
                gipsDrawing.UpdateEntities();
            }
        }

        private void AcadDatabase_SaveComplete(object sender, DatabaseIOEventArgs e)
        {
            // prüfen, ob der Benutzer unter "Voreinstellungen - Dateien - Alle Zeichnungen speichern" einen default ordner angegeben hat und diese Datei dort gespeichert wurde
            string savedFileName = e.FileName;
            // After the host finishes saving the database, decides whether the Gips project should
            // be saved too. The SAVEFILEPATH setting is read from the Config section of the
            // current user profile; if that section can't be opened, the path stays empty. Any
            // failure is logged and the project save is skipped.
            string defaultDrawingsPath = "";

            try
            {
                IConfigurationSection cfgProf1 = Application.UserConfigurationManager.OpenCurrentProfile();

                if (cfgProf1 != null)
                {
                    IConfigurationSection cfgConfig = null;
                    string subSectionName = "Config";
                    string key = "SAVEFILEPATH";

                    try
                    {
                        // A missing subsection throws; the empty catch lets the method continue
                        // with no default path.
                        cfgConfig = cfgProf1.OpenSubsection(subSectionName);
                    }
                    catch (Exception)
                    {
                    }

                    if (cfgConfig != null)
                    {
                        defaultDrawingsPath = cfgConfig.ReadProperty(key, "") as string;
                        cfgConfig.Close();
                    }

                    if (cfgProf1 == null)
                        MessageBox.Show(Resources.FehlerProfilLesen);
                }

                bool bSaveProjekt = true;

                FileInfo fiSaved = new FileInfo(savedFileName);
                FileInfo fiDefault = new FileInfo(defaultDrawingsPath);

                // A set path blocks the project save when its directory differs from that of the
                // saved file. Both sides are compared as FileInfo.DirectoryName strings, so
                // differences in case or separators count as different folders.
                if (!string.IsNullOrEmpty(defaultDrawingsPath) &&
                    !string.IsNullOrEmpty(fiSaved.DirectoryName) &&
                    fiSaved.DirectoryName != fiDefault.DirectoryName)
                    bSaveProjekt = false;

                if (fiSaved.Extension.ToLower() == ".dwg" ||
                    fiSaved.Extension.ToLower() == ".dxf" ||
                    fiSaved.Extension.ToLower() == ".dwt")
                    bSaveProjekt = false;

                if (bSaveProjekt)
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
        /// stoppt Überwachung der Zeichnung für Schließen und Programm beenden
        /// </summary>
        public void UnwatchDocument()
        {
            // Detaches only the destruction handler; the command, save and activation handlers
            // stay attached.
            if (docManager != null)
                docManager.DocumentToBeDestroyed -= docManager_DocumentToBeDestroyed;
        }

        /// <summary>
        /// Hook for derived types, which can read CloseByGipsCommand to tell Gips closes from user
        /// closes. The base ignores the event.
        /// </summary>
        protected virtual void docManager_DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
        }

        /// <summary>
        /// Objekterkennung (ohne Ansprechbarkeit der ID's)
        /// </summary>
        public Boolean GetObjectByUser(out short objektklasse, out string name, out Int32 Id)
        {
            // Convenience overloads. Each forwards to the protected picker with default prompt or
            // layer and drops the picked entity.
            Entity ent = null;
            return GetObjectByUser(out objektklasse, out name, out Id, out ent, "", "");
        }

        public Boolean GetObjectByUser(out short objektklasse, out string name, out Int32 Id, string prompt)
        {
            Entity ent = null;
            return GetObjectByUser(out objektklasse, out name, out Id, out ent, prompt, "");
        }

        public Boolean GetObjectByUser(out short objektklasse, out string name, out Int32 Id, out byte labelNr,
            string prompt, string layer)
        {
            Entity ent = null;
            labelNr = 0;
            bool ret = GetObjectByUser(out objektklasse, out name, out Id, out ent, prompt, layer);
            if (ent is DBText || ent is MText)
            {
                TextZusatz Text1;
                new GipsXData().ReadTextXD(ent, out Text1);
            }

            return ret;
        }

        protected Boolean GetObjectByUser(out short objektklasse, out string name, out Int32 Id, out Entity ent,
            string prompt, string layer)
        {
            // Prompts the user to pick an entity in the active document until one carries Gips
            // extended data on the wanted layer, or the prompt ends without a pick. On a match,
            // the outputs come from GipsXData.GetMainEntity and ent is the picked entity. The
            // return value is the status of the last prompt, so it is true only when the loop
            // ended on a match.
            bool success = false;
            objektklasse = -1;
            name = "";
            Id = -1;
            ent = null;

            Database db = this.AcadDatabase;

            // When another document is active, objects are read from that document's database,
            // because the pick happens there. The lock and the editor below also belong to the
            // active document.
            if (GetDocument() != MdiActiveDocument)
            {
                db = MdiActiveDocument.Database;
            }

            // The default prompt is a new line, the resource text and a colon.
            if (string.IsNullOrEmpty(prompt))
                prompt = "\n" + Resources.Drawing_GipsObjektAuswaehlen + ":";

            Document doc = MdiActiveDocument;
            if (doc == null)
                return false;

            // The active document stays locked for the whole life of the transaction, while the
            // picking loop runs.
            using (doc.LockDocument())
            using (Transaction localTransaction = db.TransactionManager.StartTransaction())
            {
                PromptEntityOptions options = new PromptEntityOptions(prompt);
                PromptEntityResult result = doc.Editor.GetEntity(options);
                success = result.Status == PromptStatus.OK;

                // Keeps prompting until a matching object is picked or the user cancels or ends the
                // prompt. Picks on other layers are ignored silently; picks without Gips data get a message.
                while (result.Status == PromptStatus.OK)
                {
                    Entity selObj = localTransaction.GetObject(result.ObjectId, OpenMode.ForRead) as Entity;
                    // A pick that isn't an Entity prompts again without a message.
                    if (selObj == null)
                    {
                        result = doc.Editor.GetEntity(options);
                        success = result.Status == PromptStatus.OK;
                        continue;
                    }

                    // An empty layer accepts every layer. Otherwise the name must match exactly,
                    // and string equality is case-sensitive.
                    if (string.IsNullOrEmpty(layer) || selObj.Layer == layer)
                    {
                        ObjectId oid;
                        if (new GipsXData().GetMainEntity(selObj, out objektklasse, out name, out Id, out oid,
                            localTransaction))
                        {
                            ent = selObj;
                            break;
                        }
                        // Only picks on an accepted layer that have no Gips data get this message.
                        doc.Editor.WriteMessage(Resources.Drawing_KeinGipsObjekt);
                    }
                    result = doc.Editor.GetEntity(options);
                    success = result.Status == PromptStatus.OK;
                }

                // Committed even after a cancel; the transaction only read objects.
                localTransaction.Commit();
            }

            return success;
        }

        public Boolean GetObjectByUser(out short objektklasse, out string name, out Int32 Id, string prompt,
            string layer)
        {
            Entity ent = null;
            return GetObjectByUser(out objektklasse, out name, out Id, out ent, prompt, layer);
        }

        /// <summary>
        /// Objekterkennung
        /// prompt- Meldung an Nutzer (optional)
        /// layer- Filter für selectierten Layer (optional)
        /// </summary>
        public bool GetObjectByUser(SelectParams selectParams)
        {
            // Variant of the picker that works on this drawing's own document and database instead
            // of the active one, and returns its result through selectParams. On a match it stores
            // the class, name, id, the main object's id and the picked object's id; on cancel
            // those fields keep their earlier values. Picks are read as DBObject, so objects that
            // aren't entities can match when no layer is set. With a layer set, their null layer
            // never equals it.
            bool success = false;
            short objektklasse = -1;
            string name = "";
            Int32 id = -1;
            string prompt = selectParams.prompt;
            string layer = selectParams.layer;

            if (String.IsNullOrEmpty(prompt))
                prompt = "\n" + Resources.Drawing_GipsObjektAuswaehlen + ":";

            // Null when the drawing is unbound. Then nothing is prompted and the result is false.
            Document doc = GetDocument();
            if (doc == null)
                return false;

            using (doc.LockDocument())
            using (Transaction localTransaction = AcadDatabase.TransactionManager.StartTransaction())
            {
                PromptEntityOptions options = new PromptEntityOptions(prompt);
                PromptEntityResult result = doc.Editor.GetEntity(options);
                success = result.Status == PromptStatus.OK;

                while (result.Status == PromptStatus.OK)
                {
                    DBObject selObj = localTransaction.GetObject(result.ObjectId,
                        OpenMode.ForRead) as DBObject; 
                    // DBObject needed for 3D solids, because normal entity catch didn't work 

                    if (String.IsNullOrEmpty(layer) ||
                        (selObj as Entity)?.Layer == layer)
                    {
                        ObjectId oid;
                        // Both the id reported by GetMainEntity and the picked object's own id are
                        // kept, because they need not be the same object.
                        if (new GipsXData().GetMainEntity(selObj, out objektklasse, out name, out id, out oid,
                            localTransaction))
                        {
                            selectParams.objektklasse = objektklasse;
                            selectParams.name = name;
                            selectParams.id = id;
                            selectParams.oidMainObject = oid;
                            selectParams.oidDbObject = selObj.ObjectId;
                            break;
                        }
                        else
                        {
                            doc.Editor.WriteMessage(Resources.Drawing_KeinGipsObjekt);
                        }
                    }

                    result = doc.Editor.GetEntity(options);
                    success = result.Status == PromptStatus.OK;
                }

                localTransaction.Commit();
            }

            return success;
        }

        /// <summary>
        /// Objekterkennung (gefiltert nach bestimmter Klasse/Art von Objekt)
        /// gipsObjektklasse- Art des Objektes
        /// prompt- Meldung an Nutzer (wird ggf erweitert, optional)
        /// layer- Filter für selectierten Layer (optional)
        /// </summary>
        public Boolean GetObjectByUser(Gips7Classes gipsObjektklasse, out string name, out Int32 Id,
            out byte labelNr, string layer)
        {
            // Repeats the general picker until the picked object's class fits gipsObjektklasse,
            // and stops when the user cancels. For HoeheText and MappingText every class is
            // accepted. Otherwise the class number must equal the enum value, and Schacht and
            // Haltung also accept the class groups listed below. Example: asking for Haltung and
            // picking an object of class 7 hits the case list, so success is true and that
            // object's name and id are returned.
            bool success = false;
            Id = -1;
            name = "";
            labelNr = 0;
            short objektklasse;
            // The resource text is a format string whose placeholder receives the display name of
            // the wanted class.
            string prompt = String.Format("\n" + Evdania.Gips.Properties.Resources.Drawing_XAuswaehlen + ":",
                GipsProject.ObjektTypDisplayName(gipsObjektklasse));

            while (!success)
            {
                // A cancel ends the loop with success false. The inner picker has then reset name
                // to empty and Id to -1.
                if (!GetObjectByUser(out objektklasse, out name, out Id, out labelNr, prompt, layer))
                    break;

                // A pick of the wrong class isn't reported; the loop simply prompts again.
                if ((gipsObjektklasse == Gips7Classes.HoeheText ||
                     gipsObjektklasse == Gips7Classes.MappingText) ||
                    objektklasse == (short) gipsObjektklasse)
                {
                    success = true;
                }

                if (gipsObjektklasse == Gips7Classes.Gips7ClassesSchacht)
                {
                    // Any of these four class numbers counts as a Schacht.
                    if (objektklasse == 1 ||
                        objektklasse == 2 ||
                        objektklasse == 3 ||
                        objektklasse == 23) // Gips-Schächte
                    {
                        success = true;
                    }
                }

                if (gipsObjektklasse == Gips7Classes.Gips7ClassesHaltung)
                {
                    // Each of the eight class numbers listed counts as a Haltung.
                    switch (objektklasse)
                    {
                        case 5:
                        case 10:
                        case 9:
                        case 7:
                        case 6:
                        case 11:
                        case 12:
                        case 8: // Gips-Haltungen
                            success = true;
                            break;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Objekterkennung (gefiltert nach bestimmter Klasse/Art von Objekt)
        /// gipsObjektklasse- Art des Objektes
        /// prompt- Meldung an Nutzer (wird ggf erweitert, optional)
        /// </summary>
        public Boolean GetObjectByUser(Gips7Classes gipsObjektklasse, out string name, out Int32 Id)
        {
            // Shortcut with no layer filter.
            byte labelNr = 0;
            return GetObjectByUser(gipsObjektklasse, out name, out Id, out labelNr, "");
        }

        /// <summary>
        /// Liste der momentan ausgewählten Objekte, die auch noch in der Datenhaltung existieren
        /// </summary>
        /// <returns></returns>
        public List<GefundenesNetzobjekt> GetSelectedObjects2()
        {
            // Makes this drawing's document active, then reads the editor's current (pickfirst)
            // selection and returns one entry per selected object that has Gips data; others are
            // skipped. If reading an object throws, the transaction is aborted and the entries
            // gathered so far are returned, without re-applying the selection.
            List<GefundenesNetzobjekt> liste = new List<GefundenesNetzobjekt>();

            Document doc = GetDocument();
            if (doc == null)
                return liste;

            MdiActiveDocument = doc;

            PromptSelectionResult ss = doc.Editor.SelectImplied();
            if (ss == null)
                return liste;

            using (Transaction localTransaction = doc.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    if (ss.Status == PromptStatus.OK)
                    {
                        foreach (ObjectId oid in ss.Value.GetObjectIds())
                        {
                            GefundenesNetzobjekt gn = GetGefundenesNetzobjekt(localTransaction, oid);
                            if (gn != null)
                            {
                                liste.Add(gn);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    localTransaction.Abort();
                    return liste;
                }

                localTransaction.Commit();
            }
            // The same ids are set as the implied selection again, so the objects stay selected in
            // the editor. With no selection, Value is null and null is passed.
            doc.Editor.SetImpliedSelection(ss.Value?.GetObjectIds());

            return liste;
        }

        /// <summary>
        /// List of selected objects
        /// </summary>
        /// <returns></returns>
        public void GetSelectedObjects(out List<ObjectInfo> list, bool onlyImpliedSelection)
        {
            // Fills list from this drawing's implied selection or, when there is none and
            // onlyImpliedSelection is false, from an interactive selection prompt. Nothing happens
            // unless the drawing is bound and its document is active, and a cancelled prompt
            // leaves the list empty. Objects without Gips data are skipped; after an exception the
            // partial list stays as it is.
            list = new List<ObjectInfo>();

            Document doc = GetDocument();
            if (doc == null)
                return;
            if (!doc.IsActive)
                return;

            PromptSelectionResult ss = doc.Editor.SelectImplied();
            if (ss == null || ss.Status != PromptStatus.OK)
            {
                if (!onlyImpliedSelection)
                    ss = doc.Editor.GetSelection();
                    
            }
            if(ss == null || ss.Status != PromptStatus.OK)
                return ;
            

            using (Transaction localTransaction = doc.Database.TransactionManager.StartTransaction())
            {
                try
                {
                    if (ss.Status == PromptStatus.OK)
                    {
                        foreach (ObjectId oid in ss.Value.GetObjectIds())
                        {
                            ObjectInfo objectInfo = GetObjectInfo(localTransaction, oid);
                            if (objectInfo != null)
                            {
                                list.Add(objectInfo);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    localTransaction.Abort();
                    return;
                }

                localTransaction.Commit();
            }

            // Re-applies the selection, including one the user has just made at the prompt.
            doc.Editor.SetImpliedSelection(ss.Value.GetObjectIds());

            return;
        }

        /// <summary>
        /// Turns one selected object into a GefundenesNetzobjekt from its Gips extended data, with
        /// the display name and the enum name of its class. Returns null when GetMainEntity finds
        /// no Gips data.
        /// </summary>
        protected GefundenesNetzobjekt GetGefundenesNetzobjekt(Transaction trans, ObjectId objectId)
        {
            DBObject dbObject = trans.GetObject(objectId, OpenMode.ForRead);


            GipsXData gipsXData = new GipsXData();
            ObjectId oid;
            short objektklasse = 0;
            string name = "";

            Int32 Id = -1;

            if (gipsXData.GetMainEntity(dbObject,
                out objektklasse, out name, out Id, out oid,
                trans))
            {
                GefundenesNetzobjekt gefundenesNetzobjekt = new GefundenesNetzobjekt();
                var gipsKlasse = Gips7Classes.undefined;

                try
                {
                    // A cast from short to an enum doesn't check the range, so for a number
                    // without an enum member, ToString below yields the number itself.
                    gipsKlasse = (Gips7Classes) objektklasse;    
                }
                catch (System.Exception ex)
                {
                    // maybe we have been selected a custom dwg-element (not a gips-element)
                    return null;
                }
                
                
                gefundenesNetzobjekt.name = name;
                gefundenesNetzobjekt.elementtyp = GipsProject.ObjektTypDisplayName(gipsKlasse);
                gefundenesNetzobjekt.Id = Id;
                gefundenesNetzobjekt.className = gipsKlasse.ToString();

                return gefundenesNetzobjekt;
            }

            return null;
        }

        public ObjectInfo GetObjectInfo(Transaction trans, ObjectId objectId)
        {
            // Like GetGefundenesNetzobjekt, but the result also carries the selected object's own
            // CAD id next to the Gips id, name and class. The object is allocated up front and
            // discarded when no Gips data is found.
            ObjectInfo objectInfo = new ObjectInfo();

            DBObject dbObject = trans.GetObject(objectId, OpenMode.ForRead);


            GipsXData gipsXData = new GipsXData();
            ObjectId oid;
            short objektklasse = 0;
            string name = "";

            Int32 Id = -1;

            if (gipsXData.GetMainEntity(dbObject,
                out objektklasse, out name, out Id, out oid,
                trans))
            {
                Gips7Classes gipsKlasse = Gips7Classes.undefined;

                try
                {
                    gipsKlasse = (Gips7Classes) objektklasse;    
                }
                catch (System.Exception ex)
                {
                    // maybe we have been selected a custom dwg-element (not a gips-element)
                    return null;
                }
                
                
                objectInfo.Name = name;
                objectInfo.AcadObjectId = objectId;
                objectInfo.DbId = Id;
                objectInfo.GipsNo = gipsKlasse;

                return objectInfo;
            }

            return null;
        }

        public List<string> GetLinienTypen()
        {
            // Uses the active document's database, not this drawing's, unlike GetTextStile.
            return GetLineTypes(MdiActiveDocument.Database);
        }

        public List<string> GetTextStile()
        {
            return GetTextStyles(this.AcadDatabase);
        }

        public static List<string> GetTextStyles(Database db)
        {
            // Lists the text style names of db in table order and returns null if anything throws.
            try
            {
                using (Transaction trans = db.TransactionManager.StartTransaction())
                {
                    TextStyleTable tst =
                        (TextStyleTable) trans.GetObject(db.TextStyleTableId, OpenMode.ForRead);

                    List<string> liste = new List<string>();
                    SymbolTableEnumerator iter = tst.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        TextStyleTableRecord tstr = trans.GetObject(iter.Current,
                            OpenMode.ForRead) as TextStyleTableRecord;


                        if (tstr != null)
                            liste.Add(tstr.Name);
                    }

                    // Ein "" am namen gibts nicht mit dem Befehls TEXTSTIL
                    liste.Remove("");
                    // Beschriftung ist auch nicht enthalten mit dem Befehl TEXTSTIL
                    liste.Remove("Beschriftung");
                    return liste;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public List<string> GetSchraffurStile()
        {
            // Hatch patterns come from the pattern file, not from the drawing.
            return HatchComboBox.GetHatchPatternsFromFile();
        }

        public TextStyleDict GetTextStyleDict()
        {
            // Builds the name-keyed text style dictionary of this drawing. The first record wins
            // when a name is already present, the same two names as in GetTextStyles are removed,
            // and null is returned on any exception.
            try
            {
                using (Transaction trans = AcadDatabase.TransactionManager.StartTransaction())
                {
                    TextStyleTable tst =
                        (TextStyleTable) trans.GetObject(AcadDatabase.TextStyleTableId,
                            OpenMode.ForRead);


                    TextStyleDict liste = new TextStyleDict();
                    SymbolTableEnumerator iter = tst.GetEnumerator();
                    while (iter.MoveNext())
                    {
                        TextStyleTableRecord tstr = trans.GetObject(iter.Current,
                            OpenMode.ForRead) as TextStyleTableRecord;


                        if (tstr != null)
                            if (!liste.ContainsKey(tstr.Name))
                                liste.Add(tstr);
                    }

                    // Ein "" am namen gibts nicht mit dem Befehls TEXTSTIL
                    liste.Remove("");
                    // Beschriftung ist auch nicht enthalten mit dem Befehl TEXTSTIL
                    liste.Remove("Beschriftung");
                    return liste;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public ObjectId GetTextStyleId(string name)
        {
            // Returns the id of the named style, or ObjectId.Null if it doesn't exist or the
            // lookup throws. The transaction only reads, so it is not committed.
            ObjectId oid = ObjectId.Null;

            try
            {
                using (Transaction trans = AcadDatabase.TransactionManager.StartTransaction())
                {
                    TextStyleTable tst = (TextStyleTable)trans.GetObject(AcadDatabase.TextStyleTableId,
                                OpenMode.ForRead);

                    if (tst.Has(name))
                    {
                        oid = tst[name];
                    }
                }
            }
            catch (Exception)
            {
            }

            return oid;
        }

        public GipsTextStyle CreateTextStyle(string name)
        {
            // Returns a wrapper for the named style, first creating the style with an Arial font
            // if the table lacks it. The wrapper goes into dictTextStyle and replaces any entry of
            // the same name. Errors are swallowed, and the return value is whatever was set before
            // the failure.
            GipsTextStyle newStyle = null;

            try
            {
                using (Transaction trans = AcadDatabase.TransactionManager.StartTransaction())
                {
                    TextStyleTable tst =
                        (TextStyleTable) trans.GetObject(AcadDatabase.TextStyleTableId, OpenMode.ForRead);
                    TextStyleTableRecord tstrnew = null;

                    // An existing style is reused unchanged, font included.
                    if (tst.Has(name))
                    {
                        tstrnew = (TextStyleTableRecord) trans.GetObject(tst[name],
                            OpenMode.ForRead);
                    }
                    else
                    {
                        tstrnew = new TextStyleTableRecord();
                        tstrnew.Name = name;
                        tstrnew.Font = new Teigha.GraphicsInterface.FontDescriptor("Arial", false, false, 0, 0);

                        // The table is upgraded only when a record is added, so lookups of
                        // existing styles stay read-only.
                        tst.UpgradeOpen();
                        tst.Add(tstrnew);
                        trans.AddNewlyCreatedDBObject(tstrnew, true);
                    }

                    newStyle = new GipsTextStyle(tstrnew);

                    // neuen Textstyle in die Übersicht hinzufügen
                    if (dictTextStyle.ContainsKey(tstrnew.Name))
                    {
                        dictTextStyle.Remove(tstrnew.Name);
                    }
                    dictTextStyle.Add(tstrnew.Name, newStyle);

                    trans.Commit();

                    tstrnew.Dispose();
                }
            }
            catch (Exception)
            {
            }

            return newStyle;
        }

        /// <summary>
        /// setzt den Layer des entsprechenden Objektes auf layer
        /// falls noch nicht vorhaden wird der Layer neu erzeugt
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="layer"></param>
        public void SetLayer(Nullable<long> handle, string layer)
        {
            // Moves the entity with the given handle to layer, creating the layer first so the
            // assignment can't fail for a missing layer. An unknown handle, for which
            // ObjectIdFromHandle gives Null, or an object that isn't an entity is left unchanged.
            // Exceptions abort the transaction silently.
            if (AcadDatabase != null)
            {
                Evdania.Acad.Layer.CreateIfNotExists(AcadDatabase, layer);

                ObjectId oid = ObjectIdFromHandle(AcadDatabase, handle);

                if (oid.IsValid)
                {
                    using (Transaction trans = AcadDatabase.TransactionManager.StartTransaction())
                    {
                        try
                        {
                            object ent = trans.GetObject(oid, OpenMode.ForWrite);
                            if (ent is Entity)
                            {
                                (ent as Entity).Layer = layer;
                            }
                            else
                            {
                                trans.Abort();
                            }
                            trans.Commit();
                        }
                        catch (Exception)
                        {
                            trans.Abort();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handle.IsValid liefert auch true auf eine zufällige, negative Zahl.
        /// Mit ObjectExists wird diese potentielle Fehlerquelle abgefangen.
        /// </summary>
        public static Boolean ObjectExists(Database db, string strHandle)
        {
            // The text is read as hexadecimal, the way handles are written; for example "1F" gives
            // 31. Invalid text throws FormatException, which nothing here catches.
            Int64 h64 = Int64.Parse(strHandle, global::System.Globalization.NumberStyles.AllowHexSpecifier);
            return ObjectExists(db, h64);
        }

        /// <summary>
        /// Handle.IsValid liefert auch true auf eine zufällige, negative Zahl.
        /// Mit ObjectExists wird diese potentielle Fehlerquelle abgefangen.
        /// </summary>
        public static Boolean ObjectExists(Database db, Int64? h)
        {
            // A null handle counts as not existing.
            if (h == null)
                return false;

            Int64 h64 = (Int64) h;
            Handle handle = new Handle(h64);

            return ObjectExists(db, handle);
        }

        /// <summary>
        /// Handle.IsValid liefert auch true auf eine zufällige, negative Zahl.
        /// Mit ObjectExists wird diese potentielle Fehlerquelle abgefangen.
        /// </summary>
        public static Boolean ObjectExists(Database db, Handle handle)
        {
            ObjectId oid;
            // TryGetObjectId reports existence without throwing, unlike GetObjectId.
            return db.TryGetObjectId(handle, out oid);
        }

        /// <summary>
        /// Gültige ObjectId abrufen, wenn der Handle gültig ist. Gleichzeitig ausreichende Absicherung gegen 
        /// einen nicht gefundenen Handle, so dass Handle.IsValid am Ende der Methode überflüssig ist.
        /// </summary>
        public static ObjectId ObjectIdFromHandle(Database db, string strHandle)
        {
            // The hex text is parsed into Int32, so values above 7FFFFFFF throw OverflowException.
            // GetObjectId also throws when db doesn't contain the handle, since this overload has
            // no catch.
            Int32 handleValue = Int32.Parse(strHandle, global::System.Globalization.NumberStyles.AllowHexSpecifier);
            Handle handle = new Handle(handleValue);
            return db.GetObjectId(false, handle, 0);
        }

        /// <summary>
        /// Gültige ObjectId abrufen, wenn der Handle gültig ist. Gleichzeitig ausreichende Absicherung gegen 
        /// einen nicht gefundenen Handle, so dass Handle.IsValid am Ende der Methode überflüssig ist.
        /// </summary>
        public static ObjectId ObjectIdFromHandle(Database db, Nullable<long> h)
        {
            // Converts a nullable handle value to an ObjectId. Null input and a handle db doesn't
            // contain both yield ObjectId.Null, because the lookup exception is swallowed; callers
            // check IsValid on the result, as SetLayer does.
            ObjectId oid = ObjectId.Null;
            if (h == null)
                return ObjectId.Null;

            Int64 h64 = (Int64) h;
            Handle handle = new Handle(h64);
            try
            {
                oid = db.GetObjectId(false, handle, 0);
            }
            catch (Exception)
            {
            }
            return oid;
        }
        public void SetFocusAutoCAD()
        {
            // Moves keyboard focus to the host's main window.
            SetFocus(Application.MainWindow.Handle);
        }

        public void SetFocusToDrawing()
        {
            // Focuses the window of the active document, which need not be this drawing's.
            SetFocus(Application.DocumentManager.MdiActiveDocument.Window.Handle);
        }

        protected Bricscad.ApplicationServices.Document GetDocumentForWrite()
        {
            // Returns the bound document, logging when it is null. No lock is taken here.
            Bricscad.ApplicationServices.Document DocForWrite = GetDocument();

            if (DocForWrite == null)
                Log.Message("GetDocumentForWrite: Fehler beim Locken vom Dokument. Wert ist null!");

            return DocForWrite;
        }

        protected void DisableAcadGrid()
        {
            // Turns the grid off in the active viewport of this drawing and refreshes the tiled
            // viewports so the change shows at once. The document is locked around the write, and
            // nothing happens when there is no valid active viewport. Errors roll back the change
            // and are shown through ShowError.
            try
            {
                Document doc = GetDocument();
                Teigha.DatabaseServices.TransactionManager txMgr = acadDatabase.TransactionManager;

                using (doc.LockDocument())
                {
                    if (!doc.Editor.ActiveViewportId.IsValid)
                        return;

                    using (Transaction localTransaction = txMgr.StartTransaction())
                    {
                        bool bSuccess = true;
                        try
                        {
                            ViewportTableRecord vpRec =
                                localTransaction.GetObject(doc.Editor.ActiveViewportId,
                                    OpenMode.ForWrite) as ViewportTableRecord;
                            if (vpRec != null)
                            {
                                vpRec.GridEnabled = false;
                                doc.Editor.UpdateTiledViewportsFromDatabase();
                            }
                        }
                        catch (Exception ex)
                        {
                            bSuccess = false;
                            localTransaction.Abort();
                            ShowError(Resources.Drawing_FehlerBeimAusblendenDesAutoCADGrids, ex);
                        }
                        if (bSuccess)
                            localTransaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                ShowError(Resources.Drawing_FehlerBeimAusblendenDesAutoCADGrids, ex);
            }
        }

        protected Handle CopyDBEntityFromSidedatabase(Database dbSide, 
            Transaction sideDatabaseTrans, 
            Transaction projectDatabaseTrans,
            BlockTableRecord btr, 
            Handle handle)
        {
            // Copies the entity with the given handle from the side database into btr and returns
            // the handle it gets in the project database. The caller owns both transactions and
            // commits them. btr is upgraded to write only if the caller opened it for read.
            // GetObjectId throws when dbSide doesn't contain the handle.
            ObjectId oid = dbSide.GetObjectId(false, handle, 0);
            Entity entFromSideDatabase = sideDatabaseTrans.GetObject(oid, OpenMode.ForRead) as Entity;

            // Hier wird geklont, da die Originalentität ja noch im Sideload bleiben muss
            Entity newEntity = entFromSideDatabase.Clone() as Entity;

            if (!btr.IsWriteEnabled)
            {
                btr.UpgradeOpen();
            }

            btr.AppendEntity(newEntity);
            projectDatabaseTrans.AddNewlyCreatedDBObject(newEntity, true);

            return newEntity.Handle;
        }

        public Dictionary<Handle, Tuple<Handle, string>> CopyFlaechenGeometrienBetweenDatabases(string sideDatabasePath,
            List<IGipsObjectExt> objectsToCopy, ICopyGeometryBetweenDatabasesHandler handler)
        {
            
            // Copies the area polylines named by objectsToCopy from the DWG at sideDatabasePath
            // into the current space of the active document. For each original handle it returns
            // the new handle and the original layer. Objects whose handle is gone have both
            // handles cleared and are passed to the handler. Objects that aren't polylines, or
            // whose copy fails in ClonePolyline, are left out of the result.
            Document doc = MdiActiveDocument;
            Database targetDb = doc.Database;
            Dictionary<Handle, Tuple<Handle, string>> dictFlaechenGeometrien
                = new Dictionary<Handle, Tuple<Handle, string>>();
              // Files in a DWG format newer than the host accepts are refused up front, and an
              // empty map is returned.
              if (!IsCompatibleDrawing(sideDatabasePath))
            {
                MessageBox.Show(Properties.Resources.ZeichnungNeueresFormat);
                Log.Message(Properties.Resources.ZeichnungNeueresFormat);
                return dictFlaechenGeometrien;
            }
            
            // With false and true, no default objects are built and the database has no document;
            // ReadDwgFile fills it from the file.
            using (Database sideDatabase = new Database(false, true))
            {
              
                try
                {
                    // Opened for read with sharing, so a file that is open elsewhere can still be
                    // read.
                    sideDatabase.ReadDwgFile(sideDatabasePath, FileOpenMode.OpenForReadAndAllShare, false,
                        "");
                }
                catch (Exception e)
                {
                    MessageBox.Show("Can't read file " + sideDatabasePath);
                    Log.Message("Fehler in Drawing.CopyFlaechenGeometrienBetweenDatabases");
                    Log.Message(e);
                    return dictFlaechenGeometrien;
                }
                using (Transaction sideDatabaseTrans = sideDatabase.TransactionManager.StartTransaction())
                {
                    // Only the target document is locked, and only for the write transaction; the
                    // side database needs no lock.
                    using (doc.LockDocument())
                    {
                        using (Transaction projectDatabaseTrans = targetDb.TransactionManager.StartTransaction())
                        {
                            BlockTableRecord btr =
                                (BlockTableRecord) projectDatabaseTrans.GetObject(
                                    targetDb.CurrentSpaceId, OpenMode.ForWrite);

                            // in diesem Bereich liegen nur bearbeitet flächen, daher kann hier CloneEntity verwendet werden
                            foreach (IGipsObjectExt flaecheAwAk in objectsToCopy)
                            {
                                if (flaecheAwAk.GipsObjectExt_Handle != null)
                                {
                                    Handle hOrig =
                                        new Handle((Int64) flaecheAwAk.GipsObjectExt_Handle);
                                    ObjectId oidOrig;
                                    // The return value is ignored; IsValid on the resulting id
                                    // decides instead.
                                    sideDatabase.TryGetObjectId(hOrig, out oidOrig);
                                    if (!oidOrig.IsValid)
                                    {
                                        // Zeichnungsobjekt nicht mehr vorhanden; Handle löschen
                                        flaecheAwAk.GipsObjectExt_Handle = null;
                                        flaecheAwAk.GipsObjectExt_LastHandle = null;
                                        if (handler != null)
                                        {
                                            handler.HandleInvalidObjectId(flaecheAwAk);
                                        }
                                        continue;
                                    }
                                    Polyline plineFlaecheOrig =
                                        sideDatabaseTrans.GetObject(oidOrig, OpenMode.ForRead)
                                            as Polyline;
                                    if (plineFlaecheOrig != null)
                                    {
                                        // A new polyline is built from the vertices instead of
                                        // cloning the original; see ClonePolyline for what is
                                        // kept.
                                        Polyline clone = ClonePolyline(plineFlaecheOrig, handler);
                                        if (clone != null)
                                        {
                                            btr.AppendEntity(clone);
                                            projectDatabaseTrans.AddNewlyCreatedDBObject(clone, true);

                                            // Add throws when the same handle appears twice in
                                            // objectsToCopy, and nothing here catches it.
                                            dictFlaechenGeometrien.Add(hOrig, new Tuple
                                                <Handle, string>(clone.Handle,
                                                plineFlaecheOrig.Layer));
                                            clone.Dispose();
                                        }
                                    }
                                }
                            }
                            projectDatabaseTrans.Commit();
                        }
                    }
                    sideDatabaseTrans.Commit();
                }
            }
            return dictFlaechenGeometrien;
        }
        
        private Polyline ClonePolyline(Polyline pline, ICopyGeometryBetweenDatabasesHandler handler)
        {
            // Builds a new lightweight polyline, open or closed like pline, from the X and Y of
            // each vertex. Bulges, widths and elevation are not carried over, so every segment of
            // the copy is straight with zero width. If the layer name can't be set,
            // handler.CheckLayer gets a chance, and the copy is returned even when CheckLayer
            // declines, in which case it stays on its default layer. Without a handler, or when
            // CheckLayer throws, null is returned.
            Polyline result = new Polyline(pline.NumberOfVertices);
            for (int i = 0; i < pline.NumberOfVertices; i++)
            {
                Point3d p = pline.GetPoint3dAt(i);
                result.AddVertexAt(i, new Point2d(p.X,p.Y), 0,0,0);
            }
            result.Closed =pline.Closed;
            try
            {
                result.Layer = pline.Layer;
            }
            catch (Exception e)
            {
                if (handler != null)
                {
                    try
                    {
                        if (handler.CheckLayer(pline.Layer))
                        {
                            result.Layer = pline.Layer;
                        }
                        // continue with success - (just the same behaviour as we have at dialog adminLayer)
                        return result;
                    }
                    catch (Exception ex)
                    {
                        Evdania.IO.Logger.Log.Message(ex);    
                    }
                    return null; // cloning failed - due missing layer who is not created
                }

                return null; // cloning failed - due missing layer - no handler given
            }

            return result;
        }

        public static void ShowError(string message, Exception ex)
        {
            // Logs and shows an error box. Example: message "X" and an exception with text "Y"
            // give the prefix, then ": X, Y.", a line break, the log hint and the log file name
            // followed by a period. Either part may be missing; the comma appears only when both
            // are present.
            string strErrorMessage = Evdania.Gips.Properties.Resources.Drawing_FehlerInGips + ": ";

            if (!string.IsNullOrEmpty(message))
            {
                Log.Message(message);
                strErrorMessage += message;
            }

            if (ex != null)
            {
                if (!string.IsNullOrEmpty(message))
                    strErrorMessage += ", ";

                Log.Message(ex);
                strErrorMessage += ex.Message;
            }

            strErrorMessage += ".";
            strErrorMessage += Environment.NewLine;
            strErrorMessage += Resources.Drawing_MehrInformationenImLogfile + ": ";
            strErrorMessage += Log.Filename;
            strErrorMessage += ".";
            MessageBox.Show(strErrorMessage);
        }

        public static void ShowInfo(string message, Exception ex, bool toLogfile = false)
        {
            // Shows an information box with the message and the exception text, each followed by a
            // space. The text is logged, and the log file hint appended, only when toLogfile is
            // true.
            string returnMessage = string.Empty;

            if (!string.IsNullOrEmpty(message))
                returnMessage += message + " ";

            if (ex != null && !string.IsNullOrWhiteSpace(ex.Message))
                returnMessage += ex.Message + " ";

            if (toLogfile)
            {
                Log.Message(returnMessage);

                returnMessage += Environment.NewLine;
                returnMessage += Resources.Drawing_MehrInformationenImLogfile + ": ";
                returnMessage += Log.Filename;
                returnMessage += ".";
            }

            MessageBox.Show(returnMessage, Resources.InformationCaption);
        }

        public void OpenTextstilDialog(System.Windows.Forms.Form callingForm)
        {
            // Starts the host's STYLE command on this drawing's document and remembers
            // callingForm. The lock-mode handler registered here does the follow-up once and then
            // removes itself. Nothing happens when the drawing is unbound.
            Document doc = GetDocument();

            if (doc != null)
            {
                // Queued with activation set to true, so the command runs in this drawing's
                // document.
                doc.SendStringToExecute("_.style ", true, false, false);
                _callingForm = callingForm;
                Application.DocumentManager.DocumentLockModeChanged +=
                    callback_DocumentLockModeChangedEventHandler_STYLE;
            }
        }

        private void callback_STYLE_CommandEnded(object o, CommandEventArgs e)
        {
            // At the end of a STYLE command, reloads the style dictionary and the style list used
            // by the label configuration. It then refocuses the calling form and raises the editor
            // event for this drawing's file.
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
                {
                    EditorManager.Manager.RaiseStyleCommandEndedEvent(AcadDatabase.Filename, new EventArgs());
                }
            }
        }

        private void callback_qsave_CommandEnded(object o, CommandEventArgs e)
        {
            // Runs after every command in this document and acts only on QSAVE. A QSAVE the user
            // started also saves the model database; while Close is running, it also closes that
            // database and releases its lock. A QSAVE Gips queued itself only clears the flag.
            // Example: Save sets the flag, the queued QSAVE ends, the flag is reset and the model
            // database is left alone.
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

        private void callback_DocumentLockModeChangedEventHandler_STYLE(object o, DocumentLockModeChangedEventArgs e)
        {
            // Follow-up to OpenTextstilDialog. It acts only when this drawing's document gets a
            // write lock for the #STYLE command. It then reloads the text styles, refocuses the
            // calling form and detaches itself, so each OpenTextstilDialog call triggers one
            // refresh.
            Document doc = GetDocument();
            if (doc == null)
                return;

            // Lock changes of other documents, of other commands and to other modes are ignored,
            // and they keep the handler attached.
            if (e.Document == doc &&
                e.GlobalCommandName == "#STYLE"
                && e.CurrentMode == DocumentLockMode.Write
                )
            {
                dictTextStyle = GetTextStyleDict();
                GipsLabelConfigurationDO.listTextStyle = GetTextStile();

                if (_callingForm != null)
                {
                    _callingForm.Focus();
                    _callingForm = null;
                }

                Application.DocumentManager.DocumentLockModeChanged -=
                    callback_DocumentLockModeChangedEventHandler_STYLE;
                EditorManager.Manager.RaiseStyleCommandEndedEvent(AcadDatabase.Filename, new EventArgs());
            }
        }

        /// <summary>
        /// Umwandlung einer RGB in eine native AutoCAD-Farbe
        /// Für Displaydurchgriff über SetEntityColorOverride
        /// </summary>
        public static Color GetAutoCADColor(System.Drawing.Color color)
        {
            // Converts the RGB colour to a true colour first, then builds an index colour from the
            // ColorIndex reported for it. Only when both have exactly the same value is the index
            // form returned, so a colour that matches a palette entry is stored by index and any
            // other keeps its RGB value.
            Color returnValue = Color.FromColor(color);
            
            
            // Mit dem Index 0 also "by Block" konnte man früher die Texte aus der Datenbank ausblenden. 
            // Heute hat man nicht mehr das Rot, sondern die Farbe weiß. Mit "by Layer" 256 wird die Farbe default gerendert.
            // Also mit 0 - 255:     0=black, 255=white und 256=by layer    
            // http://help.autodesk.com/view/ACADLT/2014/ENU/?guid=GUID-A3954798-6DEB-4008-9C59-C3B84DD59C3F
            Color autoColor = Color.FromColorIndex(ColorMethod.ByAci, returnValue.ColorIndex);
            if (autoColor.ColorValue == returnValue.ColorValue)
            {
                returnValue = autoColor;
            }

            return returnValue;

        }

        /// <summary>
        /// Liefert die AutoCAD-Farbe von einem AutoCAD-Farbeindex
        /// </summary>
        public static Color GetAutoCADColor(short colorIndex)
        {
            // Wraps the index unchanged in an index colour.
            return Color.FromColorIndex(ColorMethod.ByAci, colorIndex);
        }


        public static String ReadDrawingVersionAsStringFromDwg(String dwgPath)
        {
            // Returns the first six bytes of the file as text; for a DWG this is its format code,
            // such as AC1032. The file is opened with ReadWrite sharing, so a drawing that is open
            // in the host can still be read. In a file shorter than six bytes, the rest of the
            // buffer stays as zero bytes.
            using (var br = new BinaryReader(new FileStream(dwgPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // The first 6 bytes will be the file type and version
                var buffer = new byte[6];
                br.Read(buffer, 0, 6);
                br.Close();

                return Encoding.UTF8.GetString(buffer);
            }
        }
        public static int ParseAcadDrawingVersionString(string versionAssTring)
        {
            // Drops the first two characters and parses the rest: "AC1027" gives 1027. A
            // non-numeric rest gives 0, because TryParse sets the result to 0 on failure. A string
            // shorter than two characters makes Substring throw.
            int drawingVersion = -1;
            int.TryParse(versionAssTring.Substring(2), out drawingVersion);
            return drawingVersion;
        } 

        public static bool IsCompatibleDrawingVersion(int drawingVersion)
        {
            // Which format codes are accepted depends on the host. BricsCAD from major version 21,
            // and any host from major version 22, accept codes up to 1032; older hosts accept up
            // to 1027. Example: on major version 20, a file with code 1032 returns false.
            int acadVersion = Evdania.Gips.StandardFunctions.Versions.GetAcadVersionMajor();

            if (HostApplicationServices.Current.Program == "BRICSCAD" &&
                acadVersion >= 21
                )
            {
                // Der Bericscad 20 Kompatibilitätsmodus erzeugt nicht AC1032 sondern AC1027
                // Deshalb hier die spezielle Prüfung für Bricscad-Versionen >= 21 (Bricscad 21 oder 20 im 21-Format)
                return drawingVersion <= 1032;
            }

            // Bricscad BIM ist 2020 Basis. Deshalb erzeugt die Version stets .AC1032
            if (acadVersion >= 22)
                return drawingVersion <= 1032;
                

            return drawingVersion <= 1027;
        } 

        public static bool IsCompatibleDrawing(String dwgPath)
        {
            // A missing file is not compatible. For an existing file, the code in its header
            // decides.
            return new FileInfo(dwgPath).Exists && 
                IsCompatibleDrawingVersion(ParseAcadDrawingVersionString(
                    ReadDrawingVersionAsStringFromDwg(dwgPath)));
        } 

        // Kapselt die Verwendung im ganzen Projekt (daraus folgt weniger Risiko des Vergessens beim
        // Ablösen vom Kompatibilitätspackagefeature)

        /// <summary>
        /// Kapselt die Verwendung im ganzen Projekt (daraus folgt weniger Risiko des Vergessens beim
        // Ablösen vom Kompatibilitätspackagefeature)
        /// </summary>
        public static Document MdiActiveDocument
        {
            // The host's active document, which is null when no document is open.
            get { return Application.DocumentManager.MdiActiveDocument; }
            set
            {
                // Assigns only on change, so setting the document that is already active does not
                // switch documents again.
                if (Application.DocumentManager.MdiActiveDocument != value)
                    Application.DocumentManager.MdiActiveDocument = value;
            }
        }

        public enum ECondition
        {
            NotOk = 0, // Zeichnung wurde nicht erfolgreich angelegt
            NotCreated, // Zeichnung wurde nicht angelegt
            CreatedCompared, // Zeichnung wurde angelegt und mit alter verglichen
            CreatedNotCompared, // Zeichnung wurde angelegt, aber nicht mit alter verglichen
            CreatedNoComparison, // Zeichnung wurde angelegt, weitere Vergleiche folgen für mehrere Zeichnungen
            JustCreated // Zeichnung wurde neu angelegt  
        }

        /// <summary>
        /// Input and output of the SelectParams picker: prompt and layer are fixed at construction,
        /// and the other fields receive the pick result.
        /// </summary>
        public class SelectParams
        {
            /// <summary>
            /// Chains to the parameterless constructor, so the result fields start at their
            /// nothing-picked values before prompt and layer are set.
            /// </summary>
            public SelectParams(string prompt, string layer) : this()
            {
                this.prompt = prompt;
                this.layer = layer;
            }
            /// <summary>
            /// Readonly, because the picker only reads them. Empty means the default prompt and no
            /// layer filter.
            /// </summary>
            public readonly string prompt = "";
            public readonly string layer = "";
            public short objektklasse;
            public string name;
            public Int32 id;
            public ObjectId oidMainObject;
            public ObjectId oidDbObject;

            /// <summary>
            /// Result defaults are -1 for class and id, an empty name and null ids.
            /// GetObjectByUser(SelectParams) leaves them like this when nothing matches.
            /// </summary>
            public SelectParams() : base()
            {
                objektklasse = -1;
                name = "";
                id = -1;
                oidMainObject = ObjectId.Null;
                oidDbObject = ObjectId.Null;
            }
        }
    }
}
