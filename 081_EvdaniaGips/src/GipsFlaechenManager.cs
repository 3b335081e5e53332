using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using System.Linq;
using Gips.Interface;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;

namespace Evdania.Gips
{
	/// <summary>
	/// Layer GIPS_X_
	/// </summary>
	class GipsFlaechenManager
	{
		GipsProject projekt;

		public GipsFlaechenManager(GipsProject projekt)
		{
			this.projekt = projekt;
		}

		/// <summary>
		/// Layer initialisieren die im AutoCAD für Flächen gesetzt sind
		/// </summary>
		public void Init()
		{
			//nur wenn im AutoCAD das Netz und Projekt geöffnet ist
			if (projekt.Netz != null && projekt.Netz.AcadDatabase != null && projekt.Daten != null)
			{
				// Init does nothing unless the net, its drawing database and the project data are
				// all present; the document lock is needed because layers are written from outside
				// a command context.
				var acadDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.GetDocument(projekt.Netz.AcadDatabase);
				using (acadDoc.LockDocument())
				{
					//Gebäudefläche
					CreateLayer(EFlaechentyp.Gebaeudeflaeche, 253);
					//Strassenflaeche
					CreateLayer(EFlaechentyp.Strassenflaeche, 251);
					//Gewässerfläche
					CreateLayer(EFlaechentyp.Gewaesserflaeche, 5);
					//Grünfläche
					CreateLayer(EFlaechentyp.Gruenflaeche, 3);
					//Fläche ohne Geometrie Symbole
					CreateLayer(EFlaechentyp.OhneGeometrie, 7);


					// Connection layers
					//Gebäudefläche
					CreateConnectionLayer(EFlaechentyp.Gebaeudeflaeche, 253);
					//Strassenflaeche
					CreateConnectionLayer(EFlaechentyp.Strassenflaeche, 251);
					//Gewässerfläche
					CreateConnectionLayer(EFlaechentyp.Gewaesserflaeche, 5);
					//Grünfläche
					CreateConnectionLayer(EFlaechentyp.Gruenflaeche, 3);
				}
			}
		}

		private void CreateConnectionLayer(EFlaechentyp typ, short farbe)
		{
			// The project record is looked up by name first, so calling Init again reuses existing
			// layer records instead of adding duplicates.
			var layer = projekt.Daten.GetByName<GipsLayerDO>(this.LayerNameConnection(typ));
			if (layer == null)
			{
				layer = new GipsLayerDO();
				// The record is added to the project data before its fields are set; name, colour
				// and type are only set when the record is new, so user edits to an existing layer
				// survive.
				projekt.Daten.AddNew(layer);
				layer.Name = this.LayerNameConnection(typ);
				layer.Kommentar = "Fläche-Haltung Verbindung";
				layer.ColorIndex = farbe;
				layer.Objekttyp = Gips7Classes.GipsFlaeche;
			}
			// Display text is filled only when empty, which also repairs records that exist but
			// lack it.
			if (string.IsNullOrEmpty(layer.DisplayText))
			{
				layer.DisplayText = DisplayName(typ) + " Fläche-Haltung Verbindung";
			}

			// The drawing layer is created from the project record, so the record must be complete
			// before this call.
			Evdania.Acad.Layer.CreateIfNotExists(projekt.Netz.AcadDatabase, layer, false);
		}
		/// <summary>
		/// Layer für Flächen erstellen
		/// </summary>
		private void CreateLayer(EFlaechentyp typ, short farbe)
		{
			var layer = projekt.Daten.GetByName<GipsLayerDO>(this.LayerName(typ));
			if (layer == null)
			{
				layer = new GipsLayerDO();
				projekt.Daten.AddNew(layer);
				layer.Name = this.LayerName(typ);
				layer.Kommentar = DisplayName(typ);
				layer.ColorIndex = farbe;
				layer.Objekttyp = Gips7Classes.GipsFlaeche;
			}
			if (string.IsNullOrEmpty(layer.DisplayText))
			{
				// For example the building type gets its display name plus " Polylinie", while the
				// type without geometry gets " Symbolik".
				layer.DisplayText = DisplayName(typ) + " ";
				if (!typ.Equals(EFlaechentyp.OhneGeometrie))
					layer.DisplayText += "Polylinie";
				else
					layer.DisplayText += "Symbolik";
			}

			Evdania.Acad.Layer.CreateIfNotExists(projekt.Netz.AcadDatabase, layer, false);
		}


