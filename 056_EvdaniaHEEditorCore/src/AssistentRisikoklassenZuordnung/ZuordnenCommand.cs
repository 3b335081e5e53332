/*
 * Assigns the chosen risk class to nodes of the loaded system and can collect those nodes in a new
 * group. Execute gathers SchachtDO, SpeicherschachtDO and VersickerungselementDO nodes. It narrows
 * them by group, assignment state and node-type flags from the view model, then lets the
 * subclass's GetPrimaereAuswahl make the final choice. Finally it writes the class name to each
 * chosen node and calls CreateGroup. ExtranSystem and ViewModel must be set before use, and
 * results are reported through message boxes.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung.ViewModels;
using Evdania.HE_Editor.Core.Windows.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Evdania.HE_Editor.Core.AssistentRisikoklassenZuordnung
{
    public abstract class ZuordnenCommand : IZuordnenCommand, ICommand
    {
        protected abstract List<KnotenDO> GetPrimaereAuswahl(AssistentRisikoklassenViewModel viewModel, List<KnotenDO> input);

        public ExtranSystem ExtranSystem { get; set; }

        public AssistentRisikoklassenViewModel ViewModel { get; set; }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Doubles as validation: when a group is to be created, an empty name or one longer than
        /// 30 characters shows a warning and blocks the command, e.g. a 31-character name fails.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (ViewModel.GruppeErzeugen.GruppeErzeugenChecked)
            {
                if (string.IsNullOrEmpty(ViewModel.GruppeErzeugen.Name) || ViewModel.GruppeErzeugen.Name?.Length > 30)
                {
                    MessageBox.Show(Properties.ResourcesWpf.Gruppe0NameFehltOderIstZuLang, Properties.ResourcesWpf.AssistentRisikoklassenzuordnung, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            return true;
        }

        public void Execute(object parameter)
        {
            if (ViewModel == null)
            {
                return;
            }
            // Nothing happens unless a class with the selected name exists in the system.
            if (ExtranSystem.GetByName<RisikoklasseDO>(ViewModel.RisikoklasseSelected) == null)
            {
                return;
            }

            // Only these three node types are gathered; IsValidKnotenauswahl later keeps each one
            // only if its flag in KnotenAuswahl is set.
            var knoten = ExtranSystem.GetEnum<SchachtDO>().ToList<KnotenDO>();
            knoten.AddRange(ExtranSystem.GetEnum<SpeicherschachtDO>().ToList<KnotenDO>());
            knoten.AddRange(ExtranSystem.GetEnum<VersickerungselementDO>().ToList<KnotenDO>());

            // The generic filters run first, so GetPrimaereAuswahl receives the filtered list, or
            // null when the system has no such nodes at all.
            var auswahl = KnotenUndGruppenAuswahl(knoten);
            var primaereAuswahl = GetPrimaereAuswahl(ViewModel, auswahl);
            if (primaereAuswahl == null || primaereAuswahl.Count == 0)
            {
                ShowMeldungNothingFound();
                return;
            }
            Zuordnen(primaereAuswahl);
        }

        /// <summary>
        /// Returns null for a null or empty input; otherwise it filters in order by group, by
        /// assignment state and by node type.
        /// </summary>
        protected List<KnotenDO> KnotenUndGruppenAuswahl(List<KnotenDO> list)
        {
            if (list == null || list.Count == 0)
            {
                return null;
            }

            // An empty selection (the extra entry added in GruppenDo) or a name without a matching
            // group leaves the group filter off.
            GruppeDO gruppe = string.IsNullOrEmpty(ViewModel.KnotenAuswahl.GruppeSelected)
                ? null
                : ExtranSystem.GetByName<GruppeDO>(ViewModel.KnotenAuswahl.GruppeSelected);
            var auswahl = gruppe == null ? list : FilterGruppe(list, gruppe);
            if (ViewModel.NurUnzugeordnete)
            {
                // IsValidNurUnzugeordnete also drops nodes that do not implement
                // ISchachtLangzeitExt.
                auswahl = auswahl.FindAll(ent => IsValidNurUnzugeordnete(ent));
            }
            auswahl = auswahl.FindAll(ent => IsValidKnotenauswahl(ent));
            return auswahl;
        }

        /// <summary>
        /// Writes the selected class name to every node that implements ISchachtLangzeitExt, while
        /// the reported count is the size of the whole list.
        /// </summary>
        protected void Zuordnen(List<KnotenDO> zuzuordnen)
        {
            if (zuzuordnen == null || zuzuordnen.Count == 0)
            {
                ShowMeldungNothingFound();
                return;
            }

            zuzuordnen.ForEach(ent =>
            {
                if (ent is ISchachtLangzeitExt langzeit)
                {
                    langzeit.SchachtLangzeitExt_Risikoklasse = ViewModel.RisikoklasseSelected;
                }
            });
            ShowMeldung(zuzuordnen.Count);
            if (zuzuordnen.Count > 0)
            {
                CreateGroup(zuzuordnen, ViewModel.GruppeErzeugen);
            }
        }

        /// <summary>
        /// Creates a group only when creation is ticked, a name is given and no group of that name
        /// exists. If the name already exists, a message is shown and the nodes keep their new
        /// class but stay ungrouped.
        /// </summary>
        public void CreateGroup(List<KnotenDO> knoten, GruppeErzeugenViewModel gruppeErzeugen)
        {
            if (gruppeErzeugen?.GruppeErzeugenChecked != true)
            {
                return;
            }
            string name = gruppeErzeugen.Name;
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            if (ExtranSystem.GetByName<GruppeDO>(name) != null)
            {
                MessageBox.Show(string.Format(Properties.ResourcesWpf.Gruppe0SchonVorhanden, name));
                return;
            }

            var gruppe = new GruppeDO { Name = name, Kommentar = gruppeErzeugen.Kommentar };
            // The group is added to the system before members are attached, then validated and
            // shown in its dialog.
            ExtranSystem.AddNew(gruppe);
            if (knoten?.Count > 0)
            {
                knoten.ForEach(ent => gruppe.AddEntity(ent));
            }
            gruppe.Validate();
            gruppe.ShowDialog();
        }

        /// <summary>
        /// Keeps the group's members that are nodes and also in the current selection, in the
        /// group's order; selected nodes outside the group are dropped.
        /// </summary>
        protected List<KnotenDO> FilterGruppe(List<KnotenDO> auswahl, GruppeDO gruppe)
        {
            var list = new List<KnotenDO>();
            gruppe.GetElementListe().FindAll(x => x is KnotenDO).ToList().ForEach(ent =>
            {
                if (ent is KnotenDO knoten && auswahl.Contains(knoten))
                {
                    list.Add(knoten);
                }
            });
            return list;
        }

        /// <summary>
        /// Without the NurUnzugeordnete flag every ISchachtLangzeitExt passes; with it only those
        /// whose class is empty. Other objects never pass.
        /// </summary>
        protected bool IsValidNurUnzugeordnete(object knoten)
        {
            if (knoten is ISchachtLangzeitExt langzeit)
            {
                if (ViewModel.NurUnzugeordnete)
                {
                    return string.IsNullOrEmpty(langzeit.SchachtLangzeitExt_Risikoklasse);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// A SchachtDO needs the Schaechte flag and the flag for its Kanalart (SW for
        /// Schmutzwasser, RW for Regenwasser, MW for Mischwasser), and other Kanalart values are
        /// rejected. AuslassDO and unlisted types are always rejected.
        /// </summary>
        protected bool IsValidKnotenauswahl(KnotenDO knoten)
        {
            if (knoten is SchachtDO schacht)
            {
                if (!ViewModel.KnotenAuswahl.Schaechte)
                {
                    return false;
                }
                if (schacht.Kanalart == EKanalart.Schmutzwasser && ViewModel.KnotenAuswahl.SW)
                {
                    return true;
                }
                if (schacht.Kanalart == EKanalart.Regenwasser && ViewModel.KnotenAuswahl.RW)
                {
                    return true;
                }
                if (schacht.Kanalart == EKanalart.Mischwasser && ViewModel.KnotenAuswahl.MW)
                {
                    return true;
                }
                return false;
            }
            if (knoten is SpeicherschachtDO)
            {
                return ViewModel.KnotenAuswahl.Speicherschaechte;
            }
            if (knoten is AuslassDO)
            {
                return false;
            }
            if (knoten is VersickerungselementDO)
            {
                return ViewModel.KnotenAuswahl.Versickerungsschaechte;
            }
            return false;
        }

        protected void ShowMeldungNothingFound()
        {
            MessageBox.Show(Properties.ResourcesWpf.EsWurdenKeineKnotenGefundenDieDerAuswahlEntsprechen, Properties.ResourcesWpf.AssistentRisikoklassenzuordnung, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// The count is inserted into the resource text by string.Format.
        /// </summary>
        protected void ShowMeldung(int count)
        {
            MessageBox.Show(string.Format(Properties.ResourcesWpf.EsWurdenXKnotenZugeordnet, count), Properties.ResourcesWpf.AssistentRisikoklassenzuordnung, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
