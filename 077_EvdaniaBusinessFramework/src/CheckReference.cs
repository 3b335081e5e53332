using System;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Reports an error when the referenced object is missing, meaning the checked value is null.
    /// Deleted entities are never reported.
    /// </summary>
    public class CheckReference : CheckElement
    {
        public String Reference { get; set; }
        /// <summary>
        /// Optional ist standardmäßig falsch, dh. ein fehlender Wert führt zum Validierungsfehler.
        /// So ist es sicherer, aber es gibt auch Fälle, in denen fehlende Werte zu sicher sind.
        /// Dafür bei CheckReference Optional auf true setzen.
        /// </summary>
        public bool Optional { get; set; }

        public override ValidateResult? Validate<T>(IValidateObject entity, T wert1)
        {
            if (entity.IsDeleted())
                return null;

            if (wert1 == null)
            {
                var result = this.CreateResult();
                // The name stored in the Reference property is shown in the message, so the user
                // sees which object could not be resolved.
                var val = entity.GetPropertyValue(this.Reference);
                string strRef = string.Empty;
                if (val != null)
                {
                    strRef = val.ToString();
                }

                // An optional reference is only accepted when no name was given at all. A name
                // that exists but cannot be resolved still fails.
                if (Optional && strRef.Length == 0)
                    return null;

                result.Message = string.Format(Validation.Referenzfehler, strRef);
                return result;
            }
            return null;
        }
    }
}
