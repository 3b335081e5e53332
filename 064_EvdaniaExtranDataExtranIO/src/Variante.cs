/*
 * Switches the model held by an ExtranSystem to a variant. For a variant metagroup that passes
 * CheckVarianteAll, each group assigned to it is replaced by the objects from that assignment's
 * own model database file. All variant metagroups are then removed from the system. If
 * HE8SaveVariante returns true, the changed model is also copied into a separate file named after
 * the variant. Exceptions while loading a group or saving the copy are logged: a failed load makes
 * the result false, a failed save leaves it unchanged.
 */
using System;
using System.Collections.Generic;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System.IO;
using Evdania.IO.Logger;

namespace Evdania.Extran.Data.ExtranIO
{
    internal class Variante
    {
        private ExtranSystem evdaniaSystem;
        /// <summary>
        /// Passed negated as the third argument of the model database import in
        /// LoadMetagruppenzuordnung.
        /// </summary>
        private bool autoUpdate;

        internal Variante(ExtranSystem evdaniaSystem, bool autoUpdate)
        {
            this.evdaniaSystem = evdaniaSystem;
            this.autoUpdate = autoUpdate;
        }

        public static bool IsVariante(RechenlaufParametersatzDO rechenlaufparameter)
        {
            // A missing GruppeRef yields false, because the null-conditional hands null to the
            // is-test.
            return rechenlaufparameter.GruppeRef?.GetMetagruppe() is MetagruppeVarianteDO;
        }

        public bool ChangeSystem(RechenlaufParametersatzDO param)
        {
            if (param == null)
            {
                return false;
            }
            // Only a group whose metagroup is a variant can switch the system; any other metagroup
            // returns false with no change.
            if (!(param.GruppeRef.GetMetagruppe() is MetagruppeVarianteDO variante))
            {
                return false;
            }
            return ChangeSystem(variante);
        }

        public bool ChangeSystem(MetagruppeVarianteDO variante)
        {
            if (variante == null)
            {
                return false;
            }
            // If the variant check fails, nothing is loaded or deleted.
            if (!variante.CheckVarianteAll())
            {
                return false;
            }

            List<MetagruppenzuordnungDO> list = evdaniaSystem.GetList<MetagruppenzuordnungDO>(mz => mz.Metagruppe == variante.Name);
            bool ret = true;
            // &= does not short-circuit, so every assignment is loaded even after one fails. For
            // example, with three assignments where the second fails, the first and third still
            // load and the result is false.
            list.ForEach(ent => ret &= LoadMetagruppenzuordnung(ent));

            // Afterwards every variant metagroup in the system is deleted, not only the one just
            // applied.
            foreach (MetagruppeVarianteDO entity in evdaniaSystem.GetList<MetagruppeVarianteDO>())
            {
                evdaniaSystem.Delete(entity);
            }

            // The copy is saved whether or not all loads succeeded.
            if (Evdania.Basestructures.HelperClassBase.HE8SaveVariante())
            {
                SaveChangedDatabase(variante.Name);
            }

            return ret;
        }

        private void SaveChangedDatabase(string variante)
        {
            try
            {
                FileInfo ifo = new FileInfo(evdaniaSystem.ModelDatabaseName);
                if (ifo.DirectoryName == null)
                {
                    return;
                }
                // For a model database netz.idbm and variant A, the copy is netz_Variante_A.idbm
                // in the same folder; an existing file of that name is deleted first.
                string fName = Path.Combine(ifo.DirectoryName,
                                            ifo.Name.Replace(".idbm", "") + "_Variante_" + variante + ".idbm");
                if (File.Exists(fName))
                {
                    File.Delete(fName);
                }
                // The copy is built in a new, separate system: the current system is copied into
                // it and marked with SetAllCreated before the save.
                ExtranIOManager ioMan = new ExtranIOManager();
                ioMan.CreateExtranSystem();
                ioMan.ExtranSystem.CreateModelDatabase(fName, "");
                evdaniaSystem.CopySystem(ioMan.ExtranSystem);
                ioMan.ExtranSystem.SetAllCreated();
                ioMan.ExtranSystem.SaveModelDatabase();
                ioMan.ExtranSystem.Close();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so ChangeSystem's result does not reflect a failed
                // save.
                Log.Message("Variante.SaveChangeDatabase");
                Log.Message(ex);
            }
        }

        public bool LoadMetagruppenzuordnung(MetagruppenzuordnungDO zuordnung)
        {
            try
            {
                // The file is checked first; if it is missing, nothing is deleted and the method
                // returns false. Otherwise existing objects of the group and the group itself are
                // deleted.
                if (!new FileInfo(zuordnung.FullPath()).Exists)
                {
                    return false;
                }
                // Model objects of the assigned group are removed first, then the group itself, so
                // the group's previous contents are cleared before the imported ones are merged.
                List<ModellObjektDO> modellobjgruppe = zuordnung.GruppeRef?.GetModellObjektListe(true);

                if (modellobjgruppe != null)
                {
                    foreach (ModellObjektDO objdo in modellobjgruppe)
                    {
                        evdaniaSystem.Delete(objdo);
                    }
                }

                if (zuordnung.GruppeRef != null)
                {
                    evdaniaSystem.Delete(zuordnung.GruppeRef);
                }

                string fname = zuordnung.FullPath();
                if (!new FileInfo(fname).Exists)
                {
                    return false;
                }
                ExtranIOManager ioManager = new ExtranIOManager();
                ioManager.CreateExtranSystem();
                // The assigned file is imported into a fresh system, limited to the variant
                // classes from NetzImportObjekte, then merged into the current system with
                // EMergeOption.NurAendern.
                ioManager.Import.Modelldatenbank(fname, new NetzImportObjekte(ENetzImport.He8IdbmModellDb).GetKlassenVariante(), !autoUpdate);
                evdaniaSystem.Merge(ioManager.ExtranSystem, EMergeOption.NurAendern);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged with the group and file name and reported as false,
                // which makes ChangeSystem return false too.
                Log.Message("LoadMetagruppenzuordnung " + zuordnung.Gruppe + " " + zuordnung.Dateiname);
                Log.Message(ex.Message);
                return false;
            }
        }

    }
}
