/*
 * Holds a network model of nodes, edges, areas, structures and parameter sets as a system of
 * business entities, and adds model-specific entity creation, validation, saving, migration and
 * coordinate handling to its base system. Convert runs on load and, when this assembly is at least
 * as new as the version that last wrote the model, applies version-gated ConvertVersion steps in
 * ascending order, so later steps can read values that earlier steps wrote. ValidateAll chains
 * reference checks, orphan cleanup, base validation, network checks and geometry repair, and
 * DoModelDatabase runs SyncBeforeDoModelDatabase before the base save. Settings such as the height
 * reference, coordinate reference and time zone are stored as named VariablenDO entries that the
 * properties read or write on each access, keeping a static display global and change events in
 * step. Reprojection and height transformation collect deferred update actions from every entity
 * first and run them in a second pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.IO.Logger;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using DotSpatial.Projections;
using Evdania.Extran.Data.DataObjects.ExtensionInterfaces;
using System.Reflection;
using NetTopologySuite.Geometries;
using NodaTime;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Klasse mit den Informationen zur Verwaltung der Evdania.Extran.Data.DataObjects.
    /// </summary>
    public sealed class ExtranSystem : EvdaniaSystem, IExtranSystem
    {
        /// <summary>
        /// Last selected object per Gips7Classes value. SetLastObjects fills it together with
        /// LastObjects, and the GipsLastObjects property creates it on first use.
        /// </summary>
        private Dictionary<Gips.Interface.Gips7Classes, EvdaniaObjektDO> dictGipsLastObjects;


        /// <summary>
        /// Created on first access, so callers never get null. Close does not reset this
        /// dictionary, so its entries stay until the system object itself is dropped.
        /// </summary>
        public Dictionary<Gips.Interface.Gips7Classes, EvdaniaObjektDO> GipsLastObjects
        {
            get
            {
                if (dictGipsLastObjects == null)
                {
                    dictGipsLastObjects = new Dictionary<Gips.Interface.Gips7Classes, EvdaniaObjektDO>();
                }

                return dictGipsLastObjects;
            }
        }

        /// <summary>
        /// Erstellt ein Dictionary, in dem für jede Objektklasse das letzte ausgewählte Objekt gehalten wird.
        /// Wird verwendet, um nach dem Schließen und neuem Öffnen des DV-Fensters das zuvor ausgewählte Objekt 
        /// ausgewählt bzw. fokusiert darstellen zu können.
        /// </summary>
        private Dictionary<Type, EvdaniaObjektDO> _lastObjects;
        /// <summary>
        /// Created on first access like GipsLastObjects, but keyed by the runtime type of the
        /// stored object rather than by its Gips7 class.
        /// </summary>
        private Dictionary<Type, EvdaniaObjektDO> LastObjects
        {
            get
            {
                if (_lastObjects == null)
                {
                    _lastObjects = new Dictionary<Type, EvdaniaObjektDO>();
                }
                return _lastObjects;
            }
        }

        /// <summary>
        /// Setzt das letztes selektierte Objekt einer bestimmten Gips_No.
        /// </summary>
        /// <param name="objekt">Objekt.</param>
        public void SetLastObjects(EvdaniaObjektDO objekt)
        {
            // Maps the object's GipsNo to a Gips7Classes value. A null result means the number has
            // no matching class.
            var gips7Class = Gips.Interface.GipsObjekttyp.ToGips7Classes(objekt.GipsNo);
            if (gips7Class == null)
            {
                // Returns before either dictionary is touched. An object without a Gips7 class is
                // therefore not remembered by type either, and GetLastObject keeps returning the
                // previously stored object of that type.
                return;
            }

            // Remove-then-Add replaces an earlier entry for the same class, so only the most
            // recent object is kept per key.
            if (GipsLastObjects.ContainsKey(gips7Class.Value))
            {
                GipsLastObjects.Remove(gips7Class.Value);
            }

            GipsLastObjects.Add(gips7Class.Value, objekt);

            // Keyed by objekt.GetType(), so a subclass instance is stored under its own type and
            // not under a base class. GetLastObject must be asked for that exact runtime type.
            if (LastObjects.ContainsKey(objekt.GetType()))
            {
                LastObjects.Remove(objekt.GetType());
            }
            LastObjects.Add(objekt.GetType(), objekt);
        }

        /// <summary>
        /// Gibt das zuvor ausgewählte Objekt eines bestimmten Typs t zurück.
        /// </summary>
        /// <typeparam name="T">Typ des ausgewählten Objekts.</typeparam>
        /// <param name="t">Gefragter Objekttyp.</param>
        /// <returns>Das letzte ausgewählte Objekt des gefragten Objekttyps oder null, falls keins existiert.</returns>
        public T GetLastObject<T>(Type t) where T : EvdaniaObjektDO
        {
            if (LastObjects.ContainsKey(t))
            {
                // The `as T` cast yields null rather than throwing when the stored object is not a
                // T. For example, GetLastObject<RohrDO>(typeof(SchachtDO)) returns null even if a
                // SchachtDO is stored.
                return LastObjects[t] as T;
            }
            return null;
        }

        /// <summary>
        /// Declared with `new`, so it hides the base CreateEntity rather than overriding it. A call
        /// through a reference typed as the base system reaches the base method, not this one. The
        /// entity is added to the system and linked back to it only when CreateEntityRaw resolves
        /// the class; otherwise null is returned and nothing is added.
        /// </summary>
        public new IBusinessEntity CreateEntity(String className)
        {
            IBusinessEntity createEntity = CreateEntityRaw(className);
            if (createEntity != null)
            {
                // Add runs before the EvdaniaSystem back-reference is set, so anything triggered
                // by Add sees the entity without that link.
                Add(createEntity);
                createEntity.EvdaniaSystem = this;
            }

            return createEntity;
        }

        /// <summary>
        /// Resolves a class name to a type in this assembly and creates an instance through its
        /// parameterless constructor, without registering it in any system. Returns null when the
        /// assembly-qualified name is empty, when the type is unknown, or when the type does not
        /// implement IBusinessEntity.
        /// </summary>
        static public IBusinessEntity CreateEntityRaw(String className)
        {
            string evaluatedClassname = className;
            var thisAssemblyName = typeof(SchachtDO).AssemblyQualifiedName;
            if (string.IsNullOrEmpty(thisAssemblyName)) { return null; }
            // Takes the tail of SchachtDO's assembly-qualified name from the first
            // "Extran.Data.DataObjects," onward. That tail is the assembly part with version,
            // culture and key token, which lets Type.GetType look inside this assembly rather than
            // only in the calling or core assemblies.
            var thisAssemblyPart = thisAssemblyName.Substring(thisAssemblyName.IndexOf("Extran.Data.DataObjects,"));
            // A short name gets the namespace prefix and the assembly part, so "RohrDO" becomes
            // "<namespace>.RohrDO, <assembly part>". A name that already starts with the namespace
            // only gets the assembly part appended.
            if (!className.StartsWith("Evdania.Extran.Data.DataObjects"))
            {
                evaluatedClassname = string.Format("Evdania.Extran.Data.DataObjects.{0}, {1}", className, thisAssemblyPart);
            }
            else
            {
                evaluatedClassname = string.Format("{0}, {1}", className, thisAssemblyPart);
            }
            // This Type.GetType overload returns null for an unknown name instead of throwing, and
            // that null is passed on to the caller.
            Type type = Type.GetType(evaluatedClassname);
            if (type != null)
            {
                // Activator needs a public parameterless constructor. The `as` cast leaves the
                // result null when the type exists but is not an IBusinessEntity.
                var createEntity = Activator.CreateInstance(type) as IBusinessEntity;
                return createEntity;

            }
            return null;
        }

        /// <summary>
        /// Resolves names exactly as CreateEntityRaw does but returns only the Type, without
        /// creating an instance. GetListInit uses it to find static initialisers.
        /// </summary>
        static public Type CreateType(String className)
        {
            string evaluatedClassname = className;
            var thisAssemblyName = typeof(SchachtDO).AssemblyQualifiedName;
            if (string.IsNullOrEmpty(thisAssemblyName)) { return null; }
            var thisAssemblyPart = thisAssemblyName.Substring(thisAssemblyName.IndexOf("Extran.Data.DataObjects,"));
            if (!className.StartsWith("Evdania.Extran.Data.DataObjects"))
            {
                evaluatedClassname = string.Format("Evdania.Extran.Data.DataObjects.{0}, {1}", className, thisAssemblyPart);
            }
            else
            {
                evaluatedClassname = string.Format("{0}, {1}", className, thisAssemblyPart);
            }
            Type type = Type.GetType(evaluatedClassname);
            if (type != null)
            {
                return type;
            }
            return null;
        }

        /// <summary>
        /// Führt weitergehende Tests durch (Analyse der Auslässe und der Subnetze).
        /// Entfernt verwaiste EvdaniaObjektDO's.
        /// </summary>
        public override void ValidateAll()
        {
            // Runs before the DeleteOrphaned calls and before base.ValidateAll, so the cleanup and
            // base validation both work on references that have already been checked.
            CheckAllReferences();

            // Orphans are removed before base.ValidateAll, so the deleted entities take no part in
            // the base validation pass.
            StoffEinzeleinleiterDO.DeleteOrphaned(this);
            HaltungHystemDO.DeleteOrphaned(this);
            Diagrammausgabe.DeleteOrphaned(this);
            base.ValidateAll();

            //Kommtentare in Regenschreiber aktualisieren
            foreach (RegenschreiberDO regenschreiberDo in GetEnum<RegenschreiberDO>())
            {
                // Statistics are refreshed after base validation and before the network checks,
                // for every RegenschreiberDO.
                regenschreiberDo.InitStatistik();
            }

            // Network checks only add messages to the Validator. ValidateGeometry may change edge
            // geometry through CheckRepairGeometry, so it runs after all message-producing checks
            // that read the network.
            ValidateNet();
            ValidateGeometry();

            //Validierung der Regenschreiberzuordnungen
            RegenschreiberZuordnungDO.CheckZuorndungen(this);
        }

        /// <summary>
        /// Runs the outlet check and then the rain gauge check. ValidateAuslassSubnetz clears its
        /// own earlier network messages, while ValidateHatRegenschreiber does not clear anything
        /// before adding.
        /// </summary>
        public void ValidateNet()
        {
            // Splits the network into subnets and reports those without an outlet or infiltration
            // element.
            ValidateAuslassSubnetz();
            ValidateHatRegenschreiber();
        }

        public void ValidateGeometry()
        {
            // Every KanteDO gets CheckRepairGeometry; the repair rules themselves live on the edge
            // class.
            foreach (var kanteDo in this.GetEnum<KanteDO>())
            {
                kanteDo.CheckRepairGeometry();
            }
        }

        /// <summary>
        /// After the base restores undeleted entities, this method re-announces each of them
        /// through NotifyAddingEntity in two passes: all KnotenDO first, then everything else. For
        /// example, [Kante K1, Knoten A, Knoten B] is announced as A, B, K1.
        /// </summary>
        public override void ProcessUndeletedEntities()
        {
            base.ProcessUndeletedEntities();

            IBusinessEntity knoten;
            //Achtung die Kanten müssen nach den Knoten hinzugefügt werden, da die
            //Überprüfung beim Hinzufügen sonst die Information erhält, dass die
            //Knoten noch nicht vorhanden sind.
            for (int i = 0; i < unDeletedEntities.Count; i++)
            {
                // Index loops read unDeletedEntities.Count on every pass and do not copy the list.
                knoten = unDeletedEntities[i];
                if (knoten is KnotenDO)
                {
                    NotifyAddingEntity(knoten.Id);
                }
            }
            // The second pass skips nodes so that none is announced twice.
            for (int i = 0; i < unDeletedEntities.Count; i++)
            {
                knoten = unDeletedEntities[i];
                if (!(knoten is KnotenDO))
                {
                    NotifyAddingEntity(knoten.Id);
                }
            }

            //Anzeige der Subnetz-Situation aktualisieren.
            NotifyAnzeigeAktualisieren();
        }

        /// <summary>
        /// Konvertiert die System-Einstellungen so, dass beim Laden des Modells die
        /// Vorgängerversionen aufgerufen werden.
        /// </summary>
        public override void Convert(int dbVersion)
        {
            // Runs on every load, independent of the version checks below: an Area variable
            // holding "simple" is removed.
            if (VariablenDO.GetVariable(this, "Area") == "simple")
            {
                VariablenDO.DeleteVariable(this, "Area");
            }

            // Only major and minor of this assembly's version are compared, so a build x.y.z
            // counts as x.y in the checks below.
            var ver = Assembly.GetAssembly(typeof(ExtranSystem)).GetName().Version;
            var version = new Version(ver.Major, ver.Minor);

            // Every HystemParametersatzDO whose Zeitschrittlaenge is not 1 is reset to 1 on each
            // load, not only during a migration.
            var zeitschrittlaengeOneIllegal = GetList<HystemParametersatzDO>(hp => hp.Zeitschrittlaenge != 1);
            zeitschrittlaengeOneIllegal.ForEach(hpo => hpo.Zeitschrittlaenge = 1);

            // InitFlaechenart also runs on every load, before any versioned step.
            InitFlaechenart();

            // The versioned steps run only when this assembly is at least as new as
            // OldProgramVersion. For example, OldProgramVersion 8.6 with assembly 8.9 gives true;
            // OldProgramVersion 9.0 with assembly 8.9 gives false, and every step below is
            // skipped.
            bool neueMigration = (version >= this.OldProgramVersion);


            if (neueMigration)
            {
                // These thresholds are compared against OldProgramVersion. There are no separate
                // steps for 8.0 or 8.8.
                var ver72 = new Version(7, 2);
                var ver73 = new Version(7, 3);
                var ver75 = new Version(7, 5);
                var ver76 = new Version(7, 6);
                var ver77 = new Version(7, 7);
                var ver78 = new Version(7, 8);
                var ver79 = new Version(7, 9);
                var ver81 = new Version(8, 1);
                var ver82 = new Version(8, 2);
                var ver83 = new Version(8, 3);
                var ver84 = new Version(8, 4);
                var ver85 = new Version(8, 5);
                var ver86 = new Version(8, 6);
                var ver87 = new Version(8, 7);
                var ver89 = new Version(8, 9);

                // H2/EXTRAN 7.2 ist die Basis-Version von EXTRAN 8.0
                if (this.OldProgramVersion <= ver72)
                {
                    // The 7.2 and 7.3 checks use <=. A model from 7.3 therefore still gets
                    // ConvertVersionLessOrEqual73, but not the 7.2 step.
                    ConvertVersionLessOrEqual72();
                }
                if (this.OldProgramVersion <= ver73)
                {
                    ConvertVersionLessOrEqual73();
                }
                // From here on the comparisons are strict, so a model from 7.5 skips
                // ConvertVersionLess75.
                if (this.OldProgramVersion < ver75)
                {
                    ConvertVersionLess75();
                }
                if (this.OldProgramVersion < ver76)
                {
                    HystemParametersatzDO.InitArtRegenbelastung(this);
                }
                // For 7.7, every Aussengebiet gets its position recalculated and missing
                // return-period profiles are created from all long-term events.
                if (this.OldProgramVersion < ver77)
                {
                    IEnumerable<AussengebietDO> alleAG = this.GetEnum<AussengebietDO>();
                    foreach (AussengebietDO ag in alleAG)
                    {
                        ag.CalcPosition(false);
                    }

                    List<LangzeitEreignisseDO> alleLZBEreignisse = this.GetEnum<LangzeitEreignisseDO>().ToList();
                    LangzeitDauerstufe.CreateMissedWiederkehrzeitprofile(alleLZBEreignisse);
                }
                // From 7.8 on, a step also runs when the database schema number is below its
                // threshold, even if the program version is current. For example,
                // OldProgramVersion 8.9 with dbVersion 8500 runs only Less86, Less87 and Less89.
                if (this.OldProgramVersion < ver78 || dbVersion < 819)
                {
                    // Inside ConvertVersionLess78 the sub-blocks are gated by dbVersion alone.
                    // When only the program version triggered the call and dbVersion is 819 or
                    // more, nothing changes.
                    this.ConvertVersionLess78(dbVersion);
                }
                if (this.OldProgramVersion < ver79 || dbVersion < 935)
                {
                    // ConvertVersionLess79 follows the same pattern, with inner thresholds 935,
                    // 910 and 901.
                    this.ConvertVersionLess79(dbVersion);
                }
                if (this.OldProgramVersion < ver81 || dbVersion < 8100)
                {
                    // ConvertVersionLess81 writes "m NN" into the Hoehenbezugssystem variable, and
                    // ConvertVersionLess86 later reads that variable through ConvertSettingsHbz86.
                    // The steps must keep their ascending order.
                    this.ConvertVersionLess81();
                }
                if (this.OldProgramVersion < ver82 || dbVersion < 8200)
                {
                    this.ConvertVersionLess82();
                }
                if (this.OldProgramVersion < ver83 || dbVersion < 8300)
                {
                    ConvertVersionLess83();
                }
                if (this.OldProgramVersion < ver84 || dbVersion < 8400)
                {
                    ConvertVersionLess84();
                }

                if (this.OldProgramVersion < ver85 || dbVersion < 8500)
                {
                    ConvertVersionLess85();
                }

                if (this.OldProgramVersion < ver86 || dbVersion < 8600)
                {
                    // Less86 runs before Less87 and Less89, so Less89's
                    // MigrateGipsLaengsschnittFile is the last migration applied.
                    ConvertVersionLess86();
                }
                if (this.OldProgramVersion < ver87 || dbVersion < 8700)
                {
                    ConvertVersionLess87();
                }
                if (this.OldProgramVersion < ver89 || dbVersion < 8900)
                {
                    ConvertVersionLess89();
                }
            }
        }

        /// <summary>
        /// HE 9.0: Wir halten die Triangulierung der Haltung durch RWB und Entwässerungsart getrennt. Daher sind
        /// Mehrfachzuweisungen von Flächen an Haltung und RWB oder an Entwässerungsart mit
        /// Vorsicht zu behandeln. Um dort Kollisionen zu verhindern, behalten wir die
        /// Zuordnung an die RWB und löschen diese an der Haltung.
        /// </summary>
        private void RemoveMultipleAssignmentsOfAreasToHaltungAndRwb()
        {
            // Applies the same rule to FlaecheDO, GipsEinzugsflaecheDO and FlurstueckDO. When both
            // Regenwasserbehandlung and Haltung are set, Haltung is cleared and the entity
            // revalidated; entities with only one of the two, or neither, are left untouched. For
            // example, an area with Regenwasserbehandlung "R1" and Haltung "H7" ends with an empty
            // Haltung.
            foreach (FlaecheDO flaecheDo in GetList<FlaecheDO>())
            {
                if (!String.IsNullOrEmpty(flaecheDo.Regenwasserbehandlung) &&
                    !String.IsNullOrEmpty(flaecheDo.Haltung))
                {
                    flaecheDo.Haltung = String.Empty;
                    // Validate runs right after the change, so the entity's error state reflects
                    // the cleared assignment.
                    flaecheDo.Validate();
                }
            }
            //Gips7: die gleiche Regel gilt für GipsEinzugsflaechen
            foreach (GipsEinzugsflaecheDO gipsEzgFlae in GetList<GipsEinzugsflaecheDO>())
            {
                if (!String.IsNullOrEmpty(gipsEzgFlae.Regenwasserbehandlung) &&
                    !String.IsNullOrEmpty(gipsEzgFlae.Haltung))
                {
                    gipsEzgFlae.Haltung = String.Empty;
                    gipsEzgFlae.Validate();
                }
            }
            //Gips7: die gleiche Regel gilt für Flurstücke.
            foreach (FlurstueckDO flurstueckDo in GetList<FlurstueckDO>())
            {
                if (!String.IsNullOrEmpty(flurstueckDo.Regenwasserbehandlung) &&
                    !String.IsNullOrEmpty(flurstueckDo.Haltung))
                {
                    flurstueckDo.Haltung = String.Empty;
                    flurstueckDo.Validate();
                }
            }
        }

        /// <summary>
        /// Migrates the old text setting to the EHbs enum. An existing HoehenbezugssystemNeu
        /// variable wins, and the old text is then ignored.
        /// </summary>
        public void ConvertSettingsHbz86()
        {
            // A missing old variable behaves like an empty string, which maps to hbsZuOrdinatetHN
            // below.
            var hbsOld = "";
            var hbsOldDo = GetByName<VariablenDO>("Hoehenbezugssystem");
            if (hbsOldDo != null)
            {
                hbsOld = hbsOldDo.Inhalt;
            }

            var hbsNeuDo = GetByName<VariablenDO>("HoehenbezugssystemNeu");
            if (hbsNeuDo != null)
            {
                int hbsInt;
                // Non-numeric content leaves the setting untouched, but the method still returns,
                // so the old text is not consulted either.
                if (int.TryParse(hbsNeuDo.Inhalt, out hbsInt))
                {
                    // Assigning through the property writes the variable, updates the static
                    // display global and raises HoehenbezugssystemChanged.
                    this.HoehenbezugssystemNeu = (EHbs)hbsInt;
                }
                return;
            }

            // The mapping is: "" and "m NHN" give hbsZuOrdinatetHN, "m NN" gives
            // BenutzerrefHNzuNN, and "m HN" gives BenutzerrefHNzuHN. Any other text leaves the
            // setting as it is.
            switch (hbsOld)
            {
                case "":
                case "m NHN":
                    this.HoehenbezugssystemNeu = EHbs.hbsZuOrdinatetHN;
                    break;
                case "m NN":
                    this.HoehenbezugssystemNeu = EHbs.BenutzerrefHNzuNN;
                    break;
                case "m HN":
                    this.HoehenbezugssystemNeu = EHbs.BenutzerrefHNzuHN;
                    break;

            }

        }

        /// <summary>
        /// Display text for the current setting. Reading HoehenbezugssystemNeu can write the
        /// variable and the global as a side effect (see its getter).
        /// </summary>
        public String HoehenbezugssystemDisplay
        {
            get
            {
                return GetHoehenbezugssystemDisplay(this.HoehenbezugssystemNeu);
            }
        }

        /// <summary>
        /// Casts without a range check. Any value without a matching case falls into the default
        /// branch, so 99 gives "m hbsZuOrdinatetHN".
        /// </summary>
        public static string GetHoehenbezugssystemDisplay(int i)
        {
            return GetHoehenbezugssystemDisplay((EHbs)i);
        }
        /// <summary>
        /// Only the two Benutzerref values show their own name. hbsZuOrdinatetNN and any undefined
        /// value are shown as "m hbsZuOrdinatetHN"; for example, BenutzerrefHNzuNN gives "m
        /// BenutzerrefHNzuNN".
        /// </summary>
        public static string GetHoehenbezugssystemDisplay(EHbs Hbs)
        {
            switch (Hbs)
            {
                case EHbs.BenutzerrefHNzuHN:
                case EHbs.BenutzerrefHNzuNN:
                    return "m " + Hbs.ToString();
                case EHbs.hbsZuOrdinatetHN:
                case EHbs.hbsZuOrdinatetNN:
                default:
                    return "m " + EHbs.hbsZuOrdinatetHN.ToString();
            }
        }


        /// <summary>
        /// Reads go through HoehenbezugssystemNeu and can persist its default. Assigned values are
        /// discarded, so the setting must be changed through HoehenbezugssystemNeu.
        /// </summary>
        public override String Hoehenbezugssystem
        {
            get
            {
                return this.HoehenbezugssystemDisplay;
            }
            set
            {
                //Hier Füllen um Serialisierungsproblem zu lösen
                //Settings(!): Options(!): per XML-Serialisierung aber per Reflection gesetzt(!) 
                //wird die Variable auch geschrieben.
                //Code der bindet oder einzig Settings-Option enthält, erzeugt Serialiserungs-Fehler
                //betrifft: WaterlevelAnalysisControl
            }
        }

        /// <summary>
        /// Performs three independent migrations: old background images, longitudinal-section edge
        /// lists, and placeholder names in display profiles.
        /// </summary>
        public void ConvertVersionLess83()
        {
            //altes Hintergrundbildformat auf vorhandene neue Fehler verschieben
            foreach (HintergrundbildDO hntrgrnd in GetList<HintergrundbildDO>())
            {
                // Converted with overwriteWorldFile set to false, so the conversion is asked not
                // to replace an existing world file.
                ConvertHintergrundbild(hntrgrnd, false);
                // Deleted even when ConvertHintergrundbild returned early because of an empty path
                // or a missing file. Such records disappear without a GeoImageDO taking their
                // place.
                Delete(hntrgrnd);
            }

            //Gips7: Längsschnitt-Kanten '###'-Getrennt in Std-Haltungsliste '@{0,}()#{0,}()' konvertieren
            foreach (EvdaniaLaengsschnittDO laengsschnitt in GetList<EvdaniaLaengsschnittDO>())
            {
                // Only lists containing "###" are re-encoded. For example, "H1###H2###" splits
                // into ["H1", "H2"], since RemoveEmptyEntries drops the empty piece, and that list
                // goes to the path encoder.
                if (laengsschnitt.Kanten.Contains("###"))
                {
                    var pfadListString =
                        laengsschnitt.Kanten.Split(new string[] {"###"}, StringSplitOptions.RemoveEmptyEntries).ToList
                            ();
                    laengsschnitt.Kanten = StringListParser.PfadCsvParser.Encode(pfadListString);
                }
            }

            //Konventionen der Bezeichnerumbenennungen aus HE 7.3/7.4 nachholen
            var longNames = new Dictionary<String, String>()
            {
                {"[Regenschreiber]", "[Regenschr]"},
                {"[HaltungZugeordnet]", "[Haltung]"},
                {"[Einzugsflaeche]", "[EZF]"},
                {"[Haltungsflaeche]", "[HF]"},
                {"[TW-Einzugsflaeche]", "[TW-EZF]"},
                {"[Planungsstatus]", "[PlStatus]"},
                {"[Abwasserart]", "[AbwArt]"},
                {"[Zusatztext1]", "[Zusatz1]"},
                {"[Zusatztext2]", "[Zusatz2]"},
                {"[Oberflaeche]", "[Oberfl]"},
                {"[Schluckvermoegen]", "[Schluckv]"},
                {"[Anschlussschacht]", "[Schacht]"}
            };

            // In each profile every long placeholder is replaced by its short form, e.g.
            // "[Regenschreiber]" becomes "[Regenschr]". No short form is itself a key, so the
            // order of replacement does not matter. Profiles with null Inhalt are skipped.
            foreach (DarstellungsprofilDO darstellungsprofilDo in GetList<DarstellungsprofilDO>())
            {
                if (darstellungsprofilDo.Inhalt != null)
                {
                    // Inhalt is a char array; it is turned into a string for Replace and stored
                    // back as a new array.
                    var text = new string(darstellungsprofilDo.Inhalt);
                    foreach (String longName in longNames.Keys)
                    {
                        text = text.Replace(longName, longNames[longName]);
                    }
                    darstellungsprofilDo.Inhalt = text.ToCharArray();
                }
            }
        }

        /// <summary>
        /// Copies Befestigungsgrad into BefestigteFlaecheProzent for every FlurstueckDO,
        /// overwriting any value already there.
        /// </summary>
        private void ConvertVersionLess84()
        {
            List<FlurstueckDO> flurstuecke = this.GetList<FlurstueckDO>();
            flurstuecke.ForEach(ent => ent.BefestigteFlaecheProzent = ent.Befestigungsgrad);
        }

        private void ConvertHintergrundbild(HintergrundbildDO hintergrundbild, bool overwriteWorldFile)
        {
            // Resolves Speicherort relative to the model database directory. An empty path or a
            // missing file ends the conversion, with no world file and no new entity.
            if (String.IsNullOrEmpty(hintergrundbild.Speicherort))
            {
                return;
            }
            var file = Path.Combine(ModelDatabase.DatabaseDirectory, hintergrundbild.Speicherort);
            if (!File.Exists(file))
            {
                return;
            }

            // The world file is written before the existence check, so a freshly written world
            // file counts below.
            hintergrundbild.WriteWorldFile(overwriteWorldFile);
            // DotSpatial derives the world-file name from the image file name. A GeoImageDO is
            // created only when that file exists next to the image.
            var worldFile = DotSpatial.Data.WorldFile.GenerateFilename(file);
            if (File.Exists(worldFile))
            {
                // The new entity takes the same relative Speicherort and the same transparency as
                // the old background image.
                GeoImageDO bg = this.CreateEntity<GeoImageDO>();
                bg.Speicherort = hintergrundbild.Speicherort;
                bg.Transparenz = hintergrundbild.Transparenz;
            }
        }

        private void ConvertVersionLess85()
        {
            // wandle die numerischen Wert für die Absetzwirkung der Schächte in Character-Werte (y/n) um
            AbwasserbehandlungDO.ConvertAbsetzwirkung(this);
            // Both conversions act on the whole system through static helpers.
            RisikoklasseDO.ConvertBebauungsklassen(this);
        }

        private void ConvertVersionLess86()
        {
            foreach (DarstellungsprofilDO darstellungsprofil in GetList<DarstellungsprofilDO>())
            {
                // Each display profile converts its own stored configuration from the DotSpatial 2
                // format to the DotSpatial 4 format.
                darstellungsprofil.ConvertFromDotSpatial2ToDotSpatial4();
            }

            BauwerkDO.ConvertKoordinatesFromHE85Database(this);
            // Every ExtranParametersatzDO gets the fixed values 60 and 25, overwriting whatever it
            // had before.
            foreach (ExtranParametersatzDO egPara in GetList<ExtranParametersatzDO>())
            {
                egPara.OnlineAnpassungMaxMessdatenAge = 60;
                egPara.OnlineAnpassungAbsenkungZiel = 25;
            }
            Extran2DParametersatzDO.CopyValuesFromOldColumnRelativeHoehen(this);

            // Reads the Hoehenbezugssystem variable, which ConvertVersionLess81 may have set to "m
            // NN" earlier in the same Convert run.
            ConvertSettingsHbz86();

            RemoveMultipleAssignmentsOfAreasToHaltungAndRwb();
        }

        private void ConvertVersionLess87()
        {
            // Every LangzeitParametersatzDO is switched on, not only those where the value was
            // unset.
            foreach (LangzeitParametersatzDO langzeitDO in GetList<LangzeitParametersatzDO>())
            {
                //setzt gemäß Wert in GetDefault(LangzeitParametersatzDO.const_ModellausgabeDatei)
                langzeitDO.ModelOutputToResult = true;
            }

            foreach (var behandlung in GetList<RegenwasserbehandlungDO>())
            {
                // A zero or negative evaporation factor becomes 1; positive factors are kept.
                if (behandlung.FaktorVerdunstung <= 0)
                {
                    behandlung.FaktorVerdunstung = 1;
                }
            }

            //nach Restore einer älteren Modell-DB können die Einstellparameter NULL sein, weil sie nicht gemappt werden,
            //daher setzen wir sie besser auf einen sinnvollen Wert
            foreach (var par in GetList<GipsAreaConfigurationDO>())
            {
                // All seven pattern fields are overwritten for every area configuration, including
                // those that already held usable values.
                par.Musterfuellfarbe = 256;
                par.Mustername = "SOLID";
                par.Mustertyp = Gips.Interface.EGipsHatchPatternType.PreDefined;
                par.MusterWinkel = 0;
                par.MusterMasssstab = 1.0;
                par.MusterDoppelt = false;
                par.MusterAbstand = 1.0;
            }

            // Gips7: Untergründe von Haltungen, Schächten (und Regenwasserbehandlungen) nachpflegen
            foreach (var layer in GetList<GipsLayerDO>())
            {
                // Only layers of the three listed object types are touched. Among them, layer
                // names containing "_TEXT" or ending in "_INFO" or "_CONN" keep their
                // transparency. For example, "X_TEXT_2" and "X_INFO" are kept, while "X" and
                // "X_INFOS" get 70.
                if (layer.Objekttyp == Gips.Interface.Gips7Classes.SchachtDO ||
                    layer.Objekttyp == Gips.Interface.Gips7Classes.RohrDO ||
                    layer.Objekttyp == Gips.Interface.Gips7Classes.RegenwasserbehandlungDO)
                {
                    if (!layer.Name.Contains("_TEXT") && !layer.Name.EndsWith("_INFO") && !layer.Name.EndsWith("_CONN"))
                    {
                        layer.Transparency = 70;
                    }
                }
            }

            // Fehlerkriterien is created in Init, so it is never null here.
            this.Fehlerkriterien.MultipartDonutFlaechenVorhanden = true;
        }

        private void ConvertVersionLess89()
        {
            // Bestimme die Art eines Befestigungselements für alle schon vorhandenen Flächenabarten
            foreach (FlaecheDO flaecheDo in GetList<FlaecheDO>())
            {
                // A non-null, non-empty geometry marks the area as polygonal. An empty polygon or
                // a missing geometry gives false.
                flaecheDo.IstPolygonalflaeche = flaecheDo.Geometry != null && !flaecheDo.Geometry.IsEmpty;
            }

            //ansonsten fehlt bei vorhandenen FOG-Flächen die Geometrie
            if (IsFogPro)
            {
                // The filter uses the Polygonflaeche property, which is separate from the
                // IstPolygonalflaeche property set just above.
                foreach (var flaecheDo in GetList<FlaecheDO>(f => !f.Polygonflaeche))
                {
                    flaecheDo.UpdateFiktivgeometrie();
                }
            }

            // Runs last in this step, after all areas have been classified.
            MigrateGipsLaengsschnittFile();
        }

        /// <summary>
        /// Hier werden alle <see cref="ProjektEinstellgDateiDO"/> (Längsschnittdateien) im Modell archiviert &amp;
        /// archivierte <see cref="GipsLaengsschnittConfigurationDO"/>s und deren Kurven-, Linienkonfigurationen migriert.
        /// Es wird ein Backup der Längsschnittdateien erstellt (inzwischen überflüssig).
        /// </summary>
        private void MigrateGipsLaengsschnittFile()
        {
            // The migrator is a static dependency set from outside. Without it nothing is migrated
            // and no directory is read.
            if (EvdaniaSystem.GipsLaengsschnittMigrator == null)
            {
                return;
            }

            //vorhandene .prjcfg Dateien im Model sammeln...
            var files = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(this.ModelDatabaseName), "*.prjcfg");
            //...und erfasste Längsschnitt-Dateien...
            IEnumerable<string> dos = 
                from e in this.GetList<ProjektEinstellgDateiDO>() select e.Speicherort;
            //... in Liste zusammenfassen
            var paths = new List<string>();
            // Files found in the model database directory come first, followed by the paths stored
            // on ProjektEinstellgDateiDO entries.
            paths.AddRange(files);
            paths.AddRange(dos);
            foreach (string path in paths)
            {
                // File.Exists returns false for null, empty or missing paths, so such entries are
                // skipped silently.
                if (System.IO.File.Exists(path))
                {
                    //GipsLaengsschnittMigrator macht alles:
                    //nimmt die .prjcfg in die DB auf, erstellt Backup, migriert DO etc.
                    EvdaniaSystem.GipsLaengsschnittMigrator.MigrateGipsLaengsschnittFile(this, path);
                }
            }
        }


        public void ConvertVersionLess82()
        {
            // Aus der EXTRAN/2D-DB werden die Werte für Minimalen Wasserstand gelesen.
            var varWaterle = this.GetVariable("MIN_WATERLEVEL_2D");
            // The value is parsed with the current culture. A missing or non-numeric
            // MIN_WATERLEVEL_2D falls back to 1.
            double mindestwasserstand;
            if (!double.TryParse(varWaterle, out mindestwasserstand))
            {
                mindestwasserstand = 1;
            }

            // The same value is applied to every Extran2DParametersatzDO.
            foreach (Extran2DParametersatzDO parametersatz in GetList<Extran2DParametersatzDO>())
            {
                // Mindestwasserstand setzen
                parametersatz.Mindestwasserstand = mindestwasserstand;
            }

            // Einzugsflächen werden neu berechnet
            foreach (GipsEinzugsflaecheDO gipsEzgFlae in GetList<GipsEinzugsflaecheDO>())
            {
                // Marking each catchment area as modified causes it to be recalculated and saved.
                gipsEzgFlae.SetModified();
            }

            // Regenraster werden mit den Werten aus den Einstellungen und den Repositories aktualisiert.
            foreach (RegenrasterDO regenrasterDO in GetEnum<RegenrasterDO>())
            {
                // Each raster has its own try block, so a failing raster does not stop the others.
                // The failure is ignored, and that raster keeps whatever had already changed.
                try
                {
                    regenrasterDO.TryGuessRepoType();
                    regenrasterDO.GetRepositoryInfo(null, null, true); // refresh
                    regenrasterDO.Validate();
                }
                catch (Exception)
                {
                    // mache da nichts
                }
            }

            //Einfärbungen bekommen einen neuen Repository-Pfad (der alte Hystem-Pfad war zwar legacy ist aber in mehreren Modellen zu finden)
            foreach (Einfaerbung2DO einfaerbung2Do in GetEnum<Einfaerbung2DO>())
            {
                // Only the path segment is replaced, e.g. "BESTAND/Flaechen/Dach" becomes
                // "BESTAND/Einzelflaechen/Dach". Names without that segment stay as they are.
                if (!String.IsNullOrEmpty(einfaerbung2Do.NameEinfaerbung))
                {
                    einfaerbung2Do.NameEinfaerbung =
                        einfaerbung2Do.NameEinfaerbung.Replace("BESTAND/Flaechen/", "BESTAND/Einzelflaechen/");
                }
            }

            // Alle Einzugsgebiete von Bauwerken neu berechnen
            foreach (BauwerkDO bau in GetEnum<BauwerkDO>())
            {
                // Called with false here, whereas DoReportDatabase and SyncBeforeDoModelDatabase
                // pass true.
                bau.BerechneEinzugsgebiet(false);
            }
        }

        /// <summary>
        /// Konvertierung von Modellschemata vor 8.1
        /// </summary>
        public void ConvertVersionLess81()
        {
            // The coordinate system is converted first, because the Bauwerk geometry update at the
            // end of this method depends on the model's coordinates.
            ConvertKoordinatensystem();
            // Overwrites any existing value unconditionally. ConvertSettingsHbz86 in the 8.6 step
            // later maps this text to BenutzerrefHNzuNN, unless a HoehenbezugssystemNeu variable
            // already exists.
            VariablenDO.SetVariable(this, "Hoehenbezugssystem", "m NN");
            InitFlaechentyp();
            UpdateResultDatabaseExtensions();

            // Every structure's geometry is rebuilt after the coordinate and area-type changes
            // above.
            foreach (BauwerkDO bauwerk in GetList<BauwerkDO>())
            {
                //Bauwerke neu anordnen
                bauwerk.UpdateGeometry();
            }
        }

        /// <summary>
        /// Initialisiert Flächen mit der 'alten' Flächenabart-Logik aus HE7.8 bzw. der 'neuen' aus HE7.9 
        /// wenn von Gips von 'true' bis nach Konvertierung auf 'false'
        /// </summary>
        private void InitFlaechentyp()
        {
            // The flag is stored as the text "True" before every FlaecheDO is given its standard
            // area type.
            SetVariable("InitFlaechentypByGips", "True");
            foreach (FlaecheDO flaeche in GetList<FlaecheDO>())
            {
                flaeche.SetStandardFlaechentyp();
            }
        }

        /// <summary>
        /// alt: große Flächenart (Undurchlässig, Gründach, FLOODplus-Fläche ..) besaß keine Flächeneinzelarten sondern
        /// benutzte immer den gleichen Abflussparametersatz. Neu: große Flächenart ist abgeleitet von der Flächeneinzelart 
        /// des Abflussparameters, der von der Fläche benutzt wird.
        /// Bei der Konversion wird zunächst die Flächenart im Modell auf den Wert des sich auf der Fläche
        /// befindenden Abflussparameters gesetzt.
        /// </summary>
        private void InitFlaechenart()
        {
            // Flächenarten 
            foreach (FlaecheDO flaeche in GetList<FlaecheDO>())
            {
                // Casts between two enum types by numeric value, so ETypFlaechenArt and
                // ETypFlaechenArt2 must keep matching numbers. Areas without a parameter set
                // become Unbestimmt.
                flaeche.Typ = (ETypFlaechenArt2)(flaeche.ParametersatzRef != null
                    ? flaeche.ParametersatzRef.Typ
                    : ETypFlaechenArt.Unbestimmt);
            }
        }

        /// <summary>
        /// Konversion des in den Variablen gespeicherten Koordinatensystems
        /// von Gauß/Krüger (Potsdamer Datum) bzw. UTM6 in eine direkte CRS-Zuordnung
        /// </summary>
        private void ConvertKoordinatensystem()
        {
            // Without a stored Koordinatensystem variable there is nothing to convert, and the
            // method returns.
            var kbs = VariablenDO.GetVariable(this, "Koordinatensystem");
            if (string.IsNullOrEmpty(kbs))
            {
                return;
            }

            var knoten = this.GetEnum<KnotenDO>();
            if (!knoten.Any())
            {
                return;
            }

            // Only the first node with both coordinates decides the system for the whole model;
            // the other nodes are not examined.
            if (!knoten.Any(knoten1 => knoten1.XKoordinate.HasValue && knoten1.YKoordinate.HasValue))
            {
                return;
            }

            var firstKnoten = knoten.First(knoten1 => knoten1.XKoordinate.HasValue && knoten1.YKoordinate.HasValue);
            var xKoord = firstKnoten.XKoordinate.Value;

            DotSpatial.Projections.ProjectionInfo newKbs = null;
            // The x coordinate picks an EPSG code by band. For example, x = 3,500,000 falls in the
            // second band and gives 31467. An x outside every band leaves newKbs null, so nothing
            // is changed.
            if (kbs == "Gauss")
            {
                if (xKoord >= 2490680.69 && xKoord < 2607528.40)
                {
                    newKbs = ProjectionInfo.FromEpsgCode(31466);
                }
                else if (xKoord >= 3392471.60 && xKoord < 3607528.40)
                {
                    newKbs = ProjectionInfo.FromEpsgCode(31467);
                }
                else if (xKoord >= 4392471.60 && xKoord < 4607528.40)
                {
                    newKbs = ProjectionInfo.FromEpsgCode(31468);
                }
                else if (xKoord >= 5392471.60 && xKoord < 5607528.40)
                {
                    newKbs = ProjectionInfo.FromEpsgCode(31469);
                }
            }
            else if (kbs == "UTM6")
            {
                // Uses the double's default string form. 32512345 gives "32512345" (length 8,
                // prefix "32"), which maps to 25832. 32512345.5 gives a string of length 10, and
                // the method returns without change.
                var strKoord = xKoord.ToString();
                if (strKoord.Length != 8)
                {
                    return;
                }

                if (strKoord.StartsWith("32"))
                {
                    newKbs = ProjectionInfo.FromEpsgCode(25832);
                }
                else if (strKoord.StartsWith("33"))
                {
                    newKbs = ProjectionInfo.FromEpsgCode(25833);
                }
            }

            // Only when a code was found is the new system stored and the old variable removed;
            // otherwise the old variable stays.
            if (newKbs != null)
            {
                // The property setter stores the EPSG code and raises
                // KoordinatenbezugssystemChanged.
                Koordinatenbezugssystem = newKbs;
                VariablenDO.DeleteVariable(this, "Koordinatensystem");
            }
        }

        private void ConvertVersionLess79(int dbVersion)
        {
            // The inner blocks are gated only by dbVersion: below 935 evaporation is converted,
            // below 910 rules are activated, below 901 output settings are reset.
            if (dbVersion < 935)
            {
                // Verdunstungsraten der Extran-Parametersätze werden in eine VerdunstungDO konvertiert
                foreach (
                    ExtranParametersatzDO parametersatz in
                        new List<ExtranParametersatzDO>(GetEnum<ExtranParametersatzDO>()))
                {
                    // Both loops run over snapshot lists, so entities created inside the loop body
                    // do not change the sequence being enumerated.
                    if (parametersatz == null)
                    {
                        continue;
                    }
                    // Only a positive rate creates a constant evaporation object named after the
                    // parameter set. Null or zero rates leave VerdunstungRef as it was.
                    if (parametersatz.Verdunstungsrate.GetValueOrDefault() > 0)
                    {
                        parametersatz.VerdunstungRef =
                            VerdunstungDO.CreateKonstanteVerdunstung(this, parametersatz.Name,
                                parametersatz.Verdunstungsrate.GetValueOrDefault());
                    }
                }
                // Zeitmuster und Tagesgang Jahresgang der Verdunstungsparametersätze werden in eine separates ZeitmusterDO geschrieben und als Referenz gespeichert
                foreach (
                    VerdunstungDO verdunstungsparametersatz in
                        new List<VerdunstungDO>(GetEnum<VerdunstungDO>()))
                {
                    if (verdunstungsparametersatz == null)
                    {
                        continue;
                    }
                    // This snapshot is taken after the first loop, so it includes the
                    // VerdunstungDO objects just created there. Constant types get no time
                    // pattern; other types get one only when an annual or daily course is set.
                    if (verdunstungsparametersatz.Typ == EVerdunstung.Konstant)
                    {
                        verdunstungsparametersatz.ZeitmusterRef = null;
                    }
                    else if (verdunstungsparametersatz.Jahresgang || verdunstungsparametersatz.Tagesgang)
                    {
                        verdunstungsparametersatz.ZeitmusterRef =
                            ZeitmusterDO.CreatePeriodischeVerdunstungBRD(this, verdunstungsparametersatz.Name,
                                verdunstungsparametersatz.Jahresgang, verdunstungsparametersatz.Tagesgang);
                    }
                    else
                    {
                        verdunstungsparametersatz.ZeitmusterRef = null;
                    }
                }
            }

            if (dbVersion < 910)
            {
                // aktiv setzen von Regeln
                foreach (RegelDO regel in this.GetEnum<RegelDO>())
                {
                    // Every rule is set active, regardless of its previous state.
                    regel.Aktiv = true;
                }
            }

            if (dbVersion < 901)
            {
                // alte Ausgabe auf nein, Beschreibung der Ausgabedateien entfernen, Datei zu Neuer Ausgabe (noch nicht
                // implementiert)
                // hierbei werden alle Ausgabedateien zu aus BIW-Erbenen zu einheitlichen idbR-Dateien umgewandelt,
                // da sie bisher auch in dieser Form geschrieben wurden, nur die Beschreibung darüber fehlte. 
                foreach (ExtranParametersatzDO parametersatz in this.GetEnum<ExtranParametersatzDO>())
                {
                    // All old output settings are switched off and their file names cleared for
                    // every ExtranParametersatzDO.
                    parametersatz.AlteAusgabe = false;
                    parametersatz.LaufendeAusgabedateiAlt = String.Empty;
                    parametersatz.LaufendeAusgabedateiIsybauEY = String.Empty;
                    parametersatz.LaufendeAusgabedateiCSV = String.Empty;
                    parametersatz.SeriensimulationAusgabedatei = String.Empty;

                    // TWMitAbbruchkriterien is set for all parameter sets, but TWVorlauf is zeroed
                    // only when a dry-weather input file is set.
                    parametersatz.TWMitAbbruchkriterien = true;
                    if (!String.IsNullOrEmpty(parametersatz.TrockenwetterEingabedatei))
                    {
                        parametersatz.TWVorlauf = TimeSpan.Zero;
                    }
                }

                foreach (ZebevParametersatzDO parametersatz in this.GetEnum<ZebevParametersatzDO>())
                {
                    parametersatz.AlteAusgabe = false;
                    parametersatz.LaufendeAusgabedateiAlt = String.Empty;
                    parametersatz.LaufendeAusgabedateiIsybauEY = String.Empty;
                    parametersatz.LaufendeAusgabedateiCSV = String.Empty;
                    parametersatz.ZebevCSVAusgabedatei = String.Empty;
                    parametersatz.SeriensimulationAusgabedatei = string.Empty;
                }

                foreach (HystemParametersatzDO parametersatz in this.GetEnum<HystemParametersatzDO>())
                {
                    parametersatz.AlteAusgabe = false;
                    parametersatz.LaufendeAusgabedateiCSV = String.Empty;
                    // Wellendatei takes the current ErgebnisAusgabedatei value.
                    parametersatz.Wellendatei = parametersatz.ErgebnisAusgabedatei;
                }

                // Fläche vom einem Rohr wird immer aus 
                // Berechnung von Teileinzugsgebiet & Abflusszeitstatistik berechnen
                foreach (RohrDO rohr in this.GetEnum<RohrDO>())
                {
                    // Every pipe recalculates its total area.
                    rohr.BerechneGesamtflaeche();
                }

                // Migriere Einzeleinleitertypen
                foreach (EinzeleinleiterDO einzel in this.GetEnum<EinzeleinleiterDO>())
                {
                    // Pumped and dry-weather inflows get Fremdwasserzuschlag 0; inflows of other
                    // origins keep theirs.
                    if (einzel.Herkunft == EHerkunft.Gepumpt || einzel.Herkunft == EHerkunft.Trockenwetter)
                    {
                        einzel.Fremdwasserzuschlag = 0;
                    }
                }

                // Skipped for Sqlite. For other database types all ALTER statements share one try
                // block, so a failure logs a message and skips every statement after the failing
                // one.
                if (this.ModelDatabase.DbManagerType != EnumDbManagerType.Sqlite)
                {
                    try
                    {
                        //Ein paar Felder auf Oracle brauchen längere Feldangaben
                        this.ModelDatabase.ExecuteDirectNonQuery("ALTER TABLE GIPSLAYER ALTER NAME TYPE VARCHAR(255)");
                        this.ModelDatabase.ExecuteDirectNonQuery(
                            "ALTER TABLE GIPSPOINTCONFIGURATION ALTER LAYER TYPE VARCHAR(255)");
                        this.ModelDatabase.ExecuteDirectNonQuery(
                            "ALTER TABLE GIPSLINECONFIGURATION ALTER LAYER TYPE VARCHAR(255)");
                        this.ModelDatabase.ExecuteDirectNonQuery(
                            "ALTER TABLE GIPSLINECONFIGURATION ALTER LAYERFLOWDIRECTIONARROW TYPE VARCHAR(255)");
                        this.ModelDatabase.ExecuteDirectNonQuery(
                            "ALTER TABLE GIPSLINECONFIGURATION ALTER LAYERINCLINEARROW TYPE VARCHAR(255)");
                        this.ModelDatabase.ExecuteDirectNonQuery(
                            "ALTER TABLE GIPSLINECONFIGURATION ALTER LAYERPROFIL TYPE VARCHAR(255)");
                        this.ModelDatabase.ExecuteDirectNonQuery(
                            "ALTER TABLE GIPSLINECONFIGURATION ALTER LAYERSOHLHOEHE TYPE VARCHAR(255)");
                    }
                    catch (Exception e)
                    {
                        Evdania.IO.Logger.Log.Message("ConvertVersionLess79 can't alter gipslayer");
                        Evdania.IO.Logger.Log.Message(e);
                    }
                }
            }
        }

        public void ConvertVersionLess75()
        {
            //alle vorhandenen Rohre werden auf Beton-Dennis-Hystem umgestellt
            IEnumerable<RohrDO> rohre = this.GetEnum<RohrDO>();                     
            foreach (RohrDO rohr in rohre)
            {
                // Every pipe is overwritten with material B, regardless of what it had before.
                rohr.Materialart = EMaterialart.B;
            }             
        }

        private void ConvertVersionLess78(int dbVersion)
        {
            // Below 819, Natuerlich and Teilbefestigt runoff parameters become Befestigt with the
            // impermeable soil class, and a migration note is added to their comment.
            if (dbVersion < 819)
            {
                // für die art großflächen Abflussparameter wurden falsche Besonderheiten gesetzt
                // richtig wäre hier "nix"
                List<AbflussParameterDO> allParameters = new List<AbflussParameterDO>(this.GetEnum<AbflussParameterDO>());
                BodenklasseDO bodenklasse = null;
                foreach (AbflussParameterDO parameter in allParameters)
                {
                    if (parameter.Typ == ETypFlaechenArt.Natuerlich ||
                        parameter.Typ == ETypFlaechenArt.Teilbefestigt)
                    {
                        // Anpassen des Abflussparameters, sonst wird er nicht richtig in die Datenbank geschrieben
                        if (parameter.Typ == ETypFlaechenArt.Natuerlich)
                        {
                            // An existing comment is kept and the note appended on a new line; an
                            // empty or null comment receives the note alone.
                            if (!String.IsNullOrEmpty(parameter.Kommentar))
                            {
                                parameter.Kommentar = parameter.Kommentar + Environment.NewLine +
                                                       Resources.MigrationNatuerlicheFlaechen;
                            }
                            else
                            {
                                parameter.Kommentar = Resources.MigrationNatuerlicheFlaechen;
                            }
                        }
                        else if (parameter.Typ == ETypFlaechenArt.Teilbefestigt)
                        {
                            if (!String.IsNullOrEmpty(parameter.Kommentar))
                            {
                                parameter.Kommentar = parameter.Kommentar + Environment.NewLine +
                                                       Resources.MigrationTeilbefestigteFlaechen;
                            }
                            else
                            {
                                parameter.Kommentar = Resources.MigrationTeilbefestigteFlaechen;
                            }
                        }
                        // The soil class is looked up once, lazily, and shared by every converted
                        // parameter. It is not looked up at all when no parameter qualifies.
                        if (bodenklasse == null)
                        {
                            bodenklasse = BodenklasseDO.GetUndurchlaessig(this);
                        }
                        // Typ changes only after the comment branches above, because they test the
                        // old type.
                        parameter.Typ = ETypFlaechenArt.Befestigt;
                        parameter.BodenklasseRef = bodenklasse;
                    }
                }
            }

            if (dbVersion < 815)
            {
                // setzen der Bezeichnung die die regen zu sehen ist
                IEnumerable<LangzeitParametersatzDO> pars = this.GetEnum<LangzeitParametersatzDO>();
                foreach (LangzeitParametersatzDO par in pars)
                {
                    // Below 815, every long-term parameter set recomputes its rain series years.
                    par.SetzeJahreRegenreihe(true);
                }
            }

            if (dbVersion < 812)
            {
                // konvertieren der Einzeleinleitungsdo
                IEnumerable<EinzeleinleiterDO> einzel = this.GetEnum<EinzeleinleiterDO>();
                // Migriere Einzeleinleiter der Herkunft Teileinzugsgebiet,
                // da sie als HaltungZugeordnet oder Einzelflaeche nicht mehr gebraucht werden
                List<EinzeleinleiterDO> delete = new List<EinzeleinleiterDO>();
                foreach (EinzeleinleiterDO einzeleinleiter in einzel)
                {
                    // Siedlungstyp inflows are collected and deleted after the loop, not inside
                    // it. Their catchment data first moves to the referenced pipe, if there is
                    // one.
                    if (einzeleinleiter.Herkunft == EHerkunft.Siedlungstyp)
                    {
                        delete.Add(einzeleinleiter);
                        if (einzeleinleiter.RohrRef != null)
                        {
                            einzeleinleiter.RohrRef.Teileinzugsgebiet = einzeleinleiter.Teileinzugsgebiet;
                            if (einzeleinleiter.Gesamtflaeche.HasValue)
                            {
                                // A null Gesamtflaeche sets the pipe's Einzugsgebiet to 0.
                                einzeleinleiter.RohrRef.Einzugsgebiet = einzeleinleiter.Gesamtflaeche.Value;
                            }
                            else
                            {
                                einzeleinleiter.RohrRef.Einzugsgebiet = 0;
                            }
                            // Recomputed after Teileinzugsgebiet and Einzugsgebiet are set, since
                            // it is derived from the pipe's own state.
                            einzeleinleiter.RohrRef.KonstanterZuflussTezg =
                                einzeleinleiter.RohrRef.GetKonstantenZuflussTezg();
                        }
                    }
                    else
                    {
                        // Einzeleinleitung berechnen 
                        einzeleinleiter.BerechneZuflussModell();
                        // Inflows of other origins recompute their model inflow and are marked
                        // modified so they get saved.
                        einzeleinleiter.SetModified();
                    }
                }
                // Einzeleinleiter löschen die Herkunft = Teileinzugsgebiet haben
                foreach (EinzeleinleiterDO migriereEinzeleinleiter in delete)
                {
                    // Deleted after the enumeration has finished, so the enumerated collection is
                    // not changed while being read.
                    Delete(migriereEinzeleinleiter);
                }

                // Konstanten Zufluss berechnen
                IEnumerable<RohrDO> rohre = this.GetEnum<RohrDO>();
                foreach (RohrDO rohr in rohre)
                {
                    // Every pipe recomputes its constant inflow after the deletions and transfers
                    // above.
                    rohr.BerechneKonstantenZufluss();
                    rohr.SetModified();
                }
                // Statistik in Regenschreibern neu berechnen
                foreach (RegenschreiberDO regenschreiberDO in this.GetEnum<RegenschreiberDO>())
                {
                    regenschreiberDO.InitStatistik();
                    regenschreiberDO.SetModified();
                }
                // Neue Standardwerte der Längsschnitt-Konfigurationen setzen
                IEnumerable<GipsLaengsschnittConfigurationDO> laengsschnittConfigs =
                    this.GetEnum<GipsLaengsschnittConfigurationDO>();
                foreach (GipsLaengsschnittConfigurationDO laengsschnittConfig in laengsschnittConfigs)
                {
                    // Every longitudinal-section configuration gets the new default values.
                    laengsschnittConfig.SetNewDefaultsLess81();
                }
            }
        }

        public void ConvertVersionLessOrEqual73()
        {
            //Setze für alle vorhandenen Schächte eine Durchmesser
            this.GetList<SchachtDO>().ForEach(
                s =>
                {
                    // Only a missing diameter is set to 1000; existing diameters are kept.
                    if (!s.Durchmesser.HasValue) { s.Durchmesser = 1000; }
                }
            );
        }

        /// <summary>
        /// Merkt sich die in den Flächen eingetragenen Einzugsgebiete in der Haltung, die eine Fläche
        /// als Teileinzugsgebiet hinterlegt hat.
        /// Berechnet alle konstanten Zuflüsse (ohne Trockenwetter) neu und hinterlegt diesen als Einzeleinleiter.
        /// </summary>
        public void ConvertVersionLessOrEqual72()
        {
            // References are checked first, because the ListRefs and TeileinzugsgebietRef values
            // queried below come from the entity links.
            this.CheckAllReferences();
            // zunächst alle Haltungen selektieren, die Fläche/n besitzen
            List<RohrDO> allRohre = this.GetList<RohrDO>(r => r.ListRefs.Where(t => t is FlaecheDO).Any());
            foreach (RohrDO rohr in allRohre)
            {
                // Only pipes that have a FlaecheDO in ListRefs and a TeileinzugsgebietRef copy
                // Gesamtflaeche into Einzugsgebiet.
                if (rohr.TeileinzugsgebietRef != null)
                {
                    rohr.Einzugsgebiet = rohr.Gesamtflaeche;
                }
            }
            // jetzt nochmal alle Rohre zum Erstellen der alten Einzeleinleiter
            allRohre = this.GetList<RohrDO>();
            foreach (RohrDO rohr in allRohre)
            {
                // An inflow entity is created only for a positive KonstanterZufluss; pipes with
                // zero or negative values get none.
                if (rohr.KonstanterZufluss > 0)
                {
                    // nur wenn Regenabfluss oder Zufluss (Intervall- oder Konstantturbine) vorhanden
                    EinzeleinleiterDO einzeleinleiterDo = CreateEntity<EinzeleinleiterDO>();
                    // The name is the pipe name with a fixed suffix, e.g. pipe "H12" gives
                    // "H12_SW_Zufluss".
                    einzeleinleiterDo.Name = rohr.Name + "_SW_Zufluss";
                    einzeleinleiterDo.Kommentar = Resources.EinzeleinleiterKommentarDirekt;
                    einzeleinleiterDo.RohrRef = rohr;
                    einzeleinleiterDo.Herkunft = EHerkunft.Direkt;
                    einzeleinleiterDo.Faktor = 1;
                    // Both fields get KonstanterZufluss times 1000, e.g. 0.004 becomes 4.
                    einzeleinleiterDo.ZuflussDirekt = einzeleinleiterDo.ZuflussModell = rohr.KonstanterZufluss * 1000;
                    einzeleinleiterDo.Abwasserart = EAbwasserArt.haeuslich;
                    einzeleinleiterDo.Zeitmuster = rohr.ZeitmusterZufluss;
                    einzeleinleiterDo.StrasseRef = rohr.StrasseRef;
                    // The position comes from the pipe's GetEinleiterKoordinaten(5, false) and is
                    // held as a single-precision PointF.
                    PointF p = rohr.GetEinleiterKoordinaten(5, false);
                    einzeleinleiterDo.XKoordinate = p.X;
                    einzeleinleiterDo.YKoordinate = p.Y;
                }
            }
            //jetzt den konstanten Zufluss der Haltung berechnen
            foreach (RohrDO rohr in allRohre)
            {
                // Runs after all inflow entities exist, so each pipe's recalculation sees the new
                // entities.
                rohr.BerechneKonstantenZuflussTezg();
            }
            // alle für den Export markieren
            SetAllAccepted();
        }

        /// <summary>
        /// Validiert, ob alle Subnetze, die zur Prüfung vorlagen, einen Auslaß haben.
        /// Tritt der Fehler auf, ist der Lauf nicht valide.
        /// </summary>
        private void ValidateAuslassSubnetz()
        {
            // Clears earlier messages of the network category first, so repeated validation does
            // not pile up duplicates.
            Validator.ClearObjekttyp("", Resources.ObjektNetz, "EXTRAN");
            SubNetzValidator validator = new SubNetzValidator(this);
            validator.SplitInSubnetze();
            int anzahlMitAuslass = 0;
            foreach (SubNetzHaltungList haltungList in validator.Subnetze)
            {
                // A subnet counts as valid when it has either an outlet or an infiltration
                // element.
                if (!haltungList.MitAuslass && !haltungList.MitVersickerungselement)
                {
                    // The message shows the subnet's Haltung count and the name of its first
                    // Haltung, or "" for an empty list.
                    Validator.AddErrorMessage(ValidationType.Error, "", Resources.ObjektNetz,
                                            String.Format(Resources.ErrorSubnetzOhneAuslass, haltungList.Count,
                                                       (haltungList.Count > 0 ? haltungList.First().Name : "")),
                                            "EXTRAN");
                }
                else
                {
                    anzahlMitAuslass++;
                }

            }
            //Nach einem Analyselauf gibt es immer wenigstens ein Subnetz. Falls dieses ein offenes ist, muss angezeigt werden, 
            //dass insgesamt kein Auslass vorhanden ist.
            if (validator.AnzahlSubnetze > 0 && anzahlMitAuslass == 0)
            {
                // For example, three subnets with no outlet give three errors plus this warning;
                // if one of them has an outlet, the warning is not added.
                Validator.AddErrorMessage(ValidationType.Warning, "", Resources.ObjektNetz, Resources.ErrorNetzOhneAuslass, "EXTRAN");
            }
        }

        /// <summary>
        /// Splits the network as ValidateAuslassSubnetz does but adds no messages. It only returns
        /// the subnet count and the count of subnets lacking both an outlet and an infiltration
        /// element.
        /// </summary>
        public void AnalysiereSubnetze(out int iAnzSubnetze, out int iAnzSubnetzeOhneAuslassOderVersickerungslement)
        {
            SubNetzValidator validator = new SubNetzValidator(this);
            validator.SplitInSubnetze();
            iAnzSubnetze = validator.AnzahlSubnetze;
            iAnzSubnetzeOhneAuslassOderVersickerungslement = validator.GetAnzahlSubnetzeOhneAuslassOderVersickerungslement();
        }

        /// <summary>
        /// Überprüft, ob alle Flächen einem Regenschreiber zugeordnet sind.
        /// </summary>
        private void ValidateHatRegenschreiber()
        {
            // An error is added only when areas exist and none of them has a rain gauge. If at
            // least one area has a gauge, no message is added, even when other areas lack one.
            if (GetEnum<FlaecheDO>(delegate(FlaecheDO f) { return f.RegenschreiberRef != null; }).Count() == 0 &&
                    GetEnum<FlaecheDO>().Any())
            {
            Validator.AddErrorMessage(ValidationType.Error, "", "", Resources.WarningRegenschreiber);
            }
        }


        /// <summary>
        /// Überprüft, ob es bei der letzten Prüfung des Modells rote Fehler-Markierungen an Objekten gibt.
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // Reads the count from the last validation run; it does not validate again.
                return Validator.AnzahlFehler > 0;
            }
        }

        public bool HasProfilErrors
        {
            get
            {
                // Computed live from every SonderprofilDO's own HasErrors.
                return GetList<SonderprofilDO>()
                    .Where(n => n.HasErrors)
                    .Any();
            }
        }

        /// <summary>
        /// Kopiert die temporär benötigten Werte aus dem InMemory-ExtranSystem in das File-System
        /// </summary>
        public override bool DoReportDatabase()
        {
            // Each pump checks its table before the report is written.
            foreach (PumpeDO pumpe in GetList<PumpeDO>())
            {
                pumpe.PruefePumpeTabelle();
            }

            // Catchment areas are calculated with true before the base report write.
            foreach (BauwerkDO bauwerk in GetList<BauwerkDO>())
            {
                //Die Einzugsgebiete für Bauwerke, die in der Ergebnissicht berechnet werden, 
                //sollen bei dieser Gelegenheit im Modell abgelegt werden
                bauwerk.BerechneEinzugsgebiet(true);
            }

            //Hotfix23: Bei Importen in fremden Modellen wird manchmal die Anzahl der Haltungen am Regenschreiber falsch gesetzt.
            var regenschreiber = GetList<RegenschreiberDO>();
            // For each rain gauge, counts the distinct Haltung names of the areas that reference
            // it. For example, areas with "H1", "H1" and "H2" give 2.
            foreach (RegenschreiberDO regenschreiberDo in regenschreiber)
            {
                var haltungen = new HashSet<String>();
                foreach (var lrElement in regenschreiberDo.ListRefs)
                {
                    if (lrElement is FlaecheDO)
                    {
                        var haltung = (lrElement as FlaecheDO).Haltung;
                        if (!haltungen.Contains(haltung))
                        {
                            haltungen.Add(haltung);
                        }
                    }
                }
                // The value is written only when it differs, so unchanged gauges are not modified.
                if (regenschreiberDo.AnzahlHaltungen != haltungen.Count)
                {
                    regenschreiberDo.AnzahlHaltungen = haltungen.Count;
                }
            }

            // The base report runs after these corrections, so it sees the updated counts.
            return base.DoReportDatabase();
        }


        public override bool DoModelDatabase()
        {
            var returnValue = false;

            // Syncing runs before the base save, so recalculated statistics and catchment areas
            // are in memory when they are written.
            this.SyncBeforeDoModelDatabase();
            returnValue = base.DoModelDatabase();

            // Written only when a GipsKennung is set and after the base save. Its outcome does not
            // affect the return value.
            if (!string.IsNullOrWhiteSpace(this.GipsKennung))
            {
                this.WriteGipsKennung_LastSaved();
            }

            return returnValue;
        }

        /// <summary>
        /// Kopiert die temporär benötigten Werte aus dem InMemory-ExtranSystem in das File-System
        /// </summary>
        public void SyncBeforeDoModelDatabase()
        {
            //Löschen in der Inmemory-DB geht offenbar nur sehr aufwändig, daher hier tun.
            DeleteAll<StatistikTrockenwetterzuflussDO>();
            // Both statistics types are deleted in full and rebuilt from scratch below.
            DeleteAll<StatistikTrockenwetterzuflussStoffDO>();

            // alle Stoffe sind in einer Liste zu speichern
            List<StoffgroesseDO> stoffgroesseDOS = this.GetEnum<StoffgroesseDO>().OrderBy(s => s.Name).ToList();

            // EinzeleinleiterExtranDOs berechnen
            List<EinzeleinleiterDO> einzeleinleiters = GetList<EinzeleinleiterDO>();
            // The same Name-ordered list of substances is passed to every inflow entity.
            foreach (EinzeleinleiterDO einzeleinleiter in einzeleinleiters)
            {
                einzeleinleiter.ResetStoffgroesse(false, stoffgroesseDOS);
            }
            
            //StatistikTrockenwetterzufluss & Einzugsgebiet für Bauwerke berechnen.
            List<BauwerkDO> bauwerke = this.GetList<BauwerkDO>();
            foreach (BauwerkDO bauwerk in bauwerke)
            {
                // Each structure recalculates its catchment area before its dry-weather statistics
                // are rebuilt.
                bauwerk.BerechneEinzugsgebiet(true);
                BerechneBauwerkTrockenwetterStatistik(bauwerk);
            }
            
            foreach (PumpeDO pumpe in GetList<PumpeDO>())
            {
                // Pumps are checked after the structures have been processed.
                pumpe.PruefePumpeTabelle();
            }
        }

        private void BerechneBauwerkTrockenwetterStatistik(BauwerkDO bauwerk)
        {
            // Reuses the first statistics object linked to the structure and creates one
            // otherwise. The name is "STZ_" plus the structure Id, e.g. Id 42 gives "STZ_42".
            var statistikTrockenwetterzuflussDO = bauwerk.ListRefs.FirstOrDefault(lr => lr is StatistikTrockenwetterzuflussDO) as StatistikTrockenwetterzuflussDO;
            if (statistikTrockenwetterzuflussDO == null)
            {
                statistikTrockenwetterzuflussDO = this.CreateEntity<StatistikTrockenwetterzuflussDO>();
            }

            statistikTrockenwetterzuflussDO.Name = String.Format("STZ_{0}", bauwerk.Id);
            statistikTrockenwetterzuflussDO.Bauwerk = bauwerk.Name;

            // Calculate runs only after Name and Bauwerk are set.
            statistikTrockenwetterzuflussDO.Calculate();
        }

        public void WriteGipsKennung_LastSaved()
        {
            try
            {
                // The identifier is followed by the current local time in the en-US general
                // format, so the text does not depend on the user's culture.
                string kennung = this.GipsKennung + " " + DateTime.Now.ToString("G", new System.Globalization.CultureInfo("en-US"));
                VariablenDO gipsLastSaved = GetByName<VariablenDO>("GipsLastSaved", true); //VeriablenDO mit diosem Namen kann nur einmal existieren
                gipsLastSaved.Inhalt = kennung;
                // Written straight to the model database rather than at the next save. Any
                // exception is only logged, so a failure here never stops the caller.
                gipsLastSaved.ExportToModelDB(ModelDatabase);
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message("WriteGipsKennung_LastSaved");
                Evdania.IO.Logger.Log.Message(ex);
            }
        }

        protected override List<Type> Typenliste()
        {
            //VariablenDO ist die einzig beinhaltete und speicherbare DatenbankObjektDO, 
            //die GIPS-Informationen enthält, die zu immer neuen navigierbaren GipsDOs führt.
            //Diese würden aber bei jedem Speichern einer Einstellung bei Gips 7 (z.B. Fangradien) 
            //im GipsCore ein überschreiben bzw. bei einer Entkopplung des synchronen 
            //ModelMapping-Datenbankbackups zu inkonsistenten Daten und dementsprechend auch zu Laufzeitfehlern führen
            var typeList = base.Typenliste();

            // Matches by simple type name and moves the entry to index 0, e.g. [A, B, VariablenDO,
            // C] becomes [VariablenDO, A, B, C]. When it is absent, the list is returned
            // unchanged.
            var variablenDOFrontIndex = typeList.FindIndex(ent => ent.Name == "VariablenDO");
            if (variablenDOFrontIndex != -1)
            {
                var variablenDOType = typeList[variablenDOFrontIndex];
                typeList.RemoveAt(variablenDOFrontIndex);
                typeList.Insert(0, variablenDOType);
            }
            return typeList;
        }

        /// <summary>
        /// Kommentar zum Modell (etwa der Titel einer SWMM-Datei), als Variable gespeichert.
        /// </summary>
        public String Kommentar
        {
            // Stored under the name "Kommentar"; when no such variable exists the getter returns
            // null.
            get { return GetVariable(nameof(Kommentar)); }
            set { SetVariable(nameof(Kommentar), value); }
        }

        public void SetVariable(String variable, String value)
        {
            // Looked up with the second argument set, and the result is used without a null check.
            var variableDo = GetByName<VariablenDO>(variable, true); //VeriablenDO mit diosem Namen kann nur einmal existieren
            variableDo.Inhalt = value;
        }

        public String GetVariable(String variable)
        {
            // The lookup without the second argument can return null, in which case null is
            // returned.
            VariablenDO variableDo = GetByName<VariablenDO>(variable);
            if (variableDo != null)
            {
                return variableDo.Inhalt;
            }
            return null;
        }

        public void DeleteVariable(String variable)
        {
            // Does nothing when no variable of that name exists.
            VariablenDO variableDo = GetByName<VariablenDO>(variable);
            if (variableDo != null)
            {
                Delete(variableDo);
            }
        }

        /// <summary>
        /// Löscht alle Aussengebiets-Objekte aus dem übergebenen System, die keinem
        /// Schacht zugeordnet sind
        /// </summary>
        public void DeleteUnreferencedAGs()
        {
            List<AussengebietDO> allAGs = GetList<AussengebietDO>();
            foreach (AussengebietDO agDo in allAGs)
            {
                // AGs whose Schacht is null or empty are deleted.
                if (string.IsNullOrEmpty(agDo.Schacht))
                {
                    Delete(agDo);
                }
            }
        }

        public int GetVariable(String variable, int defaultValue)
        {
            int variableDo = defaultValue;
            VariablenDO variable2Do = GetByName<VariablenDO>(variable);
            if (variable2Do != null)
            {
                try
                {
                    // Any parse failure (null, text, overflow) is swallowed and the default kept.
                    // For example, "12" gives 12, while "x" gives defaultValue.
                    variableDo = int.Parse(variable2Do.Inhalt);
                }
                catch (Exception)
                {
                }
            }
            return variableDo;
        }

        public Dictionary<String, double> Options { get; } = new Dictionary<String, double>();

        public ExtranSystem()
            : base()
        {
            // Both constructors call Init, so every instance gets its error criteria and sets the
            // display global.
            Init();
        }

        public ExtranSystem(EnumDbManagerType dbManagerType)
            : base(dbManagerType)
        {
            Init();
        }

        private void Init()
        {
            // Created once per system. ConvertVersionLess87 relies on this field not being null.
            fehler = new FehlerBedingungen(this);

            //statische Variable des EvdaniaSystems überschreiben, damit EmPro überall das Hoehenbezugssystem auch ohne EvdaniaSystem nutzen kann.            
            EvdaniaSystem.HoehenbezugssystemGlobal = GetHoehenbezugssystemDisplay(default(EHbs));                                           
        }

        /// <summary>
        /// Speichert das Profil, in dem verschiedene Fehlerkriterien gesammelt sind.
        /// </summary>
        private FehlerBedingungen fehler;
        public FehlerBedingungen Fehlerkriterien
        {
            get
            {
                return fehler;
            }
        }

        /// <summary>
        /// Speichert die GipsFreistellungen der Gips7-Layer.
        /// </summary>
        private GipsFreistellungsManagerDO _gipsFreistellungsManager;

        public GipsFreistellungsManagerDO FreistellungsManager
        {
            get
            {
                if (_gipsFreistellungsManager == null)
                {
                    List<GipsFreistellungsManagerDO> allManagers = this.GetList<GipsFreistellungsManagerDO>();
                    // The first existing manager is kept, or one is fetched by the name "Manager"
                    // when none exist. All other managers are deleted, leaving one, which is
                    // cached until Close.
                    _gipsFreistellungsManager = allManagers.Count > 0 ? allManagers.First() : GetByName<GipsFreistellungsManagerDO>("Manager", true);
                    allManagers.ForEach(
                        ent =>
                        {
                            if (ent != _gipsFreistellungsManager)
                            {
                                Delete(ent);
                            }
                        }
                    );
                }                
                return _gipsFreistellungsManager;
            }
        }

        public string GipsKennung { get; set; }

        /// <summary>
        /// ROT: kann es nicht geben in diesem Dll, da UDS-Zusammenhang
        /// Muss per EXTRAN-System gesetzt werden, hart wegen UDS
        /// </summary>
        public static IRainSeries2DProvider RainSeries2DProvider { get; set; }

        public IRohrFullCalculator RohrFullCalculator { get; set; }

        public void CalcQVollAll()
        {
            if (RohrFullCalculator == null)
            {
                // Throws a plain Exception when no calculator has been assigned.
                throw new Exception("IRohrFullCalculator ist null");
            }

            List<RohrDO> rohre = GetList<RohrDO>();
            // Runs the calculator on every pipe of the system.
            rohre.ForEach(r => { RohrFullCalculator.CalcFull(r); });
        }

        public override void  Close()
        {
            base.Close();
            // Cleared after base Close, so the next access resolves the manager again from the
            // newly loaded model.
            _gipsFreistellungsManager = null;
        }

        /// <summary>
        /// Als GetList aber vorher findet evt. ne Initialisierung statt falls benötigt. Und zwar für alle Einträge des gefragten
        /// Typs. (Momentan nur Ini für Mehrfachzuweisung)
        /// </summary>
        /// <param name="className">vollständiger Klassenname</param>
        /// <returns>Liste der Entities</returns>
        public List<IBusinessEntity> GetListInit(string className)
        {
            Type type = Evdania.Extran.Data.DataObjects.ExtranSystem.CreateType(className);
            // Looks for a public static method named InitMehrfachzuweisung and invokes it with a
            // null target and this system as its only argument. Types without that method skip the
            // initialisation.
            MethodInfo method = type.GetMethod("InitMehrfachzuweisung");
            if (method != null)
            {
                method.Invoke(null, new object[] { this });
            }
            // The list is read after the optional initialisation, so it includes any changes that
            // initialisation made.
            return GetEnum(className).ToList();
        }

        public IEnumerable<T> GetEnumByHandle<T>(long? handle) where T : IGipsObjectExt
        {
            // Nullable comparison: a null handle matches entities whose handle is also null.
            return this.GetEnum<T>(ent => ent.GipsObjectExt_Handle == handle);
        }

        public int CheckUniqueHandle<T>(long? handle) where T : IGipsObjectExt
        {
            // Returns -1 when there is no handle; otherwise the number of matching entities,
            // capped at int.MaxValue.
            if (!handle.HasValue) return -1;
            var count = this.GetEnumByHandle<T>(handle.Value).LongCount();
            if (count >= int.MaxValue) return int.MaxValue;
            return (int)count;
        }

        public T GetObjectByHandle<T>(long handle) where T : IGipsObjectExt
        {
            // First throws InvalidOperationException when no entity has the handle; null entities
            // are filtered out beforehand.
            return GetList<T>(ent => (ent != null) && (ent.GipsObjectExt_Handle == handle)).First();
        }

        /// <summary>
        /// This default is used until a variable is stored, and the getter persists it on its first
        /// read.
        /// </summary>
        private EHbs _HoehenbezugssystemNeu = EHbs.hbsZuOrdinatetHN;

        public EHbs HoehenbezugssystemNeu
        {
            get
            {
                // The stored variable is read on every access, so changes made directly to
                // VariablenDO show up here.
                var hostVariable = VariablenDO.GetVariable(this, "HoehenbezugssystemNeu");
                if (!string.IsNullOrEmpty(hostVariable))
                {
                    int hostValue;
                    if (int.TryParse(hostVariable, out hostValue))
                    {
                        //Variable von ExtranDO über die HoehenbezugssystemGlobal-Variable in den Evalate-Porzess der
                        // Evdania.Business.Framework.dll laden ==> evtl. muss diese library inkl. fertiger vb-Datei neu kompiliert werden
                        //Beispiel für den brauch, der verwendet wird in DataGridViewTextBoxCellUnitText.cs:64
                        EvdaniaSystem.HoehenbezugssystemGlobal = GetHoehenbezugssystemDisplay((EHbs) hostValue );
                        // A parsed value updates both the cache and the static display global on
                        // each read.
                        _HoehenbezugssystemNeu = (EHbs) hostValue;
                        return _HoehenbezugssystemNeu;
                    }                                            
                }
                else
                {
                    // Without a variable, the cached value is written out, so reading has the side
                    // effect of creating the variable. A present but non-numeric value skips both
                    // branches and returns the cache without writing.
                    VariablenDO.SetVariable(this, "HoehenbezugssystemNeu", ((int) _HoehenbezugssystemNeu).ToString());
                    EvdaniaSystem.HoehenbezugssystemGlobal = GetHoehenbezugssystemDisplay( _HoehenbezugssystemNeu);
                }
                return _HoehenbezugssystemNeu;
            }
            set
            {
                // Writes the variable, then the global, then the cache, and raises the event. The
                // event fires even when the value is unchanged.
                VariablenDO.SetVariable(this, "HoehenbezugssystemNeu", ((int) value).ToString());
                EvdaniaSystem.HoehenbezugssystemGlobal = GetHoehenbezugssystemDisplay(value);
                _HoehenbezugssystemNeu = value;
                if (HoehenbezugssystemChanged != null) {
                    this.HoehenbezugssystemChanged(this, EventArgs.Empty);
                }               
            }
        }

        /// <summary>
        /// Rechnet alle Höhen auf das im GlobalSystem hinterlegte neue Höhenbezugssystem um
        /// </summary>
        /// <returns>Success</returns>
        public bool TransformHoehenbezugsystem(IHeigthTransformer transformer, EHbs eHbs, bool trockenlauf, bool bIgnorNullKoord)
        {
            // Starts true and becomes false as soon as any entity reports onlyEpsilon. For
            // example, with three entities where the second reports it, the result is false.
            bool fehlerBeiKoord = true;
            var updateActions = new List<Action>();

            // Collects every entity that implements IHeigthTransformable.
            var hoehenListe = this.GetList<IHeigthTransformable>(x => x != null);
            foreach (var heigth in hoehenListe)
            {
                bool onlyEpsilon = false;
                // Each entity returns a deferred action or null. Nothing changes in this first
                // pass.
                Action action = heigth.TransformHeigth(transformer, eHbs, bIgnorNullKoord, ref onlyEpsilon);
                fehlerBeiKoord = fehlerBeiKoord && !onlyEpsilon;
                if (action != null)
                {
                    updateActions.Add(action);
                }
            }

            // In a dry run no action runs and the setting stays unchanged, but the return value is
            // still computed.
            if (!trockenlauf)
            {
                foreach (var updateAction in updateActions)
                {
                    updateAction();
                }

                // The new system is stored only after all updates, which writes the variable and
                // raises HoehenbezugssystemChanged.
                this.HoehenbezugssystemNeu = eHbs;
            }
            return fehlerBeiKoord;
        }

        public ProjectionInfo Koordinatenbezugssystem
        {
            get
            {
                var kbs = VariablenDO.GetVariable(this, "Koordinatenbezugssystem");
                // A missing or non-numeric variable yields null.
                if (kbs == null)
                {
                    return null;
                }
                int id;
                if (!int.TryParse(kbs, out id))
                {
                    return null;
                }
                // A stored 0 is removed from storage and reported as null.
                if (id == 0)
                {
                    //Translate 0 into null. Evdania.Gis.Base.KBSManager.SelectCRS can return Evdania.Gis.Base.KBSManager.UnterscheidlicheZuordnung or null.
                    //I never want UnterscheidlicheZuordnung stored in database, and null should be detected by Koordinatenbezugssystem getter.
                    VariablenDO.DeleteVariable(this, "Koordinatenbezugssystem");
                    return null;
                }
                // Other numbers are handed to DotSpatial as an EPSG code.
                return ProjectionInfo.FromEpsgCode(id);
            }
            set
            {
                if (value == null)
                {
                    // Assigning null clears the setting by storing null.
                    VariablenDO.SetVariable(this, "Koordinatenbezugssystem", null);
                }
                else
                {
                    // A system with authority code 0 is rejected with ArgumentException before
                    // anything is stored or the event raised.
                    if (value.AuthorityCode == 0)
                    {
                        //Custom CRSs can't be saved to the database.
                        throw new ArgumentException();
                    }
                    VariablenDO.SetVariable(this, "Koordinatenbezugssystem", value.AuthorityCode.ToString());
                }

                // Raised after both the null case and the code case.
                if (KoordinatenbezugssystemChanged != null)
                {
                    KoordinatenbezugssystemChanged(this, new EventArgs());
                }                
            }
        }

        public int? KoordinatenbezugssystemEPSGId
        {
            get
            {
                // Goes through the getter, so a stored 0 is removed as a side effect and null is
                // returned.
                var projInfo = Koordinatenbezugssystem;
                if (projInfo == null)
                {
                    return null;
                }
                return projInfo.AuthorityCode;
            }
        }

        /// <summary>
        /// Public delegate fields raised by the setters of HoehenbezugssystemNeu and
        /// Koordinatenbezugssystem.
        /// </summary>
        public EventHandler HoehenbezugssystemChanged;
        public EventHandler KoordinatenbezugssystemChanged;


        public DateTimeZone Zeitbezugssystem
        {
            get
            {
                var tz = VariablenDO.GetVariable(this, "Zeitbezugssystem");
                if (tz == null)
                {
                    return null;
                }
                // An empty string is the stored marker for "no zone" (see the setter); the getter
                // removes it and returns null.
                if (string.IsNullOrEmpty(tz))
                {
                    VariablenDO.DeleteVariable(this, "Zeitbezugssystem");
                    return null;
                }
                // The Tzdb indexer throws for an identifier it does not know.
                return DateTimeZoneProviders.Tzdb[tz];
            }
            set
            {
                if (value == null)
                {
                    // Null is stored as an empty string.
                    VariablenDO.SetVariable(this, "Zeitbezugssystem", string.Empty);
                    return;
                }
                try
                {
                    // Any exception from storing is rethrown as ArgumentException, and the
                    // original exception is discarded.
                    VariablenDO.SetVariable(this, "Zeitbezugssystem", value.Id);
                }
                catch (Exception)
                {
                    throw new ArgumentException("Value must be a standard timezone.");
                }
            }
        }

        public void DeleteProjEinstPathInDB(string relDateipfad)
        {
            // Matches Speicherort exactly and case-sensitively. Matches are collected first and
            // deleted after the loop, so the list is not changed while it is being read.
            var profilEinstellgListe = this.GetList("ProjektEinstellgDateiDO");
            var delDOLIst = new List<IBusinessEntity>();
            foreach (IBusinessEntity businessEntity in profilEinstellgListe)
            {
                if (businessEntity is ProjektEinstellgDateiDO  && (businessEntity as ProjektEinstellgDateiDO).Speicherort.Equals(relDateipfad))
                {
                    delDOLIst.Add(businessEntity);
                }
            }
            foreach (IBusinessEntity dbObjekt in delDOLIst)
            {
                this.Delete(dbObjekt);
            }
        }

        public string GetIsRelDateipfadLaengsschnittdateiValid()
        {
            var profilEinstellgListe = this.GetList<ProjektEinstellgDateiDO>();
            //Längsschnittpfad ist nur einmal vorhanden, Liste so 
            var pfad = profilEinstellgListe.FirstOrDefault();
            // Only the first ProjektEinstellgDateiDO is checked, and its error messages are joined
            // with single spaces. An empty string means no errors or no entry.
            if (pfad != null)
            {
                var error = new StringBuilder();
                if (pfad.HasErrors)
                {
                    foreach (var pair in pfad.ErrorList)
                    {
                        if (error.Length > 0)
                        {
                            error.Append(" ");
                        }
                        error.Append(pair.Value.Message);
                    }
                }
                return error.ToString();
            }
            return "";
        }

        /// <summary>
        /// Diese Methode schreibt den relativen Pfad in die Datenbank,(Längsschnittdateipfad)
        /// die mit <paramref name="fileName"/> für diese Datenbank gegeben ist.
        /// relPathWithFile ist der relative Pfad mit dem Modellpfad als Start
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="relPathWithFile"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public bool SaveProjEinstPathInDB(string fileName, out string relPathWithFile, out string message)
        {
            message = string.Empty;
            relPathWithFile = string.Empty;

            // A missing file fails with a message before any entity is created.
            if (!File.Exists(fileName))
            {
                message = Resources.FileNotExists;
                return false;
            }
            //Informationen des Objekts (DPI-Konfigurationsdatei)
            var fileInfo = new FileInfo(fileName);
            // The path relative to the model database directory is combined with the file name to
            // give the stored value.
            var relDateipfad = Evdania.Extran.Database.HelperClass.GetRelativpfad(ModelDatabase.DatabaseDirectory, fileName);
            relPathWithFile = Path.Combine(relDateipfad, fileInfo.Name);

            // Names longer than 30 characters are rejected; for example, a 31-character name
            // returns false. relPathWithFile is already filled at this point.
            if (fileInfo.Name.Length > 30)
            {
                message = String.Format(Resources.FileNameGreater30Signs, fileInfo.Name);
                return false;
            }

            var profilEinstellgListe = this.GetList("ProjektEinstellgDateiDO");
            ProjektEinstellgDateiDO profilEinstellgDateiDO = null;
            // Reuses the first existing entry, so the model holds one path. A new entity is
            // created only when none exists.
            var business = profilEinstellgListe.FirstOrDefault();
            if (business != null)
            {
                profilEinstellgDateiDO = business as ProjektEinstellgDateiDO;
            }
            else
            {
                profilEinstellgDateiDO = this.CreateEntity<ProjektEinstellgDateiDO>();
            }

            // Values are assigned only when they differ, so an unchanged entry is not touched.
            if (String.IsNullOrEmpty(profilEinstellgDateiDO.Name) || !profilEinstellgDateiDO.Name.Equals(fileInfo.Name))
            {
                profilEinstellgDateiDO.Name = fileInfo.Name;
            }
            if (String.IsNullOrEmpty(profilEinstellgDateiDO.Speicherort) || !profilEinstellgDateiDO.Speicherort.Equals(relPathWithFile))
            {
                profilEinstellgDateiDO.Speicherort = relPathWithFile;
            }

            return true;
        }

        /// <summary>
        /// Im Idbr-Output 2.0 ist die Namensgebung für Dateien mit datasetdatabase ungültig
        /// </summary>
        private void UpdateResultDatabaseExtensions()
        {
            var replaceByChar = '_';
            // richtet sich nach IdbrFile.Databasename
            var invalidPathAndFilenameChars = new HashSet<char>();
            // Combines both invalid-character sets into one HashSet, without duplicates.
            foreach (var c in Path.GetInvalidPathChars()) { invalidPathAndFilenameChars.Add(c); }
            foreach (var c in Path.GetInvalidFileNameChars()) { invalidPathAndFilenameChars.Add(c); }

            //Korrektes Ersetzen der ungültigen Ziel-Dateinameszeichen der Ergebnisdatenbank ins ExtranDO, siehe Help
            //Ersetzungsmethode zwingend notwendig
            //Die Migration sollte auch bei inkompatiblen Ersetzungen brauchbar sein, aber wirft auch 
            //sonst nur verwaltungstechnische Ausnahmen.
            UpdateResultFiles<ExtranParametersatzDO>();
            UpdateResultFiles<HystemParametersatzDO>();
            UpdateResultFiles<ZebevParametersatzDO>();
            UpdateResultFiles<BemessungParametersatzDO>();
            UpdateResultFiles<LangzeitParametersatzDO>();
            UpdateResultFiles<OtterKoenigerParametersatzDO>();

            string ReplaceInvalidChars(string str)
            {
                foreach (var c in invalidPathAndFilenameChars)
                {
                    str = str.Replace(c, replaceByChar);
                }
                return str;
            }

            bool ContainsInvalidChars(string str)
            {
                foreach (var c in invalidPathAndFilenameChars)
                {
                    if (str.Contains(c))
                    {
                        return true; 
                    }
                }
                return false;
            }

            // For each parameter set with an output file, invalid characters become '_' and the
            // change is logged; then the extension becomes .idbr. On Windows, "Lauf?1.idb" gives
            // "Lauf_1.idbr", and since separators are invalid file-name characters, "out\a.idb"
            // gives "out_a.idbr".
            void UpdateResultFiles<T>() where T : RechenlaufBasisDO
            {
                foreach (T parl in this.GetList<T>())
                {
                    if (!string.IsNullOrEmpty(parl.ErgebnisAusgabedatei))
                    {
                        try
                        {
                            if (ContainsInvalidChars(parl.ErgebnisAusgabedatei))
                            {
                                parl.ErgebnisAusgabedatei = ReplaceInvalidChars(parl.ErgebnisAusgabedatei);
                                Evdania.IO.Logger.Log.Message(string.Format(Resources.AusgabepfadInvalidChars, parl.Name));
                            }
                            // The extension changes even when no character was replaced, e.g.
                            // "lauf" becomes "lauf.idbr".
                            parl.ErgebnisAusgabedatei = Path.ChangeExtension(parl.ErgebnisAusgabedatei, ".idbr");
                        }
                        catch (Exception ex)
                        {
                            // A failure on one entity is logged. That entity keeps whatever was
                            // assigned before the exception, and the loop goes on.
                            Evdania.IO.Logger.Log.Message(ex);
                        }
                    }
                }
            }
        }

        protected override void ConvertDatabase(string database, EnumDbManagerType quelle, EnumDbManagerType ziel, bool isModelDatabase, bool createBackup = true)
        {
            // Hands source type, target type and backup flag to the converter, which does the
            // whole conversion.
            var converter = new ExtranSystemDatabaseConverter(quelle, ziel, createBackup);
            converter.ConvertDatabase(database, isModelDatabase);
        }

        public override bool IsModelDatabase(string databasePath, EnumDbManagerType databaseType)
        {
            // Opens the file directly, without loading a system. A non-zero count of rows with the
            // program marker identifies a model database.
            var ddb = new DirectDatabase(databaseType);
            ddb.Open(databasePath);
            var sql = "SELECT COUNT(*) FROM EVDANIA$PROGINFO WHERE PROGRAMM = 'HE-Modell'";
            int count = System.Convert.ToInt32(ddb.ReadSingleValue(sql));
            ddb.Close();
            return count != 0;
        }

        public override void OnHavingMerged(EvdaniaSystem other, bool update)
        {
            // Only when update is set: each pipe copies the geometry of the other system's pipe
            // with the same name.
            if (update)
            {
                var otherRohre = new Dictionary<String, RohrDO>();
                foreach (var rohr in other.GetList<RohrDO>())
                {
                    //Datenbank ist naturgemäß case-insensitive, daher unique Key nur case-insensitive möglich!
                    if (!String.IsNullOrEmpty(rohr.Name))
                    {
                        // Repeated names toggle the entry: the first occurrence adds it and the
                        // second removes it, so a name present exactly twice is not matched at
                        // all.
                        if (otherRohre.ContainsKey(rohr.Name))
                        {
                            otherRohre.Remove(rohr.Name);
                        }
                        else
                        {
                            otherRohre.Add(rohr.Name, rohr);
                        }
                    }
                }

                foreach (var rohr in this.GetList<RohrDO>())
                {
                    if (otherRohre.ContainsKey(rohr.Name))
                    {
                        var otherRohr = otherRohre[rohr.Name];
                        var geo = otherRohr.Geometry;
                        // A null geometry in the other system is not copied, so the pipe keeps its
                        // own.
                        if (geo != null)
                        {
                            rohr.Geometry = geo;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Type errorFlag ändert sich innerhalb des Funktionsdurchlaufs, der Wert wird im Hystem nicht genutzt.
        /// Ist er true, dann nix reprojiziert
        /// </summary>
        /// <param name="targetKBS"></param>
        /// <param name="dt"></param>
        /// <param name="errorFlag"></param>
        /// <returns></returns>
        public int Reproject(ProjectionInfo targetKBS, DatumTransform dt, bool ignore0Coords, out bool errorFlag)
        {
            // Reprojection needs a source system; without one InvalidOperationException is thrown
            // before anything changes.
            if (Koordinatenbezugssystem == null)
            {
                throw new InvalidOperationException();
            }

            var reprojectables = this.GetEnum<IProjectableGeometry>().ToList();
            // Cut-out geometries from the manager join the entity list, so they are reprojected in
            // the same pass.
            if (this.FreistellungsManager != null && this.FreistellungsManager.AlleFreistellungen != null)
            {
                foreach (var freistellungenKeyValuePair in this.FreistellungsManager.AlleFreistellungen)
                {
                    foreach (var freistellungKeyValuePair in freistellungenKeyValuePair.Value)
                    {
                        reprojectables.Add(freistellungKeyValuePair.Value);
                    }
                }
            }

            var sourceKBS = Koordinatenbezugssystem;
            var counter = ReprojectEntities(reprojectables, sourceKBS, targetKBS, dt,  ignore0Coords, out errorFlag);
            // After success, all cut-out collections are marked Created and the manager exported
            // directly, so the reprojected cut-outs are written at once.
            if (!errorFlag && this.FreistellungsManager != null && this.FreistellungsManager.AlleFreistellungen.Any())
            {
                foreach (var freistellungenKeyValuePair in this.FreistellungsManager.AlleFreistellungen)
                {
                    freistellungenKeyValuePair.Value.State = BaseEntity.ERecordState.Created;
                }

                FreistellungsManager.ExportToModelDB(this.ModelDatabase);
            }
            
            return counter;
        }

        /// <summary>
        /// Works in two phases: compute every entity's deferred action first, then apply them only
        /// when none failed.
        /// </summary>
        public static int ReprojectEntities(IEnumerable<IProjectableGeometry> entities, ProjectionInfo sourceKBS, ProjectionInfo targetKBS, DatumTransform dt, bool ignore0Coords, out bool errorFlag)
        {
            errorFlag = false;
            if (dt == null)
            {
                // Without a supplied transform, KBSManager provides one for the source and target
                // pair.
                var kbsManager = Evdania.Gis.Base.KBSManager.Instance;
                dt = kbsManager.GetDatumTransform(sourceKBS, targetKBS);
            }

            var actions = new List<Action>();
            foreach (var entity in entities)
            {
                try
                {
                    var action = entity.ReprojectGeometry(sourceKBS, targetKBS, dt,  ignore0Coords);
                    if (action != null)
                    {
                        actions.Add(action);
                    }
                }
                catch (Exception)
                {
                    // The first exception stops the loop and no action runs. The returned count is
                    // then the number of actions collected before the failure.
                    errorFlag = true;
                    break;
                }
            }

            if (!errorFlag)
            {
                foreach (var action in actions)
                {
                    action();
                }
            }

            // For example, with five entities of which three return an action and none fails,
            // three actions run and 3 is returned.
            return actions.Count;
        }

        public static string CategoryHeigthTransform
        {
            get
            {
                // Returns the localized category text from the resources.
                return Resources.HOEHENTRANSFORMATION;
            }
        }
    }

}
