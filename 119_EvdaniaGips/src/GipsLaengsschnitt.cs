/*
 * Builds and refreshes an AutoCAD drawing of one project section: a graph and a table band drawn
 * from launcher data. InitLaengsschnittData must succeed first, because it loads and validates the
 * configuration and section objects that later steps dereference. On the first show, Prepare
 * creates a document from a template and the section is drawn in one transaction. The drawing is
 * then saved to DwgPath and reopened. Later shows erase every entity and redraw, keeping the
 * previous view. AcadDatabase, the last-view fields and the list of drawn part ids are the state
 * shared across these calls.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Evdania.Acad.Std;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core;
using Evdania.IO.Logger;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Evdania.Gips {
	/// <summary>
	/// A null AcadDatabase marks the drawing as not yet created (see IsNew), so which path
	/// ShowLaengsschnitt takes depends on whether Prepare has run.
	/// </summary>
	public class GipsLaengsschnitt : Drawing {

		private string title;
		public string Title {
			get {
				return this.title;
			}
			set {
				this.title = value;
			}
		}
		/// <summary>
		/// SaveViewExtents fills these before a redraw and ZoomDocument applies them afterwards; a
		/// null center point makes ZoomDocument fall back to zoom extents.
		/// </summary>
		private double _lastViewHeight;
		private double _lastViewWidth;
		private Point2d? _lastViewCenterPoint;

		private GipsLaengsschnittColumnAttributes tableColumns;
		public GipsLaengsschnittColumnAttributes ColumnAttributes {
			get {
				return this.tableColumns;
			}
		}

		/// <summary>
		/// ShowLaengsschnitt sets this to false and CreateLSForExport sets it to true before
		/// drawing.
		/// </summary>
		private bool export;

		/// <summary>
		/// Every entry here is created as a layer by CreateLSLayer; only the background layer gets
		/// its own color.
		/// </summary>
		private readonly Dictionary<GipsLaengsschnittLayer, string> LaengsschnittLayerDict = new Dictionary<GipsLaengsschnittLayer, string>() {
			{GipsLaengsschnittLayer.Legende,"GIPS_LS_LEGENDE" },
			{GipsLaengsschnittLayer.Annotation,"GIPS_LS_SYMBOLE" },
			{GipsLaengsschnittLayer.GraphKanten,"GIPS_LS_GRAPH_KANTEN" },
			{GipsLaengsschnittLayer.GraphGanglinie,"GIPS_LS_GRAPH_GL" },
			{GipsLaengsschnittLayer.GraphKnoten,"GIPS_LS_GRAPH_KNOTEN" },
			{GipsLaengsschnittLayer.GraphStruktur,"GIPS_LS_GRAPH_STRUKTUR" },
			{GipsLaengsschnittLayer.GraphText,"GIPS_LS_GRAPH_TEXT" },
			{GipsLaengsschnittLayer.GraphSchraffur,"GIPS_LS_GRAPH_SCHRAFFUR" },
			{GipsLaengsschnittLayer.SchriftbandText,"GIPS_LS_BAND_TEXT" },
			{GipsLaengsschnittLayer.SchriftbandSchraffur,"GIPS_LS_BAND_SCHRAFFUR" },
			{GipsLaengsschnittLayer.SchriftbandStruktur,"GIPS_LS_BAND_STRUKTUR" },
			{GipsLaengsschnittLayer.HintergrundLaengsschnitt,"GIPS_LS_HINTERGRUND" },
        };

		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for any enum value without an entry.
		/// </summary>
		public string GetLSLayer(GipsLaengsschnittLayer layer) {
            return LaengsschnittLayerDict[layer];
        }

		private GipsLaengsschnittGraphDrawer graphDrawer;
		private GipsLaengsschnittTableDrawer tableDrawer;

        private GipsLaengsschnittConfigurationDO configuration;
		/// <summary>
		/// Returns null until InitLaengsschnittData has loaded the section, and again after a
		/// failed load, because that clears it.
		/// </summary>
		public Dictionary<Int16, GipsRechenlaufDO> Rechenlauefe {
			get {
				if(laengsschnitt != null) {
					return laengsschnitt.Rechenlauefe;
                }
				return null;
            }
        }
		private GipsLaengsschnittDO laengsschnitt;
		public GipsLaengsschnittDO Laengsschnitt {
			get {
				return this.laengsschnitt;
			}
		}

		/// <summary>
		/// Holds the document's UserData while the document is closed and reopened by
		/// ReopenLaengsschnitt.
		/// </summary>
		private Hashtable _lsDocumentUserdata = new Hashtable();

		/// <summary>
		/// Once OverrideDwgPath sets these, DwgPath uses OverridePath for every later call; nothing
		/// in this class resets them.
		/// </summary>
		private bool PathOverride = false;
		private string OverridePath = "";
        #region update lists

        /// <summary>
        /// Property names whose change on a drawn part requires a redraw (see NeedsRefresh); a
        /// repeated name collapses to one entry in the set.
        /// </summary>
        private readonly static HashSet<string> hsFields = new HashSet<string>() {
			"Kanalart",
			"Gelaendehoehe",
			"Deckelhoehe",
			"Sohlhoehe",
			"Durchmesser",
			"SohlhoeheOben",
			"SohlhoeheUnten",
			"Materialart",
			"DurchflussVollfuellung",
			"Profiltyp",
			"Geometrie1",
			"Geometrie2",
			"DurchflussVollfuellung",
			"GeschwindigkeitVollfuellung",
			"Anfangsstellung",
			"MaximaleHubhoehe",
			"Wanddicke",
			"AussenmassBreite",
			"AussenmassHoehe",
		};
		/// <summary>
		/// Ids recorded through AddPart; CreateLaengsschnitt clears the list before each drawing,
		/// so only ids added since the latest redraw count.
		/// </summary>
		private List<int> lstParts = new List<int>();

		/// <summary>
		/// Keeps each id once; the check is a linear search over the list.
		/// </summary>
		public void AddPart(int id) {
			if(!lstParts.Contains(id))
				lstParts.Add(id);
		}
        #endregion

        /// <summary>
        /// Only the column attributes and both drawers are set up here; configuration and
        /// laengsschnitt stay null until InitLaengsschnittData runs.
        /// </summary>
        public GipsLaengsschnitt(GipsProject projekt)
			: base(projekt) {
			tableColumns = new GipsLaengsschnittColumnAttributes(GipsManager.Manager.StartupPath);
			graphDrawer = new GipsLaengsschnittGraphDrawer(this);
			tableDrawer = new GipsLaengsschnittTableDrawer(this);
		}

		/// <summary>
		/// Asks the configuration for the color and line type name of a run number and trocken
		/// flag. An empty name falls back to the default type and is logged. The name is then
		/// resolved to an id in AcadDatabase. Returns false and leaves both ref arguments untouched
		/// when the configuration reports no entry.
		/// </summary>
		public bool GetGraphAttributes(short nummer, bool trocken, ref short colorIndex, ref ObjectId lineTypeId) {
			bool rtn = false;
			string lineTypeName = "";
			if(configuration.GetRechenlaufGraphAttributes(nummer, trocken, ref colorIndex, ref lineTypeName)) {
				if(string.IsNullOrEmpty(lineTypeName)) {
					lineTypeName = GipsLaengsschnittConfigurationDO.DefaultGraphLinienTyp;
					Log.Message("Linientyp für Nummer " + nummer.ToString() + " ist null");
				}
				rtn = true;
				ObjectId typeId = ObjectId.Null;
				Evdania.Acad.DBTools.GetLineTypId(AcadDatabase, lineTypeName, ref typeId);
				lineTypeId = typeId;
			}
			return rtn;
		}

		/// <summary>
		/// Returns false and leaves both values unchanged when no weir has this id. Otherwise the
		/// step depth is sill height plus Geometrie1: a sill of 0.5 with Geometrie1 1.2 gives
		/// stegTiefe 1.7 and schwellenHoehe 0.5.
		/// </summary>
		public bool GetWehrAttributes(int id, ref double stegTiefe, ref double schwellenHoehe) {
			bool rtn = false;
			WehrDO wehr = projekt.Daten.GetById<WehrDO>(id);
			if(wehr != null) {
				rtn = true;
				stegTiefe = wehr.Schwellenhoehe + ((KanteProfilDO)wehr).Geometrie1;
				schwellenHoehe = wehr.Schwellenhoehe;
			}
			return rtn;
		}

		/// <summary>
		/// Returns false without touching hoeheUnterkante when the id does not resolve to an
		/// outlet.
		/// </summary>
		public bool GetGrundSeitenAuslassAttributes(int id, ref double hoeheUnterkante) {
			bool rtn = false;
			GrundSeitenauslassDO auslass = projekt.Daten.GetById<GrundSeitenauslassDO>(id);
			if(auslass != null) {
				rtn = true;
				hoeheUnterkante = auslass.HoeheUnterkante;
			}
			return rtn;
		}

		/// <summary>
		/// Returns false without touching either ref value when the id does not resolve to a gate.
		/// </summary>
		public bool GetSchieberAttributes(int id, ref double hubHoehe, ref double anfangsStellung) {
			bool rtn = false;
			SchieberDO schieber = projekt.Daten.GetById<SchieberDO>(id);
			if(schieber != null) {
				rtn = true;
				hubHoehe = schieber.MaximaleHubhoehe;
				anfangsStellung = schieber.Anfangsstellung;
			}
			return rtn;
		}

        /// <summary>
        /// The base handler runs first; the project closes this section only when the destroyed
        /// document is this drawing's own and a section is loaded.
        /// </summary>
        protected override void docManager_DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e) {
            base.docManager_DocumentToBeDestroyed(sender, e);
			Document document = GetDocument();
			if(document != null && document == e.Document && Laengsschnitt != null) {
				Projekt.CloseLaengsschnitt(Laengsschnitt.Id);
            }
        }

        /// <summary>
        /// Loads and validates both the configuration and the section, and collects a message for
        /// each failure. When both fail, the two messages are joined by a newline in one box. On
        /// any failure both fields are reset to null, so callers must not draw after a false
        /// result.
        /// </summary>
        public bool InitLaengsschnittData(int id) {
			bool rtn = false;

			bool daten1Ok = false;
			string nachricht1 = "";
			configuration = GipsLaengsschnittConfigurationDO.GetConfiguration(projekt.Daten);
			if(configuration != null) {
				daten1Ok = CheckDBObject(configuration, ref nachricht1);
			}
			else {
				nachricht1 = Properties.Resources.LaengsschnittConfigurationNichtGefunden;
			}

			bool daten2Ok = false;
			string nachricht2 = "";
			laengsschnitt = Projekt.Daten.GetById<GipsLaengsschnittDO>(id);
			if(laengsschnitt != null) {
				daten2Ok = CheckDBObject(laengsschnitt, ref nachricht2);
			}
			else {
				nachricht2 = Properties.Resources.LaengsschnittNichtGefunden;
			}

			if(daten1Ok && daten2Ok) {
				rtn = true;
			}
			else {
				string nachricht = "";
				if(!daten1Ok && !daten2Ok) {
					nachricht = nachricht1;
					nachricht += System.Environment.NewLine;
					nachricht += nachricht2;
				}
				else if(!daten1Ok) {
					nachricht = nachricht1;
				}
				else {
					nachricht = nachricht2;
				}
				MessageBox.Show(nachricht, Properties.Resources.FehlerBeiAnzeigeLaengsschnitt);

				configuration = null;
				laengsschnitt = null;
			}

			return rtn;
		}

		/// <summary>
		/// message is only written when the object has errors. It then reads as the display name, a
		/// colon and a newline, followed by one "property: message" line per error.
		/// </summary>
		private bool CheckDBObject(EvdaniaObjektDO evdaniaObjectDO, ref string message) {
			bool rtn = true;

			if(evdaniaObjectDO.HasErrors) {
				rtn = false;
				StringBuilder sb = new StringBuilder(evdaniaObjectDO.GetDisplayName(null));
				sb.Append(':');
				sb.Append(System.Environment.NewLine);
				foreach(var kvp in evdaniaObjectDO.ErrorList) {
					sb.Append(evdaniaObjectDO.GetDisplayName(kvp.Value.PropertyName));
					sb.Append(": ");
					sb.Append(kvp.Value.Message);
					sb.Append(System.Environment.NewLine);
				}
				message = sb.ToString();
			}

			return rtn;
		}

		/// <summary>
		/// A section named A1 gives "LS_A1.dwg".
		/// </summary>
		private String DwgName {
			get {
				return "LS_" + laengsschnitt.Name + ".dwg";
			}
		}

		/// <summary>
		/// Without an override, keeps ModelDatabaseName up to and including its last backslash.
		/// C:\x\m.db with section A1 yields C:\x\LS_A1.dwg. With no backslash, LastIndexOf gives
		/// -1, the prefix is empty and only the file name is returned.
		/// </summary>
		public string DwgPath {
			get {
				if(PathOverride) {
					return System.IO.Path.Combine(OverridePath, DwgName);
				}
				else {
					return projekt.Daten.ModelDatabaseName.Substring(0, projekt.Daten.ModelDatabaseName.LastIndexOf("\\") + 1) + DwgName;
				}
			}
		}

		public void OverrideDwgPath(string path) {
			PathOverride = true;
			OverridePath = path;
		}

		/// <summary>
		/// The stored view or zoom extents is applied only after a successful create or update.
		/// </summary>
		public bool ShowLaengsschnitt(IEvdaniaLaengssschnittLauncher laengsschnittLauncher) {
			export = false;

			bool rtn = false;
			if(IsNew()) {
				rtn = CreateNewLaengsschnitt(laengsschnittLauncher);
			}
			else {
				rtn = UpdateLaengsschnitt(laengsschnittLauncher);
			}

			if(rtn) {
				ZoomDocument();
			}

			return rtn;
		}

		/// <summary>
		/// The same create-or-update path as ShowLaengsschnitt, but on success the document is
		/// saved under its current name and closed instead of zoomed.
		/// </summary>
		public bool CreateLSForExport(IEvdaniaLaengssschnittLauncher laengsschnittLauncher) {
			export = true;

			bool rtn = false;
			if(IsNew()) {
				rtn = CreateNewLaengsschnitt(laengsschnittLauncher);
			}
			else {
				rtn = UpdateLaengsschnitt(laengsschnittLauncher);
			}

			if(rtn) {
				var doc = GetDocument();
				CloseAndSave(doc, doc.Name);
			}

			return rtn;
		}

		
		/// <summary>
		/// True only when the id was drawn since the last redraw and the property is one of
		/// hsFields.
		/// </summary>
		public bool NeedsRefresh(int id, string propertyName) {
			if(lstParts.Contains(id)) {
				return hsFields.Contains(propertyName);
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Prepare creates the document and sets AcadDatabase, so after this call IsNew is false
		/// even if drawing fails. The document is locked while the XData application is registered
		/// and the section drawn. Both exception paths report the problem and reactivate the
		/// network document.
		/// </summary>
		private bool CreateNewLaengsschnitt(IEvdaniaLaengssschnittLauncher laengsschnittLauncher) {
			var rtn = false;

			if(!Prepare()) {
				return false;
			}
			Document doc = GetDocumentForWrite();

			if(doc != null) {
				try {
					SetDocumentActive(doc);

					DisableAcadGrid();

					using(doc.LockDocument()) {
						if(RegisterXData()) {
							rtn = CreateLaengsschnitt(laengsschnittLauncher);
						}
					}
					// The new drawing is saved to DwgPath and reopened, even when
					// CreateLaengsschnitt failed; a failed drawing stays a failure.
					rtn = ReopenLaengsschnitt(doc, true, true) && rtn;
				}
				catch(GipsLaengsschnittStammdatenException dataException) {
					ShowInfo(Properties.Resources.LaengsschnittKannNichtGezeichnetWerden, dataException, false);
					MdiActiveDocument = projekt.Netz.GetDocument();
				}
				catch(System.Exception exception) {
					ShowError(Properties.Resources.LaengsschnittErstellen, exception);
					MdiActiveDocument = projekt.Netz.GetDocument();
				}
			}

			if(rtn) {
				CheckDrawing();
			}
			return rtn;
		}

		/// <summary>
		/// The view is captured before everything is erased, so ZoomDocument can restore it. The
		/// document is reopened only when its file name no longer matches DwgName, which saves it
		/// under the current section name.
		/// </summary>
		private bool UpdateLaengsschnitt(IEvdaniaLaengssschnittLauncher laengsschnittLauncher) {
			var rtn = false;
			CheckDrawing();
			Document doc = GetDocumentForWrite();
			if(doc != null) {
				try {
					SetDocumentActive(doc);

					bool nameChanged = NameChanged(doc);
					SaveViewExtents(nameChanged, doc);

					using(doc.LockDocument()) {
						if(Evdania.Acad.DBTools.EraseAllEntities(AcadDatabase)) {
							rtn = CreateLaengsschnitt(laengsschnittLauncher);
						}
                    }
					if(nameChanged) {
						rtn = ReopenLaengsschnitt(doc, false, false) && rtn;
					}
				}
				catch(GipsLaengsschnittStammdatenException dataException) {
					ShowInfo(Properties.Resources.LaengsschnittKannNichtGezeichnetWerden, dataException, false);
					MdiActiveDocument = projekt.Netz.GetDocument();
				}
				catch(System.Exception exception) {
					ShowError(Properties.Resources.LaengsschnittAktualisieren, exception);
					MdiActiveDocument = projekt.Netz.GetDocument();
				}
			}

			return rtn;
		}

		/// <summary>
		/// The current view is read inside a transaction. ZoomDocument later applies the stored
		/// center, width and height.
		/// </summary>
		private void SaveViewExtents(bool nameChanged, Document doc) {
			if(nameChanged) {	// ansonsten bleibt bei Neuerstellung des id felder der alte view stehen
				_lastViewCenterPoint = null;
				return;
			}
			using(Transaction transaction = doc.TransactionManager.StartTransaction()) {
				ViewTableRecord viewTableRecord = doc.Editor.GetCurrentView();
				_lastViewCenterPoint = viewTableRecord.CenterPoint;
				_lastViewWidth = viewTableRecord.Width;
				_lastViewHeight = viewTableRecord.Height;
				transaction.Commit();
			}
		}

		/// <summary>
		/// Compares only the file-name part of doc.Name with DwgName, so C:\x\LS_A1.dwg matches
		/// section A1. If FileInfo rejects the name, the whole name is compared instead.
		/// </summary>
		private bool NameChanged(Document doc) {
			bool gelungen = false;
			System.IO.FileInfo fi = null;
			try {
				fi = new System.IO.FileInfo(doc.Name);
				gelungen = true;
			}
			catch(ArgumentException) {
			}
			catch(System.IO.PathTooLongException) {
			}
			catch(NotSupportedException) {
			}
			if(gelungen) {
				return fi.Name != DwgName;
			}
			else {
				return doc.Name != DwgName;
			}
		}

		/// <summary>
		/// Copies the template, opens a new document from it and makes its database AcadDatabase.
		/// It then adds layers and copies the text style and line types from the network document,
		/// both of which read the configuration. Any exception is shown with the template path and
		/// yields false.
		/// </summary>
		public override bool Prepare() {
			bool rtn = false;

			try {
				CopyTemplate(true);

				Document lsDoc = NewDocument(TemplateName);

				AcadDatabase = lsDoc.Database;

				CreateLSLayer(lsDoc);
				CopyTextStyle(lsDoc, projekt.Netz.GetDocument());
				CopyLineStyles(lsDoc, projekt.Netz.GetDocument());

				MdiActiveDocument = lsDoc;

				rtn = true;

				Condition = ECondition.JustCreated;

				// On a BRX host at version V21 or later, the NAVVCUBEDISPLAY system variable is
				// set to 0.
				if(Versions.IsBRX && Versions.GetBcVersion() >= EBcVersion.V21) {
					Autodesk.AutoCAD.ApplicationServices.Core.Application.SetSystemVariable("NAVVCUBEDISPLAY", 0);
				}
			}
			catch(System.Exception ex) {
				ShowError(AcadTemplatePath + "\\" + TemplateName, ex);
			}

			return rtn;
		}

		/// <summary>
		/// CreateLayerIfNotExists makes this harmless on repeated calls; the background layer is
		/// created gray (128,128,128) with the extra 0.5 argument.
		/// </summary>
		private void CreateLSLayer(Document lsDoc) {
			using(lsDoc.LockDocument()) {
				foreach(var kvpLayer in LaengsschnittLayerDict) {
					if(kvpLayer.Key == GipsLaengsschnittLayer.HintergrundLaengsschnitt) {
						LayerManager.CreateLayerIfNotExists(kvpLayer.Value, Color.FromRgb(128, 128, 128), 0.5);
					}
					else {
						LayerManager.CreateLayerIfNotExists(kvpLayer.Value);
					}
				}
			}
		}

		/// <summary>
		/// The style id is looked up under the network document's lock. Cloning with
		/// DuplicateRecordCloning.Replace overwrites a same-named style in the section drawing, and
		/// the clone becomes the current text style only when the mapping contains it.
		/// </summary>
		private void CopyTextStyle(Document lsDoc, Document netzansicht) {
			ObjectId netzTextStyle;
			using(netzansicht.LockDocument()) {
				netzTextStyle = projekt.Netz.GetTextStyleId(configuration.TextStyleACAD);
			}

			if(netzTextStyle.IsValid) {
				using(lsDoc.LockDocument()) {
					IdMapping mapping = new IdMapping();
					netzansicht.Database.WblockCloneObjects(new ObjectIdCollection() { netzTextStyle }, lsDoc.Database.TextStyleTableId, mapping, DuplicateRecordCloning.Replace, false);
					if(mapping.Contains(netzTextStyle)) {
						lsDoc.Database.Textstyle = mapping.Lookup(netzTextStyle).Value;
					}
				}
			}
		}

		/// <summary>
		/// Collects the line type names for runs 1 to 4, each with the trocken flag true and false,
		/// giving eight slots. Repeats are removed, and PHANTOM2 and Continuous are skipped. Each
		/// remaining name is loaded from acad.lin. Load failures are swallowed, and only an
		/// undefined line type is logged.
		/// </summary>
		private void CopyLineStyles(Document lsDoc, Document netzansicht) {
			string[] fileTypes = new string[8];
            short dummy = -1;
            configuration.GetRechenlaufGraphAttributes(1, true, ref dummy, ref fileTypes[0]);
			configuration.GetRechenlaufGraphAttributes(1, false, ref dummy, ref fileTypes[1]);
			configuration.GetRechenlaufGraphAttributes(2, true, ref dummy, ref fileTypes[2]);
			configuration.GetRechenlaufGraphAttributes(2, false, ref dummy, ref fileTypes[3]);
			configuration.GetRechenlaufGraphAttributes(3, true, ref dummy, ref fileTypes[4]);
			configuration.GetRechenlaufGraphAttributes(3, false, ref dummy, ref fileTypes[5]);
			configuration.GetRechenlaufGraphAttributes(4, true, ref dummy, ref fileTypes[6]);
			configuration.GetRechenlaufGraphAttributes(4, false, ref dummy, ref fileTypes[7]);

			List<string> lstDefault = new List<string>() { "PHANTOM2", "Continuous" };

			using(lsDoc.LockDocument()) {
				foreach(string name in fileTypes.Distinct().ToArray()) {
					if(!lstDefault.Contains(name)) {
						try {
							lsDoc.Database.LoadLineTypeFile(name, "acad.lin");
						}
						catch(System.Exception ex) {
							if(ex.Message.ToLower() == "eundefinedlinetype") {
									Log.Message(string.Format("Linientyp {0} konnte nicht gefunden werden in acad.lin", name));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Activates the document that GetDocument returns for this drawing.
		/// </summary>
		public void SetDocumentActive() {
			CheckDrawing();
			SetDocumentActive(GetDocument());
		}

		#region launch
		/// <summary>
		/// Returns false before drawing anything when the launcher gives no data; background data
		/// is requested only from a GipsLaengsschnittLauncher. The drawers are initialized before
		/// the table height is read, and that height becomes the graph's indentation offset. Graph,
		/// background and table are drawn in one transaction, passing leftOffset from the graph to
		/// the others. The transaction commits only when the table drawing also succeeds.
		/// </summary>
		private bool CreateLaengsschnitt(IEvdaniaLaengssschnittLauncher laengsschnittLauncher) {
			bool rtn = false;

			var data = laengsschnittLauncher.GetLaengsschnittData(true);
			DataSet dataSetHintergrund = null;
			if(laengsschnittLauncher is GipsLaengsschnittLauncher) {
				dataSetHintergrund = (laengsschnittLauncher as GipsLaengsschnittLauncher).GetLaengsschnittDataHintergrund(true);
			}

			if(data == null) {
				return rtn;
			}

			lstParts.Clear();


			double yMin = laengsschnittLauncher.YMinValue;
			double yMax = laengsschnittLauncher.YMaxValue;

			graphDrawer.SetYAxisValues(yMin, yMax);

			InitDrawer();

			graphDrawer.SetIndentionOffset(tableDrawer.TableHeight);

			Transaction tm = AcadDatabase.TransactionManager.StartTransaction();

			using(tm) {
				try {
					BlockTable bt = (BlockTable)tm.GetObject(AcadDatabase.BlockTableId, OpenMode.ForRead);
					BlockTableRecord space = (BlockTableRecord)tm.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);


					double leftOffset = 0;

					if(graphDrawer.Create(tm, space, data, ref leftOffset)) {
						if(dataSetHintergrund != null) {
							// Null left or right background offsets are drawn as 0.
							graphDrawer.CreateHintergrund(tm, space, dataSetHintergrund, leftOffset, laengsschnitt.HgLSDrawVollLaenge, laengsschnitt.HintergrundLSOffsetLinks ?? 0, laengsschnitt.HintergrundLSOffsetRechts ?? 0);
						}

						rtn = tableDrawer.Create(tm, space, data, ref leftOffset);

						// Reihenfolge ist relevant (DrawOrderTable)!
						ObjectIdCollection TablesAndText = LayerManager.GetAllEntitiesFromLayer(GetLSLayer(GipsLaengsschnittLayer.GraphSchraffur));
						foreach(ObjectId id in LayerManager.GetAllEntitiesFromLayer(GetLSLayer(GipsLaengsschnittLayer.SchriftbandSchraffur))) {
							TablesAndText.Add(id);
						}
						foreach(ObjectId id in LayerManager.GetAllEntitiesFromLayer(GetLSLayer(GipsLaengsschnittLayer.SchriftbandStruktur))) {
							TablesAndText.Add(id);
						}
						ObjectIdCollection TextOnly = LayerManager.GetAllEntitiesFromLayer(GetLSLayer(GipsLaengsschnittLayer.SchriftbandText));
						foreach(ObjectId id in LayerManager.GetAllEntitiesFromLayer(GetLSLayer(GipsLaengsschnittLayer.GraphText))) {
							TextOnly.Add(id);
						}

						DrawOrderTable dot = (DrawOrderTable)tm.GetObject(space.DrawOrderTableId, OpenMode.ForWrite);

						// Empty collections are skipped rather than passed to the draw order
						// table.
						if(TextOnly.Count != 0) {
							dot.MoveToTop(TextOnly);
						}
						if(TablesAndText.Count != 0) {
							dot.MoveToBottom(TablesAndText);
						}
					}
				}
				catch(System.Exception ex) {
					rtn = false;
					ShowError(Properties.Resources.LaengsschnittZeichnen, ex);
				}
				finally {
					// A false result, including one set by the catch, aborts the transaction, so a
					// partial drawing is never committed.
					if(rtn) {
						tm.Commit();
					}
					else {
						tm.Abort();
					}
				}
			}

			return rtn;
		}

		/// <summary>
		/// Applies the view saved before an update. Without one, a zoom-extents command is queued
		/// to the document's command line.
		/// </summary>
		private void ZoomDocument() {
			Document document = GetDocument();
			if(_lastViewCenterPoint.HasValue) {
				using(Transaction transaction = document.TransactionManager.StartTransaction()) {
					ViewTableRecord viewTableRecord = document.Editor.GetCurrentView();
					viewTableRecord.Height = _lastViewHeight;
					viewTableRecord.Width = _lastViewWidth;
					viewTableRecord.CenterPoint = _lastViewCenterPoint.Value;
					document.Editor.SetCurrentView(viewTableRecord);
					transaction.Commit();
				}
			}
			else if(document != null) {
				document.SendStringToExecute("_zoom _e ", false, true, true);
			}
		}

		/// <summary>
		/// Registers the application name for XData in AcadDatabase; CreateNewLaengsschnitt draws
		/// only when this returns true.
		/// </summary>
		private bool RegisterXData() {
			return new GipsXData((Int16)0).RegApp((Database)AcadDatabase);
		}
		#endregion launch

		/// <summary>
		/// Keeps activation when the document is currently active. An existing document is
		/// unwatched before it is closed. UserData is carried across a save to DwgPath and a
		/// reopen. Only when Open returns a document does it become AcadDatabase, get watched again
		/// and, if requested, become active.
		/// </summary>
		private bool ReopenLaengsschnitt(Document doc, bool isNew, bool activate) {
			bool rtn = false;

			if(!activate) {
				activate = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument == doc;
			}
			if(!isNew) {
				UnwatchDocument();
			}

			BackupLSUserdata(doc);

			CloseAndSave(doc, DwgPath);

			doc = Open(DwgPath, false);

			RestoreLSUserData(doc);

			if(doc != null) {
				rtn = true;

				AcadDatabase = doc.Database;
				WatchDocument();

				if(activate) {
					SetDocumentActive(doc);
				}
			}

			return rtn;
		}

		/// <summary>
		/// An empty UserData leaves the previous backup in place; otherwise the backup is replaced
		/// with the current entries.
		/// </summary>
		private void BackupLSUserdata(Document doc) {
			if(doc.UserData.Count == 0) {
				return;
			}

			_lsDocumentUserdata.Clear();

			foreach(var key in doc.UserData.Keys) {
				_lsDocumentUserdata.Add(key, doc.UserData[key]);
			}
		}

		/// <summary>
		/// Restores only into a document whose UserData is empty, since Hashtable.Add throws on a
		/// key that already exists.
		/// </summary>
		private void RestoreLSUserData(Document doc) {
			if(doc == null || doc.UserData.Count != 0) {
				return;
			}

			foreach(var key in _lsDocumentUserdata.Keys) {
				doc.UserData.Add(key, _lsDocumentUserdata[key]);
			}
		}

		/// <summary>
		/// Prepare sets AcadDatabase, so this is true only before the first successful Prepare.
		/// </summary>
		private bool IsNew() {
			return AcadDatabase == null;
		}

		private void CheckDrawing() {
		}
		
		/// <summary>
		/// Assigns MdiActiveDocument only when it differs, and traces the previously active
		/// document first. A missing DocumentManager is reported as an error instead.
		/// </summary>
		private void SetDocumentActive(Document doc) {
			OutputHelper.TraceInfo("SetDocActive", "Doc: " + (doc != null ? doc.Name : "null"));

			if(Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager != null) {
				if(MdiActiveDocument != doc) {
					if(MdiActiveDocument != null) {
						OutputHelper.TraceInfo("SetDocActive", "MdiActiveDocument: " + MdiActiveDocument.Name);
					}
					else {
						OutputHelper.TraceError("SetDocActive", "MdiActiveDocument: null");
					}
					MdiActiveDocument = doc;
				}
			}
			else {
				ShowError("Docmanager ist null !!!", null);
			}
		}

		/// <summary>
		/// Both drawers need the configuration and the section before Create, and the table drawer
		/// before its TableHeight is read.
		/// </summary>
		private void InitDrawer() {
			graphDrawer.Init(configuration);
			graphDrawer.Init(laengsschnitt);
			tableDrawer.Init(configuration);
			tableDrawer.Init(laengsschnitt);
		}
	}
}
