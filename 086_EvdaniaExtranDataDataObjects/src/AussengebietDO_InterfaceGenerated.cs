/*
 * Exposes the base class's Objektart through an explicit Evdania.Gis.Interfaces.IGeometrieObjekt
 * implementation, so callers using that interface read the same value as the base class.
 */
using Evdania.Extran.Simulation;
using Evdania.Extran.Database;
using Evdania.Basestructures;
using NetTopologySuite.Geometries;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Gis.Base;


namespace Evdania.Extran.Data.DataObjects
{
    public partial class AussengebietDO : ModellObjektDO, IProjectableGeometry, IPunctualGeometry, IHeigthTransformable, ITabelle, IGipsObjectExt, Evdania.Gis.Interfaces.IGeometrieObjekt
    {
        string Evdania.Gis.Interfaces.IGeometrieObjekt.Objektart
        {
            get { return base.Objektart; }
        }
    }
}
