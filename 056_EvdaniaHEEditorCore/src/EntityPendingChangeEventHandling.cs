/*
 * Returns the shared coordinate-change handler when T derives from KnotenDO through one to four
 * levels of inheritance, and null for any other entity type.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using System;

namespace Evdania.HE_Editor.Core
{
    public static class EntityPendingChangeEventHandling
    {
        public static IEntityPendingChangeEventHandling GetEntityPendingChangeEventHandling<T>() where T : BaseEntity
        {
            IEntityPendingChangeEventHandling result = null;

            Type entityType = typeof(T);
            Type baseType = typeof(KnotenDO);

            // Example: a type whose direct base is KnotenDO matches the first test. KnotenDO
            // itself does not match, because its own base type is not KnotenDO.
            if (entityType.BaseType == baseType ||
                entityType.BaseType.BaseType == baseType ||
                entityType.BaseType?.BaseType?.BaseType == baseType ||
                entityType.BaseType?.BaseType?.BaseType?.BaseType == baseType)
            {
                return CoordinateChangeEventHandling.Instance;
            }

            return result;
        }
    }
}
