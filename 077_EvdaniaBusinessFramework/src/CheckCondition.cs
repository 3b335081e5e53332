using System;

namespace Evdania.Business.Framework
{
    /// <summary>
    /// Stellt einen Validierungsfehler dar, wenn die angegebene 'Condition' 
    /// für die Validierung einen falschen Wert liefert. Die 'Condition' wird
    /// mit dem zu validierenden Objekt aufgerufen. Ist der Bedingungs-Test 
    /// nicht erfüllt, wird der definierte 'Message'-String zurückgeliefert.
    /// </summary>
    /// <typeparam name="U"></typeparam>
    public class CheckCondition<U> : CheckElement
        where U : BaseEntity
    {
        /// <summary>
        /// Condition must be set before Validate is called. The validated object is passed to it
        /// cast to U.
        /// </summary>
        public Func<U, bool>? Condition { get; set; }
        public string? Message { get; set; }

        public override ValidateResult? Validate<T>(IValidateObject entity, T wert)
        {
            if (entity == null)
                return null;
            // A false result from Condition produces the error. An entity that is not a U reaches
            // Condition as null.
            if (!Condition!((entity as U)!))
            {
                ValidateResult result = this.CreateResult();
                result.Message = Message;
                return result;
            }
            return null;
        }
    }
}
