using System.Collections.Generic;
using System.Linq;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Führt die Objekte eines Quellsystems in ein Zielsystem: ein Objekt gleichen Typs und Namens (MergeName) wird
    /// aktualisiert, ein fehlendes aus der Quelle übernommen; danach gleicht das Ziel in OnHavingMerged nach.
    /// </summary>
    public class MergeExtranSystems
    {
        private readonly EvdaniaSystem quelle;
        private readonly EvdaniaSystem ziel;

        public MergeExtranSystems(EvdaniaSystem quelle, EvdaniaSystem ziel)
        {
            this.quelle = quelle;
            this.ziel = ziel;
        }

        /// <summary>Objekte des Ziels, deren Typ in der Quelle vorkommt, ohne Gegenstück dort, werden gelöscht.</summary>
        public bool Delete { get; set; }

        /// <summary>Klassennamen, deren Objekte auch mit Delete nicht gelöscht werden.</summary>
        public List<string> NoDelete { get; } = new List<string>();

        /// <summary>Nur Objekte aktualisieren, deren Quelle nicht älter ist (LastModified).</summary>
        public bool OnlyNewer { get; set; }

        /// <summary>Fehlende Objekte als Kopie ins Ziel übernehmen; die Quelle behält ihre Objekte.</summary>
        public bool DontRecycle { get; set; }

        /// <summary>Die Meldungen der Quellobjekte mit übernehmen.</summary>
        public bool MergeValidation { get; set; } = true;

        /// <summary>Id im Ziel zu Id in der Quelle.</summary>
        public Dictionary<int, int> IdMappings { get; } = new Dictionary<int, int>();

        public void Start(EMergeOption option, bool onlyEmptyFields)
        {
            var quellObjekte = quelle.EntityList.Select(kv => kv.Value).OfType<BusinessEntity>().ToList();
            var gefunden = new HashSet<IBusinessEntity>();
            // Kopien entstehen wie in EvdaniaSystem.CopySystem ohne Prüfung im Ziel: eine Gruppe übernimmt ihre
            // Zuordnungen dann beim Namen (GruppeDO.DoInnerCopy), auch wenn ihre Elemente erst danach kopiert werden;
            // die Referenzen löst die Prüfung aller Objekte am Ende auf.
            if (DontRecycle)
            {
                ziel.DoValidation = false;
            }
            foreach (BusinessEntity src in quellObjekte)
            {
                var dst = ziel.EntityList.Select(kv => kv.Value).OfType<BusinessEntity>()
                    .FirstOrDefault(e => e.GetType() == src.GetType() && e.MergeName == src.MergeName);
                if (dst != null)
                {
                    gefunden.Add(dst);
                    dst.Merge(src, onlyEmptyFields, OnlyNewer, true, MergeValidation);
                    IdMappings[dst.Id] = src.Id;
                }
                else
                {
                    int srcId = src.Id;
                    BusinessEntity neu = DontRecycle ? src.Clone(ziel) : src;
                    ziel.AddByMerge(neu);
                    gefunden.Add(neu);
                    IdMappings[neu.Id] = srcId;
                }
            }
            if (DontRecycle)
            {
                ziel.ValidateAll();
            }

            if (Delete)
            {
                var typen = new HashSet<System.Type>(quellObjekte.Select(e => e.GetType()));
                foreach (var e in ziel.EntityList.Select(kv => kv.Value).Where(e => typen.Contains(e.GetType()) && !NoDelete.Contains(e.GetType().Name) && !gefunden.Contains(e)).ToList())
                {
                    ziel.Delete(e);
                }
            }
            ziel.OnHavingMerged(quelle, true);
        }
    }
}
