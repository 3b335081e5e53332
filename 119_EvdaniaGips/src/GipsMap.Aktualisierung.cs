#region Using Directives

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.LayerManager;
using Autodesk.AutoCAD.Runtime;
using Gips.Acad_NET10;
using Gips.Interface;
using Evdania.Acad;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Polyline = Autodesk.AutoCAD.DatabaseServices.Polyline;

using Exception = System.Exception;
#endregion Using Directives

namespace Evdania.Gips;

public partial class GipsMap : Drawing, IInterfaceTabelle, INetzansichtSelektion, IFilterTabelle, INetzelementAuswahlNachFarbeIndexColor, INetzelementAuswahlNachFarbe0, INetzansichtEinfaerben, IEvdaniaLaengsschnittNetzansicht, INetzUpdate
{
	public void KonfigNeuzeichnen(GipsObjectConfigurationDO config) {
		if (Condition == ECondition.NotCreated) {
			return;
		}

		// Wenn die Configuration keinen Namen hat, dann ist sie ungueltig.
		if (string.IsNullOrEmpty(config.Name)) {
			return;
		}

		// Die Configuration braucht nicht neugezeichnet zu werden, wenn 'Neuzeichnen' Flag nicht gesetzt ist.
		// (wird im ViewManager im Event 'PropertyChanged' gesetzt wenn sich die Eigenschaften verandert hat, die ein Neuzeichnen erfordert).
		if (!config.Neuzeichnen) {
			return;
		}

		if (AcadDatabase == null) {
			return;
		}

		// Change the ActiveDocument if necessary
		if (MdiActiveDocument != GetDocument()) {
			MdiActiveDocument = GetDocument();
		}

		// Check ob die Layer von Configuration nicht gesperrt sind
		try {
			config.ValidateClass();
			// A locked layer aborts the whole redraw before any object is touched.
			if (!CheckKonfigLayer(config)) {
				MessageBox.Show(string.Format(Properties.Resources.KonfigNeuzeichnen_LayerGesperrtKeinNeuzeichnen, config.Name), Properties.Resources.KonfigurationNeuzeichnen);
				return;
			}
		} catch (Exception ex) {
			Logger.Log.Message(ex);
			ShowError("Check Configuration Error", ex);
		}

		// Alle Objekte auslisten die auf dieser Configuration basieren (Das sind MapAcadElement Objekte) und neuzeichnen.
		try {
			// The redraw covers every project object whose configuration reference is exactly this
			// configuration instance.
			var listMapAcadElement = Projekt.Daten.GetList<IGipsObjectExt>(ent => ent.GipsObjectExt_ConfigurationObj == config);
			var labelPositionChanged = config.LabelPositionChanged;

			foreach (var entity in listMapAcadElement) {
				var evdaniaObjektDO = (EvdaniaObjektDO)entity;
				// Label offsets are recalculated before the redraw, so the redrawn labels already
				// use the new relative position.
				if (labelPositionChanged) {
					var freistellungen = evdaniaObjektDO.GetFreistellungen();
					freistellungen?.UpdateRelativPosition(config);
				}
				UpdateEntity(evdaniaObjektDO, false, true);
			}

			// The flags are reset only after all objects were redrawn. On an exception only
			// Neuzeichnen is reset, so HasChanged and LabelPositionChanged stay set.
			config.Neuzeichnen = false;
			config.HasChanged = false;
			config.LabelPositionChanged = false;
		} catch (Exception ex) {
			Logger.Log.Message(ex);
			config.Neuzeichnen = false;
		}
	}


	#region Entity aktualisieren

	public void AppendToListUpdateEntities(List<EvdaniaObjektDO> list) {
		list?.ForEach(ent => {
			AppendToListUpdateEntities(ent);
		});
	}

	public void AppendToListUpdateEntities(EvdaniaObjektDO ent) {
		// Each object is queued once, even if it is added several times before UpdateEntities
		// runs.
		if (!ListUpdateEntities.Contains(ent)) {
			ListUpdateEntities.Add(ent);
		}
	}

