/*
 * Reads and writes coloring rules for result favorites and stores them as Einfaerbung2DO entities
 * in the ExtranSystem's model database. A mode string selects which ResultConfig backs the current
 * EinfaerbungReadErgebnis reader. Readers for configs found through Modus are cached per config,
 * so switching back to a mode reuses its reader. Read takes the stored rules of the current mode,
 * passes them to the reader, and sends every rule the reader returns through Save, which adds new
 * rules to the system. Delete only clears a rule's conditions, while DeleteComplete removes the
 * conditions and then the rule itself.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using HEManagerInterface;
using Evdania.Basestructures;
using Evdania.Coloring;
using Evdania.Gui.Forms;
using Evdania.IO.Logger;
using System.Collections.Generic;
using System.Linq;
using System.Resources;

namespace Evdania.HE_Editor.Core.Coloring
{
    public class EinfaerbungReadWriteResultFavorites : IEinfaerbungReadWriteConvert, IEinfaerbungReadWrite, IEinfaerbungConvert, IEinfaerbungReadVordefinierte, IEinfaerbungResultConfigs
    {
        private ExtranSystem _extranSystem;
        /// <summary>
        /// Reader for the current mode. Modus replaces it, and Read and ReadVordefinierte use it.
        /// </summary>
        private EinfaerbungReadErgebnis einfaerbungRead;

        private ResultConfig _resultConfig;

        /// <summary>
        /// Only Modus fills this cache. The reader built in the constructor is never stored in it,
        /// so the first switch back to EXTRAN builds a new reader.
        /// </summary>
        Dictionary<ResultConfig, EinfaerbungReadErgebnis> dictEinfaerbungRead = new Dictionary<ResultConfig, EinfaerbungReadErgebnis>();
        private List<ResultConfig> _resultConfigs;


        private string modus;


        public EinfaerbungReadWriteResultFavorites(ExtranSystem extranSystem, List<IResultConfig> resultConfigs)
        {
            _extranSystem = extranSystem;
            // Cast throws if any entry is not a ResultConfig.
            _resultConfigs = resultConfigs.Cast<ResultConfig>().ToList();

            // Starts in "EXTRAN" mode; if no config has that result type, _resultConfig is null
            // and the first reader gets a config without a view definition.
            modus = "EXTRAN";
            _resultConfig = _resultConfigs.FirstOrDefault(rc => rc.ResultType == modus);

            einfaerbungRead = new EinfaerbungReadErgebnis(_resultConfig ?? new ResultConfig(null, modus, new List<string>()), null);
        }

        /// <summary>
        /// Result types in config order. If two configs share a type, Modus only ever finds the
        /// first of them.
        /// </summary>
        public List<string> ResultConfigs => _resultConfigs.Select(rc => rc.ResultType).ToList();

        public bool IsModelldatenbank()
        {
            return false;
        }

        public string FileName()
        {
            return _extranSystem.ModelDatabaseName;
        }

        public string Modus
        {
            get => modus;
            set
            {
                // Null and the current value are ignored. For example, setting "EXTRAN" right
                // after construction keeps the constructor's reader.
                if (value != modus && value != null)
                {
                    modus = value;
                    _resultConfig = _resultConfigs.FirstOrDefault(rc => rc.ResultType == modus);

                    // FirstOrDefault can return null here. The reader then gets a config without
                    // a view definition, so the mode shows no config rules.
                    if (_resultConfig == null)
                    {
                        einfaerbungRead = new EinfaerbungReadErgebnis(new ResultConfig(null, modus, new List<string>()), null);
                    }
                    else
                    {
                        if (!dictEinfaerbungRead.ContainsKey(_resultConfig))
                        {
                            dictEinfaerbungRead.Add(_resultConfig, new EinfaerbungReadErgebnis(_resultConfig, null));
                        }
                        einfaerbungRead = dictEinfaerbungRead[_resultConfig];
                    }
                }
            }
        }

        public IEinfaerbungen Read(EKategorie kategorie, ESubKategorie unter)
        {
            List<IEinfaerbung> einfaerbungList = new List<IEinfaerbung>();
            // Filters through the Modus property, so only stored rules of the current mode reach
            // the reader.
            List<IEinfaerbung> einfaerbungenInModelldb = _extranSystem.GetList<Einfaerbung2DO>(ent => ent.Modus == Modus).ToList<IEinfaerbung>();
            // The reader fills einfaerbungList; what it adds is decided by
            // EinfaerbungReadErgebnis.
            einfaerbungRead.Read(kategorie, unter, einfaerbungenInModelldb, einfaerbungList);
            Einfaerbungen einfs = new Einfaerbungen();
            einfs.ListEinfaerbungen = einfaerbungList;
            // Each returned rule goes through Save. A rule that is already an Einfaerbung2DO with
            // a positive Id is left as it is.
            einfaerbungList.ForEach(ent => Save(ent));
            return einfs;
        }

        /// <summary>
        /// kategorie and unter are not used; each rule in the list is only passed to Save.
        /// </summary>
        public void Write(IEinfaerbungen einfaerbungen, EKategorie kategorie, ESubKategorie unter)
        {
            einfaerbungen.ListEinfaerbungen.ForEach(ent => Save(ent));
        }

        public IEinfaerbungen ReadVordefinierte(ESubKategorie unter)
        {
            List<IEinfaerbung> einfaerbungList = einfaerbungRead.ReadVordefinierte(unter);
            return new Einfaerbungen { ListEinfaerbungen = einfaerbungList };
        }

        public void Save(IEinfaerbung einf)
        {
            if (einf == null)
            {
                return;
            }

            // A rule counts as new when its Id is zero or less, or when it is some other
            // IEinfaerbung type that must be copied into a new entity.
            if ((einf.Id <= 0) || !(einf is Einfaerbung2DO))
            {

                Einfaerbung2DO einf2DB = einf as Einfaerbung2DO;
                if (einf2DB == null)
                {
                    einf2DB = new Einfaerbung2DO();
                    _extranSystem.AddNew(einf2DB);
                    Einfaerbung2Row.Copy(einf, einf2DB);
                } else
                {
                    _extranSystem.AddNew(einf2DB);
                }

                // Runs after AddNew, so the name is the text of the Id the entity has once it has
                // been added.
                einf2DB.Name = einf2DB.Id.ToString();
                // Conditions are taken from the incoming rule. For a copied rule, its
                // EinfaerbeBedingung2DO conditions are therefore linked to the new entity.
                if (einf.EinfaerbeBedingungen != null)
                {
                    foreach (IEinfaerbeBedingung ebed in einf.EinfaerbeBedingungen)
                    {
                        // Only conditions with Id zero or less that are EinfaerbeBedingung2DO are
                        // added and linked to the database rule.
                        if (ebed.Id <= 0)
                        {
                            if (ebed is EinfaerbeBedingung2DO ebed2DB)
                            {
                                _extranSystem.AddNew(ebed2DB);
                                ebed2DB.Einfaerbung = einf2DB;
                            }
                        }
                    }
                }
            }
            
        }

        public void Delete(IEinfaerbung einfaerbung)
        {
            // Only Einfaerbung2DO rules are handled. The rule entity stays in the system; only its
            // conditions are cleared.
            if (einfaerbung is Einfaerbung2DO do2)
            {
                do2.ClearBedingungen();
            }
        }

        public void DeleteComplete(IEinfaerbung einfaerbung)
        {
            if (einfaerbung is Einfaerbung2DO einf)
            {
                // Conditions are deleted before the rule. Conditions that are not IBusinessEntity
                // are skipped, and rules of other types are ignored completely.
                einf.EinfaerbeBedingungen.ForEach(bed =>
                {
                    if (bed is IBusinessEntity entity) _extranSystem.Delete(entity);
                });
                _extranSystem.Delete(einf);
            }
        }

        public bool HasGroups()
        {
            // Compares the exact type, so an entity of a type derived from GruppeDO would not
            // count as a group.
            return _extranSystem.EntityList.Any(p => p.Value.GetType() == typeof(GruppeDO));
        }

        public void Convert()
        {
            EinfaerbungConvertFromOld convertFromOld = new EinfaerbungConvertFromOld(_extranSystem);
            convertFromOld.Convert();
        }
    }
}
