/*
 * Reports an error when the entity's system holds more than one object of type U with the same
 * name. When PropertyName names another property, it checks for more than one object with the same
 * value of that property instead.
 */
using System;
using System.Linq;

namespace Evdania.Business.Framework
{
    public class CheckUnique<U>: CheckElement
            where U : BusinessEntity
    {
        public ValidateResult? Validate<T>(BusinessEntity? entity, T wert)
        {
            if (entity == null)
                return null;

            if (string.IsNullOrEmpty(this.PropertyName) || this.PropertyName == nameof(BusinessEntity.Name))
            {
                var ents = entity.EvdaniaSystem.GetEnumByName<U>(entity.Name);

                // One match is accepted; two or more fail.
                if (ents != null && ents.Count() > 1)
                {
                    var result = this.CreateResult();
                    result.Message = string.Format(Validation.UniqueFehler, entity.Name);
                    return result;
                }
            }
            else
            {
                // Non-string values become null through the as-cast before the lookup.
                var ents = entity.EvdaniaSystem.GetEnumByUniqueProperty<U>(wert as string);

                if (ents != null && ents.Count() > 1)
                {
                    var result = this.CreateResult();
                    result.Message = string.Format(Validation.UniqueFehlerProperty, wert, PropertyName);
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Entities that are not a BusinessEntity arrive as null and pass.
        /// </summary>
        public override ValidateResult? Validate<T>(IValidateObject entity, T wert)
        {
            return Validate<T>(entity as BusinessEntity, wert);
        }
    }
}