	public void UpdateEntities() {
		try {
			if (ListUpdateEntities?.Count > 0) {
				// The queued objects are updated together with their dependents and are redrawn.
				UpdateEntities(ListUpdateEntities, true, true);
			}
		} catch (Exception ex) {
			Logger.Log.Message("UpdateEntities");
			Logger.Log.Message(ex);
		} finally {
			// The queue is cleared in every case, including after an exception. A failing object
			// is therefore not retried on the next call.
			ListUpdateEntities.Clear();
		}
	}

	public void UpdateEntity(EvdaniaObjektDO entity, bool dependants = false, bool redrawEntities = true) {
		// Dependents are updated only if the update of the entity itself succeeded. They are
		// updated without expanding their own dependents.
		if (UpdateEntity(entity, redrawEntities)) {
			var deps = Projekt.GetDependentObjects(entity, "");
			if (deps != null && deps.Count > 0) {
				UpdateEntities(deps, redrawEntities);
			}
		}
	}

	/// <summary>
	///     Aktualisiert alle Elemente von 'listEntities'
	/// </summary>
	/// <param name="listEntities">Liste der zu aktualisierenden Entities</param>
	/// <returns>Returns true wenn aktualisiert (sonst false</returns>
	private bool UpdateEntity(EvdaniaObjektDO listEntity, bool redrawEntity) {
		var tmp = new List<EvdaniaObjektDO> { listEntity };
		return UpdateEntities(tmp, redrawEntity);
	}

	/// <summary>
	///     Aktualisiert alle Elemente von 'listEntities'
	/// </summary>
	/// <param name="listEntities">Liste der zu aktualisierenden Entities</param>
	/// <returns>Returns true wenn aktualisiert</returns>
	public bool UpdateEntities<T>(List<T> listEntities, bool redrawEntities) where T : EvdaniaObjektDO {
		var list = new List<EvdaniaObjektDO>(listEntities);
		return UpdateEntities(list, redrawEntities);
	}

