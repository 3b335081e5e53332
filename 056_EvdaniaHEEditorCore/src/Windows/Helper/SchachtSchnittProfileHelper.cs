/*
 * Builds the outline polygon of a link's cross-section by giving CrossSectionDrawingHelper
 * adapters over the data objects: KanteProfilParameters exposes the profile's geometry, and
 * DataAccess resolves special profiles and their tables by id in the profile's own system. Lookups
 * compare the exact runtime type, so subtypes do not match; an unknown or mistyped id yields null
 * for parameters and an empty list for tables.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core.Windows.Helper;

public class SchachtSchnittProfileHelper
{
    public static PointCollection GetCrossSectionPolygon(KanteProfilDO kanteProfil)
    {
        // Binding the data access to the profile's own system makes ids resolve there.
        var helper = new CrossSectionDrawingHelper(new DataAccess(kanteProfil.EvdaniaSystem));

        return helper.GetCrossSectionPolygon(new KanteProfilParameters(kanteProfil));
    }

    private class KanteProfilParameters : IKanteProfilParameters
    {
        private readonly KanteProfilDO _kanteProfil;

        public KanteProfilParameters(KanteProfilDO kanteProfil)
        {
            _kanteProfil = kanteProfil;
        }

        public double Geometrie1 => _kanteProfil.Geometrie1;
        public double? Geometrie2 => _kanteProfil.Geometrie2;
        public double? Geometrie3 => _kanteProfil.Geometrie3;
        public double? Geometrie4 => _kanteProfil.Geometrie4;
        public EProfiltyp Profiltyp => _kanteProfil.Profiltyp;
        /// <summary>
        /// Null when the profile has no special-profile reference.
        /// </summary>
        public int? SonderprofilId => _kanteProfil.SonderprofilbezeichnungRef?.Id;
        /// <summary>
        /// Set only when the profile is a SchieberDO; null for every other type.
        /// </summary>
        public double? SchieberOeffnungsweite => (_kanteProfil as SchieberDO)?.MaxOeffnungsweite;
    }

    private class SonderprofilParameter : ISonderprofilParameters
    {
        private readonly SonderprofilDO _sonderprofil;

        public SonderprofilParameter(SonderprofilDO sonderprofil)
        {
            _sonderprofil = sonderprofil;
        }

        public double Profilhoehe => _sonderprofil.Profilhoehe;
        public bool Normiert => _sonderprofil.Normiert;
        /// <summary>
        /// ToList builds a new list on each access.
        /// </summary>
        public List<EvdaniaKeyValuePair<double, double>> Tabelle => _sonderprofil.Tabelle.ToList();
    }

    private class DataAccess : ICrossSectionDataAccess
    {
        private readonly Business.Framework.EvdaniaSystem _extranSystem;

        public DataAccess(Business.Framework.EvdaniaSystem extranSystem)
        {
            _extranSystem = extranSystem;
        }

        public ISonderprofilParameters GetSonderprofilParameters(int sonderprofilId)
        {
            var bs = _extranSystem.GetById(sonderprofilId);
            // GetType() equality rather than "is", so an object of a derived type returns null.
            if (bs?.GetType() == typeof(SonderprofilDO))
                return new SonderprofilParameter((SonderprofilDO) bs);

            return null;
        }

        public List<EvdaniaKeyValuePair<double, double>> GetGerinneTabelle(int gerinneId)
        {
            // Looks up OffenesSonderprofilDO, while GetTabelle looks up SonderprofilDO; an id of
            // the other type yields an empty list.
            return GetTabelle<OffenesSonderprofilDO>(gerinneId);
        }

        public List<EvdaniaKeyValuePair<double, double>> GetTabelle(int id)
        {
            return GetTabelle<SonderprofilDO>(id);
        }

        private List<EvdaniaKeyValuePair<double, double>> GetTabelle<T>(int id) where T : ITabelle
        {
            var bs = _extranSystem.GetById(id);
            if (bs?.GetType() == typeof(T))
                return ((T)bs).Tabelle.ToList();

            return new List<EvdaniaKeyValuePair<double, double>>();
        }
    }
}
