/*
 * Pairs a parent type with a property name on the child entity.
 */
using System;

namespace Evdania.Extran.Data.DataObjects
{
    public class ParentEntity
    {
        public Type Parent { get; set; }

        public string PropertyInChildEntity { get; set; }
    }
}