	/// <summary>
	///     Aktualisiert alle Elemente von 'listEntities'
	/// </summary>
	/// <param name="listEntities">Liste der zu aktualisierenden Entities</param>
	/// <returns>Returns true wenn aktualisiert</returns>
	public bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool redrawEntities) {
		return UpdateEntities(listEntities, false, redrawEntities);
	}

	/// <summary>
	///     Aktualisiert alle Elemente von 'listEntities'
	/// </summary>
	/// <param name="listEntities">Liste der zu aktualisierenden Entities</param>
	/// <param name="withDependencies">Abhaengige Objekte automatisch hinzufuegen</param>
	/// <returns>Returns true wenn aktualisiert</returns>
	public bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool withDependencies, bool redrawEntities) {
		var returnValue = true;
		if (listEntities == null) {
			return true;
		}

		if (listEntities.Count == 0) {
			return true;
		}

		// The active document is remembered before switching so it can be reactivated at the end.
		// A caller working in another drawing keeps that drawing active.
		var activeDocument = MdiActiveDocument;
		var toDocument = GetDocument();

		// Without a target document nothing can be drawn. This returns false, unlike the
		// empty-list case, which returns true.
		if (toDocument == null) {
			return false;
		}

		if (MdiActiveDocument != toDocument) {
			MdiActiveDocument = toDocument;
		}

		try {
			// Every redraw and create below runs while the target document is locked. The
			// previously active document is restored afterwards, even if locking fails.
			using (var docLock = toDocument.LockDocument()) {
				foreach (var entity in listEntities) {
					if (entity is not null) {
						// Deleted objects are removed from the drawing instead of redrawn. The
						// Redraw flag is not set for them.
						if (entity.IsDeleted()) {
							entity_Deleted(entity);
						} else {
							entity.Redraw = redrawEntities;
							// When no existing map element can be updated for the object, a new
							// one is created. Objects without a drawing counterpart get one on
							// their first update.
							if (!UpdateMapElement(entity)) {
								CreateNewMapElement(entity, false);
							}
						}

						// Update der abhaengigen Entities
						if (withDependencies) {
							// Dependents are updated but not expanded further, so only one level
							// of dependency is followed here. With withDependencies set, a
							// dependent shared by several list entries is updated once per entry.
							var objects = Projekt.GetDependentObjects(entity);
							objects.ForEach(
								dependentEntity => {
									dependentEntity.Redraw = redrawEntities;
									if (!UpdateMapElement(dependentEntity)) {
										CreateNewMapElement(dependentEntity, false);
									}
								}
							);
						}
					}
				}
			}
		} catch (Exception ex) {
			ShowError(Properties.Resources.Fehler + " Locking " + toDocument.Name + ".", ex);
			returnValue = false;
		}

		// Focus auf dem gerade im AutoCAD aktivem Dokument setzen
		Utils.SetFocusToDwgView();

		if (MdiActiveDocument != activeDocument) {
			MdiActiveDocument = activeDocument;
		}

		return returnValue;
	}

	#endregion Entity aktualisieren


	#region INetzansichtSelektion Members

	public Form Hauptformular => null;

	public HashSet<string> NetzansichtNodes => this.GetListeNetzansicht<KnotenDO>().ToHashSet();

	public void NetzansichtClearSelection() {
		SelectElements(new List<ModellObjektDO>(), true);
	}

	public string DatenbankName => Projekt.Daten.Projektbezeichnung;

	public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion) {
		Projekt.ShowLaengsschnitt(id, laengsschnittDefintion);
	}

	public bool CheckIsDbAvailable() {
		if (Projekt.Daten is not null) {
			return true;
		}
		return false;
	}

	public string GetSelectedNetzansichtNodeName() {
		var returnValue = "";

		var listOids = GetSelectedObjectIds();
		if (CheckObjectIds(listOids)) {
			var listNames = new List<string>();
			// When several nodes are selected, only the first matching name is returned. An empty
			// string means no node is selected.
			if (GipsXData.QueryObjectIds(AcadDatabase, listOids, xd => GipsObjekttyp.IsNode((Gips7Classes)(int)xd.Objektklasse), true, listNames)) {
				returnValue = listNames.First();
			}
		}

		return returnValue;
	}

	public string GetSelectedNetzansichtLinkName() {
		var returnValue = "";

		var listOids = GetSelectedObjectIds();
		if (CheckObjectIds(listOids)) {
			var listNames = new List<string>();
			if (GipsXData.QueryObjectIds(AcadDatabase, listOids, xd => GipsObjekttyp.IsLine((Gips7Classes)(int)xd.Objektklasse), true, listNames)) {
				returnValue = listNames.First();
			}
		}

		return returnValue;
	}

	public void SelectLinksInNetzansicht(List<string> listeLinks) {
		var listOid = GetOidListByNames<KanteDO>(listeLinks);
		if (CheckObjectIds(listOid)) {
			SelectObjectIds(listOid);
		}
	}

	public void DeSelectLinksInNetzansicht(List<string> listeLinks) {
		var listOid = GetOidListByNames<KanteDO>(listeLinks);
		if (CheckObjectIds(listOid)) {
			DeSelectObjectIds(listOid);
		}
	}

	public void DeSelectAllLinksInNetzansicht() {
		var oids = GetSelectedObjectIds();
		if (CheckObjectIds(oids)) {
			var listOidsSelected = new List<ObjectId>();
			// The query fills the ObjectId list instead of the name list, so the matching pipes
			// can be deselected directly.
			if (GipsXData.QueryObjectIds(AcadDatabase, oids, xd => GipsObjekttyp.IsLine((Gips7Classes)(int)xd.Objektklasse), false, null, listOidsSelected)) {
				DeSelectObjectIds(listOidsSelected);
			}
		}
	}

	public IEvdaniaNetzansichtLSLink? GetNetzansichtLink(string linkName) {
		var kante = Projekt.Daten.GetByName<KanteDO>(linkName);
		if (kante is not null) {
			// In the active document the live map element is returned. Otherwise a wrapper is
			// built from the database object alone.
			if (GetDocument().IsActive) {
				return MapAcadElement.GetMapAcadElement<MapLine>(kante, this);
			}
			return new NetzansichtLSLink(kante);
		}
		return null;
	}

	public IEvdaniaNetzansichtLSNode? GetNetzansichtNode(string nodeName) {
		var knoten = Projekt.Daten.GetByName<KnotenDO>(nodeName);
		if (knoten is not null) {
			if (GetDocument().IsActive) {
				return MapAcadElement.GetMapAcadElement<MapPoint>(knoten, this);
			}
			return new NetzansichtLSNode(knoten);
		}
		return null;
	}

	/// <summary>
	///     Gibt alle Links des Nodes, mit Ausnahme des Links linkKnown, als List<string> zurueck.
	///     Wenn node null, dann werden alle im Netz vorhanden Namen der Links zurueckgegeben.
	/// </summary>
	public List<string>? GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode? node, IEvdaniaNetzansichtLSLink? linkKnown) {
		List<string>? returnList = null;

		// Ermitteln der gueltigen Curves
		if (node is not null) {
			returnList = new List<string>();

			// Den LinkKnown, wenn vorhanden, wird er erkannt
			var linkKnownName = "";
			if (linkKnown is not null) {
				linkKnownName = linkKnown.Name;
			}

			// Abchecken der Node Liste der Links
			foreach (var evdaniaLink in node.ListIthwLinks) {
				var name = evdaniaLink.Name;
				// The known link is skipped by name comparison. An empty name, which is the
				// default when linkKnown is null, excludes no link that has a name.
				if (linkKnownName != name) {
					returnList.Add(name);
				}
			}
		} else {
			// Without a node, every pipe that has a handle, and so is drawn, is returned.
			returnList = this.GetListeNetzansicht<KanteDO>();
		}

		return returnList;
	}

	/// <summary>
	///     Gibt eine Liste der Knoten im Arbeitsraum zurueck, die vom User ausgewaehlt wurden. Gibt eine leere Liste zurueck,
	///     wenn keine Schaechte ausgewaehlt wurden.
	/// </summary>
	/// <returns>Liste mit ausgwählten Knoten im Arbeitsraum, bzw. eine leere Liste, wenn keine Schaechte ausgewaehlt wurden</returns>
	public List<KnotenDO> PromptUserForSchachtDOSelection() {
		Utils.SetFocusToDwgView();
		var returnvalueList = new List<KnotenDO>();
		KnotenDO? kn = null;
		var first = true;
		// The user is prompted repeatedly until a prompt returns no node. The loop always runs at
		// least once.
		while (first || kn is not null) {
			first = false;
			Utils.SetFocusToDwgView();
			kn = SelectionHelper.GetKnotenByUser("");
			if (kn is not null) {
				returnvalueList.Add(kn);
			}
		}

		// A node picked more than once appears only once in the result.
		return returnvalueList.Distinct().ToList();
	}

	public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt) {
		return false;
	}

	public void DeleteProjEinstPathInDB(string relDateipfad) {
	}

	public string GetIsRelDateipfadLaengsschnittdateiValid() {
		return null;
	}

	public void ZoomToKanten(List<string> selectedEdges) {
		if (selectedEdges is not null && selectedEdges.Count > 0) {
			SelectLinksInNetzansicht(selectedEdges);
			var doc = GetDocument();
			if (doc != null) {
				try {
					// The zoom runs as a command after the selection is made. It acts on the pipes
					// selected just before.
					doc.SendStringToExecute(@"gips_ZoomSelected ", false, false, true);
					SetFocus();
				} catch (Exception ex) {
					ShowError(null, ex);
				}
			}
		}
	}

	#endregion INetzansichtSelektion Members


	#region Internal Methods

	private void callback_SymbolNamesModified(object o, SymbolNamesChangedEventArgs e) {
		UpdateSymbolNames(e.ObjectID);
	}

	private void UpdateSymbolNames(ObjectId oid) {
		// Only the name list of the symbol table that changed is reloaded. Changes to other tables
		// are ignored.
		if (oid == AcadDatabase.BlockTableId) {
			GipsPointConfigurationDO.listBlocknames = NamesManager.GetNamesList(AcadDatabase.BlockTableId);
		} else if (oid == AcadDatabase.TextStyleTableId) {
			GipsLabelConfigurationDO.listTextStyle = NamesManager.GetNamesList(AcadDatabase.TextStyleTableId);
		} else if (oid == AcadDatabase.LinetypeTableId) {
			GipsLayerDO.listLineType = NamesManager.GetNamesList(AcadDatabase.LinetypeTableId);
		}
	}

	private void ConnectSymbolNamesManager(bool connect) {
		if (connect) {
			NamesManager.AcadDatabase = AcadDatabase;
		} else {
			NamesManager.AcadDatabase = null;
		}
	}

	private ObjectId GetOidByName<T>(string name) where T : EvdaniaObjektDO{
		var returnValue = ObjectId.Null;
		var ent = Projekt.Daten.GetByName<T>(name);
		if (ent is not null) {
			returnValue = ObjectIdFromHandle(AcadDatabase, ent.Handle);
		}

		return returnValue;
	}

	private List<string> GetListeNetzansicht<T>() where T : EvdaniaObjektDO {
		// Only objects with a handle are listed, meaning objects that exist in the drawing.
		var listObjektBez = Projekt.Daten.GetList<T>(obj => obj.Handle.HasValue);

		var listBezeichnungen = new List<string>();
		foreach (var objektBez in listObjektBez) {
			listBezeichnungen.Add(objektBez.Name);
		}

		return listBezeichnungen;
	}

	private List<ObjectId> GetOidListByNames<T>(List<string> listNames) where T : EvdaniaObjektDO{
		var listOids = new List<ObjectId>();
		foreach (var name in listNames) {
			var oid = GetOidByName<T>(name);
			// Names that are not found in the project are dropped, so the result can be shorter
			// than listNames.
			if (oid != ObjectId.Null) {
				listOids.Add(oid);
			}
		}

		return listOids;
	}

	public ObjectIdCollection GetOIdsForTypeObjects<T>() where T : EvdaniaObjektDO {
		var listOids = new ObjectIdCollection();
		var db = MdiActiveDocument.Database;
		// This uses the database of the active document, not AcadDatabase.
		foreach (var objektBez in projekt.Daten.GetLinkedList<T>()) {
			listOids.Add(ObjectIdFromHandle(db, objektBez.Handle));
		}

		return listOids;
	}

	protected override void docManager_DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e) {
		base.docManager_DocumentToBeDestroyed(sender, e);

		// This reacts only when the document being closed is this map's own document.
		if (e.Document == GetDocument()) {
			isQuitting = true;
			// When the drawing is closed by AutoCAD itself rather than by a Gips command, the
			// project is closed here as well.
			if (!CloseByGipsCommand) {
				// Damit wird Manager im GipsManager.Manager.CloseProject() geloescht,und
				// in der naechsten Abfrage werden Manager, Projekt und AcadDatabase null.
				GipsManager.Manager.CloseProject(false, true, false);
			}
		}
	}

	/// <summary>
	///     Checkt die Layers von GipsEntity, um die Sperrung von Layern und das Neuzeichnen bei Update der Configuration zu
	///     berücksichtigen
	/// </summary>
	/// <param name="config"></param>
	/// <returns>True -> Wenn keine gesperrte Layers in dem GipsEntity gefunden werden sonst false.</returns>
	private bool CheckKonfigLayer(GipsObjectConfigurationDO config) {
		var returnValue = true;
		/* Die Layers koennen nur in den Configuration vorhanden sein, die fuer das darstellen von Punkt,Flaeche,Linie,Rohr
                   (Grundobjekte) und Label Objekte verwendet werden. */

		var layerRef = config.LayerRef;
		if (layerRef is not null) {
			returnValue = CheckKonfigLayer(layerRef);
		}

		// Line configurations also have a profile layer, which is checked in addition to the main
		// layer.
		if (config is GipsLineConfigurationDO lineConfig && lineConfig.LayerProfilRef is not null) {
			// Once a locked layer is found, the && short-circuit skips the remaining checks. Only
			// the first locked layer is reported, and later layers are not updated.
			returnValue = returnValue && CheckKonfigLayer(lineConfig.LayerProfilRef);
		}

		// Labelconfigurations abchecken
		var listLabelConfigurations = config.ListLabelConfiguration;
		foreach (GipsLabelConfigurationDO labelConfiguration in listLabelConfigurations) {
			layerRef = labelConfiguration.LayerRef;
			if (layerRef is not null) {
				returnValue = returnValue && CheckKonfigLayer(layerRef);
			}
		}

		return returnValue;
	}

	private bool CheckKonfigLayer(GipsLayerDO layer) {
		var returnValue = true;

		// A locked layer blocks the redraw. The message is shown only if the layer has a name.
		if (layer.Locked == true) {
			// Layer ist gesperrt - Propmt geben.
			if (!string.IsNullOrEmpty(layer.Name)) {
				MessageBox.Show(string.Format(Properties.Resources.CheckKonfigLayer_LayerGesperrt, layer.Name), Properties.Resources.KonfigurationNeuzeichnen);
			}

			returnValue = false;
		} else {
			// Check Layerfarbe 'Style Colors' fuer Layer von Grundobjekten.
			if (AcadDatabase != null) {
				// An unlocked layer is created if missing or updated, and NameOld is passed in so
				// a renamed layer can be matched.
				UpdateLayer(layer);
			}
		}
		return returnValue;
	}

	public void CreateLayer(IGipsLayer layer) {
		var document = GetDocument();
		if (document != null) {
			// The lock is taken only when the document is not already locked. Otherwise the
			// current lock of the caller is reused.
			if (document.LockMode() == DocumentLockMode.NotLocked) {
				using (document.LockDocument()) {
					Evdania.Acad.Layer.CreateIfNotExists(AcadDatabase, layer, false);
				}
			} else {
				Evdania.Acad.Layer.CreateIfNotExists(AcadDatabase, layer, false);
			}
		}
	}

	public void UpdateLayer(GipsLayerDO layer) {
		try {
			var document = GetDocument();
			if (document != null) {
				if (document.LockMode() == DocumentLockMode.NotLocked) {
					using (document.LockDocument()) {
						Evdania.Acad.Layer.CreateIfNotExists(AcadDatabase, layer, true, layer.NameOld);
					}
				} else {
					Evdania.Acad.Layer.CreateIfNotExists(AcadDatabase, layer, true, layer.NameOld);
				}
			}
		} catch (Exception ex) {
			Drawing.ShowError("Error in UpdateLayer", ex);
		}
	}

	public bool ObjektInfo(ObjectId eId, out Gips7Classes? objektklasse, out string? name, out int? dbId) {
		objektklasse = null;
		name = null;
		dbId = null;
		var document = GetDocument();
		if (document != null) {
			// The lookup follows the same rule of locking only when not already locked. The result
			// is true only if a map element was found.
			if (document.LockMode() == DocumentLockMode.NotLocked) {
				using (document.LockDocument()) {
					var mae = MapAcadElement.GetMapAcadElement(eId, this);
					if (mae is not null) {
						objektklasse = GipsObjekttyp.ToGips7Classes(mae.GipsNo);
						dbId = mae.Id;
						name = mae.Name;
					}
				}
			} else {
				var mae = MapAcadElement.GetMapAcadElement(eId, this);
				if (mae is not null) {
					objektklasse = GipsObjekttyp.ToGips7Classes(mae.GipsNo);
					dbId = mae.Id;
					name = mae.Name;
				}
			}
		}
		return objektklasse.HasValue;
	}

	#endregion Internal Methods


	#region Display Support methods

	/// <summary>
	///     Zeigt das Xdata zu einem durch den User ausgewaehlten EvdaniaObjektDO an.
	///     Nicht in std UI fuer die Zeit der Entwicklung verklinkt.
	/// </summary>
	public void ShowEntityXData() {
		GetObjectByUser(out var objektklasse, out var objektName, out var _, out Entity baseObject, "", "");

		if (baseObject != null) {
			var textxd = new GipsXData();
			// The extra text is written only for text objects. Any other selected object produces
			// no output.
			if (baseObject is DBText) {
				// read Zusatztext
				textxd.ReadTextXD(baseObject, out TextZusatz text);
				GetDocument().Editor.WriteMessage("\n" + (Gips7Classes)objektklasse + " " + objektName + ":");
				GetDocument().Editor.WriteMessage("\n" + text);
			}
		}
	}

	/// <summary>
	///     Zoomen und selektieren eines EvdaniaObjektDO anhand vom Handle.
	///     Nicht in std UI fuer die Zeit der Entwicklung verklinkt.
	/// </summary>
	public void FindObjectByHandle() {
		var doc = Application.DocumentManager.MdiActiveDocument;
		using (doc.LockDocument()) {
			//find object
			var strOpt = new PromptStringOptions("Bitte Handle in Hex eingeben:");
			var strRes = doc.Editor.GetString(strOpt);

			if (strRes.Status == PromptStatus.OK) {
				// The handle is read as a hexadecimal string typed by the user.
				var idobj = ObjectIdFromHandle(doc.Database, strRes.StringResult);
				DoZoomToObj(idobj.Handle.Value);
			}
		}
	}

	#endregion Display Support methods
}
