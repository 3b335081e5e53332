/*
 * Opens the colouring form for groups and fills a group from names imported through a text dialog.
 * Both public Einfaerben overloads drop null or empty input and pass a list of groups to one
 * private method. That method acts only for an ExtranSystem and picks the grid setter factory and
 * result database from the current network view owner. AusCsv shows the import dialog, matches
 * each imported name against that system's elements of the chosen type, reports names it cannot
 * resolve, and adds the resolved elements to the group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf;

namespace Evdania.HE_Editor.Core;

    public class GruppenDialogHelper : IGruppenDialogHelper
    {
        #region GruppenDialogHelper

        /// <summary>
        /// Does nothing for a null metagroup or one whose Gruppen is null or empty; otherwise all
        /// its groups are coloured together under the metagroup's system.
        /// </summary>
        public void Einfaerben(MetagruppeDO metagruppe)
        {
            if (metagruppe?.Gruppen != null && metagruppe.Gruppen.Any())
            {
                Einfaerben(metagruppe.EvdaniaSystem, metagruppe.Gruppen);
            }
        }

        public void Einfaerben(GruppeDO gruppe)
        {
            if (gruppe == null)
            {
                return;
            }

            // Wraps the single group in a one-element list so both public overloads share the same
            // private path.
            Einfaerben(gruppe.EvdaniaSystem, [gruppe]);
        }

        /// <summary>
        /// Only an ExtranSystem opens the colouring form; any other system type returns without
        /// doing anything.
        /// </summary>
        private void Einfaerben(EvdaniaSystem evdaniaSystem, List<GruppeDO> gruppen)
        {
            if (evdaniaSystem is ExtranSystem extranSystem)
            {
                // When the owner is an IGipsManager, its result database and grid setter factory
                // are passed on; otherwise a new GridSetterFactory and no result database are
                // used.
                if (EditorManager.Manager.NetzansichtOwner is IGipsManager gIPSManager)
                {
                    ResultDatabase resultDatabase = gIPSManager.ResultDb;

                    Coloring.FrmColoring.Show(
                        extranSystem,
                        extranSystem.GetView.Invoke() as INetzansichtEinfaerben,
                        gIPSManager.GetGridSetterFactory(),
                        resultDatabase,
                        gruppen);
                }
                else
                {
                    Coloring.FrmColoring.Show(
                        extranSystem,
                        extranSystem.GetView.Invoke() as INetzansichtEinfaerben,
                        new Coloring.GridSetterFactory(),
                        null,
                        gruppen);
                }
            }
        }

        public void AusCsv(GruppeDO gruppe)
        {
            if (gruppe == null)
                return;

            FrmGruppeTextImport izwFrmWasserschlossBemessungCSVImport = new FrmGruppeTextImport();

            izwFrmWasserschlossBemessungCSVImport.Icon = EditorManager.Manager.Icon;

            // Ist das Form OK?
            if (izwFrmWasserschlossBemessungCSVImport.ShowDialog() == DialogResult.OK)
            {
                List<string> lstOrteDerArbeitsTextDateiImportData = izwFrmWasserschlossBemessungCSVImport.Items;
                // The chosen type's Name is the key passed to GetList, so only elements of that
                // type are searched.
                Type type = izwFrmWasserschlossBemessungCSVImport.OfType;
                // Alles zusammentragen:
                List<IBusinessEntity> lstElemente = gruppe.EvdaniaSystem.GetList(type.Name);

                BindingList<IBusinessEntity> lstElementeMitNamen = new BindingList<IBusinessEntity>();

                bool error = false;
                StringBuilder errorstring = new StringBuilder();

                // A name that is not resolved to exactly one element is recorded in the error
                // text, and the loop continues so valid names are still collected.
                foreach (string strSuchName in lstOrteDerArbeitsTextDateiImportData)
                {
                    // Elemente mit Name Suchen
                    List<IBusinessEntity> elements = lstElemente.Where(er => er.Name == strSuchName).ToList();

                    // A name is retried without surrounding double quotes only when the exact
                    // match did not give exactly one element; a quoted name like "S12" is then
                    // looked up as S12. Names shorter than two characters are not retried.
                    if (elements.Count != 1 && strSuchName.Length >= 2 && strSuchName.ElementAt(0) == '"' && strSuchName.ElementAt(strSuchName.Length - 1) == '"')
                    {
                        // Wenn keins Gefunden wurde
                        // In String als String gespeichert sein
                        elements = lstElemente.Where(er => er.Name == strSuchName.Substring(1, strSuchName.Length - 2)).ToList();
                    }

                    // Duplicates count as failures, for example two elements both named S12 leave
                    // S12 out and report it.
                    if (elements.Count == 1)
                    {
                        // Element Hinzufuegen
                        lstElementeMitNamen.Add(elements.First());
                    }
                    else
                    {
                        error = true;
                        errorstring.AppendLine(string.Format(Properties.Resources.FrmGruppeAusCSVKeinElementGefunden, strSuchName));
                    }
                }

                if (error)
                {
                    // The error list is shown before anything is added, and the resolved elements
                    // are still added afterwards.
                    MessageBox.Show(errorstring.ToString());
                }

                // If no name was resolved, the group is left unchanged.
                if (lstElementeMitNamen.Any())
                {
                    // All related element kinds are switched off, so only the listed elements
                    // themselves are added to the group.
                    VorgabenAddElemTypenToGruppe vorgaben = new VorgabenAddElemTypenToGruppe()
                    {
                        MitFlaechen = false,
                        MitEinzugsflaechen = false,
                        MitAngeschlElementen = false,
                        MitAussengebieten = false,
                        MitEinzeleinleitern = false
                    };
                    gruppe.ExecuteAddElementsAusListe(lstElementeMitNamen, vorgaben);
                }
            }
        }

        #endregion
    }
