using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    ///     Entitätsobjekt für die Tabelle Gruppe.
    /// </summary>
    [Serializable]
    [Description("")]
    [DBModel("Gruppe", true)]
    [ResultOutput("Gruppe", true)]
    public class GruppeDO : ModellObjektDO, IComparable
    {
        static GruppeDO()
        {
            // The rule checks that Name is unique when a group is inserted.
            ruleGruppe = new ValidationRule<GruppeDO>(entity => ruleGruppe.Validate(entity, entity.Name),
                new CheckElement[] { new CheckUnique<GruppeDO> { Typ = ValidationType.Error } },
                "ruleGruppe".GetHashCode(), "");
        }

        public GruppeDO()
        {
        }

        public override int GetHelpId()
        {
            return 0;
        }

        #region Standard-Attribute der Datenbank - Felder aus der Basisklasse

        protected bool m_Aktiv;
        protected bool m_AktivOld;

        protected bool? m_Metagruppe;
        protected bool? m_MetagruppeOld;

        /// <summary>
        ///     Anzahl Elemente
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("GruppeDO_AnzahlElems", -1, false, true, true, true, false, -1, true)]
        public long AnzahlElems
        {
            get { return CalcAnzahlElems(); }
        }

        /// <summary>
        ///     Kennzeichnet die aktive Gruppe
        /// </summary>
        [DBModel("bool")]
        [Description("Kennzeichnet die aktive Gruppe")]
        [EvdaniaMetaData("GruppeDO_Aktiv", -1, false, true, false, false, false, -1, true)]
        public bool Aktiv
        {
            get { return m_Aktiv; }
            set
            {
                var raise = false;
                // Notifications are raised only on a real change, as Started, then Changed, then
                // Finished.
                if (value != m_Aktiv)
                {
                    SetModified();
                    m_Aktiv = value;
                    raise = true;
                }

                if (raise)
                    NotifyPropertyChangedStarted("Aktiv");
                if (raise)
                {
                    NotifyPropertyChanged("Aktiv");
                    NotifyPropertyChangedFinished("Aktiv");
                }
            }
        }

        /// <summary>
        ///     Metagruppe
        /// </summary>
        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("")]
        [EvdaniaMetaData("GruppeDO_Metagruppe", -1, true, false, false, false, false, -1, true)]
        public bool? Metagruppe
        {
            get { return m_Metagruppe; }
            set
            {
                var raise = false;
                if (value != m_Metagruppe)
                {
                    SetModified();
                    m_Metagruppe = value;
                    raise = true;
                }

                if (raise)
                    NotifyPropertyChangedStarted("Metagruppe");
                if (raise)
                {
                    NotifyPropertyChanged("Metagruppe");
                    NotifyPropertyChangedFinished("Metagruppe");
                }
            }
        }

        protected override bool ResultOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "Gruppe"; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Metagruppe"].Value = Metagruppe;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Original_Id exists only on commands that carry it. Inserts without that parameter
            // skip this line.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Aktiv"].Value = Aktiv;
            command.Parameters["@Metagruppe"].Value = Metagruppe;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;

            command.ExecuteNonQuery();
        }

        protected override void Copy2Old()
        {
            m_AktivOld = m_Aktiv;
            m_MetagruppeOld = m_Metagruppe;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            sq = sp;
        }

        protected override void CopyFromOld()
        {
            Aktiv = m_AktivOld;
            Metagruppe = m_MetagruppeOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Result output writes only name, meta flag, comment and timestamp. The model output
            // also writes the active flag and colour data.
            if (typeof (DBAttributeTyp) == typeof (ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }

            ExecuteDbCommandStamm(command);
        }

        #endregion

        #region Dialogvalidierung

        public static ValidationRule<GruppeDO> ruleGruppe;

        public override bool Validate()
        {
            var valid = base.Validate();

            valid &= ruleGruppe.IsValid(this);

            return valid;
        }

        public override bool ValidateClass()
        {
            var valid = base.ValidateClass();

            valid &= ruleGruppe.IsValid(this);

            return valid;
        }

        #endregion

        #region Busines Logik

        /// <summary>
        /// Anzahl der Elemente in der Gruppe
        /// </summary>
        /// <returns>Anzahl</returns>
        public long CalcAnzahlElems()
        {
            // Counts the assignments in ListRefs. Any exception while enumerating is swallowed and
            // yields the count reached so far.
            long count = 0;
            try
            {
                foreach (var ent in ListRefs)
                {
                    if (ent is GruppenzuordnungDO)
                    {
                        count++;
                    }
                }
            }
            catch (Exception)
            {
            }

            return count;
        }

        /// <summary>
        /// Zeitsparende Suche bei grossen Gruppen in den es je Element zu schaun gilt
        /// </summary>
        private HashSet<BusinessEntity> elementeHashSet;

        /// <summary>
        ///     Suchhilfe vorbereiten und Hashset aufbauen
        /// </summary>
        public void PrepareSearch()
        {
            // Rebuilds the lookup from the current assignments. Search needs this to have run
            // first, otherwise elementeHashSet is null.
            elementeHashSet = new HashSet<BusinessEntity>();
            foreach (var entity in ListRefs)
                if (entity is GruppenzuordnungDO)
                    elementeHashSet.Add((entity as GruppenzuordnungDO).ElementRef);
        }

        /// <summary>
        ///     Enthält->
        ///     Suchhilfe nutzt eine Hashmenge statt GUIDs zu prüfen
        /// </summary>
        /// <returns>enthält ja/nein</returns>
        public bool Search(BusinessEntity element)
        {
            return elementeHashSet.Contains(element);
        }

        /// <summary>
        ///     Prüft ob ein Element dieser Gruppe zugeordnet ist.
        /// </summary>
        public bool Contains(IBusinessEntity element)
        {
            if (element == null)
                return false;

            // Checks from the element's side, using the element's assignments, whether any of them
            // points to this group.
            foreach (var gz in element.ListRefs.OfType<GruppenzuordnungDO>())
            {
                if (gz.GruppeRef == this)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Standard Tostring der Klasse
        /// </summary>
        /// <returns>Name</returns>
        public override string ToString()
        {
            return Name;
        }

        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);

            if(property == "Aktiv" && Aktiv)
            {
                // Making this group active clears Aktiv on every other active group, so at most
                // one group stays active. Each of those setters raises its own change
                // notification, but with Aktiv false this branch does not run again for them.
                var groups = this.evdaniaSystem.GetList<GruppeDO>(g => g.Aktiv && g != this);
                
                groups.ForEach(g => g.Aktiv = false);
            }
        }

        #region Methoden für Entwässerungwerkzeug/Sonderbauwerk Neu

        /// <summary>
        /// Erfragt eine Liste der Zuordnungen für Flächen, die an den gewählten Kanten angeschlossen sind.
        /// </summary>
        /// <param name="gzoAusgewaehlteKanten">Gruppenzuordnungseinträge, welche die potenziellen Kanten enthalten</param>
        /// <returns>Liste von Zuordnungen zu Flächen</returns>
        public List<GruppenzuordnungDO> GetZugeordnungenMitFlaechen(List<GruppenzuordnungDO> gzoAusgewaehlteKanten)
        {
            List<GruppenzuordnungDO> gzoAngeschlosseneFlaechen = new List<GruppenzuordnungDO>();
            Type kantenTyp = typeof (KanteDO);

            foreach (var gzoA in gzoAusgewaehlteKanten)
            {
                // Only assignments whose element is a pipe or a pipe subclass are expanded into
                // their connected areas.
                if (gzoA.ElementRef != null &&
                    (gzoA.ElementRef.GetType() == kantenTyp ||
                     gzoA.ElementRef.GetType().IsSubclassOf(kantenTyp)))
                {
                    AddZugeordnungenMitFlaechen(gzoA.ElementRef as KanteDO, gzoAngeschlosseneFlaechen);
                }
            }

            return gzoAngeschlosseneFlaechen;
        }

        /// <summary>
        /// Erfragt eine Liste mit Rohren, die in der Gruppe liegen.
        /// </summary>
        /// <returns>Liste von Rohren</returns>
        public List<RohrDO> GetRohrListe()
        {
            List<RohrDO> rohrListe = new List<RohrDO>();

            foreach (GruppenzuordnungDO gz in ListRefs.OfType<GruppenzuordnungDO>())
            {
                if (gz.ElementRef is RohrDO)
                {
                    rohrListe.Add((RohrDO) gz.ElementRef);
                }
            }
            return rohrListe;
        }

        public List<RohrDO> GetAktiveHaltungen()
        {
            List<RohrDO> rohrListe = new List<RohrDO>();

            foreach (GruppenzuordnungDO gz in ListRefs.OfType<GruppenzuordnungDO>())
            {
                var rohr = gz.ElementRef as RohrDO;

                // Only exact RohrDO instances count, not subclasses. Pipes whose planning status
                // is demolition or planned are left out.
                if (rohr != null && rohr.GetType() == typeof (RohrDO) &&
                    rohr.Planungsstatus != Simulation.EPlanungsstatus.Verfuellt
                    && rohr.Planungsstatus != Simulation.EPlanungsstatus.Geplant)
                {
                    rohrListe.Add((RohrDO) gz.ElementRef);
                }
            }
            return rohrListe;
        }

        /// <summary>
        /// Erfragt eine Liste mit den Objekten vom Type T, die in der Gruppe liegen.
        /// </summary>
        /// <returns>Liste von Objekten vom Type T</returns>
        public List<T> GetList<T>() where T : ModellObjektDO
        {
            var list = new List<T>();
            // Unlike the other lists, this one queries the whole system for this group's
            // assignments instead of reading ListRefs.
            var zuordnungen = this.evdaniaSystem.GetList<GruppenzuordnungDO>(gz => gz.GruppeRef != null ? gz.GruppeRef.Equals(this) : false);

            foreach (var zuordnung in zuordnungen)
            {
                if(zuordnung.ElementRef is T)
                {
                    list.Add((T)zuordnung.ElementRef);
                }
            }

            return list;
        }

        /// <summary>
        /// Erfragt eine BindungList mit den Rohren, die in der Gruppe liegen.
        /// </summary>
        /// <returns>Liste von Rohren</returns>
        public BindingList<RohrDO> GetRohrBindingList()
        {
            BindingList<RohrDO> rohrListe = new BindingList<RohrDO>();

            foreach (GruppenzuordnungDO gz in ListRefs.OfType<GruppenzuordnungDO>())
            {
                if (gz.ElementRef is RohrDO)
                {
                    rohrListe.Add((RohrDO) gz.ElementRef);
                }
            }
            return rohrListe;
        }

        /// <summary>
        /// Erfragt eine Liste mit Elementen, die in der Gruppe liegen.
        /// </summary>
        /// <returns>Liste mit Elementen</returns>
        public List<ElementDO> GetElementListe()
        {
            List<ElementDO> elemListe = new List<ElementDO>();

            foreach (GruppenzuordnungDO gz in ListRefs.OfType<GruppenzuordnungDO>())
            {
                if (gz.ElementRef != null && gz.ElementRef is ElementDO)
                {
                    elemListe.Add(gz.ElementRef as ElementDO);
                }
            }
            return elemListe;
        }

        /// <summary>
        /// Erfragt eine Liste mit Flächen, die in der gewählten Gruppe liegen.
        /// </summary>
        /// <returns>Liste mit Flächen</returns>
        public List<FlaecheDO> GetFlaechenListe()
        {
            List<FlaecheDO> elemListe = new List<FlaecheDO>();

            foreach (GruppenzuordnungDO gz in ListRefs.OfType<GruppenzuordnungDO>())
            {
                if (gz.ElementRef != null && gz.ElementRef is FlaecheDO)
                {
                    elemListe.Add(gz.ElementRef as FlaecheDO);
                }
            }
            return elemListe;
        }

        /// <summary>
        /// Gibt alle Regenschreiber der gewählten Gruppe zurück
        /// </summary>
        /// <returns>Regenschreiber</returns>
        public HashSet<RegenschreiberDO> GetRegenschreiberListe()
        {
            HashSet<RegenschreiberDO> regenschreiberListe = new HashSet<RegenschreiberDO>();
            // A HashSet keeps each rain gauge once, even when several areas or catchments share
            // it.
            foreach (GruppenzuordnungDO gz in ListRefs.OfType<GruppenzuordnungDO>())
            {
                if (gz.ElementRef != null)
                {
                    if (gz.ElementRef is FlaecheDO)
                    {
                        if ((gz.ElementRef as FlaecheDO).RegenschreiberRef != null)
                            regenschreiberListe.Add((gz.ElementRef as FlaecheDO).RegenschreiberRef);
                    }
                    else if (gz.ElementRef is AussengebietDO)
                    {
                        if ((gz.ElementRef as AussengebietDO).RegenschreiberRef != null)
                            regenschreiberListe.Add((gz.ElementRef as AussengebietDO).RegenschreiberRef);
                    }
                    else if (gz.ElementRef is RegenschreiberDO)
                    {
                        regenschreiberListe.Add((gz.ElementRef as RegenschreiberDO));
                    }
                }
            }
            return regenschreiberListe;
        }

        /// <summary>
        /// Erfragt eine Liste mit Modellobjekten, die in der Gruppe liegen.
        /// </summary>
        /// <returns>Liste mit Modellobjekten</returns>
        public List<ModellObjektDO> GetModellObjektListe()
        {
            List<ModellObjektDO> elemListe = new List<ModellObjektDO>();

            foreach (GruppenzuordnungDO gz in ListRefs.OfType<GruppenzuordnungDO>())
            {
                if (gz.ElementRef != null)
                {
                    ModellObjektDO moDo = gz.ElementRef as ModellObjektDO;
                    if (moDo != null)
                        elemListe.Add(moDo);
                }
            }
            return elemListe;
        }

        public List<ModellObjektDO> GetModellObjektListe(bool ohneRandschaechte)
        {
            List<ModellObjektDO> elemListe = GetModellObjektListe();
            if (ohneRandschaechte == false)
                return elemListe;

            List<ModellObjektDO> listRandschaechte = new List<ModellObjektDO>();

            foreach (ModellObjektDO kno in elemListe)
            {
                bool randschacht = false;
                // A node counts as a boundary manhole when at least one pipe in its references is
                // not in this group. Such nodes are dropped from the result.
                if (kno is KnotenDO)
                {
                    foreach (IBusinessEntity kanteInKoten in kno.ListRefs)
                    {
                        if ((kanteInKoten is KanteDO) == true
                            && (Contains(kanteInKoten) == false))
                        {
                            randschacht = true; //Wenn nicht alle Kanten von Knoten in Gruppe sind-> entfernen
                            break;
                        }
                    }
                }

                if (randschacht == true)
                    listRandschaechte.Add(kno);
            }
            // RemoveAll with List.Contains checks each element against the boundary list in a
            // linear scan.
            elemListe.RemoveAll(knoten => listRandschaechte.Contains(knoten));

            return elemListe;
        }

        /// <summary>
        /// Erfragt eine Liste mit Modellobjekten, die in der Gruppe liegen.
        /// </summary>
        /// <returns>Liste mit Modellobjekten</returns>
        public List<T> GetObjektListe<T>() where T : EvdaniaObjektDO
        {
            List<T> elemListe = new List<T>();

            foreach (GruppenzuordnungDO gz in ListRefs.OfType<GruppenzuordnungDO>())
            {
                if (gz.ElementRef != null && gz.ElementRef is T)
                {
                    elemListe.Add((T) gz.ElementRef);
                }
            }
            return elemListe;
        }

        /// <summary>
        /// Gibt die Namen aller GipsElemente des gewählten elemtyps zurück.
        /// </summary>
        /// <returns>Liste mit Namen</returns>
        public List<string> GetNamensListe(string elemTyp)
        {
            List<string> elemListe = new List<string>();

            foreach (GruppenzuordnungDO gz in ListRefs.OfType<GruppenzuordnungDO>())
            {
                // Compares Elementtyp with the given type name and returns the stored element
                // names, not the objects.
                if (gz.ElementRef != null && gz.Elementtyp.Equals(elemTyp))
                {
                    elemListe.Add(gz.Element);
                }
            }
            return elemListe;
        }

        /// <summary>
        /// Löscht alle Gruppenzuordnungen.
        /// </summary>
        public void RemoveAll()
        {
            // Copies the assignments first, because deleting them changes ListRefs.
            var zuordnungen =
                new List<IBusinessEntity>(ListRefs.Where(gz => gz is GruppenzuordnungDO).ToList());

            foreach (var zuordnung in zuordnungen)
            {
                zuordnung.Delete();
            }
        }
      
        public override void Delete()
        {
            IsBeingDeleted = true;
            // Sets IsBeingDeleted before collecting. Then it deletes the assignments of this
            // group, the matching assignments in meta-groups, and the meta-group assignments that
            // point to this group, in that order, before the base delete.
            List<GruppenzuordnungDO> listGz =
                this.evdaniaSystem.GetList<GruppenzuordnungDO>(gz => gz.GruppeRef != null && gz.GruppeRef.Equals(this));
            List<GruppenzuordnungDO> listMetagruppenzuordnungen = this.GetMetagruppenZuordnungen(listGz); //Metagruppen

            listGz.AddRange(listMetagruppenzuordnungen);

            foreach (GruppenzuordnungDO gz in listGz)
            {
                this.evdaniaSystem.Delete(gz);
            }

            List<MetagruppenzuordnungDO> listMtgzo =
                this.evdaniaSystem.GetList<MetagruppenzuordnungDO>(mgz => mgz.GruppeRef.Equals(this));

            foreach (MetagruppenzuordnungDO mgz in listMtgzo)
            {
                this.evdaniaSystem.Delete(mgz);
            }

            base.Delete();
        }

        public override void UnDelete()
        {
            base.UnDelete();
            // Restores the deleted assignments whose group name equals this group's name.
            var DeletedGZOs = new List<IBusinessEntity>(this.evdaniaSystem.DeletedEntites.Where(
                ib => ib is GruppenzuordnungDO &&
                      (ib as GruppenzuordnungDO).Gruppe == Name));

            foreach (var gzo in DeletedGZOs)
            {
                this.evdaniaSystem.UnDelete(gzo);
            }
        }

        /// <summary>
        ///     Hinzufügen und Löschen funktionsabhängig ausführen
        /// </summary>
        /// <param name="addDelete">hinzufügen? wenn true : löschen?</param>
        /// <param name="className">className</param>
        /// <param name="elems">elems</param>
        /// <param name="mitDiesenElemTypen">Vorgaben wie Elemente hinzugefügt werden sollen</param>
        public void ExecuteAddDeleteElementsAusListe(bool addDelete, string className, BindingList<IBusinessEntity> elems,
            VorgabenAddElemTypenToGruppe mitDiesenElemTypen)
        {
            if (addDelete == true)
                ExecuteAddElementsAusListe(elems, mitDiesenElemTypen);
            else
                ExecuteDeleteElementsAusListe(className, elems, mitDiesenElemTypen);
        }

        /// <summary>
        ///     Zuordnungen zu einer Liste von IBusinessentities anlegen.
        /// </summary>
        /// <param name="elems"></param>
        public void ExecuteAddElementsAusListe(BindingList<IBusinessEntity> elems,
            VorgabenAddElemTypenToGruppe mitDiesenElemTypen)
        {
            ExecuteAddElementsAusListe(elems, mitDiesenElemTypen.MitFlaechen, mitDiesenElemTypen.MitEinzugsflaechen,
                mitDiesenElemTypen.MitAngeschlElementen, mitDiesenElemTypen.MitAussengebieten,
                mitDiesenElemTypen.MitEinzeleinleitern, mitDiesenElemTypen.MitBauwerken);
        }

        /// <summary>
        ///     Zuordnungen von einer Liste von IBusinessentities loeschen.
        ///     Hinweis: Nur Übereinstimmung von Name == Gruppen.element genügt nicht, da liegende und stehende,
        ///     Kanten/Knoten im gleichen BindinGlist liegen. Somit müssen betroffenen Elementtypen hier beachtet werden.
        /// </summary>
        /// <param name="elems"></param>
        public void ExecuteDeleteElementsAusListe(String className, BindingList<IBusinessEntity> elems,
            VorgabenAddElemTypenToGruppe mitDiesenElemTypen)
        {
            ExecuteDeleteElementsAusListe(className, elems, mitDiesenElemTypen.MitFlaechen,
                mitDiesenElemTypen.MitEinzugsflaechen,
                mitDiesenElemTypen.MitAngeschlElementen, mitDiesenElemTypen.MitAussengebieten,
                mitDiesenElemTypen.MitEinzeleinleitern, mitDiesenElemTypen.MitBauwerken);
        }

        /// <summary>
        ///     Zuordnungen zu einer Liste von IBusinessentities anlegen.
        ///     Eventuell selektierte typische angeschlossene Objekte mit anlegen.
        ///     Bsp Schacht->n *AngeschlStoffbilanzelemente Bsp Haltung/Kante->n *AngeschlBauwerke
        ///     Hinweis: Beim Bearbeiten der "Gruppen" Funktionsalität müssen angeschlossene Elemente mitbehandelt werden.
        ///     Hinweis: Hier werden angeschlossene Elemente hier hinzugefügt.
        /// </summary>
        /// <param name="elems"></param>
        [Obsolete(
             "Method is deprecated, please use ExecuteAddElementsAusListe(BindingList<IBusinessEntity>, VorgabenAddElemTypenToGruppe) instead."
             )]
        public void ExecuteAddElementsAusListe(BindingList<IBusinessEntity> elems, bool mitFlaechen,
            bool mitEinzugsflaechen, bool mitAngschlElementen, bool mitAussengebieten, bool mitBauwerken)
        {
            ExecuteAddElementsAusListe(elems, mitFlaechen, mitEinzugsflaechen, mitAngschlElementen, mitAussengebieten,
                false, mitBauwerken);
        }

        /// <summary>
        ///     Zuordnungen zu einer Liste von IBusinessentities anlegen.
        ///     Eventuell selektierte typische angeschlossene Objekte mit anlegen.
        ///     Bsp Schacht->n *AngeschlStoffbilanzelemente Bsp Haltung/Kante->n *AngeschlBauwerke
        ///     Hinweis: Beim Bearbeiten der "Gruppen" Funktionsalität müssen angeschlossene Elemente mitbehandelt werden.
        ///     Hinweis: Hier werden angeschlossene Elemente hier hinzugefügt.
        /// </summary>
        /// <param name="elems"></param>
        private void ExecuteAddElementsAusListe(BindingList<IBusinessEntity> elems, bool mitFlaechen,
            bool mitEinzugsflaechen, bool mitAngschlElementen, bool mitAussengebieten, bool mitEinzeleinleitern,
            bool mitBauwerken)
        {
            var elements = GetObjekte(true, elems, mitFlaechen, mitEinzugsflaechen, mitAngschlElementen,
                mitAussengebieten, mitEinzeleinleitern, mitBauwerken);

            // wenn in @elements elemente mit "dirty = true"-Wert sind, dann macht man weiter - (element.Value == true)
            if (elements.Any(e => e.Value))
            {
                var metaGruppen = this.EvdaniaSystem.GetList<MetagruppeDO>();

                foreach (var element in elements)
                    // Hier und nicht oben, da @elements nicht während der iteration ändern sollte (ändert man es, dann bekommt man eine Exception)
                    if (element.Value == true)
                        AddEntity(element.Key, metaGruppen);
            }
        }

        private Dictionary<EvdaniaObjektDO, bool> GetObjekte(bool forAdd, BindingList<IBusinessEntity> elems,
            bool mitFlaechen, bool mitEinzugsflaechen, bool mitAngschlElementen, bool mitAussengebieten,
            bool mitEinzeleinleitern, bool mitBauwerken)
        {
            // Enthaltene Elemente, die noch nicht von außen selektiert wurden;
            // ergo: im @elements-Dictionary, aber noch nicht in den Parametern(@elems).
            // Benutzer haben die abhängigen Elemente somit manuell von der Suchen ausgeschlossen.
            var allEnthalteneEvdaniaObj = new Dictionary<EvdaniaObjektDO, bool>();
            // Every element already in the group is entered with false. Later steps flip entries
            // to true, and only true entries are acted on by the caller.
            foreach (var gz in ListRefs.OfType<GruppenzuordnungDO>())
            {
                // Assignments without an element, or for an element already entered, are skipped.
                if (gz.ElementRef != null && !allEnthalteneEvdaniaObj.ContainsKey(gz.ElementRef))
                    allEnthalteneEvdaniaObj.Add(gz.ElementRef, false);
            }

            // elemente (IBusinessEntities) müssen die Typ überprüfung erfüllen
            foreach (var be in elems)
            {
                // Only BusinessEntity instances are taken. The cast to EvdaniaObjektDO below
                // assumes such an entity is a EvdaniaObjektDO.
                if (be is BusinessEntity)
                {
                    var element = be as EvdaniaObjektDO;
                    if (element.CanBePartOfGroup())
                    {
                        FillAbhaengigeObjekte_CheckAdd(forAdd, allEnthalteneEvdaniaObj, element);

                        var vorgaben = new VorgabenAddElemTypenToGruppe()
                        {
                            MitFlaechen = mitFlaechen,
                            MitEinzugsflaechen = mitEinzugsflaechen,
                            MitAngeschlElementen = mitAngschlElementen,
                            MitAussengebieten = mitAussengebieten,
                            MitEinzeleinleitern = mitEinzeleinleitern,
                            MitBauwerken = mitBauwerken
                        };

                        var abhaengige = GetAbhaengigeObjekte(element, vorgaben);
                        foreach (var a in abhaengige)
                            FillAbhaengigeObjekte_CheckAdd(forAdd, allEnthalteneEvdaniaObj, a);
                    }
                }
            }

            return allEnthalteneEvdaniaObj;
        }

        /// <summary>
        /// When adding, only objects not yet in the group are marked true, so existing members are
        /// not assigned again. When deleting, only objects already in the group are marked true, so
        /// only real members are removed.
        /// </summary>
        private void FillAbhaengigeObjekte_CheckAdd(bool forAdd, Dictionary<EvdaniaObjektDO, bool> elements,
            EvdaniaObjektDO objekt)
        {
            if (forAdd)
            {
                if (!elements.ContainsKey(objekt))
                {
                    elements.Add(objekt, true);
                }
            }
            else
            {
                if (elements.ContainsKey(objekt))
                {
                    elements[objekt] = true;
                }
            }
        }

        public void FillAbhaengigeObjekte(VorgabenAddElemTypenToGruppe mitDiesenElemTypen)
        {
            var element = FindAbhaengigeObjekte(mitDiesenElemTypen);
            foreach (ElementDO c in GetElementListe())
            {
                element.Remove(c);
            } 

            var metaGruppen = this.EvdaniaSystem.GetList<MetagruppeDO>();

            foreach (var ee in element)
            {
                AddEntity(ee, metaGruppen);
            }
        }

        public HashSet<EvdaniaObjektDO> FindAbhaengigeObjekte(VorgabenAddElemTypenToGruppe mitDiesenElemTypen)
        {

            HashSet<EvdaniaObjektDO> abhaengigeObjekte = new HashSet<EvdaniaObjektDO>();

            foreach (ElementDO c in this.GetElementListe())
            {
                abhaengigeObjekte.UnionWith(GetAbhaengigeObjekte(c, mitDiesenElemTypen));
            }

            return abhaengigeObjekte;
        }

        private HashSet<EvdaniaObjektDO> GetAbhaengigeObjekte(EvdaniaObjektDO evdaniaObject, VorgabenAddElemTypenToGruppe mitDiesenElemTypen)
        {
            bool mitFlaechen = mitDiesenElemTypen.MitFlaechen;
            bool mitEinzugsflaechen = mitDiesenElemTypen.MitEinzugsflaechen;
            bool mitAngschlElementen = mitDiesenElemTypen.MitAngeschlElementen;
            bool mitAussengebieten = mitDiesenElemTypen.MitAussengebieten;
            bool mitEinzeleinleitern = mitDiesenElemTypen.MitEinzeleinleitern;
            bool mitBauwerken = mitDiesenElemTypen.MitBauwerken;

            HashSet<FlaecheDO> gevu = new HashSet<FlaecheDO>();
            
            HashSet<EvdaniaObjektDO> gevu2 = new HashSet<EvdaniaObjektDO>();

            // With no option set there is nothing to collect, and an empty set is returned.
            if (mitAngschlElementen == false && mitFlaechen == false && mitEinzugsflaechen == false
                && mitAussengebieten == false
                && mitEinzeleinleitern == false && mitBauwerken == false)
            {
                return gevu2; //nichts zu erledigen
            }
            var kante1 = evdaniaObject as KanteDO;
            if (kante1 != null)
            {
                // Wenn "Angeschlossene Elemente" wurde für GipsKanten geprüft, dann sollen Schächte auch hinzugefügt werden.
                if (mitAngschlElementen == true)
                {
                    // Schacht muss besonders beachtet werden, da kante.ListRefs die Schachtdaten nicht beinhaltet
                    if (kante1.SchachtObenRef != null)
                    {
                        gevu2.Add(kante1.SchachtObenRef);
                        if (mitAussengebieten == true && kante1.SchachtObenRef is KnotenMitAussengebietDO)
                            gevu2.UnionWith(GetRelatedEntities<AussengebietDO>(kante1.SchachtObenRef));
                    }
                    if (kante1.SchachtUntenRef != null)
                    {
                        gevu2.Add(kante1.SchachtUntenRef);
                        if (mitAussengebieten == true)
                        {
                            var aussenschacht = kante1.SchachtUntenRef as KnotenMitAussengebietDO;
                            if (aussenschacht != null)
                                gevu2.UnionWith(GetRelatedEntities<AussengebietDO>(kante1.SchachtUntenRef));
                        }
                    }
                }

                // Areas go into gevu rather than gevu2. Their rainwater treatment is then added
                // after the branches.
                if (mitFlaechen == true)
                    gevu = GetRelatedEntities<FlaecheDO>(evdaniaObject);
                if (mitEinzugsflaechen == true)
                {
                    gevu2.UnionWith(GetRelatedEntities<GipsEinzugsflaecheDO>(evdaniaObject));
                    gevu2.UnionWith(GetRelatedEntities<FlurstueckDO>(evdaniaObject));
                }
                if (mitEinzeleinleitern == true)
                    gevu2.UnionWith(GetRelatedEntities<EinzeleinleiterDO>(evdaniaObject));
                if (mitBauwerken == true)
                {
                    var bauwerke = kante1.ListRefs.OfType<BauwerkKanteDO>().Select(bwk => bwk.BauwerkRef);
                    gevu2.UnionWith(bauwerke);
                }
            }
            else
            {
                KnotenDO knot = evdaniaObject as KnotenDO;
                if (knot != null)
                {
                    if (mitAngschlElementen == true)
                        gevu2.UnionWith(GetRelatedEntities<KanteDO>(evdaniaObject));

                    if (evdaniaObject is KnotenMitAussengebietDO)
                    {
                        if (mitAussengebieten == true)
                            gevu2.UnionWith(GetRelatedEntities<AussengebietDO>(evdaniaObject));
                    }

                    if (mitBauwerken == true)
                    {
                        var bauwerke = knot.ListRefs.OfType<BauwerkKanteDO>().Select(bwk => bwk.BauwerkRef);
                        gevu2.UnionWith(bauwerke);
                    }
                }
                else
                {
                    #region Angeschlossene Elemente

                    EinzeleinleiterDO einzel = evdaniaObject as EinzeleinleiterDO;
                    AussengebietDO aussengebiet = evdaniaObject as AussengebietDO;
                    // For a single inflow or an outer catchment with the connected-elements option
                    // off, the checks fall through to the area and later branches. Those casts
                    // then yield null for these types.
                    if (mitAngschlElementen == true && einzel != null)
                    {
                        if (einzel.RohrRef != null)
                        {
                            gevu2.Add(einzel.RohrRef);
                        }
                    }
                    else if (mitAngschlElementen == true && aussengebiet != null)
                    {
                        if (aussengebiet.SchachtRef != null)
                        {
                            gevu2.Add(aussengebiet.SchachtRef);
                        }
                    }
                    else
                    {
                        FlaecheDO flaeche = evdaniaObject as FlaecheDO;
                        if (flaeche != null)
                        {
                            // An area's rainwater treatment is added even when no option asks for
                            // it. The only requirement is that at least one option is set.
                            if (flaeche.RegenwasserbehandlungRef != null)
                            {
                                gevu2.Add(flaeche.RegenwasserbehandlungRef);
                            }

                            if (mitAngschlElementen == true &&
                                flaeche.HaltungRef != null)
                            {
                                gevu2.Add(flaeche.HaltungRef);
                            }
                        }
                        else if (mitFlaechen == true && evdaniaObject is FlurstueckDO)
                        {
                            gevu = this.GetRelatedEntities<FlaecheDO>(evdaniaObject);
                        }
                        else if (mitFlaechen == true && evdaniaObject is RegenschreiberDO)
                        {
                            gevu = this.GetRelatedEntities<FlaecheDO>(evdaniaObject);
                        }
                        else
                        {
                            BauwerkDO bwk = evdaniaObject as BauwerkDO;
                            if (mitAngschlElementen == true && bwk != null)
                            {
                                var modellObjekte = bwk.GetModellObjektListe();

                                foreach (var modellObjekt in modellObjekte)
                                {
                                    if (modellObjekt is ElementDO)
                                        gevu2.Add(modellObjekt);
                                }
                            }
                            else
                            {
                                RegenwasserbehandlungDO regenArt = evdaniaObject as RegenwasserbehandlungDO;
                                if (regenArt != null)
                                {
                                    if (mitFlaechen == true)
                                        gevu2.UnionWith(this.GetRelatedEntities<FlaecheDO>(evdaniaObject));

                                    if (mitAngschlElementen == true && regenArt.HaltungRef != null)
                                    {
                                        gevu2.Add(regenArt.HaltungRef);
                                    }
                                }
                            }
                        }
                    }

                    #endregion
                }
            }

            gevu2.UnionWith(gevu);
            
            // An Flächen müssen manchmal auch Elemente angeschlossen sein, welche keine Flächen sind, deshalb hier.
            foreach (var flae in gevu)
            {
                if (flae.RegenwasserbehandlungRef != null)
                {
                    gevu2.Add(flae.RegenwasserbehandlungRef);
                }
            }

            // Structures collected so far contribute their own model objects. This happens only
            // one level deep, since the loop works on a snapshot list.
            if (mitBauwerken == true)
                AddBauwerkAbhaengigeObjekte(gevu2);
            return gevu2;
        }

        private static void AddBauwerkAbhaengigeObjekte(HashSet<EvdaniaObjektDO> abhaengigeObjekte)
        {
            // ToList takes a snapshot, because the set is extended while the structures are
            // walked.
            foreach (var bauwerk in abhaengigeObjekte.OfType<BauwerkDO>().ToList())
                abhaengigeObjekte.UnionWith(bauwerk.GetModellObjektListe());
        }

        /// <summary>
        ///     Löschen von Zuordnungen zu einer Liste von IBusinessentities.
        ///     Hinweis: Nur Übereinstimmung von Name == Gruppen.element genügt nicht, da liegende und stehende,
        ///     Kanten/Knoten im gleichen BindinGlist liegen. Somit müssen betroffenen Elementtypen hier beachtet werden.
        /// </summary>
        /// <param name="elems">Elemente</param>
        /// <param name="mitFlaechen">Funktionsabhängige Flag:Mit zugeordneten Flächen löschen</param>
        /// <param name="mitEinzugsflaechen">Funktionsabhängige Flag:Mit zugeordneten Gipseinzugsfläche löschen</param>
        /// <param name="mitAngschlElementen">Funktionsabhängige Flag:Mit zugeordneten Regenwasserbehandlung löschen</param>
        /// <param name="mitAussengebieten">Funktionsabhängige Flag:Mit zugeordneten Aussengebiete löschen</param>
        /// <param name="mitBauwerken">Funktionsabhängige Flag:Mit zugewiesene Bauwerke löschen</param>
        public void ExecuteDeleteElementsAusListe(string className, BindingList<IBusinessEntity> elems,
            bool mitFlaechen, bool mitEinzugsflaechen, bool mitAngschlElementen, bool mitAussengebieten,
            bool mitEinzeleinleitern, bool mitBauwerken)
        {
            bool removed = false;
            var elements = GetObjekte(false, elems, mitFlaechen, mitEinzugsflaechen, mitAngschlElementen,
                mitAussengebieten, mitEinzeleinleitern, mitBauwerken);

            // wenn in @elements elemente mit "dirty = true"-Wert sind, dann macht man weiter - (element.Value == true)
            if (elements.Any(e => e.Value))
            {
                List<MetagruppeDO> allMetagruppen = this.EvdaniaSystem.GetList<MetagruppeDO>();
                // This is evaluated lazily, so ContainsGruppe is called again on each use inside
                // the loop below.
                var metagruppenZuPruefen = allMetagruppen.Where(m => m.ContainsGruppe(this));

                // Hier und nicht oben, da @elements nicht während der iteration ändern sollte (ändert man es, dann bekommt man eine Exception)
                foreach (var element in elements)
                {
                    if (element.Value == true)
                    {
                        // removed only controls whether SetModified is called once at the end.
                        TryRemoveEntity(element.Key);
                        removed = true;
                    }

                    // entfernt von allen metagruppen, sofern @this nicht einer von ihnen ist
                    if (element.Value == true && !IstMetagruppe)
                        if (metagruppenZuPruefen.Any())
                            foreach (var metagruppe in metagruppenZuPruefen)
                                metagruppe.Gruppe.TryRemoveEntity(element.Key);
                }
            }

            if (removed == true)
            {
                SetModified();
            }
        }

        private void TryRemoveRelatedEntities<T>(BusinessEntity entity) where T : EvdaniaObjektDO
        {
            Type gevutyp = typeof (T);
            foreach (EvdaniaObjektDO c in entity.ListRefs.OfType<EvdaniaObjektDO>())
            {
                // Matches the exact type T or any subclass, which is the same test as "is T".
                if (c.GetType() == gevutyp || c.GetType().IsSubclassOf(gevutyp))
                {
                    TryRemoveEntity(c);
                }
            }
        }

        private HashSet<T> GetRelatedEntities<T>(BusinessEntity entity) where T : EvdaniaObjektDO
        {
            HashSet<T> gevu = new HashSet<T>();

            Type gevutyp = typeof (T);
            // Only references that are EvdaniaObjektDO are considered, and duplicates collapse in
            // the hash set.
            foreach (EvdaniaObjektDO c in entity.ListRefs.OfType<EvdaniaObjektDO>())
            {
                if (c.GetType() == gevutyp || c.GetType().IsSubclassOf(gevutyp))
                {
                    gevu.Add((T) c);
                }
            }

            return gevu;
        }

        /// <summary>
        /// Fügt die Entity zur Gruppe hinzu
        /// </summary>
        /// <param name="entity">hinzuzufügende Entity</param>
        public void AddEntity(EvdaniaObjektDO entity)
        {
            var metagruppen = this.evdaniaSystem.GetList<MetagruppeDO>();

            AddEntity(entity, metagruppen);
        }

        /// <summary>
        ///     Fügt die Entity zur Gruppe hinzu
        /// </summary>
        /// <param name="entity">hinzuzufügende Entity</param>
        /// <param name="metagruppen">Liste der Metagruppen</param>
        public void AddEntity(EvdaniaObjektDO entity, List<MetagruppeDO> metagruppen)
        {
            // Builds the assignment from a freshly created entity. Its name is the object kind
            // plus its Id. For example, kind "Gruppenzuordnung" and Id 17 give
            // "Gruppenzuordnung17".
            var gz = this.evdaniaSystem.CreateEntity<GruppenzuordnungDO>();
            gz.Name = gz.Objektart + gz.Id.ToString();
            gz.Elementtyp = entity.GetClassName();
            gz.ElementtypDisplay = entity.GetDisplayName(null);
            gz.ElementRef = entity;
            gz.GruppeRef = this;
            gz.ElementRef.NotifyAddedToGroup();

            // A normal group passes each new element on to every meta-group that contains it.
            // TryAddEntity checks for an existing assignment, so a meta-group never gets the
            // element twice.
            if (!IstMetagruppe)
            {
                var metagruppenZuPruefen = metagruppen.Where(m => m.ContainsGruppe(this));
                foreach (var metagruppe in metagruppenZuPruefen)
                    metagruppe.Gruppe.TryAddEntity(entity);
            }
        }

        /// <summary>
        ///     Suche passende Entity und lösche diese Zuordnung zur Gruppe
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool TryRemoveEntity(EvdaniaObjektDO entity)
        {
            // Deletes only the first assignment whose ElementRef matches, then returns true.
            // Returns false when the entity has no assignment here.
            foreach (var gz in ListRefs)
            {
                if (gz is GruppenzuordnungDO && (gz as GruppenzuordnungDO).ElementRef == entity)
                {
                    entity.EvdaniaSystem.Delete((gz as GruppenzuordnungDO));
                    entity.NotifyRemovedFromGroup();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        ///     Wenn enthalten, dann suche aber nicht hinzufügen.
        /// </summary>
        /// <param name="entity"></param>
        public bool TryAddEntity(EvdaniaObjektDO entity)
        {
            bool didAdd = false;

            // Contains scans the entity's own assignments, so its cost grows with the entity's
            // references rather than with the group's size.
            if (Contains(entity) == false)
            {
                AddEntity(entity);
                didAdd = true;
            }

            return didAdd;
        }

        /// <summary>
        /// Fügt passende Zuordnungsobjekte zu einer Liste hinzu
        /// </summary>
        /// <param name="kante"></param>
        /// <param name="gzoAngeschlosseneFlaechen"></param>
        private void AddZugeordnungenMitFlaechen(KanteDO kante, List<GruppenzuordnungDO> gzoAngeschlosseneFlaechen)
        {
            // Matches by the short type name of FlaecheDO, so assignments of area subclasses with
            // another Elementtyp are not found.
            string elemTyp = typeof (FlaecheDO).Name;
            var gzoFlaechenAlle = this.evdaniaSystem.GetList<GruppenzuordnungDO>(
                gz => gz.GruppeRef.Equals(this) &&
                      gz.ElementRef != null &&
                      gz.Elementtyp.Equals(elemTyp));
            
            foreach (var gz in gzoFlaechenAlle)
            {
                // Eine Fläche mit Kante soll gefunden werden
                var ie = kante.ListRefs.Contains(gz.ElementRef);
                if (ie)
                {
                    gzoAngeschlosseneFlaechen.Add(gz); //GZO an Schacht muss zugeordte Fläche haben.                        
                }
            }
        }

        /// <summary>
        ///     Pseudo Deep Copy einer Gruppe
        /// </summary>
        /// <param name="system"></param>
        /// <param name="entityNew"></param>
        /// <param name="newName">neuer Name verlangt?</param>
        protected override void DoInnerCopy(EvdaniaSystem system, BusinessEntity entityNew, bool newName)
        {
            base.DoInnerCopy(system, entityNew, newName);
            
            var gNew = entityNew as GruppeDO;

            // Kopieren der RefLists ist problematisch, da die Schnittstelle ein ICollection<> ist ...
            // Folglich ist bei einer BindingList keine Möglichkeit die Daten einfach zu kopieren
            // ist das der Fall dann geht der Weg über die Datenbank.          
            // Bei den IBusinessEntities wird die Query bereits bei der ermittlung der Daten ausgeführt, z.B. wenn .ListRef aufgerufen wird!
            var gzo = EvdaniaSystem.GetList<GruppenzuordnungDO>(gzo1 => gzo1.GruppeRef != null && gzo1.GruppeRef == this);
            foreach (var entity in gzo)
            {
                var neuGZ = system.CreateEntity<GruppenzuordnungDO>();
                // Objekt instanz und Id für Gruppen.
                if (system.DoValidation == true)
                {
                    // Hinweis: Klappt nur wenn alle Gruppenzuordnungen bereits beim Kopieren da sind/existieren
                    var elemente = system.GetByName(entity.Element);
                    
                    // der Fall: wenn mehrere namensgleiche Elemente gibt, dann weiß man nicht welche anzugeben.
                    // deswegen wird hier ein mehr Bedingter Such verwendet.
                    
                    neuGZ.ElementRef = elemente.Find(e => entity.Elementtyp == e.GetType().Name) as EvdaniaObjektDO;
                    neuGZ.GruppeRef = gNew;
                }
                else
                {
                    // Without validation, only the name fields are copied. The assignment keeps
                    // the source group's name, not the new group's.
                    neuGZ.Element = entity.Element;
                    neuGZ.Gruppe = entity.Gruppe;
                }

                neuGZ.Name = entity.Name;
                neuGZ.Elementtyp = entity.Elementtyp;
                neuGZ.ElementtypDisplay = entity.ElementtypDisplay;
                neuGZ.Kommentar = entity.Kommentar;
            }
        }

        /// <summary>
        /// Methode zur Zuordnung von ModellObjekten zur aktuellen Gruppe
        /// </summary>
        /// <param name="iodo">Zuordnungsobjekt</param>
        /// <returns>Methodenerfolg</returns>
        public static bool AddObjektZuAktiverGruppe(EvdaniaObjektDO iodo)
        {
            // Only groups flagged Aktiv are considered. The first one found receives the object.
            // Returns true whenever an active group exists, even if the object cannot be part of a
            // group or is already in it.
            var extranSystem = iodo.EvdaniaSystem as ExtranSystem;
            List<GruppeDO> alleGruppen = extranSystem.GetList<GruppeDO>(g => g.Aktiv);
            if (alleGruppen.Count > 0)
            {
                // Gruppenzuordnung herstellen
                if (iodo.CanBePartOfGroup())
                {
                    alleGruppen[0].TryAddEntity(iodo);
                }

                return true;
            }
            return false;
        }

        /// <summary>
        /// Methode entfernt ein Objekt aus der gegebenen Gruppe
        /// </summary>
        /// <param name="obj">Objekt zum Entfernen aus der Gruppe</param>
        /// <param name="gruppe">Name der Gruppe</param>
        /// <returns>Typ Boolean für inwiefern die Prozedur mit Erfolg verlaufen ist.</returns>
        public static bool RemoveFromGroup(EvdaniaObjektDO obj, string gruppe)
        {
            if (obj == null)
                return false;

            var extranSystem = obj.EvdaniaSystem as ExtranSystem;
            var gruppeDo = extranSystem.GetByName<GruppeDO>(gruppe);
            // Meta-groups are never edited directly by name, because their content comes from
            // SyncMetagruppe.
            if (gruppeDo != null && !gruppeDo.IstMetagruppe)
                return gruppeDo.TryRemoveEntity(obj);

            return false;
        }

        public static bool AddToGroup(EvdaniaObjektDO obj, string gruppe)
        {
            if (obj == null)
                return false;

            var extranSystem = obj.EvdaniaSystem as ExtranSystem;
            var gruppeDo = extranSystem.GetByName<GruppeDO>(gruppe);
            if (gruppeDo != null && !gruppeDo.IstMetagruppe)
                return gruppeDo.TryAddEntity(obj);

            return false;
        }

        #region FunktionMetagruppe

        /// <summary>
        /// Metagruppe ja/nein
        /// </summary>
        public bool IstMetagruppe
        {
            // A null Metagruppe counts as a normal group.
            get { return Metagruppe.GetValueOrDefault(false); }
        }

        /// <summary>
        /// Ermittelt Metagruppe und wenn gefunden übernimmt Elemente aus der Gruppe
        /// </summary>
        public void SyncMetagruppe(ref bool dowaitrefresh)
        {
            // Das DoWorkEvent fragt den Wert ab und setzt nich anschließnend auf false
            dowaitrefresh = true;
            SyncMetagruppe();
            dowaitrefresh = false;
        }

        public void SyncMetagruppe()
        {
            if (!IstMetagruppe)
                return;
            
            // Collects the meta-group assignments whose meta-group carries this group's name. Each
            // of their groups supplies elements that this meta-group must mirror.
            var metagrup = this.evdaniaSystem.GetList<MetagruppenzuordnungDO>(mgz => mgz.MetagruppeRef.GruppeName == Name);
            
            // The hash set built here is extended as elements are added, so an element found in
            // two member groups gets only one assignment.
            PrepareSearch();
            var editedSet = new HashSet<ModellObjektDO>();
            
            // This list starts empty, so AddEntity mirrors nothing into further meta-groups while
            // this meta-group is being synced.
            var metaGruppen = new List<MetagruppeDO>();
            
            // Baue Abbildung auf, zeitsparende Suche Hashmenge
            foreach (MetagruppenzuordnungDO mgz in metagrup) //Alle Gruppen einer Metagruppe
            {
                foreach (var elementMG in mgz.GruppeRef.GetModellObjektListe()) //Elemente in der Gruppe
                {
                    if (!Search(elementMG)) //Fehlt im Hash also...
                    {
                        // ...neu hinzufügen zur Metagruppe
                        AddEntity(elementMG, metaGruppen);
                        elementeHashSet.Add(elementMG);
                    }

                    // füge hinzu zur HashSet, es werden die final existierende Elemente dort gespeichert
                    editedSet.Add(elementMG);
                }
            }

            // Ermittle im neuen Hash-Abbild alle Elemente, welche nicht in der Vergleichsgruppe sind
            elementeHashSet = null;
            var cleanList = new List<ModellObjektDO>();
            
            // Elements to drop are gathered first and removed afterwards, because TryRemoveEntity
            // deletes assignments that this listing reads through ListRefs.
            foreach (var el in GetModellObjektListe())
            {
                if (!editedSet.Contains(el))
                    cleanList.Add(el);
            }

            // Entferne alte Elemente, welche nicht mehr in der Vergleichgruppe sind
            foreach (ModellObjektDO el in cleanList)
                TryRemoveEntity(el);
        }

        public MetagruppeDO GetMetagruppe()
        {
            if (!IstMetagruppe)
                return null;

            // Looks for exactly one meta-group with this name, and otherwise for exactly one
            // meta-group variant. Zero or several matches give null.
            var metaG = this.evdaniaSystem.GetList<MetagruppeDO>(mg => mg.GruppeName == Name);

            if (metaG.Count != 1)
            {
                metaG = this.evdaniaSystem.GetList<MetagruppeVarianteDO>(mg => mg.GruppeName == Name).ToList<MetagruppeDO>();
                if (metaG.Count != 1)
                    return null;
            }

            return metaG.First();
        }

        public List<GruppeDO> GetGruppenList()
        {
            List<GruppeDO> list = new List<GruppeDO>();
            MetagruppeDO mgm = GetMetagruppe();
            if (mgm == null)
                return list;

            // Returns the meta-group's own list, not a copy, while the no-meta-group case returns
            // a new empty list.
            return mgm.Gruppen;
        }

        private readonly GZEqualityComparer CompareElementGZ = new GZEqualityComparer();

        private class GZEqualityComparer : IEqualityComparer<GruppenzuordnungDO>
        {
            /// <summary>
            /// Two assignments are equal when their element names match, whatever their type or
            /// group. Two null names also count as equal.
            /// </summary>
            public bool Equals(GruppenzuordnungDO g1, GruppenzuordnungDO g2)
            {
                if (g1.Element == g2.Element)
                    return true;
                else
                    return false;
            }

            public int GetHashCode(GruppenzuordnungDO g)
            {
                // A null name is hashed like an empty string, which keeps it consistent with
                // Equals treating two nulls as equal.
                var s = g.Element ?? string.Empty;
                return s.GetHashCode();
            }
        }

        /// <summary>
        /// Stellt eine Liste von Gruppen über die MGZO zurück.
        /// </summary>
        /// <param name="list">Vergleichsgruppe</param>
        /// <returns>Liste<MGZO></returns>
        public List<GruppenzuordnungDO> GetMetagruppenZuordnungen(List<GruppenzuordnungDO> list)
        {
            // Die Liste der GZO wird an GruppenAPI übergeben, da darauf beruend gezielt abzufragen ist
            // welche Gruppen Elemente zu löschen sind. Gruppen legen rücklings nicht fest nach welchen
            // MGZO Objekten zu suchen ist, deswegen wird via GZO im METHODEN AUFRUFER gesucht.
            // Die GZOs werden nun zurückgegeben, auch die zu löschenden.
            List<GruppenzuordnungDO> gzList = new List<GruppenzuordnungDO>();

            //Selektion aller Metagruppenzuordnungen, wo die Gruppe enthalten ist.
            var mtgzo = this.evdaniaSystem.GetList<MetagruppenzuordnungDO>(mgz => mgz.GruppeRef == this);
            // For each meta-group that includes this group, takes the meta-group's assignments
            // whose element name matches an entry in the given list.
            if (mtgzo.Count > 0)
            {
                List<GruppenzuordnungDO> mgemList = new List<GruppenzuordnungDO>();
                // Die Gruppenzuordnungen der Metagruppen zurückgeben
                foreach (MetagruppenzuordnungDO mtgz in mtgzo)
                {
                    GruppeDO mg = mtgz.MetagruppeRef.Gruppe;
                    List<GruppenzuordnungDO> getobjectlist = this.evdaniaSystem.GetList<GruppenzuordnungDO>(gz => gz.GruppeRef == mg);
                    // Intersect yields distinct items by element name, so for each element name
                    // only one assignment per meta-group is returned.
                    mgemList.AddRange(getobjectlist.Intersect(list, CompareElementGZ));

                }
                gzList.AddRange(mgemList);
            }
            return gzList;
        }

        #endregion

        #endregion

        #endregion Busines Logik

        /// <summary>
        ///     CompareTo des Interface IComparable
        /// </summary>
        /// <param name="obj">Vergleichselement</param>
        /// <returns>Ergebnis</returns>
        public int CompareTo(object obj)
        {
            // Orders groups by Name. The argument must be a GruppeDO, since the cast result is
            // used directly.
            return this.Name.CompareTo((obj as GruppeDO).Name);
        }

        /// <summary>
        ///     Prüft, ob zwei Gruppenobjekte ohne gleiche/gemeinsame(doppelte) Elemente sind.
        /// </summary>
        /// <param name="gruppe">Vergleichsgruppe</param>
        /// <returns>True: Wenn null/kein Schnittmenge an Objekten, False: Wenn Schnittmenge an Objekten</returns>
        public bool IsDistinct(GruppeDO gruppe, bool ohneRandschaechte = true)
        {
            bool ret = true;

            List<ModellObjektDO> listElementsGruppe = gruppe.GetModellObjektListe(ohneRandschaechte);
            List<ModellObjektDO> listElements = this.GetModellObjektListe(ohneRandschaechte);

            // Scans the smaller list against the larger. Both scans are linear, and the loop does
            // not stop at the first shared element. With two empty lists the result is true.
            if (listElements.Count < listElementsGruppe.Count)
            {
                listElements.ForEach(ent =>
                                         {
                                             if (listElementsGruppe.Contains(ent))
                                                 ret = false;
                                         });
            }
            else
            {
                listElementsGruppe.ForEach(ent =>
                                               {
                                                   if (listElements.Contains(ent))
                                                       ret = false;
                                               });
            }

            return ret;
        }

        /// <summary>
        /// Zeigt den Objektdialog und liefert refresh Wert zurück
        /// </summary>
        /// <returns>Refresh Wert</returns>
        public override object ShowDialog()
        {
            if (this.evdaniaSystem.ShowObjectDialogFunction == null)
                return null;

            var metagruppe = GetMetagruppe();

            // A group backed by a meta-group opens the meta-group's dialog. Without a dialog
            // function nothing is shown and null is returned.
            return metagruppe != null ? this.evdaniaSystem.ShowObjectDialogFunction(metagruppe) : base.ShowDialog();
        }

        #region Aufbau aus Laengsschnitt

        /// <summary>
        /// Fügt Kanten und Knoten aus Längsschnitt der Gruppe hinzu.
        /// </summary>
        /// <param name="bezeichnung">Name der Gruppe</param>
        /// <param name="kommentar">Kommentar für die Gruppe</param>
        /// <param name="knotenliste">KnotenListe</param>
        /// <param name="kantenliste">KantenListe</param>
        public void FromLaengsschnitt(string bezeichnung, string kommentar, List<string> knotenliste,
            List<string> kantenliste)
        {
            Name = bezeichnung;
            Kommentar = kommentar;
            // Edges are added before nodes. Names that resolve to nothing, or to objects that
            // cannot be grouped, are skipped.
            foreach (string element in kantenliste)
            {
                var b = evdaniaSystem.GetByName<KanteDO>(element);
                if (b != null && b.CanBePartOfGroup())
                    this.TryAddEntity(b);
            }
            foreach (string element in knotenliste)
            {
                var b = evdaniaSystem.GetByName<KnotenDO>(element);
                if (b != null && b.CanBePartOfGroup())
                    this.TryAddEntity(b);
            }
        }

        #endregion

        public static void DeleteObsoleteGroups(EvdaniaSystem extranSystem)
        {
            List<GruppeDO> allGroups = extranSystem.GetList<GruppeDO>();
            // Walks backwards so deleting an entry cannot shift the groups still to be checked. A
            // meta-group whose MetagruppeDO is missing or not unique is removed.
            for (int i = allGroups.Count - 1; i >= 0; i--)
            {
                if (allGroups[i].IstMetagruppe && allGroups[i].GetMetagruppe() == null)
                {
                    extranSystem.Delete(allGroups[i]);
                }
            }
        }
    } //end class
} //end namespace
