/*
 * Carries one message from the IHEConnect Read, Write and CommitTrans lists: a severity, the
 * object concerned by type, name, id and reference, the property, a category, an error number, the
 * text, a creation time and an optional line.
 */
using System;

namespace Evdania.Extran.Data.HECDataObjects
{
    public class ValidationResult
    {
        #region Eigenschaften
        public ValidationHecType Typ
        {
            get;
            set;
        }

        public string Objekttyp
        {
            get;
            set;
        }

        public string Objektname
        {
            get;
            set;
        }

        public int ObjektId
        {
            get;
            set;
        }

        public string Property
        {
            get;
            set;
        }

        public string PropertyName
        {
            get;
            set;
        }

        public string Category
        {
            get;
            set;
        }

        public string ErrorNumber
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public EvdaniaObjektDOHec Source
        {
            get;
            set;
        }

        /// <summary>
        /// Not filled in automatically; reads DateTime.MinValue until set.
        /// </summary>
        public DateTime Erzeugt
        {
            get;
            set;
        }

        public int CommentID
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a message may carry no line number.
        /// </summary>
        public long? Zeile
        {
            get;
            set;
        }
        #endregion
    }
}
