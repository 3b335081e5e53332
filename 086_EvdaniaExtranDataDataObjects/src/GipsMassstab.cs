using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Glue class, die die Entität GipsMassstabDO mit der in VariablenDO gespeicherten
    /// Variablen verbindet.
    /// 
    /// Die minimale Lösung kümmert sich nur um diese Aspekte.
    /// 
    /// Die maximale Lösung verwendet auch INotifyPropertyChanged, etc. Habe mich
    /// für die minimale Lösung entschieden, weil die maximale Lösung unveränderliche
    /// Instanzen von GipsMassstabDO verwendet. Dann ist aber das neu-zeichnen notwendig,
    /// wenn einzelne Attribute des Maßstabs noch angepasst werden.
    /// </summary>
    public class GipsMassstab
    {
        private readonly ExtranSystem _extranSystem;
        private GipsMassstabDO _massstab;

        /// <summary>
        /// Der Maßstab in der Gestalt, wie er gesetzt wurde bevor die Änderungen am Maßstab gemacht werden.
        /// </summary>
        public GipsMassstabDO MassstabOld { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Wenn false wird das PropertyChanged nicht am Ende von SetActiveMassstab geworfen.
        /// Im Zusammenhang mit dem Last-Control-Problem.
        /// </summary>
        public bool throwNow = true;
        private string _activeMassstab = "";

        /// <summary>
        /// The working copy _massstab starts as a copy of the active scale. Reading it may create
        /// the standard scales and store 1:500 as active.
        /// </summary>
        public GipsMassstab(ExtranSystem extranSystem)
        {
            _extranSystem = extranSystem;
            _massstab = new GipsMassstabDO();

            GipsMassstabDO activeMassstab = GetActiveMassstabDo();

            if (activeMassstab != null)
                _massstab.CopyValuesFrom(activeMassstab);
        }

        public void CreateStandard()
        {
            CreateStandard(false);
        }

        /// <summary>
        /// Creates the scales 1:500, 1:1000 and 1:250 where they are missing. With reset, existing
        /// ones get standard values back. 1:500 becomes active on reset or when no scale is active.
        /// </summary>
        public void CreateStandard(bool reset)
        {
            List<GipsMassstabDO> list = _extranSystem.GetList<GipsMassstabDO>();

            GipsMassstabDO activeMassstabDo = CreateStandard(list, 500, reset);
            CreateStandard(list, 1000, reset);
            CreateStandard(list, 250, reset);

            if (reset || string.IsNullOrWhiteSpace(Active))
                SetActiveMassstabDo(activeMassstabDo);
        }

        private GipsMassstabDO CreateStandard(List<GipsMassstabDO> list, int divisor, bool reset)
        {
            // Looks up the standard scale by the name built from the divisor with an empty
            // postfix, so scales with a postfix never count as the standard one.
            GipsMassstabDO massstab = list.Find(ent => ent.Name == GipsMassstabDO.GetName(divisor, ""));

            if (massstab == null)
            {
                massstab = _extranSystem.CreateEntity<GipsMassstabDO>();

                SetStandard(massstab, divisor);
            }
            else if (reset)
            {
                SetStandard(massstab, divisor);
            }

            return massstab;
        }

        private void SetStandard(GipsMassstabDO massstab, int divisor)
        {
            if (massstab == null)
                return;

            massstab.Divisor = divisor;

            // Nun wird der EditMassstab der Standard-Massstäbe auf ein standardisierter Wert gesetzt.
            // Die tatsächlichen Maßstäbe werden nicht angepasst.
            // Es wird am EditMassstab gedreht, das der Nutzer etwas sieht.
            // zum einen geht es um die Symbole, die in gradezahligen Verhältnissen erscheinen.
            // zum anderen ist der Nutzer an irgendwelchen 1:37568,64-Maßstäben auch nicht besonders interessiert.
            // Deshalb richtet es sich mit EditMassstab auf den 1:500 Maßstab ein, und alle Betrachtungen
            // sind dann auch in den anderen Maßstäben standardisiert, ohne das der Nutzer dafür etwas besonderes einstellen
            // muß.

            double factor = divisor / 500.0;

            // Every symbol size becomes divisor / 500, so 1:500 gives 1.0, 1:1000 gives 2.0 and
            // 1:250 gives 0.5.
            massstab.Pfeillaenge = factor;
            massstab.Texthoehe = factor;
            massstab.XOffset = factor;
            massstab.YOffset = factor;
            massstab.Block = factor;
            massstab.Profil = factor;
            massstab.Kreisdurchmesser = factor;
            massstab.PostfixMassstabName = string.Empty;

            // The name must be rebuilt after Divisor and the postfix are set, because lookups by
            // name depend on it.
            massstab.SetName();
        }

        /// <summary>
        /// Returns the entity named by the stored variable. If there is no name, or no
        /// GipsMassstabDO carries it, the standard scales are reset and the lookup is tried once
        /// more; the result can still be null.
        /// </summary>
        public GipsMassstabDO GetActiveMassstabDo()
        {
            GipsMassstabDO massstab = null;

            if (string.IsNullOrWhiteSpace(Active))
                CreateStandard(true);

            //-----------------------
            List<IBusinessEntity> ents = _extranSystem.GetByName(Active);

            if (ents != null && ents.Count > 0)
                massstab = ents.Find(ent => ent is GipsMassstabDO) as GipsMassstabDO;

            if (massstab == null)
            {
                CreateStandard(true);

                ents = _extranSystem.GetByName(Active);

                if (ents.Count > 0)
                    massstab = ents.Find(ent => ent is GipsMassstabDO) as GipsMassstabDO;
            }

            return massstab;
        }

        /// <summary>
        /// Returns false for null, for an empty name, or when another entity already has the same
        /// name. Only then is the scale stored as active.
        /// </summary>
        public bool SetActiveMassstabDo(GipsMassstabDO massstab)
        {
            if (massstab == null)
                return false;

            // #1624 Valid Name muß der korrekte Name sein
            // Es kann ja ein Maßstab mit ungültigem Namen übergeben werden und aus dem folgt der 
            // GipsMassstabDO den nur auf diesen einzigartigen Namen prüft.
            List<GipsMassstabDO> entList = _extranSystem.GetList<GipsMassstabDO>(); 

            // A reference comparison, so passing the stored entity itself does not count as a
            // duplicate name.
            foreach (var item in entList)
                if (massstab.Name == item.Name && massstab != item) return false;  //#1624 Maßstab ist nicht gültig

            if (string.IsNullOrWhiteSpace(massstab.Name)) return false;



            // New Check 2. October 2017, because it happend ... Weird
            // 
            // Wenn das Objekt nicht gesetzt wurde, oder der Name des Maßstabes nicht mit den aktuellen
            // Variablen übereinstimmt, dann wird die Variablen und die DO-Instanz geändert.

            if (_massstab == null || Active != massstab.Name || !_massstab.HaveEqualValues(massstab))
            {
                string oldValue = Active;

                if (_massstab == null)
                {
                    GipsMassstabDO def = GetActiveMassstabDo();

                    if (def != null)
                        _massstab.CopyValuesFrom(def);
                }

                Active = massstab.Name;
                _activeMassstab = massstab.MassstabName;

                // No event is raised when no scale was active before, or while throwNow is false.
                // In those cases the working copy is not refreshed either.
                if ((!string.IsNullOrWhiteSpace(oldValue)) && PropertyChanged != null && throwNow)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("ActiveMassstabDo"));

                    _massstab = new GipsMassstabDO();
                    _massstab.CopyValuesFrom(massstab);
                }
            }

            return true;
        }

        /// <summary>
        /// The active scale is kept only as its name in the system variable "GipsMassstab", so it
        /// is saved together with the system.
        /// </summary>
        private string Active
        {
            get
            {
                return VariablenDO.GetVariable(_extranSystem, "GipsMassstab");
            }

            set
            {
                VariablenDO.SetVariable(_extranSystem, "GipsMassstab", value);
            }
        }

        public string ActiveMassstabName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(_activeMassstab))
                {
                    // Cached after the first read; SetActiveMassstabDo keeps the cache up to date.
                    _activeMassstab = GetActiveMassstabDo().MassstabName;
                }

                return _activeMassstab;
            }
        }

        /// <summary>
        /// True when the working copy's values differ from the stored active scale. Edits to the
        /// active entity show up here until ThrowChanged runs.
        /// </summary>
        public bool HasChanged()
        {            
            if (_massstab == null)
                return false;

            GipsMassstabDO activeMassstab = GetActiveMassstabDo();

            if (_massstab.HaveEqualValues(activeMassstab))
                return false;

            return true;
        }

        /// <summary>
        /// Hands the previous working copy to listeners as MassstabOld, then takes a new snapshot
        /// of the active scale. Without subscribers nothing changes.
        /// </summary>
        public void ThrowChanged()
        {
            if (PropertyChanged != null)
            {
                MassstabOld = _massstab;
                PropertyChanged(this, new PropertyChangedEventArgs("ActiveMassstabDo"));

                _massstab = new GipsMassstabDO();
                _massstab.CopyValuesFrom(GetActiveMassstabDo());
            }
        }
    }
}
