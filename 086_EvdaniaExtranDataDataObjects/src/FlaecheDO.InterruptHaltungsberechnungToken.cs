using System;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using IGeometrieObjekt = Evdania.Gis.Interfaces.IGeometrieObjekt;
using IMapObjekt = Evdania.Gis.Interfaces.IMapObjekt;
#if UI
#endif

namespace Evdania.Extran.Data.DataObjects
{
    public partial class FlaecheDO : ModellObjektDO, IGipsObjectExt, IExtendedObject, IGeometrieObjekt, IMapObjekt, IFlaeche, IProjectableGeometry, IStaticFilterInMehrfachzuweisung, IImportConstraint, IMultiPolygonGeometry
    {
        string IGeometrieObjekt.Objektart
        {
            get { return base.Objektart; }
        }

        private class InterruptHaltungsberechnungToken : IDisposable
        {
            private bool _save;

            public InterruptHaltungsberechnungToken()
            {
                _save = m_bBerechneHaltungGesamtflaeche;
                m_bBerechneHaltungGesamtflaeche = false;
            }

            public void Dispose()
            {
                m_bBerechneHaltungGesamtflaeche = _save;
            }
        }
    }
}
