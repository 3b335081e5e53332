/*
 * Adds the behaviour of the Hystem parameter set: defaults read from configuration, the enums for
 * soil class, rain source and model approach, and the checks the static rules call. Much of the
 * code manages RegenschreiberZuordnungDO entries tied to this set, creating missing ones, copying,
 * merging, deleting, undeleting and validating them, often by querying the system with
 * HystemParametersatzRef == this or by reading ListRefs. CheckRegenreihen and ValidationFailed
 * share fehlerRegenreihe, so the failing series name must be recorded before the message is built.
 * Derived values such as AnteilObererSchacht and the wave file name are computed on read.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

#endregion

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    [ResultOutput("HystemParameter", true)]
    [DBModel("HystemParameter", true)]
    public partial class HystemParametersatzDO : RechenlaufParametersatzDO
    {
        /// <summary>
        /// Holds the name of the first rain series found without precipitation by CheckRegenreihen;
        /// ValidationFailed reads it to build the message, so it is only meaningful right after
        /// that check has failed.
        /// </summary>
        private string fehlerRegenreihe = string.Empty;
        /// <summary>
        /// Original GueteSimulation value saved by GueteSimulationTemp; null means no temporary
        /// override is active.
        /// </summary>
        private bool? saveGueteSimulation;

        /// <summary>
        /// Field initializers have run before this body; it then assigns through the property
        /// setters, so each value that differs from its initializer raises notifications and marks
        /// the object modified.
        /// </summary>
        public HystemParametersatzDO() : base()
        {
            // Replaces the field default of 1 with the configured Hystem time step.
            Zeitschrittlaenge = Evdania.Business.Framework.Configuration.Cfg.ExtranIO.ZeitschrittHystem;
            WelleNachErgebnisDB = Evdania.Business.Framework.Configuration.Cfg.ExtranIO.WelleNachReportDB;
            // Plain property in this part, set to false here; neither database routine writes it.
            KeineWelleNachErgebnisDB = false;

            // Turns the base class's Export flag off for this type.
            Export = false;
        }

        /// <summary>
        /// In-memory flags with no persistence here: they are not written by ExecuteDbCommand or
        /// captured by Copy2Old.
        /// </summary>
        public bool Prepared { get; set; }
        public bool IsHeOnlineSim { get; set; }

        /// <summary>
        /// In-memory references, not resolved by CheckReferences and not written to either table.
        /// </summary>
        public OtterKoenigerParametersatzDO OtterKoeParameterRef { get; set; }
        public KostraDO KostraLangzeitRef { get; set; }
        
        #region EBodenklasse Enum

        /// <summary>
        /// Values start at 1, so 0 matches none of the names.
        /// </summary>
        public enum EBodenklasse : int
        {
            VollDurchlaessig = 1,
            Sand = 2,
            SandigerLehm = 3,
            LehmLoess = 4,
            Ton = 5,
            // Names 084's Hystem parameter imports use (soil classes of the parameter file and the HE6 database)
            K3G = 6
        }

        #endregion

        #region EHerkunftRegenreihe Enum

        /// <summary>
        /// Stored through the HerkunftRegenreihe property; the checks in this class only
        /// distinguish Regenraster from all other values.
        /// </summary>
        public enum EHerkunftRegenreihe : int
        {
            RegenschreiberGleichmaessig = 1,
            RegenschreiberUngleichmaessig = 2,
            Regenraster = 3,
            // Names 056's code uses from older schemes
            IDW = 4,
            // KOSTRA rain overlays, which 056's pollution potential wizard warns about
            Kostra_2010R_Ueberregnung = 5, Kostra_2020R_Ueberregnung = 6,
            // The rain series the long-term events hand to the rain gauge assignments (056's event list)
            HEFile = 7,
        }

        #endregion

        #region static Regenreihen

        /// <summary>
        /// Returns the localized description for three of the approaches; EREIGNIS, KONTINUIERLICH
        /// and any other value give an empty string.
        /// </summary>
        public static string GetModellAnsatzDescription(HystemParametersatzDO.EHystemModellAnsatz ma)
        {
            switch (ma)
            {
                case EHystemModellAnsatz.LinearerEinzelspeicher:
                    return Evdania.Extran.Data.DataObjects.Properties.Resources.LinearerEinzelspeicher;
                case EHystemModellAnsatz.Speicherkaskade:
                    return Evdania.Extran.Data.DataObjects.Properties.Resources.Speicherkaskade;
                case EHystemModellAnsatz.Standardeinheitsganglinie:
                    return Evdania.Extran.Data.DataObjects.Properties.Resources.Standardeinheitsganglinie;
            }
            return string.Empty;
        }


        #endregion

        #region EHystemModellAnsatz Enum

        /// <summary>
        /// Values start at 1; only the first three have a description in
        /// GetModellAnsatzDescription.
        /// </summary>
        public enum EHystemModellAnsatz : int
        {
            Standardeinheitsganglinie = 1,
            Speicherkaskade = 2,
            LinearerEinzelspeicher = 3,
            // Names 056's code uses from older schemes
            EREIGNIS = 4, KONTINUIERLICH = 5
        }

        #endregion

        #region Zusätzliche Felder Verdunstung (Zustände speichern und Wasserquelle)

        public bool KeineWelleNachErgebnisDB { get; set; }

        /// <summary>
        /// After the base copy, clones every rain gauge assignment of this set onto the new set;
        /// the copies point to the same RegenschreiberDO objects and get freshly generated names.
        /// </summary>
        protected override void DoInnerCopy(EvdaniaSystem system, BusinessEntity entityNew, bool newName)
        {
            base.DoInnerCopy(system, entityNew, newName);
            if (entityNew != null)
            {
                HystemParametersatzDO neuerPS = entityNew as HystemParametersatzDO;

                // Kopiere RegenschreiberZuordnungDO
                List<RegenschreiberZuordnungDO> zuordnungen = system.GetList<RegenschreiberZuordnungDO>(z => z.HystemParametersatzRef == this);
                // Copies number, gauge, rain period, series name and pre-rain value; any other
                // data of the assignment is left at the new entity's defaults.
                foreach (RegenschreiberZuordnungDO rz in zuordnungen)
                {
                    RegenschreiberZuordnungDO neueZuordnung = system.CreateEntity<RegenschreiberZuordnungDO>();
                    neueZuordnung.Nummer = rz.Nummer;
                    neueZuordnung.HystemParametersatzRef = neuerPS;
                    neueZuordnung.RegenschreiberRef = rz.RegenschreiberRef;
                    neueZuordnung.Name = RegenschreiberZuordnungDO.GenerateName();
                    neueZuordnung.RegenBeginn = rz.RegenBeginn;
                    neueZuordnung.RegenEnde = rz.RegenEnde;
                    neueZuordnung.Regenreihe = rz.Regenreihe;
                    neueZuordnung.Vorregen = rz.Vorregen;
                }
            }
        }

        /// <summary>
        /// Base copy only, without the rain gauge assignments, for use by Convert.
        /// </summary>
        private void DoInnerCopyForConvert(EvdaniaSystem system, BusinessEntity entityNew, bool newName)
        {
            base.DoInnerCopy(system, entityNew, newName);
        }

        /// <summary>
        /// Replaces this set in the system with a new instance of T carrying the copied base data.
        /// The objects that refer to this set are saved first, because deleting it can change
        /// ListRefs, and after the swap each of them re-runs CheckReferences to link again.
        /// Copy2Old on the new instance makes the copied state its starting point for undo.
        /// </summary>
        public override T Convert<T>()
        {
            T newinstance = EvdaniaEntityFactory.Create<T>();
            DoInnerCopyForConvert(this.EvdaniaSystem, newinstance, false);

            // Snapshot taken before Delete, while the referencing objects are still listed.
            List<IBusinessEntity> savelist = ListRefs.ToList<IBusinessEntity>();
            evdaniaSystem.Delete(this, false);
            evdaniaSystem.Add(newinstance);
            (newinstance as HystemParametersatzDO).Copy2Old();
            // Re-linking runs only after the new instance has been added to the system.
            foreach (BusinessEntity be in savelist)
            {
                be.CheckReferences();
            }

            return newinstance;
        }
        /// <summary>
        /// Flags the set as being deleted before its rain gauge assignments are removed, then lets
        /// the base class delete it.
        /// </summary>
        public override void Delete()
        {
            IsBeingDeleted = true;
            List<RegenschreiberZuordnungDO> rzz = evdaniaSystem.GetList<RegenschreiberZuordnungDO>(z => z.HystemParametersatzRef == this);
            foreach (RegenschreiberZuordnungDO rz in rzz)
            {
                evdaniaSystem.Delete(rz);
            }
            base.Delete();
        }


        /// <summary>
        /// Restores the set first, then every deleted RegenschreiberZuordnungDO whose parameter-set
        /// name equals this set's name; the filtered entries are first copied into a list so
        /// undeleting does not alter the sequence being enumerated.
        /// </summary>
        public override void UnDelete()
        {
            base.UnDelete();

            IEnumerable<IBusinessEntity> deleted =
                new List<IBusinessEntity>(
                evdaniaSystem.DeletedEntites.Where(ib => ib is RegenschreiberZuordnungDO && (ib as RegenschreiberZuordnungDO).HystemParametersatz == this.Name));
            foreach (IBusinessEntity ib in deleted)
            {
                evdaniaSystem.UnDelete(ib);
            }
        }
        
        /// <summary>
        /// Goes through the setters, so the raster reference is resolved again and the modified
        /// flag and notifications follow only for values that differ.
        /// </summary>
        public void UpdateRegenrasterZuordnung(string regenraster, int vorregen)
        {
            this.Regenraster = regenraster;
            this.Vorregen = vorregen;
        }

        #endregion

        #region Validierung für INI Datei

        /// <summary>
        /// Passes whenever no outer catchment exists. Otherwise the raster case needs Vorregen
        /// between 20 and 30 inclusive, and the gauge case needs every assignment in ListRefs to be
        /// in that range; e.g. 25 passes, 19 or 31 fail.
        /// </summary>
        public bool CheckVorregen()
        {
            List<AussengebietDO> aussengebiete = EvdaniaSystem.GetList<AussengebietDO>();
            if (aussengebiete.Count > 0)
            {
                if (HerkunftRegenreihe == EHerkunftRegenreihe.Regenraster)
                {
                    if (Vorregen < 20 || Vorregen > 30)
                    {
                        return false;
                    }
                }
                else
                {
                    // Reads ListRefs, so only the assignments that currently refer to this set are
                    // checked.
                    IEnumerable<IBusinessEntity> regenschreiber = this.ListRefs.Where(rz => rz is RegenschreiberZuordnungDO);
                    foreach (IBusinessEntity ibe in regenschreiber)
                    {
                        double vorregen = (ibe as RegenschreiberZuordnungDO).Vorregen;
                        if (vorregen < 20 || vorregen > 30)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Passes when snow melt is off or no temperature object is resolved; otherwise the
        /// measurements must cover the whole simulation, e.g. data from 1 to 31 March fails for a
        /// run ending 2 April.
        /// </summary>
        public bool CheckTemperaturganglinieZeitraum()
        {
            if (!EnableSchneeschmelze) return true;
            if (TemperatureDataRef == null) return true;
            if (SimulationAnfang >= TemperatureDataRef.Regenbeginn && SimulationEnde <= TemperatureDataRef.Regenende) return true;
            return false;
        }
        /// <summary>
        /// A missing pattern passes; a resolved pattern without monthly factors fails.
        /// </summary>
        public bool CheckZeitmusterMonatlich()
        {
            if (WindPatternRef == null) return true;
            if (WindPatternRef.FaktorMonat == null) return false;
            return true;
        }



        /// <summary>
        /// Supplies the percent unit for the derived AnteilObererSchacht and defers every other
        /// property to the base class.
        /// </summary>
        public override string GetUnit(string property)
        {
            if (property == "AnteilObererSchacht")
            {
                return "%";
            }
            return base.GetUnit(property);
        }

        /// <summary>
        /// When AnteilUntererSchacht changes, AnteilObererSchacht is announced as well, because its
        /// value is derived from it.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);
            if (property == "AnteilUntererSchacht")
            {
                NotifyPropertyChanged("AnteilObererSchacht");
            }
        }

        /// <summary>
        /// Not stored; reading and writing both go through AnteilUntererSchacht.
        /// </summary>
        [Unit("Prozent", "%", "")]
        [EvdaniaMetaData("HystemParametersatzDO_AnteilObererSchacht", -1, false, false, false, false, false, -1, true)]
        public double AnteilObererSchacht
        {
            get
            {
                // E.g. AnteilUntererSchacht 30 reads as 70.
                return 100 - AnteilUntererSchacht;
            }
            set
            {
                // Setting 70 stores 30 below, so the lower-shaft range check from 0 to 100 also
                // guards this value.
                AnteilUntererSchacht = 100 - value;
            }
        }
        #endregion
        /// <summary>
        /// Always passes, so the wave file rule effectively checks only length.
        /// </summary>
        public bool CheckWellDatei()
        {
            return true;
        }

        /// <summary>
        /// Applies only to gauge-based sources. It stops at the first assignment whose series has
        /// no precipitation list or an empty one, records that series' name for ValidationFailed
        /// and fails; assignments without a series are skipped here.
        /// </summary>
        public bool CheckRegenreihen()
        {
            bool ret = true;
            fehlerRegenreihe = string.Empty;
            if (this.HerkunftRegenreihe != EHerkunftRegenreihe.Regenraster)
            {
                List<RegenschreiberZuordnungDO> zz = GetRegenschreiberZuordnung().ToList();
                foreach (RegenschreiberZuordnungDO rz in zz)
                {
                    // Hier wird nur der erste Fehler ausgegeben
                    if (rz.RegenreiheRef != null)
                    {
                        // A null list and an empty list both count as missing precipitation.
                        if (rz.RegenreiheRef.Niederschlag == null)
                        {
                            fehlerRegenreihe = rz.RegenreiheRef.Name;
                            return false;
                        }
                        if (rz.RegenreiheRef.Niederschlag.Count == 0)
                        {
                            fehlerRegenreihe = rz.RegenreiheRef.Name;
                            return false;
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// A null list passes; one entry outside 0 to 1 fails the whole list.
        /// </summary>
        public bool CheckImperviousParameter()
        {
            if (Impervious == null) return true;
            foreach (double imp in Impervious)
            {
                if (imp < 0 || imp > 1) return false;
            }
            return true;
        }

        /// <summary>
        /// Fails only when snow melt is on and no temperature object is resolved.
        /// </summary>
        public bool CheckTemperaturSchneeschmelze()
        {
            if (EnableSchneeschmelze == true && TemperatureDataRef == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A null list passes; one entry outside 0 to 1 fails the whole list.
        /// </summary>
        public bool CheckPerviousParameter()
        {
            if (Pervious == null) return true;
            foreach (double per in Pervious)
            {
                if (per < 0 || per > 1) return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the fixed message of the rain series check with a localized text naming the
        /// series recorded in fehlerRegenreihe.
        /// </summary>
        public override void ValidationFailed(ValidateResult result)
        {
            base.ValidationFailed(result);
            if (result.Message == "Me.CheckRegenreihen()")
            {
                result.Message = string.Format(Evdania.Extran.Data.DataObjects.Properties.Resources.RegenreiheOhneNiederschlag, fehlerRegenreihe);
            }
        }

        #region Regenschreiberzuordnung

        /// <summary>
        /// Step one creates an assignment for each gauge that lacks one, but only when there are
        /// fewer assignments than gauges. Step two reloads the list, so the new entries are
        /// included; if no gauge other than number 0 has a series and gauge 0 has one, that series
        /// is copied into every assignment still without one.
        /// </summary>
        public void PruefeRegen0()
        {
            // Im Nachhinein wird ein neuer Regenschreiber angelegt, wenn die Aussengebiete vor einem Aufruf der Regenschreiberzuordnungsseite in der Datenbank gelöscht wurden, ohne dass dabei der HystemParametersatz gespeichert wurde, deswegen fehlt dann der Schreiber 0, wenn bereits andere Schreiber vorher angelegt wurden.
            List<RegenschreiberZuordnungDO> vZuordnung = evdaniaSystem.GetList<RegenschreiberZuordnungDO>(z => z.HystemParametersatzRef == this);
            List<RegenschreiberDO> regenschreiber = evdaniaSystem.GetList<RegenschreiberDO>();
            // Count comparison first, so the per-gauge search runs only when something can be
            // missing.
            if (vZuordnung.Count < regenschreiber.Count)
            {
                foreach (RegenschreiberDO schreiber in regenschreiber)
                {
                    if (vZuordnung.FirstOrDefault(z => z.RegenschreiberRef == schreiber) == null)
                    {
                        RegenschreiberZuordnungDO rz = evdaniaSystem.CreateEntity<RegenschreiberZuordnungDO>();
                        rz.Nummer = schreiber.Nummer;
                        rz.HystemParametersatzRef = this;
                        rz.RegenschreiberRef = schreiber;
                        rz.Name = RegenschreiberZuordnungDO.GenerateName();
                    }
                }
            }

            // Tracks whether any gauge other than 0 carries a series, and remembers gauge 0's
            // series as the template.
            bool vorhandenerGleichmaessigerSchreiber = false;
            RegenreiheDO mustergleich = null;
            vZuordnung = evdaniaSystem.GetList<RegenschreiberZuordnungDO>(z => z.HystemParametersatzRef == this);
            foreach (RegenschreiberZuordnungDO rz in vZuordnung)
            {
                if (rz.RegenreiheRef != null && rz.RegenschreiberRef != null && rz.RegenschreiberRef.Nummer != 0)
                {
                    vorhandenerGleichmaessigerSchreiber = true;
                }
                else if (rz.RegenschreiberRef != null && rz.RegenschreiberRef.Nummer == 0 && rz.RegenreiheRef != null)
                {
                    mustergleich = rz.RegenreiheRef;
                }
            }
            // E.g. gauge 0 with series A and gauges 1 and 2 without a series: both receive A; if
            // gauge 1 already had a series, nothing is copied.
            if (!vorhandenerGleichmaessigerSchreiber && mustergleich != null)
            {
                foreach (RegenschreiberZuordnungDO rz in vZuordnung)
                {
                    if (rz.RegenreiheRef == null)
                    {
                        rz.RegenreiheRef = mustergleich;
                    }
                }
            }
        }

        /// <summary>
        /// Reads ListRefs instead of querying the system, so it sees the assignments currently
        /// linked to this set.
        /// </summary>
        public IEnumerable<RegenschreiberZuordnungDO> GetRegenschreiberZuordnung()
        {
            return this.ListRefs.OfType<RegenschreiberZuordnungDO>();
        }

        /// <summary>
        /// Does nothing without a system. The assignments are copied into a list first because
        /// deleting them changes ListRefs.
        /// </summary>
        public void DeleteRegenschreiberZuordnung()
        {
            if (evdaniaSystem == null)
            {
                return;
            }
            List<RegenschreiberZuordnungDO> zuordnungen = new List<RegenschreiberZuordnungDO>(GetRegenschreiberZuordnung());
            foreach (RegenschreiberZuordnungDO rz in zuordnungen)
            {
                evdaniaSystem.Delete(rz);
            }
        }

        /// <summary>
        /// Deletes the assignments, then the temporary series and gauges they used; the HashSet
        /// keeps a temporary object shared by several assignments from being deleted twice.
        /// </summary>
        public void DeleteRegenschreiberZuordnungUndTemporaereObjekte()
        {
            if (evdaniaSystem == null)
            {
                return;
            }
            List<RegenschreiberZuordnungDO> zuordnungen = new List<RegenschreiberZuordnungDO>(GetRegenschreiberZuordnung());
            HashSet<BusinessEntity> temporaere = new HashSet<BusinessEntity>();
            
            foreach (RegenschreiberZuordnungDO rz in zuordnungen)
            {
                if (rz.RegenreiheRef != null && rz.RegenreiheRef.Temporaer)
                {
                    temporaere.Add(rz.RegenreiheRef);
                }
                if (rz.RegenschreiberRef != null && rz.RegenschreiberRef.Temporaer)
                {
                    temporaere.Add(rz.RegenschreiberRef);
                }
                evdaniaSystem.Delete(rz);
            }
            // Temporary objects go only after all assignments that referred to them are deleted.
            foreach (BusinessEntity te in temporaere)
            {
                evdaniaSystem.Delete(te);
            }
        }


        /// <summary>
        /// Applies only to gauge-based sources: every assignment needs a series and must pass its
        /// own Validate, and there must be at least as many assignments as gauges, e.g. 3 gauges
        /// with 2 assignments fail.
        /// </summary>
        public bool CheckRegenschreiber()
        {
            bool ret = true;
            if (HerkunftRegenreihe != EHerkunftRegenreihe.Regenraster)
            {
                List<RegenschreiberZuordnungDO> zz = GetRegenschreiberZuordnung().ToList();
                foreach (RegenschreiberZuordnungDO rz in zz)
                {
                    if (rz.RegenreiheRef == null)
                    {
                        ret = false;
                    }
                    // Validate is called on every assignment even after an earlier failure, so
                    // each one records its own state.
                    ret &= rz.Validate();
                }
                if (ret)
                {
                    // The count is read only when the per-assignment checks passed.
                    int schreiberCount = base.EvdaniaSystem.GetCountFast<RegenschreiberDO>();
                    if (zz.Count < schreiberCount)
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Adds an assignment for every gauge without one. The first assignment that has a series
        /// is the template; new entries copy its series and period only if every later assignment
        /// uses that same series, so with series A, A and B they start empty.
        /// </summary>
        public void CreateMissingRegenschreiberZuordnung()
        {
            if (base.EvdaniaSystem == null)
            {
                return;
            }

            List<RegenschreiberZuordnungDO> vZuordnung = new List<RegenschreiberZuordnungDO>(
                    base.EvdaniaSystem.GetEnum<RegenschreiberZuordnungDO>(z => z.HystemParametersatzRef == this));

            List<RegenschreiberDO> regenschreiber = base.EvdaniaSystem.GetList<RegenschreiberDO>();
            RegenschreiberZuordnungDO first = null;
            RegenreiheDO muster = null;
            bool sameRainfall = true;
            foreach (RegenschreiberZuordnungDO zuordnung in vZuordnung)
            {
                if (first == null)
                {
                    if (zuordnung.RegenreiheRef != null)
                    {
                        first = zuordnung;
                        muster = zuordnung.RegenreiheRef;
                    }
                }
                else
                {
                    // A later assignment without a series also differs from the template and
                    // disables copying.
                    if (muster != null && zuordnung.RegenreiheRef != muster)
                    {
                        sameRainfall = false;
                    }
                }
            }

            if (vZuordnung.Count < regenschreiber.Count)
            {
                foreach (RegenschreiberDO schreiber in regenschreiber)
                {
                    if (vZuordnung.FirstOrDefault(z => z.RegenschreiberRef == schreiber) == null)
                    {
                        CreateRegenschreiberZuordnung(schreiber, sameRainfall ? first : null);
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: missing assignments are created for every set first, then all assignments
        /// are validated, and only then the sets, whose class rule reads the fresh assignment
        /// state.
        /// </summary>
        public static void CheckRegenschreiberZuordnung(EvdaniaSystem extranSystem)
        {
            List<HystemParametersatzDO> hyspars = new List<HystemParametersatzDO>(
                    extranSystem.GetEnum<HystemParametersatzDO>());
            foreach (HystemParametersatzDO hyspar in hyspars)
            {
                hyspar.CreateMissingRegenschreiberZuordnung();
            }
            // Zuordnungen validieren
            foreach (RegenschreiberZuordnungDO zuordnung in extranSystem.GetEnum<RegenschreiberZuordnungDO>())
            {
                zuordnung.Validate();
            }
            foreach (HystemParametersatzDO hyspar in hyspars)
            {
                hyspar.Validate();
            }
        }

        /// <summary>
        /// With a template, copies its series and rain period into the new entry; the pre-rain
        /// value is not copied.
        /// </summary>
        public void CreateRegenschreiberZuordnung(RegenschreiberDO schreiber, RegenschreiberZuordnungDO vorlage)
        {
            RegenschreiberZuordnungDO rz = base.EvdaniaSystem.CreateEntity<RegenschreiberZuordnungDO>();
            rz.Nummer = schreiber.Nummer;
            rz.HystemParametersatzRef = this;
            rz.RegenschreiberRef = schreiber;
            rz.Name = RegenschreiberZuordnungDO.GenerateName();
            if (vorlage != null)
            {
                rz.RegenreiheRef = vorlage.RegenreiheRef;
                rz.RegenBeginn = vorlage.RegenBeginn;
                rz.RegenEnde = vorlage.RegenEnde;
            }
        }

        /// <summary>
        /// Only the raster source needs a non-empty raster name; any other source passes.
        /// </summary>
        private bool CheckRegenraster()
        {
            bool ret = true;
            if (HerkunftRegenreihe == EHerkunftRegenreihe.Regenraster)
            {
                ret = (!string.IsNullOrEmpty(this.Regenraster));
            }

            return ret;
        }

        /// <summary>
        /// Only the uniform gauge source requires all assignments to use the same series; it is a
        /// Warning in the class rule.
        /// </summary>
        private bool CheckGleichmaessigeUeberregnung()
        {
            bool ret = true;
            if (HerkunftRegenreihe == EHerkunftRegenreihe.RegenschreiberGleichmaessig)
            {
                ret = AlleRegenreihenGleich();
            }
            return ret;
        }
        #endregion

        /// <summary>
        /// Compares series names among assignments that have a resolved series; assignments without
        /// one are ignored. A, A and B give false, and no series at all gives true.
        /// </summary>
        private bool AlleRegenreihenGleich()
        {
             IEnumerable<RegenschreiberZuordnungDO> zz = GetRegenschreiberZuordnung();
            string erste = string.Empty;
            bool gleich = false;
            foreach (RegenschreiberZuordnungDO rz in zz)
            {
                if (rz.RegenreiheRef != null)
                {
                    // The first resolved series sets the name all later ones are compared against.
                    if (string.IsNullOrEmpty(erste))
                    {
                        erste = rz.Regenreihe;
                        gleich = true;
                    }
                    else if (erste != rz.Regenreihe)
                    {
                        gleich = false;
                    }
                }
            }
            // True when all names matched or no name was found.
            return gleich || string.IsNullOrEmpty(erste);
        }

        #region

        /// <summary>
        /// Builds a result file name from the result prefix, the set's name with unsuitable
        /// characters replaced, and the suffix _HYS.idbr; with an empty name the current file name
        /// stays.
        /// </summary>
        public override void SetDefaultNameErgebnisAusgabedatei()
        {
            if (!String.IsNullOrEmpty(Name))
                ErgebnisAusgabedatei = GetResultPrefix() + RechenlaufBasisDO.ReplaceImproperChars(Name, false) + "_HYS.idbr";
        }


        /// <summary>
        /// Sets the given series name on every assignment of this set, skipping those that already
        /// carry it so they see no needless change.
        /// </summary>
        public void SetGleichmaessigeUeberregnung(string nameRegenreihe)
        {
            IEnumerable<RegenschreiberZuordnungDO> zuordnungen = evdaniaSystem.GetEnum<RegenschreiberZuordnungDO>(z => z.HystemParametersatzRef == this);
            foreach (RegenschreiberZuordnungDO zz in zuordnungen)
            {
                if (zz.Regenreihe != nameRegenreihe)
                {
                    zz.Regenreihe = nameRegenreihe;
                }
            }
        }
        
        #endregion

        /// <summary>
        /// Returns the file-name part of Wellendatei, or an empty string when the path is null,
        /// empty or rejected by FileInfo, since any exception is swallowed.
        /// </summary>
        public string CalcWellendateiname()
        {
            string wellendateiname = "";
            try
            {
                if (!String.IsNullOrEmpty(this.Wellendatei))
                {
                    // FileInfo only parses the path here; the file need not exist for Name to be
                    // read.
                    FileInfo wellendatei = new FileInfo(Wellendatei);
                    wellendateiname = wellendatei.Name;
                }
            }
            catch
            {}

            return wellendateiname;
        }

        /// <summary>
        /// After the base merge, replaces this set's rain gauge assignments with copies of those of
        /// the merged entity.
        /// </summary>
        public override void Merge(BusinessEntity entityNew, bool bOnlyEmptyFields, bool bOnlyNewer, bool bAllowSetNull, bool bMergeValidation = true)
        {
            base.Merge(entityNew, bOnlyEmptyFields, bOnlyNewer, bAllowSetNull, bMergeValidation);
            CopyRegenschreiberZuordnungen(entityNew);
        }

        /// <summary>
        /// Deletes every current assignment of this set, then creates one new assignment per
        /// assignment of entityNew and merges its values into it.
        /// </summary>
        private void CopyRegenschreiberZuordnungen(BusinessEntity entityNew)
        {
            // Löschen der mit diesem Parametersatz verbundenen RegenschreiberZuordnung
            List<IBusinessEntity> liste = ListRefs.Where(obj => obj is RegenschreiberZuordnungDO).ToList();
            // The assignments are copied into a list first because deleting them changes ListRefs.
            foreach (RegenschreiberZuordnungDO zuordnung in liste)
            {
                // Zuordnung löschen
                evdaniaSystem.Delete(zuordnung);
            }

            HystemParametersatzDO entityNewTemp = entityNew as HystemParametersatzDO;

            List<IBusinessEntity> list = entityNewTemp.ListRefs.Where(obj => obj is RegenschreiberZuordnungDO).ToList();
            foreach (RegenschreiberZuordnungDO zuordnung in list)
            {
                RegenschreiberZuordnungDO regenzuordnung = evdaniaSystem.CreateEntity<RegenschreiberZuordnungDO>();
                regenzuordnung.HystemParametersatzRef = this;
                // The gauge is looked up by the assignment's name; when none is found, the new
                // entry keeps no gauge link from this step and only the values merged below.
                RegenschreiberDO regenschreiber = evdaniaSystem.GetByName<RegenschreiberDO>(zuordnung.Name, false);
                if(regenschreiber != null)
                {
                regenzuordnung.RegenschreiberRef = regenschreiber;    
                }
                regenzuordnung.Merge(zuordnung);
            }

        }

        /// <summary>
        /// Sets every parameter set's rain source to uniform or non-uniform gauges from
        /// AlleRegenreihenGleich; a set with source Regenraster is switched to one of the two as
        /// well.
        /// </summary>
        public static void InitArtRegenbelastung(EvdaniaSystem evdaniaSystem)
        {
            IEnumerable<HystemParametersatzDO> hysTemps = evdaniaSystem.GetEnum<HystemParametersatzDO>();
            foreach (HystemParametersatzDO hys in hysTemps)
            {
                if (hys.AlleRegenreihenGleich())
                {
                    hys.HerkunftRegenreihe = EHerkunftRegenreihe.RegenschreiberGleichmaessig;
                }
                else
                {
                    hys.HerkunftRegenreihe = EHerkunftRegenreihe.RegenschreiberUngleichmaessig;
                }
            }
        }

        /// <summary>
        /// Builds a SnowAreaTable from the current lists and fills either list that is null from
        /// the first row of that table, then returns the table.
        /// </summary>
        public SnowAreaTable InitSnwoLists()
        {
            SnowAreaTable snowareatable = new SnowAreaTable(this.Impervious, this.Pervious);
            if (this.Impervious == null)
            {
                this.Impervious = snowareatable.Table[0].ImperviousList;
            }
            if (this.Pervious == null)
            {
                this.Pervious = snowareatable.Table[0].PerviousList;
            }
            return (snowareatable);
        }

        /// <summary>
        /// Set-only switch for a temporary GueteSimulation value. A non-null value saves the
        /// original once and applies the new one; null restores the saved original and ends the
        /// override. E.g. original false, set true, then null: GueteSimulation ends false again.
        /// </summary>
        public bool? GueteSimulationTemp
        {
            set
            {
                if (value != null)
                {
                    // Saved only on the first override, so chained overrides still restore the
                    // value from before the first one.
                    if (saveGueteSimulation == null)
                    {
                        saveGueteSimulation = this.GueteSimulation;
                    }
                    this.GueteSimulation = (bool)value;
                    return;
                }
                else if (saveGueteSimulation != null)
                {
                    // Restoring goes through the property, so listeners see the switch back.
                    this.GueteSimulation = (bool)saveGueteSimulation;
                }
                // Cleared in both null cases, so the next override saves a fresh original.
                this.saveGueteSimulation = null;
            }
        }

        /// <summary>
        /// Always returns 0 for this type.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }
    }
}
