using Evdania.Acad;
using System.Collections.Generic;
using Gips.Interface;
using Evdania.Extran.Data.DataObjects;
using Teigha.DatabaseServices;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// Klasse verwaltet die Aggregation von Hf/Ef-Flächen
    /// </summary>
    public class FlaecheAggManager
    {
        private readonly GipsProject projekt;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="projekt"></param>
        public FlaecheAggManager(GipsProject projekt)
        {
            this.projekt = projekt;
        }

        /// <summary>
        /// Erzeuge alle Flächen aus einer Polylinienhandleliste
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="uebernahmeLayer"></param>
        /// <param name="polylineIds"></param>
        public void CreateFlaechen(EAlleFlaechen typ, string uebernahmeLayer, List<ObjectId> polylineIds)
        {
            // erstelle Hf-Flächen aus Polylinie
            if (typ == EAlleFlaechen.Hf || typ == EAlleFlaechen.HfBefestigt)
            {
                // Only Hf and HfBefestigt produce records; any other type leaves the drawing data
                // untouched and returns silently.
                foreach (ObjectId polyId in polylineIds)
                {
                    CreateFlaeche<FlurstueckDO>(polyId, typ, uebernahmeLayer);
                }
            }
        }

        /// <summary>
        /// Erzeugt eine Flächenobjekt mit der übergebenen Handle (entspricht ObjectId) als Geometrie, speichert dieses Objekt in der extran-DB und gibt es zurück.
        /// </summary>
        /// <param name="eId"></param>
        /// <param name="typ"></param>
        /// <param name="uebernahmeLayer"></param>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        private T CreateFlaeche<T>(ObjectId eId, EAlleFlaechen typ, string uebernahmeLayer) where T : FlurstueckDO, new()
        {
            // The record takes the polyline's handle as its geometry link, so one record is
            // created per polyline id, with no check for an existing record with the same handle.
            T newFlaeche = new T();
            newFlaeche.Handle = eId.Handle.Value;
            newFlaeche.Name = "Hdl_" + eId.Handle.ToString();
            // _Polyline Area enthält die Fläche in mit in [m2], Konvertierung zu [ha]
            newFlaeche.Groesse = (double)Acad.DBTools.QueryAcadEntityProperty(eId, this.projekt.Netz.AcadDatabase, "Area") / 10000;
            newFlaeche.GeomChanged = true;
            newFlaeche.Kommentar = Resources.FlaechenUebernahmeVonLayer + " " + uebernahmeLayer;
            // Only Hf maps to a yard area; HfBefestigt, the other type passed in here, becomes a
            // paved area.
            if (typ == EAlleFlaechen.Hf)
            {
                newFlaeche.Typ = EFlurstueckTyp.Hoffläche;
            }
            else
            {
                newFlaeche.Typ = EFlurstueckTyp.Befestigt;
            }


            // The record is added to the project data before it is returned, so the caller gets an
            // object that is already stored.
            projekt.Daten.AddNew(newFlaeche);
            return newFlaeche;
        }
    }
}
