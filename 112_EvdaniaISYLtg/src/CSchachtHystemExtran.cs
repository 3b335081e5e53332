/*
 * Turns a node from the node table into an ISY manhole record when no such record exists yet. Both
 * HE2Isy overloads first look for an existing IsySchachtDO and return its id. If there is none,
 * they look up a KnotenDO by the same key, fill the wrapped record from it with SetSchachtHE, save
 * it and return the new id. They return -1 when neither lookup finds anything.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.ISYLtg.Properties;

namespace Evdania.ISYLtg
{
    public class CSchachtHystemExtran : CStammKnotenType
    {
        public CSchachtHystemExtran(IsySchachtDO inner) : base(inner)
        {
        }
        /// <summary>
        /// Casts the inherited innerObject to IsySchachtDO. The cast throws if it holds any other
        /// type.
        /// </summary>
        private IsySchachtDO InnerObject
        {
            get => (IsySchachtDO)innerObject;
            set => innerObject = value;
        }

        public int HE2Isy(ExtranSystem evdaniaSystem, string strObjektbezeichnung)
        {
            int id = -1;
            IsySchachtDO schacht = evdaniaSystem.GetByName<IsySchachtDO>(strObjektbezeichnung);
            if (schacht != null)
            {
                return schacht.Id;
            }

            KnotenDO knoten = evdaniaSystem.GetByName<KnotenDO>(strObjektbezeichnung);
            if (knoten != null)
            {
                SetSchachtHE(strObjektbezeichnung, knoten.XKoordinate, knoten.YKoordinate);

                InnerObject.WriteDb<IsySchachtDO>(evdaniaSystem, false);
                id = InnerObject.Id;
            }

            return id;
        }

        /// <summary>
        /// The same iId is looked up first as an IsySchachtDO id and then as a KnotenDO id. The new
        /// record takes the node's name and coordinates.
        /// </summary>
        public int HE2Isy(ExtranSystem evdaniaSystem, int iId)
        {
            int id = -1;
            IsySchachtDO schacht = evdaniaSystem.GetById<IsySchachtDO>(iId);
            if (schacht != null)
            {
                return schacht.Id;
            }

            KnotenDO knoten = evdaniaSystem.GetById<KnotenDO>(iId);
            if (knoten != null)
            {
                SetSchachtHE(knoten.Name, knoten.XKoordinate, knoten.YKoordinate);

                InnerObject.WriteDb<IsySchachtDO>(evdaniaSystem, false);
                id = InnerObject.Id;
            }

            return id;
        }

        /// <summary>
        /// Sets fixed values (Typ 4, GeoObjekttyp 0) and texts from the resources. It replaces any
        /// earlier geometry with a single point at the given coordinates. That point's attribute is
        /// "SMP", whereas CPunktType writes "PAU" for a blank one.
        /// </summary>
        public void SetSchachtHE(string strObjektbezeichnung, double? dRechts, double? dHoch)
        {
            InnerObject.Typ = 4;

            InnerObject.Name = strObjektbezeichnung;
            InnerObject.Rechts = dRechts;
            InnerObject.Hoch = dHoch;

            InnerObject.GeoObjekttyp = 0;
            InnerObject.GeomDtHerk = Resources.HEStammdaten;
            InnerObject.GeomKommentar = Resources.GeneriertAusHEKanalnetzdatenbank;
            InnerObject.Kommentar = Resources.GeneriertAusHEKanalnetzdatenbank;

            InnerObject.Geometriedaten = new IsyGeometriedaten();
            IsyGeomPunktDO punkt = new IsyGeomPunktDO();
            punkt.Rechtswert = dRechts;
            punkt.Hochwert = dHoch;
            punkt.PktattrAbw= "SMP";
            InnerObject.Geometriedaten.Punkte = new System.Collections.Generic.List<IsyGeomPunktDO>();
            InnerObject.Geometriedaten.Punkte.Add(punkt);

            InnerObject.HasGeometriedaten = true;
            InnerObject.Schacht = strObjektbezeichnung;
        }
    }
}
