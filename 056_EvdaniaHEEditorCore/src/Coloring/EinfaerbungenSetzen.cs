/*
 * Colours model objects in the network view from the conditions of an IEinfaerbung and removes
 * that colouring again. Einfaerben checks the input and lets each condition prepare its layer. It
 * then picks a builder by category and subcategory; the builder fills the shared _zuordnung map
 * (object to layer), sets each condition's AnzahlObjekte, raises AnzahlAktualisiert and passes the
 * map to INetzansichtEinfaerben. Aufheben recomputes the same object sets for the group,
 * rain-gauge and network-tracing subcategories and resets only those objects; any other
 * subcategory is reset as a whole. CreateGroup asks the user for a name and fills a new GruppeDO
 * with the objects found by network tracing.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

using Evdania.Extran.Database.Coloring;

using Evdania.Coloring;
using Evdania.Gis.Interfaces;
using System.Windows;
using Evdania.HE_Editor.Core.Windows.ViewModels;
using Evdania.HE_Editor.Core.Windows.Views;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
#endregion

namespace Evdania.HE_Editor.Core.Coloring
{
    #region  == Class EinfaerbungenSetzen (public) ==

    /// <summary>
    /// Adds the concrete colouring logic to the shared Evdania.Coloring base and provides group
    /// creation through IEinfaerbungenSetzenCreateGroup.
    /// </summary>
    public class EinfaerbungenSetzen : Evdania.Coloring.EinfaerbungenSetzen, IEinfaerbungenSetzen, IEinfaerbungenSetzenCreateGroup
    {

        #region Members
        /// <summary>
        /// Source of every model lookup used here (GetList, GetByName, GetBindingList, GetEnum),
        /// the IsGips switch, and the store that CreateGroup adds new groups to.
        /// </summary>
        protected ExtranSystem _extranSystem;
        /// <summary>
        /// Receives finished object-to-layer maps and reset requests. Nothing is drawn until one of
        /// its methods is called.
        /// </summary>
        protected INetzansichtEinfaerben _netzansichtEinfaerben;

        /// <summary>
        /// Returns whatever dictionary instance the field holds at the moment.
        /// EinfaerbenNetzverfolgung assigns a new dictionary instead of clearing the old one, so a
        /// reference read before such a call is not the one read after it.
        /// </summary>
        public object Zuordnung
        {
            get { return this._zuordnung; }
        }

        /// <summary>
        /// Each object can appear only once, so when several conditions match the same object, the
        /// first condition processed keeps it.
        /// </summary>
        protected Dictionary<ModellObjektDO, NamedColoredLayer> _zuordnung = new Dictionary<ModellObjektDO, NamedColoredLayer>();
        #endregion
        #region Constructor
        public EinfaerbungenSetzen(ExtranSystem extranSystem, INetzansichtEinfaerben netzansichtEinfaerben) 
        {
            this._extranSystem = extranSystem;
            this._netzansichtEinfaerben = netzansichtEinfaerben;
        }
        #endregion
        #region Methods
        #region Methods (public)



        /// <summary>
        /// Runs one colouring pass. Validation, layer preparation and dispatch happen in that
        /// order, because the builders read each condition's NamedColoredLayer.
        /// </summary>
        public void Einfaerben(IEinfaerbung einfaerbung)
        {
            // Any result other than Ok ends the call quietly, with no colouring change and no
            // event.
            EFehlerEinfaerbung err = CheckEinfaerbung(einfaerbung);
            if (err != EFehlerEinfaerbung.Ok)
                return;

            // Only Einfaerbung2DO instances are processed. Other IEinfaerbung implementations pass
            // the check above but are then ignored.
            Einfaerbung2DO einfaerbungExt = einfaerbung as Einfaerbung2DO;
            if (einfaerbungExt == null)
                return;

            // Conditions of any other type are skipped here and keep whatever layer they already
            // had.
            foreach (IEinfaerbeBedingung bedingung in einfaerbung.EinfaerbeBedingungen)
            {
                if (bedingung is EinfaerbeBedingung2DO einfaerbeBedingung)
                    einfaerbeBedingung.SetNamedColoredLayer();
            }

            // Categories not listed below leave the map and the view unchanged.
            switch (einfaerbung.Kategorie)
            {
                case EKategorie.Bestand:
                case EKategorie.Flaechen:
                case EKategorie.Einzugsflaechen:
                case EKategorie.AnAllen:
                case EKategorie.An:
                case EKategorie.Aus:
                case EKategorie.Selektierung:
                    // For all the listed categories, the subcategory picks the builder: group
                    // membership, rain-gauge assignment of edges, or a property comparison as the
                    // fallback.
                    if (einfaerbung.SubKategorie == ESubKategorie.BestandGruppe)
                    {
                        this.EinfaerbenBestandGruppe(einfaerbungExt);
                    }
                    else if (einfaerbung.SubKategorie == ESubKategorie.KanteRegenschreiberzuordnung)
                    {
                        this.EinfaerbenKanteRegenschreiberzuordnung(einfaerbungExt);
                    }
                    else
                    {
                        this.EinfaerbenBestand(einfaerbungExt);
                    }
                    break;
                case EKategorie.Netzverfolgung:
                    this.EinfaerbenNetzverfolgung(einfaerbungExt);
                    break;
            }
        }

        /// <summary>
        /// Removes the colouring that one IEinfaerbung applied. The three special subcategories
        /// need their object sets recomputed, because the view is reset per object rather than per
        /// subcategory.
        /// </summary>
        public void Aufheben(IEinfaerbung einfaerbung)
        {
            switch (einfaerbung.SubKategorie)
            {
                case ESubKategorie.BestandGruppe:
                    ResetBestandGruppe(einfaerbung as Einfaerbung2DO);
                    break;
                case ESubKategorie.Netzverfolgung:
                    ResetNetzverfolgung(einfaerbung as Einfaerbung2DO);
                    break;
                case ESubKategorie.KanteRegenschreiberzuordnung:
                    ResetKanteRegenschreiberzuordnung(einfaerbung as Einfaerbung2DO);
                    break;
                default:
                    // Every other subcategory is reset wholesale by the view.
                    this._netzansichtEinfaerben.ResetColor(einfaerbung.SubKategorie);
                    break;
            }

        }

        /// <summary>
        /// Clears all colouring in the view, whatever subcategory or object it belongs to.
        /// </summary>
        public void Aufheben()
        {
            this._netzansichtEinfaerben.ResetColor();
        }

        /// <summary>
        /// Creates a group from the current network-tracing result. Only an Einfaerbung2DO triggers
        /// anything.
        /// </summary>
        public void CreateGroup(IEinfaerbung einfaerbung)
        {
            Einfaerbung2DO einfaerbungExt = einfaerbung as Einfaerbung2DO;
            if (einfaerbungExt != null)
            {
                // Null means the dialog was cancelled. An empty name is treated the same way, so
                // no group is created in either case.
                string groupName = GetGroupName();
                if (String.IsNullOrEmpty(groupName))
                    return;

                // Group names must be unique. If the name already exists, a message is shown and
                // nothing is added.
                if (this._extranSystem.GetByName<GruppeDO>(groupName) != null)
                {
                    System.Windows.Forms.MessageBox.Show(String.Format(ResourcesWpf.Gruppe0SchonVorhanden, groupName));
                    return;
                }

                GruppeDO grp = new GruppeDO() { Name = groupName };
                // The group is added before it is filled. If the trace finds no objects, the group
                // stays in the system empty and no dialog opens.
                this._extranSystem.AddNew(grp);

                var netzverfolgungZuordnung = GetNetzverfolgungZuordnung(einfaerbungExt);
                // The null-conditional check only guards the count; GetNetzverfolgungZuordnung
                // returns an empty dictionary rather than null.
                if (netzverfolgungZuordnung?.Count > 0)
                {
                    foreach (var item in netzverfolgungZuordnung)
                        grp.AddEntity(item.Key);

                    // Validate runs after all traced objects are added, so the dialog opens on the
                    // complete membership.
                    grp.Validate();
                    grp.ShowDialog();
                }

            }
        }

        /// <summary>
        /// Shows the name dialog with a suggested name and returns the edited name, or null when
        /// the dialog is not confirmed.
        /// </summary>
        private string GetGroupName()
        {
            GetGroupNameViewModel dlgModel = new GetGroupNameViewModel();
            WndGetGroupName dlg = new WndGetGroupName();
            dlg.DataContext = dlgModel;
            dlgModel.Window = dlg;
            // The suggestion is the abbreviation resource, a space, and the current time as
            // day.month.two-digit year and hour:minute.
            dlgModel.GroupName = ResourcesWpf.NetzverfolgungAbkrz + " " + DateTime.Now.ToString("dd.MM.yy HH:mm");
            bool? dlgResult = dlg.ShowDialog();
            // ShowDialog returns a nullable bool. Only true counts as confirmed; false and null
            // both give null.
            if (dlgResult == true)
            {
                return dlgModel.GroupName;
            }
            return null;
        }


        #endregion Methods (public)
        #region Methods (protected)



        /// <summary>
        /// Colours objects of one class by a property test. The condition type decides which
        /// comparison runs, and the subcategory decides whether the result reaches the view.
        /// </summary>
        private void EinfaerbenBestand(Einfaerbung2DO einfaerbung)
        {
            // The wrapper supplies the class name used to fetch the candidate objects.
            var einfaerbungHEE = new EinfaerbungHeEditor(einfaerbung);
            // This check comes before Clear, so with no conditions the previous map is kept and no
            // event is raised.
            if (einfaerbung.EinfaerbeBedingungen == null)
                return;
            this._zuordnung.Clear();
            var list = _extranSystem.GetList(einfaerbungHEE.KlassenName, true);
            // A TypBedingung value not listed here leaves the map empty. The event still fires and
            // the empty map may still be sent to the view.
            switch (einfaerbung.TypBedingung)
            {
                case ETypBedingung.Wertebereich:
                    this.EinfaerbenBestandIntervall(einfaerbung, list);
                    break;
                case ETypBedingung.Enum:
                    this.EinfaerbenBestandEnum(einfaerbung, list);
                    break;
                case ETypBedingung.String:
                    this.EinfaerbenBestandString60(einfaerbung, list);
                    break;
                case ETypBedingung.Boolean:
                    this.EinfaerbenBestandBoolean(einfaerbung, list);
                    break;
            }

            // The counts are reported for every subcategory. The map is sent to the view only for
            // the subcategories listed below; others are computed and counted but not drawn.
            if (this.AnzahlAktualisiert != null)
                this.AnzahlAktualisiert(einfaerbung);
            switch (einfaerbung.SubKategorie)
            {
                case ESubKategorie.Kante:
                case ESubKategorie.Knoten:
                case ESubKategorie.Einzelfl:
                case ESubKategorie.EinzugsFl:
                case ESubKategorie.BestandForReal:
                case ESubKategorie.BestandAutoColor:
                case ESubKategorie.Temperatur:
                case ESubKategorie.Geschwindigkeit:
                case ESubKategorie.Wasserstand:
                    this._netzansichtEinfaerben.Einfaerben(this._zuordnung);
                    break;
            }
        }

        /// <summary>
        /// Colours the members of named groups. Each condition's String60 is a group name, and its
        /// layer applies to every accepted member.
        /// </summary>
        private void EinfaerbenBestandGruppe(Einfaerbung2DO einfaerbung)
        {
            this._zuordnung.Clear();

            foreach (IEinfaerbeBedingung einfaerbeBedingung in einfaerbung.EinfaerbeBedingungen)
            {
                // The count starts at zero for each condition, so it reflects only objects this
                // condition actually claimed. Objects already taken by an earlier condition are
                // not counted.
                einfaerbeBedingung.AnzahlObjekte = 0;
                string gruppenName = einfaerbeBedingung.String60;
                GruppeDO gruppe = _extranSystem.GetByName<GruppeDO>(gruppenName);
                BindingList<GruppenzuordnungDO> listeGrZuord = new BindingList<GruppenzuordnungDO>();
                // ... Wenn Metagruppe => Für jeden ModellElement diese Gruppen 
                if (gruppe != null && gruppe.IstMetagruppe)
                {
                    foreach (GruppeDO grp in gruppe.GetMetagruppe().Gruppen)
                    {
                        _extranSystem.GetList<GruppenzuordnungDO>(gz => gz.GruppeRef == grp).ForEach(gzo => listeGrZuord.Add(gzo));
                    }
                }
                // ...Else
                else
                {
                    // This replaces the empty list created above. If no group by that name exists,
                    // the name query can still find assignments.
                    listeGrZuord = _extranSystem.GetBindingList<GruppenzuordnungDO>(gz => gz.Gruppe.Equals(gruppenName));
                }

                foreach (GruppenzuordnungDO item in listeGrZuord)
                {
                    if (item.ElementRef != null)
                    {
                        // For category Aus, anything other than a polygon FlaecheDO is skipped,
                        // including other area types.
                        if (einfaerbung.Kategorie == EKategorie.Aus)
                        {
                            // Aussengebiete nur als Polygon einfaerben, also nur FlaecheDO::Polygonflaeche = true
                            FlaecheDO flaeche = item.ElementRef as FlaecheDO;
                            if (flaeche == null || !flaeche.Polygonflaeche)
                            {
                                continue;
                            }
                        }
                        // Only these object kinds can be coloured. Rain gauges are accepted only
                        // when the system reports IsGips.
                        if (item.ElementRef is ElementDO || item.ElementRef is AussengebietDO || item.ElementRef is IFlaeche || (item.ElementRef is RegenschreiberDO && _extranSystem.IsGips))
                        {
                            ModellObjektDO entElementDO = item.ElementRef as ModellObjektDO;
                            if (entElementDO != null)
                            {
                                // First condition wins. For example, an element in both group A
                                // (first condition) and group B keeps A's layer, and only A's
                                // count rises.
                                if (!this._zuordnung.ContainsKey(entElementDO))
                                {
                                    this._zuordnung.Add(entElementDO, einfaerbeBedingung.NamedColoredLayer);
                                    einfaerbeBedingung.AnzahlObjekte++;
                                }
                            }
                        }
                    }
                }
            }

            AnzahlAktualisiert?.Invoke(einfaerbung);
            // Only An and Aus send the map to the view. Other categories update the counts only.
            if (einfaerbung.Kategorie == EKategorie.An)
                this._netzansichtEinfaerben.Einfaerben(this._zuordnung);
            else if (einfaerbung.Kategorie == EKategorie.Aus) //Damit wird die Färbung auch in die Kartensicht übermittelt.
                this._netzansichtEinfaerben.Einfaerben(this._zuordnung);
        }


        /// <summary>
        /// Colours pipes by the rain gauge assigned to them. Each condition's String60 is compared
        /// with RohrDO.Regenschreiberzuordnung, and first match wins as with groups.
        /// </summary>
        private void EinfaerbenKanteRegenschreiberzuordnung(Einfaerbung2DO einfaerbung)
        {
            this._zuordnung.Clear();

            foreach (IEinfaerbeBedingung einfaerbeBedingung in einfaerbung.EinfaerbeBedingungen)
            {
                einfaerbeBedingung.AnzahlObjekte = 0;
                string regenschrName = einfaerbeBedingung.String60;
                foreach (RohrDO rohr in this._extranSystem.GetList<RohrDO>().Where(x => x.Regenschreiberzuordnung.Equals(regenschrName)))
                {
                    if (!this._zuordnung.ContainsKey(rohr))
                    {
                        this._zuordnung.Add(rohr, einfaerbeBedingung.NamedColoredLayer);
                        einfaerbeBedingung.AnzahlObjekte++;
                    }
                }
            }

            AnzahlAktualisiert?.Invoke(einfaerbung);
            // Only category An pushes this map to the view.
            if (einfaerbung.Kategorie == EKategorie.An)
                this._netzansichtEinfaerben.Einfaerben(this._zuordnung);
        }


        /// <summary>
        /// Collects exactly the objects EinfaerbenBestandGruppe would colour, using the same
        /// metagroup expansion, Aus polygon filter and type filter. Only those objects are reset.
        /// </summary>
        private void ResetBestandGruppe(Einfaerbung2DO einfaerbung)
        {
            List<ModellObjektDO> listeModellObjekte = new List<ModellObjektDO>();

            foreach (IEinfaerbeBedingung einfaerbeBedingung in einfaerbung.EinfaerbeBedingungen)
            {
                string gruppenName = einfaerbeBedingung.String60;
                // Reset expands members of a meta group in the same way as when colouring.
                GruppeDO gruppe = _extranSystem.GetByName<GruppeDO>(gruppenName);
                IEnumerable<GruppenzuordnungDO> zuordnungen;
                // The metagroup members are materialised with ToList, so the lookups run once
                // before the loop below.
                if (gruppe != null && gruppe.IstMetagruppe)
                    zuordnungen = gruppe.GetMetagruppe().Gruppen.SelectMany(grp => _extranSystem.GetList<GruppenzuordnungDO>(gz => gz.GruppeRef == grp)).ToList();
                else
                    zuordnungen = this._extranSystem.GetEnum<GruppenzuordnungDO>(gz => gz.Gruppe.Equals(gruppenName));
                foreach (GruppenzuordnungDO item in zuordnungen)
                {
                    if (item.ElementRef != null)
                    {
                        if (einfaerbung.Kategorie == EKategorie.Aus)
                        {
                            // Aussengebiete nur als Polygon einfaerben, also nur FlaecheDO::Polygonflaeche = true
                            FlaecheDO flaeche = item.ElementRef as FlaecheDO;
                            if (flaeche == null || !flaeche.Polygonflaeche)
                            {
                                continue;
                            }
                        }
                        if (item.ElementRef is ElementDO ||
                            item.ElementRef is AussengebietDO ||
                            item.ElementRef is IFlaeche ||
                            (item.ElementRef is RegenschreiberDO && _extranSystem.IsGips))
                        {
                            ModellObjektDO entElementDO = item.ElementRef as ModellObjektDO;

                            if (entElementDO != null)
                            {
                                // The list is kept free of duplicates, so an object in several
                                // groups is reset once.
                                if (!listeModellObjekte.Contains(entElementDO))
                                {
                                    listeModellObjekte.Add(entElementDO);
                                }
                            }
                        }
                    }
                }
            }

            // Only the collected objects are reset. Colouring of other objects in the view is left
            // as it is.
            this._netzansichtEinfaerben.ResetColor(listeModellObjekte);
        }

        /// <summary>
        /// Mirrors EinfaerbenKanteRegenschreiberzuordnung. It resets every pipe matching any
        /// condition, whatever the category.
        /// </summary>
        private void ResetKanteRegenschreiberzuordnung(Einfaerbung2DO einfaerbung)
        {
            List<ModellObjektDO> listeModellObjekte = new List<ModellObjektDO>();

            foreach (IEinfaerbeBedingung einfaerbeBedingung in einfaerbung.EinfaerbeBedingungen)
            {
                string rsName = einfaerbeBedingung.String60;
                foreach (RohrDO item in this._extranSystem.GetList<RohrDO>().Where(x => x.Regenschreiberzuordnung.Equals(rsName)))
                {
                    if (!listeModellObjekte.Contains(item))
                    {
                        listeModellObjekte.Add(item);
                    }
                }
            }

            this._netzansichtEinfaerben.ResetColor(listeModellObjekte);
        }
        /// <summary>
        /// Adds each object whose property lies in a condition's Von..Bis range, as judged by
        /// CheckEinfaerbePropertyIntervall. The Tag must be a TypEinfaerben that names the property
        /// to test.
        /// </summary>
        private void EinfaerbenBestandIntervall(IEinfaerbung einfaerbung, List<IBusinessEntity> list)
        {
            foreach (IEinfaerbeBedingung einfaerbeBedingung in einfaerbung.EinfaerbeBedingungen)
            {
                double von = einfaerbeBedingung.Von;
                double bis = einfaerbeBedingung.Bis;
                einfaerbeBedingung.AnzahlObjekte = 0;

                // This return leaves the whole method, not just the current condition. The current
                // condition's count has already been set to zero at that point.
                if (!(einfaerbung.Tag is TypEinfaerben it))
                    return;

                foreach (var item in list)
                {
                    if (!(item is ModellObjektDO ent))
                        continue;
                    // Non-polygon areas are skipped for every category here, not only for Aus.
                    if (ent is FlaecheDO flaeche && !flaeche.Polygonflaeche)
                        continue;
                    // Only the range builder applies this extra filter on GipsEinzugsflaecheDO
                    // objects.
                    if (ShouldSkipEFByTypeAndEinfaerbung(ent, einfaerbung))
                        continue;
                    if (EinfaerbenAssistentManager.CheckEinfaerbePropertyIntervall(it, ent, von, bis))
                    {
                        AddToZuordnung(ent, einfaerbeBedingung);
                    }
                }
            }
        }
        /// <summary>
        /// Returns true for a GipsEinzugsflaecheDO that does not fit the area kind named by
        /// InternerName. For example, with "Flächengröße [ha] TwEF" and IsTwEinzugsflaeche false,
        /// the area is skipped. Any other object type, or any other name, gives false.
        /// </summary>
        private bool ShouldSkipEFByTypeAndEinfaerbung(ModellObjektDO ent, IEinfaerbung einfaerbung)
        {
            if (!(ent is GipsEinzugsflaecheDO gef))
                return false;

            if (einfaerbung.InternerName == "BerechneterBefestigungsgrad" || einfaerbung.InternerName == "Flächengröße [ha] HFEF")
            {
                if (!gef.IsHaltungsflaeche && !gef.IsEinzugsflaeche)
                    return true;
            }

            if (einfaerbung.InternerName == "Flächengröße [ha] TwEF")
            {
                if (!gef.IsTwEinzugsflaeche)
                    return true;
            }

            return false;
        }
        /// <summary>
        /// Works like the range builder but tests the condition's Enum value with
        /// CheckEinfaerbePropertyEnum, and applies no Gips area filter.
        /// </summary>
        private void EinfaerbenBestandEnum(IEinfaerbung einfaerbung, List<IBusinessEntity> list)
        {
            foreach (IEinfaerbeBedingung einfaerbeBedingung in einfaerbung.EinfaerbeBedingungen)
            {
                int enu = einfaerbeBedingung.Enum;
                einfaerbeBedingung.AnzahlObjekte = 0;

                if (!(einfaerbung.Tag is TypEinfaerben it))
                    return;

                foreach (var item in list)
                {
                    if (!(item is ModellObjektDO ent))
                        continue;
                    if (ent is FlaecheDO flaeche && !flaeche.Polygonflaeche)
                        continue;
                    if (EinfaerbenAssistentManager.CheckEinfaerbePropertyEnum(it, ent, enu))
                    {
                        AddToZuordnung(ent, einfaerbeBedingung);
                    }
                }
            }
        }

        /// <summary>
        /// Works like the range builder but tests the condition's String60 text with
        /// CheckEinfaerbePropertyString60.
        /// </summary>
        private void EinfaerbenBestandString60(IEinfaerbung einfaerbung, List<IBusinessEntity> list)
        {
            foreach (IEinfaerbeBedingung einfaerbeBedingung in einfaerbung.EinfaerbeBedingungen)
            {
                string str60 = einfaerbeBedingung.String60;
                einfaerbeBedingung.AnzahlObjekte = 0;

                if (!(einfaerbung.Tag is TypEinfaerben it))
                    return;

                foreach (var item in list)
                {
                    if (!(item is ModellObjektDO ent))
                        continue;
                    if (ent is FlaecheDO flaeche && !flaeche.Polygonflaeche)
                        continue;
                    if (EinfaerbenAssistentManager.CheckEinfaerbePropertyString60(it, ent, str60))
                    {
                        AddToZuordnung(ent, einfaerbeBedingung);
                    }
                }
            }
        }

        /// <summary>
        /// Works like the range builder but tests the condition's Bool value with
        /// CheckEinfaerbePropertyBoolean.
        /// </summary>
        private void EinfaerbenBestandBoolean(IEinfaerbung einfaerbung, List<IBusinessEntity> list)
        {
            foreach (IEinfaerbeBedingung einfaerbeBedingung in einfaerbung.EinfaerbeBedingungen)
            {
                bool boo = einfaerbeBedingung.Bool;
                einfaerbeBedingung.AnzahlObjekte = 0;

                if (!(einfaerbung.Tag is TypEinfaerben it))
                    return;

                foreach (var item in list)
                {
                    if (!(item is ModellObjektDO ent))
                        continue;
                    if (ent is FlaecheDO flaeche && !flaeche.Polygonflaeche)
                        continue;
                    if (EinfaerbenAssistentManager.CheckEinfaerbePropertyBoolean(it, ent, boo))
                    {
                        AddToZuordnung(ent, einfaerbeBedingung);
                    }
                }
            }
        }
        /// <summary>
        /// Shared first-wins insert for the property builders. If conditions A and B both match an
        /// object, A processed first claims it and B's AnzahlObjekte does not change.
        /// </summary>
        private void AddToZuordnung(ModellObjektDO ent, IEinfaerbeBedingung einfaerbeBedingung)
        {
            if (!this._zuordnung.ContainsKey(ent))
            {
                this._zuordnung.Add(ent, einfaerbeBedingung.NamedColoredLayer);
                einfaerbeBedingung.AnzahlObjekte++;
            }
        }

        /// <summary>
        /// Replaces the map with a fresh trace result. If the result is empty, the view is not
        /// called and Zuordnung is left as an empty map.
        /// </summary>
        private void EinfaerbenNetzverfolgung(Einfaerbung2DO einfaerbung)
        {
            this._zuordnung = GetNetzverfolgungZuordnung(einfaerbung);
            if (this._zuordnung?.Count > 0)
            {
                this._netzansichtEinfaerben.Einfaerben(this._zuordnung);
            }
        }

        /// <summary>
        /// Traces the network from one named edge. Only the first condition is read: Bool gives the
        /// direction, Enum gives the stop flags and String60 gives the start edge name.
        /// </summary>
        private Dictionary<ModellObjektDO, NamedColoredLayer> GetNetzverfolgungZuordnung(Einfaerbung2DO einfaerbung)
        {
            var zuordnung = new Dictionary<ModellObjektDO, NamedColoredLayer>();

            // With no conditions, an empty dictionary is returned, never null, which callers
            // depend on for their Count checks.
            if (einfaerbung.EinfaerbeBedingungen == null || einfaerbung.EinfaerbeBedingungen?.Count == 0)
                return zuordnung;

            var bedingung = einfaerbung.EinfaerbeBedingungen[0];
            // True traces upwards (Oben) and false traces downwards (Unten).
            ERichtung richtung = bedingung.Bool ? ERichtung.Oben : ERichtung.Unten;

            GetNetzverfolgungStopAt(bedingung.Enum, out var stopAtSoBauwerk, out var subnetz);

            var kante = _extranSystem.GetByName<KanteDO>(bedingung.String60, false);

            // The pattern also rejects null, so an unknown edge name gives an empty map.
            if (kante is KanteDO rohr)
            {
                var listRohre = new SubNetzValidator(_extranSystem).GetKantenOberUnterhalb(rohr, stopAtSoBauwerk, subnetz, richtung);
                foreach (var item in listRohre)
                {
                    // The trace may return the same edge more than once; only its first occurrence
                    // is added.
                    if (!zuordnung.ContainsKey(item))
                    {
                        zuordnung.Add(item, bedingung.NamedColoredLayer);
                    }
                }
            }

            return zuordnung;
        }

        /// <summary>
        /// Repeats the trace from the first condition and resets the edges it finds. If the network
        /// changed since colouring, this set can differ from what was coloured. No reset call is
        /// made when the edge is not found.
        /// </summary>
        private void ResetNetzverfolgung(Einfaerbung2DO einfaerbung)
        {
            List<ModellObjektDO> listeModellObjekte = new List<ModellObjektDO>();

            if (einfaerbung.EinfaerbeBedingungen == null || einfaerbung.EinfaerbeBedingungen.Count == 0)
                return;


            var bedingung = einfaerbung.EinfaerbeBedingungen[0];
            ERichtung richtung = bedingung.Bool ? ERichtung.Oben : ERichtung.Unten;

            GetNetzverfolgungStopAt(bedingung.Enum, out var stopAtSoBauwerk, out var subnetz);

            var kante = _extranSystem.GetByName<KanteDO>(bedingung.String60, false);
            if (kante is KanteDO rohr)
            {
                var listRohre = new SubNetzValidator(_extranSystem).GetKantenOberUnterhalb(rohr, stopAtSoBauwerk, subnetz, richtung);
                foreach (var item in listRohre)
                {
                    if (!listeModellObjekte.Contains(item))
                    {
                        listeModellObjekte.Add(item);
                    }
                }

                this._netzansichtEinfaerben.ResetColor(listeModellObjekte);
            }
        }

        /// <summary>
        /// Turns the stored Enum into the two trace flags: 4 sets subnetz, 2 sets stopAtSoBauwerk,
        /// and every other value leaves both false. The two flags are never both true.
        /// </summary>
        private void GetNetzverfolgungStopAt(int bedingungEnum, out bool stopAtSoBauwerk, out bool subnetz)
        {
            stopAtSoBauwerk = false;
            subnetz = false;
            switch (bedingungEnum)
            {
                case 4:
                    subnetz = true;
                    break;
                case 2:
                    stopAtSoBauwerk = true;
                    break;
            }
        }
        #endregion Methods (protected)
        #endregion Methods
        /// <summary>
        /// Raised after each group, rain-gauge or property pass with the processed IEinfaerbung, so
        /// listeners can read the updated AnzahlObjekte. Network tracing does not raise it.
        /// </summary>
        public event AnzahlAktualisiert AnzahlAktualisiert;
    }
    #endregion  == Class EinfaerbungenSetzen (public) ==
}
