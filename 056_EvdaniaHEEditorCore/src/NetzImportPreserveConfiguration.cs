/*
 * Keeps the configuration names of network objects across an import. PreserveConfiguration opens
 * the source model database in a temporary system and maps its configuration ids to names. It then
 * walks the objects of the manager's current system, resolves each object's configuration id
 * against that map, and stores the name under the object's name and runtime type.
 * ApplyConfiguration later writes those names into the matching objects of another system.
 * PreserveConfiguration must run first, and each call replaces the stored map.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using System;
using System.Collections.Generic;

namespace Evdania.HE_Editor.Core
{
    internal class NetzImportPreserveConfiguration
    {
        /// <summary>
        /// Lookup key for one object, made from its name and exact runtime type. For example, a
        /// PumpeDO and a RohrDO both named "A" are different keys.
        /// </summary>
        private class NetzObjekt
        {
            public string Name;
            public Type Typ;

            public NetzObjekt(string name, Type type)
            {
                Name = name;
                Typ = type;
            }

            /// <summary>
            /// Two keys are equal only when both the name and the Type match exactly. A derived
            /// type does not match its base type.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is not NetzObjekt netzObjekt)
                {
                    return false;
                }
                if (netzObjekt.Name == Name && netzObjekt.Typ == Typ)
                {
                    return true;
                }
                return false;
            }

            public override int GetHashCode()
            {
                // Equal keys have equal name and type hashes, so their sums match. The int
                // addition wraps on overflow in the default unchecked context instead of throwing.
                return Name.GetHashCode() + Typ.GetHashCode();
            }
        } 
        /// <summary>
        /// Maps an object key to a configuration name. It stays null until PreserveConfiguration
        /// runs, and ApplyConfiguration relies on that.
        /// </summary>
        private Dictionary<NetzObjekt, string> dictKonfigurationZuordnung;

        public void PreserveConfiguration(string sourceFile, ExtranIOManager manager)
        {
            Dictionary<int, string> dictKonfiguration = new Dictionary<int, string>();
            dictKonfigurationZuordnung = new Dictionary<NetzObjekt, string>();
            // Only the line and point configuration tables are loaded into the temporary system.
            List<string> tablesToLoad = new List<string>() { "GipsLineConfigurationDO", "GipsPointConfigurationDO" };
            EvdaniaSystem extranTempSystem = new ExtranSystem();
            extranTempSystem.IsGips = true;
            extranTempSystem.ModelDatabaseName = sourceFile;
            extranTempSystem.OpenModelDatabase(true, true, true);

            extranTempSystem.FillFromModelDatabase(tablesToLoad);

            // Id-to-name map taken from the source file, not from the manager's own system.
            extranTempSystem.GetList("GipsObjectConfigurationDO", true).ForEach(ent => dictKonfiguration.Add(ent.Id, ent.Name));
            // Objects come from the manager's current system, while their ids are looked up in the
            // source file's configuration table.
            manager.ExtranSystem.GetList("EvdaniaObjektDO", true).FindAll(ent => (ent as IGipsObjectExt) != null).ForEach(ent =>
            {
                // Objects with no configuration id, or with an id that the source file lacks, are
                // skipped and get no entry.
                if ((ent as IGipsObjectExt).GipsObjectExt_ConfigurationId != null)
                {
                    if (dictKonfiguration.ContainsKey((int)(ent as IGipsObjectExt).GipsObjectExt_ConfigurationId))
                    {
                        // The name and type pair must be unique. Dictionary.Add throws on a
                        // repeated key, and that ends the whole pass.
                        dictKonfigurationZuordnung.Add(new NetzObjekt(ent.Name, ent.GetType()), dictKonfiguration[(int)(ent as IGipsObjectExt).GipsObjectExt_ConfigurationId]);
                    }
                }
            });
            extranTempSystem.CloseModelDatabase();
        }

        public void ApplyConfiguration(EvdaniaSystem extranSystem)
        {
            // No PreserveConfiguration call yet, so there is nothing to apply.
            if (dictKonfigurationZuordnung == null)
            {
                return;
            }

            extranSystem.GetList("EvdaniaObjektDO", true).FindAll(ent => ent as IGipsObjectExt != null).ForEach(ent =>
            {
                NetzObjekt netzObjekt = new NetzObjekt(ent.Name, ent.GetType());
                // A fresh key matches a stored one through the value equality of NetzObjekt.
                // Objects with no entry keep their current Konfiguration.
                if (dictKonfigurationZuordnung.ContainsKey(netzObjekt))
                {
                    (ent as EvdaniaObjektDO).Konfiguration = dictKonfigurationZuordnung[netzObjekt];
                }
            });
        }
    }
}
