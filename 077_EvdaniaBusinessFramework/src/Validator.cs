using Evdania.Basestructures.Enums;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Database;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Meldungsliste eines EvdaniaSystem: sammelt die Ergebnisse der Regeln und die Fehler beim Lesen und Schreiben
    /// je Objekt und trägt sie zugleich in die Fehlerliste des Objekts ein.
    /// </summary>
    public class Validator
    {
        private readonly List<ValidateResult> results = new List<ValidateResult>();
        private readonly Dictionary<ValidateResult, BaseEntity> owner = new Dictionary<ValidateResult, BaseEntity>();

        public Validator(bool isGips, bool isFogPro)
        {
            IsGips = isGips;
            IsFogPro = isFogPro;
        }

        public bool IsGips { get; set; }

        public bool IsFogPro { get; set; }

        /// <summary>Meldet jede eingetragene Meldung (etwa damit ein Import die Zeile seiner Datei dazuschreibt).</summary>
        public event System.EventHandler<ValidationFailedEventArgs> ValidationFailed;

        /// <summary>Alle Meldungen in der Reihenfolge ihres Eintrags.</summary>
        public List<ValidateResult> GetList()
        {
            return results.ToList();
        }

        private readonly HashSet<string> kategorien = new HashSet<string>();

        /// <summary>Kategorie der Regeln, deren Meldungen ein Rechenlauf zählt; ohne Eintrag zählen alle.</summary>
        public void ValidationCategoryAdd(string kategorie)
        {
            kategorien.Add(kategorie);
        }

        /// <summary>Meldungen ab einer Art (etwa Fehler und schwerer) aus den Kategorien des Rechenlaufs.</summary>
        public List<ValidateResult> GetListGroesserGleich(ValidationType typ)
        {
            return results.Where(r => r.Typ >= typ && (kategorien.Count == 0 || string.IsNullOrEmpty(r.Category) || kategorien.Contains(r.Category))).ToList();
        }

        /// <summary>Meldungen einer Art.</summary>
        public List<ValidateResult> GetList(ValidationType typ)
        {
            return results.Where(r => r.Typ == typ).ToList();
        }

        /// <summary>
        /// Trägt das Ergebnis einer Regel für das Objekt ein; eine frühere Meldung derselben Regel wird ersetzt.
        /// </summary>
        public void Add(BaseEntity entity, ValidateResult result)
        {
            Clear(entity, result.HashCodePart);
            if (entity is BusinessEntity be)
            {
                result.Id = be.Id;
                result.Source = be;
                result.Objektname = be.Name;
                result.Objekttyp = be.GetType().Name;
            }
            results.Add(result);
            owner[result] = entity;
            entity.InternalAddError(result);
            ValidationFailed?.Invoke(this, new ValidationFailedEventArgs(result));
        }

        public void AddErrorMessage(ValidationType typ, BusinessEntity entity, string property, string message)
        {
            AddErrorMessage(typ, entity, property, message, string.Empty);
        }

        public void AddErrorMessage(ValidationType typ, BusinessEntity entity, string property, string message, string errorNumber)
        {
            AddErrorMessage(typ, entity, property, message, errorNumber, string.Empty);
        }

        public void AddErrorMessage(ValidationType typ, BusinessEntity entity, string property, string message, string errorNumber, string category)
        {
            var result = new ValidateResult
            {
                Typ = typ, PropertyName = property, Message = message, ErrorNumber = errorNumber, Category = category,
                HashCodePart = (property + "|" + message).GetHashCode()
            };
            if (entity != null)
            {
                Add(entity, result);
            }
            else
            {
                results.Add(result);
                ValidationFailed?.Invoke(this, new ValidationFailedEventArgs(result));
            }
        }

        /// <summary>Meldung zu einem Objekt, das nur mit Namen bekannt ist, ohne Fehlernummer.</summary>
        public void AddErrorMessage(ValidationType typ, string objektname, string property, string message)
        {
            AddErrorMessage(typ, objektname, property, message, string.Empty);
        }

        /// <summary>Meldung zu einem Objekt, das nur mit Namen bekannt ist (etwa eine Tabelle).</summary>
        public void AddErrorMessage(ValidationType typ, string objektname, string property, string message, string errorNumber)
        {
            AddErrorMessage(typ, objektname, property, message, errorNumber, string.Empty);
        }

        /// <summary>Meldung zu einem Objekt, das nur mit Namen bekannt ist, mit Kategorie (etwa Import).</summary>
        public void AddErrorMessage(ValidationType typ, string objektname, string property, string message, string errorNumber, string category)
        {
            var result = new ValidateResult
            {
                Typ = typ, Objektname = objektname, PropertyName = property, Message = message, ErrorNumber = errorNumber, Category = category
            };
            results.Add(result);
            ValidationFailed?.Invoke(this, new ValidationFailedEventArgs(result));
        }

        /// <summary>Anzahl aller Meldungen (118/119's GIPS project reads it after an import).</summary>
        public int Anzahl
        {
            get { return results.Count; }
        }

        /// <summary>Anzahl der Meldungen der Art Fehler oder schwerer.</summary>
        public int AnzahlFehler
        {
            get { return results.Count(r => r.Typ >= ValidationType.Error); }
        }

        /// <summary>Anzahl der Meldungen der Art Warnung.</summary>
        public int AnzahlWarnungen
        {
            get { return results.Count(r => r.Typ == ValidationType.Warning); }
        }

        /// <summary>Alle Meldungen in der Reihenfolge ihres Eintrags.</summary>
        public IReadOnlyList<ValidateResult> ResultList
        {
            get { return results; }
        }

        /// <summary>
        /// Löscht die Meldungen, die mit Objektname, Eigenschaft (etwa der Objekttyp Netz) und Fehlernummer
        /// eingetragen wurden, wie AddErrorMessage(typ, objektname, eigenschaft, meldung, fehlernummer) sie einträgt.
        /// </summary>
        public void ClearObjekttyp(string objektname, string eigenschaft, string fehlernummer)
        {
            results.RemoveAll(r => !owner.ContainsKey(r) && (r.Objektname ?? string.Empty) == (objektname ?? string.Empty)
                && r.PropertyName == eigenschaft && r.ErrorNumber == fehlernummer);
        }

        /// <summary>Löscht alle Meldungen, auch in den Fehlerlisten der Objekte.</summary>
        public void Clear()
        {
            foreach (BaseEntity entity in owner.Values.Distinct().ToList())
            {
                entity.InternalClearErrors();
            }
            results.Clear();
            owner.Clear();
        }

        /// <summary>Löscht die Meldungen einer Kategorie, auch in den Fehlerlisten der Objekte.</summary>
        public void ClearErrorsOfCategory(string category)
        {
            foreach (ValidateResult r in results.Where(r => r.Category == category).ToList())
            {
                results.Remove(r);
                if (owner.TryGetValue(r, out var e))
                {
                    owner.Remove(r);
                    e.InternalRemoveError(r.HashCodePart);
                }
            }
        }

        /// <summary>Löscht die Meldungen eines Objekts.</summary>
        public void Clear(BaseEntity entity)
        {
            foreach (ValidateResult r in results.Where(r => owner.TryGetValue(r, out var e) && e == entity).ToList())
            {
                results.Remove(r);
                owner.Remove(r);
            }
            entity.InternalClearErrors();
        }

        /// <summary>Löscht die Meldung einer Regel eines Objekts.</summary>
        public void Clear(BaseEntity entity, int hashcodeRule)
        {
            foreach (ValidateResult r in results.Where(r => r.HashCodePart == hashcodeRule && owner.TryGetValue(r, out var e) && e == entity).ToList())
            {
                results.Remove(r);
                owner.Remove(r);
            }
            entity.InternalRemoveError(hashcodeRule);
        }

        /// <summary>
        /// Übernimmt die Meldungen, die ein anderes System für das Objekt mit der Id hat, für das Objekt dieses Systems.
        /// </summary>
        public void Merge(Validator source, int objectId, IBusinessEntity entity)
        {
            if (source == null || source == this || !(entity is BaseEntity ziel))
            {
                return;
            }
            foreach (ValidateResult r in source.results.Where(r => r.Id == objectId).ToList())
            {
                Add(ziel, r);
            }
        }

        [ResultOutput("Meldungen")]
        internal class ValidatorMeldung : DatabaseEntity
        {
            [ResultOutput("int")] public int Typ { get; set; }
            [ResultOutput("int")] public int ObjektId { get; set; }
            [ResultOutput(80)] public string Objektname { get; set; }
            [ResultOutput(80)] public string Objekttyp { get; set; }
            [ResultOutput(80)] public string Eigenschaft { get; set; }
            [ResultOutput(30)] public string Kategorie { get; set; }
            [ResultOutput(30)] public string Fehlernummer { get; set; }
            [ResultOutput(1024)] public string Message { get; set; }
        }

        /// <summary>Schreibt die Meldungen in die Tabelle Meldungen der Ergebnisdatenbank (Typ 3: fatal).</summary>
        public void ExportToResultDB(DirectDatabase db)
        {
            foreach (ValidateResult r in results)
            {
                r.ExportToResultDB(db);
            }
        }
    }
}
