/*
 * Implements the colouring read/write interface against the hydraulic model held in ExtranSystem.
 * Read builds the expected colourings for a category from the editor catalogue, or one fixed entry
 * for network tracing, and keys them by NameEinfaerbung. Each stored record with a matching name
 * replaces the catalogue-built one, keeping its catalogue tag, and loses conditions that name
 * groups or rain gauges no longer in the model. Every result is then passed to Save, which adds
 * records and conditions with no positive Id to the model. Delete only clears a record's
 * conditions, while DeleteComplete removes the conditions and then the record itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Database.Coloring;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;


namespace Evdania.HE_Editor.Core.Coloring
{
    public class EinfaerbungReadWriteHeEditor : Evdania.Coloring.IEinfaerbungReadWriteConvert
    {
        /// <summary>
        /// Hydraulikmodell
        /// </summary>
        private ExtranSystem _extranSystem;

        public EinfaerbungReadWriteHeEditor(ExtranSystem extranSystem)
        {
            _extranSystem = extranSystem;
            // Modus starts as "BESTAND" for every instance.
            Modus = "BESTAND";
        }

        /// <summary>
        /// Einfärben gegen Modelldatenbank möglich
        /// </summary>
        public bool IsModelldatenbank()
        {
            // Colouring against the model database is always reported as available.
            return true;
        }

        /// <summary>
        /// Name der Datenbank
        /// </summary>
        public string FileName()
        {
            return _extranSystem.ModelDatabaseName;
        }

        /// <summary>
        /// Modus
        /// </summary>
        public string Modus { get; set; }

        /// <summary>
        /// Einfärbungsdefinition von der Datenbank lesen
        /// </summary>
        public Evdania.Coloring.IEinfaerbungen Read(EKategorie kategorie, ESubKategorie unter)
        {
            // Stays null for categories without a case below, so the dictionary stays empty and
            // Read returns an empty collection.
            List<EinfaerbungHeEditor> listEinf = null;

            switch (kategorie)
            {
                case EKategorie.Bestand:
                case EKategorie.Flaechen:
                case EKategorie.Einzugsflaechen:
                case EKategorie.Netzansicht:
                case EKategorie.Analyse:
                case EKategorie.Objektkarte:
                case EKategorie.Statistik:
                    listEinf = ReadFromConfig(kategorie, unter);
                    break;

                case EKategorie.Netzverfolgung:
                    listEinf = new List<EinfaerbungHeEditor>();
                    // Network tracing does not use the catalogue; it yields exactly one
                    // colour-type entry named "Transportelement".
                    listEinf.Add(new EinfaerbungHeEditor(EKategorie.Netzverfolgung, ESubKategorie.Netzverfolgung, "Transportelement", ETypBedingung.Farbe, "Transportelement"));
                    break;
            }
            
            // Keys are NameEinfaerbung values, which must be unique per call because
            // Dictionary.Add throws on a duplicate key.
            var dict = new Dictionary<string, EinfaerbungHeEditor>();
            // All stored colouring records are loaded regardless of category; a record is only
            // selected by matching its name.
            var listeDbEinf = _extranSystem.GetList<Einfaerbung2DO>();

            List<GruppeDO> teilmenge = null;
            // Groups are fetched only for the group subcategory, where they are needed to prune
            // conditions.
            if (unter == ESubKategorie.Gruppe)
                teilmenge = _extranSystem.GetList<GruppeDO>();

            // Einfärbungen werden mit denen von Config abgleichen, um letzten Änderungsstand zu haben
            if (listEinf != null && listEinf.Count > 0)
            {
                listEinf.ForEach(delegate(EinfaerbungHeEditor ent)
                {
                    dict.Add(ent.Einfaerbung2.NameEinfaerbung, ent);
                });
                foreach (var einf in listeDbEinf)
                {
                    // Every stored record, matched or not, gets its Id as Name.
                    einf.Name = einf.Id.ToString();
                    if (dict.ContainsKey(einf.NameEinfaerbung))
                    {
                        // The catalogue tag is copied before the swap so that the Einfaerbung2
                        // setter can fill an empty display name from it.
                        einf.Tag = dict[einf.NameEinfaerbung].Einfaerbung2.Tag;
                        // The stored record replaces the catalogue-built default, so saved
                        // conditions and settings win.
                        dict[einf.NameEinfaerbung].Einfaerbung2 = einf;
                        if (unter == ESubKategorie.Gruppe && teilmenge != null)  // Bedingungen für Gruppen entfernen, die in der DB nicht mehr vorhanden sind
                        {
                            // Walking backwards keeps RemoveAt from shifting indices not yet
                            // visited; with three conditions, removing index 2 or 1 leaves index 0
                            // unchanged.
                            for (int i = einf.EinfaerbeBedingungen.Count - 1;  i >= 0; i--)
                            {
                                // A condition survives only if some model group's Name equals its
                                // String60 value.
                                if (!teilmenge.Exists(delegate (GruppeDO ent) { return ent.Name == einf.EinfaerbeBedingungen[i].String60; }))
                                    einf.EinfaerbeBedingungen.RemoveAt(i);
                            }
                        }
                        // This check compares the display name, so a stored record whose display
                        // name differs is not pruned.
                        if (unter == ESubKategorie.Kante && einf.DisplayName.Equals("Regenschreiberzuordnung"))
                        {
                            for (int i = einf.EinfaerbeBedingungen.Count - 1; i >= 0; i--)
                            {
                                string regenName = einf.EinfaerbeBedingungen[i].String60;
                                // Drops each condition whose String60 names no rain gauge found by
                                // GetByName.
                                if (_extranSystem.GetByName<RegenschreiberDO>(regenName) == null) { einf.EinfaerbeBedingungen.RemoveAt(i); }
                            }
                        }
                    }
                }                
            }

            var einfaerbungen = new Evdania.Coloring.Einfaerbungen();

            // Only catalogue-defined names are returned; stored records that match no catalogue
            // entry are left out.
            foreach (EinfaerbungHeEditor einf in dict.Values)
                einfaerbungen.ListEinfaerbungen.Add(einf.Einfaerbung2);
                     
            // falls es alderdings etliche Einfärbungen vorhanden sind, die der Modelldatenbank hinzufügen
            einfaerbungen.ListEinfaerbungen.ForEach(delegate(IEinfaerbung ent)
            {
                // Save skips records that are already Einfaerbung2DO with a positive Id, so only
                // catalogue entries without a stored counterpart are added here.
                Save(ent);
            });

            return einfaerbungen;
        }

        /// <summary>
        /// Einfärbungsdefinition in die Datenbank schreiben
        /// </summary>
        public void Write(Evdania.Coloring.IEinfaerbungen einfaerbungen, EKategorie kategorie, ESubKategorie unter)
        {
            // Kategorie and unter are not used; every entry goes through Save with its Id rule.
            einfaerbungen.ListEinfaerbungen.ForEach(delegate(IEinfaerbung ent)
            {
                Save(ent);
            });
        }

        /// <summary>
        /// Vordefinierte Einfärbungsdefinitionen lesen
        /// </summary>
        public Evdania.Coloring.IEinfaerbungen ReadVordefinierte(EKategorie kategorie, ESubKategorie unter)
        {
            // No predefined colourings exist here; callers receive null, not an empty collection.
            return null;
        }

        #region Hilfsmethoden

        private List<EinfaerbungHeEditor> ReadFromConfig(EKategorie kategorie, ESubKategorie unter)
        {
            if (kategorie == EKategorie.PlanungAllg || kategorie == EKategorie.Makro)
                return null;

            List<EinfaerbungHeEditor> einf = new List<EinfaerbungHeEditor>();
            // Subcategories without a case return an empty list.
            switch (unter)
            {
                case ESubKategorie.Kante:
                    EditorManager.Manager.Katalog.Netzansicht.Kanten.ForEach(delegate (TypEinfaerben typEinf) {
                        // This equals !OnlyGips || IsAcad: entries flagged OnlyGips are included
                        // only when the manager reports IsAcad.
                        if ((typEinf.OnlyGips && EditorManager.Manager.IsAcad) || !typEinf.OnlyGips)
                        {
                            var netz = new EinfaerbungHeEditor(typEinf, kategorie, unter);
                            // The subcategory changes after the constructor has composed
                            // NameEinfaerbung, so the matching key still ends in
                            // "/Kante/Regenschreiberzuordnung".
                            if (typEinf.InternerName == "Regenschreiberzuordnung")
                            { netz.Einfaerbung2.SubKategorie = ESubKategorie.Netzverknuepfung; }
                            einf.Add(netz);
                        }
                    });
                    break;
                case ESubKategorie.Knoten:
                    EditorManager.Manager.Katalog.Netzansicht.Knoten.ForEach(delegate (TypEinfaerben typEinf) {
                        if ((typEinf.OnlyGips && EditorManager.Manager.IsAcad) || !typEinf.OnlyGips)
                        {
                            var netz = new EinfaerbungHeEditor(typEinf, kategorie, unter);
                            einf.Add(netz);
                        }
                    });
                    break;
                case ESubKategorie.Einzelfl:
                    EditorManager.Manager.Katalog.Netzansicht.Flaechen.ForEach(delegate (TypEinfaerben typEinf) {
                        if ((typEinf.OnlyGips && EditorManager.Manager.IsAcad) || !typEinf.OnlyGips)
                        {
                            var netz = new EinfaerbungHeEditor(typEinf, kategorie, unter);
                            // As with the rain gauge entry, the key keeps Einzelfl while the
                            // record's SubKategorie becomes Gruppe.
                            if (typEinf.InternerName == "Gruppe")
                            { netz.Einfaerbung2.SubKategorie = ESubKategorie.Gruppe; }
                            einf.Add(netz);
                        }
                    });
                    break;
                case ESubKategorie.EinzugsFl:
                    EditorManager.Manager.Katalog.Netzansicht.Einzugsflaechen.ForEach(delegate (TypEinfaerben typEinf) {
                        if ((typEinf.OnlyGips && EditorManager.Manager.IsAcad) || !typEinf.OnlyGips)
                        {
                            var netz = new EinfaerbungHeEditor(typEinf, kategorie, unter);
                            einf.Add(netz);
                        }
                    });
                    break;
                case ESubKategorie.Katasterflaeche:                
                    EditorManager.Manager.Katalog.Netzansicht.Flurstuecke.ForEach(delegate (TypEinfaerben typEinf) {
                        if ((typEinf.OnlyGips && EditorManager.Manager.IsAcad) || !typEinf.OnlyGips)
                        {
                            var netz = new EinfaerbungHeEditor(typEinf, kategorie, unter);
                            einf.Add(netz);
                        }
                    });
                    break;
                case ESubKategorie.Gruppe:
                    EditorManager.Manager.Katalog.Netzansicht.Gruppen.ForEach(delegate (TypEinfaerben typEinf) {
                        if ((typEinf.OnlyGips && EditorManager.Manager.IsAcad) || !typEinf.OnlyGips)
                        {
                            var netz = new EinfaerbungHeEditor(typEinf, kategorie, unter);
                            einf.Add(netz);
                        }
                    });
                    break;
            }
        
            return einf;
        }
   
        #endregion

        #region IEinfaerbungReadWrite Mitglieder

        public void Save(IEinfaerbung einf)
        {
            if (einf == null)
                return;

            // Acts when the colouring has no positive Id, or when it is not an Einfaerbung2DO and
            // so cannot be stored as it is.
            if ((einf.Id <= 0) || !(einf is Einfaerbung2DO))
            {
                Einfaerbung2DO einfNeu = einf as Einfaerbung2DO;
                if (einfNeu == null)
                {
                    einfNeu = new Einfaerbung2DO();       // wenn ein internes Einfärben geschehen ist, muss dieser angepasst aus der Basisklasse kopiert werden
                    // The new record is added before the copy, so the copied values land on the
                    // instance the model already holds.
                    _extranSystem.AddNew(einfNeu);
                    Evdania.Coloring.Einfaerbung2Row.Copy(einf, einfNeu);
                }
                else
                    _extranSystem.AddNew(einfNeu);  // falls noch nicht name Id ergänzt und Einfärbebedingungen einfügen!!!

                // The Name takes whatever Id the record holds after AddNew.
                einfNeu.Name = einfNeu.Id.ToString();
                if (einf.EinfaerbeBedingungen != null)
                {
                    // Conditions are read from the argument, not from einfNeu; only unsaved ones
                    // of type EinfaerbeBedingung2DO are added, and all others are skipped.
                    foreach (IEinfaerbeBedingung bed in einf.EinfaerbeBedingungen)
                    {
                        if (bed.Id <= 0)
                        {
                            EinfaerbeBedingung2DO bed2 = bed as EinfaerbeBedingung2DO;
                            if (bed2 != null)
                            {
                                _extranSystem.AddNew(bed2);
                                // The condition is linked to einfNeu, the stored colouring.
                                bed2.Einfaerbung = einfNeu;
                            }
                        }
                    }
                }
                
            }
        }

        public void Delete(IEinfaerbung einfaerbung)
        {
            Einfaerbung2DO einf = einfaerbung as Einfaerbung2DO;
            // Removes only the conditions; the record stays in the model, and arguments that are
            // not Einfaerbung2DO are ignored.
            einf?.ClearBedingungen();
        }

        public void DeleteComplete(IEinfaerbung einfaerbung)
        {
            var einf = einfaerbung as Einfaerbung2DO;
            if (einf != null)
            {
                // 1. Bedingungen löschen
                einf.EinfaerbeBedingungen.ForEach(delegate(IEinfaerbeBedingung bed) { 
                    // Conditions that are not business entities are left alone; the rest are
                    // deleted before their colouring record.
                    if (bed is IBusinessEntity) 
                         _extranSystem.Delete((IBusinessEntity)bed);  
                });
                // 2. Einfärbung löschen
                _extranSystem.Delete(einf);
            }
        }
        #endregion

        public bool HasGroups()
        {
            // This is an exact type comparison, so instances of types derived from GruppeDO do not
            // count as groups.
            return _extranSystem.EntityList.Any(p => p.Value.GetType() == typeof(GruppeDO));
        }
        #region IEinfaerbungConvert Mitglieder

        public void Convert()
        {
            // Conversion of older colouring data is delegated wholly to EinfaerbungConvertFromOld
            // on the same model.
            EinfaerbungConvertFromOld converter = new EinfaerbungConvertFromOld( _extranSystem);
          converter.Convert();
        }

        #endregion
    }
}
