/*
 * Creates parcel and flat-rate area records from drawing polylines and keeps a parcel's geometry
 * and size in step with its polyline. CreateFlaechen routes each polyline id by kind to a generic
 * parcel factory or to the flat-rate factory. Both factories fill the handle, name, area and
 * comment from the entity and add the record to the project data. UpdateGroesseUndGeometry
 * rewrites a parcel's shape, may ask whether its size should follow, and pushes the entity back.
 */
using Evdania.Extran.Data.DataObjects;
using Teigha.DatabaseServices;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.Gips
{
	public class FlurstueckManager
	{
		private readonly GipsProject projekt;

		public FlurstueckManager(GipsProject projekt)
		{
			this.projekt = projekt;
		}
        
		public void CreateFlaechen(global::Gips.Interface.EAlleFlaechen typ, string uebernahmeLayer, List<ObjectId> polylineIds)
		{
			if (typ == global::Gips.Interface.EAlleFlaechen.FLURSTUECK || typ == global::Gips.Interface.EAlleFlaechen.NEUE_FLURSTUECKE)
				foreach (var eId in polylineIds)
					CreateFlaeche<FlurstueckDO>(eId, typ, uebernahmeLayer);
			if (typ == global::Gips.Interface.EAlleFlaechen.PAUSCHALFLAECHEN)
				foreach (var eId in polylineIds)
					CreatePauschalflaeche(eId, typ, uebernahmeLayer);
		}


		private T CreateFlaeche<T>(ObjectId eId, global::Gips.Interface.EAlleFlaechen typ, string uebernahmeLayer) where T : FlurstueckDO, new()
		{
			// The Area property is divided by 10000, so 25000 becomes 2.5. The name is built from
			// the entity handle. FLURSTUECK maps to an existing parcel and the other kind to a new
			// one.
			var newFlurstueck = new T
			{
				Handle = eId.Handle.Value,
				Name = "Hdl_" + eId.Handle,
				Groesse = (double)Evdania.Acad.DBTools.QueryAcadEntityProperty(eId, projekt.Netz.AcadDatabase, "Area") / 10000.0,
				GeomChanged = true,
				Kommentar = Evdania.Gips.Properties.Resources.FlaechenUebernahmeVonLayer + " " + uebernahmeLayer,
				Typ = typ == global::Gips.Interface.EAlleFlaechen.FLURSTUECK ? EFlurstueckTyp.BESTANDSFLURSTUECK : EFlurstueckTyp.NEUES_FLURSTUECK
			};
			projekt.Daten.AddNew(newFlurstueck);

			return newFlurstueck;
		}


		private PauschalflaecheDO CreatePauschalflaeche(ObjectId eId, global::Gips.Interface.EAlleFlaechen typ, string uebernahmeLayer)
		{
            var newFlaeche = new PauschalflaecheDO
            {
                Handle = eId.Handle.Value,
                Name = "Hdl_" + eId.Handle,
                Groesse = (double)Evdania.Acad.DBTools.QueryAcadEntityProperty(eId, projekt.Netz.AcadDatabase, "Area") / 10000.0,
                GeomChanged = true,
                Kommentar = Evdania.Gips.Properties.Resources.FlaechenUebernahmeVonLayer + " " + uebernahmeLayer
            };

			projekt.Daten.AddNew(newFlaeche);
			// Unlike the parcel factory, this factory accepts the record right after adding it.
			newFlaeche.Accept();

			return newFlaeche;
		}


		public bool UpdateGroesseUndGeometry(Polyline poly, int Id)
		{
			var flst = projekt.Daten.GetById(Id) as FlurstueckDO;
			if (flst == null)
				return false;

			if (!Acad2DotSpatial.SetMPolygon(flst, poly))
				return false;

			// frage (+speichere antwort), falls keine fläche (im 1:1) aktualisiert werden soll
			if (!projekt.EinstellungenAllgemein.EinzelTWFlaechenAutomAkt &&
				!flst.FlaecheGoesseAutomAktualisieren.HasValue)
			{
				var message = Evdania.Gips.Properties.Resources.FlaecheAktualiserenFrage;
				var caption = Evdania.Gips.Properties.Resources.FlaecheAktualsierenHinweis;
				switch (MessageBox.Show(caption, message, MessageBoxButtons.YesNoCancel))
				{
					case DialogResult.Yes: flst.FlaecheGoesseAutomAktualisieren = true; break;
					case DialogResult.No: flst.FlaecheGoesseAutomAktualisieren = false; break;
					default: MessageBox.Show(Evdania.Gips.Properties.Resources.PolylinieZuruecksetzenHinweis); break;
				}
			}

			if (projekt.EinstellungenAllgemein.EinzelTWFlaechenAutomAkt ||
				flst.FlaecheGoesseAutomAktualisieren.GetValueOrDefault())
			{
				if (flst.Typ == EFlurstueckTyp.NEUES_FLURSTUECK)
					flst.Groesse = System.Math.Round(flst.GroesseGeom, 4);
				flst.BerechneFlaechenwerte();
			}

			// update column Shape
			projekt.Netz.UpdateEntity(flst, true, true);

			return true;
		}
	}
}
