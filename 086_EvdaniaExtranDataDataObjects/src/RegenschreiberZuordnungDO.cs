using System;
using System.Collections.Generic;
using System.Data.Common;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjectsEnums;
using Evdania.Basestructures;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// RegenschreiberZuordnungDO
    /// 
    /// This is the adjustable middle layer for handfull adaptions to the automatically generated code.
    ///
    /// DO NOT ADAPT THE GENERATED PART OF THE PARTIAL CLASS!!!!
    /// </summary>
    public partial class RegenschreiberZuordnungDO : EvdaniaObjektDO
    {
        /// <summary>
        /// Every record whose Name is shared by two or more gets a new random name, including the
        /// first one. No original name survives, so names that referred to them no longer match.
        /// </summary>
        private static void CheckUniqueNames(EvdaniaSystem system)
        {
            Dictionary<string, List<RegenschreiberZuordnungDO>> allZuordungen = new Dictionary<string, List<RegenschreiberZuordnungDO>>();
            List<RegenschreiberZuordnungDO> list = system.GetList<RegenschreiberZuordnungDO>();
            foreach (RegenschreiberZuordnungDO entity in list)
            {
                // A null Name would throw from the Dictionary, so this assumes every record has a
                // name.
                if (!allZuordungen.ContainsKey(entity.Name))
                {
                    allZuordungen.Add(entity.Name, new List<RegenschreiberZuordnungDO>());
                }
                allZuordungen[entity.Name].Add(entity);
            }

            foreach (var kvp in allZuordungen)
            {
                if (kvp.Value.Count >= 2)
                {
                    foreach (var entity in kvp.Value)
                    {
                        entity.Name = GenerateName();
                        entity.SetModified();
                    }
                }
            }
        }

        /// <summary>
        /// 32 hex digits in upper case with the first two dropped, giving 30 characters. That
        /// matches the 30-character limit used for the reference-name fields.
        /// </summary>
        public static string GenerateName()
        {
            return System.Guid.NewGuid().ToString("N").ToString().ToUpper().Substring(2);
        }

        /// <summary>
        /// Names are made unique first, so the deletions and name copies below work on distinct
        /// names.
        /// </summary>
        public static void CheckZuorndungen(EvdaniaSystem system)
        {
            CheckUniqueNames(system);

            List<RegenschreiberZuordnungDO> list = system.GetList<RegenschreiberZuordnungDO>();
            foreach (RegenschreiberZuordnungDO entity in list)
            {
                // Records missing either required link are deleted. A missing Regenreihe is
                // allowed to remain.
                if (entity.HystemParametersatzRef == null || entity.RegenschreiberRef == null)
                {
                    system.Delete(entity);
                }
                else
                {
                    // Copies the current target names back into the name fields, so a renamed
                    // target keeps its link by name.
                    entity.HystemParametersatz = entity.HystemParametersatzRef.Name;
                    entity.Regenschreiber = entity.RegenschreiberRef.Name;
                }
            }
        }
    }
}
