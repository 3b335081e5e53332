/*
 * Copies group definitions from a model database into an already open result database. Only
 * SimpleImport is implemented: it shows a dialog, loads the chosen model database into a new
 * ExtranIOManager under a wait cursor, then merges by the selected option. JustDelete removes
 * target groups whose names occur in the model and returns those names. JustAdd creates missing
 * groups with their element assignments and commits after each created group.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using Evdania.Viewer;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.Extran.Gui.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;


namespace Evdania.Extran.Gui
{
    public class ImportGruppenDef : IImport
    {
        public object Icon { get; set; }

        public EImportMode ImportMode
        {
            get { return EImportMode.Simple; }
        }

        public string ImportInNewDB()
        {
            throw new NotImplementedException();
        }

        public string ImportInNewDB(Importdefinition import)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns false if the dialog is cancelled or the model database is invalid, otherwise
        /// true. A merge option not handled in the switch changes nothing but still returns true.
        /// </summary>
        public bool SimpleImport(DirectDatabase datenbank)
        {
            FrmImportGruppendef frm = new FrmImportGruppendef() { Icon = (System.Drawing.Icon)this.Icon };
            if (frm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            if (!frm.IsValidModelDb)
            {
                return false;
            }

            // Checks are successfull, start import
            string modelDb = frm.ModelDbPath;
            ExtranIOManager modelManager = new ExtranIOManager();
            using (new WaitCursorHelper())
            {
                modelManager.Import.Modelldatenbank(modelDb, null, true);
            }

            // JustAdd keeps existing groups and adds only missing ones. JustReplace deletes
            // matching groups and re-adds just those names, so groups new in the model are
            // skipped. AddAndReplace deletes matching groups and then adds every group now
            // missing.
            switch (frm.MergeOption)
            {
                case FrmImportGruppendef.GruppendefMergeOption.JustAdd:
                    JustAdd(modelManager.ExtranSystem, datenbank);
                    break;
                case FrmImportGruppendef.GruppendefMergeOption.JustReplace:
                    List<string> deletedGroups = JustDelete(modelManager.ExtranSystem, datenbank);
                    JustAdd(modelManager.ExtranSystem, datenbank, deletedGroups);
                    break;
                case FrmImportGruppendef.GruppendefMergeOption.AddAndReplace:
                    JustDelete(modelManager.ExtranSystem, datenbank);
                    JustAdd(modelManager.ExtranSystem, datenbank: datenbank);
                    break;
            }

            return true;
        }

        /// <summary>
        /// A deletion is committed right after it happens. A name that occurs twice in the model is
        /// deleted and listed once, since Exist is false the second time.
        /// </summary>
        private List<string> JustDelete(EvdaniaSystem system, DirectDatabase datenbank)
        {
            var deletedGroups = new List<string>();
            var gh = datenbank.Gruppen;
            var gruppen = system.GetEnum<GruppeDO>();
            foreach (var gruppe in gruppen)
            {
                if (gh.Exist(gruppe.Name))
                {
                    gh.DeleteGruppe(gruppe.Name);
                    deletedGroups.Add(gruppe.Name);
                    datenbank.Gruppen.Commit();
                }
            }

            return deletedGroups;
        }

        private void JustAdd(EvdaniaSystem system, DirectDatabase datenbank, List<string> deletedGroups = null)
        {
            var gh = datenbank.Gruppen;
            foreach (var gruppe in system.GetEnum<GruppeDO>())
            {
                int gruppenzuordnungenAdded = 0;

                if (gh.Exist(gruppe.Name)) { continue; };
                // With a list only listed names are added; a null list adds all
                // missing groups.
                if (deletedGroups != null && !deletedGroups.Contains(gruppe.Name)) { continue; }

                // The group is created first to obtain its id. Assignments are then created per
                // element type, with the display type taken from the last assignment of that type.
                var id = datenbank.Gruppen.CreateGruppe(gruppe.Name, String.Empty);

                var zuordnungen = gruppe.ListRefs.OfType<GruppenzuordnungDO>();
                var zuordnungenGrouped = zuordnungen.GroupBy(gzo => gzo.Elementtyp);
                foreach (var zuordnungGroup in zuordnungenGrouped)
                {
                    var elementtyp = zuordnungGroup.Key;
                    var displayElementtyp = string.Empty;
                    var elemente = new List<string>();
                    foreach (var zuordnung in zuordnungGroup)
                    {
                        elemente.Add(zuordnung.Element);
                        displayElementtyp = zuordnung.DisplayElementtyp;
                    }
                    gruppenzuordnungenAdded += datenbank.Gruppen.CreateGruppenzuordnung(id, gruppe.Name, elementtyp, displayElementtyp, elemente);
                }

                // A group with no added assignments is deleted again before the commit. This
                // covers both a model group without assignments and CreateGruppenzuordnung
                // reporting 0 added.
                if (gruppenzuordnungenAdded == 0)
                {
                    datenbank.Gruppen.DeleteGruppe(gruppe.Name);
                }

                datenbank.Gruppen.Commit();
            }
        }
    }
}