		/// <summary>
		/// liefert den Layer-Namen für den Flächentyp
		/// </summary>
		public string LayerName(EFlaechentyp typ)
		{
			// The name is "GIPS_F_" plus the upper-cased enum name, so renaming an enum member
			// changes the layer name and orphans existing layers.
			return "GIPS_F_" + typ.ToString().ToUpper();
		}

		/// <summary>
		/// liefert den Layer-Namen für den Flächentyp
		/// </summary>
		public string LayerNameConnection(EFlaechentyp typ)
		{
			// Connection layers use the same name with "_CONN" appended; FlaechentypByLayername
			// does not match these and returns null for them.
			return "GIPS_F_" + typ.ToString().ToUpper() + "_CONN";
		}



		/// <summary>
		/// hat der Layer einen den Flächentypen zugeordneten Layernamen?
		/// </summary>
		public EFlaechentyp? FlaechentypByLayername(string layer)
		{
			EFlaechentyp? flaechentyp = null;
			// The prefix check skips the enum scan for unrelated layers; a null layer string
			// throws here.
			if (layer.StartsWith("GIPS_F_"))
			{
				foreach (var n in Enum.GetValues(typeof(EFlaechentyp)))
				{
					// Only exact matches against LayerName count, so the comparison is case
					// sensitive.
					EFlaechentyp? e = n as EFlaechentyp?;
					if (e != null && LayerName(e.Value) == layer)
					{
						flaechentyp = e;
						break;
					}
				}
			}
			// Null means the layer belongs to no surface type.
			return flaechentyp;
		}

		/// <summary>
		/// Bezeichner für den Flächentyp
		/// </summary>
		public static string DisplayName(EFlaechentyp typ)
		{
			switch (typ)
			{
				case EFlaechentyp.Gebaeudeflaeche:
					return Evdania.Gips.Properties.Resources.Gebaeudeflaeche;
				case EFlaechentyp.Strassenflaeche:
					return Evdania.Gips.Properties.Resources.Strassenflaeche;
				case EFlaechentyp.Gruenflaeche:
					return Evdania.Gips.Properties.Resources.Gruenflaeche;
				case EFlaechentyp.Gewaesserflaeche:
					return Evdania.Gips.Properties.Resources.Gewaesserflaeche;
				case EFlaechentyp.OhneGeometrie:
					return Evdania.Gips.Properties.Resources.FlaecheOhneGeometrie;
				default:
					// Values outside the listed cases get a fixed fallback text instead of
					// throwing.
					return "unbekannt";
			}
		}

		/// <summary>
		/// Reads every lightweight polyline on the given layer and adds one surface record per
		/// polyline to the project data.
		/// </summary>
		public static void ConvertPolyline2Areas(GipsProject projekt, string layer, EFlaechentyp typ, bool nurValideGeometrien)
		{
			if (projekt.Daten == null)
				return;
			if (projekt.Netz.AcadDatabase == null)
				return;
			var acadDoc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.GetDocument(projekt.Netz.AcadDatabase);
			if (acadDoc == null)
				return;
			// The document is made active because the selection below runs through that document's
			// editor.
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument = acadDoc;

			using (acadDoc.LockDocument())
			{
				//selektiere alle Polylinien im Layer
				var filterlist = new[]{
					new TypedValue((int)DxfCode.LayerName, layer),
					new TypedValue((int)DxfCode.Start, "lwpolyline")
				};
				var filter = new SelectionFilter(filterlist);
				// SelectAll with a filter finds entities on the layer without asking the user; a
				// failed or empty selection ends the method with nothing added.
				var res = acadDoc.Editor.SelectAll(filter);

				//keine Polylinien gefunden
				if (res.Status != PromptStatus.OK)
					return;
				//keine Polylinien gefunden
				if (res.Value == null)
					return;

				//holt die entityids
				SelectionSet sset = res.Value;
				ObjectId[] oids = sset.GetObjectIds();

				var acadDb = acadDoc.Database;
				//eliminiere nicht geschlossene und Flächen 0 Polylines
				var objIds = oids.Where(oid => (bool)DBTools.QueryAcadEntityProperty(oid, acadDb, "Closed")).Where(oid => !((double)DBTools.QueryAcadEntityProperty(oid, acadDb, "Area")).Equals(0.0)).ToList();
				int invalideGeom = (oids.Count() - objIds.Count());

				//alle nicht Validen auch übernommen!
				if (!nurValideGeometrien)
				{
					// When invalid geometry is allowed, every selected polyline is taken,
					// including open ones and ones with zero area.
					objIds = oids.ToList();
				}



				foreach (var item in objIds)
				{
					var flaeche = new FlaecheDO
					{
						Kommentar = DisplayName(typ) + " Flächenübernahme von Layer " + layer,
						GipsFlaechentyp = typ,
						IstPolygonalflaeche = true,
						Handle = item.Handle.Value,
						Neigungsklasse = ENeigungsklasse.eNeigungsklasse0
					};

					// The drawing area is divided by 1e4, so 25000 drawing units squared become
					// 2.5; with metres this gives hectares.
					flaeche.Groesse = ((double)DBTools.QueryAcadEntityProperty(item, acadDb, "Area") / 1e4);
					// The name is forced because the new record has no pipe reference yet, so it
					// becomes "Hdl" plus the handle value.
					SetFlaechenName(flaeche, true);
					projekt.Daten.AddNew(flaeche);
				}



				// The message is shown only when some polylines were invalid, with wording that
				// depends on whether they were taken or skipped.
				if ((invalideGeom > 0) && (nurValideGeometrien == true))
				{
					MessageBox.Show(string.Format(Evdania.Gips.Properties.Resources.NichtValidePolylinienNichtUebernommen, invalideGeom));
				}
				else if ((invalideGeom > 0) && (nurValideGeometrien == false))
				{
					MessageBox.Show(string.Format(Evdania.Gips.Properties.Resources.NichtValidePolylinienUebernommen, invalideGeom));
				}
			}
		}



		/// <summary>
		/// Setze Standardname für eine Fläche
		/// </summary>
		/// <param name="flaeche">Fläche für die der Name gesetzt werden soll</param>
		/// <param name="forced">wenn "true" dann wird der Name überschrieben!</param>
		/// <remarks>
		/// Wenn Fläche einer Haltung zugeordnet: Haltungsname
		/// sonst wenn Fläche über ein Handle verfügt: Hdl##### (##### steht für das Handle im AutoCAD)
		/// sonst Fläche ID
		/// </remarks>
		public static void SetFlaechenName(FlaecheDO flaeche, bool forced)
		{
			// Without forced, a name that is already set is never changed.
			if (string.IsNullOrEmpty(flaeche.Name) || forced)
			{
				//Flächenzuordnung
				if (flaeche.HaltungRef != null)
				{
					// A pipe reference gives the pipe name first; a handle is then appended, for
					// example "H12_Hdl4711".
					flaeche.Name = flaeche.Haltung;
				}
				//wenn fläche ein AutoCAD Handle hat, wird Handle an den Namen angefügt!
				if (flaeche.Handle != null)
				{
					if (!string.IsNullOrEmpty(flaeche.Name)) // vorhandenen Namen erweitern
					{
						flaeche.Name = String.Concat(flaeche.Name, "_Hdl", flaeche.Handle.Value.ToString());
					}
					else // wenn der Name nicht gesetzt ist Handle als Name verwenden
					{
						flaeche.Name = String.Concat("Hdl", flaeche.Handle.Value.ToString());
					}
				}
				if (string.IsNullOrEmpty(flaeche.Name))
				{
					// The id is used only when neither a pipe name nor a handle produced a name.
					flaeche.Name = String.Concat("Id", flaeche.Id.ToString());
				}
			}
		}
	}
}
